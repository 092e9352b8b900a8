/*
 * Zips a navigator node's library into an archive file in a chosen folder, on a background thread,
 * and shows its progress. The constructor proposes a file name from the node, and OnLoad fills in
 * the folder from the options. A Backup click checks or creates the folder, builds _zipFilePath,
 * asks before overwriting an existing file and starts BackupLibrary on a worker thread. The worker
 * calls the node's ZipTo with UpdateTheProgressBar as its callback and posts FinishBackup back to
 * the UI thread, which reports the outcome and closes the dialog. Closing or cancelling goes
 * through AbortBackupThread, which reads the _inProgress and _backupThread fields the worker
 * writes.
 */
using System;
using System.IO;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;

using Calterix.Framework.IO;
using Calterix.Framework.WinForms;
using Calterix.Framework.Resources;

using Calterix.NetNotes;
using Calterix.NetNotes.Configuration;

namespace Calterix.NetNotes.Components
{
	/// <summary>
	/// The dialog is not shown in the taskbar and opens centred on its parent; it works on the one
	/// node passed to its constructor.
	/// </summary>
	public class BackupLibraryDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TextBox		_pathTextBox;
		private System.Windows.Forms.TextBox		_archiveFileNameTextBox;
		private System.Windows.Forms.Button			_closeButton;
		private Calterix.Framework.WinForms.RequiredFieldValidator _archiveRootPathRequiredFieldValidator;
		private Calterix.Framework.WinForms.RequiredFieldValidator _archiveNameRequiredFieldValidator;
		private Calterix.Framework.WinForms.RegularExpressionValidator _archiveRootPathRegularExpressionValidator;
		private Calterix.Framework.WinForms.RegularExpressionValidator _archiveNameRegularExpressionValidator;
		private System.Windows.Forms.Label			_archiveNameLabel;
		private System.Windows.Forms.Label			_archiveRootDirLabel;
		private System.Windows.Forms.Label			label1;
		private System.Windows.Forms.Label			label2;
		private System.Windows.Forms.ProgressBar	_theProgressBar;
		private System.Windows.Forms.Button			_backupButton;
		private System.Windows.Forms.Label			_fileLabel;
		private System.Windows.Forms.Button _selectPathButton;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// The library being archived: its Text gives the default file name, TotalFileNumber sets
		/// the progress bar's maximum and ZipTo writes the archive.
		/// </summary>
		private NavigatorTreeNode					_node = null;
		
		/// <summary>
		/// Starts at zero and is only ever increased, by one per progress callback on the UI
		/// thread.
		/// </summary>
		private int									_currentProgressValue = 0;
		/// <summary>
		/// Set by VerifyLibraryRootDir to the trimmed folder with exactly one separator at the end,
		/// ready to have the file name appended.
		/// </summary>
		private string								_archivePath = "";
		/// <summary>
		/// Created by a Backup click and cleared by AbortBackupThread; the UI thread uses it to
		/// abort and join the worker.
		/// </summary>
		private Thread								_backupThread = null;
		/// <summary>
		/// Written by the worker thread and read on the UI thread, so a cancel can tell whether a
		/// backup is running.
		/// </summary>
		private bool								_inProgress = false;
		/// <summary>
		/// Set on the UI thread before the worker starts. The worker then zips to it, names it in
		/// the success message and deletes it after a failure or cancel.
		/// </summary>
		private string								_zipFilePath = string.Empty;

		/// <summary>
		/// Lets the worker post FinishBackup through BeginInvoke, so the message box and the
		/// control changes run on the UI thread.
		/// </summary>
		private delegate void FinishBackupHandler(string message, string caption, MessageBoxIcon icon);

		public BackupLibraryDialog(NavigatorTreeNode node)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// These calls come after InitializeComponent because they overwrite the expressions,
			// messages, texts and sizes the designer set on the controls it created.
			PopulateRegularExpression();
			ApplyCulture();
			ChangeSize();

