using System;
using System.Data;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Drawing;
using System.Resources;
using System.Xml.Schema;
using System.Xml.XPath;
using System.Collections;
using System.ComponentModel;
using System.Security.Cryptography;
using System.Windows.Forms;

using Calterix.Framework.Common;
using Calterix.Framework.Resources;
using Calterix.Framework.IO;
using Calterix.Framework.WinForms;
using Calterix.DevAssistant.Configuration;
using Calterix.DevAssistant.Components;

namespace Calterix.DevAssistant
{
	public partial class MainForm : Form
	{
		#region Regular Expression Tool File handling Event Handlers ============================================================================

		#region Create 'New Regex library'

		private void ExecuteNewRegexLibraryCommand(Command cmd)
		{
			this._saveFileDialog.Title = DevAssistantConfigurationSettings.ResourceManager.GetString("Message.CreateRegexLibrary");
			this._saveFileDialog.Filter = "Regular Expression Library files (*.regexlib)|*.regexlib";
			this._saveFileDialog.FileName = "MyRegularLibrary";
			this._saveFileDialog.FilterIndex = 0;

			if (this._saveFileDialog.ShowDialog() == DialogResult.OK)
			{
				string libraryPath = this._saveFileDialog.FileName;
				string libraryName = string.Empty;

				try
				{
					// The name is the text between the last directory separator and the last dot.
					// For example, "C:\Libs\MyRegularLibrary.regexlib" gives "MyRegularLibrary".
					// If the path has no dot, the computed length is negative, Substring throws,
					// and the empty catch below leaves the tree unchanged.
					libraryName = libraryPath.Substring(libraryPath.LastIndexOf(DirectoryManager.DirectorySeparatorChar) + 1, libraryPath.LastIndexOf(@".") - libraryPath.LastIndexOf(DirectoryManager.DirectorySeparatorChar) - 1);
					RegexTreeNode regexLibraryNode = new RegexTreeNode(RegexTreeNodeType.Library, libraryName);
					regexLibraryNode.Save(libraryPath);
					// The new library replaces whatever tree was shown. The Tag holds its path for
					// later saves.
					this._regexNavigatorTreeView.Nodes.Clear();
					this._regexNavigatorTreeView.Tag = libraryPath;
					this._regexNavigatorTreeView.Nodes.Add(regexLibraryNode);
					this._regexNavigatorTreeView.SelectedNode = regexLibraryNode;
					// The loaded flag is set so that LoadRegexLibrary does not reload over this
					// new library.
					this._regexLibraryLoaded = true;
					this._regexLibraryNode = regexLibraryNode;

					DevAssistantConfigurationSettings.LastOpenedRegexLibrary = libraryPath;
					// A library whose path is exactly equal to the default library path, compared
					// case-sensitively, becomes read-only. Its definition and description boxes
					// are then disabled. LoadRegexLibrary applies the same rule.
					if (string.Compare(libraryPath, DevAssistantOptionSettings.DefaultRegexLibrary) == 0)
					{
						regexLibraryNode.ReadOnly = true;
						this._regexDefinitionTextBox.Enabled = false;
						this._regexDescriptionTextBox.Enabled = false;
					}
					else
					{
						regexLibraryNode.ReadOnly = false;
						this._regexDefinitionTextBox.Enabled = true;
						this._regexDescriptionTextBox.Enabled = true;
					}
				}
				catch (Exception)
				{
				}
			}
		}//ExecuteNewRegexLibraryCommand

		//=====================================================================================================================

		private void UpdateNewRegexLibraryCommand(Command cmd)
		{
			cmd.Enabled = true;
		}//UpdateNewRegexLibraryCommand

		#endregion

		//=====================================================================================================================

		#region Open Existing Regeex Library

		private void ExecuteOpenRegexLibraryCommand(Command cmd)
		{
			this._selectFileDialog.Title = DevAssistantConfigurationSettings.ResourceManager.GetString("Message.OpenRegexLibrary");
			this._selectFileDialog.Filter = "Regex library files (*.regexlib)|*.regexlib";
			this._selectFileDialog.Multiselect = false;

			if (this._selectFileDialog.ShowDialog() == DialogResult.OK)
			{
				string regexLibraryPath = this._selectFileDialog.FileName;

				//load the Regex library into the Regex navigator
				this._regexLibraryLoaded = false;
				this.LoadRegexLibrary(regexLibraryPath);

				//save the regex library path to the config settings
				DevAssistantConfigurationSettings.LastOpenedRegexLibrary = regexLibraryPath;
			}
		}//ExecuteOpenRegexLibraryCommand

		//=====================================================================================================================

		private void UpdateOpenRegexLibraryCommand(Command cmd)
		{
			cmd.Enabled = true;
		}//UpdateOpenRegexLibraryCommand

		#endregion

		//=====================================================================================================================

		#region Save changes to the Regexlibrary and reflect the change in the file

