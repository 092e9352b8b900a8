/*
 * Handles the main form's article commands and view toggles in pairs. An Execute method performs
 * the action, and an Update method sets the command's Enabled or Checked state from the current UI
 * state. Most Execute methods work on the shared fields _currentSelectedNode and
 * _currentArticleElement and do not recheck the conditions their Update method tests. Article
 * edits made through dialogs are mostly persisted by saving the node's parent, inside
 * BeginUpdate/EndUpdate on the navigator tree. CreateViewCommands registers the view commands and
 * attaches their menu items and toolbar buttons by command name.
 */
using System;
using System.Web;
using System.ComponentModel;
using System.Windows.Forms;
using Calterix.Framework.IO;
using Calterix.Framework.WinForms;
using Calterix.Framework.Html;
using Calterix.NetNotes.Components;
using Calterix.NetNotes.Configuration;

namespace Calterix.NetNotes
{
	public partial class MainForm : System.Windows.Forms.Form
	{		
        #region Assign Rating

        /// <summary>
        /// Lets the user edit the selected article's rating, keywords and comments through a
        /// dialog. The dialog gets the node itself, so the three values are copied first and
        /// compared afterwards. Saving and refreshing happen only on OK with at least one changed
        /// value. A top-level node, which has no parent, is never saved here.
        /// </summary>
        public void ExecuteAssignRatingCommand(Command cmd)
        {
            int currentRating = _currentSelectedNode.Rating;
            string currentKeywords = _currentSelectedNode.Keywords;
            string currentComments = _currentSelectedNode.Comments;
            using (AssignRatingDialog dialog = new AssignRatingDialog(_currentSelectedNode))
            {
                DialogResult dr = dialog.ShowDialog(this);
                if (dr == DialogResult.OK)
                {
                    // String comparison is ordinal and case-sensitive, so changing only the case
                    // of a keyword counts as a change and triggers a save.
                    if (currentRating != _currentSelectedNode.Rating || currentKeywords != _currentSelectedNode.Keywords || currentComments != _currentSelectedNode.Comments)
                    {
                        if (_currentSelectedNode.Parent != null)
                        {
                            // Guid and Text are captured before RefreshNode, because the refresh
                            // can rebuild the parent's children and leave _currentSelectedNode
                            // pointing at a node no longer in the tree.
                            string guid = _currentSelectedNode.Guid;
                            string text = _currentSelectedNode.Text;
                            NavigatorTreeNode parentNode = _currentSelectedNode.Parent as NavigatorTreeNode;
                            try
                            {
                                _trvNavigator.BeginUpdate();
                                // The parent is saved rather than the article, so the article's
                                // rating data is written through its containing node.
                                parentNode.Save();
                                this.RefreshNode(parentNode);
                                // Looks up the rebuilt child by both guid and name so the same
                                // article can be reselected. If it is not found, the tree
                                // selection is left as the refresh set it.
                                NavigatorTreeNode node = parentNode.FindNodeByGuidAndName(guid, text, false);
                                if  (node != null)
                                {
                                    _trvNavigator.SelectedNode = node;
                                }
                            }
                            finally
                            {
                                // In finally, so tree redrawing resumes even if the save or
                                // refresh throws.
                                _trvNavigator.EndUpdate();
                            }
                        }
                    }
                }
            }
        }

        private void UpdateAssignRatingCommand(Command cmd)
        {
            // Enabled only for an article selection, and only when the navigator bar is on tab 0,
            // on tab 2 with a favorite selected, or when the article editor's document has focus.
            // It is always disabled while the search results list has focus.
            cmd.Enabled = (this.NavigatorSelectedNodeIsArticle() && 
                (_navigatorBarView.SelectedIndex == 0 || 
                (_navigatorBarView.SelectedIndex == 2 && _favoritesTreeView.SelectedNode != null) ||
                (_articleEditor.HtmlDocument4 != null && _articleEditor.HtmlDocument4.hasFocus())) && !_searchResultsListView.Focused);
        }

        #endregion

