/*
 * Prepares the page-import window and saves an imported page into a library. The UI methods size
 * buttons from configuration, set localized captions and tooltips, and load the image lists.
 * CreateCommands builds the command manager and binds each toolbar button or menu item to an
 * execute handler and an enable handler. SavePage calls that manager, so CreateCommands must run
 * before any save. During a save SavePage sets _inProgress and refreshes command status. The
 * enable handlers read that flag, so the commands they guard are off while the editor writes the
 * article, and the form closes once the save ends.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Text;
using Microsoft.Win32;

using Calterix.Framework.Common;
using Calterix.Framework.WinForms;

using Calterix.Framework.Html;
using Calterix.NetNotes.Components;
using Calterix.NetNotes.Configuration;

using Calterix.Framework.Resources;

namespace Calterix.NetNotes.PageImporter
{
	public partial class MainForm : Form
	{
        #region UI Part of Initialize Code

        /// <summary>
        /// Heights come from configuration for all four buttons, but widths only for save and
        /// cancel; the new-library and open-library buttons keep the width they already have.
        /// </summary>
        private void ChangeSize()
        {
            _newLibraryButton.Height = NetNotesConfigurationSettings.ButtonHeight;
            _openLibraryButton.Height = NetNotesConfigurationSettings.ButtonHeight;
            _saveButton.Height = NetNotesConfigurationSettings.ButtonHeight;
            _saveButton.Width = NetNotesConfigurationSettings.ButtonWidth1;
            _cancelButton.Height = NetNotesConfigurationSettings.ButtonHeight;
            _cancelButton.Width = NetNotesConfigurationSettings.ButtonWidth1;

            _theStatusBar.Height = NetNotesConfigurationSettings.StatusBarHeight;
        }

		/// <summary>
		/// Every caption and tooltip is looked up in the configured ResourceManager. Only the
		/// window title has a fallback; every other string is assigned exactly as GetString returns
		/// it.
		/// </summary>
		private void ApplyCulture()
		{
            string sTitle = NetNotesConfigurationSettings.ResourceManager.GetString("FormTitle.SaveHtmlDialog");

            // A missing or empty title resource falls back to a fixed English title, so the window
            // never shows a blank caption.
            if (sTitle == null || sTitle.Length == 0)
            {
                sTitle = "Calterix NetNotes - Import Article";
            }

            this.Text = sTitle;

            // The resource object is cast to Image and copied into a Bitmap so that GetHicon can
            // produce a native icon handle, which Icon.FromHandle then wraps as the form icon.
            Bitmap bitmap = new Bitmap((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Icon.NetNotes"));

            this.Icon = Icon.FromHandle(bitmap.GetHicon());
            _newLibraryToolBarButton.ToolTipText = NetNotesConfigurationSettings.ResourceManager.GetString("ToolTip.NewLibrary");
            _openLibraryToolBarButton.ToolTipText = NetNotesConfigurationSettings.ResourceManager.GetString("ToolTip.OpenLibrary");
            _newFolderToolBarButton.ToolTipText = NetNotesConfigurationSettings.ResourceManager.GetString("ToolTip.NewFolder");
            _deleteToolBarButton.ToolTipText = NetNotesConfigurationSettings.ResourceManager.GetString("ToolTip.Delete");
            _expandToolBarButton.ToolTipText = NetNotesConfigurationSettings.ResourceManager.GetString("ToolTip.Expand");
            _collapseToolBarButton.ToolTipText = NetNotesConfigurationSettings.ResourceManager.GetString("ToolTip.Collapse");
            _cutToolBarButton.ToolTipText = NetNotesConfigurationSettings.ResourceManager.GetString("ToolTip.Cut");
            _copyToolBarButton.ToolTipText = NetNotesConfigurationSettings.ResourceManager.GetString("ToolTip.Copy");
            _pasteToolBarButton.ToolTipText = NetNotesConfigurationSettings.ResourceManager.GetString("ToolTip.Paste");
            _undoToolBarButton.ToolTipText = NetNotesConfigurationSettings.ResourceManager.GetString("ToolTip.Undo");
            _redoToolBarButton.ToolTipText = NetNotesConfigurationSettings.ResourceManager.GetString("ToolTip.Redo");
            _addKeywordsToolBarButton.ToolTipText = NetNotesConfigurationSettings.ResourceManager.GetString("ToolTip.AddKeywords");
            _selectAttachmentToolBarButton.ToolTipText = NetNotesConfigurationSettings.ResourceManager.GetString("ToolTip.SelectAttachments");
            _articleNameLabel.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Label.ArticleNameColon");
            _pageUrlLabel.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Label.PageUrl");
            _keywordsLabel.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Label.Keywords");
            _htmlTagsLabel.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Label.HtmlTags");
            _htmlAttributesLabel.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Label.HtmlAttributes");
            _scriptTagCheckBox.Text = NetNotesConfigurationSettings.ResourceManager.GetString("CheckBox.ScriptTag");
            _noscriptTagCheckBox.Text = NetNotesConfigurationSettings.ResourceManager.GetString("CheckBox.NoscriptTag");
            _embedTagCheckBox.Text = NetNotesConfigurationSettings.ResourceManager.GetString("CheckBox.EmbedTag");
            _objectTagCheckBox.Text = NetNotesConfigurationSettings.ResourceManager.GetString("CheckBox.ObjectTag");
            _iframeTagCheckBox.Text = NetNotesConfigurationSettings.ResourceManager.GetString("CheckBox.IframeTag");
            _frameTagCheckBox.Text = NetNotesConfigurationSettings.ResourceManager.GetString("CheckBox.FrameTag");
            _framesetTagCheckBox.Text = NetNotesConfigurationSettings.ResourceManager.GetString("CheckBox.FramesetTag");
            _linkTagCheckBox.Text = NetNotesConfigurationSettings.ResourceManager.GetString("CheckBox.LinkTag");
            _styleTagCheckBox.Text = NetNotesConfigurationSettings.ResourceManager.GetString("CheckBox.StyleTag");
            _metaTagCheckBox.Text = NetNotesConfigurationSettings.ResourceManager.GetString("CheckBox.MetaTag");
            _paramTagCheckBox.Text = NetNotesConfigurationSettings.ResourceManager.GetString("CheckBox.ParamTag");
            _doctypeTagCheckBox.Text = NetNotesConfigurationSettings.ResourceManager.GetString("CheckBox.DoctypeTag");
            _onloadAttrCheckBox.Text = NetNotesConfigurationSettings.ResourceManager.GetString("CheckBox.OnloadAttribute");
            _idAttrCheckBox.Text = NetNotesConfigurationSettings.ResourceManager.GetString("CheckBox.IdAttribute");
            _classAttrCheckBox.Text = NetNotesConfigurationSettings.ResourceManager.GetString("CheckBox.ClassAttribute");
            _styleAttrCheckBox.Text = NetNotesConfigurationSettings.ResourceManager.GetString("CheckBox.StyleAttribute");
            _onmouseoutAttrCheckBox.Text = NetNotesConfigurationSettings.ResourceManager.GetString("CheckBox.OnmouseoutAttribute");
            _onmouseoverAttrCheckBox.Text = NetNotesConfigurationSettings.ResourceManager.GetString("CheckBox.OnmouseoverAttribute");
            _onmouseupAttrCheckBox.Text = NetNotesConfigurationSettings.ResourceManager.GetString("CheckBox.OnmouseupAttribute");
            _onmousedownAttrCheckBox.Text = NetNotesConfigurationSettings.ResourceManager.GetString("CheckBox.OnmousedownAttribute");
            _onclickAttrCheckBox.Text = NetNotesConfigurationSettings.ResourceManager.GetString("CheckBox.OnclickAttribute");
            _onscrollAttrCheckBox.Text = NetNotesConfigurationSettings.ResourceManager.GetString("CheckBox.OnscrollAttribute");
            _showAttachmentsListCheckBox.Text = NetNotesConfigurationSettings.ResourceManager.GetString("CheckBox.ShowAttachmentsList");

			_libraryBar.CaptionText = NetNotesConfigurationSettings.ResourceManager.GetString("Bar.Libraries");
			// Caption images are picked by position in the navigator bar's image list, so that
			// list must hold at least 15 images for indices 13 and 14; changing its order changes
			// which images appear here.
			_libraryBar.CaptionImage = _navigatorBarView.ImageList.Images[13];
			_settingBar.CaptionText = NetNotesConfigurationSettings.ResourceManager.GetString("Bar.Settings");
			_settingBar.CaptionImage = _navigatorBarView.ImageList.Images[14];
            _downloadAttachmentLabel.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Label.DownloadAttachment");
            _newLibraryButton.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Button.NewLibrary");
            _openLibraryButton.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Button.OpenLibrary");
            _saveButton.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Button.Save");
            _cancelButton.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Button.Cancel");
            _refreshAttachmentsListButton.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Button.RefreshAttachmentsList");
        }

        #endregion

        #region Main Functions

        /// <summary>
        /// Saves the prepared article node through the article editor, fixes its timestamps,
        /// records the last-used folder and then closes the form. It reports a failure, reports a
        /// partial success, or removes the unsaved node from the tree.
        /// </summary>
        private void SavePage()
		{
            bool bSaveResult = false;
            bool bCreateResult = false;

            // The busy flag and the cancel button are set before the status refresh, so the enable
            // handlers see the save as in progress and turn off commands such as new or open
            // library.
            _inProgress = true;
            _cancelButton.Enabled = true;
            _commandManager.UpdateCommandStatus();

            string strTitle = "";
            string strMessage = "";

			try
			{
                // The node's path is captured before the save, and FileInfo reads the creation and
                // write times from it after the save succeeds.
                string strNewDataDirectory = _newAritcleNode.Path;

                // Runs before SaveAsInDesignMode, so whatever attachment marking it does is
                // already in place when the editor writes the article.
                MarkSelectedAttachments();

                // Passes the target node, the joined lists of HTML tags and attributes to remove,
                // a fixed string, and two callbacks that send status text and progress to the
                // status bar. The save counts as successful only when this returns true.
                bSaveResult = _articleEditor.SaveAsInDesignMode (_newAritcleNode, ConcatRemovalHtmlTags(), ConcatRemovalHtmlAttributes(), "CalterixNetNotes", new StatusChangedEventHander (UpdateStatusBar), new ArticleEditorStatusStatusChangedEventHander(this.UpdateProgressInStatusBar));

                if(bSaveResult)
                {
                    FileInfo info = new FileInfo(strNewDataDirectory);

                    _newAritcleNode.CreatedDateTime = info.CreationTime;
                    _newAritcleNode.ModifiedDateTime = info.LastWriteTime;

                    // Update parent's 'last modified date/time'
                    if(_newAritcleNode.Parent != null)
                    {
                        NavigatorTreeNode parent = (NavigatorTreeNode)_newAritcleNode.Parent;
                        parent.Save();
                    }

                    // Marks that the timestamps and the parent save are done. The finally block
                    // uses this to tell a fully completed save from one that threw after
                    // SaveAsInDesignMode returned true.
                    bCreateResult = true;
                }

                // Remembers where the user was working. If an article is selected, its parent
                // folder's path is stored; if a folder or library is selected, its own path is
                // stored. With no selection, nothing is recorded.
                if(_currentSelectedNode != null)
                {
                    string strDataDirectory = "";

                    if(_currentSelectedNode.IsArticle)
                    {
                        NavigatorTreeNode parent = (NavigatorTreeNode)_currentSelectedNode.Parent;
                        strDataDirectory = parent.Path;
                    }
                    else
                    {
                        strDataDirectory = _currentSelectedNode.Path;
                    }

                    // The stored folder is keyed by the current library's path, so each library
                    // keeps its own latest folder.
                    NetNotesConfigurationSettings.SaveLatestOpenedFolder(_currentLibraryNode.Path, strDataDirectory);
                }
			}
			catch
			{
                // A failure message appears only if the editor save itself did not succeed. An
                // exception thrown after a successful save stays silent here and becomes the
                // partial-save warning in the finally block.
                if(!bSaveResult)
                {
                    strMessage = NetNotesConfigurationSettings.ResourceManager.GetString("Message.SaveArticleFailed");
                    strTitle = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Error");
                    MessageBox.Show(this, strMessage, strTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
			}
            finally
            {
                // Runs on every path. It restores the ready text, clears the busy flag, refreshes
                // command status again so the guarded commands are re-enabled, and enables the
                // four buttons.
                _descStatusBarPanel.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Ready");

                _inProgress = false;
                _commandManager.UpdateCommandStatus();

                _newLibraryButton.Enabled = true;
                _openLibraryButton.Enabled = true;
                _saveButton.Enabled = true;
                _cancelButton.Enabled = true;

                // There are three outcomes. If both flags are true, nothing more is done. If the
                // save succeeded but the later steps threw, the timestamps and the parent save are
                // retried and a partial-save warning is shown. If the save failed, the new article
                // node is removed from the tree.
                if(bSaveResult)
                {
                    if(!bCreateResult)
                    {
                        FileInfo info = new FileInfo(_newAritcleNode.Path);
                        _newAritcleNode.CreatedDateTime = info.CreationTime;
                        _newAritcleNode.ModifiedDateTime = info.LastWriteTime;

                        // Update parent's 'last modified date/time'
                        if(_newAritcleNode.Parent != null)
                        {
                            NavigatorTreeNode parent = (NavigatorTreeNode)_newAritcleNode.Parent;
                            parent.Save();
                        }

                        bCreateResult = true;

                        strMessage = NetNotesConfigurationSettings.ResourceManager.GetString("Message.ArticleSavedPartially");
                        strTitle = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Warning");
                        MessageBox.Show(this, strMessage, strTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                else
                {
                    if(_newAritcleNode != null)
                    {
                        // BeginUpdate and EndUpdate bracket the removal, so the tree view redraws
                        // once rather than during the change.
                        _navigatorTreeView.BeginUpdate();
                        ((NavigatorTreeNode)(_newAritcleNode.Parent)).RemoveNode(_newAritcleNode, false);
                        _navigatorTreeView.EndUpdate();
                    }
                }

                // The form closes whatever the outcome, so the import window serves a single save.
                this.Close();
            }
		}

        /// <summary>
        /// Loads the stored navigator width and keeps it inside a usable range. Integer division
        /// sets the limits. For example, with a form Width of 800, a stored value of 20 or less, or
        /// of 400 or more, is replaced by 200 both in the settings and in _navigatorWidth, while
        /// 250 is kept.
        /// </summary>
        private void CheckSettings()
		{
            _navigatorWidth = NetNotesOptionSettings.NavigatorWidth;

            if(_navigatorWidth <= 20 || _navigatorWidth >= Width/2)
            {
                NetNotesOptionSettings.NavigatorWidth = Width/4;
                _navigatorWidth = Width/4;
            }

			// These sizes are fixed numbers here and do not come from configuration, unlike
			// ChangeSize.
			_theStatusBar.Height = 21;
			_theSplitter.Width = 3;
			splitter1.Width = 6;
		}

        /// <summary>
        /// Images are appended, so each image's index equals its place in this sequence: Library is
        /// 0, FolderUnselected is 1 and so on up to EmptyRecycleBinW at 7. Anything that picks
        /// these images by index depends on this order.
        /// </summary>
        private void PopulateNavigatorImageList()
        {
            _navigatorImageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.Library"));
            _navigatorImageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.FolderUnselected"));
            _navigatorImageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.FolderSelected"));
            _navigatorImageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.ArticleUnselected"));
            _navigatorImageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.ArticleSelected"));
            _navigatorImageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.RecycleBin"));
            _navigatorImageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.FolderWrong"));
            _navigatorImageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.EmptyRecycleBinW"));
        }


        /// <summary>
        /// Adds 15 images at indices 0 to 14, ending with LibraryProperty at 13 and OptionSettings
        /// at 14. Inserting or reordering an entry shifts the index of every image after it.
        /// </summary>
        private void PopulateCommandsImageList()
        {
            _commandsImageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.NewLibrary"));
            _commandsImageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.OpenLibrary"));
            _commandsImageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.NewFolder"));
            _commandsImageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.Delete"));
            _commandsImageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.Expand"));
            _commandsImageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.Collapse"));
            _commandsImageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.Undo"));
            _commandsImageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.Redo"));
            _commandsImageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.Cut"));
            _commandsImageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.Copy"));
            _commandsImageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.Paste"));
            _commandsImageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.Key"));
            _commandsImageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.Attachment"));
            _commandsImageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.LibraryProperty"));
            _commandsImageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.OptionSettings"));
        }

        /// <summary>
        /// Each command pairs an execute handler with a status handler and lists the controls that
        /// invoke it. Status handlers set cmd.Enabled, mostly from state such as _inProgress. This
        /// manager must exist before SavePage, which calls UpdateCommandStatus on it.
        /// </summary>
        private void CreateCommands()
        {
            // Create the command manager and register the command executors.
			_commandManager = new CommandManager();

            // Executors are registered under the full type name of the invoker controls. Only
            // ToolBarButton and IconMenuItem invokers have an executor registered here.
            _commandManager.RegisterCommandExecutor ("System.Windows.Forms.ToolBarButton", new ToolBarCommandExecutor());
            _commandManager.RegisterCommandExecutor ("Calterix.Framework.WinForms.IconMenuItem", new MenuCommandExecutor());

            // File commands
            _commandManager.Commands.Add (new Command ("NewLibraryCommand", new Command.CommandExecutionEventHandler (this.ExecuteNewLibraryCommand), new Command.CommandStatusUpdatedEventHandler (this.UpdateNewLibraryCommand)));
            // The indexer looks up the command by the same name string passed to Add, so the two
            // strings must match exactly.
            _commandManager.Commands["NewLibraryCommand"].Invokers.Add(_newLibraryToolBarButton);

            _commandManager.Commands.Add (new Command ("OpenLibraryCommand", new Command.CommandExecutionEventHandler (this.ExecuteOpenLibraryCommand), new Command.CommandStatusUpdatedEventHandler (this.UpdateOpenLibraryCommand)));
            _commandManager.Commands["OpenLibraryCommand"].Invokers.Add(_openLibraryToolBarButton);

            _commandManager.Commands.Add (new Command ("NewFolderCommand", new Command.CommandExecutionEventHandler (this.ExecuteNewFolderCommand), new Command.CommandStatusUpdatedEventHandler (this.UpdateNewFolderCommand)));
            // The toolbar button and the menu item are both attached to this one command, so they
            // share its execute and status handlers.
            _commandManager.Commands["NewFolderCommand"].Invokers.Add(_newFolderToolBarButton, _newFolderMenuItem);

            _commandManager.Commands.Add (new Command ("ContentRename", new Command.CommandExecutionEventHandler (this.ExecuteContentRenameCommand), new Command.CommandStatusUpdatedEventHandler (this.UpdateContentRenameCommand)));
            _commandManager.Commands["ContentRename"].Invokers.Add(_renameMenuItem);

            _commandManager.Commands.Add (new Command ("DeleteContentsCommand", new Command.CommandExecutionEventHandler (this.ExecuteDeleteContentsCommand), new Command.CommandStatusUpdatedEventHandler (this.UpdateDeleteContentsCommand)));
            _commandManager.Commands["DeleteContentsCommand"].Invokers.Add(_deleteToolBarButton, _deleteMenuItem);

            _commandManager.Commands.Add (new Command ("ExpandFolderCommand", new Command.CommandExecutionEventHandler (this.ExecuteExpandFolderCommand), new Command.CommandStatusUpdatedEventHandler (this.UpdateExpandFolderCommand)));
            _commandManager.Commands["ExpandFolderCommand"].Invokers.Add(_expandToolBarButton, _expandMenuItem);

            _commandManager.Commands.Add (new Command ("CollapseFolderCommand", new Command.CommandExecutionEventHandler (this.ExecuteCollapseFolderCommand), new Command.CommandStatusUpdatedEventHandler (this.UpdateCollapseFolderCommand)));
            _commandManager.Commands["CollapseFolderCommand"].Invokers.Add(_collapseContextMenuItem, _collapseToolBarButton);

            _commandManager.Commands.Add (new Command ("UndoCommand", new Command.CommandExecutionEventHandler (this.ExecuteUndoCommand), new Command.CommandStatusUpdatedEventHandler (this.UpdateUndoCommand)));
            _commandManager.Commands["UndoCommand"].Invokers.Add(_undoToolBarButton);

            _commandManager.Commands.Add (new Command ("RedoCommand", new Command.CommandExecutionEventHandler (this.ExecuteRedoCommand), new Command.CommandStatusUpdatedEventHandler (this.UpdateRedoCommand)));
            _commandManager.Commands["RedoCommand"].Invokers.Add(_redoToolBarButton);

            _commandManager.Commands.Add (new Command ("CutCommand", new Command.CommandExecutionEventHandler (this.ExecuteCutCommand), new Command.CommandStatusUpdatedEventHandler (this.UpdateCutCommand)));
            _commandManager.Commands["CutCommand"].Invokers.Add(_cutToolBarButton);

            _commandManager.Commands.Add (new Command ("CopyCommand", new Command.CommandExecutionEventHandler (this.ExecuteCopyCommand), new Command.CommandStatusUpdatedEventHandler (this.UpdateCopyCommand)));
            _commandManager.Commands["CopyCommand"].Invokers.Add(_copyToolBarButton);

            _commandManager.Commands.Add (new Command ("PasteCommand", new Command.CommandExecutionEventHandler (this.ExecutePasteCommand), new Command.CommandStatusUpdatedEventHandler (this.UpdatePasteCommand)));
            _commandManager.Commands["PasteCommand"].Invokers.Add(_pasteToolBarButton);

            _commandManager.Commands.Add (new Command ("AddKeywordsCommand", new Command.CommandExecutionEventHandler (this.ExecuteAddKeywordsCommand), new Command.CommandStatusUpdatedEventHandler (this.UpdateAddKeywordsCommand)));
            _commandManager.Commands["AddKeywordsCommand"].Invokers.Add(_addKeywordsToolBarButton);

            _commandManager.Commands.Add (new Command ("SelectAttachmentsCommand", new Command.CommandExecutionEventHandler (this.ExecuteSelectAttachmentsCommand), new Command.CommandStatusUpdatedEventHandler (this.UpdateSelectAttachmentsCommand)));
            _commandManager.Commands["SelectAttachmentsCommand"].Invokers.Add(_selectAttachmentToolBarButton);

        }

        #endregion

        #region Command Handler

        /// <summary>
        /// Shows the dialog modally. The using block disposes it after it closes, and its result is
        /// ignored.
        /// </summary>
        private void ExecuteNewLibraryCommand(Command cmd)
		{
			using(NewLibraryDialog dlg = new NewLibraryDialog())
			{
				dlg.ShowDialog(this);
			}
		}
		
		/// <summary>
		/// Enabled only while no save is running, because SavePage sets _inProgress for the whole
		/// save.
		/// </summary>
		private void UpdateNewLibraryCommand(Command cmd)
		{
			cmd.Enabled = !_inProgress;
		}

		/// <summary>
		/// After the open dialog closes, checks whether the current library is older than the
		/// version this build expects and, if so, runs a backup and then an upgrade.
		/// </summary>
		private void ExecuteOpenLibraryCommand(Command cmd)
		{
			using(OpenLibraryDialog dlg = new OpenLibraryDialog())
			{
				dlg.ShowDialog(this);
			}
			
			// String.Compare with ignoreCase true does a case-insensitive string comparison. A
			// result below zero means the library's version string sorts before the current
			// version string.
			if(_currentLibraryNode != null && String.Compare(_currentLibraryNode.LibraryVersion, NetNotesConfigurationSettings.CurrentLibraryVersion, true) < 0)
			{
				// The two arguments put one blank line and one line break into the resource text's
				// placeholders {0} and {1}.
				string strMessage = string.Format(NetNotesConfigurationSettings.ResourceManager.GetString("Message.LibraryVersionObsoleted"), "\n\n", "\n");
				string strTitle = NetNotesConfigurationSettings.ResourceManager.GetString("Message.LibraryUpgrade");

				DialogResult result = MessageBox.Show(this, strMessage, strTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);

				if(result == DialogResult.OK)
				{
					// The backup dialog is shown before the upgrade, and the library node is
					// collapsed between the two dialogs. The upgrade dialog receives the string
					// "Importer" together with the node.
					using(BackupLibraryDialog dlg = new BackupLibraryDialog(CurrentLibraryNode))
					{
						dlg.ShowDialog(this);
					}

					CurrentLibraryNode.Collapse();
					
					using(UpgradeLibraryDialog dlg = new UpgradeLibraryDialog(CurrentLibraryNode, "Importer"))
					{
						dlg.ShowDialog(this);
					}
				}
			}
		}
		
		/// <summary>
		/// Uses the same rule as the new-library command: the command is off while a save is in
		/// progress.
		/// </summary>
		private void UpdateOpenLibraryCommand(Command cmd)
		{
			cmd.Enabled = !_inProgress;
        }

        #endregion
	}
}