		private void ExecuteSaveRegexCommand(Command cmd)
		{
			//the regular expression library has been modified
			if (this._RegexModified)
			{
				bool validateSuccess = true;
				bool definitionChangeIsValid = true;

				//only validate a changed regular expression definition
				if (this._selectedRegexNode != null && this._selectedRegexNode.IsRegularExpression && this._selectedRegexNode.RegexDefinition != this._regexDefinitionTextBox.Text.Trim())
				{
					try
					{
						//validate whether the regex definition is valid or not
						new Regex(this._regexDefinitionTextBox.Text.Trim());
					}
					catch (Exception e)
					{
						//the regex definition is not a valid one
						string message = string.Format(DevAssistantConfigurationSettings.ResourceManager.GetString("Message.InvalidRegexDefinitionRC"), "\n\n", e.Message, "\n\n");
						string title = DevAssistantConfigurationSettings.ResourceManager.GetString("Message.Error");
						DialogResult result = MessageBox.Show(this, message, title, MessageBoxButtons.RetryCancel, MessageBoxIcon.Error);

						//user want to retry
						if (result == DialogResult.Retry)
						{
							validateSuccess = false;
						}
						//user want to cancel
						else
						{
							definitionChangeIsValid = false;
						}
					}
				}

				//start to save the regular expression change in node and affect it on the file
				if (validateSuccess)
				{
					//check the selected node is a regular expression node or a regular expression folder node
					if (this._selectedRegexNode.IsRegularExpression)
					{
						//if regular expression definition change is the modification value
						if (definitionChangeIsValid)
						{
							//record the regular expression definition and description to the attribute of the node
							this._selectedRegexNode.RegexDefinition = this._regexDefinitionTextBox.Text.Trim();
							this._selectedRegexNode.RegexDescription = this._regexDescriptionTextBox.Text.Trim();

							// The modified time is stamped only when the new definition and
							// description are actually stored.
							this._selectedRegexNode.ModifiedDateTime = DateTime.Now;
						}
						else
						{
							this._regexDefinitionTextBox.Text = this._selectedRegexNode.RegexDefinition;
							this._regexDescriptionTextBox.Text = this._selectedRegexNode.RegexDescription;
						}
					}

					//empty the text value for another instance
					this._matchResultRichTextBox.Clear();
					this._validationResult1TextBox.Clear();

					//save it to the regex library file
					RegexTreeNode directRegexTreeNode = (RegexTreeNode)this._regexNavigatorTreeView.Nodes[0];
					// The whole tree is always written from the root node to the path kept in the
					// tree view's Tag. Tag is set when a library is created or loaded, so it must
					// be set before any save.
					directRegexTreeNode.Save(this._regexNavigatorTreeView.Tag as string);

					//change the value in the flag
					this._RegexModified = false;
					this._RegexDefinitionModified = false;
					this._RegexDescriptionModified = false;
				}
				else if (!definitionChangeIsValid)
				{
					this._regexDefinitionTextBox.Text = this._selectedRegexNode.RegexDefinition;
					this._regexDescriptionTextBox.Text = this._selectedRegexNode.RegexDescription;
				}

				//update the command status in the framework
				DevAssistantConfigurationSettings.CommandManager.UpdateCommandStatus();
			}
		}//ExecuteSaveRegexCommand

		//=====================================================================================================================

		private void UpdateSaveRegexCommand(Command cmd)
		{
			// _RegexModified only ever becomes true here and is cleared only after a save. So once
			// any edit flag is set, Save stays enabled until the file has been written.
			this._RegexModified = this._RegexModified || this._RegexDefinitionModified || this._RegexDescriptionModified;
			cmd.Enabled = this._RegexModified;
		}//UpdateSaveRegexCommand

		#endregion

		//=====================================================================================================================

		#region Delete one regular expression or folder in the Regex library  [of the Regular Expression Tool]

		private void CreateRegexEditCommands()
		{
			//Create a 'DeleteRegex' cmd, whose execute event handler is "ExecuteDeleteRegexCommand",
			//and 'CommandStatusUpdated' event handler is "UpdateDeleteRegexCommand".
			//And then, add the mainmenu item, toolbar button and context menu item that run the same executing commond to the cmd.Invokers
			DevAssistantConfigurationSettings.CommandManager.Commands.Add(
				new Command("DeleteRegex",
				new Command.CommandExecutionEventHandler(ExecuteDeleteRegexCommand),
				new Command.CommandStatusUpdatedEventHandler(UpdateDeleteRegexCommand))
				);
			DevAssistantConfigurationSettings.CommandManager.Commands["DeleteRegex"].Invokers.Add(
				this._deleteRegexMainMenuItem,
				this._deleteRegexToolBarButton,
				this._DeleteRegexNavigatorCtxMenuItem);

			//Create a 'FindRegex' cmd, whose execute event handler is "ExecuteFindRegexCommand",
			//and 'CommandStatusUpdated' event handler is "UpdateFindRegexCommand".
			//And then, add the mainmenu item and toolbar button that run the same executing commond to the cmd.Invokers
			DevAssistantConfigurationSettings.CommandManager.Commands.Add(
				new Command("FindRegex",
				new Command.CommandExecutionEventHandler(ExecuteFindRegexCommand),
				new Command.CommandStatusUpdatedEventHandler(UpdateFindRegexCommand))
				);
			DevAssistantConfigurationSettings.CommandManager.Commands["FindRegex"].Invokers.Add(
				this._findRegexMainMenuItem,
				this._findRegexToolBarButton);
		}//CreateRegexEditCommands

