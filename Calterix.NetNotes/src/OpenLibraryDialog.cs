using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Calterix.Framework.IO;
using Calterix.Framework.WinForms;
using Calterix.NetNotes.Components;
using Calterix.NetNotes.Configuration;

// The PageImporter builds this dialog too, in its own namespace, so that its own MainForm owns it.
#if PAGE_IMPORTER
namespace Calterix.NetNotes.PageImporter
#else
namespace Calterix.NetNotes
#endif
{
	/// <summary>
	/// Summary description for OpenLibraryDialog.
	/// </summary>
	public class OpenLibraryDialog : Form
	{    
		private Button _cancelButton;
		private Button _openButton;
		private TextBox _libraryPathTextBox;
		private Button _selectLibraryButton;
		private CheckBox _setAsDefaultLibraryCheckBox;
		private RequiredFieldValidator _libraryPathRequiredFieldValidator;
		private RegularExpressionValidator _libraryPathRegularExpressionValidator;
		private Label _libraryPathLabel;
		private System.ComponentModel.Container components = null;

		#region Properties

		/// <summary>
		/// Constructor
		/// </summary>
		public OpenLibraryDialog()
		{
			// InitializeComponent must run first because the later steps change controls it
			// creates. ApplyCulture then overwrites the designer texts, and ChangeSize overwrites
			// the designer sizes.
			InitializeComponent();      
      PopulateRegularExpression();
      ApplyCulture();      
      ChangeSize();
		}

		#endregion

		#region Methords


    private void PopulateRegularExpression()
    {
      //  Explanation:
      //  if starts with "[a-z]:\" or "\" (or "/" on this machine), it must be followed by any number of folders/subfolders with "\" (or "/") in between
      //  folder/subfolder name follows rules,
      //    it may be "." or ".."
      //    it cannot contain "\" 
      //    it cannot contain "/" 
      //    it cannot contain ":" 
      //    it cannot contain "*" 
      //    it cannot contain "?" 
      //    it cannot contain """ 
      //    it cannot contain "<" 
      //    it cannot contain ">" 
      //    it cannot contain "|"
      //    otherwise it cannot start or end with a space or "."
      //
      //    it permits any other character found in unicode. 
      //    end of explanation
      _libraryPathRegularExpressionValidator.ValidationExpression = 
        @"^((([a-zA-Z]:|\\)\\)|/)(((\.)|(\.\.)|([^\\/:\*\?\u0022\|<>\. ](([^\\/:\*\?\u0022\|<>\. ])|([^\\/:\*\?\u0022\|<>]*[^\\/:\*\?\u0022\|<>\. ]))?))(\\|/)?)*$";      
    }


    private void ChangeSize()
    {
      _selectLibraryButton.Width = NetNotesConfigurationSettings.ButtonWidth2;

      _openButton.Height = NetNotesConfigurationSettings.ButtonHeight;
      _openButton.Width = NetNotesConfigurationSettings.ButtonWidth1;

      _cancelButton.Height = NetNotesConfigurationSettings.ButtonHeight;
      _cancelButton.Width = NetNotesConfigurationSettings.ButtonWidth1;
    }

    
		private void ApplyCulture()
		{         
      this.Text = NetNotesConfigurationSettings.ResourceManager.GetString("FormTitle.OpenLibraryDialog");

      _libraryPathLabel.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Label.LibraryPath");

      _setAsDefaultLibraryCheckBox.Text = NetNotesConfigurationSettings.ResourceManager.GetString("CheckBox.SetAsDefaultLibrary");

      _libraryPathRequiredFieldValidator.ErrorMessage = NetNotesConfigurationSettings.ResourceManager.GetString("Message.LibPathRequired");
      // The format's first placeholder takes the invalid-path text and the next three take line
      // breaks.
      _libraryPathRegularExpressionValidator.ErrorMessage = string.Format(
        NetNotesConfigurationSettings.ResourceManager.GetString("Message.InvalidContentName"),
        NetNotesConfigurationSettings.ResourceManager.GetString("Message.LibPathInvalid"),
        "\n", "\n", "\n");
      
      _openButton.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Button.Open");
      _cancelButton.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Button.Cancel");
		}
    
    
    /// <summary>
    /// Change look for buttons based on current user operating system.
    /// This is necessary when the application is running on Windows XP
    /// since we did not enable Windows XP style, since we want the
    /// look to be consistent across Windows.  
    /// </summary>
    private void ChangeToXPStyleForButtonBase()
    {      
      //  only change to XP style if the OS is Windows XP
      if ( System.Environment.OSVersion.Version.Major > 4 &&
        System.Environment.OSVersion.Version.Minor > 0 &&
        NetNotesOptionSettings.WindowsVisualStyle == WindowsVisualStyle.WindowsXP &&
        FileManager.Exists(Application.ExecutablePath + ".manifest") )
      {
        for(int i = 0; i < this.Controls.Count; i++)
        {
          if (this.Controls[i] is ButtonBase) 
          {
            ((ButtonBase)this.Controls[i]).FlatStyle = FlatStyle.System;
          }

          RecursivelyFormatForWinXP(this.Controls[i]);      
        }
      }
    }


    /// <summary>
    /// Recursion reaches buttons placed inside container controls, which the top-level loop alone
    /// would miss.
    /// </summary>
    private void RecursivelyFormatForWinXP(Control control)
    {
      for(int i = 0; i < control.Controls.Count; i++)
      {
        if (control.Controls[i] is ButtonBase) 
        {
          ((ButtonBase)control.Controls[i]).FlatStyle = FlatStyle.System;
        }

        if ( control.Controls.Count > 0)
        {
          RecursivelyFormatForWinXP(control.Controls[i]);
        }
      }
    }


		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

      ChangeToXPStyleForButtonBase();

      // Open starts disabled; the TextChanged handler enables it only while the text has
      // non-whitespace content.
      _openButton.Enabled = false;
			_libraryPathTextBox.Select();
		}
    

    /// <summary>
    /// Cancel and the browse button have CausesValidation false, so they still respond while the
    /// path fails validation.
    /// </summary>
    private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(OpenLibraryDialog));
			this._cancelButton = new Button();
			this._openButton = new Button();
			this._libraryPathLabel = new Label();
			this._libraryPathTextBox = new TextBox();
			this._selectLibraryButton = new Button();
			this._setAsDefaultLibraryCheckBox = new CheckBox();
			this._libraryPathRequiredFieldValidator = new RequiredFieldValidator();
			this._libraryPathRegularExpressionValidator = new RegularExpressionValidator();
			((ISupportInitialize)(this._libraryPathRequiredFieldValidator)).BeginInit();
			((ISupportInitialize)(this._libraryPathRegularExpressionValidator)).BeginInit();
			this.SuspendLayout();
			// 
			// _cancelButton
			// 
			this._cancelButton.CausesValidation = false;
			this._cancelButton.Location = new System.Drawing.Point(370, 144);
			this._cancelButton.Name = "_cancelButton";
			this._cancelButton.Size = new System.Drawing.Size(110, 28);
			this._cancelButton.TabIndex = 4;
			this._cancelButton.Text = "Cancel";
			this._cancelButton.Click += new System.EventHandler(_cancelButton_Click);
			// 
			// _openButton
			// 
			this._openButton.Location = new System.Drawing.Point(251, 144);
			this._openButton.Name = "_openButton";
			this._openButton.Size = new System.Drawing.Size(110, 28);
			this._openButton.TabIndex = 3;
			this._openButton.Text = "Open";
			this._openButton.Click += new System.EventHandler(_openButton_Click);
			// 
			// _libraryPathLabel
			// 
			this._libraryPathLabel.Location = new System.Drawing.Point(16, 11);
			this._libraryPathLabel.Name = "_libraryPathLabel";
			this._libraryPathLabel.Size = new System.Drawing.Size(299, 23);
			this._libraryPathLabel.TabIndex = 2;
			this._libraryPathLabel.Text = "Where is the library:";
			// 
			// _libraryPathTextBox
			// 
			this._libraryPathTextBox.Location = new System.Drawing.Point(16, 34);
			this._libraryPathTextBox.Name = "_libraryPathTextBox";
			this._libraryPathTextBox.Size = new System.Drawing.Size(426, 20);
			this._libraryPathTextBox.TabIndex = 0;
			this._libraryPathTextBox.Text = "";
			this._libraryPathTextBox.TextChanged += new System.EventHandler(_libraryPathTextBox_TextChanged);
			// 
			// _selectLibraryButton
			// 
			this._selectLibraryButton.CausesValidation = false;
			this._selectLibraryButton.Location = new System.Drawing.Point(442, 34);
			this._selectLibraryButton.Name = "_selectLibraryButton";
			this._selectLibraryButton.Size = new System.Drawing.Size(38, 25);
			this._selectLibraryButton.TabIndex = 1;
			this._selectLibraryButton.Text = "...";
			this._selectLibraryButton.Click += new System.EventHandler(_selectLibraryButton_Click);
			// 
			// _setAsDefaultLibraryCheckBox
			// 
			this._setAsDefaultLibraryCheckBox.Location = new System.Drawing.Point(16, 66);
			this._setAsDefaultLibraryCheckBox.Name = "_setAsDefaultLibraryCheckBox";
			this._setAsDefaultLibraryCheckBox.Size = new System.Drawing.Size(282, 23);
			this._setAsDefaultLibraryCheckBox.TabIndex = 2;
			this._setAsDefaultLibraryCheckBox.Text = "Set as default library";
			// 
			// _libraryPathRequiredFieldValidator
			// 
			this._libraryPathRequiredFieldValidator.ControlToValidate = this._libraryPathTextBox;
			this._libraryPathRequiredFieldValidator.ErrorMessage = "The library path is required.";
			this._libraryPathRequiredFieldValidator.Icon = ((System.Drawing.Icon)(resources.GetObject("_libraryPathRequiredFieldValidator.Icon")));
			// 
			// _libraryPathRegularExpressionValidator
			// 
			this._libraryPathRegularExpressionValidator.ControlToValidate = this._libraryPathTextBox;
			this._libraryPathRegularExpressionValidator.ErrorMessage = "The library is invalid";
			this._libraryPathRegularExpressionValidator.Icon = ((System.Drawing.Icon)(resources.GetObject("_libraryPathRegularExpressionValidator.Icon")));
			this._libraryPathRegularExpressionValidator.Required = false;
			// 
			// OpenLibraryDialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(8, 18);
			this.ClientSize = new System.Drawing.Size(499, 185);
			this.Controls.Add(this._setAsDefaultLibraryCheckBox);
			this.Controls.Add(this._selectLibraryButton);
			this.Controls.Add(this._libraryPathTextBox);
			this.Controls.Add(this._libraryPathLabel);
			this.Controls.Add(this._openButton);
			this.Controls.Add(this._cancelButton);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.Name = "OpenLibraryDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Open library";
			((ISupportInitialize)(this._libraryPathRequiredFieldValidator)).EndInit();
			((ISupportInitialize)(this._libraryPathRegularExpressionValidator)).EndInit();
			this.ResumeLayout(false);

		}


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

    private void _cancelButton_Click(object sender, System.EventArgs e)
    {
      Close();
    }

    private void _openButton_Click(object sender, System.EventArgs e)
		{      
      string libPath = _libraryPathTextBox.Text.Trim();
      // Whitespace and a trailing backslash are removed first, so "C:\Notes\ " is verified, opened
      // and recorded as "C:\Notes".
      libPath = DirectoryManager.TrimTerminalBackSlash(libPath);

      string originalPath = string.Empty;
      string originalDefaultLibrary = NetNotesOptionSettings.DefaultLibrary;

      // Owner must be the MainForm that showed this dialog; this cast runs outside the try, so a
      // missing or different owner throws here. The path is read before InitNavigator replaces the
      // current library, so it can be restored after a failure. It stays empty when no library is
      // open, and then nothing is restored.
      if ( ((MainForm)Owner).CurrentLibraryNode != null )
      {
        originalPath = ((MainForm)Owner).CurrentLibraryNode.Path;
      }

			if ( libPath != null && libPath.Length > 0 )
			{
        try
        {
          Cursor.Current = Cursors.WaitCursor;

          NavigatorTreeNode.VerifyLibraryNode(libPath);
        
          if (_setAsDefaultLibraryCheckBox.Checked)
          {
            NetNotesOptionSettings.DefaultLibrary = libPath;
          }

          ((MainForm)Owner).InitNavigator(libPath);      

          NetNotesConfigurationSettings.PersisentRecentOpenedLibrary(libPath);
          ((MainForm)Owner).CreateRecentOpenedLibrariesMenuItem();
          
          Cursor.Current = Cursors.Default;
        }
        catch
        {
          Cursor.Current = Cursors.Default;

          // The default may have been set above before the failure, so the earlier value is
          // restored.
          if (_setAsDefaultLibraryCheckBox.Checked)
          {
            NetNotesOptionSettings.DefaultLibrary = originalDefaultLibrary;
          }

          NetNotesConfigurationSettings.RemoveRecentOpenedLibrary(libPath);
          
          string errorMessage = "";
          string dialogTitleBarCaption = "";

          errorMessage = string.Format(
            NetNotesConfigurationSettings.ResourceManager.GetString("Message.LibraryNotExistWithName"), libPath);
          dialogTitleBarCaption = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Error");

          MessageBox.Show(
            this, 
            errorMessage, 
            dialogTitleBarCaption,  
            MessageBoxButtons.OK, 
            MessageBoxIcon.Error);
          
          //If we click the OK button on the Error Message dialog, restore the previous
          //Selected library and set that library to be the Default Library if the
          //SetAsDefaultLibraryCheckBox was checked.
          //Note: We don't need to remove the recent opened library item because the call to
          //      RemoveRecentOpenedLibrary above will do that already.
          //      We also don't need to delete the DefaultLibrary property value because the call
          //      to InitNavigator below will return the default library to the original value.
          string verifyPath = string.Empty;

          try
          {
            verifyPath = ((MainForm)Owner).CurrentLibraryNode.Path;
          }
          catch
          {
            verifyPath = string.Empty;
          }
          
          // Restore only when a library was open before and the failed attempt replaced it.
          // CurrentLibraryNode may be null after a failed InitNavigator, which is why reading its
          // path is wrapped in try.
          if (originalPath.Length > 0 && verifyPath != originalPath)
          {        
            Cursor.Current = Cursors.WaitCursor;

            ((MainForm)Owner).InitNavigator(originalPath);      
            NetNotesConfigurationSettings.PersisentRecentOpenedLibrary(originalPath);
            ((MainForm)Owner).CreateRecentOpenedLibrariesMenuItem();
          
            Cursor.Current = Cursors.Default;
          }
        }
        finally
        {
          // The dialog closes after both success and failure. If the trimmed path is empty,
          // nothing runs and the dialog stays open.
          Close();
        }
      }
		}

    private void _selectLibraryButton_Click(object sender, System.EventArgs e)
    {      
      using (FolderBrowser folderBrowser = new FolderBrowser())
			{			
        folderBrowser.Title = NetNotesConfigurationSettings.ResourceManager.GetString("FolderBrowser.SelectLibraryToOpen");
        folderBrowser.NewDialogStyle = false;
        folderBrowser.NoNewFolderButton = true;
        
        string libPath = _libraryPathTextBox.Text.Trim();

        // The browser starts at the typed folder only if it is valid and exists; otherwise it
        // starts at the last visited folder.
        if ( libPath.Length > 0 && 
          DirectoryManager.IsDirectoryPathValid(libPath) &&
          DirectoryManager.Exists(libPath) )
        {
          folderBrowser.InitialPath  = _libraryPathTextBox.Text.Trim();
        }
        else
        {
          folderBrowser.InitialPath = NetNotesConfigurationSettings.LastVisitedFolder;          
        }      
        
        if (folderBrowser.ShowDialog() == DialogResult.OK)
        {
          _libraryPathTextBox.Text = folderBrowser.SelectedPath;

          // The setting is written only when the folder differs, ignoring case.
          if (string.Compare(NetNotesConfigurationSettings.LastVisitedFolder,folderBrowser.SelectedPath,true)   != 0)
          {
            NetNotesConfigurationSettings.LastVisitedFolder = folderBrowser.SelectedPath;
          }
        }
      }
    }

    private void _libraryPathTextBox_TextChanged(object sender, System.EventArgs e)
    {
      if ( _libraryPathTextBox.Text.Trim().Length > 0)
      {
        _openButton.Enabled = true;
        return;
      }

      _openButton.Enabled = false;
    }

		#endregion
	}
}
