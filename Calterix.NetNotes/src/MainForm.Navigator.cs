/*
 * Handles the main form's navigator tree events: renaming a node in place, showing the selected
 * node, the right-click menu, offering to save an article before the selection moves, and loading
 * children before a node expands. A finished label edit is checked in _trvNavigator_AfterLabelEdit
 * and passed to RenameNode, which moves the directory or saves the article under its new path,
 * rewrites the node data files and refreshes recent-item menus, favorites and the status bar. A
 * change of selection passes through _trvNavigator_BeforeSelect, which may save a changed article,
 * and then _trvNavigator_AfterSelect, which loads the article or expands the folder through
 * ShowNode and records the article as recently opened. ShowNode and the mouse handler set
 * _currentSelectedNode and _currentLibraryNode, which the rename and save paths read. While the
 * dynamic license is a trial, renaming and saving first compare the library's article count with
 * two capped thresholds.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.ComponentModel.Design;
using Microsoft.Win32;
using System.IO;
using System.Resources;
using System.Text;
using System.Web;
using System.Windows.Forms;
using System.Xml.Serialization;

using Calterix.Framework.WinForms;
using Calterix.Framework.Common;
using Calterix.Framework.Html;
using Calterix.Framework.AutoUpdate;
using Calterix.Framework.IO;
using Calterix.Framework.Mail;
using Calterix.Framework.Log;
using Calterix.Framework.Resources;
using Calterix.Framework.Drawing;
using Calterix.NetNotes.Components;
using Calterix.NetNotes.Configuration;

namespace Calterix.NetNotes
{
	/// <summary>
	/// NetNotes main form.
	/// </summary>
	public partial class MainForm : Form
	{
		#region Menu Event Handler

        /// <summary>
        /// Validates and applies the new label of a node edited in place.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _trvNavigator_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            // Set once the license dialog has been shown, so the end of this handler does not
            // reopen the edit box on top of it.
            bool isReported = false;

            NavigatorTreeNode oldNode = e.Node as NavigatorTreeNode;
            string errMsg = string.Empty;
            string errTitle = string.Empty;

            // Editing is over whatever the outcome, so the flag is cleared before command status
            // is refreshed.
            _isEditing = false;

            NetNotesConfigurationSettings.CommandManager.UpdateCommandStatus();

            // The label is null when the user cancels the edit, and then nothing is renamed or
            // validated.
            if (e.Label != null)
            {
                // Renames are refused in a read-only library. The warning text depends on the kind
                // of the currently selected node, tested in order as article, folder, recycle bin,
                // and otherwise library.
                if (_currentLibraryNode.ReadOnly)
                {
                    errMsg = string.Empty;
                    if (_currentSelectedNode.IsArticle)
                    {
                        errMsg = NetNotesConfigurationSettings.ResourceManager.GetString("Message.NoArticleRenameInDemoLib");
                    }
                    else if (_currentSelectedNode.IsFolder)
                    {
                        errMsg = NetNotesConfigurationSettings.ResourceManager.GetString("Message.NoFolderRenameInDemoLib");
                    }
                    else if (_currentSelectedNode.IsRecyleBin)
                    {
                        errMsg = NetNotesConfigurationSettings.ResourceManager.GetString("Message.NoRecycleBinRenameInDemoLib");
                    }
                    else
                    {
                        errMsg = NetNotesConfigurationSettings.ResourceManager.GetString("Message.NoLibraryRenameInDemoLib");
                    }
                    errTitle = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Warning");
                    MessageBox.Show(this,
                        errMsg,
                        errTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // Cancelling keeps the old label. The read-only test at the end stops the edit
                    // box from reopening here.
                    e.CancelEdit = true;
                }
                else
                {
                    // Both exits from this try call EndUpdate once: the normal path after
                    // RenameNode, and the catch block when anything throws first.
                    Cursor.Current = Cursors.WaitCursor;
                    this._trvNavigator.BeginUpdate();
                    try
                    {
                        NavigatorTreeNode pNode = oldNode.Parent as NavigatorTreeNode;
                        // Only siblings under the same parent are searched, so a root node with no
                        // parent skips this test. The exception type is used in the catch block to
                        // pick the duplicate-name message.
                        if (pNode != null && pNode.FindNodeByName(e.Label, false) != null) // A node with the same name is founded.
                        {
                            throw new NavigatorTreeNodeException("A node with the same name is founded: " + e.Label);
                        }

                        // Articles are checked as file names and every other node as a directory
                        // name. A zero-length label is then rejected with the matching exception
                        // type, which picks the article or folder message below.
                        if (oldNode.IsArticle)
                        {
                            Calterix.Framework.IO.FileManager.ValidateFileName(e.Label);
                            if (e.Label.Length == 0) // Invalid folder or file name.
                            {
                                throw new InvalidFileNameException("Empty article name");
                            }
                        }
                        else
                        {
                            Calterix.Framework.IO.DirectoryManager.ValidateDirectoryName(e.Label);
                            if (e.Label.Length == 0) // Invalid folder or file name.
                            {
                                throw new InvalidDirectoryNameException("Empty folder name");
                            }
                        }

                        // RenameNode can throw LicenseException from its trial check, which the
                        // catch block below turns into the registration prompt.
                        RenameNode(e.Label, e.Node as NavigatorTreeNode);
                        this._trvNavigator.EndUpdate();
                        Cursor.Current = Cursors.Default;
                        NetNotesConfigurationSettings.CommandManager.UpdateCommandStatus();
                    }
                    catch (Exception ex)
                    {
                        // EndUpdate is repeated here because an exception skips the call in the
                        // try block.
                        this._trvNavigator.EndUpdate();
                        NetNotesConfigurationSettings.LogManager.Publish(ex);
                        Cursor.Current = Cursors.Default;
                        errTitle = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Error");
                        // The exception type picks the message. Any other exception leaves errMsg
                        // empty: it is logged, no dialog is shown, and the edit is still
                        // cancelled.
                        if (ex is NavigatorTreeNodeException)
                        {
                            errMsg = NetNotesConfigurationSettings.ResourceManager.GetString("Message.DuplicatedName");
                        }
                        if (ex is InvalidFileNameException)
                        {
                            // The shared content-name template is filled with the article-specific
                            // text and line breaks. The folder branch below uses the same template
                            // with the folder text.
                            errMsg = string.Format(
                                NetNotesConfigurationSettings.ResourceManager.GetString("Message.InvalidContentName"),
                                NetNotesConfigurationSettings.ResourceManager.GetString("Message.InvalidArticleName"),
                                "\n\n",
                                "\n",
                                "\n");
                        }
                        if (ex is InvalidDirectoryNameException)
                        {
                            errMsg = string.Format(
                                NetNotesConfigurationSettings.ResourceManager.GetString("Message.InvalidContentName"),
                                NetNotesConfigurationSettings.ResourceManager.GetString("Message.InvalidFolderName"),
                                "\n\n",
                                "\n",
                                "\n");
                        }
                        if (ex is LicenseException)
                        {
                            errMsg = string.Format(NetNotesConfigurationSettings.ResourceManager.GetString("Message.FunctionalityDisabled"), "\n");
                        }
                        if (errMsg.Length > 0)
                        {
                            if (ex is LicenseException)
                            {
                                // For a license failure, Yes opens the registration dialog and
                                // then runs this handler again with the same event args, so the
                                // rename is tried once more after registration.
                                DialogResult result = MessageBox.Show(this, errMsg, errTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Stop);
                                isReported = true;

                                if (result == DialogResult.Yes)
                                {
                                    using (RegistrationDialog d = new RegistrationDialog())
                                    {
                                        d.ShowDialog(this);
                                    }
                                    this._trvNavigator_AfterLabelEdit(sender, e);
                                }
                            }
                            else
                            {
                                MessageBox.Show(this, errMsg, errTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            }
                        }
                        // Every caught failure cancels the edit, so the tree goes back to the
                        // previous label.
                        e.CancelEdit = true;
                    }
                }
            }
            // After a cancelled edit, the edit box is reopened on the same node so the user can
            // correct the name. This is skipped when a license dialog was already shown, when the
            // node is still being edited, or when the library is read-only.
            if (e.CancelEdit)
            {
                if (!isReported && !oldNode.IsEditing)
                {
                    if (!_currentLibraryNode.ReadOnly)
                    {
                        oldNode.BeginEdit();
                    }
                }
            }
        }

        /// <summary>
        /// Rename the label of specified node of the tree view.
        /// </summary>
        public bool RenameNode(string newName, NavigatorTreeNode node)
        {
            // The result is true only when the rename was stored. For articles it is the result of
            // SaveAs.
            bool succ = false;
            DialogResult result = DialogResult.None;
            string message = string.Empty;
            string title = string.Empty;

            // The trial check caps ThresholdValue1 at 69 and ThresholdValue2 at 100. With values
            // 80 and 120 they become 69 and 100: a count of 70 shows the reminder, and a count of
            // 100 or more throws LicenseException, which this method does not catch and leaves to
            // its caller.
            if (NetNotesConfigurationSettings.LicenseManager.DynamicLicense.IsTrial)
            {
                EnableRegistrationMenuItem();
                int thresholdValue1 = (int) NetNotesConfigurationSettings.LicenseManager.StaticLicense.ThresholdValue1;
                if (thresholdValue1 > 69) thresholdValue1= 69;
                int thresholdValue2 = (int) NetNotesConfigurationSettings.LicenseManager.StaticLicense.ThresholdValue2;
                if (thresholdValue2 > 100) thresholdValue2 = 100;
                int articleNum = _currentLibraryNode.CountArticleNode(true, thresholdValue2);
                // The article count is stored in ShowRemindDlgNum whatever the check decides.
                NetNotesConfigurationSettings.ShowRemindDlgNum= articleNum;
                if (articleNum >= thresholdValue2)
                {
                    throw new LicenseException(typeof(MainForm), this,
                        "This copy of the software is not licenced.");
                }
                else if (articleNum >= thresholdValue1) // Warn the user.
                {
                    message = string.Format(
                        NetNotesConfigurationSettings.ResourceManager.GetString("Message.RemindRegistration"), "\n");
                    title = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Warning");
                    result = MessageBox.Show(this, message, title, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

                    if (result == DialogResult.Yes)
                    {
                        using (RegistrationDialog d = new RegistrationDialog())
                        {
                            d.ShowDialog(this);
                        }
                    }
                }
            }

            // Library, folder and recycle-bin nodes are renamed by moving their directory;
            // libraries also refresh the recent menus. Articles are renamed by saving the content
            // under the new path and deleting the old file.
            switch (node.Type)
            {
                case NavigatorTreeNodeType.Library:
                    // Update node.
                    node.LoadChildNodes(false, false, false, false);
                    // node.Path follows Text, so reading it before and after the assignment gives
                    // the old and new location. For example, renaming child A to B moves directory
                    // ...\A to ...\B.
                    string oldName = node.Text;
                    string oldPath = node.Path;
                    node.Text = newName;
                    string path = node.Path;
                   // Edit mode is switched off before the directory that may hold the open article
                   // is moved.
                   _articleEditor.IsEditMode = false;
                    // If no directory exists at the old path, the node is renamed only in the tree
                    // and its data files.
                    if (Directory.Exists(oldPath))
                    {
                        Directory.Move(oldPath, path);
                    }
                    // Update data file.
                    if (DirectoryManager.Exists(path))
                    {
                        // The created and modified dates are read again from the moved directory
                        // so the stored values match the disk.
                        DirectoryInfo dirInfo = new DirectoryInfo(path);
                        node.CreatedDateTime = dirInfo.CreationTime;
                        node.ModifiedDateTime = dirInfo.LastWriteTime;
                    }
                    // Both the parent's and the node's data files are rewritten so the stored name
                    // and dates follow the rename.
                    if (node.Parent != null)
                    {
                        (node.Parent as NavigatorTreeNode).Save();
                    }
                    node.Save();
                    // Update recent opened libraries and articles.
                    if (node.IsLibrary)
                    {
                        // Recent entries are keyed by library path. The old path is removed, the
                        // new one is stored, and both recent menus are rebuilt from the new path.
                        RemoveRecentOpenedArticlesMenuItem(oldPath);
                        NetNotesConfigurationSettings.RemoveRecentOpenedLibrary(oldPath);
                        NetNotesConfigurationSettings.PersisentRecentOpenedLibrary(node.Path);
                        CreateRecentOpenedLibrariesMenuItem();
                        PopulateRecentOpenedArticlesMenuItem(node.Path, true);
                    }
                    // Update recycle bin.
                    if (node.IsRecyleBin)
                    {
                        // Renaming a recycle bin also changes the default name used for recycle
                        // bins.
                        NetNotesOptionSettings.DefaultRecycleBinName = newName;
                    }
                    succ = true;
                    break;

                // Folders and recycle bins follow the same steps as libraries, without the
                // recent-menu update.
                case NavigatorTreeNodeType.Folder:
                case NavigatorTreeNodeType.RecycleBin:
                    // Update node.
                    node.LoadChildNodes(false, false, false, false);
                    oldName = node.Text;
                    oldPath = node.Path;
                    node.Text = newName;
                    path = node.Path;
                    _articleEditor.IsEditMode = false;
                    if (Directory.Exists(oldPath))
                    {
                        Directory.Move(oldPath, path);
                    }
                    // Update data file.
                    if (DirectoryManager.Exists(path))
                    {
                        DirectoryInfo dirInfo = new DirectoryInfo(path);
                        node.CreatedDateTime = dirInfo.CreationTime;
                        node.ModifiedDateTime = dirInfo.LastWriteTime;
                    }
                    if (node.Parent != null)
                    {
                        (node.Parent as NavigatorTreeNode).Save();
                    }
                    node.Save();
                    // Update recycle bin.
                    if (node.IsRecyleBin)
                    {
                        NetNotesOptionSettings.DefaultRecycleBinName = newName;
                    }
                    succ = true;
                    break;

                case NavigatorTreeNodeType.Article:
                    oldName = node.Text;
                    oldPath = node.Path;
                    node.Text = newName;
                    path = node.Path;
                    // The article is written to the path made from its new name. Only a successful
                    // save refreshes dates, saves the parent, reloads the editor from the new file
                    // and deletes the old one.
                    succ = _articleEditor.SaveAs(node as NavigatorTreeNode,
                       NetNotesOptionSettings.HtmlTagsToBeRemoved,
                       NetNotesOptionSettings.HtmlAttributesToBeRemoved,
                       "CalterixNetNotes",
                       null,
                       null);
                    if (succ)
                    {
                        // Update data file.
                        if (FileManager.Exists(path))
                        {
                            FileInfo fileInfo = new FileInfo(path);
                            node.CreatedDateTime = fileInfo.CreationTime;
                            node.ModifiedDateTime = fileInfo.LastWriteTime;
                        }
                        (node.Parent as NavigatorTreeNode).Save();
                        _articleEditor.LoadHtmlFile(path, "CalterixNetNotes");

                        // The old file and its companion directory are removed only after the new
                        // file has been saved and loaded.
                        DeleteHtmlFile(oldPath);
                    }
                    break;
            }

            // On success the parent is marked unsorted so the new name is placed in order.
            // Favorites are synchronized, and for articles the status bar shows the name, with the
            // edit-mode text while editing.
            if (succ)
            {
                if (node.Parent != null)
                {
                    (node.Parent as NavigatorTreeNode).IsSorted = false;
                }

                // Synchronize favorites list.
                SynchronizeFavorites(node);

                if (node.IsArticle)
                {
                    if (_articleEditor.IsEditMode)
                    {
                        message = string.Format(
                        NetNotesConfigurationSettings.ResourceManager.GetString("Message.ArticleInEditMode"),
                        node.Text);
                    }
                    else
                    {
                        message = node.Text;
                    }
                    // The status update goes through Invoke with statusChangedHandler, the same
                    // way as the other status updates in this file.
                    this.Invoke(this.statusChangedHandler, new object[] { node, new StatusChangedEventArgs(message) });
                }
            }

            return succ;
        }

        /// <summary>
        /// Deletes an article file together with the directory named after it in the same folder.
        /// For example, lib\Note.htm gives folder part lib\ and name Note, so directory lib\Note is
        /// deleted recursively and then the file itself. The path must contain a separator followed
        /// later by a dot.
        /// </summary>
        private void DeleteHtmlFile(string htmFilePath)
        {
            string path = htmFilePath.Substring(0, htmFilePath.LastIndexOf(DirectoryManager.DirectorySeparatorChar)+1);
            string docName = htmFilePath.Substring(htmFilePath.LastIndexOf(DirectoryManager.DirectorySeparatorChar)+1, htmFilePath.LastIndexOf(".")-htmFilePath.LastIndexOf(DirectoryManager.DirectorySeparatorChar)-1);
            DirectoryManager.Delete(path+docName, true);
            FileManager.Delete(htmFilePath);
        }

		/// <summary>
		/// Display selected node.
		/// </summary>
		private void _trvNavigator_AfterSelect(object sender, TreeViewEventArgs e)
		{
            // The node is shown first, so ChangeLatestOpenedArticles reads the current library and
            // selected node that ShowNode has just set.
            ShowNode(e.Node as NavigatorTreeNode);
            ChangeLatestOpenedArticles();
        }

        /// <summary>
        /// Shows an article in the editor, or clears the editor and loads and expands a folder, and
        /// then updates the status bar. A null node changes nothing but command status.
        /// </summary>
        private void ShowNode(NavigatorTreeNode node)
        {
            string message = string.Empty;
            string title = string.Empty;
            DialogResult result = DialogResult.None;
            
            if (node != null)
            {
               // These fields are shared with the rename, save and context-menu code, which read
               // them later.
               _currentSelectedNode = node;
               _currentLibraryNode = node.LibraryNode;

				if (node.IsArticle)
				{
					Cursor.Current = Cursors.WaitCursor;
                    // The loading message is shown before the file is read, so it stays visible
                    // during a slow load.
                    this.Invoke(this.statusChangedHandler, new object[] { node, new StatusChangedEventArgs(
                        NetNotesConfigurationSettings.ResourceManager.GetString("Message.Loading")) });

					try
					{
                        _articleEditor.LoadHtmlFile(node.Path, "CalterixNetNotes");

						// A successful load resets the counter of consecutive failed loads.
						_aritcleLoadTryed= 0;
					}
					catch(Exception ex)
					{
						// Each consecutive failure adds one. Failures one to nine show the reload
						// message. The tenth reports the error with OperationFailed and resets the
						// counter, so the cycle starts again.
						_aritcleLoadTryed++;
						
						if (_aritcleLoadTryed<=9) // One try after another.
						{
							message = NetNotesConfigurationSettings.ResourceManager.GetString("Message.ArticleReload");
							title = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Error");
							MessageBox.Show(this,
								message, title, MessageBoxButtons.OK, MessageBoxIcon.Stop);
						}
						else
						{
							_aritcleLoadTryed= 0;
							message = NetNotesConfigurationSettings.ResourceManager.GetString("Message.OperationFailed");
							ReportError(ex, message);
						}
					}
					finally
					{
						Cursor.Current = Cursors.Default;					
					}

                    // The status shows the node name even after a failed load, with the edit-mode
                    // tooltip text added while editing.
                    message = node.Text;
                    if (_articleEditor.IsEditMode)
                    {
                    message = string.Format("{0} ({1})",
                        node.Text,
                        NetNotesConfigurationSettings.ResourceManager.GetString("ToolTip.EditMode"));
                    }
                    this.Invoke(this.statusChangedHandler, new object[] { node, new StatusChangedEventArgs(message) });
                }
                else
                {
                   // A non-article node leaves edit mode, hides the format panel and blanks the
                   // editor. A failure to blank the editor is ignored so the folder can still be
                   // shown.
                   _articleEditor.IsEditMode = false;
                   _formatPanel.Visible = false;
                    try
                    {
                       _articleEditor.LoadText("<html></html>");
                    }
                    catch
                    {}
                    
                    // When _nodeIsToCollapse is set, this selection skips loading and expanding.
                    // The flag is then cleared so it affects only one selection.
                    if (_nodeIsToCollapse == false)
					{
						this._trvNavigator.BeginUpdate();
						try
						{
							// A node flagged IsWrong has IsLoaded cleared before its children are
							// loaded again.
							if (node.IsWrong)
							{
								node.IsLoaded = false;
							}
                            // The expanded state is read from the tree's selected node. A
                            // collapsed node is loaded and then expanded; one already expanded is
                            // only loaded.
                            if (_trvNavigator.SelectedNode.IsExpanded == false)
                            {
                                node.LoadChildNodes(false, false, true, false);
                                node.Expand();
                            }
                            else
                            {
                                node.LoadChildNodes(false, false, true, false);
                            }
                            this._trvNavigator.EndUpdate();
						}
						catch(Exception ex)
						{
							// Failing to load a folder ends the update and asks whether to report.
							// Yes sends the error report with an empty message.
							this._trvNavigator.EndUpdate();

                            message = string.Format(NetNotesConfigurationSettings.ResourceManager.GetString("Message.FolderLoadWrong"), "\n");
                            title = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Error");

                            result = MessageBox.Show(this, message, title, MessageBoxButtons.YesNo, MessageBoxIcon.Stop);

                            if (result == DialogResult.Yes)
                            {
                                ReportError(ex, string.Empty);
                            }
						}
					}
					else
					{
						_nodeIsToCollapse = false;
					}
                    // The summary is filled with the counts returned by CountFolderNode and
                    // CountArticleNode for this node.
                    message = 
                        string.Format(NetNotesConfigurationSettings.ResourceManager.GetString("Message.FolderSummary"), node.CountFolderNode(false).ToString(), node.CountArticleNode(false).ToString());
                    this.Invoke(this.statusChangedHandler, new object[] { node, new StatusChangedEventArgs(message) });
                }
            }
            NetNotesConfigurationSettings.CommandManager.UpdateCommandStatus();
        }

        /// <summary>
        /// Highlight words which are found.
        /// </summary>
		private void HighlightFoundWords()
		{
			// Marks every match of each saved search term in the article body using MSHTML text
			// ranges. The first term uses the configured highlight color, or #FF00FF if that color
			// cannot be parsed, and each later term uses the neighboring color of the one before.
			// Errors are only logged, and the term list is cleared in every case so the same terms
			// are not highlighted again.
			try
			{
				Color color;
				string colorString;
				try
				{
					colorString = NetNotesOptionSettings.DefaultHighlightColor;
					color = ColorManager.StringToColor(NetNotesOptionSettings.DefaultHighlightColor);
				}
				catch
				{
					colorString = "#FF00FF";
					color = ColorManager.StringToColor("#FF00FF");
				}

				foreach (string findWhat in this._findWhatCollection)
				{
                    IHTMLBodyElement htmlBodyElement = _articleEditor.HtmlDocument2.GetBody() as IHTMLBodyElement;
					IHTMLTxtRange range =  (IHTMLTxtRange) htmlBodyElement.createTextRange();
					// A positive count searches forward. After the match is colored, the range's
					// start moves to its end, so the next findText continues after the match
					// rather than finding it again.
					while (range.findText(findWhat, 1, _searchOption))
					{
						range.select();
						range.execCommand("Backcolor",  false, colorString);
						range.setEndPoint("StartToEnd", range);
					}
					// The color changes after each term, so different terms get different
					// backgrounds.
					color = ColorManager.GetNeighborhoodColor(colorString);
					colorString = ColorManager.ColorToString(color);
				}
			}
			catch(Exception ex)
			{
				NetNotesConfigurationSettings.LogManager.Publish(ex);
			}
			finally
			{
				this._findWhatCollection.Clear();
			}
		}

        /// <summary>
        /// Update the latest opened articles
        /// </summary>
        private void ChangeLatestOpenedArticles()
        {
            // Only article selections are recorded. The article is stored by its path relative to
            // the library, under the library path, and the recent-articles menu is rebuilt.
            if (NavigatorSelectedNodeIsArticle())
            {
                NetNotesConfigurationSettings.PersisentRecentOpenedArticle(_currentLibraryNode.Path, CurrentSelectedNode.RelativePath);
                PopulateRecentOpenedArticlesMenuItem(_currentLibraryNode.Path, CurrentSelectedNode.RelativePath, true);
            }
        }

		/// <summary>
		/// Show navigator context menu when the right mouse button is released over a node.
		/// </summary>
		private void _trvNavigator_MouseUp(object sender, MouseEventArgs e)
		{
			// The mouse coordinates are used directly as the hit-test point for GetNodeAt and as
			// the menu position.
			Point myPosition = new Point( e.X, e.Y );
			_trvNavigator.PointToClient(myPosition);
			NavigatorTreeNode nodeClicked = _trvNavigator.GetNodeAt(myPosition) as NavigatorTreeNode;
			if (e.Button==MouseButtons.Right && nodeClicked != null)
			{
				// Setting SelectedNode raises the tree's select events, so the right-clicked node
				// is also shown as a normal selection.
				_trvNavigator.SelectedNode = nodeClicked;
                _currentSelectedNode = nodeClicked;
				// The recycle bin itself hides zip, rating and favorites and shows empty-bin and
				// menuItem20. An item inside the bin hides all five. Any other node shows zip,
				// rating, favorites and menuItem20 and hides empty-bin.
				if (_currentSelectedNode.IsRecyleBin || _currentSelectedNode.IsInRecycleBin)
				{
					this._zipAndEmailContextMenuItem.Visible = false;
                    this._assignRatingNavCtxMenuItem.Visible = false;
                    this._addToFavoritesContentCtxMenuItem.Visible = false;

                    _emptyRecycleBinContextMenuItem.Visible = true;
					menuItem20.Visible = true;

					if (_currentSelectedNode.IsInRecycleBin)
					{
						_emptyRecycleBinContextMenuItem.Visible = false;
                        menuItem20.Visible = false;
					}
				}
				else
				{
					this._zipAndEmailContextMenuItem.Visible = true;
                    this._assignRatingNavCtxMenuItem.Visible = true;
                    this._addToFavoritesContentCtxMenuItem.Visible = true;

                    _emptyRecycleBinContextMenuItem.Visible = false;
					menuItem20.Visible = true;
				}
				// The menu is attached only for this Show call and detached afterward, so the tree
				// keeps no context menu of its own.
				this._trvNavigator.ContextMenu = this._navigatorContextMenu;
				this._trvNavigator.ContextMenu.Show(_trvNavigator, myPosition);
				this._trvNavigator.ContextMenu = null;
			}
		}

		/// <summary>
		/// Before selecting an article, try to save it.
		/// </summary>
		private void _trvNavigator_BeforeSelect(object sender, TreeViewCancelEventArgs e)
		{
            string message = string.Empty;
            string title = string.Empty;
            DialogResult result = DialogResult.None;

            // The user is asked to save only when the editor is in edit mode and has unsaved
            // changes. No lets the selection go ahead without saving.
            if (this._articleEditor.IsEditMode && this._articleEditor.IsDirty)
			{
				Cursor.Current = Cursors.WaitCursor;

                message = NetNotesConfigurationSettings.ResourceManager.GetString("Message.ArticleChanged");
                title = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Confirm");

                result = MessageBox.Show(this, message, title, MessageBoxButtons.YesNo,
					MessageBoxIcon.Question);
				if (result == DialogResult.Yes)
				{
					try
					{
                        // This is the same trial check as in RenameNode: the thresholds are capped
                        // at 69 and 100, a count at the upper threshold throws LicenseException,
                        // and a count at the lower one shows the reminder.
                        if (NetNotesConfigurationSettings.LicenseManager.DynamicLicense.IsTrial)
                        {
                            EnableRegistrationMenuItem();
                            int thresholdValue1 = (int)NetNotesConfigurationSettings.LicenseManager.StaticLicense.ThresholdValue1;
                            if (thresholdValue1 > 69) thresholdValue1 = 69;
                            int thresholdValue2 = (int)NetNotesConfigurationSettings.LicenseManager.StaticLicense.ThresholdValue2;
                            if (thresholdValue2 > 100) thresholdValue2 = 100;
                            int articleNum = _currentLibraryNode.CountArticleNode(true, thresholdValue2);
                            NetNotesConfigurationSettings.ShowRemindDlgNum= articleNum;
                            if (articleNum >= thresholdValue2)
                            {
                                throw new LicenseException(typeof(MainForm), this,
                                    "This copy of the software is not licenced.");
                            }
                            else if (articleNum >= thresholdValue1) // Warn the user.
                            {
                                message = string.Format(
                                    NetNotesConfigurationSettings.ResourceManager.GetString("Message.RemindRegistration"), "\n");
                                title = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Warning");
                                result = MessageBox.Show(this, message, title, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

                                if (result == DialogResult.Yes)
                                {
                                    using (RegistrationDialog d = new RegistrationDialog())
                                    {
                                        d.ShowDialog(this);
                                    }
                                }
                            }
                        }

                        // Articles in a read-only library are not saved. The user is warned and
                        // the selection goes ahead.
                        if (_currentLibraryNode.ReadOnly)
                        {
                            message = NetNotesConfigurationSettings.ResourceManager.GetString("Message.NoArticleChangeInDemoLib") + ".";
                            title = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Warning");
                            result = MessageBox.Show(this, message, title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        else
                        {
                            // The path is read before saving, and the file dates are taken from it
                            // afterward. The parent data file is saved only when that file exists.
                            string OldPath = _currentSelectedNode.Path;
                            _articleEditor.Save(_currentSelectedNode, false, NetNotesOptionSettings.HtmlTagsToBeRemoved, NetNotesOptionSettings.HtmlAttributesToBeRemoved, "CalterixNetNotes");
                            string filePath = OldPath;
                            if (FileManager.Exists(filePath))
                            {
                                FileInfo fileInfo = new FileInfo(filePath);
                                _currentSelectedNode.CreatedDateTime = fileInfo.CreationTime;
                                _currentSelectedNode.ModifiedDateTime = fileInfo.LastWriteTime;
                                (_currentSelectedNode.Parent as NavigatorTreeNode).Save();
                            }
                        }
						Cursor.Current = Cursors.Default;
					}
					catch(Exception ex)
					{
                        Cursor.Current = Cursors.Default;

                        // For a license failure, Yes opens registration and then runs this handler
                        // again, which asks again whether to save. The selection itself is never
                        // cancelled here.
                        if (ex is LicenseException)
                        {
                            message = string.Format(
                                NetNotesConfigurationSettings.ResourceManager.GetString("Message.FunctionalityDisabled"),
                                "\n");
                            title = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Error");
                            result = MessageBox.Show(this, message, title, MessageBoxButtons.YesNo, MessageBoxIcon.Stop);

                            if (result == DialogResult.Yes) 
                            {
                                using (RegistrationDialog d = new RegistrationDialog())
                                {
                                    d.ShowDialog(this);
                                }
                                this._trvNavigator_BeforeSelect(sender, e);
                            }
                        }
                        else
                        {
						    // Any other save failure is reported with the OperationFailed message.
						    message = NetNotesConfigurationSettings.ResourceManager.GetString("Message.OperationFailed");
						    ReportError(ex, message);
                        }
					}
				}
			}
		}

        /// <summary>
        /// Load the child nodes of a node before it expands.
        /// </summary>
        private void _trvNavigator_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            // Children of non-article nodes are loaded just before expanding. The first expansion
            // of a library, when it was not yet loaded, also loads its recycle bin's children, and
            // errors from that are ignored.
            NavigatorTreeNode node = e.Node as NavigatorTreeNode;
            if (node != null)
            {
                if (!node.IsArticle)
                {
                    this._trvNavigator.BeginUpdate();
                    try
                    {
                        bool loaded = node.IsLoaded;
                        node.LoadChildNodes(false, false, true, false);
                        // EndUpdate is called here, before the recycle bin is loaded, and again in
                        // the catch block when loading the node fails.
                        this._trvNavigator.EndUpdate();
                        if (node.IsLibrary && !loaded)
                        {
                            NavigatorTreeNode rbNode = node.GetRecycleBinNode();
                            try
                            {
                                rbNode.LoadChildNodes(false, false, true, false);
                            }
                            catch { }
                        }
                    }
                    catch (Exception ex)
                    {
                        this._trvNavigator.EndUpdate();
                        // A failed load offers to report the error, as ShowNode does for folders.
                        string message = string.Format(NetNotesConfigurationSettings.ResourceManager.GetString("Message.FolderLoadWrong"), "\n");
                        string title = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Error");
                        DialogResult result = MessageBox.Show(this, message, title, MessageBoxButtons.YesNo, MessageBoxIcon.Stop);

                        if (result == DialogResult.Yes)
                        {
                            ReportError(ex, string.Empty);
                        }
                    }
                }
            }
        }
		#endregion

	}
}
