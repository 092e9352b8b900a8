/*
 * Shows a small fixed dialog where the user types or browses to a library folder, optionally marks
 * it as the default, and opens it in the owning SaveHtmlDialog's navigator. The constructor builds
 * the controls, then replaces the path pattern, loads localized texts and applies configured
 * button sizes, in that order, so each later step overwrites designer values. OnLoad switches
 * button drawing to the system style under XP visual styles, disables Open until the box has text,
 * and focuses the path box. When opening a path fails, the default-library setting and recent list
 * are rolled back and the library that was open before is reloaded.
 */
#region Using directives

using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;

using Calterix.NetNotes.Configuration;
using Calterix.NetNotes.Components;
using Calterix.Framework.IO;
using Calterix.Framework.WinForms;

#endregion

namespace Calterix.NetNotesAPI
{
    /// <summary>
    /// Provides a dialog for the user to select the library she/he's going to open.
    /// </summary>
    public class OpenLibraryDialog : Form
    {
        #region Fields

        /// <summary>
        /// Both validators are bound to _libraryPathTextBox in InitializeComponent; _cancelButton
        /// and _selectLibraryButton have CausesValidation off, so moving focus to them does not
        /// trigger the text box's validation.
        /// </summary>
        private System.Windows.Forms.Button _cancelButton;
        private System.Windows.Forms.Button _openButton;
        private System.Windows.Forms.TextBox _libraryPathTextBox;
        private System.Windows.Forms.Button _selectLibraryButton;
        private System.Windows.Forms.CheckBox _setAsDefaultLibraryCheckBox;
        private Calterix.Framework.WinForms.RequiredFieldValidator _libraryPathRequiredFieldValidator;
        private Calterix.Framework.WinForms.RegularExpressionValidator _libraryPathRegularExpressionValidator;
        private System.Windows.Forms.Label _libraryPathLabel;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="OpenLibraryDialog"/> class.
        /// </summary>
        public OpenLibraryDialog() 
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // These must run after InitializeComponent, since each writes to controls it creates;
            // ChangeSize also replaces the designer's 110 by 28 button size.
            PopulateRegularExpression();
            ApplyCulture();
            ChangeSize();
        }
        #endregion

        #region Methods

        private void PopulateRegularExpression()
        {
            // The path must start at a root, "C:\", "\\" or "/" (Unix). Segments are ".", "..", or
            // names without \ / : * ? " | < >, not starting with a dot or space and not ending in
            // one. "C:\Notes\Work" and "\\server\share" match; "Notes\Work" and "C:" do not. This
            // runs after InitializeComponent, so this value is the one in effect.
            _libraryPathRegularExpressionValidator.ValidationExpression = @"^(([a-zA-Z]:|\\)\\|/)(((\.)|(\.\.)|([^\\/:\*\?\u0022\|<>\. ](([^\\/:\*\?\u0022\|<>\. ])|([^\\/:\*\?\u0022\|<>]*[^\\/:\*\?\u0022\|<>\. ]))?))(\\|/)?)*$";
        }

        /// <summary>
        /// Sizes come from configuration rather than the designer; _selectLibraryButton keeps its
        /// designer height of 25 and only its width changes, while Open and Cancel take both
        /// dimensions.
        /// </summary>
        private void ChangeSize()
        {
            _selectLibraryButton.Width = NetNotesConfigurationSettings.ButtonWidth2;
            
            _openButton.Height = NetNotesConfigurationSettings.ButtonHeight;
            _openButton.Width = NetNotesConfigurationSettings.ButtonWidth1;
            
            _cancelButton.Height = NetNotesConfigurationSettings.ButtonHeight;
            _cancelButton.Width = NetNotesConfigurationSettings.ButtonWidth1;
        }

        /// <summary>
        /// Each text is looked up by resource key, replacing the designer's English defaults such
        /// as "Open library".
        /// </summary>
        private void ApplyCulture()
        {
            this.Text = NetNotesConfigurationSettings.ResourceManager.GetString("FormTitle.OpenLibraryDialog");

            _libraryPathLabel.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Label.LibraryPath");

            _setAsDefaultLibraryCheckBox.Text = NetNotesConfigurationSettings.ResourceManager.GetString("CheckBox.SetAsDefaultLibrary");
            
            _libraryPathRequiredFieldValidator.ErrorMessage = NetNotesConfigurationSettings.ResourceManager.GetString("Message.LibPathRequired");
            // The format resource receives the invalid-path text as argument 0 and a newline as
            // arguments 1, 2 and 3, so it can lay the message out over several lines.
            _libraryPathRegularExpressionValidator.ErrorMessage = String.Format(NetNotesConfigurationSettings.ResourceManager.GetString("Message.InvalidContentName"), NetNotesConfigurationSettings.ResourceManager.GetString("Message.LibPathInvalid"), "\n", "\n", "\n");
            _openButton.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Button.Open");

            _cancelButton.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Button.Cancel");
        }

