/*
 * Collects a parent directory and a library name for a navigator tree node, then writes that node
 * out as a new library there. Four validators check the two text boxes, and the TextChanged
 * handlers keep Save enabled only while both boxes hold text. On Save, the handler rejects an
 * unchanged location and asks before deleting an existing target directory. It then runs the trial
 * article-count check, calls the node's SaveAsLibrary, and can open the result in the owning
 * MainForm. The owner's schema file watcher is switched off for the save and back on in a finally
 * block, so the dialog must be shown with a MainForm as its Owner.
 */
using System;
using System.IO;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Calterix.Framework;
using Calterix.Framework.IO;
using Calterix.Framework.WinForms;
using Calterix.NetNotes.Components;
using Calterix.NetNotes.Configuration;

namespace Calterix.NetNotes
{
	public class SaveAsLibraryDialog : System.Windows.Forms.Form
	{
		/// <summary>
		/// The two required-field validators and the two regular-expression validators are tied to
		/// the two text boxes in InitializeComponent, and ApplyCulture replaces their designer
		/// messages.
		/// </summary>
		private RequiredFieldValidator _libRootPathRequiredFieldValidator;
		private RequiredFieldValidator _libNameRequiredFieldValidator;
		private RegularExpressionValidator _libRootPathRegularExpressionValidator;
		private RegularExpressionValidator _libNameRegularExpressionValidator;
		private System.Windows.Forms.TextBox _libraryRootDirTextBox;
		private System.Windows.Forms.Label _libraryNameLabel;
		private System.Windows.Forms.TextBox _libraryNameTextBox;
		private System.Windows.Forms.Button _selectLibraryRootDirButton;
		private System.Windows.Forms.Label _libraryRootDirLabel;
		private System.Windows.Forms.Button _cancelButton;
		private System.Windows.Forms.Button _saveButton;
		/// <summary>
		/// Node being saved: its Text seeds the name box, its Path gives the original parent
		/// directory for the unchanged check, and its SaveAsLibrary writes the library.
		/// </summary>
		private NavigatorTreeNode _node;

		private System.ComponentModel.Container components = null;

		/// <summary>
		/// PopulateRegularExpression must run after InitializeComponent, because the designer code
		/// assigns its own patterns and this call replaces them; the name pattern set there accepts
		/// a single name only, not a path.
		/// </summary>
		public SaveAsLibraryDialog(NavigatorTreeNode node)
		{
			InitializeComponent();

			// Populate the regex first
			PopulateRegularExpression();

			_node = node;

			// Apply resources to this UI
			ApplyCulture();

			// Change large size for this dialog
			ChangeSize();
		}

		private void PopulateRegularExpression()
		{
			// A root path must start with a drive letter and colon plus a backslash, or with two
			// backslashes, followed by any number of segments that are ".", ".." or a name, each
			// optionally ending in a backslash; for example C:\Notes\Libs matches.
			_libRootPathRegularExpressionValidator.ValidationExpression = "^(([a-zA-Z]:|\\\\)\\\\)(((\\.)|(\\.\\.)|([^\\\\/:\\*\\?\\u0022\\|<>\\. ](([^\\\\/:\\*\\?\\u0022\\|<>\\. ])|([^\\\\/:\\*\\?\\u0022\\|<>]*[^\\\\/:\\*\\?\\u0022\\|<>\\. ]))?))(\\\\)?)*$";

			// A name passes only if it has no backslash, slash, colon, asterisk, question mark,
			// double quote, pipe or angle bracket, and neither starts nor ends with a dot or
			// space; "My Notes" passes, while ".notes" and "notes." fail.
			_libNameRegularExpressionValidator.ValidationExpression = "^[^\\\\/:\\*\\?\\u0022\\|<>\\. ](([^\\\\/:\\*\\?\\u0022\\|<>\\. ])|([^\\\\/:\\*\\?\\u0022\\|<>]*[^\\\\/:\\*\\?\\u0022\\|<>\\. ]))?$";
		}

