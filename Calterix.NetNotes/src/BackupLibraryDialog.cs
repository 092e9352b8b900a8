/*
 * Lets the user zip one navigator node into a .zip file in a chosen folder. The constructor fills
 * the archive name from the node's text, and OnLoad fills the folder from the default archive
 * setting. The two TextChanged handlers keep Backup enabled only while both fields hold text. A
 * Backup click checks or creates the folder, asks before overwriting, and starts a worker thread
 * running BackupLibrary. The worker calls ZipTo with a progress callback and sends every UI change
 * back to the UI thread through Invoke. _inProgress, _backupThread and _zipFilePath are shared by
 * the two threads, and each run ends by closing the dialog through EndBackup.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Calterix.Framework.IO;
using Calterix.Framework.WinForms;
using Calterix.NetNotes.Components;
using Calterix.NetNotes.Configuration;

namespace Calterix.NetNotes
{
	public class BackupLibraryDialog : Form
	{
		#region Private Streuct ---------------------------------------------------
		private TextBox _pathTextBox;
		private TextBox _archiveFileNameTextBox;
		private Button _closeButton;
		private Button _selectPathButton;
		private RequiredFieldValidator _archiveRootPathRequiredFieldValidator;
		private RequiredFieldValidator _archiveNameRequiredFieldValidator;
		private RegularExpressionValidator _archiveRootPathRegularExpressionValidator;
		private RegularExpressionValidator _archiveNameRegularExpressionValidator;
        private System.Windows.Forms.Label _archiveNameLabel;
        private System.Windows.Forms.Label _archiveRootDirLabel;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private ProgressBar _theProgressBar;
		private Button _backupButton;
		private System.ComponentModel.Container components = null;
		#endregion

		#region Private Fields ----------------------------------------------------
		/// <summary>
		/// The node being archived: its Text seeds the archive name and its TotalFileNumber becomes
		/// the progress bar maximum.
		/// </summary>
		private NavigatorTreeNode	_node = null;
		/// <summary>
		/// Counts progress callbacks; UpdateTheProgressBar increments it and copies it into the
		/// bar, so the third callback shows value 3.
		/// </summary>
		private int					_currentProgressValue = 0;
		/// <summary>
		/// Filled by VerifyLibraryRootDir with the trimmed folder plus one separator, and read by
		/// the Backup click to build _zipFilePath.
		/// </summary>
		private string				_archivePath = "";
		/// <summary>
		/// Created on each started backup and kept so the Close button can abort it; it is null
		/// until the first backup starts.
		/// </summary>
		private System.Threading.Thread	_backupThread = null;
		/// <summary>
		/// Written by the worker (true at start, false in its finally) and read on the UI thread by
		/// the Close click and OnClosing.
		/// </summary>
		private bool				_inProgress = false;
		/// <summary>
		/// Built on the UI thread before the worker starts; the worker uses it for ZipTo, the
		/// success message and deleting a partial archive.
		/// </summary>
		private string				_zipFilePath = string.Empty;
		#endregion

		#region Constructor -------------------------------------------------------
		/// <summary>
		/// node must not be null, because its Text is read below and it is zipped later.
		/// </summary>
		public BackupLibraryDialog( NavigatorTreeNode node )
		{
			InitializeComponent();
			// Runs after InitializeComponent, because the validators it configures are created
			// there.
			PopulateRegularExpression();
			// Must run after InitializeComponent, because it replaces the designer's texts and
			// error messages.
			ApplyCulture();
			// Only button widths and heights are taken from configuration; the designer locations
			// stay as they are.
			ChangeSize();
			
			_node = node;
			// Setting Text raises _archiveFileNameTextBox_TextChanged; the path box is still empty
			// here, so Backup stays disabled until OnLoad re-checks it.
			_archiveFileNameTextBox.Text = _node.Text;
		}
		#endregion

		#region Private Methods ---------------------------------------------------

		void PopulateRegularExpression()
		{
			// Accepts a drive ("C:\") or a leading backslash, followed by segments separated by
			// backslashes. Each segment is ".", ".." or a name without reserved characters that
			// does not start or end with a dot or space. The trailing backslash is optional.
			_archiveRootPathRegularExpressionValidator.ValidationExpression = @"^(([a-zA-Z]:|\\)\\)(((\.)|(\.\.)|([^\\/:\*\?\u0022\|<>\. ](([^\\/:\*\?\u0022\|<>\. ])|([^\\/:\*\?\u0022\|<>]*[^\\/:\*\?\u0022\|<>\. ]))?))(\\)?)*$";
			// The name may not contain \ / : * ? " | < > and may not start or end with a dot or
			// space. "my notes" passes, " notes" fails.
			_archiveNameRegularExpressionValidator.ValidationExpression = @"^[^\\/:\*\?\u0022\|<>\. ](([^\\/:\*\?\u0022\|<>\. ])|([^\\/:\*\?\u0022\|<>]*[^\\/:\*\?\u0022\|<>\. ]))?$";
		}
 
		void ChangeSize()
		{
			_selectPathButton.Width					= NetNotesConfigurationSettings.ButtonWidth2;
			_backupButton.Height					= NetNotesConfigurationSettings.ButtonHeight;
			_backupButton.Width						= NetNotesConfigurationSettings.ButtonWidth1;
			_closeButton.Height						= NetNotesConfigurationSettings.ButtonHeight;
			_closeButton.Width						= NetNotesConfigurationSettings.ButtonWidth1;
		}

		void ApplyCulture()
		{
			this.Text												= NetNotesConfigurationSettings.ResourceManager.GetString("FormTitle.BackupLibraryDialog");
			_archiveRootDirLabel.Text								= NetNotesConfigurationSettings.ResourceManager.GetString("Label.ArchiveRootDir");
			_archiveNameLabel.Text									= NetNotesConfigurationSettings.ResourceManager.GetString("Label.ArchiveName");
			_backupButton.Text										= NetNotesConfigurationSettings.ResourceManager.GetString("Button.Backup");
			_closeButton.Text										= NetNotesConfigurationSettings.ResourceManager.GetString("Button.Cancel");

			_archiveRootPathRequiredFieldValidator.ErrorMessage		= NetNotesConfigurationSettings.ResourceManager.GetString("Message.ArchiveRootPathRequired");
			// The format gets three line breaks as arguments 1–3. The same message is built in
			// VerifyLibraryRootDir's catch block.
			_archiveRootPathRegularExpressionValidator.ErrorMessage	= string.Format(NetNotesConfigurationSettings.ResourceManager.GetString("Message.InvalidContentName"),
																		NetNotesConfigurationSettings.ResourceManager.GetString("Message.ArchiveRootPathInvalid"), "\n", "\n", "\n");
			_archiveNameRequiredFieldValidator.ErrorMessage			= NetNotesConfigurationSettings.ResourceManager.GetString("Message.ArchiveNameRequired");
			_archiveNameRegularExpressionValidator.ErrorMessage		= string.Format(NetNotesConfigurationSettings.ResourceManager.GetString("Message.InvalidContentName"),
																		NetNotesConfigurationSettings.ResourceManager.GetString("Message.ArchiveNameInvalid"), "\n", "\n", "\n");
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// For example, version 5.1 passes the version checks, while 5.0 and 6.0 fail them, because
		/// Minor must be above 0 as well as Major above 4.
		/// </summary>
		private void ChangeToXPStyleForButtonBase()
		{
			// Button styles change only when all four conditions hold, including a manifest file
			// next to the executable.
			if(	Environment.OSVersion.Version.Major > 4 && 
					Environment.OSVersion.Version.Minor > 0 &&
					NetNotesOptionSettings.WindowsVisualStyle == ( int )DialogBoxXPStyle.Yes && 
					FileManager.Exists(Application.ExecutablePath + ".manifest"))
			{
				for(int i = 0; i < this.Controls.Count; i++)
				{
					// BaseType matches only direct subclasses of ButtonBase.
					if(this.Controls[i].GetType().BaseType == typeof(ButtonBase))
					{
						((ButtonBase)this.Controls[i]).FlatStyle = FlatStyle.System;
					}

					// The check above handles the control itself; this call covers only its
					// children.
					RecursivelyFormatForWinXP(this.Controls[i]);
				}
			}
		}

		/// <summary>
		/// Walks the child tree depth first, applying the same direct-subclass test at every level.
		/// </summary>
		private void RecursivelyFormatForWinXP(System.Windows.Forms.Control control)
		{
			for(int i = 0; i < control.Controls.Count; i++)
			{
				if(control.Controls[i].GetType().BaseType == typeof(ButtonBase))
				{
					((ButtonBase)control.Controls[i]).FlatStyle = FlatStyle.System;
				}

				if(control.Controls.Count > 0)
				{
					RecursivelyFormatForWinXP(control.Controls[i]);
				}
			}
		}
		#endregion

		#region Protected Methods -------------------------------------------------
		protected override void OnLoad( EventArgs e )
		{
			base.OnLoad( e );	

			_theProgressBar.Visible	= false;

			// Runs in OnLoad rather than the constructor, so every control already exists when the
			// styles are changed.
			ChangeToXPStyleForButtonBase();
			
			// Assigning the path raises _pathTextBox_TextChanged, and the block below then sets
			// Backup's state and the focus again.
			_pathTextBox.Text = NetNotesOptionSettings.DefaultArchiveRootPath;
			// Same enabling rule as the TextChanged handlers: the path is trimmed, the name is
			// not.
			if( _pathTextBox.Text.Trim() != string.Empty && _archiveFileNameTextBox.Text != string.Empty )
			{
				_backupButton.Enabled	= true;
				// With both fields filled, focus goes to Backup; otherwise it goes to the path box
				// if that is blank, or else to the name box.
				_backupButton.Focus();
			}
			else
			{
				_backupButton.Enabled = false;
				if( _pathTextBox.Text.Trim() == string.Empty )
				{
					_pathTextBox.Select();
				}
				else
				{
					_archiveFileNameTextBox.Select();
				}
			}
		}

		protected override void OnClosing( System.ComponentModel.CancelEventArgs e )
		{
			// A close during a backup, for example from the title bar, is cancelled and turned
			// into a Close click that aborts the worker. The worker clears _inProgress before
			// EndBackup calls Close, so that later close is not cancelled.
			if( _inProgress )
			{
				e.Cancel = true;
				_closeButton.PerformClick();
			}
			base.OnClosing( e );
		}
		#endregion

		#region Windows Form Design Code ------------------------------------------
		/// <summary>
		/// Designer-built layout. ApplyCulture replaces the texts and error messages set here.
		/// CausesValidation is false on the Close and folder buttons, so they can be clicked while
		/// a field fails validation.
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
			((System.ComponentModel.ISupportInitialize)(this._archiveRootPathRequiredFieldValidator)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._archiveNameRequiredFieldValidator)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._archiveRootPathRegularExpressionValidator)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._archiveNameRegularExpressionValidator)).BeginInit();
            this.SuspendLayout();
            // 
            // _archiveNameLabel
            // 
            this._archiveNameLabel.Location = new System.Drawing.Point(5, 65);
            this._archiveNameLabel.Name = "_archiveNameLabel";
            this._archiveNameLabel.Size = new System.Drawing.Size(171, 24);
            this._archiveNameLabel.TabIndex = 2;
            this._archiveNameLabel.Text = "Archive File Name:";
            // 
            // _pathTextBox
            // 
            this._pathTextBox.Location = new System.Drawing.Point(5, 33);
            this._pathTextBox.Name = "_pathTextBox";
            this._pathTextBox.Size = new System.Drawing.Size(414, 25);
            this._pathTextBox.TabIndex = 3;
            this._pathTextBox.Text = "";
            this._pathTextBox.TextChanged += new System.EventHandler(this._pathTextBox_TextChanged);
            // 
            // _archiveRootDirLabel
            // 
            this._archiveRootDirLabel.Location = new System.Drawing.Point(5, 9);
            this._archiveRootDirLabel.Name = "_archiveRootDirLabel";
            this._archiveRootDirLabel.Size = new System.Drawing.Size(371, 24);
            this._archiveRootDirLabel.TabIndex = 4;
            this._archiveRootDirLabel.Text = "Where to store the archive:";
            // 
            // _archiveFileNameTextBox
            // 
            this._archiveFileNameTextBox.Location = new System.Drawing.Point(5, 89);
            this._archiveFileNameTextBox.Name = "_archiveFileNameTextBox";
            this._archiveFileNameTextBox.Size = new System.Drawing.Size(452, 25);
            this._archiveFileNameTextBox.TabIndex = 5;
            this._archiveFileNameTextBox.Text = "";
            this._archiveFileNameTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this._archiveFileNameTextBox_KeyDown);
            this._archiveFileNameTextBox.TextChanged += new System.EventHandler(this._archiveFileNameTextBox_TextChanged);
            // 
            // _backupButton
            // 
            this._backupButton.Location = new System.Drawing.Point(232, 129);
            this._backupButton.Name = "_backupButton";
            this._backupButton.Size = new System.Drawing.Size(110, 28);
            this._backupButton.TabIndex = 6;
            this._backupButton.Text = "Backup";
            this._backupButton.Click += new System.EventHandler(this._backupButton_Click);
            // 
            // _closeButton
            // 
            this._closeButton.CausesValidation = false;
            this._closeButton.Location = new System.Drawing.Point(350, 129);
            this._closeButton.Name = "_closeButton";
            this._closeButton.Size = new System.Drawing.Size(110, 28);
            this._closeButton.TabIndex = 7;
            this._closeButton.Text = "Close";
            this._closeButton.Click += new System.EventHandler(this._closeButton_Click);
            // 
            // _selectPathButton
            // 
            this._selectPathButton.CausesValidation = false;
            this._selectPathButton.Location = new System.Drawing.Point(422, 33);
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
            this._archiveNameRegularExpressionValidator.ErrorMessage = "The archive file name is not an invalid file name, it maybe contains invalid cha" +
                "ractor(s), such as /:?*|<> .";
            this._archiveNameRegularExpressionValidator.Icon = ((System.Drawing.Icon)(resources.GetObject("_archiveNameRegularExpressionValidator.Icon")));
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 65);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(272, 24);
            this.label1.TabIndex = 2;
            this.label1.Text = "Archive File Name:";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(8, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(341, 24);
            this.label2.TabIndex = 4;
            this.label2.Text = "Where to store the archive:";
            // 
            // _theProgressBar
            // 
            this._theProgressBar.Location = new System.Drawing.Point(5, 134);
            this._theProgressBar.Name = "_theProgressBar";
            this._theProgressBar.Size = new System.Drawing.Size(220, 18);
            this._theProgressBar.TabIndex = 9;
            this._theProgressBar.Visible = false;
            // 
            // BackupLibraryDialog
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(8, 18);
            this.ClientSize = new System.Drawing.Size(466, 165);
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
		#endregion

		#region Event Handlers ----------------------------------------------------
		private void _closeButton_Click( object sender, EventArgs e )
		{
			// While a backup runs, Close aborts the worker instead of closing. The worker's
			// finally block then resets the state and closes the dialog.
			if( _inProgress )
			{
				// The null check covers a Close click before any backup thread has been created.
				if( _backupThread != null )
				{
					_backupThread.Abort();
				}
			}
			else
			{
				Close();
			}
		}

		private void _selectPathButton_Click( object sender, EventArgs e )
		{
			// The using block disposes the folder dialog whether or not the user picks a folder.
			using(FolderBrowser folderDialog = new FolderBrowser())
			{
				folderDialog.NewDialogStyle = true;
				folderDialog.NoNewFolderButton = false;

				string _directoryPath = _pathTextBox.Text.Trim();
				// The typed folder is the starting point only if it is valid and exists; otherwise
				// the last visited folder is used.
				if( _directoryPath.Length > 0 && DirectoryManager.IsDirectoryPathValid(_directoryPath) && DirectoryManager.Exists( _directoryPath ))
				{
					folderDialog.InitialPath = _directoryPath;
				}
				else
				{
					folderDialog.InitialPath = NetNotesConfigurationSettings.LastVisitedFolder;
				}

				if( folderDialog.ShowDialog() == DialogResult.OK)
				{
					// The comparison ignores case, and the setting is written only when it
					// changes.
					if( string.Compare( NetNotesConfigurationSettings.LastVisitedFolder, folderDialog.SelectedPath, true ) != 0 )
					{
						NetNotesConfigurationSettings.LastVisitedFolder = folderDialog.SelectedPath;
					}

					// Setting the path raises _pathTextBox_TextChanged, which re-evaluates whether
					// Backup is enabled.
					_pathTextBox.Text = folderDialog.SelectedPath;
				}
			}

		}
			
		private void _backupButton_Click( object sender, EventArgs e)
		{
			string	_message		= "";
			string	_title			= "";
			DialogResult _result	= DialogResult.None;

			// VerifyLibraryRootDir shows its own messages and may create the folder; false means
			// the backup does not start.
			if(VerifyLibraryRootDir())
			{
				// _archivePath always ends with a separator after VerifyLibraryRootDir, so
				// "C:\Backup\" plus "Notes" gives "C:\Backup\Notes.zip".
				_zipFilePath = _archivePath + _archiveFileNameTextBox.Text.Trim() + ".zip";
				bool _goAhead = true;
				if(FileManager.Exists( _zipFilePath ))
				{
					_message = NetNotesConfigurationSettings.ResourceManager.GetString("Message.OverwriteArchiveFile");
					_title = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Confirm");
					_result	= MessageBox.Show( this, _message, _title, MessageBoxButtons.YesNo, MessageBoxIcon.Warning );
					// Answering No leaves the dialog open with Backup still enabled, so the user
					// can change the name.
					if( _result == DialogResult.No )
					{
						_goAhead = false;
					}
				}
		
				if( _goAhead )
				{
					// Disabling Backup stops a second click from starting another worker while
					// this one runs; EndBackup enables it again.
					_backupButton.Enabled						= false;
					_theProgressBar.Visible						= true;
					// The maximum is the node's total file count, and UpdateTheProgressBar adds
					// one per callback from ZipTo.
					_theProgressBar.Maximum						= _node.TotalFileNumber;
					_backupThread								= new System.Threading.Thread( new System.Threading.ThreadStart(BackupLibrary));
					// Start returns at once, so the UI thread keeps pumping messages and can serve
					// the worker's Invoke calls.
					_backupThread.Start();
		
				}
			}
		}

		/// <summary>
		/// Runs on the worker thread started by the Backup button. _isDone starts true and is
		/// cleared only in the catch block, so the success message appears only when ZipTo returns
		/// normally.
		/// </summary>
		private void BackupLibrary()
		{
			// Set here on the worker thread, not by the click handler.
			_inProgress = true;
			
			// Invoke blocks the worker until the UI thread has changed the cursor.
			Invoke( new SetCursorHandler( SetCursor ), new object[] { Cursors.WaitCursor } );

			string	_message = "";
			string	_title = "";

			bool _isDone = true;

			try
			{
				// UpdateTheProgressBar checks InvokeRequired, so it works whichever thread ZipTo
				// raises it on.
				_node.ZipTo( _zipFilePath, new EventHandler(UpdateTheProgressBar));
			}
			catch( Exception e )
			{
				_isDone = false;
				// An abort raised by the Close button is reported as a cancellation and is not
				// logged; every other exception is logged and reported as a failure.
				if( e is System.Threading.ThreadAbortException )
				{
					_message = NetNotesConfigurationSettings.ResourceManager.GetString("Message.BackupLibraryCancelled");
					_title = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Information");
				  
					ShowMessage( _message, _title, MessageBoxIcon.Information );
				}
				else
				{
					// Only unexpected failures are logged, before the failure message is shown.
					NetNotesConfigurationSettings.LogManager.Publish( e );
					_message = NetNotesConfigurationSettings.ResourceManager.GetString("Message.BackupLibraryFailed");
					_title = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Error");
				  
					ShowMessage( _message, _title, MessageBoxIcon.Stop );
				}
			}
			finally
			{
				// Cleared before EndBackup is invoked, so the Close in EndBackup is not cancelled
				// by OnClosing.
				_inProgress = false;

				Invoke( new SetCursorHandler( SetCursor ), new object[] { Cursors.Default } );
				
				if( _isDone )
				{
					_message = string.Format( NetNotesConfigurationSettings.ResourceManager.GetString("Message.BackupLibrarySucceeded"),
										_zipFilePath );
					_title = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Information");
				  
					ShowMessage( _message, _title, MessageBoxIcon.Information );
				}
				else if( FileManager.Exists( _zipFilePath ) )
				{
					try
					{
						FileManager.Delete( _zipFilePath );
					}
					catch
					{
					}
				}

				// The dialog closes after every run, whether it succeeded, failed or was
				// cancelled.
				Invoke( new MethodInvoker( EndBackup ) );
			}
		}

		/// <summary>
		/// Backup is enabled only when the trimmed path and the untrimmed name are both non-empty.
		/// A path of three spaces disables it, but a name of three spaces enables it.
		/// </summary>
		private void _pathTextBox_TextChanged( object sender, EventArgs e )
		{
			if( _pathTextBox.Text.Trim() != string.Empty && _archiveFileNameTextBox.Text != string.Empty )
			{
				_backupButton.Enabled	= true;
			}
			else
			{
				_backupButton.Enabled	= false;
			}
			
		}

		/// <summary>
		/// Applies the same rule as the path handler, so edits to either box keep Backup in step.
		/// </summary>
		private void _archiveFileNameTextBox_TextChanged( object sender, EventArgs e )
		{
			if( _pathTextBox.Text.Trim() != string.Empty && _archiveFileNameTextBox.Text != string.Empty )
			{
				_backupButton.Enabled	= true;
			}
			else
			{
				_backupButton.Enabled	= false;
			}		
		}

		private void UpdateTheProgressBar( object sender , EventArgs e )
		{
			// Called off the UI thread, the method sends itself to the UI thread, waits, and
			// returns; the second call does the update.
			if( InvokeRequired )
			{
				Invoke( new EventHandler( UpdateTheProgressBar ), new object[] { sender, e } );
				return;
			}
			_currentProgressValue++;
			_theProgressBar.Value = _currentProgressValue;
		}

		/// <summary>
		/// Delegate used to pass SetCursor to Invoke from the worker thread.
		/// </summary>
		private delegate void SetCursorHandler( Cursor cursor );

		private void SetCursor( Cursor cursor )
		{
			this.Cursor = cursor;
		}

		private delegate void ShowMessageHandler( string message, string title, MessageBoxIcon icon );

		/// <summary>
		/// When called from the worker, Invoke blocks until the user dismisses the box, so
		/// EndBackup and Close wait for that click.
		/// </summary>
		private void ShowMessage( string message, string title, MessageBoxIcon icon )
		{
			if( InvokeRequired )
			{
				Invoke( new ShowMessageHandler( ShowMessage ), new object[] { message, title, icon } );
				return;
			}
			MessageBox.Show( this, message, title, MessageBoxButtons.OK, icon );
		}

		/// <summary>
		/// Runs on the UI thread through Invoke at the end of every run; it restores the controls
		/// and closes the dialog.
		/// </summary>
		private void EndBackup()
		{
			_backupButton.Enabled		= true;
			_theProgressBar.Visible		= false;
			Close();
		}

		/// <summary>
		/// Returns true when the folder exists or the user agrees to create it. For example,
		/// "C:\Backup" becomes "C:\Backup\" in _archivePath.
		/// </summary>
		private bool VerifyLibraryRootDir()
		{
			bool _result			= true;

			// Any trailing backslash is trimmed before one separator is appended, so _archivePath
			// ends with the separator.
			_archivePath			= DirectoryManager.TrimLastBackwardSlash(_pathTextBox.Text.Trim());
			_archivePath			+= DirectoryManager.DirectorySeparatorChar;

			string	_message		= "";
			string	_title			= "";
			DialogResult _result2	= DialogResult.None;
	
			try
			{
				// Any exception here, from validation or from CreateDirectory, goes to the catch
				// block. It shows the invalid-path message and returns false.
				DirectoryManager.ValidateDirectoryPath( _archivePath );

				if(!DirectoryManager.Exists(_archivePath))
				{
					_message		= NetNotesConfigurationSettings.ResourceManager.GetString("Message.ArchiveRootPathNotExist");
					_title			= NetNotesConfigurationSettings.ResourceManager.GetString("Message.Confirm");
					_result2		= MessageBox.Show( this, _message, _title, MessageBoxButtons.YesNo, MessageBoxIcon.Question );
					// Declining to create the folder returns focus to the path box and stops the
					// backup.
					if( _result2 == DialogResult.Yes )
					{
						// Directory.CreateDirectory also creates any missing parent folders, and
						// an error goes to the catch block below.
						System.IO.Directory.CreateDirectory( _archivePath );
					}
					else
					{
						_pathTextBox.Focus();
						_pathTextBox.SelectAll();
						_result = false;
					}
				}
			}
			catch
			{
				_message			= string.Format(NetNotesConfigurationSettings.ResourceManager.GetString("Message.InvalidContentName"),
										NetNotesConfigurationSettings.ResourceManager.GetString("Message.ArchiveRootPathInvalid"), "\n", "\n", "\n");
				_title				= NetNotesConfigurationSettings.ResourceManager.GetString("Message.Error");
				  
				MessageBox.Show( this, _message, _title, MessageBoxButtons.OK, MessageBoxIcon.Stop);
				_pathTextBox.Focus();
				_pathTextBox.SelectAll();
				_result = false;
			}

			return _result;
		}

		/// <summary>
		/// Pressing Enter in the name box acts like clicking Backup.
		/// </summary>
		private void _archiveFileNameTextBox_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if( e.KeyCode == Keys.Enter)
			{
				_backupButton.PerformClick();
				// Handled stops further processing of the Enter key after the backup is started.
				e.Handled = true;
			}
		}
		#endregion
	}
}
