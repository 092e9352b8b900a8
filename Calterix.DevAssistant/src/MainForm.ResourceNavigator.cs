/*
 * Drives the resource navigator pane of the main form and the thumbnail maker's menus and image
 * loading. Choosing a node in the resource tree fills the detail list view. Choosing a list item
 * shows its value in a text box for strings or a picture box for bitmaps. Text edits are written
 * straight back into the list item. Two flags, _resourceModified and _stringResourceModified,
 * track unsaved work; the tree asks to save them before the selection moves. For thumbnails,
 * localized captions are applied, named commands are registered with the menus and buttons that
 * invoke them, and chosen images or folders are added as folder nodes in the thumbnail tree.
 */
using System;
using System.IO;
using System.Web;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using Calterix.Framework.Log;
using Calterix.Framework.Mail;
using Calterix.Framework.IO;
using Calterix.Framework.Common;
using Calterix.Framework.WinForms;
using Calterix.Framework.Resources;
using Calterix.Framework.AutoUpdate;
using Calterix.DevAssistant.Components;
using Calterix.DevAssistant.Configuration;

namespace Calterix.DevAssistant
{
	public partial class MainForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Resets the search range to the whole list, from 0 to Count - 1, and clears the
		/// selection, so the next find starts over in the new direction. For example, 10 items give
		/// an end index of 9, and an empty list gives -1. Only a Tag of "Up" sets the Reverse flag;
		/// any other tag clears it, and the other find flags are kept by the bitwise set and clear.
		/// </summary>
		private void Direction_Click(object sender, EventArgs eArgs)
		{
			_searchStart = 0;
			_searchEndIndex = _resourceDetailListView.Items.Count - 1;			
			_resourceDetailListView.SelectedItems.Clear();
			
			if ((((RadioButton)sender).Tag.ToString()) == "Up")
			{
				_searchOpton |= RichTextBoxFinds.Reverse;
			}
			else
			{
				_searchOpton &= ~RichTextBoxFinds.Reverse;
			}
		}

		/// <summary>
		/// Status callback: Find is enabled only while a resource node is selected in the tree.
		/// </summary>
		private void UpdateFindResourceCommand(Command cmd)
		{
			cmd.Enabled = _selectedResourceNode != null;		
		}

		/// <summary>
		/// Shows the replacement dialog modally over the detail list view, with this form as owner;
		/// nothing further is done here after it closes.
		/// </summary>
		public void ExecuteReplaceResourceCommand(Command cmd)
		{
			ReplacementDialog replaceDialog = new ReplacementDialog( _resourceDetailListView);
			replaceDialog.ShowDialog(this);
		}

		private void UpdateReplaceResourceCommand(Command cmd)
		{
			cmd.Enabled = _selectedResourceNode != null;
		}

		/// <summary>
		/// True while the text box holds a value that differs from the one captured when the
		/// current string item was selected.
		/// </summary>
		public bool StringResourceModified
		{
			set
			{
				_stringResourceModified = value;
			}
			get
			{
				return _stringResourceModified;	
			}
		}

		/// <summary>
		/// Mirrors every keystroke into the Value column and the item's Tag, so the list item
		/// always holds the current text before any save. The flag compares against the captured
		/// original rather than being set on any change. If the original is "OK", typing "OKs" sets
		/// it true, and deleting the "s" sets it false again. This assumes _selectedResourceItem
		/// was set by SelectedIndexChanged.
		/// </summary>
		private void _stringResourceTextBox_TextChanged(object sender, System.EventArgs e)
		{	
			_selectedResourceItem.SubItems[1].Text = _stringResourceTextBox.Text;					
			_selectedResourceItem.Tag = _stringResourceTextBox.Text;
			if ( _stringResourceTextBox.Text != _oldStringResourceValue)
			{				
				_stringResourceModified = true;  				
			}
			else
			{
				_stringResourceModified = false;  	
			}
			// Refreshes command status so that Save and other commands follow the new modified
			// state at once.
			DevAssistantConfigurationSettings.CommandManager.UpdateCommandStatus();
		}
		private void _stringResourceTextBox_LostFocus(object sender, System.EventArgs e)
		{
			// Ends the editing state when the value box loses focus, then lets commands
			// re-evaluate.
			_isEditing = false;
			DevAssistantConfigurationSettings.CommandManager.UpdateCommandStatus();		
		}

