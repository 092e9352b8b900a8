/*
 * Serves the main form's resource editor, which has two views. The navigator tree holds resource
 * files: a neutral node groups its language-specific children, and each node's Tag holds a file
 * path. The detail list shows one file's entries, with each item's Tag holding the resource value.
 * Opening a file adds tree nodes, PopulateResourceToResourceDetailListView fills the list, and the
 * add and delete handlers edit it and set _resourceModified; saving and renaming write the list
 * back through ResourceWriter. The find dialog is built in code and shares its search window with
 * the handlers through _searchStart, _searchEndIndex, _matchCount, _findWhat and _searchOpton.
 */
#region using

using System;
using System.IO;
using System.Drawing;
using System.Resources;
using System.Collections;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using Calterix.Framework.IO;
using Calterix.Framework.Log;
using Calterix.Framework.AutoUpdate;
using Calterix.DevAssistant.Components;
using Calterix.Framework.WinForms;
using Calterix.DevAssistant.Configuration;

#endregion

namespace Calterix.DevAssistant
{
	public partial class MainForm : Form
	{
		#region Resource Edit Command Actions

		/// <summary>
		/// Returns resourceId, or "resourceId (n)" when that name is already used in the detail
		/// list, comparing case-insensitively. After each rename the whole list is scanned again.
		/// For example, with items "Icon" and "icon (2)", the first pass hits "Icon" and gives
		/// "Icon (2)", the second pass hits "icon (2)" and gives "Icon (3)", and the third pass
		/// finds no match and returns.
		/// </summary>
		public string DetermineUnusedResourceName(string resourceId)
		{
			string unusedResourceName = resourceId;
			// The suffix is raised before each pass, so the first suffix used is 2, never 1.
			int newSuffix = 1;
			bool itemExisted = false;		
			
			do 
			{
				itemExisted = false;
				newSuffix++;
				foreach (ListViewItem item in _resourceDetailListView.Items)
				{
					if (String.Compare(item.Text, unusedResourceName, true) == 0)
					{
						unusedResourceName = string.Format("{0} ({1})", resourceId, newSuffix.ToString());
						itemExisted = true;
						break;
					}
				}
			}while (itemExisted);

			return unusedResourceName;
		}

		private void UpdateAddStringCommand(Command cmd)
		{
			// Adding is only possible while a resource node is selected in the tree.
			cmd.Enabled = (_selectedResourceNode != null);
		}

		private void ExecuteAddImageCommand(Command cmd)
		{
			_selectFileDialog.Filter = "Bitmap files (*.bmp)|*.bmp|Icon files (*.ico)|*.ico|GIF files (*.gif)|*.gif|JPG files (*.jpg)|*.jpg|All files (*.*)|*.*";
			_selectFileDialog.Multiselect = false;

			if (_selectFileDialog.ShowDialog() == DialogResult.OK)
			{
				string fileName = _selectFileDialog.FileName;
				// The file name after the last separator becomes the resource name. A path with no
				// separator gives -1 + 1 = 0, so the whole path is used.
				string imageName = fileName.Substring(fileName.LastIndexOf(DirectoryManager.DirectorySeparatorChar) + 1);
				string imageFormat = fileName.Substring(fileName.LastIndexOf(".") + 1);

				Image image = null;
				// Icons are turned into a Bitmap through Icon.ToBitmap; every other file is loaded
				// with Image.FromFile.
				if (String.Compare(imageFormat, "ico", true) == 0)
				{
					Icon icon = new Icon(fileName);
					image = icon.ToBitmap();
				}
				else
				{
					image = Image.FromFile(fileName);
				}

				ListViewItem newImageResourItem = new ListViewItem(imageName);
				newImageResourItem.UseItemStyleForSubItems = false;
				newImageResourItem.BackColor = Color.WhiteSmoke;
				// For added images the second column shows the type's full name. Entries loaded
				// from a file show the value's ToString there instead.
				newImageResourItem.SubItems.Add(image.GetType().FullName);
				newImageResourItem.SubItems.Add(image.GetType().AssemblyQualifiedName);
				newImageResourItem.Tag = image;

				_resourceDetailListView.Items.Add(newImageResourItem);	

				_resourceDetailListView.SelectedItems.Clear();
				newImageResourItem.Selected = true;
				// BeginInvoke defers the label edit until the current message has been handled, so
				// editing starts on the newly selected item.
				BeginInvoke(new MethodInvoker(newImageResourItem.BeginEdit));
				_resourceModified = true;
			}
		}

		private void UpdateAddImageCommand(Command cmd)
		{
			cmd.Enabled = (_selectedResourceNode != null);
		}