		/// <summary>
		/// Overrides the designer sizes of the browse, Save and Cancel buttons with widths and a
		/// height from the configuration settings.
		/// </summary>
		private void ChangeSize()
		{
			_selectLibraryRootDirButton.Width	= NetNotesConfigurationSettings.ButtonWidth2;
			_saveButton.Height					= NetNotesConfigurationSettings.ButtonHeight;
			_saveButton.Width					= NetNotesConfigurationSettings.ButtonWidth1;
			_cancelButton.Height				= NetNotesConfigurationSettings.ButtonHeight;
			_cancelButton.Width					= NetNotesConfigurationSettings.ButtonWidth1;
		}

		/// <summary>
		/// Replaces the designer text with resource strings. Both pattern messages share the
		/// Message.InvalidContentName template, filled with the field-specific message and three
		/// newline arguments.
		/// </summary>
		private void ApplyCulture()
		{
			this.Text = NetNotesConfigurationSettings.ResourceManager.GetString("FormTitle.SaveAsLibraryDialog");

			_libraryRootDirLabel.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Label.LibraryRootDir");
			_libraryNameLabel.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Label.LibraryName");

			_libNameRequiredFieldValidator.ErrorMessage = NetNotesConfigurationSettings.ResourceManager.GetString("Message.LibNameRequired");
			_libNameRegularExpressionValidator.ErrorMessage = String.Format(NetNotesConfigurationSettings.ResourceManager.GetString("Message.InvalidContentName"),NetNotesConfigurationSettings.ResourceManager.GetString("Message.LibNameInvalid"),"\n","\n","\n");

			_libRootPathRequiredFieldValidator.ErrorMessage = NetNotesConfigurationSettings.ResourceManager.GetString("Message.LibRootPathRequired");
			_libRootPathRegularExpressionValidator.ErrorMessage = String.Format(NetNotesConfigurationSettings.ResourceManager.GetString("Message.InvalidContentName"), NetNotesConfigurationSettings.ResourceManager.GetString("Message.LibRootPathInvalid"), "\n", "\n", "\n");

			_saveButton.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Button.Save");
			_cancelButton.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Button.Cancel");
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Contained components are disposed only on an explicit Dispose, not on the finalizer
			// path.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// The browse and Cancel buttons have CausesValidation turned off, so they still respond
		/// while a field fails validation, and both text boxes hook the TextChanged handlers that
		/// gate Save.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SaveAsLibraryDialog));
			this._selectLibraryRootDirButton = new System.Windows.Forms.Button();
			this._libraryRootDirTextBox = new System.Windows.Forms.TextBox();
			this._libraryRootDirLabel = new System.Windows.Forms.Label();
			this._libraryNameLabel = new System.Windows.Forms.Label();
			this._libraryNameTextBox = new System.Windows.Forms.TextBox();
			this._saveButton = new System.Windows.Forms.Button();
			this._cancelButton = new System.Windows.Forms.Button();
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
			this._selectLibraryRootDirButton.Location = new System.Drawing.Point(442, 34);
			this._selectLibraryRootDirButton.Name = "_selectLibraryRootDirButton";
			this._selectLibraryRootDirButton.Size = new System.Drawing.Size(38, 25);
			this._selectLibraryRootDirButton.TabIndex = 8;
			this._selectLibraryRootDirButton.Text = "...";
			this._selectLibraryRootDirButton.Click += new System.EventHandler(this._selectLibraryRootDirButton_Click);
			// 
			// _libraryRootDirTextBox
			// 
			this._libraryRootDirTextBox.Location = new System.Drawing.Point(14, 34);
			this._libraryRootDirTextBox.Name = "_libraryRootDirTextBox";
			this._libraryRootDirTextBox.Size = new System.Drawing.Size(430, 20);
			this._libraryRootDirTextBox.TabIndex = 7;
			this._libraryRootDirTextBox.Text = "";
			this._libraryRootDirTextBox.TextChanged += new System.EventHandler(this._txtLibraryRootDir_TextChanged);
			// 
			// _libraryRootDirLabel
			// 
			this._libraryRootDirLabel.Location = new System.Drawing.Point(14, 11);
			this._libraryRootDirLabel.Name = "_libraryRootDirLabel";
			this._libraryRootDirLabel.Size = new System.Drawing.Size(339, 21);
			this._libraryRootDirLabel.TabIndex = 6;
			this._libraryRootDirLabel.Text = "Where to create the library:";
			// 
			// _libraryNameLabel
			// 
			this._libraryNameLabel.Location = new System.Drawing.Point(14, 74);
			this._libraryNameLabel.Name = "_libraryNameLabel";
			this._libraryNameLabel.Size = new System.Drawing.Size(227, 21);
			this._libraryNameLabel.TabIndex = 9;
			this._libraryNameLabel.Text = "Library name:";
			// 
			// _libraryNameTextBox
			// 
			this._libraryNameTextBox.Location = new System.Drawing.Point(14, 96);
			this._libraryNameTextBox.Name = "_libraryNameTextBox";
			this._libraryNameTextBox.Size = new System.Drawing.Size(465, 20);
			this._libraryNameTextBox.TabIndex = 10;
			this._libraryNameTextBox.Text = "";
			this._libraryNameTextBox.TextChanged += new System.EventHandler(this._txtLibraryName_TextChanged);
			// 
			// _saveButton
			// 
			this._saveButton.Location = new System.Drawing.Point(251, 146);
			this._saveButton.Name = "_saveButton";
			this._saveButton.Size = new System.Drawing.Size(110, 28);
			this._saveButton.TabIndex = 11;
			this._saveButton.Text = "Save";
			this._saveButton.Click += new System.EventHandler(this._saveButton_Click);
			// 
			// _cancelButton
			// 
			this._cancelButton.CausesValidation = false;
			this._cancelButton.Location = new System.Drawing.Point(370, 146);
			this._cancelButton.Name = "_cancelButton";
			this._cancelButton.Size = new System.Drawing.Size(110, 28);
			this._cancelButton.TabIndex = 12;
			this._cancelButton.Text = "Cancel";
			this._cancelButton.Click += new System.EventHandler(this._cancelButton_Click);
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
			this._libRootPathRegularExpressionValidator.ErrorMessage = "The root directory is not an invalid directory name, it maybe contains invalid ch" +
				"aractor(s), such as /:?*|<> .";
			this._libRootPathRegularExpressionValidator.Icon = ((System.Drawing.Icon)(resources.GetObject("_libRootPathRegularExpressionValidator.Icon")));
			this._libRootPathRegularExpressionValidator.ValidationExpression = "^(([a-zA-Z]:|\\\\)\\\\)(((\\.)|(\\.\\.)|([^\\\\/:\\*\\?\\u0022\\|<>\\. ](([^\\\\/:\\*\\?\\u0022\\" +
				"|<>\\. ])|([^\\\\/:\\*\\?\\u0022\\|<>]*[^\\\\/:\\*\\?\\u0022\\|<>\\. ]))?))(\\\\)?)*$";
			// 
			// _libNameRegularExpressionValidator
			// 
			this._libNameRegularExpressionValidator.ControlToValidate = this._libraryNameTextBox;
			this._libNameRegularExpressionValidator.ErrorMessage = "The library name is not an invalid directory name, it maybe contains invalid char" +
				"actor(s), such as /:?*|<> .";
			this._libNameRegularExpressionValidator.Icon = ((System.Drawing.Icon)(resources.GetObject("_libNameRegularExpressionValidator.Icon")));
			this._libNameRegularExpressionValidator.ValidationExpression = "^(([a-zA-Z]:|\\\\)\\\\)?(((\\.)|(\\.\\.)|([^\\\\/:\\*\\?\\u0022\\|<>\\. ](([^\\\\/:\\*\\?" +
				"\\u0022\\|<>\\. ])|([^\\\\/:\\*\\?\\u0022\\|<>]*[^\\\\/:\\*\\?\\u0022\\|<>\\. ]))?))" +
				"\\\\)*[^\\\\/:\\*\\?\\u0022\\|<>\\. ](([^\\\\/:\\*\\?\\u0022\\|<>\\. ])|([^\\\\/:\\*\\?" +
				"\\u0022\\|<>]*[^\\\\/:\\*\\?\\u0022\\|<>\\. ]))?$";
			// 
			// SaveAsLibraryDialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(8, 18);
			this.ClientSize = new System.Drawing.Size(499, 187);
			this.Controls.Add(this._cancelButton);
			this.Controls.Add(this._saveButton);
			this.Controls.Add(this._libraryNameTextBox);
			this.Controls.Add(this._libraryRootDirTextBox);
			this.Controls.Add(this._libraryNameLabel);
			this.Controls.Add(this._selectLibraryRootDirButton);
			this.Controls.Add(this._libraryRootDirLabel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "SaveAsLibraryDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Save As Library";
			((System.ComponentModel.ISupportInitialize)(this._libRootPathRequiredFieldValidator)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._libNameRequiredFieldValidator)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._libRootPathRegularExpressionValidator)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._libNameRegularExpressionValidator)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad (e);