        #region Add To Favorites

        /// <summary>
        /// Chooses the source from keyboard focus. A focused search results list adds its selected
        /// hit, and anything else adds the navigator's current node.
        /// </summary>
        public void ExecuteAddToFavoritesCommand(Command cmd)
        {
            if (_searchResultsListView.Focused)
            {
                this.AddToFavoritesFromSearchResults();
            }
            else
            {
                this.AddToFavoritesFromContentsNavigator();
            }
        }
        
        /// <summary>
        /// Adds the first selected search hit to the favorites tree under the favorites root whose
        /// Path matches the hit's library, then switches the navigator bar to tab 2. It requires at
        /// least one selected item, which UpdateAddToFavoritesCommand checks.
        /// </summary>
        private void AddToFavoritesFromSearchResults()
        {
            bool noNodeWithSameNameAndGuid = true;
            NavigatorTreeNode existingFavoriteNode = null;
            NavigatorTreeNode nodeToAddToFavorites = (NavigatorTreeNode)_searchResultsListView.SelectedItems[0].Tag;
            // Only favorites roots and their direct children are scanned, and matching is by Guid
            // alone. Break leaves only the inner loop, so a match under a later root overwrites an
            // earlier one.
            foreach (NavigatorTreeNode node in _favoritesTreeView.Nodes)
            {
                foreach (NavigatorTreeNode node2 in node.Nodes)
                {
                    if (node2.Guid == nodeToAddToFavorites.Guid)
                    {
                        existingFavoriteNode = node2;
                        noNodeWithSameNameAndGuid = false;
                        break;
                    }
                }
            }
            if (noNodeWithSameNameAndGuid)
            {
                NavigatorTreeNode library = nodeToAddToFavorites.LibraryNode;
                NavigatorTreeNode favoritesLibrary = null;
                foreach (NavigatorTreeNode node3 in _favoritesTreeView.Nodes)
                {
                    // Paths are compared case-insensitively. If no favorites root matches the
                    // hit's library, nothing is added and no message is shown, but the tab switch
                    // below still happens.
                    if (string.Compare(node3.Path, library.Path, true) == 0)
                    {
                        favoritesLibrary = node3;
                        break;
                    }
                }
                if (favoritesLibrary != null)
                {
                    NavigatorTreeNode newNode = NavigatorTreeNode.CloneNode(nodeToAddToFavorites);
                    // The clone's Tag is set to the source node's Path string, unlike the
                    // navigator path, which leaves Tag as CloneNode sets it.
                    newNode.Tag = ((NavigatorTreeNode)_searchResultsListView.SelectedItems[0].Tag).Path;
                    // Image 3 is the favorite icon index, also used by
                    // AddToFavoritesFromContentsNavigator.
                    newNode.ImageIndex = 3;
                    favoritesLibrary.AddNode(newNode, false, false);
                    this.SortFavorites(favoritesLibrary);
                    _favoritesTreeView.SelectedNode = newNode;
                    // This call passes the current library version, while the navigator path calls
                    // the single-argument SaveFavorites overload.
                    this.SaveFavorites(NetNotesConfigurationSettings.CurrentLibraryVersion, favoritesLibrary);
                }
            }
            else
            {
                string message = string.Empty;
                string title = string.Empty;
                message = NetNotesConfigurationSettings.ResourceManager.GetString("Message.FavoriteAlreadyExist");
                title = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Information");
                MessageBox.Show(this, message, title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                // Selects the existing favorite found by the Guid scan so the user sees which
                // entry already exists.
                _favoritesTreeView.SelectedNode = existingFavoriteNode;
            }
            // Runs in both branches, so the favorites tab is shown even after the duplicate
            // message.
            if (_navigatorBarView.SelectedIndex != 2)
            {
                _navigatorBarView.SelectedIndex = 2;
            }
        }

        /// <summary>
        /// Adds _currentSelectedNode to the favorites root for _currentLibraryNode, creating that
        /// root if it is missing. Unlike the search-result path, it neither selects the new node
        /// nor switches tabs.
        /// </summary>
        private void AddToFavoritesFromContentsNavigator()
        {
            bool noNodeWithSameNameAndGuid = true;
            NavigatorTreeNode favoritesLibrary = null;
            // No break here, so if several roots share the path case-insensitively, the last one
            // wins.
            foreach (NavigatorTreeNode node in _favoritesTreeView.Nodes)
            {
                if (string.Compare(node.Path, _currentLibraryNode.Path, true) == 0)
                {
                    favoritesLibrary = node;
                }
            }
            if (favoritesLibrary == null)
            {
                // A missing library root is created by cloning the library node and adding it as a
                // new top-level favorites node. The duplicate scan is then skipped because the
                // root was just created.
                favoritesLibrary = NavigatorTreeNode.CloneNode(_currentLibraryNode);
                _favoritesTreeView.Nodes.Add(favoritesLibrary);
            }
            else
            {
                foreach (NavigatorTreeNode node in favoritesLibrary.Nodes)
                {
                    // Duplicates are detected by Guid only, among direct children of the library
                    // root.
                    if (node.Guid == _currentSelectedNode.Guid)
                    {
                        noNodeWithSameNameAndGuid = false;
                        break;
                    }
                }
            }
            if (noNodeWithSameNameAndGuid)
            {
                NavigatorTreeNode newNode = NavigatorTreeNode.CloneNode(_currentSelectedNode);
                newNode.ImageIndex = 3;
                favoritesLibrary.AddNode(newNode, false, false);
                this.SortFavorites(favoritesLibrary);
                this.SaveFavorites(favoritesLibrary);
            }
            else
            {
                string message = string.Empty;
                string title = string.Empty;
                message = NetNotesConfigurationSettings.ResourceManager.GetString("Message.FavoriteAlreadyExist");
                title = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Information");
                MessageBox.Show(this, message, title, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void UpdateAddToFavoritesCommand(Command cmd)
        {
            // Two cases. Either an article is selected in the navigator, no favorite is selected
            // and the search list is unfocused, or the focused search list has items and a
            // selection.
            cmd.Enabled = (this.NavigatorSelectedNodeIsArticle() && _favoritesTreeView.SelectedNode == null && !_searchResultsListView.Focused) || 
                (_searchResultsListView.Items.Count > 0 && _searchResultsListView.SelectedItems.Count > 0 && _searchResultsListView.Focused);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Shows the property dialog for the selected node and then either renames it or saves it.
        /// A rename blocked by a LicenseException offers registration and then reruns the whole
        /// command.
        /// </summary>
        public void ExecutePropertiesCommand(Command cmd)
        {
            try
            {
                try
                {
                    if (this.NavigatorSelectedNodeIsNotNull())
                    {
                        // Changed is reset and NewName is seeded with the current text so the
                        // dialog's edits can be detected afterwards. If the dialog leaves Changed
                        // false, nothing is saved.
                        _currentSelectedNode.Changed = false;
                        _currentSelectedNode.NewName = _currentSelectedNode.Text;
                        using (PropertyDialog dialog = new PropertyDialog(_currentSelectedNode))
                        {
                            dialog.ShowDialog(this);
                        }
                        if (_currentSelectedNode.Changed)
                        {
                            // The comparison ignores case, so a case-only change such as "notes"
                            // to "Notes" is not treated as a rename and goes to the save branch
                            // instead.
                            if (string.Compare(_currentSelectedNode.NewName, _currentSelectedNode.Text, true) != 0)
                            {
                                try
                                {
                                    _trvNavigator.BeginUpdate();
                                    this.RenameNode(_currentSelectedNode.NewName, _currentSelectedNode);
                                    _trvNavigator.EndUpdate();
                                }
                                catch (Exception exc)
                                {
                                    _trvNavigator.EndUpdate();
                                    if (exc is LicenseException)
                                    {
                                        string message = string.Empty;
                                        string title = string.Empty;
                                        // The resource string is formatted with a newline as its
                                        // single argument.
                                        message = string.Format(NetNotesConfigurationSettings.ResourceManager.GetString("Message.FunctionalityDisabled"), "\n");
                                        title = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Error");
                                        DialogResult dr = MessageBox.Show(this, message, title, MessageBoxButtons.YesNo, MessageBoxIcon.Error);
                                        if (dr == DialogResult.Yes)
                                        {
                                            using (RegistrationDialog regDlg = new RegistrationDialog())
                                            {
                                                regDlg.ShowDialog(this);
                                            }
                                            // Reruns the command after registration. A null
                                            // argument works because this method never reads cmd.
                                            // The user gets a new dialog, since Changed and
                                            // NewName are reset again.
                                            this.ExecutePropertiesCommand(null);
                                        }
                                    }
                                    else
                                    {
                                        string message = NetNotesConfigurationSettings.ResourceManager.GetString("Message.OperationFailed");
                                        this.ReportError(exc, message);
                                    }
                                }
                            }
                            else
                            {
                                // For an article only the parent is saved. A folder saves itself
                                // and then its parent, so its own contents and its entry in the
                                // parent are both written.
                                _trvNavigator.BeginUpdate();
                                if (_currentSelectedNode.IsArticle)
                                {
                                    if (_currentSelectedNode.Parent != null)
                                    {
                                        ((_currentSelectedNode.Parent as NavigatorTreeNode)).Save();
                                    }
                                }
                                else
                                {
                                    _currentSelectedNode.Save();
                                    if (_currentSelectedNode.Parent != null)
                                    {
                                        ((_currentSelectedNode.Parent as NavigatorTreeNode)).Save();
                                    }
                                }
                                _trvNavigator.EndUpdate();
                            }
                        }
                    }
                }
                catch (Exception exc)
                {
                    // Any failure outside the rename path, including one from the save branch or
                    // the dialog, is reported with the generic failure message.
                    _trvNavigator.EndUpdate();
                    string message = NetNotesConfigurationSettings.ResourceManager.GetString("Message.OperationFailed");
                    this.ReportError(exc, message);
                }
            }
            finally
            {
                // The outer finally guarantees redrawing resumes on every path, including the
                // early return when no node is selected.
                _trvNavigator.EndUpdate();
            }
        }

        public void UpdatePropertiesCommand(Command cmd)
        {
            // Needs only a selected navigator node and an unfocused search results list. Articles
            // and folders are both allowed.
            cmd.Enabled = this.NavigatorSelectedNodeIsNotNull() && !_searchResultsListView.Focused;
        }

        #endregion

        #region Save Attachment As

        /// <summary>
        /// Acts on the anchor under the cursor in the article editor. The behavior depends on the
        /// context menu item's current caption. With the download caption, the attachment is
        /// fetched through a dialog. Otherwise the linked local file is copied to a path the user
        /// picks.
        /// </summary>
        public void ExecuteSaveAttachmentAsCommand(Command cmd)
        {
            IHTMLAnchorElement anchor = _currentArticleElement as IHTMLAnchorElement;

            // The mode is chosen by comparing the menu caption with the localized resource text,
            // so the caption must be set from that same resource string elsewhere.
            if (_saveAttachmentEditorContextMenuItem.Text == NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.DownloadAttachment"))
            {
                using (DownloadAttachmentDialog dialog = new DownloadAttachmentDialog(this.CurrentSelectedNode, anchor))
                {
                    dialog.ShowDialog(this);
                }
                string anchorName = anchor.name;
                // Only anchors whose name contains the marker string are treated as managed
                // attachments. For those, the article HTML is re-saved with the configured tag and
                // attribute removal lists and the same marker, and then the parent node is saved.
                if (anchorName != null && anchorName.IndexOf("CalterixNetNotes") >= 0)
                {
                    Cursor oldCursor = Cursor.Current;
                    Cursor.Current = Cursors.WaitCursor;
                    try
                    {
                        _articleEditor.Save(_currentSelectedNode, true, NetNotesOptionSettings.HtmlTagsToBeRemoved, NetNotesOptionSettings.HtmlAttributesToBeRemoved, "CalterixNetNotes");
                        ((_currentSelectedNode.Parent as NavigatorTreeNode)).Save();
                    }
                    catch (Exception)
                    {
                    }
                    finally
                    {
                        // Restores the cursor whether or not the save succeeded.
                        Cursor.Current = oldCursor;
                    }
                }
            }
            else
            {
                // The first eight characters of the href are dropped, and the rest is later turned
                // into a file path.
                string href = anchor.href.Substring(8);
                string attachmentName = anchor.href.Substring(anchor.href.LastIndexOf("/") + 1);
                string destFilePath = string.Empty;
                string attachmentNameWithoutExtension = string.Empty;
                // The last dot splits name and extension. For "my.notes.txt" this gives "my.notes"
                // and "txt", so filterIndex is 5.
                int dotIndex = attachmentName.LastIndexOf(".");
                // filterIndex is 1-based into the Filter string below. Ten entries mean 10 selects
                // "All files".
                int filterIndex = 10;
                if (dotIndex >= 0)
                {
                    attachmentNameWithoutExtension = attachmentName.Substring(0,dotIndex);
                    string attachmentExtension = attachmentName.Substring(dotIndex + 1);
                    // The extension is matched in lower case, so "REPORT.PDF" selects index 6, the
                    // PDF filter.
                    switch (attachmentExtension.ToLower())
                    {
                        case "zip":
                            filterIndex = 1;
                            break;
                        case "rar":
                            filterIndex = 2;
                            break;
                        case "exe":
                            filterIndex = 3;
                            break;
                        case "html":
                        case "htm":
                            filterIndex = 4;
                            break;
                        case "txt":
                            filterIndex = 5;
                            break;
                        case "pdf":
                            filterIndex = 6;
                            break;
                        case "doc":
                            filterIndex = 7;
                            break;
                        case "gif":
                            filterIndex = 8;
                            break;
                        case "jpg":
                            filterIndex = 9;
                            break;
                        default:
                            // For an unknown extension the full name is kept as the suggested file
                            // name. For example, "data.xml" becomes "data_xml" after dots are
                            // replaced, with filter 10.
                            attachmentNameWithoutExtension = attachmentName;
                            filterIndex = 10;
                            break;
                    }
                }
                else
                {
                    attachmentNameWithoutExtension = attachmentName;
                    filterIndex = 10;
                }

                // The name is URL-decoded first and then HTML-decoded. For example, "My%20File"
                // becomes "My File".
                attachmentNameWithoutExtension = HttpUtility.HtmlDecode(HttpUtility.UrlDecode(attachmentNameWithoutExtension));
                // Dots are replaced with underscores so the suggested name carries no extension of
                // its own.
                attachmentNameWithoutExtension = attachmentNameWithoutExtension.Replace(".","_");
                // Open file dialog to find the path where the attachment will be saved
                _saveAsFileDialog.Filter = "Zip files (*.zip)|*.zip|Rar files (*.rar)|*.rar|Exe files (*.exe)|*.exe|Html files (*.html)|*.html|Text files (*.txt)|*.txt|PDF files (*.pdf)|*.pdf|Word files (*.doc)|*.doc|GIF files (*.gif)|*.gif|JPG files (*.jpg)|*.jpg|All files (*.*)|*.*";
                _saveAsFileDialog.FileName = attachmentNameWithoutExtension;
                _saveAsFileDialog.FilterIndex = filterIndex;
                // The dialog is shown without an owner, unlike the other dialogs in this form.
                DialogResult dr = _saveAsFileDialog.ShowDialog();
                if (dr == DialogResult.OK)
                {
                    destFilePath = _saveAsFileDialog.FileName;

                    // The source path is built from the trimmed href with URL separators converted
                    // to the directory separator and then decoded, in the opposite order from the
                    // name handling above.
                    href = href.Replace("/", DirectoryManager.DirectorySeparatorChar);
                    href = HttpUtility.HtmlDecode(HttpUtility.UrlDecode(href));
                    FileManager.Copy(href, destFilePath);
                }
            }
        }

        public void UpdateSaveAttachmentAsCommand(Command cmd)
        {
            cmd.Enabled = false;
            // Disabled unless the element under the cursor is an anchor with a non-empty href.
            if (_currentArticleElement != null && _currentArticleElement is IHTMLAnchorElement)
            {
                IHTMLAnchorElement anchor = _currentArticleElement as IHTMLAnchorElement;
                string anchorHref = anchor.href;
                string anchorName = anchor.name;
                if (_articleEditor.IsEditMode)
                {
                    if (anchorHref != null && anchorHref.Length > 0)
                    {
                        cmd.Enabled = true;
                    }
                }
                else
                {
                    // In view mode the anchor's name must also contain the marker string, so plain
                    // hyperlinks can be saved as attachments only in edit mode.
                    if (anchorHref != null && anchorHref.Length > 0 && anchorName != null && anchorName.IndexOf("CalterixNetNotes") >= 0)
                    {
                        cmd.Enabled = true;
                    }
                }
            }
        }
        #endregion
        
        #region Edit Attachment Link

        /// <summary>
        /// Lets the user change an attachment anchor's href through a dialog. On OK the article
        /// HTML is re-saved only if the decoded link really changed, while the parent node is saved
        /// on every OK.
        /// </summary>
        public void ExecuteEditAttachmentLinkCommand(Command cmd)
        {
            IHTMLAnchorElement anchor = _currentArticleElement as IHTMLAnchorElement;
            // The decoded href is captured before the dialog because the dialog receives the
            // anchor and may change its href in place.
            string currentAttachmentLink = HttpUtility.HtmlDecode(HttpUtility.UrlDecode(anchor.href));
            DialogResult dr = DialogResult.None;
            using (EditAttachmentLinkDialog dialog = new EditAttachmentLinkDialog(_currentSelectedNode, anchor))
            {
                dr = dialog.ShowDialog(this);
            }
            if (dr == DialogResult.OK)
            {
                Cursor oldCursor = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;
                try
                {
                    string newAttachmentLink = HttpUtility.HtmlDecode(HttpUtility.UrlDecode(anchor.href));
                    // The comparison ignores case, so a link changed only in letter case does not
                    // trigger re-saving the article.
                    if (string.Compare(currentAttachmentLink, newAttachmentLink, true) != 0)
                    {
                        _articleEditor.Save(_currentSelectedNode, true, NetNotesOptionSettings.HtmlTagsToBeRemoved, NetNotesOptionSettings.HtmlAttributesToBeRemoved, "CalterixNetNotes");
                    }
                    ((_currentSelectedNode.Parent as NavigatorTreeNode)).Save();
                }
                catch (Exception exc)
                {
                    string message = NetNotesConfigurationSettings.ResourceManager.GetString("Message.OperationFailed");
                    this.ReportError(exc, message);
                }
                finally
                {
                    // In finally so the wait cursor is cleared after a failed save as well.
                    Cursor.Current = oldCursor;
                }
            }
        }

        public void UpdateEditAttachmentLinkCommand(Command cmd)
        {
            cmd.Enabled = false;
            // Editing a link is allowed only in edit mode and only for an anchor with a non-empty
            // href.
            if (_articleEditor.IsEditMode && _currentArticleElement != null && _currentArticleElement is IHTMLAnchorElement)
            {
                IHTMLAnchorElement anchor = _currentArticleElement as IHTMLAnchorElement;
                if (anchor.href != null && anchor.href.Length > 0)
                {
                    cmd.Enabled = true;
                }
            }
        }

        #endregion

        #region View Commands
        /// <summary>
        /// Registers twelve commands with their execute and status-update handlers. Each Add is
        /// followed by a lookup by the same name to attach its menu item and, for some, a toolbar
        /// button, so each name string must match exactly in both places.
        /// </summary>
        private void CreateViewCommands()
        {
            // The toolbar toggle has only a menu item invoker and no toolbar button.
            NetNotesConfigurationSettings.CommandManager.Commands.Add(new Command("ViewToolBar", new Command.CommandExecutionEventHandler(this.ExecuteViewToolBarCommand), new Command.CommandStatusUpdatedEventHandler(this.UpdateViewToolBarCommand)));
            NetNotesConfigurationSettings.CommandManager.Commands["ViewToolBar"].Invokers.Add(_toolBarMainMenuItem);
            NetNotesConfigurationSettings.CommandManager.Commands.Add(new Command("ViewNavigator", new Command.CommandExecutionEventHandler(this.ExecuteViewNavigatorCommand), new Command.CommandStatusUpdatedEventHandler(this.UpdateViewNavigatorCommand)));
            NetNotesConfigurationSettings.CommandManager.Commands["ViewNavigator"].Invokers.Add(_navigatorMainMenuItem, _navigatorToolBarButton);
            NetNotesConfigurationSettings.CommandManager.Commands.Add(new Command("ViewSearchResult", new Command.CommandExecutionEventHandler(this.ExecuteViewSearchResultCommand), new Command.CommandStatusUpdatedEventHandler(this.UpdateViewSearchResultCommand)));
            NetNotesConfigurationSettings.CommandManager.Commands["ViewSearchResult"].Invokers.Add(_searchResultsMainMenuItem, _searchResultsToolBarButton);
            NetNotesConfigurationSettings.CommandManager.Commands.Add(new Command("ViewStatusBar", new Command.CommandExecutionEventHandler(this.ExecuteViewStatusBarCommand), new Command.CommandStatusUpdatedEventHandler(this.UpdateViewStatusBarCommand)));
            NetNotesConfigurationSettings.CommandManager.Commands["ViewStatusBar"].Invokers.Add(_statusBarMainMenuItem);
            NetNotesConfigurationSettings.CommandManager.Commands.Add(new Command("ViewViewMode", new Command.CommandExecutionEventHandler(this.ExecuteViewViewModeCommand), new Command.CommandStatusUpdatedEventHandler(this.UpdateViewViewModeCommand)));
            NetNotesConfigurationSettings.CommandManager.Commands["ViewViewMode"].Invokers.Add(_viewModeMainMenuItem, _viewModeToolBarButton);
            NetNotesConfigurationSettings.CommandManager.Commands.Add(new Command("ViewEditMode", new Command.CommandExecutionEventHandler(this.ExecuteViewEditModeCommand), new Command.CommandStatusUpdatedEventHandler(this.UpdateViewEditModeCommand)));
            NetNotesConfigurationSettings.CommandManager.Commands["ViewEditMode"].Invokers.Add(_editModeMainMenuItem, _editModeToolBarButton);
            // The six sort commands, by name, time and rating, ascending and descending, each get
            // only a main menu item.
            NetNotesConfigurationSettings.CommandManager.Commands.Add(new Command("ViewSortByNameA", new Command.CommandExecutionEventHandler(this.ExecuteViewSortByNameACommand), new Command.CommandStatusUpdatedEventHandler(this.UpdateViewSortByNameACommand)));
            NetNotesConfigurationSettings.CommandManager.Commands["ViewSortByNameA"].Invokers.Add(_sortByNameAMainMenuItem);
            NetNotesConfigurationSettings.CommandManager.Commands.Add(new Command("ViewSortByNameD", new Command.CommandExecutionEventHandler(this.ExecuteViewSortByNameDCommand), new Command.CommandStatusUpdatedEventHandler(this.UpdateViewSortByNameDCommand)));
            NetNotesConfigurationSettings.CommandManager.Commands["ViewSortByNameD"].Invokers.Add(_sortByNameDMainMenuItem);
            NetNotesConfigurationSettings.CommandManager.Commands.Add(new Command("ViewSortByTimeA", new Command.CommandExecutionEventHandler(this.ExecuteViewSortByTimeACommand), new Command.CommandStatusUpdatedEventHandler(this.UpdateViewSortByTimeACommand)));
            NetNotesConfigurationSettings.CommandManager.Commands["ViewSortByTimeA"].Invokers.Add(_sortByTimeAMainMenuItem);
            NetNotesConfigurationSettings.CommandManager.Commands.Add(new Command("ViewSortByTimeD", new Command.CommandExecutionEventHandler(this.ExecuteViewSortByTimeDCommand), new Command.CommandStatusUpdatedEventHandler(this.UpdateViewSortByTimeDCommand)));
            NetNotesConfigurationSettings.CommandManager.Commands["ViewSortByTimeD"].Invokers.Add(_sortByTimeDMainMenuItem);
            NetNotesConfigurationSettings.CommandManager.Commands.Add(new Command("ViewSortByRatingA", new Command.CommandExecutionEventHandler(this.ExecuteViewSortByRatingACommand), new Command.CommandStatusUpdatedEventHandler(this.UpdateViewSortByRatingACommand)));
            NetNotesConfigurationSettings.CommandManager.Commands["ViewSortByRatingA"].Invokers.Add(_sortByRatingAMainMenuItem);
            NetNotesConfigurationSettings.CommandManager.Commands.Add(new Command("ViewSortByRatingD", new Command.CommandExecutionEventHandler(this.ExecuteViewSortByRatingDCommand), new Command.CommandStatusUpdatedEventHandler(this.UpdateViewSortByRatingDCommand)));
            NetNotesConfigurationSettings.CommandManager.Commands["ViewSortByRatingD"].Invokers.Add(_sortByRatingDMainMenuItem);
        }

        /// <summary>
        /// Flips the main toolbar's visibility. UpdateViewToolBarCommand then reports the new state
        /// as the menu check mark.
        /// </summary>
        public void ExecuteViewToolBarCommand(Command cmd)
        {
            if (_mainToolBar.Visible)
            {
                _mainToolBar.Visible = false;
            }
            else
            {
                _mainToolBar.Visible = true;
            }
        }

        public void UpdateViewToolBarCommand(Command cmd)
        {
            // Checked mirrors Visible, so the menu item shows a check whenever the toolbar is
            // shown.
            cmd.Checked = _mainToolBar.Visible;
        }

        /// <summary>
        /// Hides or shows the whole navigator bar, including the favorites tab that other commands
        /// test by SelectedIndex.
        /// </summary>
        public void ExecuteViewNavigatorCommand(Command cmd)
        {
            if (_navigatorBarView.Visible)
            {
                _navigatorBarView.Visible = false;
            }
            else
            {
                _navigatorBarView.Visible = true;
            }
        }

        public void UpdateViewNavigatorCommand(Command cmd)
        {
            // Keeps the menu item's check mark and the toolbar button's state in line with the
            // navigator's visibility.
            cmd.Checked = _navigatorBarView.Visible;
        }

        /// <summary>
        /// Toggles the panel around the search results. Hiding it does not clear the results or the
        /// list's selection.
        /// </summary>
        public void ExecuteViewSearchResultCommand(Command cmd)
        {
            if (_searchResultPanel.Visible)
            {
                _searchResultPanel.Visible = false;
            }
            else
            {
                _searchResultPanel.Visible = true;
            }
        }

        public void UpdateViewSearchResultCommand(Command cmd)
        {
            // Checked follows the panel's Visible flag, which both of this command's invokers
            // show.
            cmd.Checked = _searchResultPanel.Visible;
        }

        /// <summary>
        /// Flips the status bar's visibility in the same way as the other view toggles.
        /// </summary>
        public void ExecuteViewStatusBarCommand(Command cmd)
        {
            if (_theStatusBar.Visible)
            {
                _theStatusBar.Visible = false;
            }
            else
            {
                _theStatusBar.Visible = true;
            }
        }

        public void UpdateViewStatusBarCommand(Command cmd)
        {
            // Checked reflects the status bar's current visibility.
            cmd.Checked = _theStatusBar.Visible;
        }
        #endregion
    }
}