		/// <summary>
		/// Clear removes the columns as well as the items, so the three localized headers are
		/// rebuilt each time. Widths are a quarter, a quarter and a half of the current control
		/// width; a width of 400 gives 100, 100 and 200.
		/// </summary>
		private void InitializeResourceDetailListView()
		{
			_resourceDetailListView.Clear();
			_resourceDetailListView.Columns.Add(DevAssistantConfigurationSettings.ResourceManager.GetString("Label.Name"), _resourceDetailListView.Width / 4, HorizontalAlignment.Left);
			_resourceDetailListView.Columns.Add(DevAssistantConfigurationSettings.ResourceManager.GetString("Label.Value"), _resourceDetailListView.Width / 4, HorizontalAlignment.Left);
			_resourceDetailListView.Columns.Add(DevAssistantConfigurationSettings.ResourceManager.GetString("Label.Type"), _resourceDetailListView.Width / 2, HorizontalAlignment.Left);
		}

		/// <summary>
		/// Validates a renamed entry name. A null label means the edit was cancelled or left
		/// unchanged, and then only the command status is refreshed.
		/// </summary>
		private void _resourceDetailListView_AfterLabelEdit(object sender, LabelEditEventArgs e)
		{
			_isEditing = false;

			string message = string.Empty;
			string caption = string.Empty;
			if ( e.Label != null)
			{
				int selectedItemIndex = _resourceDetailListView.SelectedItems[0].Index;
				bool isDuplicatedLabel = false;
				// Compares case-insensitively against every other item, skipping the edited one by
				// index, so "Title" clashes with an existing "title".
				foreach(ListViewItem item in _resourceDetailListView.Items)
				{
					if ( item.Index != selectedItemIndex)
					{
						if ( string.Compare(item.Text, e.Label, true) == 0)
						{
							isDuplicatedLabel = true;
							break;
						}
					}
				}

				if ( !isDuplicatedLabel)
				{
					ListViewItem selectedItem = _resourceDetailListView.SelectedItems[0];
					// The item still shows its old name while this event runs, so this reads the
					// previous label.
					string previousLabel = selectedItem.SubItems[0].Text;
					string newLabel = e.Label;					
					// Marks the resource dirty only for a non-empty name that really changed;
					// renaming to the same text changes nothing.
					if ( newLabel != null && newLabel != string.Empty && newLabel != previousLabel)
					{
						_resourceModified = true;
					}
				}
				else
				{
					//messageBox with error here to display the duplicated message
					message = string.Format(DevAssistantConfigurationSettings.ResourceManager.GetString("Message.ResourceDuplicated"), e.Label);
					caption = DevAssistantConfigurationSettings.ResourceManager.GetString("Message.Error");

					MessageBox.Show(this, message, caption,
						MessageBoxButtons.OK, MessageBoxIcon.Error);

					// Cancelling keeps the old name, and the edit is then reopened so the user can
					// type a different one.
					e.CancelEdit = true;

					if ( _resourceDetailListView.SelectedItems[0] != null)
					{
						_resourceDetailListView.SelectedItems[0].BeginEdit();
					}					
				}
			}

			// Runs on every path, including cancelled and rejected edits.
			DevAssistantConfigurationSettings.CommandManager.UpdateCommandStatus();
		}

		/// <summary>
		/// Clicking a new column sorts it ascending; clicking the same column again toggles between
		/// ascending and descending. Clicking column 1 twice therefore gives ascending, then
		/// descending.
		/// </summary>
		private void _resourceDetailListView_ColumnClick(object sender, ColumnClickEventArgs e)
		{
			if ( e.Column != _resourceDetailSortColumn)  //clicked col different from last
			{
				_resourceDetailSortColumn = e.Column; // sort on it
				_resourceDetailListView.Sorting = System.Windows.Forms.SortOrder.Ascending;
			}
			else  //sorted on clicked col already
			{
				if(_resourceDetailListView.Sorting == System.Windows.Forms.SortOrder.Ascending)
					// if asc, then desc
					_resourceDetailListView.Sorting = System.Windows.Forms.SortOrder.Descending;
				else
					//if desc, the asc
					_resourceDetailListView.Sorting = System.Windows.Forms.SortOrder.Ascending;
			}

			//do the actual sorting
			_resourceDetailListView.Sort();

			// Installs a comparer for the clicked column and the chosen order; assigning
			// ListViewItemSorter makes the ListView sort again with it.
			_resourceDetailListView.ListViewItemSorter = new ListViewItemComparer(e.Column, _resourceDetailListView.Sorting);
		}

