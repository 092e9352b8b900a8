/*
 * Provides the registration dialog. The user enters a name, an email address and an unlock code,
 * which is handed to the shared license manager and accepted once that manager reports a paid
 * license. The constructor builds the controls, then overrides their texts and button sizes from
 * configuration. OnLoad applies optional system button styling, fills in the read-only product and
 * computer ids, and disables Validate. The three TextChanged handlers then keep Validate enabled
 * only while all three inputs hold non-blank text. Two side buttons open a purchase page in the
 * browser or a nested dialog for requesting an unlock code.
 */
#region Using directives
    using System;
    using System.Windows.Forms;
    using System.Resources;
    using System.Drawing;
    using System.ComponentModel;
    using Microsoft.Win32;

    using Calterix.Framework;
    using Calterix.Framework.IO;
    using Calterix.Framework.Licensing;
    using Calterix.Framework.WinForms;
    using Calterix.NetNotes.Configuration;
#endregion

namespace Calterix.NetNotes.Components
{
	/// <summary>
	/// This form allows user to enter license information
	/// so that the application can be registered.
	/// </summary>
	public class RegistrationDialog : System.Windows.Forms.Form
	{
        #region Declarations
            /// <summary>
            /// Read-only and not tab stops; OnLoad fills them from NetNotesLicenseManager so the
            /// user can copy them when requesting an unlock code.
            /// </summary>
            private TextBox _computerIdTextBox;
            /// <summary>
            /// Multiline entry for the unlock code; its text is trimmed before it is handed to the
            /// license manager.
            /// </summary>
            private TextBox _unlockCodeTextBox;
            private TextBox _productIdTextBox;
            private TextBox _userNameTextBox;
            /// <summary>
            /// Bound to _userNameTextBox through ControlToValidate in InitializeComponent; the two
            /// email validators are bound to _userEmailTextBox the same way.
            /// </summary>
            private RequiredFieldValidator _userNameRequiredFieldValidator;
            private Label _computerIdLabel;
            private Label _productIdLabel;
            private Label _userNameLabel;
            private GroupBox _customerInfoGroupBox;
            private Button _validateButton;
            private Button _cancelButton;
            private Label _productUnlockCode1Label;
            private Label _productUnlockCode2Label;
            private TextBox _userEmailTextBox;
            private Label _userEmailLabel;
            private RequiredFieldValidator _userEmailRequiredFieldValidator;
            private RegularExpressionValidator _userEmailRegularExpressionValidator;
            private Button _buyNowButton;
            private Button _getPUCButton;
            private GroupBox _regitrationCodeGroupBox;
            /// <summary>
            /// label6 and label3 are 2-pixel Fixed3D labels used as horizontal separator lines
            /// between the instruction sections.
            /// </summary>
            private Label label6;
            private Label label3;
            private Label _buyNowLabel;
            private Label _getPUCLabel;
            private Label _enterPUCLabel;
            private System.ComponentModel.Container components = null;
        #endregion

        #region Constructor
	        /// <summary>
	        /// Order matters: InitializeComponent must run first because every later step writes to
	        /// controls it creates. ApplyCulture and ChangeSize then replace the designer texts and
	        /// button sizes.
	        /// </summary>
	        public RegistrationDialog()
		    {
			    InitializeComponent();
                PopulateRegularExpression();
                ApplyCulture();
                ChangeSize();
            }
        #endregion

        #region PopulateRegularExpression
            private void PopulateRegularExpression()
            {
                _userEmailRegularExpressionValidator.ValidationExpression = @"\w+([-+.]\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*";
            }
        #endregion

        #region ChangeSize
            /// <summary>
            /// Overrides the designer sizes with configured values. The two link buttons get only
            /// the configured height and keep their designer width of 233; Validate and Cancel get
            /// both height and width.
            /// </summary>
            private void ChangeSize()
            {
                _buyNowButton.Height = NetNotesConfigurationSettings.ButtonHeight;
                _getPUCButton.Height = NetNotesConfigurationSettings.ButtonHeight;

                _validateButton.Height = NetNotesConfigurationSettings.ButtonHeight;
                _validateButton.Width = NetNotesConfigurationSettings.ButtonWidth1;
                
                _cancelButton.Height = NetNotesConfigurationSettings.ButtonHeight;
                _cancelButton.Width = NetNotesConfigurationSettings.ButtonWidth1;
            }
        #endregion

