/*
 * Handles user interaction for the main window: dragging navigator nodes between folders, the
 * search scope tree drop-down, mouse and load events in the article editor, and file system
 * changes that mark parts of the library tree for reload. Dragging runs in two steps. ItemDrag
 * records the mouse button that started the drag in _mouseButton, and DragDrop moves the node only
 * when that button was the left one. The file system watcher is off while the window is active and
 * on while it is in the background, so only outside changes made during that time reach the tree.
 * Status messages are queued to statusChangedHandler through BeginInvoke, and failures pass
 * through ReportError, which logs before it offers an error report dialog.
 */
#region Using Directives
using System;
using System.Drawing;
using System.Text;
using System.IO;
using System.Web;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Runtime.InteropServices;

using Calterix.NetNotes.Components;
using Calterix.NetNotes.Configuration;
using Calterix.Framework.Html;
using Calterix.Framework.Licensing;
using Calterix.Framework.Log;
using Calterix.Framework.IO;
using Calterix.Framework.Mail;
using Calterix.Framework.Resources;
using Calterix.Framework.Common;
using Calterix.Framework.Drawing;
using Calterix.Framework.WinForms;
using Calterix.Framework.AutoUpdate;
#endregion Using Directives

namespace Calterix.NetNotes
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Moves the dragged navigator node into the folder under the drop point, then synchronizes
        /// favorites and refreshes the status bar counts of whichever affected folder is selected.
        /// Libraries, recycle bins and read-only libraries are refused with a message box instead
        /// of a move.
        /// </summary>
        private void _trvNavigator_DragDrop(object sender, DragEventArgs e)
        {
            // The wait cursor and BeginUpdate suppress redrawing while nodes are moved and
            // reloaded. Both are undone on the normal path and again in the catch block.
            Cursor.Current = Cursors.WaitCursor;
            _trvNavigator.BeginUpdate();
            try
            {
                // Only a payload stored under the full type name of NavigatorTreeNode is handled,
                // which is the format DoDragDrop gives the item passed in ItemDrag. Any other data
                // falls through to the cursor restore without changes.
                if (e.Data.GetDataPresent(typeof(NavigatorTreeNode).FullName))
                {

                    // DragEventArgs reports screen coordinates, while GetNodeAt expects tree
                    // client coordinates. Without this conversion the wrong node, or none, would
                    // be hit.
                    Point point = ((TreeView)sender).PointToClient(new Point(e.X, e.Y));		// Translate screen coords to coords for your form
                    NavigatorTreeNode to = ((TreeView)sender).GetNodeAt(point) as NavigatorTreeNode;
                    NavigatorTreeNode from = (NavigatorTreeNode)e.Data.GetData(typeof(NavigatorTreeNode).FullName);
                    // The original parent is captured before the move, because afterwards the node
                    // hangs under the target. It is needed later to refresh the old folder's
                    // counts.
                    NavigatorTreeNode fromParent = from.Parent as NavigatorTreeNode;

                    // Rejects a drop onto empty space, onto a node flagged IsWrong, onto the node
                    // itself, onto its current parent (a no-op move), onto one of its own
                    // descendants, and the move of a root node that has no parent. For example,
                    // dragging folder A onto A/B fails the IsDescendantOf check, which keeps the
                    // tree free of cycles.
                    if (to != null
                        && !to.IsWrong
                        && from != null
                        && from.Guid != to.Guid
                        && from.Parent != null
                        && ((NavigatorTreeNode)from.Parent).Guid != to.Guid
                        && !to.IsDescendantOf(from))
                    {
                        #region Move Node
                        // A library root or recycle bin may never be moved. The error message
                        // wording depends on which of the two it is.
                        if (from.IsLibrary || from.IsRecyleBin)
                        {
                            string message = string.Empty;
                            string caption = string.Empty;

                            if (from.IsLibrary)
                            {
                                message = NetNotesConfigurationSettings.ResourceManager.GetString("Message.NoDragOnLibrary");
                            }
                            else
                            {
                                message = NetNotesConfigurationSettings.ResourceManager.GetString("Message.NoDragOnRecycleBin");
                            }
                            caption = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Error");

                            MessageBox.Show(this,
                                            message,
                                            caption,
                                            MessageBoxButtons.OK,
                                            MessageBoxIcon.Error);
                        }
                        else if (from.LibraryNode.ReadOnly
                                || to.LibraryNode.ReadOnly)
                        {
                            // When either the source or the target library is read-only, only a
                            // warning is shown. The wording is chosen by whether
                            // _currentSelectedNode is an article, not by the dragged node.
                            string message = string.Empty;
                            string caption = string.Empty;

                            if (_currentSelectedNode.IsArticle)
                            {
                                message = NetNotesConfigurationSettings.ResourceManager.GetString("Message.NoArticleDragInDemoLib");
                            }
                            else
                            {
                                message = NetNotesConfigurationSettings.ResourceManager.GetString("Message.NoFolderDragInDemoLib");
                            }
                            caption = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Warning");

                            MessageBox.Show(this,
                                            message,
                                            caption,
                                            MessageBoxButtons.OK,
                                            MessageBoxIcon.Warning);
                        }
                        else if (to.Type != NavigatorTreeNodeType.Article)
                        {
                            // The move itself happens only for a left-button drag. For another
                            // button, control still reaches the status refresh below, but nothing
                            // is moved.
                            if (_mouseButton == MouseButtons.Left)
                            {
                                // The node is looked up again under the target by its saved guid
                                // instead of reusing from, and favorites are synchronized against
                                // that lookup result.
                                string guid = from.Guid;
                                // Pending editor changes are discarded before the node moves, so
                                // unsaved edits of the open article are not carried along.
                                _articleEditor.DiscardChange();
                                NavigatorTreeNode.MoveNode(from, to, false);
                                NavigatorTreeNode node = to.FindNodeByGuid(guid, false);
                                SynchronizeFavorites(node);
                                // Putting a node into the recycle bin changes which commands
                                // apply, so command availability is recomputed.
                                if (to.IsRecyleBin)
                                {
                                    NetNotesConfigurationSettings.CommandManager.UpdateCommandStatus();
                                }
                            }

                            // If the target folder is the selected node, its summary is rebuilt.
                            // For example, with a FolderSummary of "{0} folders, {1} articles", 2
                            // subfolders and 7 articles give "2 folders, 7 articles".
                            if (_trvNavigator.SelectedNode == to)
                            {
                                string countInformation = NetNotesConfigurationSettings.ResourceManager.GetString("Message.FolderSummary");
                                int countFolder = to.CountFolderNode(false);
                                string countFolderString = countFolder.ToString();
                                int countArticle = to.CountArticleNode(false);
                                string countArticleString = countArticle.ToString();
                                string message = string.Format(countInformation, countFolderString, countArticleString);
                                // BeginInvoke queues the status update to run after this handler
                                // returns, rather than during the drop.
                                BeginInvoke(new StatusChangedEventHander(statusChangedHandler), new object[2] { to, new StatusChangedEventArgs(message) });
                            }

                            // The old parent has lost a child, so if it is selected its summary is
                            // recomputed the same way.
                            if (_trvNavigator.SelectedNode == fromParent)
                            {
                                string countInformation = NetNotesConfigurationSettings.ResourceManager.GetString("Message.FolderSummary");
                                int countFolder = fromParent.CountFolderNode(false);
                                string countFolderString = countFolder.ToString();
                                int countArticle = fromParent.CountArticleNode(false);
                                string countArticleString = countArticle.ToString();
                                string message = string.Format(countInformation, countFolderString, countArticleString);
                                BeginInvoke(new StatusChangedEventHander(statusChangedHandler), new object[2] { fromParent, new StatusChangedEventArgs(message) });
                            }
                        }
                        #endregion
                    }
                }

                // Drawing and the default cursor are restored here on the success path. The catch
                // block repeats both steps because there is no finally.
                _trvNavigator.EndUpdate();
                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                _trvNavigator.EndUpdate();
                Cursor.Current = Cursors.Default;
                // Failures are logged and reported through ReportError. Because the
                // OperationFailed message is not empty, the user is first asked whether to open
                // the report dialog.
                string message = NetNotesConfigurationSettings.ResourceManager.GetString("Message.OperationFailed");
                ReportError(ex, message);
            }
        }
        #region Drag and Drop Operator
        /// <summary>
        /// Stores the starting button for DragDrop to check. DoDragDrop does not return until the
        /// drag ends, and it wraps the item under its type name as the data format.
        /// </summary>
        private void _trvNavigator_ItemDrag(object sender, ItemDragEventArgs e)
        {
            _mouseButton = e.Button;
            DoDragDrop(e.Item, DragDropEffects.Move);
        }
        /// <summary>
        /// Every drag that enters the tree is accepted as a move, whatever it carries. Filtering
        /// happens only on drop.
        /// </summary>
        private void _trvNavigator_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Move;
        }
        #endregion

        /// <summary>
        /// Only sets _nodeIsToCollapse; this handler never clears it.
        /// </summary>
        private void _trvNavigator_BeforeCollapse(object sender, TreeViewCancelEventArgs e)
        {
            _nodeIsToCollapse = true;
        }

        /// <summary>
        /// Whenever a tree gets focus, the enabled state of commands is recomputed for the new
        /// context.
        /// </summary>
        private void TreeView_GotFocus(object sender, EventArgs e)
        {
            NetNotesConfigurationSettings.CommandManager.UpdateCommandStatus();
        }

        /// <summary>
        /// The width is written to the options only when it actually changes. Comparing against the
        /// cached _navigatorWidth skips the write on size events that leave the width unchanged,
        /// such as height-only resizes.
        /// </summary>
        private void Navigator_SizeChanged(object sender, EventArgs e)
        {
            if (_navigatorWidth != _navigatorBarView.Width)
            {
                _navigatorWidth = _navigatorBarView.Width;
                NetNotesOptionSettings.NavigatorWidth = _navigatorBarView.Width;
            }
        }

        /// <summary>
        /// _nodeCollapsedForSearch is true only between BeforeCollapse and AfterCollapse of the
        /// look-in tree. AfterSelect reads it so that a selection caused by collapsing does not
        /// expand the node again.
        /// </summary>
        private void _lookInComboBox_BeforeCollapse(object sender, TreeViewCancelEventArgs e)
        {
            _nodeCollapsedForSearch = true;
        }

        private void _lookInComboBox_AfterCollapse(object sender, TreeViewEventArgs e)
        {
            _nodeCollapsedForSearch = false;
        }

        /// <summary>
        /// Loads children on demand when a folder in the look-in drop-down expands. Articles are
        /// skipped because they have no child nodes to load. Redrawing of the drop-down is
        /// suspended during the load.
        /// </summary>
        private void _lookInComboBox_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            NavigatorTreeNode node = (NavigatorTreeNode)e.Node;

            if (node != null && !node.IsArticle)
            {
                _lookInTreeComboBox.TreeDropDown.BeginUpdate();
                try
                {
                    #region Try
                    if (node.IsWrong)
                    {
                        node.IsLoaded = false;
                    }
                    node.LoadChildNodes(false, true, true, false);
                    #endregion //Try
                }
                catch (Exception ex)
                {
                    _lookInTreeComboBox.TreeDropDown.EndUpdate();
                    // FolderLoadWrong is formatted with a newline as its only argument. If the
                    // user answers Yes, ReportError is called with an empty message, so it skips a
                    // second question and opens the report dialog directly.
                    string message = string.Format(NetNotesConfigurationSettings.ResourceManager.GetString("Message.FolderLoadWrong"), "\n");
                    string caption = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Error");
                    DialogResult result = MessageBox.Show(this, message, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Error);
                    if (result == DialogResult.Yes)
                    {
                        ReportError(ex, string.Empty);
                    }
                }
                finally
                {
                    _lookInTreeComboBox.TreeDropDown.EndUpdate();
                }
            }
        }

        /// <summary>
        /// Selecting a folder in the look-in tree expands it, unless the selection came from a
        /// collapse. It then resolves the node with the same path in the main navigator as the root
        /// for searching.
        /// </summary>
        private void _lookInComboBox_AfterSelect(object sender, TreeViewEventArgs e)
        {
            NavigatorTreeNode node = e.Node as NavigatorTreeNode;
            if (!_nodeCollapsedForSearch && !_lookInTreeComboBox.TreeDropDown.SelectedNode.IsExpanded)
            {
                _lookInTreeComboBox.TreeDropDown.BeginUpdate();
                node.Expand();
                _lookInTreeComboBox.TreeDropDown.EndUpdate();
            }

            string path = ((NavigatorTreeNode)e.Node).Path;
            // Each library root is compared by path, ignoring case. The loop stops at the first
            // library that yields a node. If none does, _lookInNode ends as the last lookup's null
            // result, and it stays unchanged if the navigator has no roots.
            foreach (NavigatorTreeNode libraryNode in _trvNavigator.Nodes)
            {
                if (string.Compare(path, libraryNode.Path, true) == 0)
                {
                    _lookInNode = libraryNode;
                }
                else
                {
                    _lookInNode = libraryNode.FindNodeByPathW(path, true);
                }

                if (_lookInNode != null)
                {
                    // Wires the found node so that search progress goes to UpdateStatusBar and
                    // results go to AddSearchResult.
                    _lookInNode.WireFindEventHandlers(new NodeFindingEventHander(UpdateStatusBar), new EventHandler(AddSearchResult));
                    break;
                }
            }
        }

        /// <summary>
        /// Command states are recomputed after every key release in the editor.
        /// </summary>
        private void _articleEditor_KeyUp(object sender, KeyEventArgs e)
        {
            NetNotesConfigurationSettings.CommandManager.UpdateCommandStatus();
        }

        /// <summary>
        /// In read mode with an article open, hovering shows the decoded target of the link under
        /// the cursor in the status bar. Outside a link, it shows the article title.
        /// </summary>
        private void _articleEditor_MouseMove(object sender, MouseEventArgs e)
        {
            if (!_articleEditor.IsEditMode
                && _currentSelectedNode != null
                && _currentSelectedNode.IsArticle)
            {
                _currentArticleElement = _articleEditor.CurrentElement;
                IHTMLAnchorElement anchor = _currentArticleElement as IHTMLAnchorElement;
                // Walks up from the element under the cursor to its nearest anchor ancestor, so
                // hovering over formatted text inside a link still finds the link. The walk stops
                // at the document root, leaving anchor null.
                while (anchor == null && _currentArticleElement.parentElement != null)
                {
                    _currentArticleElement = _currentArticleElement.parentElement;
                    anchor = _currentArticleElement as IHTMLAnchorElement;
                }

                string message = _currentSelectedNode.Text;
                if (anchor != null)
                {
                    string href = anchor.href;
                    if (href != null && href.Length > 0)
                    {
                        // Percent escapes are decoded for display. For example, "my%20note.htm"
                        // becomes "my note.htm".
                        message = HttpUtility.UrlDecode(href);
                    }
                }
                BeginInvoke(new StatusChangedEventHander(statusChangedHandler), new object[2] { this._currentSelectedNode, new StatusChangedEventArgs(message) });
            }
        }

        /// <summary>
        /// On mouse release, this handler refreshes the font boxes in edit mode and labels the
        /// source, attachment and link menu items to suit the clicked element. A right click over
        /// an article then opens the editor context menu at the click point.
        /// </summary>
        private void _articleEditor_MouseUp(object sender, MouseEventArgs e)
        {
            _currentArticleElement = _articleEditor.CurrentElement;
            if (_articleEditor.IsEditMode)
            {
                // QueryCommandValue reads the font name and size at the current caret or
                // selection, so the toolbar boxes follow the text clicked on.
                _fontComboBox.Text = _articleEditor.HtmlDocument2.QueryCommandValue("FontName").ToString();
                _fontSizeComboBox.Text = _articleEditor.HtmlDocument2.QueryCommandValue("FontSize").ToString();
                _editArticleSourceEditorContextMenuItem.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.EditArticleSource");
            }
            else
            {
                _editArticleSourceEditorContextMenuItem.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.ViewArticleSource");
            }

            // set default saveAttachmentEditorContextMenuItem and editAttachmentLinkEditorContextMenuItem menu item's title
            _saveAttachmentEditorContextMenuItem.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.SaveAttachmentAs");
            // Both labels are reset to their defaults on every release, so the labels chosen for a
            // previous link do not stick when the click lands outside any link.
            _editAttachmentLinkEditorContextMenuItem.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.EditHyperlink");

            // Same ancestor walk as in MouseMove. _currentArticleElement is left pointing at the
            // anchor found, or at the root when there is none.
            IHTMLAnchorElement anchor = _currentArticleElement as IHTMLAnchorElement;
            while (anchor == null && _currentArticleElement.parentElement != null)
            {
                _currentArticleElement = _currentArticleElement.parentElement;
                anchor = _currentArticleElement as IHTMLAnchorElement;
            }

            NetNotesConfigurationSettings.CommandManager.UpdateCommandStatus();
            if (anchor != null)
            {
                // A link whose name contains "CalterixNetNotes" is treated as an attachment stored
                // with the article; any other link is treated as an external hyperlink whose
                // target can be downloaded.
                if (anchor.href != null
                    && anchor.href.Length > 0
                    && anchor.name != null
                    && anchor.name.Length > 0
                    && anchor.name.IndexOf("CalterixNetNotes") >= 0)
                {
                    _saveAttachmentEditorContextMenuItem.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.SaveAttachmentAs");
                    _editAttachmentLinkEditorContextMenuItem.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.EditAttachmentLink");
                }
                else
                {
                    _saveAttachmentEditorContextMenuItem.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.DownloadAttachment");
                    _editAttachmentLinkEditorContextMenuItem.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.EditHyperlink");
                }
            }

            if (e.Button == MouseButtons.Right && NavigatorSelectedNodeIsArticle())
            {
                Point point = new Point(e.X, e.Y);
                // The menu is attached only while it is shown and detached right after. As a
                // result, a right click opens it only through this handler, and only when an
                // article is selected in the navigator.
                _articleEditor.ContextMenu = _articleEditorContextMenu;
                _articleEditor.ContextMenu.Show(_articleEditor, point);
                _articleEditor.ContextMenu = null;
            }
            else
            {
                NetNotesConfigurationSettings.CommandManager.UpdateCommandStatus();
            }
        }

        /// <summary>
        /// Runs when the loaded document reaches the "complete" ready state. In edit mode it syncs
        /// the font boxes and focuses the document. Otherwise it focuses the navigator for bar
        /// index 0 or the favorites tree for index 2, and other indexes leave focus where it is.
        /// </summary>
        private void _articleEditor_ReadyStateChanged(object sender, ReadyStateChangedEventArgs e)
        {
            if (e.ReadyState == "complete")
            {
                if (_articleEditor.IsEditMode)
                {
                    _fontComboBox.Text = _articleEditor.HtmlDocument2.QueryCommandValue("FontName").ToString();
                    _fontSizeComboBox.Text = _articleEditor.HtmlDocument2.QueryCommandValue("FontSize").ToString();
                    _articleEditor.HtmlDocument4.focus();
                    NetNotesConfigurationSettings.CommandManager.UpdateCommandStatus();
                }
                else if (_navigatorBarView.SelectedIndex == 0)
                {
                    _trvNavigator.Focus();
                }
                else if (_navigatorBarView.SelectedIndex == 2)
                {
                    _favoritesTreeView.Focus();
                }

                if (NavigatorSelectedNodeIsArticle())
                {
                    // Found search words are highlighted only after loading completes, because the
                    // document content is not in place before then.
                    this.HighlightFoundWords();
                }

                // _newClicked is a one-shot flag cleared here. After the document of a newly
                // created item loads, its node is put into label editing unless the library is
                // already editing.
                if (_newClicked)
                {
                    _newClicked = false;
                    if (!_currentLibraryNode.IsEditing)
                    {
                        _currentSelectedNode.BeginEdit();
                    }
                }
            }
        }

        /// <summary>
        /// The watcher is disabled while the window is active and enabled again on deactivation. It
        /// is enabled only when a directory has been assigned, because an empty Path means no
        /// library is being watched.
        /// </summary>
        private void MainForm_Activated(object sender, EventArgs e)
        {
            _libraryFileSystemWatcher.EnableRaisingEvents = false;
        }

        private void MainForm_Deactivate(object sender, EventArgs e)
        {
            if (_libraryFileSystemWatcher.Path.Length > 0)
            {
                _libraryFileSystemWatcher.EnableRaisingEvents = true;
            }
        }

        /// <summary>
        /// Reacts to changes on disk. It takes the directory of the changed file, finds the library
        /// containing that directory, clears IsLoaded on the affected node and collapses it. Edit
        /// mode is left first wherever the selection has to move.
        /// </summary>
        private void _libraryFileSystemWatcher_OnChanged(object sender, FileSystemEventArgs e)
        {
            // Events are acted on only while watching is enabled and IsSchemaFileWatcherEnabled is
            // set.
            if (_libraryFileSystemWatcher.EnableRaisingEvents && IsSchemaFileWatcherEnabled)
            {
                string path = e.FullPath;
                // The file name is cut off at the last separator. For example, "D:\Lib\Sub\x.xml"
                // becomes "D:\Lib\Sub".
                path = path.Substring(0, path.LastIndexOf(DirectoryManager.DirectorySeparatorChar));
                NavigatorTreeNode watchedNode = null;
                foreach (NavigatorTreeNode node in _trvNavigator.Nodes)
                {
                    // The match is a case-insensitive substring test done through ToUpper. The
                    // first library whose path occurs anywhere in the directory is chosen.
                    if (path.ToUpper().IndexOf(node.LibraryNode.Path.ToUpper()) >= 0)
                    {
                        watchedNode = node;
                        break;
                    }
                }

                if (watchedNode != null)
                {
                    // When the change is directly in the library root, the whole library is marked
                    // unloaded, selected and collapsed.
                    if (string.Compare(watchedNode.Path, path, true) == 0) // Watch root directory
                    {
                        watchedNode.IsLoaded = false;
                        if (watchedNode.Nodes.Count == 0)
                        {
                            // A temporary article placeholder, whose text is the current time, is
                            // added so the node keeps at least one child after being marked
                            // unloaded.
                            watchedNode.AddNode(new NavigatorTreeNode(DateTime.Now.ToString(), NavigatorTreeNodeType.Article, "TempArticle"));
                        }

                        // Edit mode is left and the format panel hidden before the selection moves
                        // away from the article being edited.
                        if (_articleEditor.IsEditMode)
                        {
                            _articleEditor.IsEditMode = false;
                            _formatPanel.Visible = false;
                        }
                        _trvNavigator.SelectedNode = watchedNode;
                        _trvNavigator.SelectedNode.Collapse();
                    }
                    else
                    {
                        // For a deeper directory, the matching folder node is looked up by path
                        // within that library.
                        NavigatorTreeNode changedNode = watchedNode.FindNodeByPathW(path, true);
                        if (changedNode != null)
                        {
                            changedNode.IsLoaded = false;
                            // Only an expanded folder is collapsed and gets a placeholder. A
                            // collapsed one just has IsLoaded cleared.
                            if (changedNode.IsExpanded)
                            {
                                if (changedNode.Nodes.Count == 0)
                                {
                                    changedNode.AddNode(new NavigatorTreeNode(DateTime.Now.ToString(), NavigatorTreeNodeType.Article, "TempArticle"));
                                }
                                // If the open item lies inside the changed folder, the selection
                                // moves up to that folder before it collapses, so the item is not
                                // left selected inside a collapsed node.
                                if (_currentSelectedNode.IsDescendantOf(changedNode))
                                {
                                    if (_articleEditor.IsEditMode)
                                    {
                                        _articleEditor.IsEditMode = false;
                                        _formatPanel.Visible = false;
                                    }

                                    _trvNavigator.SelectedNode = changedNode;
                                }
                                changedNode.Collapse();
                            }
                        }
                        else // This new node is not loaded
                        {
                            // The changed directory has no node in the loaded tree, so the code
                            // falls back to the same reset as a change in the library root.
                            watchedNode.IsLoaded = false;
                            if (watchedNode.Nodes.Count == 0)
                            {
                                watchedNode.AddNode(new NavigatorTreeNode(DateTime.Now.ToString(), NavigatorTreeNodeType.Article, "TempArticle"));
                            }
                            if (_articleEditor.IsEditMode)
                            {
                                _articleEditor.IsEditMode = false;
                                _formatPanel.Visible = false;
                            }

                            _trvNavigator.SelectedNode = watchedNode;
                            _trvNavigator.SelectedNode.Collapse();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Remembers the folder last viewed, together with its library path. For an article this is
        /// the parent folder, otherwise the selected folder itself. Errors are only logged, never
        /// shown.
        /// </summary>
        private void SaveLatestOpenedFolder()
        {
            try
            {
                if (_currentSelectedNode != null)
                {
                    string latestPath = string.Empty;
                    if (_currentSelectedNode.IsArticle)
                    {
                        latestPath = ((NavigatorTreeNode)_currentSelectedNode.Parent).Path;
                    }
                    else
                    {
                        latestPath = _currentSelectedNode.Path;
                    }
                    NetNotesConfigurationSettings.SaveLatestOpenedFolder(_currentLibraryNode.Path, latestPath);
                }
            }
            catch (Exception logEx)
            {
                NetNotesConfigurationSettings.LogManager.Publish(logEx);
            }
        }

        public void DisableRegistrationMenuItem()
        {
            _registrationMainMenuItem.Enabled = false;
        }

        public void EnableRegistrationMenuItem()
        {
            _registrationMainMenuItem.Enabled = true;
        }

        #region Other Methods
        /// <summary>
        /// Always logs the exception first. With a non-empty message the user chooses Yes or No.
        /// With an empty message the report dialog opens directly. The dialog is shown modally and
        /// disposed afterwards.
        /// </summary>
        private void ReportError(Exception exception, string message)
        {
            NetNotesConfigurationSettings.LogManager.Publish(exception);
            DialogResult result = DialogResult.Yes;
            if (message != null && message.Length > 0)
            {
                string caption = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Error");
                result = MessageBox.Show(this, message, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Error);
            }
            if (result == DialogResult.Yes)
            {
                using (NoRestartReportErrorDialog errorDialog = new NoRestartReportErrorDialog(exception))
                {
                    errorDialog.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Walks down from a node that was moved. For each article found, the favorites entry with
        /// the same guid gets the article's current text, and that library's favorites are resorted
        /// and saved. Folders recurse into their children.
        /// </summary>
        private void SynchronizeFavorites(NavigatorTreeNode changedNode)
        {
            try
            {
                // Children are loaded so the recursion below can visit them. A load failure is
                // swallowed, and IsLoaded is cleared afterwards in either case.
                changedNode.LoadChildNodes(false, false, false, false);
            }
            catch
            {
            }
            changedNode.IsLoaded = false;
            if (changedNode.IsArticle)
            {
                NavigatorTreeNode favoritesNodeLibrary = null;
                // The favorites root for the article's library is found by comparing paths,
                // ignoring case.
                foreach (NavigatorTreeNode node in _favoritesTreeView.Nodes)
                {
                    if (string.Compare(node.Path, changedNode.LibraryNode.Path, true) == 0)
                    {
                        favoritesNodeLibrary = node;
                        break;
                    }
                }
                if (favoritesNodeLibrary != null)
                {
                    foreach (NavigatorTreeNode favoriteNode in favoritesNodeLibrary.Nodes)
                    {
                        // Guids are compared case-sensitively, and only the first matching
                        // favorite is updated before the loop breaks.
                        if (string.Compare(changedNode.Guid, favoriteNode.Guid) == 0)
                        {
                            _favoritesTreeView.BeginUpdate();
                            favoriteNode.Text = changedNode.Text;
                            SortFavorites(favoritesNodeLibrary);
                            SaveFavorites(favoritesNodeLibrary);
                            _favoritesTreeView.EndUpdate();
                            break;
                        }
                    }
                }
            }
            else
            {
                foreach (NavigatorTreeNode childNode in changedNode.Nodes)
                {
                    SynchronizeFavorites(childNode);
                }
            }
        }

        /// <summary>
        /// Fills the window title, icon, menus, toolbar tips, search panel and navigator bar
        /// captions from the resource manager.
        /// </summary>
        private void PopulateLanguage()
        {
            string formTitle = NetNotesConfigurationSettings.ResourceManager.GetString("FormTitle.MainForm");
            if (formTitle == null || formTitle.Length == 0)
            {
                // Falls back to a fixed title when the resource is missing or empty.
                formTitle = "Calterix NetNotes";
            }
            Version assemblyVersion = new Version(Application.ProductVersion);
            this.Text = string.Format("{0} {1}.{2}.{3}", formTitle, assemblyVersion.Major.ToString(), assemblyVersion.Minor.ToString(), assemblyVersion.Build.ToString());

            Bitmap formIconBitmap = new Bitmap((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Icon.NetNotes"));
            // GetHicon creates a native icon handle from the bitmap, and Icon.FromHandle wraps
            // that handle as the form icon.
            this.Icon = Icon.FromHandle(formIconBitmap.GetHicon());

            PopuldateMenuItems();
            AddToolBarTips();
            PopulateSearch();

            _libraryBar.CaptionText = NetNotesConfigurationSettings.ResourceManager.GetString("Bar.Libraries");
            _libraryBar.CaptionImage = _navigatorBarView.ImageList.Images[31];
            _searchBar.CaptionText = NetNotesConfigurationSettings.ResourceManager.GetString("Bar.Search");
            _searchBar.CaptionImage = _navigatorBarView.ImageList.Images[13];
            _favoriteBar.CaptionText = NetNotesConfigurationSettings.ResourceManager.GetString("Bar.Favorites");
            _favoriteBar.CaptionImage = _navigatorBarView.ImageList.Images[22];
        }

        private void PopulateSearch()
        {
            _lookForLabel.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Label.LookFor");
            _lookInLabel.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Label.LookIn");
            _searchResultLabel.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Label.SearchResult");
            _searchOptoinsLabel.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Label.SearchOptoins");

            _searchScopesLabel.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Label.SearchScopes");
            _contentSizeLabel.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Label.ContentSize");

            _matchCaseCheckBox.Text = NetNotesConfigurationSettings.ResourceManager.GetString("CheckBox.MatchCase");
            _wholeWordCheckBox.Text = NetNotesConfigurationSettings.ResourceManager.GetString("CheckBox.MatchWholeWord");
            _searchInResultsCheckBox.Text = NetNotesConfigurationSettings.ResourceManager.GetString("CheckBox.SearchInResults");
            _contentCheckBox.Text = NetNotesConfigurationSettings.ResourceManager.GetString("CheckBox.Content");
            _titleCheckBox.Text = NetNotesConfigurationSettings.ResourceManager.GetString("CheckBox.Title");
            _keywordsCheckBox.Text = NetNotesConfigurationSettings.ResourceManager.GetString("CheckBox.Keywords");
            _commentsCheckBox.Text = NetNotesConfigurationSettings.ResourceManager.GetString("CheckBox.Comments");
            _allSizesRadioButton.Text = NetNotesConfigurationSettings.ResourceManager.GetString("RadioButton.AllSizes");
            // The medium size option shows NetNotesOptionSettings.ContentMediumSize inserted into
            // its localized text.
            _mediumSizeRadioButton.Text = string.Format(NetNotesConfigurationSettings.ResourceManager.GetString("RadioButton.Medium"), NetNotesOptionSettings.ContentMediumSize.ToString());
            _largeSizeRadioButton.Text = string.Format(NetNotesConfigurationSettings.ResourceManager.GetString("RadioButton.Large"), NetNotesOptionSettings.ContentMediumSize.ToString());

            _searchButton.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Button.Search");
            _stopButton.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Button.Stop");
        }

        /// <summary>
        /// Clear removes both items and columns, after which the four columns are recreated. Widths
        /// are fractions of the current list width. For example, 600 pixels gives 300, 120, 120 and
        /// 60, which together fill the full width.
        /// </summary>
        private void InitializeSearchResultsListView()
        {
            _searchResultsListView.Clear();
            _searchResultsListView.Columns.Add(NetNotesConfigurationSettings.ResourceManager.GetString("Label.ArticleName"), _searchResultsListView.Width / 2, HorizontalAlignment.Left);
            _searchResultsListView.Columns.Add(NetNotesConfigurationSettings.ResourceManager.GetString("Label.Location"), _searchResultsListView.Width / 5, HorizontalAlignment.Left);
            _searchResultsListView.Columns.Add(NetNotesConfigurationSettings.ResourceManager.GetString("Label.LastModified"), _searchResultsListView.Width / 5, HorizontalAlignment.Left);
            _searchResultsListView.Columns.Add(NetNotesConfigurationSettings.ResourceManager.GetString("Label.Rating"), _searchResultsListView.Width / 10, HorizontalAlignment.Right);
        }

        /// <summary>
        /// WindowsVisualStyle is clamped to 0 or 1, so a stored value of 5 or -1 is reset to 0. The
        /// status bar height comes from configuration, and the two splitter widths are fixed.
        /// </summary>
        private void CheckSettings()
        {
            int visualStyle = NetNotesOptionSettings.WindowsVisualStyle;

            if (visualStyle < 0 || visualStyle > 1)
            {
                NetNotesOptionSettings.WindowsVisualStyle = 0;
            }

            _theStatusBar.Height = NetNotesConfigurationSettings.StatusBarHeight;
            _navigatorSplitter.Width = 3;
            _searchResultSplitter.Width = 6;
        }
        #endregion Other Methods

        #region Implement IStatusChanged Interface
        /// <summary>
        /// Receives search progress wired in _lookInComboBox_AfterSelect and shows its message in
        /// the description panel of the status bar.
        /// </summary>
        public void UpdateStatusBar(object sender, StatusChangedEventArgs e)
        {
            _descStatusBarPanel.Text = e.Message;
        }
        #endregion Implement IStatusChanged Interface
    }
}