			// The node must not be null: the next line reads its Text. Setting the name box's text
			// raises _archiveFileNameTextBox_TextChanged, whose handler was attached in
			// InitializeComponent.
			_node = node;
			// The default archive name is the node's text plus ".zip".
			_archiveFileNameTextBox.Text = string.Format("{0}.zip", _node.Text);
		}

		private void PopulateRegularExpression()
		{
			// A root is either a drive ("C:\"), a leading "\\" or, on this machine, "/". It is followed by segments that
			// are ".", "..", or names with none of \/:*?"|<> and no leading or trailing dot or
			// space. A final backslash is optional. "C:\Backup\" matches; "Backup" does not.
			this._archiveRootPathRegularExpressionValidator.ValidationExpression = @"^((([a-zA-Z]:|\\)\\)|/)(((\.)|(\.\.)|([^\\/:\*\?\u0022\|<>\. ](([^\\/:\*\?\u0022\|<>\. ])|([^\\/:\*\?\u0022\|<>]*[^\\/:\*\?\u0022\|<>\. ]))?))(\\|/)?)*$";
			// The name is one allowed character, or a longer name not starting or ending with a
			// dot or space. "Notes.zip" matches and ".zip" does not. No ".zip" extension is
			// required.
			this._archiveNameRegularExpressionValidator.ValidationExpression = @"^[^\\/:\*\?\u0022\|<>\. ](([^\\/:\*\?\u0022\|<>\. ])|([^\\/:\*\?\u0022\|<>]*[^\\/:\*\?\u0022\|<>\. ]))?$";
		}

		/// <summary>
		/// Replaces the designer's button sizes with the sizes from the configuration settings, so
		/// every dialog's buttons match.
		/// </summary>
		private void ChangeSize()
		{
			this._selectPathButton.Width = NetNotesConfigurationSettings.ButtonWidth2;
			this._backupButton.Height = NetNotesConfigurationSettings.ButtonHeight;
			this._backupButton.Width = NetNotesConfigurationSettings.ButtonWidth1;
			this._closeButton.Height = NetNotesConfigurationSettings.ButtonHeight;
			this._closeButton.Width = NetNotesConfigurationSettings.ButtonWidth1;
		}

		private void ApplyCulture()
		{
			// Every visible text comes from the resource manager and replaces the English designer
			// text.
			this.Text = NetNotesConfigurationSettings.ResourceManager.GetString("FormTitle.BackupLibraryDialog");
			
			this._archiveRootDirLabel.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Label.ArchiveRootDir");
			this._archiveNameLabel.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Label.ArchiveName");
			this._backupButton.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Button.Backup");
			this._closeButton.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Button.Cancel");

			this._archiveRootPathRequiredFieldValidator.ErrorMessage = NetNotesConfigurationSettings.ResourceManager.GetString("Message.ArchiveRootPathRequired");
			// Both fields share one message template. The three "\n" arguments fill its later
			// format placeholders.
			this._archiveRootPathRegularExpressionValidator.ErrorMessage = string.Format(NetNotesConfigurationSettings.ResourceManager.GetString("Message.InvalidContentName"),
				NetNotesConfigurationSettings.ResourceManager.GetString("Message.ArchiveRootPathInvalid"), "\n", "\n", "\n");
			this._archiveNameRequiredFieldValidator.ErrorMessage = NetNotesConfigurationSettings.ResourceManager.GetString("Message.ArchiveNameRequired");
			this._archiveNameRegularExpressionValidator.ErrorMessage = string.Format(NetNotesConfigurationSettings.ResourceManager.GetString("Message.InvalidContentName"),
				NetNotesConfigurationSettings.ResourceManager.GetString("Message.ArchiveNameInvalid"), "\n", "\n", "\n");		
		}
	
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		private void ChangeToXPStyleForButtonBase()
		{
			// Button styling changes only when the OS version has major above 4 and minor above 0
			// (for example 5.1), the visual style option is 1, and a ".manifest" file sits beside
			// the executable.
			if(System.Environment.OSVersion.Version.Major > 4 && System.Environment.OSVersion.Version.Minor > 0
				&& NetNotesOptionSettings.WindowsVisualStyle == 1 && FileManager.Exists(Application.ExecutablePath + ".manifest"))
			{
				for(int i = 0; i < this.Controls.Count; i ++)
				{
					if(this.Controls[i] is ButtonBase)
						((ButtonBase)(this.Controls[i])).FlatStyle = System.Windows.Forms.FlatStyle.System;
					// Top-level buttons are restyled above; this call goes into each control's
					// children as well.
					RecursivelyFormatForWinXP(this.Controls[i]);
				}
			}
		}
		
		/// <summary>
		/// This walks nested containers so buttons inside panels or group boxes are restyled too.
		/// </summary>
		private void RecursivelyFormatForWinXP(Control control)
		{
			for(int i = 0; i < control.Controls.Count; i ++)
			{
				if(control.Controls[i] is ButtonBase)
					((ButtonBase)(control.Controls[i])).FlatStyle = System.Windows.Forms.FlatStyle.System;
				if(control.Controls.Count > 0)
					RecursivelyFormatForWinXP(control.Controls[i]);
			}
		}
		
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad (e);
			this._theProgressBar.Visible = false;
			ChangeToXPStyleForButtonBase();

			// Setting the text raises _pathTextBox_TextChanged, which applies the same enable rule
			// as the block below; the block adds the focus choice.
			this._pathTextBox.Text = NetNotesOptionSettings.DefaultArchiveRootPath;
			// Backup is enabled only when both fields have text. Otherwise focus goes to the first
			// empty field.
			if(this._pathTextBox.Text.Trim().Length > 0 && this._archiveFileNameTextBox.Text.Length > 0)
			{
				this._backupButton.Enabled = true;
				this._backupButton.Focus();
			}
			else
			{
				this._backupButton.Enabled = false;
				if(this._pathTextBox.Text.Trim().Length == 0)
					this._pathTextBox.Select();
				else
					this._archiveFileNameTextBox.Select();
			}
		}
		
		protected override void OnClosing(CancelEventArgs e)
		{
			// Closing during a backup cancels the worker first.
			AbortBackupThread();
		}

		/// <summary>
		/// The Close and "..." buttons have CausesValidation false, so they still work while a
		/// field fails its validator.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(BackupLibraryDialog));
			this._archiveNameLabel = new System.Windows.Forms.Label();
			this._pathTextBox = new System.Windows.Forms.TextBox();
			this._archiveRootDirLabel = new System.Windows.Forms.Label();
			this._archiveFileNameTextBox = new System.Windows.Forms.TextBox();
			this._backupButton = new System.Windows.Forms.Button();
			this._closeButton = new System.Windows.Forms.Button();
			this._selectPathButton = new System.Windows.Forms.Button();
			this._archiveRootPathRequiredFieldValidator = new Calterix.Framework.WinForms.RequiredFieldValidator();
			this._archiveNameRequiredFieldValidator = new Calterix.Framework.WinForms.RequiredFieldValidator();
			this._archiveRootPathRegularExpressionValidator = new Calterix.Framework.WinForms.RegularExpressionValidator();
			this._archiveNameRegularExpressionValidator = new Calterix.Framework.WinForms.RegularExpressionValidator();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this._theProgressBar = new System.Windows.Forms.ProgressBar();
			this._fileLabel = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this._archiveRootPathRequiredFieldValidator)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._archiveNameRequiredFieldValidator)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._archiveRootPathRegularExpressionValidator)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._archiveNameRegularExpressionValidator)).BeginInit();
			this.SuspendLayout();
			// 
			// _archiveNameLabel
			// 
			this._archiveNameLabel.Location = new System.Drawing.Point(16, 67);
			this._archiveNameLabel.Name = "_archiveNameLabel";
			this._archiveNameLabel.Size = new System.Drawing.Size(171, 24);
			this._archiveNameLabel.TabIndex = 2;
			this._archiveNameLabel.Text = "Archive File Name:";
			// 
			// _pathTextBox
			// 
			this._pathTextBox.Location = new System.Drawing.Point(16, 34);
			this._pathTextBox.Name = "_pathTextBox";
			this._pathTextBox.Size = new System.Drawing.Size(426, 20);
			this._pathTextBox.TabIndex = 3;
			this._pathTextBox.Text = "";
			this._pathTextBox.TextChanged += new System.EventHandler(this._pathTextBox_TextChanged);
			// 
			// _archiveRootDirLabel
			// 
			this._archiveRootDirLabel.Location = new System.Drawing.Point(16, 11);
			this._archiveRootDirLabel.Name = "_archiveRootDirLabel";
			this._archiveRootDirLabel.Size = new System.Drawing.Size(371, 24);
			this._archiveRootDirLabel.TabIndex = 4;
			this._archiveRootDirLabel.Text = "Where to store the archive:";
			// 
			// _archiveFileNameTextBox
			// 
			this._archiveFileNameTextBox.Location = new System.Drawing.Point(16, 91);
			this._archiveFileNameTextBox.Name = "_archiveFileNameTextBox";
			this._archiveFileNameTextBox.Size = new System.Drawing.Size(463, 20);
			this._archiveFileNameTextBox.TabIndex = 5;
			this._archiveFileNameTextBox.Text = "";
			this._archiveFileNameTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this._archiveFileNameTextBox_KeyDown);
			this._archiveFileNameTextBox.TextChanged += new System.EventHandler(this._archiveFileNameTextBox_TextChanged);
			// 
			// _backupButton
			// 
			this._backupButton.Location = new System.Drawing.Point(250, 216);
			this._backupButton.Name = "_backupButton";
			this._backupButton.Size = new System.Drawing.Size(110, 28);
			this._backupButton.TabIndex = 6;
			this._backupButton.Text = "Backup";
			this._backupButton.Click += new System.EventHandler(this._backupButton_Click);
			// 
			// _closeButton
			// 
			this._closeButton.CausesValidation = false;
			this._closeButton.Location = new System.Drawing.Point(370, 216);
			this._closeButton.Name = "_closeButton";
			this._closeButton.Size = new System.Drawing.Size(110, 28);
			this._closeButton.TabIndex = 7;
			this._closeButton.Text = "Close";
			this._closeButton.Click += new System.EventHandler(this._closeButton_Click);
			// 
			// _selectPathButton
			// 
			this._selectPathButton.CausesValidation = false;
			this._selectPathButton.Location = new System.Drawing.Point(442, 34);
			this._selectPathButton.Name = "_selectPathButton";
			this._selectPathButton.Size = new System.Drawing.Size(38, 25);
			this._selectPathButton.TabIndex = 8;
			this._selectPathButton.Text = "...";
			this._selectPathButton.Click += new System.EventHandler(this._selectPathButton_Click);
			// 
			// _archiveRootPathRequiredFieldValidator
			// 
			this._archiveRootPathRequiredFieldValidator.ControlToValidate = this._pathTextBox;
			this._archiveRootPathRequiredFieldValidator.ErrorMessage = "The archive root path is rquired.";
			this._archiveRootPathRequiredFieldValidator.Icon = ((System.Drawing.Icon)(resources.GetObject("_archiveRootPathRequiredFieldValidator.Icon")));
			// 
			// _archiveNameRequiredFieldValidator
			// 
			this._archiveNameRequiredFieldValidator.ControlToValidate = this._archiveFileNameTextBox;
			this._archiveNameRequiredFieldValidator.ErrorMessage = "The archive file name is required.";
			this._archiveNameRequiredFieldValidator.Icon = ((System.Drawing.Icon)(resources.GetObject("_archiveNameRequiredFieldValidator.Icon")));
			// 
			// _archiveRootPathRegularExpressionValidator
			// 
			this._archiveRootPathRegularExpressionValidator.ControlToValidate = this._pathTextBox;
			this._archiveRootPathRegularExpressionValidator.ErrorMessage = "The archive root path is invliad.";
			this._archiveRootPathRegularExpressionValidator.Icon = ((System.Drawing.Icon)(resources.GetObject("_archiveRootPathRegularExpressionValidator.Icon")));
			// 
			// _archiveNameRegularExpressionValidator
			// 
			this._archiveNameRegularExpressionValidator.ControlToValidate = this._archiveFileNameTextBox;
			this._archiveNameRegularExpressionValidator.ErrorMessage = "The archive file name is not an invalid file name, it maybe contains invalid char" +
				"actor(s), such as /:?*|<> .";
			this._archiveNameRegularExpressionValidator.Icon = ((System.Drawing.Icon)(resources.GetObject("_archiveNameRegularExpressionValidator.Icon")));
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 67);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(272, 24);
			this.label1.TabIndex = 2;
			this.label1.Text = "Archive File Name:";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(16, 11);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(341, 24);
			this.label2.TabIndex = 4;
			this.label2.Text = "Where to store the archive:";
			// 
			// _theProgressBar
			// 
			this._theProgressBar.Location = new System.Drawing.Point(16, 224);
			this._theProgressBar.Name = "_theProgressBar";
			this._theProgressBar.Size = new System.Drawing.Size(230, 18);
			this._theProgressBar.TabIndex = 9;
			this._theProgressBar.Visible = false;
			// 
			// _fileLabel
			// 
			this._fileLabel.Location = new System.Drawing.Point(16, 136);
			this._fileLabel.Name = "_fileLabel";
			this._fileLabel.Size = new System.Drawing.Size(463, 64);
			this._fileLabel.TabIndex = 10;
			// 
			// BackupLibraryDialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(8, 18);
			this.ClientSize = new System.Drawing.Size(499, 257);
			this.Controls.Add(this._fileLabel);
			this.Controls.Add(this._theProgressBar);
			this.Controls.Add(this._selectPathButton);
			this.Controls.Add(this._closeButton);
			this.Controls.Add(this._backupButton);
			this.Controls.Add(this._archiveFileNameTextBox);
			this.Controls.Add(this._pathTextBox);
			this.Controls.Add(this._archiveRootDirLabel);
			this.Controls.Add(this._archiveNameLabel);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.label2);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "BackupLibraryDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Zip And Archive";
			((System.ComponentModel.ISupportInitialize)(this._archiveRootPathRequiredFieldValidator)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._archiveNameRequiredFieldValidator)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._archiveRootPathRegularExpressionValidator)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._archiveNameRegularExpressionValidator)).EndInit();
			this.ResumeLayout(false);

		}


		private void AbortBackupThread()
		{
			// Outside a running backup this does nothing. That covers an idle close, and a close
			// after the worker's finally block has reset _inProgress.
			if(_inProgress && _backupThread != null)
			{
				this._fileLabel.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Cancelling");
				// Join blocks until the worker has run its catch and finally blocks.
				_backupThread.Abort();
				_backupThread.Join();
				// The worker has posted its end (the cancelled message, then Close), which runs
				// here, before the dialog closes.
				Application.DoEvents();
				// Clearing the field means a second close or cancel does not abort again.
				_backupThread = null;
			}
		}

		/// <summary>
		/// If a backup was aborted, the FinishBackup the worker posted has already run during
		/// DoEvents and closed the dialog; this Close then follows it.
		/// </summary>
		private void _closeButton_Click(object sender, System.EventArgs e)
		{
			AbortBackupThread();
			this.Close();
		}

		private void _selectPathButton_Click(object sender, System.EventArgs e)
		{
			// The browser is disposed when the using block ends, whether the user chose a folder
			// or cancelled.
			using(FolderBrowser folderBrowser = new FolderBrowser())
			{
				folderBrowser.Title = NetNotesConfigurationSettings.ResourceManager.GetString("FolderBrowser.SelectArchiveRootPath");
				folderBrowser.NewDialogStyle = true;
				folderBrowser.NoNewFolderButton = false;
				
				string selectedPath = this._pathTextBox.Text.Trim();
				// The browser opens at the typed folder only if it is a valid, existing path;
				// otherwise it opens at the last visited folder.
				if(selectedPath.Length > 0 && DirectoryManager.IsDirectoryPathValid(selectedPath) && DirectoryManager.Exists(selectedPath))
					folderBrowser.InitialPath = selectedPath;
				else
					folderBrowser.InitialPath = NetNotesConfigurationSettings.LastVisitedFolder;

				if(folderBrowser.ShowDialog() == DialogResult.OK)
				{
					// The comparison ignores case, so the setting is written only when the folder
					// really changed.
					if(string.Compare(NetNotesConfigurationSettings.LastVisitedFolder, folderBrowser.SelectedPath, true) != 0)
						NetNotesConfigurationSettings.LastVisitedFolder = folderBrowser.SelectedPath;
					// Setting the text raises _pathTextBox_TextChanged, which enables Backup when
					// a file name is present.
					this._pathTextBox.Text = folderBrowser.SelectedPath;
				}
			}
		}

		/// <summary>
		/// Nothing starts unless the folder check passes. When it fails, VerifyLibraryRootDir has
		/// already shown a message or put focus back on the path.
		/// </summary>
		private void _backupButton_Click(object sender, System.EventArgs e)
		{
			string message = string.Empty;
			string caption = string.Empty;
			DialogResult dialogResult = DialogResult.None;
			if(this.VerifyLibraryRootDir())
			{
				// _archivePath already ends with a separator, added in VerifyLibraryRootDir, so
				// this must run after that check. For example, "C:\Backup\" plus "Notes.zip" gives
				// "C:\Backup\Notes.zip".
				_zipFilePath = this._archivePath + this._archiveFileNameTextBox.Text.Trim();
				bool isArchive = true;

				if(FileManager.Exists(_zipFilePath))
				{
					message = NetNotesConfigurationSettings.ResourceManager.GetString("Message.OverwriteArchiveFile");
					caption = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Confirm");
					dialogResult = MessageBox.Show(this, message, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
					// Answering No leaves the dialog open with Backup still enabled, so the user
					// can change the name and try again.
					if(dialogResult == DialogResult.No)
						isArchive = false;
				}
				
				if(isArchive)
				{
					// Disabling the button keeps a second worker from starting while one runs;
					// FinishBackup enables it again.
					this._backupButton.Enabled = false;
					this._theProgressBar.Visible = true;

					// Each progress callback advances the bar by one, so the maximum is the node's
					// total file count.
					this._theProgressBar.Maximum = this._node.TotalFileNumber;
					// ZipTo runs off the UI thread, so the dialog keeps painting, shows progress
					// and can be cancelled meanwhile.
					_backupThread = new Thread(new ThreadStart(BackupLibrary));
					_backupThread.Start();
				}
			}
		}

		/// <summary>
		/// Runs on the worker thread and changes no control directly; every UI update goes through
		/// BeginInvoke.
		/// </summary>
		private void BackupLibrary()
		{
			string		message = "";
			string		caption = "";
			MessageBoxIcon	icon = MessageBoxIcon.None;
			
			// AbortBackupThread only acts while this flag is true, so it is set on the worker
			// before zipping begins.
			_inProgress = true;
			bool isSucceed = true;
			try
			{
				// ZipTo raises the handler on this worker thread; UpdateTheProgressBar moves each
				// call onto the UI thread.
				_node.ZipTo(_zipFilePath, new EventHandler(this.UpdateTheProgressBar));
			}
			catch(Exception exception)
			{
				isSucceed = false;
				// Cancelling from AbortBackupThread lands here. A cancel gets an information
				// message and is not logged, unlike a real failure.
				if(exception is ThreadAbortException)
				{
					message = NetNotesConfigurationSettings.ResourceManager.GetString("Message.BackupLibraryCancelled");
					caption = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Information");
					icon = MessageBoxIcon.Information;
				}
				else
				{
					NetNotesConfigurationSettings.LogManager.Publish(exception);
					message = NetNotesConfigurationSettings.ResourceManager.GetString("Message.BackupLibraryFailed");
					caption = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Error");
					icon = MessageBoxIcon.Error;
				}
			}
			finally
			{
				// A ThreadAbortException is raised again when the catch block ends, but this
				// finally block still runs, so a cancelled backup is also cleaned up and reported.
				_inProgress = false;
				if(isSucceed)
				{
					message = string.Format(NetNotesConfigurationSettings.ResourceManager.GetString("Message.BackupLibrarySucceeded"), _zipFilePath);
					caption = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Information");
					icon = MessageBoxIcon.Information;
				}
				else if(FileManager.Exists(_zipFilePath))
				{
					try
					{
						FileManager.Delete(_zipFilePath);
					}
					catch
					{
					}
				}
				// The dialog closes after every outcome, whether success, cancel or failure.
				this.BeginInvoke(new FinishBackupHandler(this.FinishBackup), new object[]{message, caption, icon});
			}
		}

		/// <summary>
		/// Runs on the UI thread, posted by BackupLibrary. The message box is modal, so the dialog
		/// closes only after the user dismisses it.
		/// </summary>
		private void FinishBackup(string message, string caption, MessageBoxIcon icon)
		{
			MessageBox.Show(this, message, caption, MessageBoxButtons.OK, icon);
			this._backupButton.Enabled = true;
			this._theProgressBar.Visible = false;
			this.Close();
		}

		/// <summary>
		/// The path is trimmed before it is checked and the name is not. For example, a path of "
		/// " disables Backup, while a name of " " enables it.
		/// </summary>
		private void _pathTextBox_TextChanged(object sender, System.EventArgs e)
		{
			if(this._pathTextBox.Text.Trim().Length > 0 && this._archiveFileNameTextBox.Text.Length > 0)
				this._backupButton.Enabled = true;
			else
				this._backupButton.Enabled = false;
		}
		
		/// <summary>
		/// Uses the same rule as _pathTextBox_TextChanged, so the button state does not depend on
		/// which field was edited last.
		/// </summary>
		private void _archiveFileNameTextBox_TextChanged(object sender, System.EventArgs e)
		{
			if(this._pathTextBox.Text.Trim().Length > 0 && this._archiveFileNameTextBox.Text.Length > 0)
				this._backupButton.Enabled = true;
			else
				this._backupButton.Enabled = false;
		}

		/// <summary>
		/// Called on the worker thread by ZipTo. When the call is not on the UI thread, it posts
		/// itself there with the same arguments and returns.
		/// </summary>
		private void UpdateTheProgressBar(object sender, EventArgs e)
		{
			if(this.InvokeRequired)
			{
				this.BeginInvoke(new EventHandler(this.UpdateTheProgressBar), new object[]{sender, e});
				return;
			}
			// The sender's text names the item being zipped.
			this._fileLabel.Text = sender.ToString();
			// For example, when TotalFileNumber is 3, three callbacks bring the bar to 3, its
			// maximum.
			this._currentProgressValue += 1;	
			this._theProgressBar.Value = this._currentProgressValue;
		}

		/// <summary>
		/// Returns true when the folder exists or the user agrees to create it. In every case it
		/// first sets _archivePath, which _backupButton_Click depends on.
		/// </summary>
		private bool VerifyLibraryRootDir()
		{
			bool				bPathOK = true;

			// The trailing backslash is trimmed and one separator is appended. That way
			// "C:\Backup" and "C:\Backup\" yield the same _archivePath.
			this._archivePath = DirectoryManager.TrimTerminalBackSlash(this._pathTextBox.Text.Trim());
			this._archivePath += DirectoryManager.DirectorySeparatorChar;

			string				message = "";
			string				caption = "";
			DialogResult		dialogResult = DialogResult.None;
			try
			{
				// Any exception from validation or directory creation falls to the catch and shows
				// the invalid-path message.
				DirectoryManager.ValidateDirectoryPath(this._archivePath);
				if(!DirectoryManager.Exists(this._archivePath))
				{
					message = NetNotesConfigurationSettings.ResourceManager.GetString("Message.ArchiveRootPathNotExist");
					caption = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Confirm");
					dialogResult = MessageBox.Show(this, message, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
					if(dialogResult == DialogResult.Yes)
					{
						// CreateDirectory also creates any missing parent folders, so a nested new
						// path works in one step.
						Directory.CreateDirectory(this._archivePath);
					}
					else 
					{
						// A declined folder creation returns focus to the path so it can be
						// edited.
						_pathTextBox.Focus();
						_pathTextBox.SelectAll();
						bPathOK = false;
					}
				}
			}
			catch
			{
				message = string.Format(NetNotesConfigurationSettings.ResourceManager.GetString("Message.InvalidContentName"),
					NetNotesConfigurationSettings.ResourceManager.GetString("Message.ArchiveRootPathInvalid"), "\n", "\n", "\n");
				caption = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Error");
				MessageBox.Show(this, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
				_pathTextBox.Focus();
				_pathTextBox.SelectAll();
				bPathOK = false;
			}
			
			return bPathOK;
		}

		/// <summary>
		/// Lets the user start the backup from the name box without reaching for the mouse.
		/// </summary>
		private void _archiveFileNameTextBox_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Enter)
			{
				// Enter in the name box starts the backup. Handled keeps the key from being
				// processed further.
				this._backupButton.PerformClick();
				// PerformClick does nothing while Backup is disabled, so Enter cannot start a
				// backup that the button state does not allow.
				e.Handled = true;
			}
		}
	}
}