		//=====================================================================================================================

		private void ExecuteDeleteRegexCommand(Command cmd)
		{
			string message = string.Empty;
			string title = string.Empty;
			DialogResult result = DialogResult.None;

			//the regular expression library is a readonly one
			if (this._regexLibraryNode != null && this._regexLibraryNode.ReadOnly)
			{
				if (this._selectedRegexNode.IsFolder)
				{
					message = DevAssistantConfigurationSettings.ResourceManager.GetString("Message.NoDeleteRegexFolderInDemoLib");
				}
				else
				{
					message = DevAssistantConfigurationSettings.ResourceManager.GetString("Message.NoDeleteRegexrInDemoLib");
				}

				title = DevAssistantConfigurationSettings.ResourceManager.GetString("Message.Error");
				MessageBox.Show(this, message, title, MessageBoxButtons.OK, MessageBoxIcon.Error);

				return;
			}

			//has one regular expression node or one regular expression folder node selected
			if (this._selectedRegexNode != null)
			{
				if (this._selectedRegexNode.IsFolder)
				{
					message = DevAssistantConfigurationSettings.ResourceManager.GetString("Message.DeleteRegexFolder");
				}
				else
				{
					message = DevAssistantConfigurationSettings.ResourceManager.GetString("Message.DeleteRegexInstance");
				}
				title = DevAssistantConfigurationSettings.ResourceManager.GetString("Message.Confirm");
				result = MessageBox.Show(this, message, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

				//affirm the deletion of the selected node
				if (result == DialogResult.Yes)
				{
					//real remove the selected node
					this._selectedRegexNode.Remove();

					// Deletion only changes the tree in memory. The file is rewritten on the next
					// save, which this flag enables.
					this._RegexModified = true;
				}

				//update the command status in the framework
				DevAssistantConfigurationSettings.CommandManager.UpdateCommandStatus();
			}
		}//ExecuteDeleteRegexCommand

		//=====================================================================================================================

		private void UpdateDeleteRegexCommand(Command cmd)
		{
			// The library root can never be deleted, only folders and expressions.
			cmd.Enabled = this._selectedRegexNode != null && !this._selectedRegexNode.IsLibrary;
		}//UpdateDeleteRegexCommand

		#endregion

		//=====================================================================================================================

		#region Find text patterns in the Regex library dialog

		private void ExecuteFindRegexCommand(Command cmd)
		{
			this._searchStart = 0;
			this._matchCount = 0;

			//push all of the regex nodes of the Regular Expression Tool into the ArrayList
			this._regexNodeList.Clear();
			// The search list is flattened once, when the dialog opens. A non-expression root adds
			// all its descendant expressions, and an expression root is added itself. Nodes added
			// or deleted later are not seen until the dialog is opened again.
			foreach (RegexTreeNode root in this._regexNavigatorTreeView.Nodes)
			{
				if (!root.IsRegularExpression)
				{
					this._regexNodeList.AddRange(root.AllChildrenExpressions);
				}
				else
				{
					this._regexNodeList.Add(root);
				}
			}

			//reset the end point when retrieved all of the regex nodes
			this._searchEndIndex = this._regexNodeList.Count - 1;

			// create a modeless Find dialog for the main window
			Button findNextButton = new Button();
			Label findWhatLabel = new Label();
			TextBox findWhatTextBox = new TextBox();
			Button cancelButton = new Button();
			CheckBox matchCaseCheckBox = new CheckBox();
			CheckBox wholeWordCheckBox = new CheckBox();
			GroupBox serachOptionsGroupBox = new GroupBox();

			// initialize the controls' attributes and Click' event handler
			cancelButton.Location = new System.Drawing.Point(393, 45);
			cancelButton.Name = "_cancelButton";
			cancelButton.Size = new System.Drawing.Size(131, 28);
			cancelButton.TabIndex = 2;
			cancelButton.Tag = "Cancel";
			cancelButton.Text = DevAssistantConfigurationSettings.ResourceManager.GetString("Button.Cancel");
			cancelButton.Click += new EventHandler(_cancelButton_Click_Regex);
			findWhatLabel.Location = new System.Drawing.Point(14, 11);
			findWhatLabel.Name = "_findWhatLabel";
			findWhatLabel.Size = new System.Drawing.Size(125, 22);
			findWhatLabel.TabIndex = 6;
			findWhatLabel.Text = DevAssistantConfigurationSettings.ResourceManager.GetString("Label.LookFor");
			findWhatTextBox.Location = new System.Drawing.Point(145, 8);
			findWhatTextBox.Name = "_findWhatTextBox";
			findWhatTextBox.Size = new System.Drawing.Size(240, 25);
			findWhatTextBox.TabIndex = 0;
			findWhatTextBox.Text = "";
			// The text box keeps a reference to the Find Next button in its Tag, so the Enter key
			// handler can click it without searching the form.
			findWhatTextBox.Tag = findNextButton;
			findWhatTextBox.TextChanged += new EventHandler(_findWhatTextBox_Change_Regex);
			findWhatTextBox.KeyDown += new KeyEventHandler(_findWhatTextBox_KeyDown_Regex);
			findNextButton.Location = new System.Drawing.Point(393, 8);
			findNextButton.Name = "_findNextButton";
			findNextButton.Size = new System.Drawing.Size(131, 28);
			findNextButton.TabIndex = 1;
			findNextButton.Tag = "FindNext";
			findNextButton.Text = DevAssistantConfigurationSettings.ResourceManager.GetString("Button.FindNext");
			findNextButton.Click += new EventHandler(_findNextButton_Click_Regex);
			matchCaseCheckBox.Location = new System.Drawing.Point(8, 19);
			matchCaseCheckBox.Name = "_matchCaseCheckBox";
			matchCaseCheckBox.Size = new System.Drawing.Size(168, 24);
			matchCaseCheckBox.TabIndex = 4;
			matchCaseCheckBox.Text = DevAssistantConfigurationSettings.ResourceManager.GetString("CheckBox.MatchCase");
			matchCaseCheckBox.CheckedChanged += new EventHandler(_matchCaseCheckBox_Click_Regex);
			wholeWordCheckBox.Location = new System.Drawing.Point(8, 42);
			wholeWordCheckBox.Name = "_wholeWordCheckBox";
			wholeWordCheckBox.Size = new System.Drawing.Size(216, 24);
			wholeWordCheckBox.TabIndex = 5;
			wholeWordCheckBox.Text = DevAssistantConfigurationSettings.ResourceManager.GetString("CheckBox.MatchWholeWord");
			wholeWordCheckBox.CheckedChanged += new EventHandler(_wholeWordCheckBox_Click_Regex);
			serachOptionsGroupBox.Controls.Add(matchCaseCheckBox);
			serachOptionsGroupBox.Controls.Add(wholeWordCheckBox);
			serachOptionsGroupBox.Location = new System.Drawing.Point(14, 42);
			serachOptionsGroupBox.Name = "_serachOptionsGroupBox";
			serachOptionsGroupBox.Size = new System.Drawing.Size(369, 72);
			serachOptionsGroupBox.TabIndex = 3;
			serachOptionsGroupBox.TabStop = false;
			serachOptionsGroupBox.Text = DevAssistantConfigurationSettings.ResourceManager.GetString("GroupBox.SearchOptions");

			//create the Form
			Form findWhatDialog = new Form();
			findWhatDialog.AutoScaleBaseSize = new System.Drawing.Size(8, 18);
			findWhatDialog.ClientSize = new System.Drawing.Size(540, 130);
			findWhatDialog.Text = DevAssistantConfigurationSettings.ResourceManager.GetString("FormTitle.FindDialog");
			findWhatDialog.MaximizeBox = false;
			findWhatDialog.MinimizeBox = false;
			findWhatDialog.FormBorderStyle = FormBorderStyle.FixedDialog;

			//diable the 'FindNext' by default
			if (findWhatTextBox.Text.Trim().Length == 0)
			{
				findNextButton.Enabled = false;
			}

			//add the controls into the found dialog
			findWhatDialog.Controls.AddRange(new Control[] {serachOptionsGroupBox,
															   findNextButton,
															   findWhatTextBox,
															   findWhatLabel,
															   cancelButton });

			// create a modeless Find dialog for the main window
			findWhatDialog.ShowInTaskbar = false;
			findWhatDialog.TopMost = false;
			findWhatDialog.Owner = this;
			// Show, not ShowDialog, keeps the dialog modeless, and setting Owner keeps it above
			// the main window. The dialog's controls talk back to this form only through the
			// _Regex handlers.
			findWhatDialog.Show();
		}//ExecuteFindRegexCommand

		//=====================================================================================================================

		#region Find text patterns in the Regex library process event handlers

		//look for text in the Regex library
		private int FindNextInRegexLibrary(string findWhat, int searchStart, RichTextBoxFinds searchOption)
		{
			int currRegexNodeIndex = searchStart;
			bool foundIt = false;
			int retIndex = -1;
			RegexTreeNode currRegexNode = null;
			Regex currRegex = null;

			RegexOptions regexOption = RegexOptions.Compiled;
			// The search text is escaped, so it matches literally and not as a pattern.
			findWhat = Regex.Escape(findWhat);
			if ((searchOption & RichTextBoxFinds.WholeWord) == RichTextBoxFinds.WholeWord)
			{
				//Regular expression for finding pattern with starting with a space or starting with a no-word character,
				//ending with a space or ending with a no-word character

				findWhat = @"(^|\W+)" + findWhat + @"(\W+|$)";
			}
			if ((searchOption & RichTextBoxFinds.MatchCase) != RichTextBoxFinds.MatchCase)
			{
				regexOption |= RegexOptions.IgnoreCase;
			}
			// The pattern is built again on every Find Next, so a change to the options or the
			// text takes effect on the next click.
			currRegex = new Regex(findWhat, regexOption);

			//search for the pattern from the searchStart value to the end of the Regex library or the foundIt is equal to true
			do
			{
				currRegexNode = this._regexNodeList[currRegexNodeIndex] as RegexTreeNode;
				Match stringMatch = currRegex.Match(currRegexNode.Text);
				foundIt = stringMatch.Success;

				if (!foundIt)//if the Regex node name doen't match, we should try to find it in the Regex description context
				{
					stringMatch = currRegex.Match(currRegexNode.RegexDescription ?? string.Empty);
					foundIt = stringMatch.Success;
				}

				if (foundIt)
				{
					retIndex = currRegexNodeIndex;
				}

				currRegexNodeIndex++;
			}
			while (currRegexNodeIndex > 0 && currRegexNodeIndex < this._regexNodeList.Count && !foundIt);

			return retIndex;
		}//FindNextInRegexLibrary

		//=====================================================================================================================

		//handle the event that the user click the 'Find Next' button of the format search dialog
		private void _findNextButton_Click_Regex(object sender, System.EventArgs eArgs)
		{
			//set default value and find the pattern
			int searchStart = this._searchStart;
			int findNextResult = -1;

			// A search runs only while the start index lies inside the node list and the text box
			// is not empty. Once _searchStart passes _searchEndIndex, every click reports that the
			// search has finished.
			if (this._searchStart >= 0 && this._findWhat.Length > 0 && this._searchEndIndex >= this._searchStart)
			{
				findNextResult = this.FindNextInRegexLibrary(this._findWhat, searchStart, this._searchOpton);
			}

			// _matchCount decides which closing message appears: "no match" when nothing was ever
			// found since the last reset, otherwise "finished searching".
			if (findNextResult >= 0)//find the pattern,
			{
				//add the 'matchCount' to tell what number it is,
				//reset the searchStart, and
				//select the regex node of the Expression Repository or Regex library that satisfy the finding
				this._matchCount++;
				// The next search resumes just after the matched node, so repeated clicks walk
				// forward through the list.
				this._searchStart = findNextResult + 1;
				this._regexNavigatorTreeView.SelectedNode = this._regexNodeList[findNextResult] as RegexTreeNode;
				this._searchStart = findNextResult + 1;
			}
			else//no pattern is found
			{
				//give the 'search finish' tip first
				//if the 'matchCount' is 0, that means there is no matched found, inform the user
				string message = string.Empty;
				if (this._matchCount == 0)
				{
					message = DevAssistantConfigurationSettings.ResourceManager.GetString("Message.NoMatchFoundInRegexLibrary");
				}
				else
				{
					message = DevAssistantConfigurationSettings.ResourceManager.GetString("Message.FinishSearchingInRegexLibrary");
				}
				string title = DevAssistantConfigurationSettings.ResourceManager.GetString("Message.Information");
				MessageBox.Show(this, message, title, MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}//findNextButton_Click

		//=====================================================================================================================

		//handle the event that the user click the 'Cancel' button of the format search dialog
		private void _cancelButton_Click_Regex(object sender, System.EventArgs eArgs)
		{
			((Form)((Control)sender).Parent).Close();
		}//cancelButton_Click

		//=====================================================================================================================

		//handle the event that the user click the 'Match Case' checkbox of the format search dialog
		private void _matchCaseCheckBox_Click_Regex(object sender, System.EventArgs eArgs)
		{
			// Changing a search option restarts the search from the first node and clears the
			// match count, so results from the old options are not continued.
			this._searchStart = 0;
			this._matchCount = 0;
			this._searchEndIndex = this._regexNodeList.Count - 1;

			//make the _resourceDetailView get rid of the focus and show something different
			this._resourceDetailListView.SelectedItems.Clear();

			if (((CheckBox)sender).Checked)
			{
				this._searchOpton |= RichTextBoxFinds.MatchCase;
			}
			else
			{
				this._searchOpton &= ~RichTextBoxFinds.MatchCase;
			}
		}//matchCaseCheckBox_Click

		//=====================================================================================================================

		//handle the event that the user click the 'Match Whole Word' checkbox of the format search dialog
		private void _wholeWordCheckBox_Click_Regex(object sender, System.EventArgs eArgs)
		{
			this._searchStart = 0;
			this._matchCount = 0;
			this._searchEndIndex = this._regexNodeList.Count - 1;

			//make the _resourceDetailView get rid of the focus and show something different
			this._resourceDetailListView.SelectedItems.Clear();

			if (((CheckBox)sender).Checked)
			{
				this._searchOpton |= RichTextBoxFinds.WholeWord;
			}
			else
			{
				this._searchOpton &= ~RichTextBoxFinds.WholeWord;
			}
		}//wholeWordCheckBox_Click

		//=====================================================================================================================

		//handle the event that there is change when editting the TextBox item in the format search dialog
		private void _findWhatTextBox_Change_Regex(object sender, System.EventArgs eArgs)
		{
			// Editing the search text also restarts from the first node. Every button except the
			// one tagged "Cancel" is enabled only while the text is not empty.
			this._searchStart = 0;
			this._matchCount = 0;
			this._searchEndIndex = this._regexNodeList.Count - 1;
			this._findWhat = ((TextBox)sender).Text;

			Form f = (Form)((Control)sender).Parent;
			for (int ctlIndex = 0; ctlIndex < f.Controls.Count; ctlIndex++)
			{
				// Buttons are told apart by their Tag string. This is why both dialog buttons get
				// a Tag, and why the Cancel check compares against "Cancel".
				if (f.Controls[ctlIndex] is Button && f.Controls[ctlIndex].Tag.ToString() != "Cancel")
				{
					f.Controls[ctlIndex].Enabled = ((TextBox)sender).Text.Length > 0;
				}
			}
			f = null;
		}//findWhatTextBox_Change

		//=====================================================================================================================

		//handle the keyboard event - enter - that trigger the execution the click event of the 'findNext' button
		private void _findWhatTextBox_KeyDown_Regex(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				((Button)((TextBox)sender).Tag).PerformClick();
				((Button)((TextBox)sender).Tag).Select();
				// Marking the key as handled keeps the Enter press from going on to the text box.
				e.Handled = true;
			}
		}//findWhatTextBox_KeyDown

		#endregion

		//=====================================================================================================================

		private void UpdateFindRegexCommand(Command cmd)
		{
			cmd.Enabled = this._regexNavigatorTreeView.Nodes.Count > 0;
		}//UpdateFindRegexCommand

		#endregion

		#endregion

		//=====================================================================================================================

		//==========================================================================================================================================

		#region Connect all of the components of the Regular Expression Tool into a whole thing

		#region Populate the Image List of the Regular Expression Tool and its Regex library navigator

		private void PopulateRegexNavigatorImgeList()
		{
			//Library image
			this._regexNavigatorImageList.Images.Add((Image)DevAssistantConfigurationSettings.ResourceManager.GetObject("Image.Library"));
			//Folder(unselected) image
			this._regexNavigatorImageList.Images.Add((Image)DevAssistantConfigurationSettings.ResourceManager.GetObject("Image.FolderUnselected"));
			//Folder(selected) image
			this._regexNavigatorImageList.Images.Add((Image)DevAssistantConfigurationSettings.ResourceManager.GetObject("Image.FolderSelected"));
			//RegexTreeNode (Regular expression) image
			this._regexNavigatorImageList.Images.Add((Image)DevAssistantConfigurationSettings.ResourceManager.GetObject("Icon.RegExpChecker"));
		}//PopulateImgeList

		//==========================================================================================================================================

		private void PopulateRegexCheckerImgeList()
		{
			//new regular expression
			this._regexCheckerImageList.Images.Add((Image)DevAssistantConfigurationSettings.ResourceManager.GetObject("Image.NewRegex"));
			//new regular expression folder
			this._regexCheckerImageList.Images.Add((Image)DevAssistantConfigurationSettings.ResourceManager.GetObject("Image.NewFolder"));
			//new regular expression library
			this._regexCheckerImageList.Images.Add((Image)DevAssistantConfigurationSettings.ResourceManager.GetObject("Image.NewLibrary"));
			//Open a regular expression library
			this._regexCheckerImageList.Images.Add((Image)DevAssistantConfigurationSettings.ResourceManager.GetObject("Image.Open"));
			//save the regular expression library
			this._regexCheckerImageList.Images.Add((Image)DevAssistantConfigurationSettings.ResourceManager.GetObject("Image.Save"));
			//exit the whole program
			this._regexCheckerImageList.Images.Add((Image)DevAssistantConfigurationSettings.ResourceManager.GetObject("Image.Exit"));
			//delete a selected library, folder or regular expression instance
			this._regexCheckerImageList.Images.Add((Image)DevAssistantConfigurationSettings.ResourceManager.GetObject("Image.Delete"));
			//find the instances that math the searching condition
			this._regexCheckerImageList.Images.Add((Image)DevAssistantConfigurationSettings.ResourceManager.GetObject("Image.Find"));
			//key image
			this._regexCheckerImageList.Images.Add((Image)DevAssistantConfigurationSettings.ResourceManager.GetObject("Image.Key"));
			//program configuration and options settings
			this._regexCheckerImageList.Images.Add((Image)DevAssistantConfigurationSettings.ResourceManager.GetObject("Image.OptionSettings"));
			//help content of the program
			this._regexCheckerImageList.Images.Add((Image)DevAssistantConfigurationSettings.ResourceManager.GetObject("Image.Help"));
			//online support
			this._regexCheckerImageList.Images.Add((Image)DevAssistantConfigurationSettings.ResourceManager.GetObject("Image.OnlineSupport"));
			//about the application
			this._regexCheckerImageList.Images.Add((Image)DevAssistantConfigurationSettings.ResourceManager.GetObject("Icon.Application"));
		}//PopulateImgeList

		//==========================================================================================================================================

		#region Load the Regex library from the Regex library resource into the Regular Expression Tool's Regex library navigator

		//load the resource data from the RegexTreeNode following by its child nodes
		private void LoadRegexLibrary(string regexLibraryPath)
		{
			if (!_regexLibraryLoaded)
			{
				this._regexNavigatorTreeView.Nodes.Clear();
				// If the file is missing, the tree stays empty but the flag and the Tag are still
				// set. A later save then targets this path.
				this._regexNavigatorTreeView.Tag = regexLibraryPath;
				if (FileManager.Exists(regexLibraryPath))
				{
					//create the Regular Expression Library node
					RegexTreeNode regexLibraryNode = RegexTreeNode.LoadRegexLibrary(regexLibraryPath);
					this._regexNavigatorTreeView.Nodes.Add(regexLibraryNode);
					this._regexNavigatorTreeView.SelectedNode = regexLibraryNode;

					// This is the same case-sensitive default-library check used when a library is
					// created.
					if (string.Compare(regexLibraryPath, DevAssistantOptionSettings.DefaultRegexLibrary) == 0)
					{
						regexLibraryNode.ReadOnly = true;
						this._regexDefinitionTextBox.Enabled = false;
						this._regexDescriptionTextBox.Enabled = false;
					}
					else
					{
						regexLibraryNode.ReadOnly = false;
						this._regexDefinitionTextBox.Enabled = true;
						this._regexDescriptionTextBox.Enabled = true;
					}

					this._regexLibraryNode = regexLibraryNode;
				}
				this._regexLibraryLoaded = true;
			}
		}//LoadRegexLibrary

		#endregion

		#region Process the Selection change event in the Regort Library navigator TreeView

		//process the regular expression text and description into the regular expression side
		private void _regexNavigatorTreeView_AfterSelect(object sender, TreeViewEventArgs e)
		{
			this._selectedRegexNode = this._regexNavigatorTreeView.SelectedNode as RegexTreeNode;
			this._regexDetailPanel.Visible = false;

			//if the selected node is a regular expression one, then load the 'RegexDefinition' and 'RegexDescription'
			//into the TextBox in regular expression panel. Then Make the text boxes visible
			if (this._selectedRegexNode.IsRegularExpression)
			{
				//current note is a regular expression node, deal the regular expression related action in the TreeView
				this._regexDetailPanel.Visible = true;
				this._regexDefinitionTextBox.Text = this._selectedRegexNode.RegexDefinition;
				this._regexDescriptionTextBox.Text = this._selectedRegexNode.RegexDescription;

				// Status text is the expression name for expressions and folders, and the full
				// library path for the root.
				this.Invoke(this._statusChangedHandler, new object[] { this._selectedRegexNode,
                                               new StatusChangedEventArgs(this._selectedRegexNode.Text) });
			}
			else
			{
				//expand the node
				if (!this._regexNodeIsToCollapse)
				{
					if (!this._selectedRegexNode.IsExpanded)
					{
						this._selectedRegexNode.Expand();
					}
				}

				//show the root node name
				if (this._selectedRegexNode.IsLibrary)
				{
					this.Invoke(this._statusChangedHandler, new object[] { this._selectedRegexNode,
                                                   new StatusChangedEventArgs(this._regexNavigatorTreeView.Tag.ToString()) });
				}
				else
				{
					this.Invoke(this._statusChangedHandler, new object[] { this._selectedRegexNode,
                                                   new StatusChangedEventArgs(this._selectedRegexNode.Text) });
				}
			}

			//update the command status in the framework
			DevAssistantConfigurationSettings.CommandManager.UpdateCommandStatus();
		}//_regexNavigatorTreeView_AfterSelect

		#endregion

		#region Process the MouseUp event that [right] click event in the Regort Library navigator TreeView

		//select the node under the mouse and show the navigator context menu on a right click
		private void _regexNavigatorTreeView_MouseUp(object sender, MouseEventArgs e)
		{
			Point mousePosition = new Point(e.X, e.Y);
			this._regexNavigatorTreeView.PointToClient(mousePosition);
			RegexTreeNode regexNode = this._regexNavigatorTreeView.GetNodeAt(mousePosition) as RegexTreeNode;

			if (e.Button == MouseButtons.Right)
			{
				if (regexNode != null)
				{
					this._regexNavigatorTreeView.SelectedNode = regexNode;
					this._selectedRegexNode = regexNode;
				}

				// The context menu is attached only while it is shown and detached afterwards, so
				// it appears only for right clicks that pass through here.
				this._regexNavigatorTreeView.ContextMenu = this._regexNavigatorContextMenu;
				this._regexNavigatorTreeView.ContextMenu.Show(this._regexNavigatorTreeView, mousePosition);
				this._regexNavigatorTreeView.ContextMenu = null;
			}
		}//_regexNavigatorTreeView_MouseUp

		#endregion

		#region Test the Regular Expression definition in the Regular Expression panel when the two 'Test' buttons are clicked

		private void _regexTrueOrFalseTestButton_Click(object sender, System.EventArgs e)
		{
			// Pending edits are saved first so the test uses the stored definition. If validation
			// is retried or cancelled, the stored definition, not the text box, is what gets
			// tested.
			this.ExecuteSaveRegexCommand(null);

			Match m = Regex.Match(this._toBeValdatedExpressionTextBox.Text.Trim(), this._selectedRegexNode.RegexDefinition, RegexOptions.Compiled);
			// A match counts as true only when the first match found covers the whole trimmed
			// input. For example, pattern "\d+" on "12a" matches "12", which differs from "12a",
			// so the result is False.
			this._validationResult1TextBox.Text = (m.Value == this._toBeValdatedExpressionTextBox.Text.Trim()).ToString();
		}//_successValidateButton_Click

		private void _toBeValdatedExpressionTextBox_TextChanged(object sender, System.EventArgs e)
		{
			this._validationResult1TextBox.Text = "";

			// if there is no text to be validated, disable the two test buttons,
			// otherwise, enable the test buttons
			if (this._toBeValdatedExpressionTextBox.Text.Trim().Length == 0)
			{
				this._regexTrueOrFalseTestButton.Enabled = false;
				this._clearExpessionButton.Enabled = false;
			}
			else
			{
				this._regexTrueOrFalseTestButton.Enabled = true;
				this._clearExpessionButton.Enabled = true;
			}
		}//_toBeValdatedExpressionTextBox_TextChanged

		private void _clearExpessionButton_Click(object sender, System.EventArgs e)
		{
			this._toBeValdatedExpressionTextBox.Text = string.Empty;
			this._toBeValdatedExpressionTextBox.Select();
		}//_clearExpessionButton_Click

		#endregion

		#region Search the target text for matches of the selected regular expression

		private void _clearExpessionButton2_Click(object sender, System.EventArgs e)
		{
			this._TargetRichTextBox.Text = string.Empty;
		}//_clearExpessionButton2_Click

		private void _searchButton_Click(object sender, System.EventArgs e)
		{
			//save the pending changes of the regular expression first
			this.ExecuteSaveRegexCommand(null);

			this._matchResultRichTextBox.Clear();

			//split textbox to arrays by return
			string[] mcArr = this._TargetRichTextBox.Text.Split(new char[] { '\n' });
			bool found = false;

			//search for matched string
			for (int i = 0; i < mcArr.Length; i++)
			{
				// Each line is matched on its own, so a pattern cannot match across a line break.
				// The column shown is the zero-based Match.Index within that line. With CRLF text,
				// each piece keeps its trailing '\r', and a pattern can see it.
				MatchCollection m = Regex.Matches(mcArr[i], this._selectedRegexNode.RegexDefinition, RegexOptions.Compiled);
				foreach (Match mInstance in m)
				{
					//found matched string
					if (!found)
					{
						found = true;
					}

					//start a new line if a match has already been found
					if (this._matchResultRichTextBox.Text.Length > 0)
					{
						this._matchResultRichTextBox.AppendText(Environment.NewLine);
					}

					//display the matched string
					this._matchResultRichTextBox.AppendText(
						string.Format("Found '{0}' at: line {1}, column {2}."
						, mInstance.Value
						, (i + 1).ToString()
						, mInstance.Index.ToString()));
				}
			}

			//matched string is not found
			if (!found)
			{
				this._matchResultRichTextBox.AppendText("Sorry, there is no match string found.");
			}
		}//_searchButton_Click

		#endregion

		#endregion

		#endregion
	}
}
