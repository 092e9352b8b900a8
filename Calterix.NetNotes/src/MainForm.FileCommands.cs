/*
 * Defines the File commands of the main form: it registers each one with the shared command
 * manager and implements their execute and status handlers. The new article, new folder and new
 * library actions are each registered twice. One copy serves the toolbar drop-down buttons and
 * takes its status from the drop-down menu, while the other serves menu items under its own
 * enablement rules. Creating an article or folder reloads the selected node's children, adds a
 * uniquely named node, sorts and saves the parent, selects the new node and sets _newClicked.
 * Opening a library can lead on to backup and upgrade dialogs, and closing one removes it from the
 * navigator and from the favorites.
 */
using System;
using System.Resources;
using System.Xml.Xsl;
using System.Windows.Forms;
using System.Text;
using System.IO;
using System.Web;
using System.ComponentModel;
using System.Drawing.Printing;
using System.Runtime.InteropServices;
using Calterix.NetNotes.Configuration;
using Calterix.NetNotes.Components;
using Calterix.Framework.WinForms;
using Calterix.Framework.Html;
using Calterix.Framework.Log;
using Calterix.Framework.Common;
using Calterix.Framework.IO;
using Calterix.Framework.Resources;
using Calterix.Framework.Drawing;

namespace Calterix.NetNotes
{
	public partial class MainForm : Form
	{
		/// <summary>
		/// Create File commands.
		/// </summary>
		private void CreateFileCommands()
		{
			// btnFileNew
			Configuration.NetNotesConfigurationSettings.CommandManager.Commands.Add
				(new Framework.WinForms.Command("FileNewLibraryForToolBarDropDown", new Framework.WinForms.Command.CommandExecutionEventHandler(ExecuteFileNewLibraryCommand), new Framework.WinForms.Command.CommandStatusUpdatedEventHandler(UpdateFileNewCommand)));
			// The toolbar copies share their execute handlers with the menu copies but use
			// UpdateFileNewCommand for status, so these buttons follow the items of the drop-down
			// menu.
			Configuration.NetNotesConfigurationSettings.CommandManager.Commands["FileNewLibraryForToolBarDropDown"].Invokers.Add(btnFileNewLibrary);

            Configuration.NetNotesConfigurationSettings.CommandManager.Commands.Add
				(new Framework.WinForms.Command("FileNewLibrary", new Framework.WinForms.Command.CommandExecutionEventHandler(ExecuteFileNewLibraryCommand), new Framework.WinForms.Command.CommandStatusUpdatedEventHandler(UpdateFileNewLibraryCommand)));
			// Every control passed to Invokers.Add triggers the same command and reflects its
			// state.
			Configuration.NetNotesConfigurationSettings.CommandManager.Commands["FileNewLibrary"].Invokers.Add(_newLibraryMainMenuItem, _imnuNewLibrary);

			Configuration.NetNotesConfigurationSettings.CommandManager.Commands.Add
				(new Framework.WinForms.Command("FileNewFolderForToolBarDropDown", new Framework.WinForms.Command.CommandExecutionEventHandler(ExecuteFileNewFolderCommand), new Framework.WinForms.Command.CommandStatusUpdatedEventHandler(UpdateFileNewCommand)));
			Configuration.NetNotesConfigurationSettings.CommandManager.Commands["FileNewFolderForToolBarDropDown"].Invokers.Add(btnFileNewFolder);

            Configuration.NetNotesConfigurationSettings.CommandManager.Commands.Add
				(new Framework.WinForms.Command("FileNewFolder", new Framework.WinForms.Command.CommandExecutionEventHandler(ExecuteFileNewFolderCommand), new Framework.WinForms.Command.CommandStatusUpdatedEventHandler(UpdateFileNewFolderCommand)));
			Configuration.NetNotesConfigurationSettings.CommandManager.Commands["FileNewFolder"].Invokers.Add(_newFolderMainMenuItem, _newFolderContextMenuItem, _imnuNewFolder);

			Configuration.NetNotesConfigurationSettings.CommandManager.Commands.Add
				(new Framework.WinForms.Command("FileNewArticleForToolBarDropDown", new Framework.WinForms.Command.CommandExecutionEventHandler(ExecuteNewArticleCommand), new Framework.WinForms.Command.CommandStatusUpdatedEventHandler(UpdateFileNewCommand)));
			Configuration.NetNotesConfigurationSettings.CommandManager.Commands["FileNewArticleForToolBarDropDown"].Invokers.Add(btnFileNewArticle);

			Configuration.NetNotesConfigurationSettings.CommandManager.Commands.Add
				(new Framework.WinForms.Command("NewArticle", new Framework.WinForms.Command.CommandExecutionEventHandler(ExecuteNewArticleCommand), new Framework.WinForms.Command.CommandStatusUpdatedEventHandler(UpdateNewArticleCommand)));
			Configuration.NetNotesConfigurationSettings.CommandManager.Commands["NewArticle"].Invokers.Add(_newArticleMainMenuItem, _newArticleContextMenuItem, _imnuNewArticle);

			Configuration.NetNotesConfigurationSettings.CommandManager.Commands.Add
				(new Framework.WinForms.Command("FileOpenLibrary", new Framework.WinForms.Command.CommandExecutionEventHandler(ExecuteFileOpenLibraryCommand), null));
			Configuration.NetNotesConfigurationSettings.CommandManager.Commands["FileOpenLibrary"].Invokers.Add(_openLibraryMainMenuItem, _openLibraryToolBarButton);

			Configuration.NetNotesConfigurationSettings.CommandManager.Commands.Add
				(new Framework.WinForms.Command("FileCloseLibrary", new Framework.WinForms.Command.CommandExecutionEventHandler(ExecuteFileCloseLibraryCommand), new Framework.WinForms.Command.CommandStatusUpdatedEventHandler(UpdateFileCloseLibraryCommand)));
			Configuration.NetNotesConfigurationSettings.CommandManager.Commands["FileCloseLibrary"].Invokers.Add(_closeLibraryMainMenuItem);

			Configuration.NetNotesConfigurationSettings.CommandManager.Commands.Add
				(new Framework.WinForms.Command("FileSave", new Framework.WinForms.Command.CommandExecutionEventHandler(ExecuteFileSaveCommand), new Framework.WinForms.Command.CommandStatusUpdatedEventHandler(UpdateFileSaveCommand)));
			Configuration.NetNotesConfigurationSettings.CommandManager.Commands["FileSave"].Invokers.Add(_saveMainMenuItem, _saveToolBarButton, _saveEditorContextMenuItem);

			Configuration.NetNotesConfigurationSettings.CommandManager.Commands.Add
				(new Framework.WinForms.Command("SaveAsNewArticle", new Framework.WinForms.Command.CommandExecutionEventHandler(ExecuteSaveAsNewArticleCommand), new Framework.WinForms.Command.CommandStatusUpdatedEventHandler(UpdateSaveAsNewArticleCommand)));
			Configuration.NetNotesConfigurationSettings.CommandManager.Commands["SaveAsNewArticle"].Invokers.Add(_saveAsMainMenuItem);

			Configuration.NetNotesConfigurationSettings.CommandManager.Commands.Add
				(new Framework.WinForms.Command("FileSaveAsLibrary", new Framework.WinForms.Command.CommandExecutionEventHandler(ExecuteFileSaveAsLibraryCommand), new Framework.WinForms.Command.CommandStatusUpdatedEventHandler(UpdateFileSaveAsLibraryCommand)));
			Configuration.NetNotesConfigurationSettings.CommandManager.Commands["FileSaveAsLibrary"].Invokers.Add(_saveAsLibraryMainMenuItem);

			Configuration.NetNotesConfigurationSettings.CommandManager.Commands.Add
				(new Framework.WinForms.Command("FilePrintPreview", new Framework.WinForms.Command.CommandExecutionEventHandler(ExecuteFilePrintPreviewCommand), new Framework.WinForms.Command.CommandStatusUpdatedEventHandler(UpdateFilePrintPreviewCommand)));
			Configuration.NetNotesConfigurationSettings.CommandManager.Commands["FilePrintPreview"].Invokers.Add(_printPreviewMainMenuItem, _previewToolBarButton);

			Configuration.NetNotesConfigurationSettings.CommandManager.Commands.Add
				(new Framework.WinForms.Command("FilePrint", new Framework.WinForms.Command.CommandExecutionEventHandler(ExecuteFilePrintCommand), new Framework.WinForms.Command.CommandStatusUpdatedEventHandler(UpdateFilePrintCommand)));
			Configuration.NetNotesConfigurationSettings.CommandManager.Commands["FilePrint"].Invokers.Add(_printMainMenuItem, _printToolBarButton, _printEditorContextMenuItem);

			Configuration.NetNotesConfigurationSettings.CommandManager.Commands.Add
				(new Framework.WinForms.Command("FileExit", new Framework.WinForms.Command.CommandExecutionEventHandler(ExecuteFileExitCommand), null));
			Configuration.NetNotesConfigurationSettings.CommandManager.Commands["FileExit"].Invokers.Add(_exitMainMenuItem, _exitToolBarButton);
		}
		
