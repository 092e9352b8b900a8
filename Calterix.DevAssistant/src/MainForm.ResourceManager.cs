/*
 * Localizes and wires up the resource manager part of the main form. Menu captions, toolbar tips
 * and image lists are filled by key from DevAssistantConfigurationSettings.ResourceManager.
 * Commands are registered with the shared CommandManager, so every menu item, toolbar button and
 * context item attached to a command runs the same Execute handler, and an Update handler sets
 * that command's Enabled state. The navigator tree holds neutral resources with language-specific
 * children and is persisted to an XML history file under the application folder.
 * SaveResourceHistory rewrites that file in full each time a new resource file is created, and
 * LoadResourceHistory rebuilds the tree from it only until its flag is set. New resource files are
 * written to disk empty through ResourceWriter before their nodes are selected and put into label
 * editing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Calterix.DevAssistant.Components;
using Calterix.DevAssistant.Configuration;
using Calterix.Framework.AutoUpdate;
using Calterix.Framework.Common;
using Calterix.Framework.IO;
using Calterix.Framework.Log;
using Calterix.Framework.Resources;
using Calterix.Framework.WinForms;
using System.Resources;
using System.Security.Permissions;

namespace Calterix.DevAssistant
{
	public partial class MainForm : System.Windows.Forms.Form
	{
        #region Resource Manager Support

        /// <summary>
        /// Reassigns the menu captions from the resource lookup so the menus follow the current
        /// resources. Several keys are shared between a main menu item and a context item:
        /// MenuItem.Delete, MenuItem.Property, MenuItem.AddString, MenuItem.AddImage,
        /// MenuItem.SaveImageAs and MenuItem.OpenResource. Changing one of those strings therefore
        /// changes every caption that uses it. MenuItem.Delete alone labels three items.
        /// </summary>
        private void ApplyCultureForResourceManager()
        {
            ((MenuItem) _fileResxMainMenuItem).Text = DevAssistantConfigurationSettings.ResourceManager.GetString("MenuItem.File");
            ((MenuItem) _newResxMainMenuItem).Text = DevAssistantConfigurationSettings.ResourceManager.GetString("MenuItem.New");
            ((MenuItem) _newNeutralResourceMainMenuItem).Text = DevAssistantConfigurationSettings.ResourceManager.GetString("MenuItem.NeutralResource");
            ((MenuItem) _newLanguageSpecificRsourceMainMenuItem).Text = DevAssistantConfigurationSettings.ResourceManager.GetString("MenuItem.LanguageSpecificResource");
            ((MenuItem) _openResourceMainMenuItem).Text = DevAssistantConfigurationSettings.ResourceManager.GetString("MenuItem.OpenResource");
            ((MenuItem) _addResourceResxMainMenuItem).Text = DevAssistantConfigurationSettings.ResourceManager.GetString("MenuItem.AddResourceItem");
            ((MenuItem) _addStringMainMenuItem).Text = DevAssistantConfigurationSettings.ResourceManager.GetString("MenuItem.AddString");
            ((MenuItem) _addImageMainMenuItem).Text = DevAssistantConfigurationSettings.ResourceManager.GetString("MenuItem.AddImage");
            ((MenuItem) _saveImageAsResxMainMenuItem).Text = DevAssistantConfigurationSettings.ResourceManager.GetString("MenuItem.SaveImageAs");
            ((MenuItem) _saveResxMainMenuItem).Text = DevAssistantConfigurationSettings.ResourceManager.GetString("MenuItem.Save");
            ((MenuItem) _propertyResxMainMenuItem).Text = DevAssistantConfigurationSettings.ResourceManager.GetString("MenuItem.Property");
            ((MenuItem) _exitResxMainMenuItem).Text = DevAssistantConfigurationSettings.ResourceManager.GetString("MenuItem.Exit");

            ((MenuItem) _editResxMainMenuItem).Text = DevAssistantConfigurationSettings.ResourceManager.GetString("MenuItem.Edit");
            ((MenuItem) _deleteResxMainMenuItem).Text = DevAssistantConfigurationSettings.ResourceManager.GetString("MenuItem.Delete");
            ((MenuItem) _findResxMainMenuItem).Text = DevAssistantConfigurationSettings.ResourceManager.GetString("MenuItem.Find");
            ((MenuItem) _replaceResxMainMenuItem).Text = DevAssistantConfigurationSettings.ResourceManager.GetString("MenuItem.Replace");

            ((MenuItem) _toolsRegexMainMenuItem).Text = DevAssistantConfigurationSettings.ResourceManager.GetString("MenuItem.Tools");
            ((MenuItem) _guidGeneratorResxMainMenuItem).Text = DevAssistantConfigurationSettings.ResourceManager.GetString("MenuItem.GUIDGenerator");
            ((MenuItem) _rsaKeyGeneratorResxMainMenuItem).Text = DevAssistantConfigurationSettings.ResourceManager.GetString("MenuItem.RSAKeyGenerator");

            ((MenuItem) _optionsResxMainMenuItem).Text = DevAssistantConfigurationSettings.ResourceManager.GetString("MenuItem.Options");

            ((MenuItem) _helpResxMainMenuItem).Text = DevAssistantConfigurationSettings.ResourceManager.GetString("MenuItem.Help");
            ((MenuItem) _contentsAndIndexResxMainMenuItem).Text = DevAssistantConfigurationSettings.ResourceManager.GetString("MenuItem.ContentsAndIndex");
            ((MenuItem) _onlineSupportResxMainMenuItem).Text = DevAssistantConfigurationSettings.ResourceManager.GetString("MenuItem.OnlineSupport");
            ((MenuItem) _sendFeedbackResxMainMenuItem).Text = DevAssistantConfigurationSettings.ResourceManager.GetString("MenuItem.SendFeedback");
            ((MenuItem) _aboutResxMainMenuItem).Text = DevAssistantConfigurationSettings.ResourceManager.GetString("MenuItem.AboutDevAssistant");

            ((MenuItem) _newNeutralResourceResxCtxMenuItem).Text = DevAssistantConfigurationSettings.ResourceManager.GetString("MenuItem.NewNeutralResource");
            ((MenuItem) _newLanguageSpecificResourceResxCtxMenuItem).Text = DevAssistantConfigurationSettings.ResourceManager.GetString("MenuItem.NewLanguageSpecificResource");
            ((MenuItem) _openResourceResxCtxMenuItem).Text = DevAssistantConfigurationSettings.ResourceManager.GetString("MenuItem.OpenResource");
            ((MenuItem) _deleteResourcResxCtxMenuItem).Text = DevAssistantConfigurationSettings.ResourceManager.GetString("MenuItem.Delete");
            ((MenuItem) _propertyResourcResxCtxMenuItem).Text = DevAssistantConfigurationSettings.ResourceManager.GetString("MenuItem.Property");

            ((MenuItem) _addStringDetailCtxMenuItem).Text = DevAssistantConfigurationSettings.ResourceManager.GetString("MenuItem.AddString");
            ((MenuItem) _addImageDetailCtxMenuItem).Text = DevAssistantConfigurationSettings.ResourceManager.GetString("MenuItem.AddImage");
            ((MenuItem) _deleteItemDetailCtxMenuItem).Text = DevAssistantConfigurationSettings.ResourceManager.GetString("MenuItem.Delete");
            ((MenuItem) _saveImageAsDetailCtxMenuItem).Text = DevAssistantConfigurationSettings.ResourceManager.GetString("MenuItem.SaveImageAs");

            // Tooltips are refreshed in the same pass, so one call relocalizes both menus and
            // toolbar.
            PopulateResxToolBarTips();
        }

        /// <summary>
        /// Sets the tooltips of nine toolbar buttons by key. The New and Add buttons always get the
        /// neutral-resource and add-string tips, even though their commands can also run the
        /// language-specific and image variants, depending on the button's image index.
        /// </summary>
        private void PopulateResxToolBarTips()
        {
             _newResxToolBarButton.ToolTipText = DevAssistantConfigurationSettings.ResourceManager.GetString("ToolTip.NewNeutralResource");
             _addResxToolBarButton.ToolTipText = DevAssistantConfigurationSettings.ResourceManager.GetString("ToolTip.AddString");
             _openResxToolBarButton.ToolTipText = DevAssistantConfigurationSettings.ResourceManager.GetString("ToolTip.OpenResource");
             _saveResxToolBarButton.ToolTipText = DevAssistantConfigurationSettings.ResourceManager.GetString("ToolTip.Save");
             _propertyResxToolBarButton.ToolTipText = DevAssistantConfigurationSettings.ResourceManager.GetString("ToolTip.Properties");
             _exitResxToolBarButton.ToolTipText = DevAssistantConfigurationSettings.ResourceManager.GetString("ToolTip.Exit");

             _deleteResxToolBarButton.ToolTipText = DevAssistantConfigurationSettings.ResourceManager.GetString("ToolTip.Delete");
             _findResxToolBarButton.ToolTipText = DevAssistantConfigurationSettings.ResourceManager.GetString("ToolTip.Find");

             _optionsResxToolBarButton.ToolTipText = DevAssistantConfigurationSettings.ResourceManager.GetString("ToolTip.Options");
        }

        /// <summary>
        /// Serializes the navigator tree to XML and overwrites the previous history. The
        /// resourcemanager root holds one neutralresource element per top-level node; each has a
        /// name attribute from the node text, then path and comments children. Each child node
        /// becomes one lanuagespecificresource element of the same shape nested inside its parent.
        /// Only these two levels are written, so deeper nodes are never visited.
        /// </summary>
        public void SaveResourceHistory()
        {
            System.Xml.XmlDocument xmlDocument = new System.Xml.XmlDocument();
            xmlDocument.AppendChild(xmlDocument.CreateElement("resourcemanager"));
            System.Xml.XmlElement root = xmlDocument.DocumentElement;

            System.Xml.XmlElement xmlRootNodeElement;
            System.Xml.XmlElement xmlNodeElement;
            System.Xml.XmlElement xmlDataElement;
            System.Xml.XmlText xmlText;

            // Every top-level node and child is cast to ResourceTreeNode, so the tree must hold
            // only that type. Tag holds the file path and must be set before saving, because
            // ToString is called on it.
            foreach (ResourceTreeNode neutralResourceNode in this._resourceNavigatorTreeView.Nodes)
            {
                xmlRootNodeElement = xmlDocument.CreateElement("neutralresource");
                xmlRootNodeElement.SetAttribute("name", neutralResourceNode.Text);

                xmlNodeElement = xmlDocument.CreateElement("path");
                xmlText = xmlDocument.CreateTextNode(neutralResourceNode.Tag.ToString());
                xmlNodeElement.AppendChild(xmlText);
                xmlRootNodeElement.AppendChild(xmlNodeElement);

                xmlNodeElement = xmlDocument.CreateElement("comments");
                xmlText = xmlDocument.CreateTextNode(neutralResourceNode.Comments);
                xmlNodeElement.AppendChild(xmlText);
                xmlRootNodeElement.AppendChild(xmlNodeElement);

                foreach (ResourceTreeNode languageSpecificNode in neutralResourceNode.Nodes)
                {
                    // This element name must stay identical to the one LoadResourceHistory
                    // selects; otherwise saved children are skipped on the next load.
                    xmlDataElement = xmlDocument.CreateElement("lanuagespecificresource");
                    xmlDataElement.SetAttribute("name", languageSpecificNode.Text);

                    xmlNodeElement = xmlDocument.CreateElement("path");
                    xmlText = xmlDocument.CreateTextNode(languageSpecificNode.Tag.ToString());
                    xmlNodeElement.AppendChild(xmlText);
                    xmlDataElement.AppendChild(xmlNodeElement);

                    xmlNodeElement = xmlDocument.CreateElement("comments");
                    xmlText = xmlDocument.CreateTextNode(languageSpecificNode.Comments);
                    xmlNodeElement.AppendChild(xmlText);
                    xmlDataElement.AppendChild(xmlNodeElement);

                    xmlRootNodeElement.AppendChild(xmlDataElement);
                }

                // Each neutral element is attached to the root after all its children are built,
                // so document order follows tree order.
                root.AppendChild(xmlRootNodeElement);
            }

            // Save the file in directory "Resource Manager" under the application folder
            string directoryLocation = DirectoryManager.TrimTerminalBackSlash(AppDomain.CurrentDomain.BaseDirectory.ToString()) + DirectoryManager.DirectorySeparatorChar + "Resource Manager";
            // TrimTerminalBackSlash keeps the joined path from doubling the separator when
            // BaseDirectory ends with one. For example, C:\App\ becomes C:\App\Resource Manager.
            // The folder is created first because XmlDocument.Save does not create missing
            // directories.
            DirectoryManager.Create(directoryLocation, false);
            
            directoryLocation = directoryLocation + DirectoryManager.DirectorySeparatorChar + "ResourceManager.history";
            xmlDocument.Save(directoryLocation);
        }

        /// <summary>
        /// Rebuilds the navigator tree from the history file only while _resourceHistoryLoaded is
        /// false. The flag is set even when no file exists, so later calls return at once and never
        /// clear nodes created since then.
        /// </summary>
        private void LoadResourceHistory()
        {
            if (!this._resourceHistoryLoaded)
            {
                // clear resource navigator tree
                this._resourceNavigatorTreeView.Nodes.Clear();

                System.Xml.XmlDocument xmlDocument = new System.Xml.XmlDocument();
                // With no resolver, external DTDs or entities referenced by the history file are
                // not fetched while loading.
                xmlDocument.XmlResolver = null;
                string processDir = AppDomain.CurrentDomain.BaseDirectory.ToString();

                // Load the file in directory "Resource Manager" under the application folder
                string sFileToLoad = DirectoryManager.TrimTerminalBackSlash(processDir) + DirectoryManager.DirectorySeparatorChar + "Resource Manager" + DirectoryManager.DirectorySeparatorChar + "ResourceManager.history";
                // A missing file leaves the tree empty, which is the state before any resource has
                // been created.
                if (FileManager.Exists(sFileToLoad))
                {
                    xmlDocument.Load(sFileToLoad);

                    // The absolute path matches only neutralresource elements directly under the
                    // resourcemanager root, the shape SaveResourceHistory writes.
                    System.Xml.XmlNodeList rootNodes = xmlDocument.SelectNodes("/resourcemanager/neutralresource");

                    if (rootNodes != null)
                    {
                        foreach (System.Xml.XmlNode rootNode in rootNodes)
                        {
                            // Each element must carry a name attribute plus path and comments
                            // children. If one is absent, the indexer or SelectSingleNode yields
                            // null and reading Value or InnerText throws. In that case the nodes
                            // added so far stay in the tree and the loaded flag remains unset, so
                            // the next call clears and retries.
                            string sRootNodeText = rootNode.Attributes["name"].Value;
                            ResourceTreeNode neutralResourceNode = new ResourceTreeNode(ResourceTreeNodeType.NeutralResource, sRootNodeText);
                            neutralResourceNode.Tag = rootNode.SelectSingleNode("path").InnerText;
                            neutralResourceNode.Comments = rootNode.SelectSingleNode("comments").InnerText;
                            // The neutral node is added to the tree before its children are read,
                            // and its Tag receives the stored path as a string.
                            this._resourceNavigatorTreeView.Nodes.Add(neutralResourceNode);

                            foreach (System.Xml.XmlNode dataNode in rootNode.SelectNodes("lanuagespecificresource"))
                            {
                                string sDataNodeText = dataNode.Attributes["name"].Value;
                                ResourceTreeNode languageSpecificNode = new ResourceTreeNode(ResourceTreeNodeType.LanguageSpecificResource, sDataNodeText);
                                languageSpecificNode.Tag = dataNode.SelectSingleNode("path").InnerText;
                                languageSpecificNode.Comments = dataNode.SelectSingleNode("comments").InnerText;

                                neutralResourceNode.Nodes.Add(languageSpecificNode);
                            }
                        }
                    }
                }

                this._resourceHistoryLoaded = true;
            }
        }

        /// <summary>
        /// Adds the two navigator icons in a fixed order: index 0 is the neutral-resource icon and
        /// index 1 the language-specific icon. Any index-based reference to this list depends on
        /// that order.
        /// </summary>
        private void PopulateResourceNavigatorImgeList()
        {
            this._resourceNavigatorImageList.Images.Add((Image)DevAssistantConfigurationSettings.ResourceManager.GetObject("Icon.ResourceManager"));
            this._resourceNavigatorImageList.Images.Add((Image)DevAssistantConfigurationSettings.ResourceManager.GetObject("Icon.LanguageSpecific"));
        }

        /// <summary>
        /// Fills the image list in insertion order: 0 neutral resource, 1 language-specific, 2
        /// string item, 3 image item, then open, save, property, exit, delete, find, key, option
        /// settings, help and online support, with 14 the application icon. Inserting or reordering
        /// an entry shifts every later index. The values 0 to 3 that ExecuteNewResourceCommand and
        /// ExecuteAddResourceItemCommand test coincide with the first four entries.
        /// </summary>
        private void PopulateResourceManagerImgeList()
        {
            this._resourceManagerImageList.Images.Add((Image)DevAssistantConfigurationSettings.ResourceManager.GetObject("Image.NeutralResource"));
            this._resourceManagerImageList.Images.Add((Image)DevAssistantConfigurationSettings.ResourceManager.GetObject("Image.LanguageSpecific"));
            this._resourceManagerImageList.Images.Add((Image)DevAssistantConfigurationSettings.ResourceManager.GetObject("Image.StringItem"));
            this._resourceManagerImageList.Images.Add((Image)DevAssistantConfigurationSettings.ResourceManager.GetObject("Image.ImageItem"));
            this._resourceManagerImageList.Images.Add((Image)DevAssistantConfigurationSettings.ResourceManager.GetObject("Image.Open"));
            this._resourceManagerImageList.Images.Add((Image)DevAssistantConfigurationSettings.ResourceManager.GetObject("Image.Save"));
            this._resourceManagerImageList.Images.Add((Image)DevAssistantConfigurationSettings.ResourceManager.GetObject("Image.Property"));
            this._resourceManagerImageList.Images.Add((Image)DevAssistantConfigurationSettings.ResourceManager.GetObject("Image.Exit"));
            this._resourceManagerImageList.Images.Add((Image)DevAssistantConfigurationSettings.ResourceManager.GetObject("Image.Delete"));
            this._resourceManagerImageList.Images.Add((Image)DevAssistantConfigurationSettings.ResourceManager.GetObject("Image.Find"));
            this._resourceManagerImageList.Images.Add((Image)DevAssistantConfigurationSettings.ResourceManager.GetObject("Image.Key"));
            this._resourceManagerImageList.Images.Add((Image)DevAssistantConfigurationSettings.ResourceManager.GetObject("Image.OptionSettings"));
            this._resourceManagerImageList.Images.Add((Image)DevAssistantConfigurationSettings.ResourceManager.GetObject("Image.Help"));
            this._resourceManagerImageList.Images.Add((Image)DevAssistantConfigurationSettings.ResourceManager.GetObject("Image.OnlineSupport"));
            this._resourceManagerImageList.Images.Add((Image)DevAssistantConfigurationSettings.ResourceManager.GetObject("Icon.Application"));
        }

        /// <summary>
        /// Registers the file commands before the edit commands with the shared CommandManager.
        /// Each registration adds a new Command under a fixed name.
        /// </summary>
        private void CreateResourceCommands()
        {
            CreateResourceFileCommands();
            CreateResourceEditCommands();
        }

        /// <summary>
        /// Each block adds a Command that pairs an Execute handler with an Update handler, then
        /// looks the command up by the same name string to attach its invokers. The name passed to
        /// Add and the one used in the indexer must therefore match exactly. The composite
        /// NewResource and AddResourceItem commands each have a single toolbar button as invoker,
        /// while the specific commands are reached from menus.
        /// </summary>
        private void CreateResourceFileCommands()
        {
            // New
            DevAssistantConfigurationSettings.CommandManager.Commands.Add(new Command("NewResource", new Command.CommandExecutionEventHandler(ExecuteNewResourceCommand), new Command.CommandStatusUpdatedEventHandler(UpdateNewResourceCommand)));
            DevAssistantConfigurationSettings.CommandManager.Commands["NewResource"].Invokers.Add(this._newResxToolBarButton);

            DevAssistantConfigurationSettings.CommandManager.Commands.Add(new Command("NewNeutralResource", new Command.CommandExecutionEventHandler(ExecuteNewNeutralResourceCommand), new Command.CommandStatusUpdatedEventHandler(UpdateNewNeutralResourceCommand)));
            DevAssistantConfigurationSettings.CommandManager.Commands["NewNeutralResource"].Invokers.Add(this._newNeutralResourceMainMenuItem);
            DevAssistantConfigurationSettings.CommandManager.Commands["NewNeutralResource"].Invokers.Add(this._newNeutralResourceToolBarCtxMenuItem);
            DevAssistantConfigurationSettings.CommandManager.Commands["NewNeutralResource"].Invokers.Add(this._newNeutralResourceResxCtxMenuItem);

            DevAssistantConfigurationSettings.CommandManager.Commands.Add(new Command("NewLanguageSpecificResource", new Command.CommandExecutionEventHandler(ExecuteNewLanguageSpecificResourceCommand), new Command.CommandStatusUpdatedEventHandler(UpdateNewLanguageSpecificResourceCommand)));
            DevAssistantConfigurationSettings.CommandManager.Commands["NewLanguageSpecificResource"].Invokers.Add(this._newLanguageSpecificRsourceMainMenuItem);
            DevAssistantConfigurationSettings.CommandManager.Commands["NewLanguageSpecificResource"].Invokers.Add(this._newLanguageSpecificResourceToolBarCtxMenuItem);
            DevAssistantConfigurationSettings.CommandManager.Commands["NewLanguageSpecificResource"].Invokers.Add(this._newLanguageSpecificResourceResxCtxMenuItem);

            DevAssistantConfigurationSettings.CommandManager.Commands.Add(new Command("AddResourceItem", new Command.CommandExecutionEventHandler(ExecuteAddResourceItemCommand), new Command.CommandStatusUpdatedEventHandler(UpdateAddResourceItemCommand)));
            DevAssistantConfigurationSettings.CommandManager.Commands["AddResourceItem"].Invokers.Add(this._addResxToolBarButton);

            DevAssistantConfigurationSettings.CommandManager.Commands.Add(new Command("AddString", new Command.CommandExecutionEventHandler(ExecuteAddStringCommand), new Command.CommandStatusUpdatedEventHandler(UpdateAddStringCommand)));
            DevAssistantConfigurationSettings.CommandManager.Commands["AddString"].Invokers.Add(this._addStringMainMenuItem);
            DevAssistantConfigurationSettings.CommandManager.Commands["AddString"].Invokers.Add(this._addStringToolBarCtxMenuItem);
            DevAssistantConfigurationSettings.CommandManager.Commands["AddString"].Invokers.Add(this._addStringDetailCtxMenuItem);

            DevAssistantConfigurationSettings.CommandManager.Commands.Add(new Command("AddImage", new Command.CommandExecutionEventHandler(ExecuteAddImageCommand), new Command.CommandStatusUpdatedEventHandler(UpdateAddImageCommand)));
            DevAssistantConfigurationSettings.CommandManager.Commands["AddImage"].Invokers.Add(this._addImageMainMenuItem);
            DevAssistantConfigurationSettings.CommandManager.Commands["AddImage"].Invokers.Add(this._addImageToolBarCtxMenuItem);
            DevAssistantConfigurationSettings.CommandManager.Commands["AddImage"].Invokers.Add(this._addImageDetailCtxMenuItem);

            DevAssistantConfigurationSettings.CommandManager.Commands.Add(new Command("OpenResource", new Command.CommandExecutionEventHandler(ExecuteOpenResourceCommand), new Command.CommandStatusUpdatedEventHandler(UpdateOpenResourceCommand)));
            DevAssistantConfigurationSettings.CommandManager.Commands["OpenResource"].Invokers.Add(this._openResourceMainMenuItem);
            DevAssistantConfigurationSettings.CommandManager.Commands["OpenResource"].Invokers.Add(this._openResxToolBarButton);
            DevAssistantConfigurationSettings.CommandManager.Commands["OpenResource"].Invokers.Add(this._openResourceResxCtxMenuItem);

            DevAssistantConfigurationSettings.CommandManager.Commands.Add(new Command("SaveImageAs", new Command.CommandExecutionEventHandler(ExecuteSaveImageAsCommand), new Command.CommandStatusUpdatedEventHandler(UpdateSaveImageAsCommand)));
            DevAssistantConfigurationSettings.CommandManager.Commands["SaveImageAs"].Invokers.Add(this._saveImageAsResxMainMenuItem);
            DevAssistantConfigurationSettings.CommandManager.Commands["SaveImageAs"].Invokers.Add(this._saveImageAsDetailCtxMenuItem);

            DevAssistantConfigurationSettings.CommandManager.Commands.Add(new Command("SaveResource", new Command.CommandExecutionEventHandler(ExecuteSaveResourceCommand), new Command.CommandStatusUpdatedEventHandler(UpdateSaveResourceCommand)));
            DevAssistantConfigurationSettings.CommandManager.Commands["SaveResource"].Invokers.Add(this._saveResxMainMenuItem);
            DevAssistantConfigurationSettings.CommandManager.Commands["SaveResource"].Invokers.Add(this._saveResxToolBarButton);

            DevAssistantConfigurationSettings.CommandManager.Commands.Add(new Command("ResourceProperties", new Command.CommandExecutionEventHandler(ExecuteResourcePropertiesCommand), new Command.CommandStatusUpdatedEventHandler(UpdateResourcePropertiesCommand)));
            DevAssistantConfigurationSettings.CommandManager.Commands["ResourceProperties"].Invokers.Add(this._propertyResxMainMenuItem);
            DevAssistantConfigurationSettings.CommandManager.Commands["ResourceProperties"].Invokers.Add(this._propertyResxToolBarButton);
            DevAssistantConfigurationSettings.CommandManager.Commands["ResourceProperties"].Invokers.Add(this._propertyResourcResxCtxMenuItem);
        }

        /// <summary>
        /// Dispatches the single New toolbar button by the image it shows. Index 0 runs the
        /// neutral-resource command and index 1 the language-specific one, each only while that
        /// target's main menu item is enabled; the code reads the item's Enabled rather than
        /// calling the Update handler. Any other index, or a disabled target, does nothing. Passing
        /// null is fine because neither target handler reads its cmd argument.
        /// </summary>
        private void ExecuteNewResourceCommand(Command cmd)
        {
            if (this._newResxToolBarButton.ImageIndex == 0 && ((MenuItem) this._newNeutralResourceMainMenuItem).Enabled)
                ExecuteNewNeutralResourceCommand(null);
            else if (this._newResxToolBarButton.ImageIndex == 1 && ((MenuItem) this._newLanguageSpecificRsourceMainMenuItem).Enabled)
                ExecuteNewLanguageSpecificResourceCommand(null);
        }

        /// <summary>
        /// Always enabled; the guard in ExecuteNewResourceCommand decides whether anything happens.
        /// </summary>
        private void UpdateNewResourceCommand(Command cmd)
        {
            cmd.Enabled = true;
        }

        private void ExecuteNewNeutralResourceCommand(Command cmd)
        {
            // Create a new neutral resource
            this._saveFileDialog.Title = "Create a new neutral resource";
            this._saveFileDialog.Filter = "Resource files (*.resources)|*.resources";
            this._saveFileDialog.FileName = "New Resource";
            this._saveFileDialog.FilterIndex = 0;

            // Cancelling the dialog leaves both the tree and the disk untouched.
            if (this._saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                string selectedFile = this._saveFileDialog.FileName;
                // The node text is the part of the file name between the last separator and the
                // last dot. For C:\Res\Strings.resources the separator is at 6 and the dot at 14,
                // so Substring(7, 14 - 6 - 1) gives Strings. The chosen path must have a dot after
                // its last separator for the length to be non-negative.
                string selectedFilename = selectedFile.Substring(selectedFile.LastIndexOf(DirectoryManager.DirectorySeparatorChar) + 1, selectedFile.LastIndexOf(".") - selectedFile.LastIndexOf(DirectoryManager.DirectorySeparatorChar) - 1);
                ResourceTreeNode neutralResourceNode = new ResourceTreeNode(ResourceTreeNodeType.NeutralResource, selectedFilename);
                this._resourceNavigatorTreeView.Nodes.Add(neutralResourceNode);
                // Tag keeps the full path. SaveResourceHistory writes it as the path element, and
                // the language-specific command builds sibling file paths from it.
                neutralResourceNode.Tag = selectedFile;
                // Closing a fresh ResourceWriter writes a resource file with no entries, replacing
                // any file already at that path. This way the file exists on disk before it is
                // recorded in the history.
                new ResourceWriter(selectedFile).Close();
                // History is saved right after the file is created, so the new node is in the
                // history file without a separate save step.
                SaveResourceHistory();

                // Auto open node and edit
                this._resourceNavigatorTreeView.SelectedNode = neutralResourceNode;

                // Selects the node and starts label editing unless an edit is already in progress,
                // so the user can rename the new resource at once.
                if (!neutralResourceNode.IsEditing)
                    neutralResourceNode.BeginEdit();
            }
        }

        private void UpdateNewNeutralResourceCommand(Command cmd)
        {
            cmd.Enabled = true;
        }

        /// <summary>
        /// Requires _selectedResourceNode to be a non-null neutral resource;
        /// UpdateNewLanguageSpecificResourceCommand enables the command only in that case. Every
        /// new child starts with the culture name en-CA as its node text.
        /// </summary>
        private void ExecuteNewLanguageSpecificResourceCommand(Command cmd)
        {
            // Create a new language specific resource under the selected neutral resource
            ResourceTreeNode languageSpecificNode = new ResourceTreeNode(ResourceTreeNodeType.LanguageSpecificResource, "en-CA");

            // The node is attached before its Tag is computed. The file path is built from the
            // parent node's Text, not from the file name inside the parent's Tag.
            this._selectedResourceNode.Nodes.Add(languageSpecificNode);
            string filePath = this._selectedResourceNode.Tag.ToString();
            string filename = this._selectedResourceNode.Text;
            // Builds the sibling path from the parent's directory with its trailing separator,
            // then the parent text, the culture and the extension. With parent Tag
            // C:\Res\Strings.resources and text Strings, this yields
            // C:\Res\Strings.en-CA.resources. A second call on the same parent targets the same
            // path and replaces that file with an empty one.
            languageSpecificNode.Tag = string.Format("{0}{1}.{2}.resources", filePath.Substring(0, filePath.LastIndexOf(DirectoryManager.DirectorySeparatorChar) + 1), filename, languageSpecificNode.Text);
            new ResourceWriter(languageSpecificNode.Tag.ToString()).Close();

            SaveResourceHistory();

            // Auto open node and edit
            this._resourceNavigatorTreeView.SelectedNode = languageSpecificNode;

            if (!languageSpecificNode.IsEditing)
                languageSpecificNode.BeginEdit();
        }

        private void UpdateNewLanguageSpecificResourceCommand(Command cmd)
        {
            // Enabled only while a neutral node is selected, since the new file's directory and
            // name both come from that node.
            cmd.Enabled = this._selectedResourceNode != null && this._selectedResourceNode.IsNeutralResource;
        }

        /// <summary>
        /// Follows the same pattern as ExecuteNewResourceCommand for the Add button. Image index 2
        /// adds a string and index 3 an image, each only while its main menu item is enabled; any
        /// other case does nothing.
        /// </summary>
        private void ExecuteAddResourceItemCommand(Command cmd)
        {
            if (this._addResxToolBarButton.ImageIndex == 2 && ((MenuItem) this._addStringMainMenuItem).Enabled)
                ExecuteAddStringCommand(null);
            else if (this._addResxToolBarButton.ImageIndex == 3 && ((MenuItem) this._addImageMainMenuItem).Enabled)
                ExecuteAddImageCommand(null);
        }

        private void UpdateAddResourceItemCommand(Command cmd)
        {
            cmd.Enabled = true;
        }

        /// <summary>
        /// Appends a placeholder string row to the detail list, with the name in the first column,
        /// then the value and type columns; Tag repeats the value. Selection is cleared so only the
        /// new row is highlighted. The label edit is queued with BeginInvoke, so it starts after
        /// this handler returns, and the resource is then flagged as modified.
        /// </summary>
        private void ExecuteAddStringCommand(Command cmd)
        {
            // The row name comes from DetermineUnusedResourceName, called with the [name]
            // placeholder.
            ListViewItem item = new ListViewItem(DetermineUnusedResourceName("[name]"));
            // Turning off item style for subitems lets each cell keep its own colors, so the
            // WhiteSmoke background is not forced onto the value and type cells.
            item.UseItemStyleForSubItems = false;
            item.BackColor = Color.WhiteSmoke;
            item.SubItems.Add("[value]");
            // The type column holds an assembly-qualified type name string for System.String.
            item.SubItems.Add("System.String, mscorlib, Version=1.0.3300.0, Culture=neutral, PublicKeyToken=b77a5c561934e089");
            item.Tag = "[value]";

            this._resourceDetailListView.Items.Add(item);

            // Highlight new item
            this._resourceDetailListView.SelectedItems.Clear();
            // Only the new row is selected, because the selection was cleared just before.
            item.Selected = true;

            // Auto edit once the menu has closed
            BeginInvoke(new MethodInvoker(item.BeginEdit));

            // Flag resource modified
            this._resourceModified = true;
        }

        #endregion
	}
}
