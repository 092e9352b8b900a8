/*
 * Modal dialog that saves a copy of an existing article under a folder and name the user picks. On
 * load it fills its own tree with clones of the owner's opened libraries. The Save handler maps
 * the chosen folder back to the matching node in the owner's navigator tree, settles any same-name
 * clash and runs a trial-licence count check. It then clones the source node with a new Guid and
 * hands it to the owner's article editor to write. The owner must be a MainForm, because loading
 * and saving both cast Owner to it, and the name validators gate both the save and every change of
 * folder selection.
 */
using System;
using System.IO;
using System.Resources;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Calterix.NetNotes
{
	public class SaveAsNewArticleDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button _cancelButton;
		private System.Windows.Forms.Button _saveButton;
		private System.Windows.Forms.Label _libraryLabel;
		private System.Windows.Forms.Label _articleNameLabel;
		private System.Windows.Forms.TextBox _articleNameTextBox;
		private Calterix.Framework.WinForms.RequiredFieldValidator _articleNameRequiredFieldValidator;
		private Calterix.Framework.WinForms.RegularExpressionValidator _articleNameRegularExpressionValidator;
		private Calterix.NetNotes.Components.NavigatorTreeNode _parentNode = null;
		/// <summary>
		/// Only its drop-down tree is used, to bracket child loading in BeforeExpand with
		/// BeginUpdate and EndUpdate.
		/// </summary>
		private Calterix.Framework.WinForms.TreeComboBox _libraryTreeComboBox;
		/// <summary>
		/// Holds only clones of the owner's library nodes, so expanding or selecting here does not
		/// move the main navigator; the chosen node is matched back to the real tree by path when
		/// saving.
		/// </summary>
		private System.Windows.Forms.TreeView _libraryTreeView;
		/// <summary>
		/// True only between BeforeCollapse and AfterCollapse, so a selection change caused by
		/// collapsing a branch does not trigger the auto-expand in AfterSelect.
		/// </summary>
		private bool _nodeCollapsed = false;

		/// <summary>
		/// The article being copied: its Text seeds the name box, its Parent is compared in the
		/// same-name check and it is cloned for the new node. It must not be null, as the
		/// constructor reads its Text at once.
		/// </summary>
		private Calterix.NetNotes.Components.NavigatorTreeNode _node = null;
		private System.ComponentModel.IContainer components = null;

		// ==========================================

		public SaveAsNewArticleDialog(Calterix.NetNotes.Components.NavigatorTreeNode node)
		{
			InitializeComponent();

			// Runs after InitializeComponent so this single-name pattern replaces the full-path
			// pattern the designer assigns; ApplyCulture and ChangeSize likewise overwrite the
			// designer's texts and button sizes.
			PopulateRegularExpression();
			_node = node;
			_articleNameTextBox.Text = _node.Text;

			ApplyCulture();
			ChangeSize();
		}

		// ==========================================

		private void PopulateRegularExpression()
		{
			// Accepts one name segment: the first and last characters may not be \ / : * ? " | <
			// >, a dot or a space, and middle characters may be anything except those first nine.
			// So "My notes.v2" and "a" pass, while an empty string, ".draft", "draft " and "a/b"
			// fail.
			_articleNameRegularExpressionValidator.ValidationExpression = @"^[^\\/:\*\?\u0022\|<>\. ](([^\\/:\*\?\u0022\|<>\. ])|([^\\/:\*\?\u0022\|<>]*[^\\/:\*\?\u0022\|<>\. ]))?$";
		}

		// ==========================================

		private void ChangeSize()
		{
			// Only the sizes come from settings; the button locations stay as InitializeComponent
			// set them.
			_saveButton.Height = Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.ButtonHeight;
			_saveButton.Width = Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.ButtonWidth1;
			_cancelButton.Height = Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.ButtonHeight;
			_cancelButton.Width = Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.ButtonWidth1;
		}

		// ==========================================

		private void ApplyCulture()
		{
			this.Text = Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.ResourceManager.GetString("FormTitle.SaveAs");

			_libraryLabel.Text = Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.ResourceManager.GetString("Label.FolderSaveAs");
			_articleNameLabel.Text = Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.ResourceManager.GetString("Label.ArticleNameColon");

			_articleNameRequiredFieldValidator.ErrorMessage = Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.ResourceManager.GetString("Message.ArticleNameRequired");
			// The InvalidContentName template gets the ArticleNameInvalid text as its first
			// argument and a line break for each of the next three.
			_articleNameRegularExpressionValidator.ErrorMessage = string.Format(Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.ResourceManager.GetString("Message.InvalidContentName"),
				Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.ResourceManager.GetString("Message.ArticleNameInvalid"), "\n", "\n", "\n");

			_saveButton.Text = Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.ResourceManager.GetString("Button.Save");
			_cancelButton.Text = Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.ResourceManager.GetString("Button.Cancel");
		}

		// ==========================================

		#region Windows Form Designer generated code

		// ==========================================

		protected override void Dispose(bool disposing)
		{
			// components holds only designer-created components such as icons or timers; child
			// controls are disposed through base.Dispose.
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		// ==========================================

		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SaveAsNewArticleDialog));
			this._libraryLabel = new System.Windows.Forms.Label();
			this._articleNameLabel = new System.Windows.Forms.Label();
			this._articleNameTextBox = new System.Windows.Forms.TextBox();
			this._saveButton = new System.Windows.Forms.Button();
			this._cancelButton = new System.Windows.Forms.Button();
			this._articleNameRequiredFieldValidator = new Calterix.Framework.WinForms.RequiredFieldValidator();
			this._articleNameRegularExpressionValidator = new Calterix.Framework.WinForms.RegularExpressionValidator();
			this._libraryTreeComboBox = new Calterix.Framework.WinForms.TreeComboBox();
			this._libraryTreeView = new System.Windows.Forms.TreeView();
			((System.ComponentModel.ISupportInitialize)(this._articleNameRequiredFieldValidator)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._articleNameRegularExpressionValidator)).BeginInit();
			this.SuspendLayout();
			// 
			// _libraryLabel
			// 
			this._libraryLabel.Location = new System.Drawing.Point(14, 11);
			this._libraryLabel.Name = "_libraryLabel";
			this._libraryLabel.Size = new System.Drawing.Size(331, 21);
			this._libraryLabel.TabIndex = 6;
			this._libraryLabel.Text = "Where to save the article:";
			// 
			// _articleNameLabel
			// 
			this._articleNameLabel.Location = new System.Drawing.Point(14, 154);
			this._articleNameLabel.Name = "_articleNameLabel";
			this._articleNameLabel.Size = new System.Drawing.Size(211, 21);
			this._articleNameLabel.TabIndex = 9;
			this._articleNameLabel.Text = "Article name:";
			// 
			// _articleNameTextBox
			// 
			this._articleNameTextBox.Location = new System.Drawing.Point(14, 178);
			this._articleNameTextBox.Name = "_articleNameTextBox";
			this._articleNameTextBox.Size = new System.Drawing.Size(465, 20);
			this._articleNameTextBox.TabIndex = 10;
			this._articleNameTextBox.Text = "";
			this._articleNameTextBox.KeyDown += new KeyEventHandler(_articleNameTextBox_KeyDown);
			this._articleNameTextBox.TextChanged += new System.EventHandler(this._articleNameTextBox_TextChanged);
			this._articleNameTextBox.DoubleClick += new EventHandler(_articleNameTextBox_DoubleClick);
			// 
			// _saveButton
			// 
			this._saveButton.Location = new System.Drawing.Point(252, 226);
			this._saveButton.Name = "_saveButton";
			this._saveButton.Size = new System.Drawing.Size(110, 28);
			this._saveButton.TabIndex = 11;
			this._saveButton.Text = "Save";
			this._saveButton.Click += new System.EventHandler(this._saveButton_Click);
			// 
			// _cancelButton
			// 
			this._cancelButton.CausesValidation = false;
			this._cancelButton.Location = new System.Drawing.Point(370, 226);
			this._cancelButton.Name = "_cancelButton";
			this._cancelButton.Size = new System.Drawing.Size(110, 28);
			this._cancelButton.TabIndex = 12;
			this._cancelButton.Text = "Cancel";
			this._cancelButton.Click += new System.EventHandler(this._cancelButton_Click);
			// 
			// _articleNameRequiredFieldValidator
			// 
			this._articleNameRequiredFieldValidator.ControlToValidate = this._articleNameTextBox;
			this._articleNameRequiredFieldValidator.ErrorMessage = "The article name is required";
			this._articleNameRequiredFieldValidator.Icon = ((System.Drawing.Icon)(resources.GetObject("_articleNameRequiredFieldValidator.Icon")));
			// 
			// _articleNameRegularExpressionValidator
			// 
			this._articleNameRegularExpressionValidator.ControlToValidate = this._articleNameTextBox;
			this._articleNameRegularExpressionValidator.ErrorMessage = "The article name is not an invalid directory name, it maybe contains invalid char" +
				"actor(s), such as /:?*|<> .";
			this._articleNameRegularExpressionValidator.Icon = ((System.Drawing.Icon)(resources.GetObject("_articleNameRegularExpressionValidator.Icon")));
			this._articleNameRegularExpressionValidator.ValidationExpression = "^(([a-zA-Z]:|\\\\)\\\\)?(((\\.)|(\\.\\.)|([^\\\\/:\\*\\?\\u0022\\|<>\\. ](([^\\\\/:\\*\\?\\u0022" +
				"\\|<>\\. ])|([^\\\\/:\\*\\?\\u0022\\|<>]*[^\\\\/:\\*\\?\\u0022\\|<>\\. ]))?))\\\\)*[^\\\\" +
				"/:\\*\\?\\u0022\\|<>\\. ](([^\\\\/:\\*\\?\\u0022\\|<>\\. ])|([^\\\\/:\\*\\?\\u0022\\|<>]*[" +
				"^\\\\/:\\*\\?\\u0022\\|<>\\. ]))?$";
			// 
			// _libraryTreeComboBox
			// 
			this._libraryTreeComboBox.Location = new System.Drawing.Point(161, 74);
			this._libraryTreeComboBox.Name = "_libraryTreeComboBox";
			this._libraryTreeComboBox.ReadOnly = true;
			this._libraryTreeComboBox.Size = new System.Drawing.Size(299, 25);
			this._libraryTreeComboBox.TabIndex = 25;
			this._libraryTreeComboBox.TreeImageList = null;
			// 
			// _libraryTreeView
			// 
			this._libraryTreeView.HideSelection = false;
			this._libraryTreeView.ImageIndex = -1;
			this._libraryTreeView.Location = new System.Drawing.Point(14, 34);
			this._libraryTreeView.Name = "_libraryTreeView";
			this._libraryTreeView.SelectedImageIndex = -1;
			this._libraryTreeView.Size = new System.Drawing.Size(465, 112);
			this._libraryTreeView.TabIndex = 27;
			// 
			// SaveAsNewArticleDialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(8, 18);
			this.ClientSize = new System.Drawing.Size(499, 267);
			this.Controls.Add(this._libraryTreeView);
			this.Controls.Add(this._cancelButton);
			this.Controls.Add(this._saveButton);
			this.Controls.Add(this._articleNameTextBox);
			this.Controls.Add(this._articleNameLabel);
			this.Controls.Add(this._libraryLabel);
			this.Controls.Add(this._libraryTreeComboBox);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Name = "SaveAsNewArticleDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Save As";
			((System.ComponentModel.ISupportInitialize)(this._articleNameRequiredFieldValidator)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._articleNameRegularExpressionValidator)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		// ==========================================

		private void ChangeToXPStyleForButtonBase()
		{
			// All four tests must hold. On OS version 5.1, with the option set to 1 and a file
			// named like the executable plus ".manifest" beside it, every ButtonBase gets
			// FlatStyle.System; on 5.0, or with any other option value, nothing is changed.
			if(System.Environment.OSVersion.Version.Major >= 5 &&
				System.Environment.OSVersion.Version.Minor != 0 &&
				Calterix.NetNotes.Configuration.NetNotesOptionSettings.WindowsVisualStyle == 1 &&
				Calterix.Framework.IO.FileManager.Exists(System.Windows.Forms.Application.ExecutablePath + ".manifest"))
			{
				// Each top-level control is restyled if it is a ButtonBase (button, check box or
				// radio button), then its descendants are walked.
				for(int i = 0; i < this.Controls.Count; i++)
				{
					if(this.Controls[i] is ButtonBase)
					{
						((ButtonBase) this.Controls[i]).FlatStyle = FlatStyle.System;
					}

					RecursivelyFormatForWinXP(this.Controls[i]);
				}
			}
		}

		private void RecursivelyFormatForWinXP(Control control)
		{
			// Restyles each direct child, then recurses into it; recursion ends at controls
			// without children because this loop body never runs for them.
			for(int i = 0; i < control.Controls.Count; i++)
			{
				if(control.Controls[i] is ButtonBase)
				{
					((ButtonBase) control.Controls[i]).FlatStyle = FlatStyle.System;
				}

				if(control.Controls.Count > 0)
				{
					RecursivelyFormatForWinXP(control.Controls[i]);
				}
			}
		}

		// ==========================================

		protected override void OnLoad(System.EventArgs e) 
		{
			base.OnLoad(e);

			ChangeToXPStyleForButtonBase();
			// The cast throws if the dialog is shown without a MainForm owner, so callers must
			// pass that form to ShowDialog.
			_libraryTreeView.ImageList = ((MainForm) this.Owner).NavigatorImageList;

			_libraryTreeView.BeforeCollapse += new System.Windows.Forms.TreeViewCancelEventHandler(_libraryTreeView_BeforeCollapse);
			_libraryTreeView.AfterCollapse += new TreeViewEventHandler(_libraryTreeView_AfterCollapse);
			// BeforeExpand loads the children of a non-article node whenever it is about to
			// expand.
			_libraryTreeView.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(_libraryTreeView_BeforeExpand);

			_libraryTreeView.AfterSelect += new TreeViewEventHandler(_libraryTreeView_AfterSelect);
			_libraryTreeView.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(_libraryTreeView_BeforeSelect);

			Calterix.NetNotes.Components.NavigatorTreeNode rootNode = null;
			
			foreach(Calterix.NetNotes.Components.NavigatorTreeNode libraryNode in ((MainForm) this.Owner).OpenedLibraryNodes)
			{
				// A TreeNode can belong to only one TreeView, so each opened library is cloned
				// rather than added directly.
				rootNode = Calterix.NetNotes.Components.NavigatorTreeNode.CloneNode(libraryNode);
				_libraryTreeView.Nodes.Add(rootNode);
				rootNode.LoadChildNodes(false, true, true, false);
			}

			// Gives the tree keyboard focus, so arrow keys pick a folder straight away.
			_libraryTreeView.Select();
		}

		// ==========================================

		private void _cancelButton_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		// ==========================================

		private void _saveButton_Click(object sender, System.EventArgs e)
		{
			// Stays true unless the user refuses to replace a same-name article; only a true value
			// leads to writing and closing.
			bool success = true;
			string message = "";
			string caption = "";
			DialogResult result = new DialogResult();

			// The finally block restores the cursor and the owner's tree updating on every path,
			// including exceptions.
			Cursor.Current = Cursors.WaitCursor;
			try
			{
				((MainForm) this.Owner).NavigatorTreeView.BeginUpdate();

				Calterix.NetNotes.Components.NavigatorTreeNode libraryNode = null;
				foreach(Calterix.NetNotes.Components.NavigatorTreeNode openedLibraryNode in ((MainForm) this.Owner).OpenedLibraryNodes)
				{
					// Case-insensitive path match; if several match, the last one wins. With no
					// selection or no match, the dereference below throws and lands in the generic
					// catch.
					if(string.Compare(openedLibraryNode.Path, ((Calterix.NetNotes.Components.NavigatorTreeNode) this._libraryTreeView.SelectedNode).LibraryNode.Path, true) == 0)
					{
						libraryNode = openedLibraryNode;
					}
				}

				// A read-only library gets a warning and no save, and the dialog stays open for
				// another choice.
				if(libraryNode.ReadOnly)
				{
					((MainForm) this.Owner).ExecuteContentRefreshCommand(null);

					message = string.Format("{0}.", Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.ResourceManager.GetString("Message.NoNewArticleInDemoLib"));
					caption = Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.ResourceManager.GetString("Message.Warning");
					result = MessageBox.Show(this, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);

					Cursor.Current = Cursors.Default;
					((MainForm) this.Owner).NavigatorTreeView.EndUpdate();
				}
				else
				{
					string parentNodePath = ((Calterix.NetNotes.Components.NavigatorTreeNode) this._libraryTreeView.SelectedNode).Path;

					Calterix.NetNotes.Components.NavigatorTreeNode parentNode = libraryNode;
					// The dialog's selected node is a clone, so the real parent is looked up by
					// path in the owner's library, unless the library root itself was chosen.
					if(string.Compare(libraryNode.Path, parentNodePath, true) != 0)
					{
						parentNode = libraryNode.FindNodeByPathW(parentNodePath, true);
					}

					// Children are loaded first so the name lookup below sees the folder's current
					// contents.
					parentNode.LoadChildNodes(false, false, false, false);

					Calterix.NetNotes.Components.NavigatorTreeNode sameNameNode = parentNode.FindNodeByName(_articleNameTextBox.Text, false);
					if(sameNameNode != null)
					{
						// Same parent and same text as the source means the user is saving the
						// article onto itself; that is refused, and result is forced to No.
						if(((Calterix.NetNotes.Components.NavigatorTreeNode) sameNameNode.Parent).Guid == ((Calterix.NetNotes.Components.NavigatorTreeNode) _node.Parent).Guid &&
							sameNameNode.Text == _node.Text)
						{
							result = DialogResult.No;

							message = Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.ResourceManager.GetString("Message.SameArticleExist");
							caption = Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.ResourceManager.GetString("Message.Error");
							MessageBox.Show(this, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Stop);
						}
						else
						{
							message = string.Format(Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.ResourceManager.GetString("Message.DuplicateArticleName"), "\n");
							caption = Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.ResourceManager.GetString("Message.Warning");
							// Yes replaces the existing article, No returns to the name box.
							result = MessageBox.Show(this, message, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
						}

						if(result == DialogResult.No)
						{
							_articleNameTextBox.Focus();
							_articleNameTextBox.SelectAll();
							success = false;
						}
						else
						{
							// The old article's recent-list entry and node are removed before the
							// new node is added, so the name is free again.
							Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.RemoveRecentOpenedArticle(libraryNode.Path, sameNameNode.RelativePath);

							parentNode.RemoveChild(sameNameNode);
							success = true;
						}
					}

					if(success)
					{
						((MainForm) this.Owner).IsSchemaFileWatcherEnabled = false;

						if(Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.LicenseManager.DynamicLicense.IsTrial)
						{
							((MainForm) this.Owner).EnableRegistrationMenuItem();

							// Both limits are capped: with ThresholdValue1 80 and ThresholdValue2
							// 150 they become 69 and 100, so 75 articles bring the reminder and
							// 100 throw a LicenseException.
							int threshold1 = (int)Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.LicenseManager.StaticLicense.ThresholdValue1;
							if(threshold1 > 69)
							{
								threshold1 = 69;
							}

							int threshold2 = (int)Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.LicenseManager.StaticLicense.ThresholdValue2;
							if(threshold2 > 100)
							{
								threshold2 = 100;
							}

							int articleNodeNum = libraryNode.CountArticleNode(true, threshold2);
							Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.ShowRemindDlgNum = articleNodeNum;

							// The exception skips all writing and goes to the LicenseException
							// branch of the catch.
							if(articleNodeNum >= threshold2)
							{
								throw new LicenseException(this.GetType(), this, "This copy of the software is not licenced.");
							}

							if(articleNodeNum >= threshold1)
							{
								message = string.Format(Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.ResourceManager.GetString("Message.RemindRegistration"), "\n");
								caption = Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.ResourceManager.GetString("Message.Warning");
								result = MessageBox.Show(this, message, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
				
								if(result == DialogResult.Yes)
								{
									using(Calterix.NetNotes.Components.RegistrationDialog registrationDialog = new Calterix.NetNotes.Components.RegistrationDialog())
									{
										registrationDialog.ShowDialog(this);
									}
								}
							}
						}

						// The node's text comes from the parent's DetermineUnusedNodeName rather
						// than straight from the text box.
						string newItemName = parentNode.DetermineUnusedNodeName(_articleNameTextBox.Text);
						Calterix.NetNotes.Components.NavigatorTreeNode newNode = Calterix.NetNotes.Components.NavigatorTreeNode.CloneNode(_node);

						// A fresh Guid keeps the clone distinct from the source article it was
						// copied from.
						newNode.Guid = Guid.NewGuid().ToString();
						newNode.Text = newItemName;

						// The node joins the tree before SaveAs, and its path is read before the
						// save so the timestamps can be taken from that file afterwards.
						parentNode.AddNode(newNode, false, false);

						string tmpPath = newNode.Path;
						success = ((MainForm) this.Owner).ArticleEditor.SaveAs(newNode, Calterix.NetNotes.Configuration.NetNotesOptionSettings.HtmlTagsToBeRemoved, Calterix.NetNotes.Configuration.NetNotesOptionSettings.HtmlAttributesToBeRemoved, "CalterixNetNotes", null, null);

						if(success)
						{
							FileInfo info = new FileInfo(tmpPath);

							newNode.CreatedDateTime = info.CreationTime;
							newNode.ModifiedDateTime = info.LastWriteTime;

							// Sorting and saving the parent records the new entry in the folder's
							// stored listing.
							parentNode.Sort();
							parentNode.Save();

							((MainForm) this.Owner).NavigatorTreeView.SelectedNode = newNode;
						}
						else
						{
							message = Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.ResourceManager.GetString("Message.SaveArticleFailed");
							caption = Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.ResourceManager.GetString("Message.Error");
							MessageBox.Show(this, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Stop);

							// Rollback: the node added above is removed and the listing saved
							// again, so no entry is left for an article that was never written.
							if(newNode != null && parentNode.Nodes.Contains(newNode))
							{
								parentNode.RemoveNode(newNode, false);
								parentNode.Sort();
								parentNode.Save();
							}
						}

						Cursor.Current = Cursors.Default;
						((MainForm) this.Owner).NavigatorTreeView.EndUpdate();

						// The dialog closes whether SaveAs succeeded or failed, once the error has
						// been shown.
						this.Close();
					}
					else
					{
						Cursor.Current = Cursors.Default;
						((MainForm) this.Owner).NavigatorTreeView.EndUpdate();
					}
				}
			}
			catch(Exception exception)
			{
				// After the user chooses to register, PerformClick runs the whole save again, so
				// the licence check repeats with whatever the registration changed.
				if(exception is LicenseException)
				{
					message = string.Format(string.Format(Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.ResourceManager.GetString("Message.FunctionalityDisabled"), "\n"), "\n");
					caption = Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.ResourceManager.GetString("Message.Error");
					result = MessageBox.Show(this, message, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Stop);
					if(result == DialogResult.Yes)
					{
						using(Calterix.NetNotes.Components.RegistrationDialog registrationDialog = new Calterix.NetNotes.Components.RegistrationDialog())
						{
							registrationDialog.ShowDialog(this);
						}

						_saveButton.PerformClick();
					}
				}
				else
				{
					// Any other failure is logged, and the user may open an error report for it.
					Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.LogManager.Publish(exception);

					message = Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.ResourceManager.GetString("Message.OperationFailed");
					caption = Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.ResourceManager.GetString("Message.Error");
					result = MessageBox.Show(this, message, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Stop);
				
					if(result == DialogResult.Yes)
					{
						using(Calterix.NetNotes.Components.NoRestartReportErrorDialog reportErrorDialog = new Calterix.NetNotes.Components.NoRestartReportErrorDialog(exception))
						{
							reportErrorDialog.ShowDialog();
						}
					}
				}
			}
			finally
			{
				((MainForm) this.Owner).NavigatorTreeView.EndUpdate();
				// Re-enabling the watcher here covers the read-only, refused-name and exception
				// paths as well as the normal one.
				Cursor.Current = Cursors.Default;
				((MainForm) this.Owner).IsSchemaFileWatcherEnabled = true;
			}
		}

		// ==========================================

		private void _articleNameTextBox_TextChanged(object sender, System.EventArgs e)
		{
			// With an empty name Save is disabled, and PerformClick from the Enter key then does
			// nothing.
			if(_articleNameTextBox.Text.Length > 0)
			{
				_saveButton.Enabled = true;
			}
			else
			{
				_saveButton.Enabled = false;
			}
		}

		// ==========================================

		private void _libraryTreeView_BeforeCollapse(object sender, TreeViewCancelEventArgs e)
		{
			this._nodeCollapsed = true;
		}

		// ==========================================

		private void _libraryTreeView_AfterCollapse(object sender, TreeViewEventArgs e)
		{
			this._nodeCollapsed = false;
		}

		// ==========================================

		private void _libraryTreeView_BeforeExpand(object sender, TreeViewCancelEventArgs e)
		{
			Calterix.NetNotes.Components.NavigatorTreeNode libraryTreeNode = ((Calterix.NetNotes.Components.NavigatorTreeNode) e.Node);	
			if(libraryTreeNode != null && !libraryTreeNode.IsArticle)
			{
				_libraryTreeComboBox.TreeDropDown.BeginUpdate();
				libraryTreeNode.LoadChildNodes(false, true, true, false);
				_libraryTreeComboBox.TreeDropDown.EndUpdate();
			}
		}

		// ==========================================

		private void _libraryTreeView_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			Calterix.NetNotes.Components.NavigatorTreeNode libraryTreeNode = e.Node as Calterix.NetNotes.Components.NavigatorTreeNode;
			
			// Selecting a collapsed folder expands it, except while a collapse is in progress.
			if(!this._nodeCollapsed && !_libraryTreeView.SelectedNode.IsExpanded)
			{
				_libraryTreeView.BeginUpdate();
				libraryTreeNode.Expand();
				_libraryTreeView.EndUpdate();
			}
		}

		// ==========================================
		
		private void _libraryTreeView_BeforeSelect(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
		{
			// The folder selection cannot change while the name is empty or invalid.
			e.Cancel = !CheckArticleNameValidator();
		}

		// ==========================================

		private bool CheckArticleNameValidator()
		{
			// The required check runs first and the pattern only if it passed, so at most one
			// validator reports an error at a time.
			bool isValid = true;

			if(isValid)
			{
				this._articleNameRequiredFieldValidator.Validate();
				isValid = this._articleNameRequiredFieldValidator.IsValid;
			}

			if(isValid)
			{
				this._articleNameRegularExpressionValidator.Validate();
				isValid = this._articleNameRegularExpressionValidator.IsValid;
			}

			return isValid;
		}

		// ==========================================	
	
		private void _articleNameTextBox_DoubleClick(object sender, EventArgs e)
		{
			_articleNameTextBox.SelectAll();
		}

		// ==========================================

		private void _articleNameTextBox_KeyDown(object sender, KeyEventArgs e)
		{
			// Enter saves from the name box; Handled stops further processing of the key.
			if(e.KeyCode == Keys.Enter)
			{
				this._saveButton.PerformClick();
				e.Handled = true;
			}
		}
	}
}