		/// <summary>
		/// Shows the chosen entry in the matching editor and reports it in the status bar. With no
		/// selection, only the text box is hidden.
		/// </summary>
		public void _resourceDetailListView_SelectedIndexChanged(object sender, EventArgs e)
		{
			DevAssistantConfigurationSettings.CommandManager.UpdateCommandStatus();

			if(_resourceDetailListView.SelectedItems.Count > 0)
			{
				_selectedResourceItem = _resourceDetailListView.SelectedItems[0];

				if(_selectedResourceItem.Tag is string)
				{
					// A pending text edit on the previously selected string is folded into
					// _resourceModified before the per-string flag is reset for the new item.
					if(_stringResourceModified)
					{
						_resourceModified = true;
					}

					_stringResourceModified = false;

					// The baseline is captured before the text is assigned, so the TextChanged
					// raised by that assignment sees equal values and leaves the flag false.
					_oldStringResourceValue = _selectedResourceItem.Tag.ToString();

					_stringResourceTextBox.Visible = true;
					_imageResourcePictureBox.Visible = false;
					_stringResourceTextBox.Text = _oldStringResourceValue;
				}
				else if(_selectedResourceItem.Tag is Bitmap)
				{
					_stringResourceTextBox.Visible = false;
					_imageResourcePictureBox.Visible = true;
					Image image = (Image)_selectedResourceItem.Tag; 
					_imageResourcePictureBox.Image = image;
				}

				string statusText = string.Empty;

				// Neutral resources show "Node : Item"; others are prefixed by the parent node.
				// For example, parent "Strings", node "fr" and item "Title" give "Strings.fr :
				// Title".
				if ( _selectedResourceNode.IsNeutralResource)
				{					
					statusText = string.Format("{0} : {1}", _selectedResourceNode.Text, _selectedResourceItem.Text);
				}
				else
				{					
					statusText = string.Format("{0}.{1} : {2}", _selectedResourceNode.Parent.Text, _selectedResourceNode.Text, _selectedResourceItem.Text);
				}	
				// Invoke runs the status handler synchronously on the form's UI thread.
				Invoke(_statusChangedHandler, new object[]{_selectedRegexNode, new StatusChangedEventArgs(statusText)});
			}
			else
			{
				_stringResourceTextBox.Visible = false;
			}
		}

		private void _resourceNavigatorTreeView_BeforeSelect(object sender, TreeViewCancelEventArgs e)
		{
			// The flags are cleared before asking, so choosing No discards the pending change and
			// moving on does not ask again.
			if(_resourceModified || _stringResourceModified)
			{
				_resourceModified = false;
				_stringResourceModified = false;
				string message = string.Empty;
				string caption = string.Empty;

				message = DevAssistantConfigurationSettings.ResourceManager.GetString("Message.ResourceChanged");
				caption = DevAssistantConfigurationSettings.ResourceManager.GetString("Message.Confirm");

				// Yes saves through ExecuteSaveResourceCommand with no command object, and No
				// continues without saving. The selection change itself is never cancelled here.
				DialogResult result = MessageBox.Show(this, message, caption,
					MessageBoxButtons.YesNo, MessageBoxIcon.Question);

				if (result == DialogResult.Yes)
				{
					ExecuteSaveResourceCommand(null);					
				}				
			}
		}