			ChangeToXPStyleForButtonBase();

			// Seeding the name fires the name TextChanged handler while the root box is still
			// empty, and Save is then disabled explicitly, so the user must supply a root before
			// saving; focus goes to the root box.
			_libraryNameTextBox.Text = _node.Text;

			_saveButton.Enabled = false;
			_libraryRootDirTextBox.Select();
		}

		private void ChangeToXPStyleForButtonBase()
		{
			// Buttons switch to the system flat style only when the OS major version is above 4
			// and the minor version above 0 (5.1 passes, 5.0 does not), the visual style option is
			// 1, and a manifest file sits next to the executable.
			if( Environment.OSVersion.Version.Major > 4 && Environment.OSVersion.Version.Minor > 0
				&& NetNotesOptionSettings.WindowsVisualStyle == 1
				&& FileManager.Exists(Application.ExecutablePath + ".manifest") )
			{
				// Top-level buttons are restyled here, and every child control, button or not, is
				// then walked for nested buttons.
				for(int i = 0; i < this.Controls.Count; i ++)
				{
					if(this.Controls[i] is ButtonBase)
					{
						((ButtonBase)this.Controls[i]).FlatStyle = System.Windows.Forms.FlatStyle.System;
					}

					RecursivelyFormatForWinXP(this.Controls[i]);
				}
			}
		}

