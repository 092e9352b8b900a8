/*
 * Manages the thumbnail navigator and parts of the regular expression navigator on the main form.
 * Named commands are registered with the shared CommandManager, and each command pairs an execute
 * handler with a status handler that sets Enabled. Tree selection events keep
 * _selectedThumbnailNode current and then refresh every command's status. The thumbnail tree is
 * saved to an XML history file under the application base directory and is rebuilt from that file
 * once per form. The regex handlers add folder or expression nodes under the selected node, unless
 * the open library is the default library.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Resources;
using System.Web;
using System.Windows.Forms;
using System.Xml;

using Calterix.DevAssistant;
using Calterix.DevAssistant.Configuration;
using Calterix.DevAssistant.Components;
using Calterix.Framework.AutoUpdate;
using Calterix.Framework.IO;
using Calterix.Framework.Common;
using Calterix.Framework.Log;
using Calterix.Framework.Mail;
using Calterix.Framework.Resources;
using Calterix.Framework.WinForms;

namespace Calterix.DevAssistant
{
    public partial class MainForm
        : System.Windows.Forms.Form
    {
        #region Private Methods

        /// <summary>
        /// Treats node.Tag as a directory path and adds one OriginalImage child for each file in it
        /// whose name passes ValidateImageFileName. Nothing is added when Tag is null.
        /// </summary>
        private void LoadImageNode(ThumbnailTreeNode node)
        {
            if (node.Tag != null)
            {
                string path = (node.Tag as string);
                string[] fileNames = DirectoryManager.GetFiles(path, false);

                foreach (string fileName in fileNames)
                {
                    // Keeps the text after the last separator, so "C:\pics\a.png" gives "a.png".
                    // With no separator, LastIndexOf returns -1, so the start index is 0 and the
                    // whole string is kept.
                    string name = fileName.Substring(fileName.LastIndexOf(DirectoryManager.DirectorySeparatorChar) + 1);

                    try
                    {
                        // Validation works as a filter here: any exception from it skips this file
                        // silently, and the node is added only when validation returns normally.
                        FileManager.ValidateImageFileName(name);
                        ThumbnailTreeNode imageNode = new ThumbnailTreeNode(ThumbnailTreeNodeType.OriginalImage, name);
                        // Tag holds the full path and the display text holds only the short name.
                        // AfterSelect and SaveThumbnailHistory both read the full path from Tag.
                        imageNode.Tag = fileName;

                        node.Nodes.Add(imageNode);
                    }
                    catch
                    {
                    }
                }
            }
        }

        private void UpdateOpenImageFolderCommand(Command cmd)
        {
            cmd.Enabled = true;
        }

        private void ExecuteCreateThumbnailsCommand(Command cmd)
        {
            // The dialog gets the currently selected node, which the status handler requires to be
            // a folder or an original. The dialog result is ignored, and the history is not saved
            // here. The using block disposes the dialog once it closes.
            using (CreateThumbnailDialog dlg = new CreateThumbnailDialog(_selectedThumbnailNode))
            {
                dlg.ShowDialog(this);
            }
        }

        private void UpdateCreateThumbnailsCommand(Command cmd)
        {
            // Enabled only for a selected folder or original image node. A thumbnail node cannot
            // be the source for more thumbnails.
            cmd.Enabled = (_selectedThumbnailNode != null && !_selectedThumbnailNode.IsThumbnail);
        }

        private void ExecuteSaveThumbnailCommand(Command cmd)
        {
            // With an empty tree nothing is written, and _thumbnailModified keeps its current
            // value.
            if (_thumbnailNavigatorTreeView.Nodes.Count > 0)
            {
                SaveThumbnailHistory();
                _thumbnailModified = false;
            }
        }

        private void UpdateSaveThumbnailCommand(Command cmd)
        {
            // Save is available only while there are unsaved tree changes. The flag is set when a
            // node is removed without deleting its files and is cleared after each save.
            cmd.Enabled = _thumbnailModified;
        }

        /// <summary>
        /// Each command name links an execute handler and a status handler, and Invokers lists the
        /// controls that trigger it. The names are used as lookup keys right after Add, so the two
        /// strings must stay identical.
        /// </summary>
        private void CreateThumbnailEditCommands()
        {
            // Delete Thumbnail
            DevAssistantConfigurationSettings.CommandManager.Commands.Add(new Command("DeleteThumbnail", new Command.CommandExecutionEventHandler(ExecuteDeleteThumbnailCommand), new Command.CommandStatusUpdatedEventHandler(UpdateDeleteThumbnailCommand)));
            DevAssistantConfigurationSettings.CommandManager.Commands["DeleteThumbnail"].Invokers.Add(
                _deleteThumbnailMainMenuItem,
                _deleteThumbNavCtxMenuItem,
                _deleteThumbnailToolBarButton);

            // Quick Delete Thumbnails
            DevAssistantConfigurationSettings.CommandManager.Commands.Add(new Command("QuickDeleteThumbnails", new Command.CommandExecutionEventHandler(ExecuteQuickDeleteThumbnailsCommand), new Command.CommandStatusUpdatedEventHandler(UpdateQuickDeleteThumbnailsCommand)));
            DevAssistantConfigurationSettings.CommandManager.Commands["QuickDeleteThumbnails"].Invokers.Add(
                _quickDeleteThumbnailMainMenuItem,
                _quickDeleteThumbNavCtxMenuItem);
        }

        /// <summary>
        /// Asks up to two questions. The first confirms removing the node, with wording chosen by
        /// its kind: folder, original or thumbnail. The second asks whether the image files should
        /// be deleted too. The node leaves the tree whenever the first answer is Yes. The second
        /// answer decides whether descendants are removed with RemoveAllChildren(true) and whether
        /// the history is saved at once.
        /// </summary>
        private void ExecuteDeleteThumbnailCommand(Command cmd)
        {
            string msg = string.Empty;
            string caption = string.Empty;
            DialogResult result = DialogResult.None;

            // With no selection the method does nothing; the status handler also disables the
            // command in that case.
            if (_selectedThumbnailNode != null)
            {
                // Confirm deleting the node and its descendants
                if (_selectedThumbnailNode.IsFolder)
                {
                    msg = DevAssistantConfigurationSettings.ResourceManager.GetString("Message.DeleteImageFolder");
                }
                else if (_selectedThumbnailNode.IsOriginal)
                {
                    msg = DevAssistantConfigurationSettings.ResourceManager.GetString("Message.DeleteOriginalImage");
                }
                else
                {
                    msg = DevAssistantConfigurationSettings.ResourceManager.GetString("Message.DeleteThumbnailInstance");
                }

                caption = DevAssistantConfigurationSettings.ResourceManager.GetString("Message.Confirm");
                result = MessageBox.Show(this, msg, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                // Answering No to the first prompt leaves the tree and the modified flag
                // untouched.
                if (result == DialogResult.Yes)
                {
                    // Confirm deleting image files
                    msg = DevAssistantConfigurationSettings.ResourceManager.GetString("Message.DeleteImageFile");
                    caption = DevAssistantConfigurationSettings.ResourceManager.GetString("Message.Confirm");
                    result = MessageBox.Show(this, msg, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    // From here on, result holds the answer to the second prompt, and the same
                    // value later decides between saving and only marking the tree as modified.
                    if (result == DialogResult.Yes)
                    {
                        // Delete all descendent nodes
                        _selectedThumbnailNode.RemoveAllChildren(true);
                    }

                    // Delete the selected node
                    _selectedThumbnailNode.Remove();

                    // Automatically update the history
                    if (result == DialogResult.Yes)
                    {
                        // After descendants are removed, the history file is rewritten at once
                        // from the current tree. On No, the change is only flagged, which enables
                        // the Save command.
                        SaveThumbnailHistory();
                        _thumbnailModified = false;
                    }
                    else
                    {
                        _thumbnailModified = true;
                    }
                }
            }
        }

        private void UpdateDeleteThumbnailCommand(Command cmd)
        {
            // Enabled for any selected node, whatever its kind.
            cmd.Enabled = (_selectedThumbnailNode != null);
        }

        private void ExecuteQuickDeleteThumbnailsCommand(Command cmd)
        {
            // The history is saved only when the dialog returns OK. On any other result, this
            // method changes neither the tree file nor the modified flag.
            using (QuickDeleteThumbnailsDialog dlg = new QuickDeleteThumbnailsDialog(_selectedThumbnailNode))
            {
                DialogResult result = dlg.ShowDialog(this);
                if (result == DialogResult.OK)
                {
                    SaveThumbnailHistory();
                    _thumbnailModified = false;
                }
            }
        }

        private void UpdateQuickDeleteThumbnailsCommand(Command cmd)
        {
            // Quick delete applies only to folder nodes.
            cmd.Enabled = (_selectedThumbnailNode != null && _selectedThumbnailNode.IsFolder);
        }

        /// <summary>
        /// Images are added in a fixed order, so each one's list index is its position here: 0
        /// unselected folder, 1 selected folder, 2 image icon, 3 thumbnail image. Reordering these
        /// calls changes which picture each index shows.
        /// </summary>
        private void PopulateThumbnailNavigatorImgeList()
        {
            // The as-cast yields null when the resource object is not an Image.
            _thumbnailNavigatorImageList.Images.Add(DevAssistantConfigurationSettings.ResourceManager.GetObject("Image.FolderUnselected") as Image);
            _thumbnailNavigatorImageList.Images.Add(DevAssistantConfigurationSettings.ResourceManager.GetObject("Image.FolderSelected") as Image);
            _thumbnailNavigatorImageList.Images.Add(DevAssistantConfigurationSettings.ResourceManager.GetObject("Image.ImageIconW") as Image);
            _thumbnailNavigatorImageList.Images.Add(DevAssistantConfigurationSettings.ResourceManager.GetObject("Image.ThumbnailImageW") as Image);
        }

        /// <summary>
        /// Indices run 0 to 8 in the order of the Add calls below, from Open to the application
        /// icon. Any image index chosen against this list depends on that order.
        /// </summary>
        private void PopulateThumbnailMakerImgeList()
        {
            _thumbnailImageList.Images.Add(DevAssistantConfigurationSettings.ResourceManager.GetObject("Image.Open") as Image);
            _thumbnailImageList.Images.Add(DevAssistantConfigurationSettings.ResourceManager.GetObject("Image.Save") as Image);
            _thumbnailImageList.Images.Add(DevAssistantConfigurationSettings.ResourceManager.GetObject("Image.Exit") as Image);
            _thumbnailImageList.Images.Add(DevAssistantConfigurationSettings.ResourceManager.GetObject("Image.Delete") as Image);
            _thumbnailImageList.Images.Add(DevAssistantConfigurationSettings.ResourceManager.GetObject("Image.Key") as Image);
            _thumbnailImageList.Images.Add(DevAssistantConfigurationSettings.ResourceManager.GetObject("Image.OptionSettings") as Image);
            _thumbnailImageList.Images.Add(DevAssistantConfigurationSettings.ResourceManager.GetObject("Image.Help") as Image);
            _thumbnailImageList.Images.Add(DevAssistantConfigurationSettings.ResourceManager.GetObject("Image.OnlineSupport") as Image);
            _thumbnailImageList.Images.Add(DevAssistantConfigurationSettings.ResourceManager.GetObject("Icon.Application") as Image);
        }

        /// <summary>
        /// Records the newly selected node and then handles one of three cases. A folder clears the
        /// picture box and reports its path and child count. A node with a Tag loads the file into
        /// the picture box and reports its name and size. Any other node reports an invalid image.
        /// Command status is refreshed last so that every command reflects the new selection.
        /// </summary>
        private void _thumbnailNavigatorTreeView_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            string statusDescription = string.Empty;

            _selectedThumbnailNode = _thumbnailNavigatorTreeView.SelectedNode as ThumbnailTreeNode;

            if (_selectedThumbnailNode.IsFolder)
            {
                _thumbnailPictureBox.Image = null;
                // For example, Tag "C:\pics" with three child nodes gives "C:\pics(3 images)".
                statusDescription = string.Format("{0}({1} images)", _selectedThumbnailNode.Tag.ToString(), _selectedThumbnailNode.Nodes.Count);
                // Invoke runs the status handler synchronously on the form's thread with these two
                // arguments.
                this.Invoke(_statusChangedHandler, new object[] { _selectedRegexNode, new StatusChangedEventArgs(statusDescription) });
            }
            else if (_selectedThumbnailNode.Tag != null)
            {
                // Workaround to prevent "Out of memory" exception
                try
                {
                    string fileName = _selectedThumbnailNode.Tag as string;
                    FileStream stream = new FileStream(fileName, FileMode.Open);
                    // An error while opening or decoding, such as a missing file or non-image
                    // content, jumps to the catch. The picture box then keeps whatever image it
                    // showed before.
                    Image image = Image.FromStream(stream);
                    stream.Close();

                    _thumbnailPictureBox.Image = image;

                    string name = fileName.Substring(fileName.LastIndexOf(DirectoryManager.DirectorySeparatorChar) + 1);
                    // For example, a 640 by 480 file "a.png" gives "a.png(640x480)".
                    statusDescription = string.Format("{0}({1}x{2})", name, _thumbnailPictureBox.Image.Width, _thumbnailPictureBox.Image.Height);
                    this.Invoke(_statusChangedHandler, new object[] { _selectedRegexNode, new StatusChangedEventArgs(statusDescription) });
                }
                catch
                {
                    statusDescription = DevAssistantConfigurationSettings.ResourceManager.GetString("Message.InvalidImage");
                    this.Invoke(_statusChangedHandler, new object[] { _selectedRegexNode, new StatusChangedEventArgs(statusDescription) });
                }
            }
            else
            {
                statusDescription = DevAssistantConfigurationSettings.ResourceManager.GetString("Message.InvalidImage");
                this.Invoke(_statusChangedHandler, new object[] { _selectedRegexNode, new StatusChangedEventArgs(statusDescription) });
            }

            // Recomputes Enabled for every registered command, so the thumbnail commands react to
            // the new selection.
            DevAssistantConfigurationSettings.CommandManager.UpdateCommandStatus();
        }

        /// <summary>
        /// Writes the thumbnail tree as XML three levels deep: one folder element per top-level
        /// node, one originalimage per child, and one thumbnailimage per grandchild with width and
        /// height. Deeper nodes are not written. The file is overwritten on each call.
        /// LoadThumbnailHistory reads this same layout, so element and attribute names must change
        /// in both places together.
        /// </summary>
        public void SaveThumbnailHistory()
        {
            XmlDocument doc = new XmlDocument();

            doc.AppendChild(doc.CreateElement("thumbnailimagemaker"));
            XmlElement rootNode = doc.DocumentElement;

            // Add all folders
            foreach (ThumbnailTreeNode folderNode in _thumbnailNavigatorTreeView.Nodes)
            {
                XmlElement folderElement = doc.CreateElement("folder");
                // Every node's Tag must be set. A null Tag throws here, and because the document
                // is saved last, no file is written in that case.
                folderElement.SetAttribute("path", folderNode.Tag.ToString());

                // Add all originals
                foreach (ThumbnailTreeNode origNode in folderNode.Nodes)
                {
                    XmlElement origElement = doc.CreateElement("originalimage");
                    origElement.SetAttribute("path", origNode.Tag.ToString());

                    // Add all thumbnails
                    foreach (ThumbnailTreeNode thumbNode in origNode.Nodes)
                    {
                        XmlElement thumbElement = doc.CreateElement("thumbnailimage");
                        thumbElement.SetAttribute("path", thumbNode.Tag.ToString());
                        // Sizes are written as decimal integers, which the loader parses back with
                        // Convert.ToInt32.
                        thumbElement.SetAttribute("width", thumbNode.ImageWidth.ToString());
                        thumbElement.SetAttribute("height", thumbNode.ImageHeight.ToString());

                        origElement.AppendChild(thumbElement);
                    }

                    // Add originals
                    folderElement.AppendChild(origElement);
                }

                // Add folders
                rootNode.AppendChild(folderElement);
            }

            // The target folder is the base directory, passed through TrimTerminalBackSlash, plus
            // a separator and "Thumbnail Image Maker". LoadThumbnailHistory builds the same path
            // the same way, so both must change together.
            string path = DirectoryManager.TrimTerminalBackSlash(AppDomain.CurrentDomain.BaseDirectory.ToString()) +
                DirectoryManager.DirectorySeparatorChar + "Thumbnail Image Maker";
            // The folder is created before saving because XmlDocument.Save does not create missing
            // directories.
            DirectoryManager.Create(path, false);
            path = path + DirectoryManager.DirectorySeparatorChar + "ThumbnailImageMaker.history";
            doc.Save(path);
            // The flag is cleared only after Save returns; if Save throws, the tree stays marked
            // as modified.
            _thumbnailModified = false;
        }

        /// <summary>
        /// Rebuilds the thumbnail tree from the history file, only on the first call that
        /// completes. The tree is cleared first. A missing file leaves the tree empty but still
        /// sets the loaded flag, so later calls do nothing. If an exception escapes, for example
        /// from malformed XML or a missing attribute, the flag stays false and the next call clears
        /// the tree and tries again.
        /// </summary>
        private void LoadThumbnailHistory()
        {
            if (!_thumbnailHistoryLoaded)
            {
                // Clear the nodes first
                _thumbnailNavigatorTreeView.Nodes.Clear();

                XmlDocument doc = new XmlDocument();
                // With no resolver, external resources such as DTDs referenced by the file are not
                // fetched while loading.
                doc.XmlResolver = null;
                string path = AppDomain.CurrentDomain.BaseDirectory.ToString();
                string rootName = DirectoryManager.TrimTerminalBackSlash(path) + DirectoryManager.DirectorySeparatorChar +
                    "Thumbnail Image Maker" + DirectoryManager.DirectorySeparatorChar + "ThumbnailImageMaker.history";

                if (FileManager.Exists(rootName))
                {
                    doc.Load(rootName);

                    // Only folder elements directly under the root element are matched.
                    XmlNodeList folderList = doc.SelectNodes(@"/thumbnailimagemaker/folder");

                    if (folderList != null)
                    {
                        foreach (XmlNode folderNode in folderList)
                        {
                            // Every element must carry a path attribute. If it is missing, the
                            // indexer returns null and reading Value throws.
                            string folderPath = folderNode.Attributes["path"].Value;

                            // The display text is the last path segment, so "C:\pics\cats" shows
                            // as "cats". The full path goes into Tag.
                            ThumbnailTreeNode treeFolderNode = new ThumbnailTreeNode(ThumbnailTreeNodeType.Folder, folderPath.Substring(folderPath.LastIndexOf(DirectoryManager.DirectorySeparatorChar) + 1));
                            treeFolderNode.Tag = folderPath;
                            _thumbnailNavigatorTreeView.Nodes.Add(treeFolderNode);

                            // Every child node is treated as an originalimage element. This
                            // depends on the file holding only the element layout that
                            // SaveThumbnailHistory writes.
                            foreach (XmlNode origNode in folderNode.ChildNodes)
                            {
                                string origPath = origNode.Attributes["path"].Value;

                                ThumbnailTreeNode treeOrigNode = new ThumbnailTreeNode(ThumbnailTreeNodeType.OriginalImage, origPath.Substring(origPath.LastIndexOf(DirectoryManager.DirectorySeparatorChar) + 1));
                                treeOrigNode.Tag = origPath;
                                treeFolderNode.Nodes.Add(treeOrigNode);

                                // Add thumbnails
                                foreach (XmlNode thumbNode in origNode.ChildNodes)
                                {
                                    string thumbPath = thumbNode.Attributes["path"].Value;
                                    // A width or height that is not an integer makes
                                    // Convert.ToInt32 throw a FormatException, which stops the
                                    // load.
                                    int width = Convert.ToInt32(thumbNode.Attributes["width"].Value);
                                    int height = Convert.ToInt32(thumbNode.Attributes["height"].Value);

                                    // The label is built from the raw attribute strings, so width
                                    // "120" and height "90" give "120x90". The parsed integers are
                                    // stored on the node separately for SaveThumbnailHistory to
                                    // write back.
                                    ThumbnailTreeNode treeThumbNode = new ThumbnailTreeNode(ThumbnailTreeNodeType.ThumbnailImage,
                                        thumbNode.Attributes["width"].Value + "x" + thumbNode.Attributes["height"].Value);
                                    treeThumbNode.Tag = thumbPath;
                                    treeThumbNode.ImageWidth = width;
                                    treeThumbNode.ImageHeight = height;
                                    treeOrigNode.Nodes.Add(treeThumbNode);
                                }
                            }
                        }
                    }
                }

                // Set whether or not the file existed, so the tree is not cleared again on later
                // calls.
                _thumbnailHistoryLoaded = true;
            }
        }

        /// <summary>
        /// Only the right button is handled. A node under the cursor becomes the selection before
        /// the context menu opens. Clicking empty space keeps the current selection but still shows
        /// the menu.
        /// </summary>
        private void _thumbnailNavigatorTreeView_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Always select the TreeNode at the position where mouse clicked
            Point pt = new Point(e.X, e.Y);
            _resourceNavigatorTreeView.PointToClient(pt);
            ThumbnailTreeNode selectedNode = _thumbnailNavigatorTreeView.GetNodeAt(pt) as ThumbnailTreeNode;

            if (e.Button == MouseButtons.Right)
            {
                if (selectedNode != null)
                {
                    _thumbnailNavigatorTreeView.SelectedNode = selectedNode;
                    // Also assigned directly, so the field already matches the node under the
                    // cursor when the menu's commands run.
                    _selectedThumbnailNode = selectedNode;
                }

                // Menu context associated with TreeView is deleted when use lose mouse captures, so just show context.
                _thumbnailNavigatorTreeView.ContextMenu = _thumbnailNavigatorContextMenu;
                _thumbnailNavigatorTreeView.ContextMenu.Show(_thumbnailNavigatorTreeView, pt);
                _thumbnailNavigatorTreeView.ContextMenu = null;
            }
        }

        private void _regexNavigatorTreeView_Resize(object sender, System.EventArgs e)
        {
            // Records the regex navigator's current width each time it changes size.
            _navigatorWidth = _regexNavigatorTreeView.Width;
        }

        /// <summary>
        /// Registers the file commands first and the edit commands second.
        /// </summary>
        private void CreateRegexCommands()
        {
            CreateRegexFileCommands();
            CreateRegexEditCommands();
        }

        /// <summary>
        /// Registers six regex commands by name. NewRegex is bound only to the toolbar button and
        /// passes the work on to one of the other three New commands. Open and Save each have their
        /// own menu, toolbar and context menu invokers.
        /// </summary>
        private void CreateRegexFileCommands()
        {
            // New Regular Expression
            DevAssistantConfigurationSettings.CommandManager.Commands.Add(new Command("NewRegex", new Command.CommandExecutionEventHandler(ExecuteNewRegexCommand), new Command.CommandStatusUpdatedEventHandler(UpdateNewRegexCommand)));
            DevAssistantConfigurationSettings.CommandManager.Commands["NewRegex"].Invokers.Add(_newRegexToolBarButton);

            DevAssistantConfigurationSettings.CommandManager.Commands.Add(new Command("NewRegexRegex", new Command.CommandExecutionEventHandler(ExecuteNewRegexRegexCommand), new Command.CommandStatusUpdatedEventHandler(UpdateNewRegexRegexCommand)));
            DevAssistantConfigurationSettings.CommandManager.Commands["NewRegexRegex"].Invokers.Add(
            _newRegexRegexMainMenuItem,
            _newRegexRegexNavigatorCtxMenuItem,
            _newRegexRegexToolBarCtxMenuItem);

            // New Regular Expression Folder
            DevAssistantConfigurationSettings.CommandManager.Commands.Add(new Command("NewRegexFolder", new Command.CommandExecutionEventHandler(ExecuteNewRegexFolderCommand), new Command.CommandStatusUpdatedEventHandler(UpdateNewRegexFolderCommand)));
            DevAssistantConfigurationSettings.CommandManager.Commands["NewRegexFolder"].Invokers.Add(
            _newFolderRegexMainMenuItem,
            _newFolderRegexNavigatorCtxMenuItem,
            _newFolderRegexToolBarCtxMenuItem);

            // New Regular Expression Library
            DevAssistantConfigurationSettings.CommandManager.Commands.Add(new Command("NewRegexLibrary", new Command.CommandExecutionEventHandler(ExecuteNewRegexLibraryCommand), new Command.CommandStatusUpdatedEventHandler(UpdateNewRegexLibraryCommand)));
            DevAssistantConfigurationSettings.CommandManager.Commands["NewRegexLibrary"].Invokers.Add(
            _newLibraryRegexMainMenuItem,
            _newLibraryRegexNavigatorCtxMenuItem,
            _newLibraryRegexToolBarCtxMenuItem);

            // Open Regular Expression Library
            DevAssistantConfigurationSettings.CommandManager.Commands.Add(new Command("OpenRegexLibrary", new Command.CommandExecutionEventHandler(ExecuteOpenRegexLibraryCommand), new Command.CommandStatusUpdatedEventHandler(UpdateOpenRegexLibraryCommand)));
            DevAssistantConfigurationSettings.CommandManager.Commands["OpenRegexLibrary"].Invokers.Add(_openRegexMainMenuItem, _openRegexToolBarButton, _openRegexNavigatorCtxMenuItem);

            // Save Regular Expression Library
            DevAssistantConfigurationSettings.CommandManager.Commands.Add(new Command("SaveRegex", new Command.CommandExecutionEventHandler(ExecuteSaveRegexCommand), new Command.CommandStatusUpdatedEventHandler(UpdateSaveRegexCommand)));
            DevAssistantConfigurationSettings.CommandManager.Commands["SaveRegex"].Invokers.Add(_saveRegexMainMenuItem, _saveRegexToolBarButton);
        }


        /// <summary>
        /// Chooses an action from the toolbar button's ImageIndex. 0 creates an expression, 1
        /// creates a folder and 2 creates a library, and each runs only when the toolbar context
        /// menu item tested alongside it is enabled. Any other index, or a disabled item, does
        /// nothing. The called handlers do not use their cmd argument, so null is passed.
        /// </summary>
        private void ExecuteNewRegexCommand(Command cmd)
        {
            if (_newRegexToolBarButton.ImageIndex == 0 && _newFolderRegexToolBarCtxMenuItem.Enabled)
            {
                ExecuteNewRegexRegexCommand(null);
            }
            else if (_newRegexToolBarButton.ImageIndex == 1 && _newRegexRegexToolBarCtxMenuItem.Enabled)
            {
                ExecuteNewRegexFolderCommand(null);
            }
            else if (_newRegexToolBarButton.ImageIndex == 2 && _newLibraryRegexToolBarCtxMenuItem.Enabled)
            {
                ExecuteNewRegexLibraryCommand(null);
            }
        }

        private void UpdateNewRegexCommand(Command cmd)
        {
            // Always enabled; the checks happen inside the handler.
            cmd.Enabled = true;
        }

        /// <summary>
        /// When the open library is the default library, the user is pointed to another library and
        /// no folder is added. Otherwise a "New Folder" node is added, selected, marked as modified
        /// and opened for label editing, and command status is refreshed.
        /// </summary>
        private void ExecuteNewRegexFolderCommand(Command cmd)
        {
            // Remind user to create a library instead of changing the default one
            if (string.Compare(_regexNavigatorTreeView.Tag.ToString(), DevAssistantOptionSettings.DefaultRegexLibrary, true) == 0)
            {
                // The RemindCreateLibrary text is a format string whose {0} receives the
                // NoNewFolderInDemoLib text.
                string msg = string.Format(DevAssistantConfigurationSettings.ResourceManager.GetString("Message.RemindCreateLibrary"),
                    DevAssistantConfigurationSettings.ResourceManager.GetString("Message.NoNewFolderInDemoLib"));
                string caption = DevAssistantConfigurationSettings.ResourceManager.GetString("Message.Confirm");
                DialogResult result = MessageBox.Show(this, msg, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                // Yes creates a new library and No opens an existing one. Both branches then
                // return without adding a folder.
                if (result == DialogResult.Yes)
                {
                    ExecuteNewRegexLibraryCommand(null);
                }
                else
                {
                    ExecuteOpenRegexLibraryCommand(null);
                }
                return;
            }

            RegexTreeNode newFolderNode = new RegexTreeNode(RegexTreeNodeType.Folder, "New Folder");
            newFolderNode.CreatedDateTime = DateTime.Now;
            newFolderNode.CreatedDateTime = newFolderNode.CreatedDateTime;

            // With no selection, the folder becomes a top-level node; otherwise it becomes the
            // last child of the selected node.
            if (_selectedRegexNode == null)
            {
                _regexNavigatorTreeView.Nodes.Add(newFolderNode);
            }
            else
            {
                _selectedRegexNode.Nodes.Add(newFolderNode);
            }

            // The new node is selected before editing starts, so the label edit happens on the
            // visible, selected node.
            _regexNavigatorTreeView.SelectedNode = newFolderNode;
            // Marks the library as having unsaved changes.
            _RegexModified = true;

            if (!newFolderNode.IsEditing)
            {
                // BeginEdit throws InvalidOperationException unless the tree view's LabelEdit is
                // true.
                newFolderNode.BeginEdit();
            }

            DevAssistantConfigurationSettings.CommandManager.UpdateCommandStatus();
        }

        private void UpdateNewRegexFolderCommand(Command cmd)
        {
            // A folder may be added only under a selected node that is not a regular expression.
            cmd.Enabled = (_selectedRegexNode != null && !_selectedRegexNode.IsRegularExpression);
        }

        /// <summary>
        /// Follows the same path as ExecuteNewRegexFolderCommand, with its own reminder text, but
        /// creates a RegularExpression node. Unlike the folder handler, it has no top-level branch.
        /// </summary>
        private void ExecuteNewRegexRegexCommand(Command cmd)
        {
            // Remind user to create a library instead of changing the default one
            if (string.Compare(_regexNavigatorTreeView.Tag.ToString(), DevAssistantOptionSettings.DefaultRegexLibrary, true) == 0)
            {
                string msg = string.Format(DevAssistantConfigurationSettings.ResourceManager.GetString("Message.RemindCreateLibrary"),
                    DevAssistantConfigurationSettings.ResourceManager.GetString("Message.NoNewRegexInDemoLib"));
                string caption = DevAssistantConfigurationSettings.ResourceManager.GetString("Message.Confirm");
                DialogResult result = MessageBox.Show(this, msg, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (result == DialogResult.Yes)
                {
                    ExecuteNewRegexLibraryCommand(null);
                }
                else
                {
                    ExecuteOpenRegexLibraryCommand(null);
                }
                return;
            }

            RegexTreeNode newFolderNode = new RegexTreeNode(RegexTreeNodeType.RegularExpression, "New Regular Expression");
            newFolderNode.CreatedDateTime = DateTime.Now;
            newFolderNode.CreatedDateTime = newFolderNode.CreatedDateTime;
            // Needs a selected node; when the command is run through its invokers, the status
            // handler guarantees one.
            _selectedRegexNode.Nodes.Add(newFolderNode);
            _regexNavigatorTreeView.SelectedNode = newFolderNode;
            _RegexModified = true;

            if (!newFolderNode.IsEditing)
            {
                newFolderNode.BeginEdit();
            }

            DevAssistantConfigurationSettings.CommandManager.UpdateCommandStatus();
        }

        private void UpdateNewRegexRegexCommand(Command cmd)
        {
            // Uses the same rule as folders: new expressions go only under a node that is not
            // itself an expression.
            cmd.Enabled = (_selectedRegexNode != null && !_selectedRegexNode.IsRegularExpression);
        }

        #endregion
    }
}