		/// <summary>
		/// Loads the newly selected tree node into the detail list and reports its item count.
		/// </summary>
		private void _resourceNavigatorTreeView_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{			
			Cursor.Current = Cursors.WaitCursor;

			// The direct cast requires every node in this tree to be a ResourceTreeNode.
			_selectedResourceNode = (ResourceTreeNode) _resourceNavigatorTreeView.SelectedNode;

			// Nodes whose Tag is null or an empty string are treated as having no resource
			// content. The list is emptied and both editors are hidden instead of being populated.
			if ( _resourceNavigatorTreeView.SelectedNode.Tag != null && _resourceNavigatorTreeView.SelectedNode.Tag.ToString() != string.Empty)
			{
				PopulateResourceToResourceDetailListView(_selectedResourceNode);
			}
			else
			{
			    _resourceDetailListView.Items.Clear();
			
				_stringResourceTextBox.Visible = false;
				_imageResourcePictureBox.Visible = false;
			}

			Cursor.Current = Cursors.Default;

			string statusText = string.Empty;

			// The count comes from the node's ItemsCount; for example, "Strings.fr: 12 items".
			if ( _selectedResourceNode.IsNeutralResource)
			{				
				statusText = string.Format("{0}: {1} items", _selectedResourceNode.Text, _selectedResourceNode.ItemsCount);
			}
			else
			{				
				statusText = string.Format("{0}.{1}: {2} items", _selectedResourceNode.Parent.Text, _selectedResourceNode.Text, _selectedResourceNode.ItemsCount);
			}	
			Invoke(_statusChangedHandler, new object[]{_selectedRegexNode, new StatusChangedEventArgs(statusText)});

			DevAssistantConfigurationSettings.CommandManager.UpdateCommandStatus();
		}

		private void _resourceNavigatorTreeView_Resize(object sender, System.EventArgs e)
		{
			// The same _navigatorWidth field is also written by the thumbnail tree's resize
			// handler, so the last tree resized wins.
			_navigatorWidth = _resourceNavigatorTreeView.Width;
		}

		/// <summary>
		/// On a right click over a node, that node is selected first, which raises the tree's
		/// select events. The context menu is then shown even if no node was hit.
		/// </summary>
		private void _resourceNavigatorTreeView_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			Point eventPoint = new Point(e.X, e.Y);

			_resourceNavigatorTreeView.PointToClient(eventPoint);

			ResourceTreeNode clickedNode = _resourceNavigatorTreeView.GetNodeAt(eventPoint) as ResourceTreeNode;

			if ( e.Button == MouseButtons.Right)
			{
				if ( clickedNode != null)
				{
					_resourceNavigatorTreeView.SelectedNode = clickedNode;
					_selectedResourceNode = clickedNode;
				}
				// The menu is attached only while it is shown and detached afterwards, so the tree
				// has no context menu outside this handler.
				_resourceNavigatorTreeView.ContextMenu = _resourceNavigatorContextMenu;
				_resourceNavigatorTreeView.ContextMenu.Show(_resourceNavigatorTreeView, eventPoint);
				_resourceNavigatorTreeView.ContextMenu = null;
			}

			string statusText = string.Empty;