        /// <summary>
        /// Overrides <see cref="Form.OnLoad"/>
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad (e);

            ChangeToXPStyleForButtonBase();

            // Open starts disabled because the path box starts empty;
            // _libraryPathTextBox_TextChanged enables it once text is typed or a folder is picked.
            _openButton.Enabled = false;

            _libraryPathTextBox.Select();

        }

        /// <summary>
        /// Buttons are switched to FlatStyle.System, so Windows draws them, only when the OS
        /// version is 5.1 or later, the option selects the XP style, and a file named after the
        /// executable plus ".manifest" exists.
        /// </summary>
        private void ChangeToXPStyleForButtonBase()
        {
            // if the os is WindowsXP or later
            if (Environment.OSVersion.Version >= new Version(5, 1) && NetNotesOptionSettings.WindowsVisualStyle == WindowsVisualStyle.WindowsXP)
            {
                if (FileManager.Exists(Application.ExecutablePath + ".manifest"))
                {
                    // BaseType is compared exactly, so only types deriving directly from
                    // ButtonBase, such as Button and CheckBox, are changed; a subclass of Button
                    // would be skipped. Each top-level control's children are then walked too.
                    for (int i = 0; i < Controls.Count; i++)
                    {
                        // if the control is ButtonBase
                        if (Controls[i].GetType().BaseType == typeof(ButtonBase))
                        {
                            ((ButtonBase)Controls[i]).FlatStyle = FlatStyle.System;
                        }

                        RecursivelyFormatForWinXP(Controls[i]);
                    }
                }
            }
        }

        /// <summary>
        /// Applies the same test to every nested child depth-first, so buttons inside panels or
        /// group boxes are covered as well.
        /// </summary>
        private void RecursivelyFormatForWinXP(Control control)
        {
            for (int i = 0; i < control.Controls.Count; i++)
            {
                // if the control is ButtonBase
                if (control.Controls[i].GetType().BaseType == typeof(ButtonBase))
                {
                    ((ButtonBase)control.Controls[i]).FlatStyle = FlatStyle.System;
                }

                if (control.Controls.Count > 0)
                {
                    RecursivelyFormatForWinXP(control.Controls[i]);
                }
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Managed components are released only when called from Dispose; the finalizer path
            // leaves them alone.
            if (disposing)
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
        /// Designer-built layout: the validators are wrapped in BeginInit/EndInit and layout is
        /// suspended while properties are set; the texts, sizes and pattern set here are later
        /// replaced by the constructor's calls.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(OpenLibraryDialog));
            this._cancelButton = new System.Windows.Forms.Button();
            this._openButton = new System.Windows.Forms.Button();
            this._libraryPathLabel = new System.Windows.Forms.Label();
            this._libraryPathTextBox = new System.Windows.Forms.TextBox();
            this._selectLibraryButton = new System.Windows.Forms.Button();
            this._setAsDefaultLibraryCheckBox = new System.Windows.Forms.CheckBox();
            this._libraryPathRequiredFieldValidator = new Calterix.Framework.WinForms.RequiredFieldValidator();
            this._libraryPathRegularExpressionValidator = new Calterix.Framework.WinForms.RegularExpressionValidator();
            ((System.ComponentModel.ISupportInitialize)(this._libraryPathRequiredFieldValidator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._libraryPathRegularExpressionValidator)).BeginInit();
            this.SuspendLayout();
            // 
            // _cancelButton
            // 
            this._cancelButton.CausesValidation = false;
            this._cancelButton.Location = new System.Drawing.Point(369, 144);
            this._cancelButton.Name = "_cancelButton";
            this._cancelButton.Size = new System.Drawing.Size(110, 28);
            this._cancelButton.TabIndex = 4;
            this._cancelButton.Text = "Cancel";
            this._cancelButton.Click += new System.EventHandler(this._cancelButton_Click);
            // 
            // _openButton
            // 
            this._openButton.Location = new System.Drawing.Point(250, 144);
            this._openButton.Name = "_openButton";
            this._openButton.Size = new System.Drawing.Size(110, 28);
            this._openButton.TabIndex = 3;
            this._openButton.Text = "Open";
            this._openButton.Click += new System.EventHandler(this._openButton_Click);
            // 
            // _libraryPathLabel
            // 
            this._libraryPathLabel.Location = new System.Drawing.Point(5, 9);
            this._libraryPathLabel.Name = "_libraryPathLabel";
            this._libraryPathLabel.Size = new System.Drawing.Size(403, 23);
            this._libraryPathLabel.TabIndex = 5;
            this._libraryPathLabel.Text = "Where is the library:";
            // 
            // _libraryPathTextBox
            // 
            this._libraryPathTextBox.Location = new System.Drawing.Point(5, 32);
            this._libraryPathTextBox.Name = "_libraryPathTextBox";
            this._libraryPathTextBox.Size = new System.Drawing.Size(435, 25);
            this._libraryPathTextBox.TabIndex = 0;
            this._libraryPathTextBox.Text = "";
            this._libraryPathTextBox.TextChanged += new System.EventHandler(this._libraryPathTextBox_TextChanged);
            // 
            // _selectLibraryButton
            // 
            this._selectLibraryButton.CausesValidation = false;
            this._selectLibraryButton.Location = new System.Drawing.Point(442, 32);
            this._selectLibraryButton.Name = "_selectLibraryButton";
            this._selectLibraryButton.Size = new System.Drawing.Size(38, 25);
            this._selectLibraryButton.TabIndex = 1;
            this._selectLibraryButton.Text = "...";
            this._selectLibraryButton.Click += new System.EventHandler(this._selectLibraryButton_Click);
            // 
            // _setAsDefaultLibraryCheckBox
            // 
            this._setAsDefaultLibraryCheckBox.Location = new System.Drawing.Point(5, 64);
            this._setAsDefaultLibraryCheckBox.Name = "_setAsDefaultLibraryCheckBox";
            this._setAsDefaultLibraryCheckBox.Size = new System.Drawing.Size(315, 23);
            this._setAsDefaultLibraryCheckBox.TabIndex = 2;
            this._setAsDefaultLibraryCheckBox.Text = "Set as default library";
            // 
            // _libraryPathRequiredFieldValidator
            // 
            this._libraryPathRequiredFieldValidator.ControlToValidate = this._libraryPathTextBox;
            this._libraryPathRequiredFieldValidator.ErrorMessage = "The library path can\'t be empty";
            this._libraryPathRequiredFieldValidator.Icon = ((System.Drawing.Icon)(resources.GetObject("_libraryPathRequiredFieldValidator.Icon")));
            // 
            // _libraryPathRegularExpressionValidator
            // 
            this._libraryPathRegularExpressionValidator.ControlToValidate = this._libraryPathTextBox;
            this._libraryPathRegularExpressionValidator.ErrorMessage = "The library is invalid";
            this._libraryPathRegularExpressionValidator.Icon = ((System.Drawing.Icon)(resources.GetObject("_libraryPathRegularExpressionValidator.Icon")));
            this._libraryPathRegularExpressionValidator.Required = false;
            this._libraryPathRegularExpressionValidator.ValidationExpression = @"^(([a-zA-Z]:|\\)\\)(((\.)|(\.\.)|([^\\/:\*\?\u0022\|<>\. ](([^\\/:\*\?\u0022\|<>\. ])|([^\\/:\*\?\u0022\|<>]*[^\\/:\*\?\u0022\|<>\. ]))?))(\\)?)*$";
            // 
            // OpenLibraryDialog
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(8, 18);
            this.ClientSize = new System.Drawing.Size(484, 180);
            this.Controls.Add(this._setAsDefaultLibraryCheckBox);
            this.Controls.Add(this._selectLibraryButton);
            this.Controls.Add(this._libraryPathTextBox);
            this.Controls.Add(this._libraryPathLabel);
            this.Controls.Add(this._openButton);
            this.Controls.Add(this._cancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "OpenLibraryDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Open library";
            ((System.ComponentModel.ISupportInitialize)(this._libraryPathRequiredFieldValidator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._libraryPathRegularExpressionValidator)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #endregion

        #region Event Handlers

        private void _cancelButton_Click(object sender, System.EventArgs e)
        {
            // Nothing has been applied yet, so closing discards only the typed path.
            this.Close();
        }

        private void _openButton_Click(object sender, System.EventArgs e)
        {
            // Trimming means a box holding only spaces passes TextChanged's non-empty check but
            // stops at the empty test below, so Open then does nothing.
            string libraryPath = this._libraryPathTextBox.Text.Trim();

            libraryPath = DirectoryManager.TrimTerminalBackSlash(libraryPath);// remove the last backward slash in the path

            string previousOpenedLibrary = String.Empty;
            // Both earlier values are captured before anything changes so the catch block can roll
            // back to them.
            string previousDefaultLibrary = NetNotesOptionSettings.DefaultLibrary;
            // The owner must be a SaveHtmlDialog; this cast runs outside the try, so any other
            // owner makes the handler throw instead of showing the error message.
            if (((SaveHtmlDialog)this.Owner).CurrentLibraryNode != null)
            {
                previousOpenedLibrary = ((SaveHtmlDialog)this.Owner).CurrentLibraryNode.Path;
            }

            if (libraryPath!=null && libraryPath!=String.Empty)
            {
                try
                {
                    Cursor.Current = Cursors.WaitCursor;

                    // Any exception from here through the recent-list update lands in the catch;
                    // the default, navigator and recent list change only after this call returns.
                    NavigatorTreeNode.VerifyLibraryNode(libraryPath);

                    if (this._setAsDefaultLibraryCheckBox.Checked == true)
                    {
                        NetNotesOptionSettings.DefaultLibrary = libraryPath;
                    }

                    ((SaveHtmlDialog)this.Owner).InitNavigator(libraryPath);
                    
                    // Recorded only after InitNavigator returns, so a path whose load fails is not
                    // added here.
                    NetNotesConfigurationSettings.PersisentRecentOpenedLibrary(libraryPath);

                    Cursor.Current = Cursors.Default;

                    this.Close();
                }
                catch
                {
                    Cursor.Current = Cursors.Default;

                    // The default may have been set above before the failure, so the earlier
                    // value is restored here.
                    if (this._setAsDefaultLibraryCheckBox.Checked == true)
                    {
                        NetNotesOptionSettings.DefaultLibrary = previousDefaultLibrary;
                    }

                    // The failed path is dropped from the recent list.
                    NetNotesConfigurationSettings.RemoveRecentOpenedLibrary(libraryPath);

                    string messageString = "";
                    string captionString = "";
                    messageString = string.Format(NetNotesConfigurationSettings.ResourceManager.GetString("Message.LibraryNotExistWithName"), libraryPath);
                    captionString = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Error");

                    MessageBox.Show(this, messageString, captionString, MessageBoxButtons.OK, MessageBoxIcon.Error);

                    string currentLibrary = string.Empty;
                    
                    // CurrentLibraryNode may be null after a failed load; any exception reading it
                    // leaves currentLibrary empty, which then differs from any non-empty previous
                    // path.
                    try
                    {
                        currentLibrary = ((SaveHtmlDialog)this.Owner).CurrentLibraryNode.Path;
                    }
                    catch
                    {
                        currentLibrary = string.Empty;
                    }

                    // Example: with C:\Notes open and D:\Bad failing, if the owner now reports no
                    // library, C:\Notes is reloaded and put back in the recent list; if it still
                    // reports C:\Notes, nothing is reloaded. Nothing is reloaded when no library
                    // was open before.
                    if (previousOpenedLibrary!=string.Empty && currentLibrary!=previousOpenedLibrary)
                    {
                        Cursor.Current = Cursors.WaitCursor;


                        ((SaveHtmlDialog)this.Owner).InitNavigator(previousOpenedLibrary);
                        NetNotesConfigurationSettings.PersisentRecentOpenedLibrary(previousOpenedLibrary);

                        Cursor.Current = Cursors.Default;

                    }
                    
                }

            }
        }

        private void _selectLibraryButton_Click(object sender, System.EventArgs e)
        {
            // The FolderBrowser is disposed by the using block after its result is read.
            using (FolderBrowser filebrowsdlg = new FolderBrowser())
            {
                filebrowsdlg.NewDialogStyle = false;
                filebrowsdlg.NoNewFolderButton = true;

                // if no libaryPath is specified beforehand , popup file browser window will open at the My Computer node
                // so if that is the case , we want the window to open in the last visited folder so that user won't need
                // to find the storage folder from scratch. 
                // else if there already has libraryPath specified and it's valid , 
                // will show the folder browser window initially at the specified folder
                string libraryPath = this._libraryPathTextBox.Text.Trim();
                // The checks run in order, so an empty box skips the validity and existence calls;
                // a typed but missing folder falls back to the last visited folder.
                if(libraryPath.Length>0 && DirectoryManager.IsDirectoryPathValid(libraryPath) && DirectoryManager.Exists(libraryPath) == true)
                {
                    filebrowsdlg.InitialPath = libraryPath;
                }
                else
                {
                    filebrowsdlg.InitialPath = NetNotesConfigurationSettings.LastVisitedFolder;// when start up load the last path that the user has explored
                }

                if(filebrowsdlg.ShowDialog() == DialogResult.OK)
                {
                    this._libraryPathTextBox.Text = filebrowsdlg.SelectedPath;

                    // remember the folder the user has explored
                    if (string.Compare(NetNotesConfigurationSettings.LastVisitedFolder, filebrowsdlg.SelectedPath, true) != 0)
                    {
                        NetNotesConfigurationSettings.LastVisitedFolder = filebrowsdlg.SelectedPath;
                    }
                }
            }
        }

        private void _libraryPathTextBox_TextChanged(object sender, System.EventArgs e)
        {
            // Any non-empty text enables Open, including text made only of spaces.
            if (this._libraryPathTextBox.Text!=String.Empty && this._libraryPathTextBox.Text!=null)
            {
                this._openButton.Enabled = true;
            }
            else
            {
                this._openButton.Enabled = false;
            }
        }

        #endregion
    }
}