		/// <summary>
		/// Depth-first walk that restyles every ButtonBase among the descendants of control.
		/// </summary>
		private void RecursivelyFormatForWinXP(Control control)
		{
			for(int i = 0; i < control.Controls.Count; i ++)
			{
				if(control.Controls[i] is ButtonBase)
				{
					((ButtonBase)control.Controls[i]).FlatStyle = System.Windows.Forms.FlatStyle.System;
				}

				if (control.Controls.Count > 0)
				{
					RecursivelyFormatForWinXP(control.Controls[i]);
				}
			}
		}

		private void _cancelButton_Click(object sender, System.EventArgs e)
		{
			// Closes without saving; because this button does not cause validation, it works even
			// while a field is invalid.
			this.Close();
		}

		private void _selectLibraryRootDirButton_Click(object sender, System.EventArgs e)
		{
			using(Calterix.Framework.WinForms.FolderBrowser fb = new Calterix.Framework.WinForms.FolderBrowser())
			{
				fb.Title = NetNotesConfigurationSettings.ResourceManager.GetString("FolderBrowser.SelectLibraryRootPath");
				fb.NewDialogStyle = true;
				fb.NoNewFolderButton = false;

				// The typed root becomes the starting folder only if it is non-empty, valid and
				// existing; otherwise the browser opens at the last visited folder.
				String inputPath = _libraryRootDirTextBox.Text.Trim();
				if (inputPath.Length > 0 &&
					DirectoryManager.IsDirectoryPathValid(inputPath) && DirectoryManager.Exists(inputPath))
				{
					fb.InitialPath = inputPath;
				}
				else
				{
					fb.InitialPath = NetNotesConfigurationSettings.LastVisitedFolder;
				}

				if (fb.ShowDialog() == DialogResult.OK)
				{
					// LastVisitedFolder is written only when the choice differs ignoring case, and
					// the chosen path goes into the root box, which fires its TextChanged handler.
					if (String.Compare(NetNotesConfigurationSettings.LastVisitedFolder, fb.SelectedPath, true) != 0)
					{
						NetNotesConfigurationSettings.LastVisitedFolder = fb.SelectedPath;
					}

					_libraryRootDirTextBox.Text = fb.SelectedPath;
				}
			}
		}
		private void _saveButton_Click(object sender, System.EventArgs e)
		{
			bool flag	= true;
			String tipMessage	= "";
			String tipCaption	= "";
			DialogResult result	= DialogResult.None;

			// Make sure the new path and name are different to the original
			String originalPath	= _node.Path;
			// With a backslash separator, a node path such as C:\Notes\MyLib gives originalPath
			// C:\Notes\, keeping the separator through the +1.
			originalPath = originalPath.Substring(0, originalPath.LastIndexOf(DirectoryManager.DirectorySeparatorChar) + 1);
			String newPath = _libraryRootDirTextBox.Text.Trim();
			newPath = DirectoryManager.TrimTerminalBackSlash(newPath);
			// Appending the separator after the trim puts newPath in the same trailing-separator
			// form as originalPath for the comparison below.
			newPath += DirectoryManager.DirectorySeparatorChar;
			// Saving is refused only when both the parent directory and the name match the
			// original, compared case-insensitively; changing either one is enough.
			if (String.Compare(newPath, originalPath, true) == 0 &&
				String.Compare(_libraryNameTextBox.Text.Trim(), _node.Text, true) == 0)
			{
				tipMessage = NetNotesConfigurationSettings.ResourceManager.GetString("Message.LibraryRootPathNotChanged");
				tipCaption = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Error");

				result = MessageBox.Show(this, tipMessage, tipCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
				flag = false;
			}

			// Make sure this directory doesn't exist or need to be overwrited?
			if (flag)
			{
				String fullPath = newPath + _libraryNameTextBox.Text;
				// An existing target is deleted with its contents, recursive flag true, only after
				// the user answers Yes; No leaves it in place and ends the save.
				if (DirectoryManager.Exists(fullPath))
				{
					tipMessage = NetNotesConfigurationSettings.ResourceManager.GetString("Message.ComvfirmLibraryDeletion");
					tipCaption = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Warning");

					result = MessageBox.Show(this, tipMessage, tipCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
					if (result == DialogResult.Yes)
					{
						DirectoryManager.Delete(fullPath, true);
					}
					else
					{
						flag = false;
					}
				}

				// Save to local disk
				if (flag)
				{
					// Save stays disabled and the wait cursor shows while the save runs.
					_saveButton.Enabled = false;
					this.Cursor = Cursors.WaitCursor;

					#region Saving

					try
					{
						// Suppress the FileSystemWatcher, we don't wanna to reload currentLibraryNode when saving settings
						((MainForm)this.Owner).IsSchemaFileWatcherEnabled = false;

						// Need to check the authentication again if this is trial version
						// -------------------------------------------------------------------
						if (NetNotesConfigurationSettings.LicenseManager.DynamicLicense.IsTrial)
						{
							((MainForm)this.Owner).EnableRegistrationMenuItem();

							// Both thresholds are capped, at 69 and 100. For example, stored
							// values 80 and 150 give t1 69 and t2 100: a count of 70 brings a
							// reminder with an offer to register, while 100 or more throws a
							// LicenseException that the catch below handles.
							int t1 = (int)NetNotesConfigurationSettings.LicenseManager.StaticLicense.ThresholdValue1;
							if (t1 > 69)
							{
								t1 = 69;
							}

							int t2 = (int)NetNotesConfigurationSettings.LicenseManager.StaticLicense.ThresholdValue2;
							if (t2 > 100)
							{
								t2 = 100;
							}

							int articleCount = ((MainForm)this.Owner).CurrentLibraryNode.CountArticleNode(true, t2);
							NetNotesConfigurationSettings.ShowRemindDlgNum = articleCount;

							if (articleCount >= t2)
							{
								throw new LicenseException(typeof(SaveAsNewArticleDialog), this, "This copy of the software is not licenced.");
							}
							else if (articleCount >= t1)
							{
								tipMessage = String.Format(NetNotesConfigurationSettings.ResourceManager.GetString("Message.RemindRegistration"), "\n");
								tipCaption = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Warning");
								result = MessageBox.Show(this, tipMessage, tipCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
								if (result == DialogResult.Yes)
								{
									using (RegistrationDialog registration = new RegistrationDialog())
									{
										registration.ShowDialog(this);
									}
								}
							}
						}

						// Save the library
						// -----------------
						_node.SaveAsLibrary(NetNotesConfigurationSettings.CurrentLibraryVersion, newPath, _libraryNameTextBox.Text.Trim());

						this.Cursor = Cursors.Default;

						// Open newly created library directly(It may take a while to open, it colud be a vary large tree)
						tipMessage = NetNotesConfigurationSettings.ResourceManager.GetString("Message.OpenCreatedLibrary");
						tipCaption = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Information");
						result = MessageBox.Show(this, tipMessage, tipCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Information);
						if (result == DialogResult.Yes)
						{
							// fullPath is the root plus the name as typed; Close runs whether or
							// not the user opens the new library.
							OpenLibrary(fullPath);
						}

						this.Close();
					}
					catch(Exception exception)
					{
						this.Cursor = Cursors.Default;

						// A license failure offers registration: Yes shows RegistrationDialog
						// before PerformClick on Save, and No goes through the Cancel handler,
						// which closes the dialog.
						if (exception is LicenseException)
						{
							tipMessage = String.Format(String.Format(NetNotesConfigurationSettings.ResourceManager.GetString("Message.FunctionalityDisabled"), "\n"), "\n");
							tipCaption = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Error");
							result = MessageBox.Show(this, tipMessage, tipCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Error);
							if (result == DialogResult.Yes)
							{
								using (RegistrationDialog registration = new RegistrationDialog())
								{
									registration.ShowDialog(this);
								}

								// Post a click event for user if he/she register the software successfully
								this._saveButton.PerformClick();
							}
							else
							{
								this._cancelButton.PerformClick();
							}
						}
						else
						{
							// Record this exception
							NetNotesConfigurationSettings.LogManager.Publish(exception);

							// Report the problem to user
							tipMessage = NetNotesConfigurationSettings.ResourceManager.GetString("Message.OperationFailed");
							tipCaption = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Error");
							result = MessageBox.Show(this, tipMessage, tipCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Error);
							if (result == DialogResult.Yes)
							{
								using(NoRestartReportErrorDialog report = new NoRestartReportErrorDialog(exception))
								{
									report.ShowDialog();
								}
							}
						}
					}
					finally
					{
						// Restore the FileSystemWatcher
						Cursor.Current = Cursors.Default;
						((MainForm)this.Owner).IsSchemaFileWatcherEnabled = true;
					}

					#endregion
				}
			}
		}

		/// <summary>
		/// Does nothing for a null or empty path. Any exception from VerifyLibraryNode, the
		/// navigator load or the recent-list update lands in the catch, which drops the path from
		/// the recent list and reports it as missing.
		/// </summary>
		private void OpenLibrary(String libraryPath)
		{
			if (libraryPath != null && libraryPath.Length > 0)
			{
				try
				{
					NavigatorTreeNode.VerifyLibraryNode(libraryPath);

					Cursor.Current = Cursors.WaitCursor;

					// Load new Navigator
					((MainForm)this.Owner).InitNavigator(libraryPath);

					// Recent Opened Libraries
					NetNotesConfigurationSettings.PersisentRecentOpenedLibrary(libraryPath);
					((MainForm)this.Owner).CreateRecentOpenedLibrariesMenuItem();
					// --------------------------------------------------------------------------------------

					Cursor.Current = Cursors.Default;
				}
				catch
				{
					Cursor.Current = Cursors.Default;

					NetNotesConfigurationSettings.RemoveRecentOpenedLibrary(libraryPath);

					String tipMessage = "";
					String tipCaption = "";
					tipMessage = String.Format(NetNotesConfigurationSettings.ResourceManager.GetString("Message.LibraryNotExistWithName"), libraryPath);
					tipCaption = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Error");
					MessageBox.Show(this, tipMessage, tipCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}

		/// <summary>
		/// Save is enabled only while both boxes are non-empty; the lengths are untrimmed, so
		/// spaces alone count as text here.
		/// </summary>
		private void _txtLibraryName_TextChanged(object sender, System.EventArgs e)
		{
			if (_libraryRootDirTextBox.Text.Length > 0
				&& _libraryNameTextBox.Text.Length > 0)
			{
				_saveButton.Enabled = true;
			}
			else
			{
				_saveButton.Enabled = false;
			}
		}

		/// <summary>
		/// Same rule as the name handler, so editing either box reevaluates Save.
		/// </summary>
		private void _txtLibraryRootDir_TextChanged(object sender, System.EventArgs e)
		{
			if (_libraryRootDirTextBox.Text.Length > 0
				&& _libraryNameTextBox.Text.Length > 0)
			{
				_saveButton.Enabled = true;
			}
			else
			{
				_saveButton.Enabled = false;
			}
		}
	}
}