		private void ExecuteOpenResourceCommand(Command cmd)
		{
			_selectFileDialog.Title = DevAssistantConfigurationSettings.ResourceManager.GetString("Message.OpenResourceFile");
			_selectFileDialog.Filter = "Resource files (*.resources)|*.resources";
			_selectFileDialog.Multiselect = false;

			if (_selectFileDialog.ShowDialog() == DialogResult.OK)
			{
				string fileName = _selectFileDialog.FileName;
				// Takes the text between the last separator and the last dot. For example,
				// "C:\res\Strings.de.resources" gives "Strings.de".
				string resourceFileName = fileName.Substring(fileName.LastIndexOf(DirectoryManager.DirectorySeparatorChar) + 1, fileName.LastIndexOf(".") - fileName.LastIndexOf(DirectoryManager.DirectorySeparatorChar) - 1);
				int suffixDot = resourceFileName.LastIndexOf(".");

				// A remaining dot marks a language file: with "Strings.de", suffixDot is 7, giving
				// language "de" and neutral name "Strings". A name that starts with its only dot
				// (suffixDot 0) is treated as neutral.
				if (suffixDot > 0)
				{
					string language = resourceFileName.Substring(suffixDot + 1);
					string neutralResourceName = resourceFileName.Substring(0, suffixDot);
					
					bool neutralResourceExisted = false;
					// Only root nodes are checked, with case-insensitive text, so a language file
					// is grouped under an already open neutral node of the same base name.
					foreach (ResourceTreeNode node in _resourceNavigatorTreeView.Nodes)
					{
						if (String.Compare(neutralResourceName, node.Text, true) == 0)
						{
							neutralResourceExisted = true;
							ResourceTreeNode newConcreteResourceNode = new ResourceTreeNode(ResourceTreeNodeType.LanguageSpecificResource, language);
							newConcreteResourceNode.Tag = fileName;
							node.Nodes.Add(newConcreteResourceNode);
							_resourceNavigatorTreeView.SelectedNode = newConcreteResourceNode;
							break;
						}
					}
					if (!neutralResourceExisted)
					{
						ResourceTreeNode newNeutralResourceNode = new ResourceTreeNode(ResourceTreeNodeType.NeutralResource, neutralResourceName);
						// The neutral node made for a language file has no file of its own, so its
						// Tag is empty. ExecuteSaveResourceCommand then prompts for a path when
						// this node is saved.
						newNeutralResourceNode.Tag = string.Empty;
						_resourceNavigatorTreeView.Nodes.Add(newNeutralResourceNode);

						ResourceTreeNode newConcreteResourceNode = new ResourceTreeNode(ResourceTreeNodeType.LanguageSpecificResource, language);
						newConcreteResourceNode.Tag = fileName;
						newNeutralResourceNode.Nodes.Add(newConcreteResourceNode);

						_resourceNavigatorTreeView.SelectedNode = newConcreteResourceNode;
					}
				}
				else
				{
					// Without a language part, the file itself is the neutral resource, and its
					// Tag holds the path.
					ResourceTreeNode newNeutralResourceNode = new ResourceTreeNode(ResourceTreeNodeType.NeutralResource, resourceFileName);
					newNeutralResourceNode.Tag = fileName;

					_resourceNavigatorTreeView.Nodes.Add(newNeutralResourceNode);
					_resourceNavigatorTreeView.SelectedNode = newNeutralResourceNode;
				}

				SaveResourceHistory();
			}
		}

		private void PopulateResourceToResourceDetailListView(ResourceTreeNode resourceNode)
		{
			// The node's Tag is expected to be the file path; both previews are hidden and the
			// list is emptied before any reading is done.
			string resourceFilePath = resourceNode.Tag.ToString();
			
			_resourceDetailListView.Items.Clear();
			_stringResourceTextBox.Visible = false;
			_imageResourcePictureBox.Visible = false;

			// When the file does not exist, the list stays empty and the node's ItemsCount is left
			// unchanged.
			if (FileManager.Exists(resourceFilePath))
			{
				_resourceDetailListView.BeginUpdate();

				IResourceReader ireader = new ResourceReader(resourceFilePath);
				IDictionaryEnumerator ide = ireader.GetEnumerator();

				while (ide.MoveNext())
				{
					string itemName = ide.Key.ToString();

					ListViewItem item = new ListViewItem(itemName);
					item.UseItemStyleForSubItems = false;
					item.BackColor = Color.WhiteSmoke;

					object resourObject = ide.Value;
					// The second column shows the value's ToString and the third its
					// assembly-qualified type name; the value itself is kept in Tag for saving and
					// searching.
					item.SubItems.Add(resourObject.ToString());

					Type resourType = resourObject.GetType();
					item.SubItems.Add(resourType.AssemblyQualifiedName);
					item.Tag = resourObject;

					_resourceDetailListView.Items.Add(item);
				}
				ireader.Close();
				
				resourceNode.ItemsCount = _resourceDetailListView.Items.Count;
				_resourceDetailListView.EndUpdate();
			}
		}