			// Unlike AfterSelect, the count here is the number of rows in the detail list. With no
			// node selected, an empty status text is still sent.
			if ( _selectedResourceNode != null)
			{
				if ( _selectedResourceNode.IsNeutralResource)
				{
					statusText = string.Format("{0}: {1} items", _selectedResourceNode.Text, _resourceDetailListView.Items.Count);
				}
				else
				{	
					statusText = string.Format("{0}.{1}: {2} items", _selectedResourceNode.Parent.Text, _selectedResourceNode.Text, _resourceDetailListView.Items.Count);
				}
			}
			Invoke(_statusChangedHandler, new object[]{_selectedRegexNode, new StatusChangedEventArgs(statusText)});
		}

		/// <summary>
		/// Validates and applies a rename of a resource tree node. A null label means the edit was
		/// cancelled, and an empty label is ignored without renaming.
		/// </summary>
		private void _resourceNavigatorTreeView_AfterLabelEdit(object sender, System.Windows.Forms.NodeLabelEditEventArgs e)
		{
			_isEditing = false;

			if (e.Label != null)
			{
				if( e.Label != string.Empty)
				{
					ResourceTreeNode selectedNode = e.Node as ResourceTreeNode;
					try
					{		
						// Name rules come first, so an invalid name is reported before any
						// duplicate check.
						FileManager.ValidateFileName(e.Label);

						//duplicate check
						if(selectedNode != null)
						{
							ResourceTreeNode parentNode = selectedNode.Parent as ResourceTreeNode;
							
							if(parentNode != null)
							{
								// The sibling loop skips the node being renamed, so a case-only
								// rename of a node to its own current text is allowed.
								foreach(ResourceTreeNode node in parentNode.Nodes)
								{
									if(node != selectedNode && string.Compare(node.Text, e.Label, true) == 0)
									{							
										throw new DevAssistantTreeNodeException("Duplicate name");							
									}
								}
							}
							else
							{
								// Top-level nodes have no ResourceTreeNode parent, so they are
								// compared against the tree's root nodes instead of siblings.
								if(selectedNode.TreeView != null)
								{
									foreach(ResourceTreeNode node in selectedNode.TreeView.Nodes)
									{
										if(node != selectedNode && string.Compare(node.Text, e.Label, true) == 0)
										{							
											throw new DevAssistantTreeNodeException("Duplicate name");							
										}
									}
								}
							}
						}
					}
					catch(Exception ex)
					{
						// Any exception cancels the edit. Only a duplicate name or an invalid file
						// name produces a message; other exceptions cancel silently because the
						// message stays empty.
						e.CancelEdit = true;

						string caption = DevAssistantConfigurationSettings.ResourceManager.GetString("Message.Error");
						string message = string.Empty;

						if(ex is DevAssistantTreeNodeException)
						{
							message = DevAssistantConfigurationSettings.ResourceManager.GetString("Message.DuplicatedName");
						}
						if(ex is InvalidFileNameException)
						{
							// The localized format receives the resource-name text and line breaks
							// as its four arguments.
							message = string.Format(DevAssistantConfigurationSettings.ResourceManager.GetString("Message.InvalidContentName"),
								DevAssistantConfigurationSettings.ResourceManager.GetString("Message.InvalidResourceName"),
								"\n\n",
								"\n", 
								"\n");
						}
						if(message.Length > 0)
						{
							MessageBox.Show(this, message, caption,
								MessageBoxButtons.OK, MessageBoxIcon.Error);
						}

					}

					// The rename is applied only after every check passes. After a rejection the
					// edit is reopened so the user can correct the name.
					if(!e.CancelEdit)
					{					
						RenameCurrentSelectedResourceNode(e.Label);
					}
					else
					{
						if(!selectedNode.IsEditing)
						{
							selectedNode.BeginEdit();
						}
					}
				}
			}
			DevAssistantConfigurationSettings.CommandManager.UpdateCommandStatus();
		}

		/// <summary>
		/// Only the dropdown button's face changes, namely its image index and tooltip; no resource
		/// is created in this handler.
		/// </summary>
		private void _newNeutralResourceToolBarCtxMenuItem_Click(object sender, System.EventArgs e)
		{
			_newResxToolBarButton.ImageIndex = 0;
			_newResxToolBarButton.ToolTipText = DevAssistantConfigurationSettings.ResourceManager.GetString("ToolTip.NewNeutralResource");
		}

		private void _newLanguageSpecificResourceToolBarCtxMenuItem_Click(object sender, System.EventArgs e)
		{
			_newResxToolBarButton.ImageIndex = 1;
			_newResxToolBarButton.ToolTipText = DevAssistantConfigurationSettings.ResourceManager.GetString("ToolTip.NewLanguageSpecificResource");
		}

		/// <summary>
		/// Same pattern for the add button: the chosen menu entry sets its image and tooltip.
		/// </summary>
		private void _addStringToolBarCtxMenuItem_Click(object sender, System.EventArgs e)
		{
			_addResxToolBarButton.ImageIndex = 2;
			_addResxToolBarButton.ToolTipText =  DevAssistantConfigurationSettings.ResourceManager.GetString("ToolTip.AddString");
		}

		private void _addImageToolBarCtxMenuItem_Click(object sender, System.EventArgs e)
		{
			_addResxToolBarButton.ImageIndex = 3;
			_addResxToolBarButton.ToolTipText =  DevAssistantConfigurationSettings.ResourceManager.GetString("ToolTip.AddImage");
		}

		/// <summary>
		/// Re-reads every thumbnail menu and context menu caption from the resource manager, so
		/// calling it again after a culture change relabels the UI. Main menu and context menu
		/// entries share keys such as "MenuItem.OpenImages" and "MenuItem.Delete".
		/// </summary>
		private void ApplyCultureForThumbnailMaker()
		{
			_fileThumbnailMainMenuItem.Text =  DevAssistantConfigurationSettings.ResourceManager.GetString("MenuItem.File");
			_openThumbnailMainMenuItem.Text =  DevAssistantConfigurationSettings.ResourceManager.GetString("MenuItem.OpenImages");
			_quickOpenThumbnailMainMenuItem.Text =  DevAssistantConfigurationSettings.ResourceManager.GetString("MenuItem.QuickOpen");
			_saveThumbnailMainMenuItem.Text =  DevAssistantConfigurationSettings.ResourceManager.GetString("MenuItem.Save");
			_exitThumbnailMainMenuItem.Text =  DevAssistantConfigurationSettings.ResourceManager.GetString("MenuItem.Exit");
			
			_editThumbnailMainMenuItem.Text =  DevAssistantConfigurationSettings.ResourceManager.GetString("MenuItem.Edit");
			_deleteThumbnailMainMenuItem.Text =  DevAssistantConfigurationSettings.ResourceManager.GetString("MenuItem.Delete");
			_quickDeleteThumbnailMainMenuItem.Text =  DevAssistantConfigurationSettings.ResourceManager.GetString("MenuItem.QuickDeleteThumbnails");

			_toolsThumbnailMainMenuItem.Text =  DevAssistantConfigurationSettings.ResourceManager.GetString("MenuItem.Tools");
			_guidGeneratorThumbnailMainMenuItem.Text =  DevAssistantConfigurationSettings.ResourceManager.GetString("MenuItem.GUIDGenerator");
			_rsaKeyGeneratorThumbnailMainMenuItem.Text =  DevAssistantConfigurationSettings.ResourceManager.GetString("MenuItem.RSAKeyGenerator");
			_optionsThumbnailMainMenuItem.Text =  DevAssistantConfigurationSettings.ResourceManager.GetString("MenuItem.Options");

			_helpThumbnailMainMenuItem.Text =  DevAssistantConfigurationSettings.ResourceManager.GetString("MenuItem.Help");
			_contentsAndIndexThumbnailMainMenuItem.Text =  DevAssistantConfigurationSettings.ResourceManager.GetString("MenuItem.ContentsAndIndex");
			_onlineSupportThumbnailMainMenuItem.Text =  DevAssistantConfigurationSettings.ResourceManager.GetString("MenuItem.OnlineSupport");
			_sendFeedbackThumbnailMainMenuItem.Text =  DevAssistantConfigurationSettings.ResourceManager.GetString("MenuItem.SendFeedback");
			_aboutThumbnailMainMenuItem.Text =  DevAssistantConfigurationSettings.ResourceManager.GetString("MenuItem.AboutDevAssistant");

			_openThumbNavCtxMenuItem.Text =  DevAssistantConfigurationSettings.ResourceManager.GetString("MenuItem.OpenImages");
			_quickOpenImageFolderThumbNavCtxMenuItem.Text =  DevAssistantConfigurationSettings.ResourceManager.GetString("MenuItem.QuickOpen");
			_ceateThumbNavCtxMenuItemnailMenuItem.Text =  DevAssistantConfigurationSettings.ResourceManager.GetString("MenuItem.CreateThumbnail");
			_deleteThumbNavCtxMenuItem.Text =  DevAssistantConfigurationSettings.ResourceManager.GetString("MenuItem.Delete");
			_quickDeleteThumbNavCtxMenuItem.Text =  DevAssistantConfigurationSettings.ResourceManager.GetString("MenuItem.QuickDeleteThumbnails");

			PopulateThumbnailToolBarTips();
		}

		/// <summary>
		/// Sets tooltips for these five thumbnail toolbar buttons only.
		/// </summary>
		private void PopulateThumbnailToolBarTips()
		{
			_openThumbnailToolBarButton.ToolTipText = DevAssistantConfigurationSettings.ResourceManager.GetString("ToolTip.OpenImage");
			_saveThumbnailToolBarButton.ToolTipText = DevAssistantConfigurationSettings.ResourceManager.GetString("ToolTip.Save");
			_exitThumbToolBarButton.ToolTipText = DevAssistantConfigurationSettings.ResourceManager.GetString("ToolTip.Exit");

			_deleteThumbnailToolBarButton.ToolTipText = DevAssistantConfigurationSettings.ResourceManager.GetString("ToolTip.Delete");

			_optionsThumbnailToolBarButton.ToolTipText = DevAssistantConfigurationSettings.ResourceManager.GetString("ToolTip.Options");
		}

		private void _thumbnailNavigatorTreeView_Resize(object sender, System.EventArgs e)
		{
			// Shares _navigatorWidth with the resource tree, as in its resize handler.
			_navigatorWidth = _thumbnailNavigatorTreeView.Width;
		}

		/// <summary>
		/// Registers the file commands before the edit commands.
		/// </summary>
		private void CreateThumbnailCommands()
		{
			CreateThumbnailFileCommands();

			CreateThumbnailEditCommands();
		}

		/// <summary>
		/// Each command is added under a name, with an execute handler and a status handler. Its
		/// invokers are then looked up by that same name, so the string used in Add and in the
		/// indexer must match. "CreateThumbnails" is invoked only from the context menu, and
		/// "OpenImageFolder" has no toolbar button.
		/// </summary>
		private void CreateThumbnailFileCommands()
		{
			//Open selected image commands
			DevAssistantConfigurationSettings.CommandManager.Commands.Add(new Command(
								"OpenSelectedImages", 
								new Command.CommandExecutionEventHandler( ExecuteOpenSelectedImagesCommand),
 								new Command.CommandStatusUpdatedEventHandler( UpdateOpenSelectedImagesCommand)
									));
			DevAssistantConfigurationSettings.CommandManager.Commands["OpenSelectedImages"].Invokers.Add(new object[]
									{
										_openThumbnailMainMenuItem, 
										_openThumbNavCtxMenuItem,
										_openThumbnailToolBarButton
									});

			//Quick Open image commands
			DevAssistantConfigurationSettings.CommandManager.Commands.Add(new Command(
											"OpenImageFolder", 
											new Command.CommandExecutionEventHandler( ExecuteOpenImageFolderCommand),
											new Command.CommandStatusUpdatedEventHandler( UpdateOpenImageFolderCommand)
																));
			DevAssistantConfigurationSettings.CommandManager.Commands["OpenImageFolder"].Invokers.Add(new object[]
										{
											_quickOpenThumbnailMainMenuItem,
											_quickOpenImageFolderThumbNavCtxMenuItem
										});

			//Create thumbnail commmands
			DevAssistantConfigurationSettings.CommandManager.Commands.Add(new Command(
											"CreateThumbnails", 
											new Command.CommandExecutionEventHandler( ExecuteCreateThumbnailsCommand),
											new Command.CommandStatusUpdatedEventHandler( UpdateCreateThumbnailsCommand)
																));
			DevAssistantConfigurationSettings.CommandManager.Commands["CreateThumbnails"].Invokers.Add(new object[]
										{
											_ceateThumbNavCtxMenuItemnailMenuItem
										});

			//Save thumbnail commands
			DevAssistantConfigurationSettings.CommandManager.Commands.Add(new Command(
											"SaveThumbnail", 
											new Command.CommandExecutionEventHandler( ExecuteSaveThumbnailCommand),
											new Command.CommandStatusUpdatedEventHandler( UpdateSaveThumbnailCommand)
																));
			DevAssistantConfigurationSettings.CommandManager.Commands["SaveThumbnail"].Invokers.Add(new object[]
										{
											_saveThumbnailMainMenuItem,
											_saveThumbnailToolBarButton
										});
		}

		/// <summary>
		/// Adds the chosen image files under one root folder node and selects it. The folder is
		/// taken from the first file only. For example, "C:\Pics\a.jpg" gives the path "C:\Pics"
		/// and the name "Pics".
		/// </summary>
		private void ExecuteOpenSelectedImagesCommand(Command cmd)
		{
			_selectFileDialog.Title = DevAssistantConfigurationSettings.ResourceManager.GetString("Message.OpenImage");
			_selectFileDialog.Filter = "Bitmap files (*.bmp)|*.bmp|JPG files (*.jpg)|*.jpg|All files (*.*)|*.*";
			_selectFileDialog.Multiselect = true;

			if (_selectFileDialog.ShowDialog() == DialogResult.OK)
			{
				ThumbnailTreeNode sameDirNode = null;
				int fileCount = _selectFileDialog.FileNames.Length;
				// BeginUpdate and EndUpdate suppress repainting while many nodes are added.
				_thumbnailNavigatorTreeView.BeginUpdate();
				for(int i = 0; i < fileCount; i++)
				{
					string imagePath = _selectFileDialog.FileNames[i];
					if(i == 0)
					{
						//first time loop	
						string sameDirPath = imagePath.Substring(0, imagePath.LastIndexOf(DirectoryManager.DirectorySeparatorChar));
						string sameDirName = sameDirPath.Substring(sameDirPath.LastIndexOf(DirectoryManager.DirectorySeparatorChar) + 1);
						// Reuses an existing root node with the same name and path; otherwise a
						// new folder node is created with the full path as its Tag.
						sameDirNode = CheckDuplicateForThumbnail(sameDirName, sameDirPath);
						
						if(sameDirNode == null)
						{
							sameDirNode = new ThumbnailTreeNode(ThumbnailTreeNodeType.Folder, sameDirName);
							sameDirNode.Tag = sameDirPath;
							_thumbnailNavigatorTreeView.Nodes.Add(sameDirNode);
						}
					}
					
					string imageName = imagePath.Substring(imagePath.LastIndexOf(DirectoryManager.DirectorySeparatorChar) + 1);
					// Each file becomes an original-image node whose Tag is its full path.
					ThumbnailTreeNode imageNode = new ThumbnailTreeNode(ThumbnailTreeNodeType.OriginalImage, imageName);
					imageNode.Tag = imagePath;
					sameDirNode.AddNode(imageNode);	
				}  
				_thumbnailNavigatorTreeView.EndUpdate();
				if(sameDirNode != null)
				{
					_thumbnailNavigatorTreeView.SelectedNode = sameDirNode;
				}

				// Persists the thumbnail tree after it changes; this runs only when the dialog
				// returned OK.
				SaveThumbnailHistory();
			}
		}

		/// <summary>
		/// Searches the top-level nodes for the first one matching both text and Tag,
		/// case-insensitively, and returns null when none match. Every root node must have a
		/// non-null Tag, because ToString is called on it.
		/// </summary>
		private ThumbnailTreeNode CheckDuplicateForThumbnail(string name, string tag)
		{
			ThumbnailTreeNode targetNode = null;
			foreach(ThumbnailTreeNode node in _thumbnailNavigatorTreeView.Nodes)
			{
				if(string.Compare(node.Text, name, true) == 0 && string.Compare(node.Tag.ToString(), tag, true) == 0)
				{
					targetNode = node;
					break;
				}
			}

			return targetNode;
		}
		
		private void UpdateOpenSelectedImagesCommand(Command cmd)
		{
			// Opening images is always available.
			cmd.Enabled = true;
		}

		/// <summary>
		/// Adds a whole folder as a thumbnail root node, using the old-style folder browser with no
		/// new-folder button, starting at the last visited folder.
		/// </summary>
		private void ExecuteOpenImageFolderCommand(Command cmd)
		{
			string selectedPath = string.Empty;

			using(FolderBrowser folderBrowser = new FolderBrowser())
			{
				folderBrowser.Title = DevAssistantConfigurationSettings.ResourceManager.GetString("FolderBrowser.OpenImageFolder");
				folderBrowser.NewDialogStyle = false;
				folderBrowser.NoNewFolderButton = true;
				folderBrowser.InitialPath = DevAssistantConfigurationSettings.LastVisitedFolder;

				if (folderBrowser.ShowDialog() == DialogResult.OK)
				{
					// The stored folder is updated only when it differs ignoring case.
					if(string.Compare(DevAssistantConfigurationSettings.LastVisitedFolder, folderBrowser.SelectedPath, true) != 0)
					{
						DevAssistantConfigurationSettings.LastVisitedFolder = folderBrowser.SelectedPath;
					}
					selectedPath = folderBrowser.SelectedPath;
				}

			}

			// An empty path means the dialog was cancelled.
			if(selectedPath != string.Empty)
			{
				selectedPath = DirectoryManager.TrimTerminalBackSlash(selectedPath);
				// The text after the last separator becomes the node name, so "C:\Pics" gives
				// "Pics".
				string folderName = selectedPath.Substring(selectedPath.LastIndexOf(DirectoryManager.DirectorySeparatorChar) + 1);
				ThumbnailTreeNode folderNode = CheckDuplicateForThumbnail(folderName, selectedPath);
				// A folder that is already listed is left as is: it is not reloaded, reselected or
				// saved. A new one is loaded, selected and recorded in the history.
				if(folderNode == null)
				{
					folderNode = new ThumbnailTreeNode(ThumbnailTreeNodeType.Folder, folderName);
					folderNode.Tag = selectedPath;
					_thumbnailNavigatorTreeView.Nodes.Add(folderNode);
					LoadImageNode(folderNode);

					_thumbnailNavigatorTreeView.SelectedNode = folderNode;
					SaveThumbnailHistory();
				}
			}
		}
	}
}
