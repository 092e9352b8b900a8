using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.IO;
using System.Windows.Forms;

using Calterix.Framework.IO;
using Calterix.Framework.WinForms;
using Calterix.NetNotes.Configuration;
using Calterix.NetNotes.Components;

// NetNotes (symbol NETNOTES) and the PageImporter (PAGE_IMPORTER) build this dialog too, in their own
// namespace, so that their own MainForm owns it and creates the library.
#if NETNOTES
namespace Calterix.NetNotes
#elif PAGE_IMPORTER
namespace Calterix.NetNotes.PageImporter
#else
namespace Calterix.NetNotesAPI
#endif
{
	public class NewLibraryDialog : System.Windows.Forms.Form
	{
		private Calterix.Framework.WinForms.RequiredFieldValidator _libRootPathRequiredFieldValidator;
		private Calterix.Framework.WinForms.RequiredFieldValidator _libNameRequiredFieldValidator;
		private Calterix.Framework.WinForms.RegularExpressionValidator _libRootPathRegularExpressionValidator;
		private Calterix.Framework.WinForms.RegularExpressionValidator _libNameRegularExpressionValidator;
		private System.Windows.Forms.Label _libraryRootDirLabel;
		private System.Windows.Forms.Label _libraryNameLabel;
		private System.Windows.Forms.TextBox _libraryRootDirTextBox;
		private System.Windows.Forms.TextBox _libraryNameTextBox;
		private System.Windows.Forms.Button _createButton;
		private System.Windows.Forms.CheckBox _setAsDefaultLibraryCheckBox;
		private System.Windows.Forms.Button _selectLibraryRootDirButton;
		private System.Windows.Forms.Button _cancelButton;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private string _libRootPath = "";

		public NewLibraryDialog()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// These calls run after InitializeComponent so that their expressions, texts and sizes
			// replace the designer values.
			PopulateRegularExpression();
			ApplyCulture();
			ChangeSize();
		}
		
		private void PopulateRegularExpression()
		{
			// The root must start with a drive such as "C:\", with "\\" or with "/" (Unix), segments
			// separated by "\" or "/". Each segment is "." or
			// "..", or does not start or end with a dot or space.
			_libRootPathRegularExpressionValidator.ValidationExpression = 
				@"^(([a-zA-Z]:|\\)\\|/)(((\.)|(\.\.)|([^\\/:\*\?\u0022\|<>\. ](([^\\/:\*\?\u0022\|<>\. ])|([^\\/:\*\?\u0022\|<>]*[^\\/:\*\?\u0022\|<>\. ]))?))(\\|/)?)*$";

			// A single folder name with no separators that does not start or end with a dot or
			// space: "Work" passes, "Work." and "a\b" fail. This replaces the path-style
			// expression set in InitializeComponent.
			_libNameRegularExpressionValidator.ValidationExpression =
				@"^[^\\/:\*\?\u0022\|<>\. ](([^\\/:\*\?\u0022\|<>\. ])|([^\\/:\*\?\u0022\|<>]*[^\\/:\*\?\u0022\|<>\. ]))?$";
		}

		private void ChangeSize()
		{
			this._selectLibraryRootDirButton.Width = 
				NetNotesConfigurationSettings.ButtonWidth2;
			this._createButton.Height = NetNotesConfigurationSettings.ButtonHeight;
			this._createButton.Width = NetNotesConfigurationSettings.ButtonWidth1;
			this._cancelButton.Height = NetNotesConfigurationSettings.ButtonHeight;
			this._cancelButton.Width = NetNotesConfigurationSettings.ButtonWidth1;
		}

		private void ApplyCulture()
		{	
			this.Text = NetNotesConfigurationSettings.ResourceManager.GetString(
				"FormTitle.NewLibraryDialog");
			
			this._libraryRootDirLabel.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Label.LibraryRootDir");
			this._libraryNameLabel.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Label.LibraryName");
			this._setAsDefaultLibraryCheckBox.Text = NetNotesConfigurationSettings.ResourceManager.GetString("CheckBox.SetAsDefaultLibrary");
			
			this._libNameRequiredFieldValidator.ErrorMessage = NetNotesConfigurationSettings.ResourceManager.GetString("Message.LibNameRequired");
			// The shared format resource is filled with a field-specific message and three line
			// breaks.
			this._libNameRegularExpressionValidator.ErrorMessage = string.Format(
				NetNotesConfigurationSettings.ResourceManager.GetString(
				"Message.InvalidContentName"),
				NetNotesConfigurationSettings.ResourceManager.GetString(
				"Message.LibNameInvalid"), "\n", "\n", "\n");
			
			this._libRootPathRequiredFieldValidator.ErrorMessage = NetNotesConfigurationSettings.ResourceManager.GetString("Message.LibRootPathRequired");
			this._libRootPathRegularExpressionValidator.ErrorMessage = string.Format(
				NetNotesConfigurationSettings.ResourceManager.GetString(
				"Message.InvalidContentName"),
				NetNotesConfigurationSettings.ResourceManager.GetString(
				"Message.LibRootPathInvalid"), "\n", "\n", "\n"); 
			
			this._createButton.Text = NetNotesConfigurationSettings.ResourceManager.GetString(
				"Button.Create");
			this._cancelButton.Text = NetNotesConfigurationSettings.ResourceManager.GetString(
				"Button.Cancel");
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(NewLibraryDialog));
			this._selectLibraryRootDirButton = new System.Windows.Forms.Button();
			this._libraryRootDirTextBox = new System.Windows.Forms.TextBox();
			this._libraryRootDirLabel = new System.Windows.Forms.Label();
			this._libraryNameLabel = new System.Windows.Forms.Label();
			this._libraryNameTextBox = new System.Windows.Forms.TextBox();
			this._createButton = new System.Windows.Forms.Button();
			this._cancelButton = new System.Windows.Forms.Button();
			this._setAsDefaultLibraryCheckBox = new System.Windows.Forms.CheckBox();
			this._libRootPathRequiredFieldValidator = new Calterix.Framework.WinForms.RequiredFieldValidator();
			this._libNameRequiredFieldValidator = new Calterix.Framework.WinForms.RequiredFieldValidator();
			this._libRootPathRegularExpressionValidator = new Calterix.Framework.WinForms.RegularExpressionValidator();
			this._libNameRegularExpressionValidator = new Calterix.Framework.WinForms.RegularExpressionValidator();
			((System.ComponentModel.ISupportInitialize)(this._libRootPathRequiredFieldValidator)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._libNameRequiredFieldValidator)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._libRootPathRegularExpressionValidator)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._libNameRegularExpressionValidator)).BeginInit();
			this.SuspendLayout();
			// 
			// _selectLibraryRootDirButton
			// 
			this._selectLibraryRootDirButton.CausesValidation = false;
			this._selectLibraryRootDirButton.Location = new System.Drawing.Point(442, 32);
			this._selectLibraryRootDirButton.Name = "_selectLibraryRootDirButton";
			this._selectLibraryRootDirButton.Size = new System.Drawing.Size(38, 25);
			this._selectLibraryRootDirButton.TabIndex = 1;
			this._selectLibraryRootDirButton.Text = "...";
			this._selectLibraryRootDirButton.Click += new System.EventHandler(this._selectLibraryRootDirButton_Click);
			// 
			// _libraryRootDirTextBox
			// 
			this._libraryRootDirTextBox.Location = new System.Drawing.Point(5, 32);
			this._libraryRootDirTextBox.Name = "_libraryRootDirTextBox";
			this._libraryRootDirTextBox.Size = new System.Drawing.Size(435, 25);
			this._libraryRootDirTextBox.TabIndex = 0;
			this._libraryRootDirTextBox.Text = "";
			this._libraryRootDirTextBox.TextChanged += new System.EventHandler(_txtLibraryRootDir_TextChanged);
			// 
			// _libraryRootDirLabel
			// 
			this._libraryRootDirLabel.Location = new System.Drawing.Point(5, 9);
			this._libraryRootDirLabel.Name = "_libraryRootDirLabel";
			this._libraryRootDirLabel.Size = new System.Drawing.Size(363, 23);
			this._libraryRootDirLabel.TabIndex = 6;
			this._libraryRootDirLabel.Text = "Where to create the library:";
			// 
			// _libraryNameLabel
			// 
			this._libraryNameLabel.Location = new System.Drawing.Point(5, 72);
			this._libraryNameLabel.Name = "_libraryNameLabel";
			this._libraryNameLabel.Size = new System.Drawing.Size(267, 23);
			this._libraryNameLabel.TabIndex = 9;
			this._libraryNameLabel.Text = "Library Name:";
			// 
			// _libraryNameTextBox
			// 
			this._libraryNameTextBox.Location = new System.Drawing.Point(5, 94);
			this._libraryNameTextBox.Name = "_libraryNameTextBox";
			this._libraryNameTextBox.Size = new System.Drawing.Size(217, 25);
			this._libraryNameTextBox.TabIndex = 2;
			this._libraryNameTextBox.Text = "";
			this._libraryNameTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this._libraryNameTextBox_KeyDown);
			this._libraryNameTextBox.TextChanged += new System.EventHandler(_txtLibraryName_TextChanged);
			// 
			// _createButton
			// 
			this._createButton.Location = new System.Drawing.Point(250, 144);
			this._createButton.Name = "_createButton";
			this._createButton.Size = new System.Drawing.Size(110, 28);
			this._createButton.TabIndex = 4;
			this._createButton.Text = "Create";
			this._createButton.Click += new System.EventHandler(this._createButton_Click);
			// 
			// _cancelButton
			// 
			this._cancelButton.CausesValidation = false;
			this._cancelButton.Location = new System.Drawing.Point(369, 144);
			this._cancelButton.Name = "_cancelButton";
			this._cancelButton.Size = new System.Drawing.Size(110, 28);
			this._cancelButton.TabIndex = 5;
			this._cancelButton.Text = "Cancel";
			this._cancelButton.Click += new System.EventHandler(this._cancelButton_Click);
			// 
			// _setAsDefaultLibraryCheckBox
			// 
			this._setAsDefaultLibraryCheckBox.Location = new System.Drawing.Point(240, 96);
			this._setAsDefaultLibraryCheckBox.Name = "_setAsDefaultLibraryCheckBox";
			this._setAsDefaultLibraryCheckBox.Size = new System.Drawing.Size(240, 23);
			this._setAsDefaultLibraryCheckBox.TabIndex = 3;
			this._setAsDefaultLibraryCheckBox.Text = "Set as Default Library";
			// 
			// _libRootPathRequiredFieldValidator
			// 
			this._libRootPathRequiredFieldValidator.ControlToValidate = this._libraryRootDirTextBox;
			this._libRootPathRequiredFieldValidator.ErrorMessage = "The root directory is required";
			this._libRootPathRequiredFieldValidator.Icon = ((System.Drawing.Icon)(resources.GetObject("_libRootPathRequiredFieldValidator.Icon")));
			// 
			// _libNameRequiredFieldValidator
			// 
			this._libNameRequiredFieldValidator.ControlToValidate = this._libraryNameTextBox;
			this._libNameRequiredFieldValidator.ErrorMessage = "The library name is required";
			this._libNameRequiredFieldValidator.Icon = ((System.Drawing.Icon)(resources.GetObject("_libNameRequiredFieldValidator.Icon")));
			// 
			// _libRootPathRegularExpressionValidator
			// 
			this._libRootPathRegularExpressionValidator.ControlToValidate = this._libraryRootDirTextBox;
			this._libRootPathRegularExpressionValidator.ErrorMessage = "The root directory is not an invalid directory name, it maybe contains invalid " +
				"charactor(s), such as /:?*|<> .";
			this._libRootPathRegularExpressionValidator.Icon = ((System.Drawing.Icon)(resources.GetObject("_libRootPathRegularExpressionValidator.Icon")));
			this._libRootPathRegularExpressionValidator.ValidationExpression = @"^(([a-zA-Z]:|\\)\\)(((\.)|(\.\.)|([^\\/:\*\?\u0022\|<>\. ](([^\\/:\*\?\u0022\|<>\. ])|([^\\/:\*\?\u0022\|<>]*[^\\/:\*\?\u0022\|<>\. ]))?))(\\)?)*$";
			// 
			// _libNameRegularExpressionValidator
			// 
			this._libNameRegularExpressionValidator.ControlToValidate = this._libraryNameTextBox;
			this._libNameRegularExpressionValidator.ErrorMessage = "The library name is not an invalid directory name, it maybe contains invalid char" +
				"actor(s), such as /:?*|<> .";
			this._libNameRegularExpressionValidator.Icon = ((System.Drawing.Icon)(resources.GetObject("_libNameRegularExpressionValidator.Icon")));
			this._libNameRegularExpressionValidator.ValidationExpression = @"^(([a-zA-Z]:|\\)\\)?(((\.)|(\.\.)|([^\\/:\*\?\u0022\|<>\. ](([^\\/:\*\?\u0022\|<>\. ])|([^\\/:\*\?\u0022\|<>]*[^\\/:\*\?\u0022\|<>\. ]))?))\\)*[^\\/:\*\?\u0022\|<>\. ](([^\\/:\*\?\u0022\|<>\. ])|([^\\/:\*\?\u0022\|<>]*[^\\/:\*\?\u0022\|<>\. ]))?$";
			// 
			// NewLibraryDialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(8, 18);
			this.ClientSize = new System.Drawing.Size(484, 180);
			this.Controls.Add(this._setAsDefaultLibraryCheckBox);
			this.Controls.Add(this._cancelButton);
			this.Controls.Add(this._createButton);
			this.Controls.Add(this._libraryNameTextBox);
			this.Controls.Add(this._libraryNameLabel);
			this.Controls.Add(this._selectLibraryRootDirButton);
			this.Controls.Add(this._libraryRootDirTextBox);
			this.Controls.Add(this._libraryRootDirLabel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "NewLibraryDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "New Library";
			((System.ComponentModel.ISupportInitialize)(this._libRootPathRequiredFieldValidator)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._libNameRequiredFieldValidator)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._libRootPathRegularExpressionValidator)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._libNameRegularExpressionValidator)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void ChangeToXPStyleForButtonBase()
		{
			// Passes only when Major > 4 and Minor > 0: 5.1 passes, while 5.0 and 6.0 do not.
			if(System.Environment.OSVersion.Version.Major > 4 && 
				System.Environment.OSVersion.Version.Minor > 0 &&
				NetNotesOptionSettings.WindowsVisualStyle == 
				(int)WindowsVisualStyle.WindowsXP)
			{
				// System flat style is applied only when a manifest file sits beside the
				// executable.
				if(FileManager.Exists(Application.ExecutablePath + ".manifest"))
				{
					for(int index=0; index<this.Controls.Count; index ++)
					{
						// Comparing BaseType matches only types that derive directly from
						// ButtonBase, such as Button and CheckBox, not classes derived from those.
						if(this.Controls[index].GetType().BaseType == typeof(ButtonBase))
						{
							((ButtonBase)(this.Controls[index])).FlatStyle = FlatStyle.System;
						}

						RecursivelyFormatForWinXP(this.Controls[index]);
					}
				}
			}
		}

		private void RecursivelyFormatForWinXP(Control control)
		{	
			for(int index=0; index<control.Controls.Count; index ++)
			{
				if(control.Controls[index].GetType().BaseType == typeof(ButtonBase))
				{
					((ButtonBase)(control.Controls[index])).FlatStyle = FlatStyle.System;
				}

				// recursivly apply formating
				if(control.Controls.Count > 0)
				{
					RecursivelyFormatForWinXP(control.Controls[index]);
				}
			}
		}

		#region override method
		protected override void OnLoad(System.EventArgs e)
		{
			base.OnLoad (e);

			ChangeToXPStyleForButtonBase();
			// Create starts disabled. The TextChanged handlers enable it once both boxes hold
			// text, and they never disable it again.
			this._createButton.Enabled = false;
			this._libraryRootDirTextBox.Select();
		}
		#endregion

		#region event handler
		private void _cancelButton_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void _selectLibraryRootDirButton_Click(object sender, System.EventArgs e)
		{
			using(FolderBrowser browser = new FolderBrowser())
			{
				browser.NewDialogStyle = true;
				browser.NoNewFolderButton = false;
				string path = this._libraryRootDirTextBox.Text.Trim();
				// The typed path is used as the starting folder only if it is valid and exists;
				// otherwise the last visited folder is used.
				if(path.Length > 0 && 
					DirectoryManager.IsDirectoryPathValid(path) && 
					DirectoryManager.Exists(path))
				{
					browser.InitialPath = path;
				}
				else
				{
					browser.InitialPath = 
						NetNotesConfigurationSettings.LastVisitedFolder;
				}

				if(browser.ShowDialog() == DialogResult.OK)
				{
					this._libraryRootDirTextBox.Text = browser.SelectedPath;

					// The setting is written only when the selection differs, ignoring case.
					if(string.Compare(
						NetNotesConfigurationSettings.LastVisitedFolder,
						browser.SelectedPath, true) != 0)
					{
						NetNotesConfigurationSettings.LastVisitedFolder = 
							browser.SelectedPath;
					}
				}
			}
		}

		private void _createButton_Click(object sender, System.EventArgs e)
		{
			bool isCreate = true;
			string message = "";
			string caption = "";

			if(this.VerifyLibraryRootDir())
			{
				// _libRootPath is only current after VerifyLibraryRootDir, e.g. "C:\Notes\" +
				// "Work" gives "C:\Notes\Work".
				string libPathName = this._libRootPath + this._libraryNameTextBox.Text;

				if(Directory.Exists(libPathName))
				{
					message = NetNotesConfigurationSettings.ResourceManager.GetString(
						"Message.ComvfirmLibraryDeletion");

					caption = NetNotesConfigurationSettings.ResourceManager.GetString(
						"Message.Warning");
					
					DialogResult result = MessageBox.Show(this, message, caption, 
						MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

					if(result == DialogResult.Yes)
					{
						// Answering Yes deletes the existing library folder and everything under
						// it before the new library is created.
						try
						{
							Directory.Delete(libPathName, true);
						}
						catch
						{
							isCreate = false;

							message = NetNotesConfigurationSettings.ResourceManager.GetString(
								"Message.LibraryCreationFailed");

							caption = NetNotesConfigurationSettings.ResourceManager.GetString(
								"Message.Error");

							MessageBox.Show(this, message, caption, MessageBoxButtons.OK, 
								MessageBoxIcon.Error);
						}
					}
					else
					{
						isCreate = false;
					}
				}

				if(isCreate)
				{
					// Disabling Create while the library is built keeps a second click or Enter
					// from starting another creation.
					_createButton.Enabled = false;
					this.Cursor = Cursors.WaitCursor;
					try
					{
						this.CreateLibrary(libPathName);
						// The dialog closes only on success, so after an error the user can adjust
						// the input and stay in the dialog.
						this.Close();
					}
					catch
					{
						this.Cursor = Cursors.Arrow;
						
						message = NetNotesConfigurationSettings.ResourceManager.GetString(
							"Message.LibraryCreationFailed");

						caption = NetNotesConfigurationSettings.ResourceManager.GetString(
							"Message.Error");

						MessageBox.Show(this, message, caption, MessageBoxButtons.OK, 
							MessageBoxIcon.Error);
					}
				}
			}
		}

		private void CreateLibrary(string libPathName)
		{
			// The default library is set before any node is built or saved, so a later failure
			// leaves this setting in place.
			if(this._setAsDefaultLibraryCheckBox.Checked)
			{
				NetNotesOptionSettings.DefaultLibrary = libPathName;
			}

#if NETNOTES || PAGE_IMPORTER
			((MainForm)this.Owner).CreateLibrary(this._libRootPath, this._libraryNameTextBox.Text);
#else
			NavigatorTreeNode libRootNode = 
				new NavigatorTreeNode(Guid.NewGuid().ToString(), 
				NavigatorTreeNodeType.Library, this._libraryNameTextBox.Text);

			NavigatorTreeNode recycleFolderNode =
				new NavigatorTreeNode(Guid.NewGuid().ToString(), 
				NavigatorTreeNodeType.RecycleBin, 
				NetNotesOptionSettings.DefaultRecycleBinName);

			libRootNode.Nodes.Add(recycleFolderNode);
			libRootNode.LibraryRootPath = this._libRootPath;

			NetNotesConfigurationSettings.PersisentRecentOpenedLibrary(libPathName);
			((SaveHtmlDialog)this.Owner).LoadLibrary(this._libRootPath, libRootNode);
			libRootNode.Save();
			recycleFolderNode.Save();
#endif
		}

		private void _txtLibraryName_TextChanged(object sender, System.EventArgs e)
		{
			// Whitespace-only text counts as filled in here, because trimming happens only when
			// Create is clicked.
			if(_libraryRootDirTextBox.Text != string.Empty &&
				_libraryRootDirTextBox.Text != null &&
				_libraryNameTextBox.Text != string.Empty &&
				_libraryNameTextBox.Text != null)
			{
				_createButton.Enabled = true;
			}	
		}

		private void _txtLibraryRootDir_TextChanged(object sender, System.EventArgs e)
		{
			if(_libraryRootDirTextBox.Text != string.Empty &&
				_libraryRootDirTextBox.Text != null &&
				_libraryNameTextBox.Text != string.Empty &&
				_libraryNameTextBox.Text != null)
			{
				_createButton.Enabled = true;
			}	
		}
		#endregion

		#region private function
		private bool VerifyLibraryRootDir()
		{
			bool success = true;

			_libRootPath = this._libraryRootDirTextBox.Text.Trim();
			_libRootPath = DirectoryManager.TrimTerminalBackSlash(_libRootPath);
			// Trimming then re-adding one separator makes "C:\Notes" and "C:\Notes\" both become
			// "C:\Notes\", which the library name is appended to directly when Create is clicked.
			_libRootPath += DirectoryManager.DirectorySeparatorChar;

			string message = "";
			string caption = "";
			DialogResult result = DialogResult.None;

			try
			{
				// Any exception in this block, including one from CreateDirectory, is reported
				// with the invalid-path message.
				DirectoryManager.ValidateDirectoryPath(_libRootPath);

				if(!DirectoryManager.Exists(_libRootPath))
				{
					message = NetNotesConfigurationSettings.ResourceManager.GetString(
						"Message.LibraryRootPathNotExist");

					caption = NetNotesConfigurationSettings.ResourceManager.GetString(
						"Message.Confirm");

					result = MessageBox.Show(this, message, caption,
						MessageBoxButtons.YesNo, MessageBoxIcon.Question);

					if(result == DialogResult.Yes)
					{
						Directory.CreateDirectory(_libRootPath);
					}
					else
					{
						this._libraryRootDirTextBox.Focus();
						this._libraryRootDirTextBox.SelectAll();
						success = false;
					}
				}
			}
			catch(Exception)
			{
				message = string.Format(
					NetNotesConfigurationSettings.ResourceManager.GetString(
					"Message.InvalidContentName"),
					NetNotesConfigurationSettings.ResourceManager.GetString(
					"Message.LibRootPathInvalid"), "\n", "\n", "\n"); 

				caption = NetNotesConfigurationSettings.ResourceManager.GetString(
					"Message.Error");

				MessageBox.Show(this, message, caption, MessageBoxButtons.OK, 
					MessageBoxIcon.Error);

				this._libraryRootDirTextBox.Focus();
				this._libraryRootDirTextBox.SelectAll();
				success = false;
			}

			return success;
		}
		#endregion

		private void _libraryNameTextBox_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Enter)
			{
				this._createButton.PerformClick();
				// Marking the key as handled stops Enter from being processed further after Create
				// has run.
				e.Handled = true;
			}
		}
	}
}