		private void UpdateOpenResourceCommand(Command cmd)
		{
			// Opening a file is always possible.
			cmd.Enabled = true;
		}

		private void ExecuteSaveImageAsCommand(Command cmd)
		{
			// Relies on UpdateSaveImageAsCommand, which enables this command only when a selected
			// item holds a Bitmap.
			ListViewItem selectItem = _resourceDetailListView.SelectedItems[0];

			_saveFileDialog.Filter = "Bitmap files (*.bmp)|*.bmp|Icon files (*.ico)|*.ico|GIF files (*.gif)|*.gif|JPG files (*.jpg)|*.jpg|All files (*.*)|*.*";
			// Dots in the resource name become underscores in the suggested file name. For
			// example, "logo.gif" becomes "logo_gif".
			_saveFileDialog.FileName = selectItem.Text.Replace(".", "_");
			_saveFileDialog.FilterIndex = 0;


			if (_saveFileDialog.ShowDialog() == DialogResult.OK)
			{
				string fileName = _saveFileDialog.FileName;
				
				Image image = selectItem.Tag as Image;

				try 
				{
					// This overload does not take the format from the file extension, so the
					// chosen filter does not set the encoding. Any failure is shown in a message
					// box.
					image.Save(fileName);      
				} 
				catch (Exception ex) 
				{
					MessageBox.Show(this, ex.Message, DevAssistantConfigurationSettings.ResourceManager.GetString("Message.Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}

		private void UpdateSaveImageAsCommand(Command cmd)
		{
			cmd.Enabled = false;
			
			if (_resourceDetailListView.SelectedItems.Count > 0)
			{
				ListViewItem selectItem = _resourceDetailListView.SelectedItems[0];
				// Only the first selected item counts, and only a Bitmap value enables saving.
				if (selectItem.Tag != null && selectItem.Tag is Bitmap)
				{
					cmd.Enabled = true;
				}
			}
		}

		private void ExecuteSaveResourceCommand(Command cmd)
		{
			if (_resourceNavigatorTreeView.SelectedNode != null)
			{
				FileStream fs = null;
				
				// A missing, empty or invalid path in the node's Tag makes the user choose a file.
				// The chosen path is stored in Tag, so later saves go straight to it.
				if (_resourceNavigatorTreeView.SelectedNode.Tag == null || _resourceNavigatorTreeView.SelectedNode.Tag.ToString() == string.Empty || !FileManager.IsFilePathValid(_resourceNavigatorTreeView.SelectedNode.Tag.ToString()))
				{
					_saveFileDialog.Filter = "Resource files (*.resources)|*.resources";
					_saveFileDialog.FileName = "New Resource";
					_saveFileDialog.FilterIndex = 0;

					if (_saveFileDialog.ShowDialog() == DialogResult.OK)
					{
						string fileName = _saveFileDialog.FileName;

						_resourceNavigatorTreeView.SelectedNode.Tag = fileName;
						// Create truncates, so a shorter output leaves none of the old file behind.
						fs = new FileStream(fileName, FileMode.Create, FileAccess.Write);
					}
				}
				else
				{
					fs = new FileStream(_resourceNavigatorTreeView.SelectedNode.Tag.ToString(), FileMode.Create, FileAccess.Write);
				}

				// A cancelled dialog leaves fs null, and nothing is written.
				if (fs == null)
				{
					return;
				}

				IResourceWriter iResWriter = null;
				try 
				{	
					iResWriter = new ResourceWriter(fs);

					foreach (ListViewItem item in _resourceDetailListView.Items)
					{
						// Each entry is written under the item's first-column text, which is its
						// name, with the Tag object as its value.
						iResWriter.AddResource(item.SubItems[0].Text.ToString(), item.Tag);
					}

					// The flags are cleared only when every item was added; a failure keeps
					// them set, so the list can still be saved.
					_resourceModified = false;
					_stringResourceModified = false;
				}
				catch (Exception ex)
				{
					MessageBox.Show(this, ex.Message, DevAssistantConfigurationSettings.ResourceManager.GetString("Message.Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				finally
				{
					// ResourceWriter writes its output and closes the underlying stream on Close,
					// so this runs on both success and failure.
					if (iResWriter != null)
					{
						iResWriter.Close();
					}
				}
			}
		}

		private void UpdateSaveResourceCommand(Command cmd)
		{
			// Save is enabled while either the list or a string value has unsaved changes.
			cmd.Enabled = _resourceModified || _stringResourceModified;
		}

		private void ExecuteResourcePropertiesCommand(Command cmd)
		{
			if (_resourceNavigatorTreeView.SelectedNode != null)
			{
				// The dialog is shown modally for the selected tree node and disposed once it
				// closes.
				using (PropertyDialog pDlg = new PropertyDialog(_resourceNavigatorTreeView.SelectedNode))
				{
					pDlg.ShowDialog(this);
				}

			}
		}

		/// <summary>
		/// Writes the current detail list to a file with the new name in the same directory,
		/// deletes the old file, and then updates the node. For example, a language node at
		/// "C:\r\Strings.de.resources" under parent "Strings", renamed to "fr", is written to
		/// "C:\r\Strings.fr.resources".
		/// </summary>
		public void RenameCurrentSelectedResourceNode(string newName)
		{
			if (_selectedResourceNode != null)
			{
				FileStream fs = null;
				string fileName = _selectedResourceNode.Tag.ToString();
				string newFileName = string.Empty;

				if (_selectedResourceNode.IsNeutralResource)
				{
					// The new name is built as "<dir>\<newName>.resources". A language node's name
					// becomes "<parent>.<newName>.resources".
					newFileName = string.Format("{0}{1}.resources", Path.GetDirectoryName(fileName) + Path.DirectorySeparatorChar, newName);				
				}
				else
				{
					newFileName = string.Format("{0}{1}.{2}.resources", Path.GetDirectoryName(fileName) + Path.DirectorySeparatorChar, _selectedResourceNode.Parent.Text, newName);
				}

				// An exception while opening the new file leaves the method before anything is
				// written or deleted.
				fs = new FileStream(newFileName, FileMode.Create, FileAccess.Write);

				IResourceWriter iResWriter = null;
				bool written = false;
				try 
				{	
					iResWriter = new ResourceWriter(fs);

					foreach (ListViewItem item in _resourceDetailListView.Items)
					{
						iResWriter.AddResource(item.SubItems[0].Text.ToString(), item.Tag);
					}
					written = true;
				}
				catch (Exception ex)
				{
					MessageBox.Show(this, ex.Message, DevAssistantConfigurationSettings.ResourceManager.GetString("Message.Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				finally
				{
					if (iResWriter != null)
					{
						iResWriter.Close();
					}

					// The old file is deleted only when the new file was written; otherwise the
					// node keeps its name and file.
					if (written)
					{
						FileManager.Delete(fileName);
						_resourceModified = false;
						_stringResourceModified = false;
					}
				}

				if (!written)
				{
					return;
				}

				_resourceNavigatorTreeView.BeginUpdate();
				// Text and Tag change only after the write succeeded, so the tree always names a
				// file on disk.
				_selectedResourceNode.Text = newName;
				_selectedResourceNode.Tag = newFileName;
			
				if (_selectedResourceNode.IsNeutralResource)
				{
					// Renaming a neutral node moves each child language file to
					// "<newNeutral>.<lang>.resources" so the grouping by base name still holds.
					foreach (ResourceTreeNode node in _selectedResourceNode.Nodes)
					{
						fileName = node.Tag.ToString();
						// For example, renaming neutral "Strings" to "Text" moves child
						// "Strings.de.resources" to "Text.de.resources" in the child's own
						// directory.
						newFileName = string.Format("{0}{1}.{2}.resources", Path.GetDirectoryName(fileName) + Path.DirectorySeparatorChar, _selectedResourceNode.Text, node.Text);
						
						FileManager.Move(fileName, newFileName);
						node.Tag = newFileName;
					}
				}

				SaveResourceHistory();
				_resourceNavigatorTreeView.EndUpdate();
			}

		}

		private void UpdateResourcePropertiesCommand(Command cmd)
		{
			// Properties are available whenever the tree has a selected node.
			cmd.Enabled = !(_resourceNavigatorTreeView.SelectedNode == null);
		}

		#endregion Resource Edit Command Actions

		#region Resource Tools Command Actions

		private void CreateResourceEditCommands()
		{
			#region Common Commands
			// Each command is registered with its execute and status handlers and then looked up
			// again by the same name string, so the two names must match. The invokers are the
			// menu items, toolbar buttons and context menu items that trigger it.
			DevAssistantConfigurationSettings.CommandManager.Commands.Add(new Command("DeleteResource", new Command.CommandExecutionEventHandler(ExecuteDeleteResourceCommand), new Command.CommandStatusUpdatedEventHandler(UpdateDeleteResourceCommand)));
			DevAssistantConfigurationSettings.CommandManager.Commands["DeleteResource"].Invokers.Add(_deleteResxMainMenuItem, _deleteResxToolBarButton, _deleteResourcResxCtxMenuItem, _deleteItemDetailCtxMenuItem);

			DevAssistantConfigurationSettings.CommandManager.Commands.Add(new Command("FindResource", new Command.CommandExecutionEventHandler(ExecuteFindResourceCommand), new Command.CommandStatusUpdatedEventHandler(UpdateFindResourceCommand)));
			DevAssistantConfigurationSettings.CommandManager.Commands["FindResource"].Invokers.Add(_findResxMainMenuItem, _findResxToolBarButton);

			DevAssistantConfigurationSettings.CommandManager.Commands.Add(new Command("ReplaceResource", new Command.CommandExecutionEventHandler(ExecuteReplaceResourceCommand), new Command.CommandStatusUpdatedEventHandler(UpdateReplaceResourceCommand)));
			DevAssistantConfigurationSettings.CommandManager.Commands["ReplaceResource"].Invokers.Add(_replaceResxMainMenuItem);
			#endregion Common Commands
		}

		private void ExecuteDeleteResourceCommand(Command cmd)
		{
			string deleteMessage = string.Empty;
			string title = string.Empty;
			DialogResult dr = DialogResult.None;

			// Which thing gets deleted depends on focus: a focused list deletes its first selected
			// entry, and a focused tree deletes the selected node.
			if (_resourceDetailListView.Focused && _resourceDetailListView.SelectedItems.Count > 0)
			{
				deleteMessage = DevAssistantConfigurationSettings.ResourceManager.GetString("Message.DeleteResourItem");
				title = DevAssistantConfigurationSettings.ResourceManager.GetString("Message.Confirm");
				dr = MessageBox.Show(this, deleteMessage, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

				if (dr == DialogResult.Yes)
				{
					ListViewItem itemToRemove = _resourceDetailListView.SelectedItems[0];
					_resourceDetailListView.Items.Remove(itemToRemove);
					_resourceModified = true;
				}
			}
			
			if (_resourceNavigatorTreeView.Focused && _selectedResourceNode != null)
			{
				// The wording differs only for a neutral node that still has language children.
				if (_selectedResourceNode.IsNeutralResource && _selectedResourceNode.Nodes.Count > 0)
				{
					deleteMessage = DevAssistantConfigurationSettings.ResourceManager.GetString("Message.DeleteNeutralResourNode");
				}
				else
				{
					deleteMessage = DevAssistantConfigurationSettings.ResourceManager.GetString("Message.DeleteLanguageSpecificResourNode");
				}
				title = DevAssistantConfigurationSettings.ResourceManager.GetString("Message.Confirm");
				dr = MessageBox.Show(this, deleteMessage, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question);


				// The first Yes removes the node from the tree. The second question decides only
				// whether its files are deleted from disk too, so answering No keeps the files but
				// still removes the node.
				if (dr == DialogResult.Yes)
				{
					deleteMessage = DevAssistantConfigurationSettings.ResourceManager.GetString("Message.DeleteResourFile");
					title = DevAssistantConfigurationSettings.ResourceManager.GetString("Message.Confirm");
					dr = MessageBox.Show(this, deleteMessage, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

					if (dr == DialogResult.Yes)
					{
						if (_selectedResourceNode.IsNeutralResource)
						{
							// For a neutral node, each child's file is deleted before the node's
							// own file.
							foreach (ResourceTreeNode node in _selectedResourceNode.Nodes)
							{
								FileManager.Delete(node.Tag.ToString());
							}
						}
						FileManager.Delete(_selectedResourceNode.Tag.ToString());
					}

					// Selection moves to the next sibling, else the previous one, else the parent;
					// this is null for the last root node.
					TreeNode neighbourNode = (_selectedResourceNode.NextNode != null) ? _selectedResourceNode.NextNode : ((_selectedResourceNode.PrevNode != null) ? _selectedResourceNode.PrevNode : _selectedResourceNode.Parent);
					_selectedResourceNode.Remove();
					if (_resourceNavigatorTreeView.SelectedNode == null)
					{
						_resourceNavigatorTreeView.SelectedNode = neighbourNode;
					}
					
					if (_stringResourceTextBox.Visible)
					{
						_stringResourceTextBox.Text = string.Empty;
					}
					if (_imageResourcePictureBox.Visible)
					{
						_imageResourcePictureBox.Image = null;
					}					
					// With an empty tree there is no node left to show, so both the selection and
					// the list are reset here.
					if (_resourceNavigatorTreeView.Nodes.Count == 0)
					{
						_selectedResourceNode = null;
						_resourceDetailListView.Items.Clear();
					}					
					
					SaveResourceHistory();
					_resourceModified = false;
					
					// Refreshes every command's Enabled state at once, because the selection and
					// the modified flag have both changed.
					DevAssistantConfigurationSettings.CommandManager.UpdateCommandStatus();
				}
			}
		}

		private void UpdateDeleteResourceCommand(Command cmd)
		{
			// Deleting is blocked while _isEditing is set.
			cmd.Enabled = (_selectedResourceNode != null) && !_isEditing;
		}

		private void ExecuteFindResourceCommand(Command cmd)
		{
			_searchStart = 0;
			_matchCount = 0;
			// The search window is reset to the whole list. For an empty list _searchEndIndex is
			// -1, which is below _searchStart, so Find Next performs no search.
			_searchEndIndex = _resourceDetailListView.Items.Count - 1;
			
			CreateFindAndReplaceDialog();
		}

		private void CreateFindAndReplaceDialog()
		{		
			// Each call builds a new modeless dialog, and all of its controls are made in code.
			Form findAndReplaceDialog = new Form();

			Button cancelButton = new Button();
			Label findWhatLabel = new Label();
			TextBox findWhatTextBox = new TextBox();
			Button findNextButton = new Button();
			CheckBox matchCaseCheckBox = new CheckBox();
			GroupBox findOptionsGroupBox = new GroupBox();
			GroupBox directionOptionsGroupBox = new GroupBox();
			RadioButton upRadioButton = new RadioButton();
			RadioButton downRadioButton = new RadioButton();
			CheckBox matchWholeWordCheckBox = new CheckBox();
			
			cancelButton.Location = new Point(393, 45);
			cancelButton.Name = "_cancelButton";
			cancelButton.Size = new System.Drawing.Size(131, 28);
			cancelButton.TabIndex = 2;
			cancelButton.Tag = "Cancel";
			cancelButton.Text = DevAssistantConfigurationSettings.ResourceManager.GetString("Button.Cancel");
			// The cancel, find-next and text box controls are added directly to the form, so their
			// handlers can cast Parent to Form.
			cancelButton.Click += new EventHandler(_cancelButton_Click);

			findWhatLabel.Location = new Point(14, 11);
			findWhatLabel.Name = "_findWhatLabel";
			findWhatLabel.Size = new System.Drawing.Size(125, 22);
			findWhatLabel.TabIndex = 6;
			findWhatLabel.Text = DevAssistantConfigurationSettings.ResourceManager.GetString("Label.LookFor");

			findWhatTextBox.Location = new Point(145, 8);
			findWhatTextBox.Name = "_findWhatTextBox";
			findWhatTextBox.Size = new System.Drawing.Size(240, 25);
			findWhatTextBox.TabIndex = 0;
			findWhatTextBox.Text = "";
			// The text box keeps its Find Next button in Tag, so the Enter key handler can click
			// it.
			findWhatTextBox.Tag = findNextButton;
			findWhatTextBox.TextChanged += new EventHandler(_findWhatTextBox_Change);
			findWhatTextBox.KeyDown += new KeyEventHandler(_findWhatTextBox_KeyDown);

			findNextButton.Location = new Point(393, 8);
			findNextButton.Name = "_findNextButton";
			findNextButton.Size = new System.Drawing.Size(131, 28);
			findNextButton.TabIndex = 1;
			// The "Cancel" and "FindNext" Tag values let _findWhatTextBox_Change tell the two
			// buttons apart.
			findNextButton.Tag = "FindNext";
			findNextButton.Text = DevAssistantConfigurationSettings.ResourceManager.GetString("Button.FindNext");
			findNextButton.Click += new EventHandler(_findNextButton_Click);

			matchCaseCheckBox.Location = new Point(8, 19);
			matchCaseCheckBox.Name = "_matchCaseCheckBox";
			matchCaseCheckBox.Size = new System.Drawing.Size(168, 24);
			matchCaseCheckBox.TabIndex = 4;
			matchCaseCheckBox.Text = DevAssistantConfigurationSettings.ResourceManager.GetString("CheckBox.MatchCase");
			// CheckedChanged fires for both checking and unchecking, so the handler sees every
			// toggle.
			matchCaseCheckBox.CheckedChanged += new EventHandler(_matchCaseCheckBox_Click);

			matchWholeWordCheckBox.Location = new Point(8, 42);
			matchWholeWordCheckBox.Name = "_wholeWordCheckBox";
			matchWholeWordCheckBox.Size = new System.Drawing.Size(216, 24);
			matchWholeWordCheckBox.TabIndex = 5;
			matchWholeWordCheckBox.Text = DevAssistantConfigurationSettings.ResourceManager.GetString("CheckBox.MatchWholeWord");
			matchWholeWordCheckBox.CheckedChanged += new EventHandler(_wholeWordCheckBox_Click);

			findOptionsGroupBox.Controls.Add(matchCaseCheckBox);
			findOptionsGroupBox.Controls.Add(matchWholeWordCheckBox);
			findOptionsGroupBox.Location = new Point(14, 42);
			findOptionsGroupBox.Name = "_serachOptionsGroupBox";
			findOptionsGroupBox.Size = new System.Drawing.Size(235, 72);
			findOptionsGroupBox.TabIndex = 3;
			findOptionsGroupBox.TabStop = false;
			findOptionsGroupBox.Text = DevAssistantConfigurationSettings.ResourceManager.GetString("GroupBox.SearchOptions");

			upRadioButton.Location = new Point(8, 19);
			upRadioButton.Name = "_upRadioButton";
			upRadioButton.Size = new System.Drawing.Size(67, 24);
			upRadioButton.TabIndex = 0;
			upRadioButton.Tag = "Up";
			upRadioButton.Text = DevAssistantConfigurationSettings.ResourceManager.GetString("RadioButton.Up");
			upRadioButton.Click += new EventHandler(Direction_Click);

			downRadioButton.Location = new Point(8, 42);
			downRadioButton.Name = "_downRadioButton";
			downRadioButton.Size = new System.Drawing.Size(94, 24);
			downRadioButton.TabIndex = 1;
			downRadioButton.Text = DevAssistantConfigurationSettings.ResourceManager.GetString("RadioButton.Down");
			// Down is checked at the start; the Up and Down tags are passed to Direction_Click
			// through the sender.
			downRadioButton.Checked = true;
			downRadioButton.Tag = "Down";
			downRadioButton.Click += new EventHandler(Direction_Click);

			directionOptionsGroupBox.Controls.Add(downRadioButton);
			directionOptionsGroupBox.Controls.Add(upRadioButton);
			directionOptionsGroupBox.Location = new Point(257, 42);
			directionOptionsGroupBox.Name = "_directionOptionsGroupBox";
			directionOptionsGroupBox.Size = new System.Drawing.Size(128, 72);
			directionOptionsGroupBox.TabIndex = 8;
			directionOptionsGroupBox.TabStop = false;
			directionOptionsGroupBox.Text = DevAssistantConfigurationSettings.ResourceManager.GetString("GroupBox.Direction");

			findAndReplaceDialog.AutoScaleBaseSize = new Size(8, 18);
			findAndReplaceDialog.ClientSize = new Size(540, 130);
			findAndReplaceDialog.Text = DevAssistantConfigurationSettings.ResourceManager.GetString("FormTitle.FindDialog");
			findAndReplaceDialog.MaximizeBox = false;
			findAndReplaceDialog.MinimizeBox = false;
			findAndReplaceDialog.FormBorderStyle = FormBorderStyle.FixedDialog;

			// The text box starts empty, so Find Next starts disabled.
			if (findWhatTextBox.Text.Trim().Length == 0)
			{
				findNextButton.Enabled = false;
			}
			findAndReplaceDialog.Controls.AddRange(new Control[] { directionOptionsGroupBox, findOptionsGroupBox, findNextButton, findWhatTextBox, findWhatLabel, cancelButton });

			findAndReplaceDialog.ShowInTaskbar = false;
			findAndReplaceDialog.TopMost = false;
			// Owned by the main form, the dialog stays above it while the form remains usable.
			findAndReplaceDialog.Owner = this;

			findAndReplaceDialog.Show();
		}

		/// <summary>
		/// Returns the index of the first item at or after searchStart, moving in the search
		/// direction, whose name or string value matches; it returns -1 when none does. searchStart
		/// must be a valid index, because the item is read before the bounds are checked.
		/// </summary>
		private int FindNextInCurrentResourceFile(string findWhat, int searchStart, RichTextBoxFinds searchOption)
		{
			int currentIndex = searchStart;

			bool isMatch = false;
			int matchIndex = -1;
			ListViewItem item = null;

			Regex regExpFindWhat = null;
			RegexOptions rxOptions = RegexOptions.Compiled;
			
			// Escaping makes the text match literally, so characters like "." or "(" are not read
			// as regex syntax.
			findWhat = Regex.Escape(findWhat);

			if ((searchOption & RichTextBoxFinds.WholeWord) == RichTextBoxFinds.WholeWord)
			{
				// Whole-word search needs non-word characters or an edge on both sides. For
				// example, "name" matches "first name" but not "names".
				findWhat = @"(^|\W+)" + findWhat + @"(\W+|$)";
			}

			if ((searchOption & RichTextBoxFinds.MatchCase) != RichTextBoxFinds.MatchCase)
			{
				rxOptions |= RegexOptions.IgnoreCase;
			}
			regExpFindWhat = new Regex(findWhat, rxOptions);


			do
			{	
				item = _resourceDetailListView.Items[currentIndex];
				
				Match matchItemName = regExpFindWhat.Match(item.Text);
				isMatch = matchItemName.Success;

				// String values are searched as well as names; other value types are matched by
				// name only.
				if (!isMatch && item.Tag is string)
				{
					matchItemName = regExpFindWhat.Match(item.Tag.ToString());
					isMatch = matchItemName.Success;
				}

				if (isMatch)
				{
					matchIndex = currentIndex;
				}

				if ((searchOption & RichTextBoxFinds.Reverse) == RichTextBoxFinds.Reverse)
				{
					currentIndex--;
				}
				else
				{
					currentIndex++;
				}
			}
			while ((currentIndex >= 0) && (currentIndex < _resourceDetailListView.Items.Count) && !isMatch);
			
			return matchIndex;
		}

		private void _findNextButton_Click(object sender, EventArgs eArgs)
		{
			int searchStart = _searchStart;
						
			// A reverse search starts from the top of the remaining window and a forward search
			// from its bottom.
			if ((_searchOpton & RichTextBoxFinds.Reverse) == RichTextBoxFinds.Reverse)
			{
				searchStart = _searchEndIndex;
			}

			int matchIndex = -1;
			// Searching happens only while the window is not empty and there is text to find.
			if (_searchStart >= 0 && _findWhat.Length > 0 && _searchEndIndex >= _searchStart)
			{
				matchIndex = FindNextInCurrentResourceFile(_findWhat, searchStart, _searchOpton);
			}
			
			if (matchIndex >= 0)
			{	
				_matchCount ++;
				_resourceDetailListView.SelectedItems.Clear();
				_resourceDetailListView.Items[matchIndex].Selected = true;
				_resourceDetailListView.Focus();
				_resourceDetailListView.EnsureVisible(matchIndex);

				// The window shrinks past the match, so repeated clicks step through matches
				// without finding one twice. For example, with 6 items and matches at 2 and 5
				// going forward, the clicks give 2, then 5, then start 6 > end 5, which shows the
				// finished message.
				if ((_searchOpton & RichTextBoxFinds.Reverse) == RichTextBoxFinds.Reverse)
				{
					_searchEndIndex = matchIndex - 1;
				}
				else
				{
					_searchStart = matchIndex + 1;
				}
			}
			else
			{
				string message = string.Empty;
				// _matchCount counts matches since the last reset; it decides between "no match"
				// and "finished searching".
				if (_matchCount == 0)
				{
					message = DevAssistantConfigurationSettings.ResourceManager.GetString("Message.NoMatchFoundInResourceFile");
				}
				else
				{
					message = DevAssistantConfigurationSettings.ResourceManager.GetString("Message.FinishSearchingInResourceFile");
				}
		
				string title = DevAssistantConfigurationSettings.ResourceManager.GetString("Message.Information");
				MessageBox.Show(this, message, title, MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		private void _cancelButton_Click(object sender, System.EventArgs eArgs)
		{
			// The cancel button's parent is the dialog itself, and closing a modeless form also
			// disposes it.
			Form f = ((Form)((Control)sender).Parent);

			f.Close();
		}

		private void _matchCaseCheckBox_Click(object sender, System.EventArgs eArgs)
		{
			// Changing an option starts the search over across the whole list and clears the old
			// selection.
			_searchStart = 0;
			_matchCount = 0;
			_searchEndIndex = _resourceDetailListView.Items.Count - 1;
			_resourceDetailListView.SelectedItems.Clear();

			if (((CheckBox)sender).Checked)
			{
				_searchOpton |= RichTextBoxFinds.MatchCase;
			}
			else
			{
				_searchOpton &= ~RichTextBoxFinds.MatchCase;
			}
		}

		private void _wholeWordCheckBox_Click(object sender, System.EventArgs eArgs)
		{
			_searchStart = 0;
			_matchCount = 0;
			_searchEndIndex = _resourceDetailListView.Items.Count - 1;
			_resourceDetailListView.SelectedItems.Clear();

			if (((CheckBox)sender).Checked)
			{
				_searchOpton |= RichTextBoxFinds.WholeWord;
			}
			else
			{
				_searchOpton &= ~RichTextBoxFinds.WholeWord;
			}
		}

		private void _findWhatTextBox_Change(object sender, System.EventArgs eArgs)
		{
			// New text also restarts the search from the full window.
			_searchStart = 0;
			_matchCount = 0;
			_searchEndIndex = _resourceDetailListView.Items.Count - 1;
			_findWhat = ((TextBox)sender).Text;

			Form f = ((Form)((Control)sender).Parent);
			for (int i = 0; i < f.Controls.Count; i++)
			{
				// Only direct children of the form are checked, so the group boxes are skipped.
				// Each Button except the one tagged "Cancel" is enabled by any non-empty text,
				// whitespace included.
				if (f.Controls[i] is Button && f.Controls[i].Tag.ToString() != "Cancel")
				{
					f.Controls[i].Enabled = (((TextBox)sender).Text.Length > 0);
				}
			}
			f = null;
		}

		private void _findWhatTextBox_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
			{
				((Button)((TextBox)sender).Tag).PerformClick();
				((Button)((TextBox)sender).Tag).Select();
				// Handled stops the Enter key from being processed any further once Find Next has
				// been clicked and focused.
				e.Handled = true;
			}
		}

		#endregion Resource Tools Command Actions
	}
}