        #region ApplyCulture
            /// <summary>
            /// Replaces each designer default text and validator error message with the resource
            /// string for the current culture, looked up by key through the shared resource
            /// manager.
            /// </summary>
            private void ApplyCulture()
            {
                #region Localization
                    this.Text = NetNotesConfigurationSettings.ResourceManager.GetString("FormTitle.RegistrationDialog");
                    _customerInfoGroupBox.Text = NetNotesConfigurationSettings.ResourceManager.GetString("GroupBox.CustomerInformation");
                    _regitrationCodeGroupBox.Text = NetNotesConfigurationSettings.ResourceManager.GetString("GroupBox.RegistrationCode");

                    _userNameLabel.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Label.UserName");
                    _userEmailLabel.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Label.UserEmail");
                    _computerIdLabel.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Label.ComputerId");
                    _productIdLabel.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Label.ProductId");
                    _productUnlockCode1Label.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Label.ProductUnlockCode1");
                    _productUnlockCode2Label.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Label.ProductUnlockCode2");
                    _buyNowLabel.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Label.BuyNow");
                    _getPUCLabel.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Label.GetPUC");
                    _enterPUCLabel.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Label.EnterPUC");

                    _buyNowButton.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Button.BuyNow");
                    _getPUCButton.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Button.GetPUC");
                    _validateButton.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Button.Validate");
                    _cancelButton.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Button.Cancel");

                    _userNameRequiredFieldValidator.ErrorMessage = NetNotesConfigurationSettings.ResourceManager.GetString("Message.UserNameRequired");
                    _userEmailRequiredFieldValidator.ErrorMessage = NetNotesConfigurationSettings.ResourceManager.GetString("Message.EmailAddressRequired");
                    _userEmailRegularExpressionValidator.ErrorMessage = NetNotesConfigurationSettings.ResourceManager.GetString("Message.EmailAddressInvalid");
                #endregion
            }
        #endregion

        #region Dispose
            /// <summary>
            /// components is only disposed when it was assigned; the controls themselves are
            /// released by base.Dispose through the form's control collection.
            /// </summary>
            protected override void Dispose(bool disposing)
            {
                if (disposing)
                {
                    if (components != null) 
                    {
                        components.Dispose();
                    }
                }

                base.Dispose(disposing);
            }
        #endregion

        #region ChangeToXPStyleForButtonBase
            /// <summary>
            /// Button styling is switched to FlatStyle.System only when three conditions hold: the
            /// option setting equals 1, the OS version has major above 4 and minor above 0, and a
            /// manifest file sits beside the executable. For example, 5.1 passes and 5.0 does not.
            /// FlatStyle.System lets the operating system draw the buttons, so a manifest's visual
            /// styles apply to them.
            /// </summary>
            private void ChangeToXPStyleForButtonBase()
            {
                if (NetNotesOptionSettings.WindowsVisualStyle == 1)
                {
                    if (Environment.OSVersion.Version.Major > 4 && Environment.OSVersion.Version.Minor > 0)
                    {
                        if (FileManager.Exists(Application.ExecutablePath + ".manifest") == true)
                        {
                            // This loop handles the form's direct children; the recursive call
                            // reaches controls nested inside containers such as the group boxes.
                            for (int i = 0; i < this.Controls.Count; i++)
                            {
                                if (this.Controls[i] is ButtonBase)
                                {
                                    ((ButtonBase)this.Controls[i]).FlatStyle = FlatStyle.System;
                                }

                                RecursivelyFormatForWinXP(this.Controls[i]);
                            }
                        }
                    }
                }
            }
        #endregion

        #region RecursivelyFormatForWinXP
            /// <summary>
            /// Walks every child of the given control, switches button-derived children to
            /// FlatStyle.System, and descends into each child. A control with no children ends the
            /// recursion because the loop body never runs.
            /// </summary>
            private void RecursivelyFormatForWinXP(Control control)
            {
                for (int i = 0; i < control.Controls.Count; i++)
                {
                    if (control.Controls[i] is ButtonBase)
                    {
                        ((ButtonBase)control.Controls[i]).FlatStyle = FlatStyle.System;
                    }
                    
                    if (control.Controls.Count > 0)
                    {
                        RecursivelyFormatForWinXP(control.Controls[i]);
                    }
                }
            }
        #endregion