		/// <summary>
		/// Update FileNew command.
		/// </summary>
		/// <param name="cmd">The Command</param>
		private void UpdateFileNewCommand(Framework.WinForms.Command cmd)
		{
			// The command is enabled as soon as one item of _ctxMnuFileNew is enabled. The loop
			// stops at the first one, and an empty menu leaves the command disabled.
			bool enabled = false;

			foreach (MenuItem item in _ctxMnuFileNew.MenuItems)
			{
				if (item.Enabled)
				{
					enabled = true;
					break;
				}
			}

			cmd.Enabled = enabled;
		}

		/// <summary>
		/// Execute FileNewArticle command.
		/// </summary>
		/// <param name="cmd">The Command</param>
		private void ExecuteNewArticleCommand(Framework.WinForms.Command cmd)
		{
			DialogResult dlgResult = DialogResult.Cancel;
			string message = string.Empty;
			string caption = string.Empty;

			// The handler does nothing while _imnuNewArticle is disabled, so the toolbar route
			// obeys the same rule as the menu item.
			if (_imnuNewArticle.Enabled)
			{
				// No article is added to a read-only library. Yes creates a new library, any other
				// answer opens an existing one, and the command then returns.
				if (CurrentLibraryNode.ReadOnly)
				{
					message = string.Format(NetNotesConfigurationSettings.ResourceManager.GetString("Message.RemindCreateLibrary"), NetNotesConfigurationSettings.ResourceManager.GetString("Message.NoNewArticleInDemoLib"));
					caption = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Confirm");
					dlgResult = MessageBox.Show(this, message, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
					if (dlgResult == DialogResult.Yes)
					{
						ExecuteFileNewLibraryCommand(null);
					}else
					{
						ExecuteFileOpenLibraryCommand(null);
					}
					return;
				}

                Cursor.Current = Cursors.WaitCursor;

                try
                {
                    // Trial limits are checked before the tree is touched, so a refusal leaves the
                    // library unchanged.
                    if (NetNotesConfigurationSettings.LicenseManager.DynamicLicense.IsTrial)
                    {
                        EnableRegistrationMenuItem();
                        // Both thresholds are converted to int and clamped: the reminder count to
                        // at most 69 and the bound to at most 100.
                        int remindTimes = Convert.ToInt32(NetNotesConfigurationSettings.LicenseManager.StaticLicense.ThresholdValue1);
                        if (remindTimes > 69)
                        {
                            remindTimes = 69;
                        }

                        int bound = Convert.ToInt32(NetNotesConfigurationSettings.LicenseManager.StaticLicense.ThresholdValue2);

                        if (bound > 100)
                        {
                            bound = 100;
                        }
                        
                        // The article count also goes to ShowRemindDlgNum. With the clamped values
                        // 69 and 100, a count of 100 or more throws. A count from 69 to 99 offers
                        // registration and still creates the article, and a count below 69 goes on
                        // silently.
                        int curNewArticleNum = _currentLibraryNode.CountArticleNode(true, bound);
                        NetNotesConfigurationSettings.ShowRemindDlgNum = curNewArticleNum;
                        if (curNewArticleNum >= bound)
                        {
                            // This exception is caught below and becomes the
                            // functionality-disabled prompt; it does not leave the method.
                            throw new LicenseException(typeof(MainForm), this, "This copy of the software is not licenced.");
                        }
                        else if (curNewArticleNum >= remindTimes)
                        {
                            message = string.Format(NetNotesConfigurationSettings.ResourceManager.GetString("Message.RemindRegistration"), "\n");
                            caption = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Warning");
                            dlgResult = MessageBox.Show(this, message, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                            if (dlgResult == DialogResult.Yes)
                            {
                                using (RegistrationDialog dlg = new RegistrationDialog())
                                {
                                    dlg.ShowDialog(this);
                                }
                            }
                        }
                    }

                    statusChangedHandler.Invoke(_currentSelectedNode, new Framework.Resources.StatusChangedEventArgs(string.Empty));

                    // Every path after BeginUpdate reaches EndUpdate, either after the parent is
                    // saved or in the catch block.
                    _trvNavigator.BeginUpdate();

                    NavigatorTreeNode currentFocusedNode = _trvNavigator.SelectedNode as NavigatorTreeNode;
                    if (currentFocusedNode != null)
                    {
                        // When an article has focus, its pending edits are saved and the tree
                        // selection moves to its parent before the new node is added.
                        if (currentFocusedNode.IsArticle)
                        {
                            SaveChangesToCurrentArticle();
                            _trvNavigator.SelectedNode = currentFocusedNode.Parent as TreeNode;
                            Cursor.Current = Cursors.Default;
                        }
                    }

                    // Clearing IsLoaded makes LoadChildNodes load the children again, so the
                    // unused-name check sees the current set of siblings.
                    _currentSelectedNode.IsLoaded = false;
                    _currentSelectedNode.LoadChildNodes(false, false, true, false);
                    string uniqueNodeName = _currentSelectedNode.DetermineUnusedNodeName(NetNotesOptionSettings.DefaultNewArticleName);
                    // The node's identifier is a fresh GUID string, while the display text is the
                    // unique name.
                    NavigatorTreeNode article = new NavigatorTreeNode(Guid.NewGuid().ToString(), NavigatorTreeNodeType.Article, uniqueNodeName);
                    _currentSelectedNode.AddNode(article, false, false);

                    // The editor enters edit mode with the format panel showing and an empty HTML
                    // document, which is saved at once as the new article's file.
                    _articleEditor.IsEditMode = true;

                    _formatPanel.Visible = true;
                    _articleEditor.LoadText("<html></html>");

                    // The path is read before the save. If the file then exists, the article's
                    // created and modified times are copied from the file system.
                    string filePath = article.Path;
                    _articleEditor.SaveAsInDesignMode(article, NetNotesOptionSettings.HtmlTagsToBeRemoved, NetNotesOptionSettings.HtmlAttributesToBeRemoved, "CalterixNetNotes", null, null);

                    if (FileManager.Exists(filePath))
                    {
                        FileInfo fi = new FileInfo(filePath);
                        article.CreatedDateTime = fi.CreationTime;
                        article.ModifiedDateTime = fi.LastWriteTime;
                    }

                    // The parent is sorted and saved before the tree is redrawn, and only then
                    // expanded so the new article can be selected.
                    _currentSelectedNode.Sort();
                    _currentSelectedNode.Save();
                    _trvNavigator.EndUpdate();

                    _currentSelectedNode.Expand();
                    _trvNavigator.SelectedNode = article;

                    // _newClicked is set only when the whole sequence succeeded.
                    _newClicked = true;
                }
                catch (Exception ex)
                {
                    _trvNavigator.EndUpdate();
                    Cursor.Current = Cursors.Default;

                    // For a license refusal, Yes shows the registration dialog and then runs this
                    // command again, which repeats every trial check.
                    if (ex is LicenseException)
                    {
                        message = string.Format(string.Format(NetNotesConfigurationSettings.ResourceManager.GetString("Message.FunctionalityDisabled"), "\n"), "\n");
                        caption = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Error");
                        dlgResult = MessageBox.Show(this, message, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Error);
                        if (dlgResult == DialogResult.Yes)
                        {
                            using (RegistrationDialog dlg = new RegistrationDialog())
                            {
                                dlg.ShowDialog(this);
                            }
                            ExecuteNewArticleCommand(null);
                        }
                    }
                    else
                    {
                        // Any other failure is passed to ReportError with the operation-failed
                        // text; the tree keeps whatever was added before the failure.
                        message = NetNotesConfigurationSettings.ResourceManager.GetString("Message.OperationFailed");
                        ReportError(ex, message);
                    }
                }
			}
		}
		private void UpdateNewArticleCommand(Framework.WinForms.Command cmd)
		{
			// The rules match the new-folder rules below, except that an article may be selected
			// here; the execute handler then moves the selection to the article's parent.
			cmd.Enabled = NavigatorSelectedNodeIsNotNull() && !NavigatorSelectedNodeIsRecycleBin() && !NavigatorSelectedNodeIsInRecycleBin() && IsContentsNavigatorVisible && NavigatorSelectedNodeIsNotWrong();
		}

		/// <summary>
		/// Execute FileNewFolder command.
		/// </summary>
		/// <param name="cmd">The Command</param>
		private void ExecuteFileNewFolderCommand(Framework.WinForms.Command cmd)
		{
			// The same gate and the same read-only redirection apply as for new articles, but
			// without trial checks.
			if (_imnuNewFolder.Enabled)
			{
				if (CurrentLibraryNode.ReadOnly)
				{
					string message = string.Format(NetNotesConfigurationSettings.ResourceManager.GetString("Message.RemindCreateLibrary"), NetNotesConfigurationSettings.ResourceManager.GetString("Message.NoNewFolderInDemoLib"));
					string caption = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Confirm");
					DialogResult dlgResult = MessageBox.Show(this, message, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
					if (dlgResult == DialogResult.Yes)
					{
						ExecuteFileNewLibraryCommand(null);
					}else
					{
						ExecuteFileOpenLibraryCommand(null);
					}
					return;
				}

				statusChangedHandler.Invoke(_currentSelectedNode, new Framework.Resources.StatusChangedEventArgs(string.Empty));

				Cursor.Current = Cursors.WaitCursor;
				_trvNavigator.BeginUpdate();

				try
				{
					_currentSelectedNode.IsLoaded = false;
					_currentSelectedNode.LoadChildNodes(false, false, true, false);
					string uniqueNodeName = _currentSelectedNode.DetermineUnusedNodeName(NetNotesOptionSettings.DefaultNewFolderName);
					NavigatorTreeNode folder = new NavigatorTreeNode(Guid.NewGuid().ToString(), NavigatorTreeNodeType.Folder, uniqueNodeName);
					_currentSelectedNode.AddNode(folder, false, false);
					// A folder has no editor content, so it is saved directly with Save, while an
					// article's file is written through the editor.
					folder.Save();

					_currentSelectedNode.Sort();
					_currentSelectedNode.Save();
					// Unlike the article path, the parent is expanded before EndUpdate, and the
					// selection changes after the tree is redrawn.
					_currentSelectedNode.Expand();
					_trvNavigator.EndUpdate();
					Cursor.Current = Cursors.Default;

					_trvNavigator.SelectedNode = folder;

					_newClicked = true;
				}
				catch (Exception ex)
				{
					_trvNavigator.EndUpdate();
					Cursor.Current = Cursors.Default;

					string message = NetNotesConfigurationSettings.ResourceManager.GetString("Message.OperationFailed");
					ReportError(ex, message);
				}
			}
		}
		private void UpdateFileNewFolderCommand(Framework.WinForms.Command cmd)
		{
			// A folder can't be created under an article, the recycle bin or anything inside it.
			cmd.Enabled = NavigatorSelectedNodeIsNotNull() && !NavigatorSelectedNodeIsArticle() && !NavigatorSelectedNodeIsRecycleBin() && !NavigatorSelectedNodeIsInRecycleBin() && IsContentsNavigatorVisible && NavigatorSelectedNodeIsNotWrong();
		}

		/// <summary>
		/// Execute FileNewLibrary command.
		/// </summary>
		/// <param name="cmd">The Command</param>
		private void ExecuteFileNewLibraryCommand(Framework.WinForms.Command cmd)
		{
			// Unsaved editor changes are discarded without a prompt before the new-library dialog
			// opens.
			SaveLatestOpenedFolder();
			_articleEditor.DiscardChange();

			using (NewLibraryDialog dlg = new NewLibraryDialog())
			{
				dlg.ShowDialog(this);
			}

			// Whatever the dialog's result, the navigator bar is switched back to its first view.
			_navigatorBarView.SelectedIndex = 0;
		}

        /// <summary>
        /// Update FileNewLibrary command.
        /// </summary>
        /// <param name="cmd">The Command</param>
        private void UpdateFileNewLibraryCommand(Framework.WinForms.Command cmd)
        {
            cmd.Enabled = true;
        }

        /// <summary>
		/// Execute FileOpenLibrary command.
		/// </summary>
		/// <param name="cmd">The Command</param>
		public void ExecuteFileOpenLibraryCommand(Framework.WinForms.Command cmd)
		{
			int maxLibCount = 3;
            if (maxLibCount > 3)
            {
                maxLibCount = 3;
            }

			// In trial mode, once the navigator holds 3 or more root nodes, opening is refused.
			// Yes offers registration, and the method returns without opening anything.
			if (_trvNavigator.Nodes.Count >= maxLibCount && NetNotesConfigurationSettings.LicenseManager.DynamicLicense.IsTrial)
			{
				string message = string.Format(string.Format(NetNotesConfigurationSettings.ResourceManager.GetString("Message.FunctionalityDisabled"), "\n"), "\n");
				string caption = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Error");
				DialogResult dlgResult = MessageBox.Show(this, message, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Error);
				if (dlgResult == DialogResult.Yes)
				{
					using (RegistrationDialog dlg = new RegistrationDialog())
					{
						dlg.ShowDialog(this);
					}
				}
				return;
			}

			SaveLatestOpenedFolder();

			statusChangedHandler.Invoke(this, new Framework.Resources.StatusChangedEventArgs(string.Empty));

			using(OpenLibraryDialog dlg = new OpenLibraryDialog())
			{
				dlg.ShowDialog(this);
			}

			_navigatorBarView.SelectedIndex = 0;

			// Library versions are compared as case-insensitive strings, so a library marked "1.0"
			// counts as older than a current "2.0" and triggers the upgrade prompt.
			if (this._currentLibraryNode != null && string.Compare(_currentLibraryNode.LibraryVersion, NetNotesConfigurationSettings.CurrentLibraryVersion, true)<0)
			{
				string message = string.Format(NetNotesConfigurationSettings.ResourceManager.GetString("Message.LibraryVersionObsoleted"), "\n\n", "\n");
				string caption = NetNotesConfigurationSettings.ResourceManager.GetString("Message.LibraryUpgrade");
				DialogResult dlgResult = MessageBox.Show(this, message, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
				// On Yes the library is backed up first. The schema watcher is then turned off and
				// the library collapsed while the upgrade dialog runs. On No it stays open at its
				// old version.
				if (dlgResult == DialogResult.Yes)
				{
					// Back up the current Library first.
					ExecuteBackupLibraryCommand(null);

					_isSchemaFileWatcherEnabled = false;

					this.CurrentLibraryNode.Collapse();

					using (UpgradeLibraryDialog dlg = new UpgradeLibraryDialog(CurrentLibraryNode, "NetNotes"))
					{
						dlg.ShowDialog(this);
					}

					_isSchemaFileWatcherEnabled = true;
				}
			}
		}

		/// <summary>
		/// Execute FileCloseLibrary command.
		/// </summary>
		/// <param name="cmd">The Command</param>
		public void ExecuteFileCloseLibraryCommand(Framework.WinForms.Command cmd)
		{
			// Nothing happens when no library is current.
			if (_currentLibraryNode != null)
			{
				string message;
				string caption;
				DialogResult dlgResult;

				// Dirty edits in edit mode prompt the user. Yes saves them, while No leaves edit
				// mode and hides the format panel without saving.
				if (_articleEditor.IsDirty)
				{
					if (_articleEditor.IsEditMode && _articleEditor.IsDirty)
					{
						message = string.Empty;
						caption = string.Empty;
						message = NetNotesConfigurationSettings.ResourceManager.GetString("Message.ArticleChanged");
						caption = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Confirm");
						dlgResult = MessageBox.Show(this, message, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
						if (dlgResult == DialogResult.Yes)
						{
							ExecuteFileSaveCommand(null);
						}else
						{
							_articleEditor.IsEditMode = false;
							_formatPanel.Visible = false;
						}
					}
				}

				// The path is kept before removal, because the favorites are matched against it
				// afterwards.
				string strLibraryNodePath = _currentLibraryNode.Path;
				// The next library is selected if there is one, else the previous one, else the
				// parent; closing the middle library of three selects the third.
				TreeNode neighbourNode = (_currentLibraryNode.NextNode != null) ? _currentLibraryNode.NextNode : ((_currentLibraryNode.PrevNode != null) ? _currentLibraryNode.PrevNode : _currentLibraryNode.Parent);
				_trvNavigator.Nodes.Remove(_currentLibraryNode);
				// The selection is replaced only if the tree lost it, or the selected node went
				// out with the removed library.
				if (_trvNavigator.SelectedNode == null || _trvNavigator.SelectedNode.TreeView == null)
				{
					_trvNavigator.SelectedNode = neighbourNode;
				}
				// The look-in list is rebuilt from the libraries left, as opening one does.
				InitializeLookInTreeComboBox();

				// Favorites match the path case-insensitively. The break stops the loop right
				// after the removal, so the collection is never changed while it is still being
				// enumerated.
				foreach (NavigatorTreeNode node in _favoritesTreeView.Nodes)
				{
					if (string.Compare(node.Path, strLibraryNodePath, true) == 0)
					{
						this.RemoveRecentOpenedArticlesMenuItem(strLibraryNodePath);
						_favoritesTreeView.Nodes.Remove(node);
						break;
                    }
                }
            }
        }
        public void UpdateFileCloseLibraryCommand(Command cmd)
        {
            // Enabled only with more than one root node, so the last remaining library can't be
            // closed.
            cmd.Enabled = _trvNavigator.Nodes.Count > 1;
        }
    }
}