        #region OnLoad
            /// <summary>
            /// Runs when the form is first shown, after the constructor has finished.
            /// </summary>
            protected override void OnLoad(EventArgs e)
            {
                base.OnLoad (e);

                ChangeToXPStyleForButtonBase();

                label3.Height = 2;
                label6.Height = 2;

                // Setting these read-only boxes does not raise the handlers that enable Validate,
                // because those handlers are attached only to the three input boxes.
                _computerIdTextBox.Text = NetNotesLicenseManager.ComputerId;
                _productIdTextBox.Text = NetNotesLicenseManager.ProductId;

                // Validate starts disabled; only the three TextChanged handlers turn it on, once
                // all inputs are non-blank.
                _validateButton.Enabled = false;

                // Gives initial focus to the user name box, even though the unlock code box has
                // the lowest tab index among the form's direct children.
                _userNameTextBox.Select();
            }
        #endregion

        #region InitializeComponent
            /// <summary>
            /// Creates and lays out every control, with layout suspended and the three validators
            /// bracketed by BeginInit and EndInit. The texts set here are defaults that
            /// ApplyCulture overwrites. This is also where the TextChanged, KeyDown and Click
            /// handlers are wired up.
            /// </summary>
            private void InitializeComponent()
            {
                System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(RegistrationDialog));
                this._computerIdLabel = new System.Windows.Forms.Label();
                this._computerIdTextBox = new System.Windows.Forms.TextBox();
                this._productUnlockCode1Label = new System.Windows.Forms.Label();
                this._unlockCodeTextBox = new System.Windows.Forms.TextBox();
                this._validateButton = new System.Windows.Forms.Button();
                this._cancelButton = new System.Windows.Forms.Button();
                this._productIdLabel = new System.Windows.Forms.Label();
                this._productIdTextBox = new System.Windows.Forms.TextBox();
                this._userNameLabel = new System.Windows.Forms.Label();
                this._customerInfoGroupBox = new System.Windows.Forms.GroupBox();
                this._userEmailTextBox = new System.Windows.Forms.TextBox();
                this._userEmailLabel = new System.Windows.Forms.Label();
                this._userNameTextBox = new System.Windows.Forms.TextBox();
                this._userNameRequiredFieldValidator = new Calterix.Framework.WinForms.RequiredFieldValidator();
                this._productUnlockCode2Label = new System.Windows.Forms.Label();
                this._userEmailRequiredFieldValidator = new Calterix.Framework.WinForms.RequiredFieldValidator();
                this._userEmailRegularExpressionValidator = new Calterix.Framework.WinForms.RegularExpressionValidator();
                this._buyNowButton = new System.Windows.Forms.Button();
                this._getPUCButton = new System.Windows.Forms.Button();
                this._regitrationCodeGroupBox = new System.Windows.Forms.GroupBox();
                this._buyNowLabel = new System.Windows.Forms.Label();
                this._getPUCLabel = new System.Windows.Forms.Label();
                this.label6 = new System.Windows.Forms.Label();
                this.label3 = new System.Windows.Forms.Label();
                this._enterPUCLabel = new System.Windows.Forms.Label();
                this._customerInfoGroupBox.SuspendLayout();
                ((System.ComponentModel.ISupportInitialize)(this._userNameRequiredFieldValidator)).BeginInit();
                ((System.ComponentModel.ISupportInitialize)(this._userEmailRequiredFieldValidator)).BeginInit();
                ((System.ComponentModel.ISupportInitialize)(this._userEmailRegularExpressionValidator)).BeginInit();
                this._regitrationCodeGroupBox.SuspendLayout();
                this.SuspendLayout();
                // 
                // _computerIdLabel
                // 
                this._computerIdLabel.Location = new System.Drawing.Point(8, 56);
                this._computerIdLabel.Name = "_computerIdLabel";
                this._computerIdLabel.Size = new System.Drawing.Size(130, 23);
                this._computerIdLabel.TabIndex = 0;
                this._computerIdLabel.Text = "Computer Id:";
                // 
                // _computerIdTextBox
                // 
                this._computerIdTextBox.Location = new System.Drawing.Point(144, 55);
                this._computerIdTextBox.Name = "_computerIdTextBox";
                this._computerIdTextBox.ReadOnly = true;
                this._computerIdTextBox.Size = new System.Drawing.Size(424, 20);
                this._computerIdTextBox.TabIndex = 1;
                this._computerIdTextBox.TabStop = false;
                this._computerIdTextBox.Text = "";
                // 
                // _productUnlockCode1Label
                // 
                this._productUnlockCode1Label.Location = new System.Drawing.Point(16, 434);
                this._productUnlockCode1Label.Name = "_productUnlockCode1Label";
                this._productUnlockCode1Label.Size = new System.Drawing.Size(130, 23);
                this._productUnlockCode1Label.TabIndex = 4;
                this._productUnlockCode1Label.Text = "Product";
                // 
                // _unlockCodeTextBox
                // 
                this._unlockCodeTextBox.Location = new System.Drawing.Point(152, 434);
                this._unlockCodeTextBox.Multiline = true;
                this._unlockCodeTextBox.Name = "_unlockCodeTextBox";
                this._unlockCodeTextBox.Size = new System.Drawing.Size(440, 88);
                this._unlockCodeTextBox.TabIndex = 0;
                this._unlockCodeTextBox.Text = "";
                this._unlockCodeTextBox.TextChanged += new System.EventHandler(this._unlockCodeTextBox_TextChanged);
                this._unlockCodeTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this._unlockCodeTextBox_KeyDown);
                // 
                // _validateButton
                // 
                this._validateButton.Location = new System.Drawing.Point(366, 538);
                this._validateButton.Name = "_validateButton";
                this._validateButton.Size = new System.Drawing.Size(110, 28);
                this._validateButton.TabIndex = 1;
                this._validateButton.Text = "Validate";
                this._validateButton.Click += new System.EventHandler(this._validateButton_Click);
                // 
                // _cancelButton
                // 
                this._cancelButton.CausesValidation = false;
                this._cancelButton.Location = new System.Drawing.Point(486, 538);
                this._cancelButton.Name = "_cancelButton";
                this._cancelButton.Size = new System.Drawing.Size(110, 28);
                this._cancelButton.TabIndex = 2;
                this._cancelButton.Text = "Cancel";
                this._cancelButton.Click += new System.EventHandler(this._cancelButton_Click);
                // 
                // _productIdLabel
                // 
                this._productIdLabel.Location = new System.Drawing.Point(8, 24);
                this._productIdLabel.Name = "_productIdLabel";
                this._productIdLabel.Size = new System.Drawing.Size(130, 23);
                this._productIdLabel.TabIndex = 9;
                this._productIdLabel.Text = "Product Id:";
                // 
                // _productIdTextBox
                // 
                this._productIdTextBox.Location = new System.Drawing.Point(144, 23);
                this._productIdTextBox.Name = "_productIdTextBox";
                this._productIdTextBox.ReadOnly = true;
                this._productIdTextBox.Size = new System.Drawing.Size(424, 20);
                this._productIdTextBox.TabIndex = 0;
                this._productIdTextBox.TabStop = false;
                this._productIdTextBox.Text = "";
                // 
                // _userNameLabel
                // 
                this._userNameLabel.Location = new System.Drawing.Point(8, 24);
                this._userNameLabel.Name = "_userNameLabel";
                this._userNameLabel.Size = new System.Drawing.Size(130, 23);
                this._userNameLabel.TabIndex = 11;
                this._userNameLabel.Text = "User Name:";
                // 
                // _customerInfoGroupBox
                // 
                this._customerInfoGroupBox.Controls.Add(this._userEmailTextBox);
                this._customerInfoGroupBox.Controls.Add(this._userEmailLabel);
                this._customerInfoGroupBox.Controls.Add(this._userNameTextBox);
                this._customerInfoGroupBox.Controls.Add(this._userNameLabel);
                this._customerInfoGroupBox.Location = new System.Drawing.Point(16, 235);
                this._customerInfoGroupBox.Name = "_customerInfoGroupBox";
                this._customerInfoGroupBox.Size = new System.Drawing.Size(580, 90);
                this._customerInfoGroupBox.TabIndex = 12;
                this._customerInfoGroupBox.TabStop = false;
                this._customerInfoGroupBox.Text = "Customer Information";
                // 
                // _userEmailTextBox
                // 
                this._userEmailTextBox.Location = new System.Drawing.Point(144, 56);
                this._userEmailTextBox.Name = "_userEmailTextBox";
                this._userEmailTextBox.Size = new System.Drawing.Size(424, 20);
                this._userEmailTextBox.TabIndex = 1;
                this._userEmailTextBox.Text = "";
                this._userEmailTextBox.TextChanged += new System.EventHandler(this._userEmailTextBox_TextChanged);
                // 
                // _userEmailLabel
                // 
                this._userEmailLabel.Location = new System.Drawing.Point(8, 56);
                this._userEmailLabel.Name = "_userEmailLabel";
                this._userEmailLabel.Size = new System.Drawing.Size(130, 23);
                this._userEmailLabel.TabIndex = 13;
                this._userEmailLabel.Text = "Email:";
                // 
                // _userNameTextBox
                // 
                this._userNameTextBox.Location = new System.Drawing.Point(144, 23);
                this._userNameTextBox.Name = "_userNameTextBox";
                this._userNameTextBox.Size = new System.Drawing.Size(424, 20);
                this._userNameTextBox.TabIndex = 0;
                this._userNameTextBox.Text = "";
                this._userNameTextBox.TextChanged += new System.EventHandler(this._userNameTextBox_TextChanged);
                // 
                // _userNameRequiredFieldValidator
                // 
                this._userNameRequiredFieldValidator.ControlToValidate = this._userNameTextBox;
                this._userNameRequiredFieldValidator.ErrorMessage = "The user name is required.";
                this._userNameRequiredFieldValidator.Icon = ((System.Drawing.Icon)(resources.GetObject("_userNameRequiredFieldValidator.Icon")));
                this._userNameRequiredFieldValidator.IconAlignment = System.Windows.Forms.ErrorIconAlignment.MiddleLeft;
                // 
                // _productUnlockCode2Label
                // 
                this._productUnlockCode2Label.Location = new System.Drawing.Point(16, 458);
                this._productUnlockCode2Label.Name = "_productUnlockCode2Label";
                this._productUnlockCode2Label.Size = new System.Drawing.Size(130, 23);
                this._productUnlockCode2Label.TabIndex = 13;
                this._productUnlockCode2Label.Text = "Unlock Code:";
                // 
                // _userEmailRequiredFieldValidator
                // 
                this._userEmailRequiredFieldValidator.ControlToValidate = this._userEmailTextBox;
                this._userEmailRequiredFieldValidator.ErrorMessage = "The email address is required.";
                this._userEmailRequiredFieldValidator.Icon = ((System.Drawing.Icon)(resources.GetObject("_userEmailRequiredFieldValidator.Icon")));
                this._userEmailRequiredFieldValidator.IconAlignment = System.Windows.Forms.ErrorIconAlignment.MiddleLeft;
                // 
                // _userEmailRegularExpressionValidator
                // 
                this._userEmailRegularExpressionValidator.ControlToValidate = this._userEmailTextBox;
                this._userEmailRegularExpressionValidator.ErrorMessage = "The email address is invalid.";
                this._userEmailRegularExpressionValidator.Icon = ((System.Drawing.Icon)(resources.GetObject("_userEmailRegularExpressionValidator.Icon")));
                this._userEmailRegularExpressionValidator.IconAlignment = System.Windows.Forms.ErrorIconAlignment.MiddleLeft;
                this._userEmailRegularExpressionValidator.ValidationExpression = @"\w+([-+.]\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*";
                // 
                // _buyNowButton
                // 
                this._buyNowButton.CausesValidation = false;
                this._buyNowButton.Location = new System.Drawing.Point(360, 42);
                this._buyNowButton.Name = "_buyNowButton";
                this._buyNowButton.Size = new System.Drawing.Size(233, 28);
                this._buyNowButton.TabIndex = 3;
                this._buyNowButton.Text = "Buy Now";
                this._buyNowButton.Click += new System.EventHandler(this._buyNowButton_Click);
                // 
                // _getPUCButton
                // 
                this._getPUCButton.CausesValidation = false;
                this._getPUCButton.Location = new System.Drawing.Point(360, 138);
                this._getPUCButton.Name = "_getPUCButton";
                this._getPUCButton.Size = new System.Drawing.Size(233, 28);
                this._getPUCButton.TabIndex = 4;
                this._getPUCButton.Text = "Get Product Unlock Code";
                this._getPUCButton.Click += new System.EventHandler(this._getPUCButton_Click);
                // 
                // _regitrationCodeGroupBox
                // 
                this._regitrationCodeGroupBox.Controls.Add(this._productIdTextBox);
                this._regitrationCodeGroupBox.Controls.Add(this._productIdLabel);
                this._regitrationCodeGroupBox.Controls.Add(this._computerIdLabel);
                this._regitrationCodeGroupBox.Controls.Add(this._computerIdTextBox);
                this._regitrationCodeGroupBox.Location = new System.Drawing.Point(16, 333);
                this._regitrationCodeGroupBox.Name = "_regitrationCodeGroupBox";
                this._regitrationCodeGroupBox.Size = new System.Drawing.Size(580, 90);
                this._regitrationCodeGroupBox.TabIndex = 19;
                this._regitrationCodeGroupBox.TabStop = false;
                this._regitrationCodeGroupBox.Text = "Registration Code";
                // 
                // _buyNowLabel
                // 
                this._buyNowLabel.Location = new System.Drawing.Point(16, 11);
                this._buyNowLabel.Name = "_buyNowLabel";
                this._buyNowLabel.Size = new System.Drawing.Size(579, 39);
                this._buyNowLabel.TabIndex = 20;
                this._buyNowLabel.Text = "If you are using an evaluation version, please buy it right now.";
                // 
                // _getPUCLabel
                // 
                this._getPUCLabel.Location = new System.Drawing.Point(16, 90);
                this._getPUCLabel.Name = "_getPUCLabel";
                this._getPUCLabel.Size = new System.Drawing.Size(579, 64);
                this._getPUCLabel.TabIndex = 21;
                this._getPUCLabel.Text = "If you have just purchased Calterix NetNotes, you have given the authorization to" +
                    " get your product unlock code.";
                // 
                // label6
                // 
                this.label6.BackColor = System.Drawing.SystemColors.ControlDark;
                this.label6.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
                this.label6.Location = new System.Drawing.Point(8, 82);
                this.label6.Name = "label6";
                this.label6.Size = new System.Drawing.Size(590, 2);
                this.label6.TabIndex = 22;
                this.label6.Text = "label6";
                // 
                // label3
                // 
                this.label3.BackColor = System.Drawing.SystemColors.ControlDark;
                this.label3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
                this.label3.Location = new System.Drawing.Point(8, 178);
                this.label3.Name = "label3";
                this.label3.Size = new System.Drawing.Size(590, 2);
                this.label3.TabIndex = 23;
                this.label3.Text = "label3";
                // 
                // _enterPUCLabel
                // 
                this._enterPUCLabel.Location = new System.Drawing.Point(16, 186);
                this._enterPUCLabel.Name = "_enterPUCLabel";
                this._enterPUCLabel.Size = new System.Drawing.Size(579, 48);
                this._enterPUCLabel.TabIndex = 24;
                this._enterPUCLabel.Text = "If you have received your product unlock code, please enter the following informa" +
                    "tion to finish the registration.";
                // 
                // RegistrationDialog
                // 
                this.AutoScaleBaseSize = new System.Drawing.Size(8, 18);
                this.ClientSize = new System.Drawing.Size(614, 579);
                this.Controls.Add(this._buyNowButton);
                this.Controls.Add(this._getPUCButton);
                this.Controls.Add(this._enterPUCLabel);
                this.Controls.Add(this.label3);
                this.Controls.Add(this.label6);
                this.Controls.Add(this._getPUCLabel);
                this.Controls.Add(this._buyNowLabel);
                this.Controls.Add(this._regitrationCodeGroupBox);
                this.Controls.Add(this._productUnlockCode2Label);
                this.Controls.Add(this._customerInfoGroupBox);
                this.Controls.Add(this._cancelButton);
                this.Controls.Add(this._validateButton);
                this.Controls.Add(this._unlockCodeTextBox);
                this.Controls.Add(this._productUnlockCode1Label);
                this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
                this.MaximizeBox = false;
                this.Name = "RegistrationDialog";
                this.ShowInTaskbar = false;
                this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
                this.Text = "Registration";
                this._customerInfoGroupBox.ResumeLayout(false);
                ((System.ComponentModel.ISupportInitialize)(this._userNameRequiredFieldValidator)).EndInit();
                ((System.ComponentModel.ISupportInitialize)(this._userEmailRequiredFieldValidator)).EndInit();
                ((System.ComponentModel.ISupportInitialize)(this._userEmailRegularExpressionValidator)).EndInit();
                this._regitrationCodeGroupBox.ResumeLayout(false);
                this.ResumeLayout(false);
            }
        #endregion

        #region _validateButton_Click
            /// <summary>
            /// GetPaidLicense is called first, and its outcome is then read back from
            /// DynamicLicense.IsPaid. An unpaid result is turned into a LicenseException, so both a
            /// rejected code and any exception thrown inside the try end up in the same catch
            /// block.
            /// </summary>
            private void _validateButton_Click(object sender, System.EventArgs e)
            {
                string message = String.Empty;
                string caption = String.Empty;

                // The wait cursor is reset to the default on both the success and failure paths,
                // before any message box is shown.
                Cursor.Current = Cursors.WaitCursor;

                try
                {
                    NetNotesConfigurationSettings.LicenseManager.GetPaidLicense(_unlockCodeTextBox.Text.Trim());

                    if (NetNotesConfigurationSettings.LicenseManager.DynamicLicense.IsPaid == true)
                    {
                        Cursor.Current = Cursors.Default;

                        message = NetNotesConfigurationSettings.ResourceManager.GetString("Message.RegistrationSucceeded");
                        caption = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Welcome");

                        MessageBox.Show(this, message, caption, MessageBoxButtons.OK, MessageBoxIcon.None);

                        // The user name and email are stored on the license manager only on the
                        // paid path, after the success message has been shown.
                        NetNotesConfigurationSettings.LicenseManager.UserName = _userNameTextBox.Text.Trim();

                        // ResourceManager.GetString returns null for a missing key, so the literal
                        // fallback ensures an email value is always stored.
                        string unknown = NetNotesConfigurationSettings.ResourceManager.GetString("Registration.Unknown");

                        if (unknown == null)
                        {
                            unknown = "Unknown";
                        }

                        if (_userEmailTextBox.Text.Trim().Length == 0)
                        {
                            NetNotesConfigurationSettings.LicenseManager.UserEmail = unknown;
                        }
                        else
                        {
                            NetNotesConfigurationSettings.LicenseManager.UserEmail = _userEmailTextBox.Text.Trim();
                        }

                        _validateButton.Enabled = false;

                        // Closing here ends the dialog after a successful registration; Validate
                        // is disabled first so a queued Return press cannot submit again.
                        this.Close();
                    }
                    else
                    {
                        throw new LicenseException(typeof(RegistrationDialog), this, "Wrong product unlock code.");
                    }
                }
                catch
                {
                    Cursor.Current = Cursors.Default;

                    // Clearing the box raises _unlockCodeTextBox_TextChanged, which disables
                    // Validate because the trimmed unlock code is now empty.
                    _unlockCodeTextBox.Text = string.Empty;
                    // Also clears the unlock code stored on the license manager, so a rejected
                    // code is not kept there.
                    NetNotesConfigurationSettings.LicenseManager.ProductUnlockCode = string.Empty;

                    message = NetNotesConfigurationSettings.ResourceManager.GetString("Message.RegistrationFailed");
                    caption = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Error");

                    MessageBox.Show(this, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        #endregion

        #region _cancelButton_Click
            /// <summary>
            /// Cancel, Buy Now and Get Product Unlock Code have CausesValidation set to false.
            /// Moving focus to them therefore does not raise validation on the field being left.
            /// </summary>
            private void _cancelButton_Click(object sender, System.EventArgs e)
            {
                this.Close();
            }
        #endregion

        #region _unlockCodeTextBox_TextChanged
            /// <summary>
            /// This condition is repeated in the name and email handlers, so a change in any one
            /// box re-evaluates all three. Text is trimmed, so whitespace-only input counts as
            /// empty: a name of "  " has trimmed length 0 and keeps Validate disabled.
            /// </summary>
            private void _unlockCodeTextBox_TextChanged(object sender, System.EventArgs e)
            {
                if (_unlockCodeTextBox.Text.Trim().Length > 0
                    && _userNameTextBox.Text.Trim().Length > 0
                    && _userEmailTextBox.Text.Trim().Length > 0)
                {
                    _validateButton.Enabled = true;
                }
                else
                {
                    _validateButton.Enabled = false;
                }
            }
        #endregion

        #region _userNameTextBox_TextChanged
            private void _userNameTextBox_TextChanged(object sender, System.EventArgs e)
            {
                if (_unlockCodeTextBox.Text.Trim().Length > 0
                    && _userNameTextBox.Text.Trim().Length > 0
                    && _userEmailTextBox.Text.Trim().Length > 0)
                {
                    _validateButton.Enabled = true;
                }
                else
                {
                    _validateButton.Enabled = false;
                }
            }
        #endregion

        #region _userEmailTextBox_TextChanged
            private void _userEmailTextBox_TextChanged(object sender, System.EventArgs e)
            {
                if (_unlockCodeTextBox.Text.Trim().Length > 0
                    && _userNameTextBox.Text.Trim().Length > 0
                    && _userEmailTextBox.Text.Trim().Length > 0)
                {
                    _validateButton.Enabled = true;
                }
                else
                {
                    _validateButton.Enabled = false;
                }
            }

        #endregion

        #region _buyNowButton_Click
            /// <summary>
            /// Process.Start opens the purchase address with the system's default handler.
            /// </summary>
            private void _buyNowButton_Click(object sender, System.EventArgs e)
            {
                string message = String.Empty;
                string caption = String.Empty;

                try
                {
                    System.Diagnostics.Process.Start(@"http://www.vendor.example/default.aspx?page=f2a96895-f239-409a-b5f8-d2b49304fc78&action=3");
                }
                catch (System.ComponentModel.Win32Exception ex)
                {
                    // Only a Win32Exception with exactly this error code shows the no-browser
                    // message. A Win32Exception with any other code is caught by this block and
                    // produces no message or log, because the general catch below is never reached
                    // for it.
                    if (ex.ErrorCode == -2147467259)
                    {
                        message = NetNotesConfigurationSettings.ResourceManager.GetString("Message.NoBrowser");
                        caption = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Error");

                        MessageBox.Show(this, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                catch (Exception ex)
                {
                    // Any other failure is logged through the shared log manager before the user
                    // is told the website could not be opened.
                    NetNotesConfigurationSettings.LogManager.Publish(ex);

                    message = NetNotesConfigurationSettings.ResourceManager.GetString("Message.CannotVisitWebsite");
                    caption = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Error");

                    MessageBox.Show(this, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        #endregion

        #region _getPUCButton_Click
            private void _getPUCButton_Click(object sender, System.EventArgs e)
            {
                // ShowDialog with this form as owner keeps the registration dialog blocked until
                // the nested dialog closes; the using block disposes it afterwards.
                using (ApplyProductUnlockCodeDialog dialog = new ApplyProductUnlockCodeDialog())
                {
                    dialog.ShowDialog(this);
                }
            }
        #endregion

        #region _unlockCodeTextBox_KeyDown
            /// <summary>
            /// Pressing Return in the unlock code box submits through PerformClick. PerformClick
            /// raises Click only when Validate can be selected, so nothing happens while it is
            /// disabled.
            /// </summary>
            private void _unlockCodeTextBox_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
            {
                if (e.KeyCode == Keys.Return)
                {
                    // validate registration
                    _validateButton.PerformClick();

                    // Beep is annoying
                    // http://www.devnewsgroups.net/group/microsoft.public.dotnet.framework.windowsforms/topic12080.aspx
                    e.Handled = true;
                }
            }
        #endregion
    }
}
