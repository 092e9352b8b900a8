/*
 * A registration form collects a user name and email, shows the product and computer ids read from
 * the license manager, and accepts a product unlock code. The constructor builds the controls,
 * then sets the email pattern, replaces the designer's English texts with resource strings and
 * sizes the buttons from configuration. On load the id boxes are filled, Validate starts disabled
 * and the name box takes focus. The three text boxes share one rule that enables Validate, and
 * Enter in the unlock code box presses it. Validate asks the license manager for a paid license;
 * on success it stores the name and email and closes, and on failure it clears the entered and
 * stored unlock code.
 */
using System;
using System.Windows.Forms;

using Calterix.NetNotes.Components;
using Calterix.NetNotes.Configuration;
using Calterix.Framework.IO;
using Calterix.Framework.Common;
using Calterix.Framework.WinForms;

namespace Calterix.NetNotesAPI
{
	public class RegistrationDialog : Form
	{
		private TextBox _computerIdTextBox;
		private TextBox _unlockCodeTextBox;
		private TextBox _productIdTextBox;
		private TextBox _userNameTextBox;
		/// <summary>
		/// Each validator is tied to its text box through ControlToValidate in InitializeComponent;
		/// the email box has two validators, one for presence and one for format.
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
		private Label _enterPUCLabel;
		/// <summary>
		/// label3 and label6 are 2-pixel sunken strips that act as horizontal separators between
		/// the buy, get-code and enter-code sections.
		/// </summary>
		private Label label3;
		private Label label6;
		private Label _getPUCLabel;
		private Label _buyNowLabel;

		private System.ComponentModel.Container components = null;

		#region Constructor

		public RegistrationDialog()
		{
			// Must run first, because the three calls below dereference controls that are only
			// created here.
			InitializeComponent();

			this.PopulateRegularExpression();
			this.ApplyCulture();
			this.ChangeSize();
		}

		#endregion

		#region GUI Behaviour handling

		private void PopulateRegularExpression()
		{
			this._userEmailRegularExpressionValidator.ValidationExpression = "\\w+([-+.]\\w+)*@\\w+([-.]\\w+)*\\.\\w+([-.]\\w+)*";
		}

		private void ChangeSize()
		{
			// Only the heights of Buy Now and Get PUC change; their widths stay at the 233 pixels
			// set in InitializeComponent.
			this._buyNowButton.Height = NetNotesConfigurationSettings.ButtonHeight;
			this._getPUCButton.Height = NetNotesConfigurationSettings.ButtonHeight;			
			this._validateButton.Height = NetNotesConfigurationSettings.ButtonHeight;
			this._validateButton.Width = NetNotesConfigurationSettings.ButtonWidth1;
			this._cancelButton.Height = NetNotesConfigurationSettings.ButtonHeight;
			this._cancelButton.Width = NetNotesConfigurationSettings.ButtonWidth1;
		}

		private void ApplyCulture()
		{
			this.Text = NetNotesConfigurationSettings.ResourceManager.GetString("FormTitle.RegistrationDialog");

			this._customerInfoGroupBox.Text = NetNotesConfigurationSettings.ResourceManager.GetString("GroupBox.CustomerInformation");
			this._regitrationCodeGroupBox.Text = NetNotesConfigurationSettings.ResourceManager.GetString("GroupBox.RegistrationCode");

			this._userNameLabel.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Label.UserName");
			this._userEmailLabel.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Label.UserEmail");
			this._computerIdLabel.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Label.ComputerId");
			this._productIdLabel.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Label.ProductId");
			this._productUnlockCode1Label.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Label.ProductUnlockCode1");
			this._productUnlockCode2Label.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Label.ProductUnlockCode2");

			this._buyNowLabel.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Label.BuyNow");
			this._getPUCLabel.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Label.GetPUC");
			this._enterPUCLabel.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Label.EnterPUC");

			this._buyNowButton.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Button.BuyNow");
			this._getPUCButton.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Button.GetPUC");
			this._validateButton.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Button.Validate");
			this._cancelButton.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Button.Cancel");

			this._userNameRequiredFieldValidator.ErrorMessage = NetNotesConfigurationSettings.ResourceManager.GetString("Message.UserNameRequired");
			this._userEmailRequiredFieldValidator.ErrorMessage = NetNotesConfigurationSettings.ResourceManager.GetString("Message.EmailAddressRequired");
			this._userEmailRegularExpressionValidator.ErrorMessage = NetNotesConfigurationSettings.ResourceManager.GetString("Message.EmailAddressInvalid");
		}

		#endregion

		#region Dispose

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

		#endregion

		#region XP Style handling

		private void ChangeToXPStyleForButtonBase()
		{
			// All four tests must pass: major version above 4, minor version above 0, the visual
			// style option equal to 1, and a manifest file beside the executable. Version 5.1
			// passes, while 5.0 fails because its minor version is 0.
			if(Environment.OSVersion.Version.Major > 4 && Environment.OSVersion.Version.Minor > 0 && NetNotesOptionSettings.WindowsVisualStyle == 1 && FileManager.Exists(Application.ExecutablePath + ".manifest"))
			{
				for (int i = 0; i < this.Controls.Count; i++)
				{
					// Compares the immediate base type only, so a Button matches but a class
					// derived from Button would not.
					if(this.Controls[i].GetType().BaseType == typeof(System.Windows.Forms.ButtonBase))
					{
						((ButtonBase) this.Controls[i]).FlatStyle = FlatStyle.System;
					}
					this.RecursivelyFormatForWinXP(this.Controls[i]);
				}
			}
		}

		/// <summary>
		/// Walks the child tree depth-first, so buttons inside group boxes are reached as well as
		/// those placed directly on the form.
		/// </summary>
		private void RecursivelyFormatForWinXP(Control control)
		{
			for (int i = 0; i < control.Controls.Count; i++)
			{
				if(control.Controls[i].GetType().BaseType == typeof(System.Windows.Forms.ButtonBase))
				{
					((ButtonBase) control.Controls[i]).FlatStyle = FlatStyle.System;
				}

				if(control.Controls.Count > 0)
				{
					this.RecursivelyFormatForWinXP(control.Controls[i]);
				}
			}
		}

		#endregion

		#region Events and Virtual protected methods

		protected override void OnLoad( System.EventArgs e )
		{
			// Runs the base handler first, so handlers attached to the Load event fire before the
			// fields below are set.
			base.OnLoad (e);

			this.ChangeToXPStyleForButtonBase();

			this.label3.Height = 2;
			this.label6.Height = 2;

			this._computerIdTextBox.Text = NetNotesLicenseManager.ComputerId;
			this._productIdTextBox.Text = NetNotesLicenseManager.ProductId;

			// The three input boxes are empty at load, so Validate starts disabled; the
			// TextChanged handlers enable it later.
			this._validateButton.Enabled = false;

			this._userNameTextBox.Select();
		}

		#endregion

		#region InitializeComponent code

		/// <summary>
		/// CausesValidation is false on Cancel, Buy Now and Get PUC, so moving focus to them from a
		/// text box does not raise that box's Validating event and the validators do not hold the
		/// user in the form.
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
			this._enterPUCLabel = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this._getPUCLabel = new System.Windows.Forms.Label();
			this._buyNowLabel = new System.Windows.Forms.Label();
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
			this._computerIdTextBox.Size = new System.Drawing.Size(424, 25);
			this._computerIdTextBox.TabIndex = 1;
			this._computerIdTextBox.TabStop = false;
			this._computerIdTextBox.Text = "";
			// 
			// _productUnlockCode1Label
			// 
			this._productUnlockCode1Label.Location = new System.Drawing.Point(8, 432);
			this._productUnlockCode1Label.Name = "_productUnlockCode1Label";
			this._productUnlockCode1Label.Size = new System.Drawing.Size(130, 23);
			this._productUnlockCode1Label.TabIndex = 6;
			this._productUnlockCode1Label.Text = "Product";
			// 
			// _unlockCodeTextBox
			// 
			this._unlockCodeTextBox.Location = new System.Drawing.Point(144, 432);
			this._unlockCodeTextBox.Multiline = true;
			this._unlockCodeTextBox.Name = "_unlockCodeTextBox";
			this._unlockCodeTextBox.Size = new System.Drawing.Size(440, 88);
			this._unlockCodeTextBox.TabIndex = 1;
			this._unlockCodeTextBox.Text = "";
			this._unlockCodeTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this._unlockCodeTextBox_KeyDown);
			this._unlockCodeTextBox.TextChanged += new System.EventHandler(this._unlockCodeTextBox_TextChanged);
			// 
			// _validateButton
			// 
			this._validateButton.Location = new System.Drawing.Point(361, 535);
			this._validateButton.Name = "_validateButton";
			this._validateButton.Size = new System.Drawing.Size(110, 28);
			this._validateButton.TabIndex = 2;
			this._validateButton.Text = "Validate";
			this._validateButton.Click += new System.EventHandler(this._validateButton_Click);
			// 
			// _cancelButton
			// 
			this._cancelButton.CausesValidation = false;
			this._cancelButton.Location = new System.Drawing.Point(478, 535);
			this._cancelButton.Name = "_cancelButton";
			this._cancelButton.Size = new System.Drawing.Size(110, 28);
			this._cancelButton.TabIndex = 3;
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
			this._productIdTextBox.Size = new System.Drawing.Size(424, 25);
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
			this._customerInfoGroupBox.Location = new System.Drawing.Point(5, 233);
			this._customerInfoGroupBox.Name = "_customerInfoGroupBox";
			this._customerInfoGroupBox.Size = new System.Drawing.Size(580, 90);
			this._customerInfoGroupBox.TabIndex = 0;
			this._customerInfoGroupBox.TabStop = false;
			this._customerInfoGroupBox.Text = "Customer Information";
			// 
			// _userEmailTextBox
			// 
			this._userEmailTextBox.Location = new System.Drawing.Point(144, 56);
			this._userEmailTextBox.Name = "_userEmailTextBox";
			this._userEmailTextBox.Size = new System.Drawing.Size(424, 25);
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
			this._userNameTextBox.Size = new System.Drawing.Size(424, 25);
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
			this._productUnlockCode2Label.Location = new System.Drawing.Point(8, 456);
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
			this._userEmailRegularExpressionValidator.ValidationExpression = "\\w+([-+.]\\w+)*@\\w+([-.]\\w+)*\\.\\w+([-.]\\w+)*";
			// 
			// _buyNowButton
			// 
			this._buyNowButton.CausesValidation = false;
			this._buyNowButton.Location = new System.Drawing.Point(355, 40);
			this._buyNowButton.Name = "_buyNowButton";
			this._buyNowButton.Size = new System.Drawing.Size(233, 28);
			this._buyNowButton.TabIndex = 4;
			this._buyNowButton.Text = "Buy Now";
			this._buyNowButton.Click += new System.EventHandler(this._buyNowButton_Click);
			// 
			// _getPUCButton
			// 
			this._getPUCButton.CausesValidation = false;
			this._getPUCButton.Location = new System.Drawing.Point(355, 136);
			this._getPUCButton.Name = "_getPUCButton";
			this._getPUCButton.Size = new System.Drawing.Size(233, 28);
			this._getPUCButton.TabIndex = 5;
			this._getPUCButton.Text = "Get Product Unlock Code";
			this._getPUCButton.Click += new System.EventHandler(this._getPUCButton_Click);
			// 
			// _regitrationCodeGroupBox
			// 
			this._regitrationCodeGroupBox.Controls.Add(this._productIdTextBox);
			this._regitrationCodeGroupBox.Controls.Add(this._productIdLabel);
			this._regitrationCodeGroupBox.Controls.Add(this._computerIdLabel);
			this._regitrationCodeGroupBox.Controls.Add(this._computerIdTextBox);
			this._regitrationCodeGroupBox.Location = new System.Drawing.Point(5, 331);
			this._regitrationCodeGroupBox.Name = "_regitrationCodeGroupBox";
			this._regitrationCodeGroupBox.Size = new System.Drawing.Size(580, 90);
			this._regitrationCodeGroupBox.TabIndex = 19;
			this._regitrationCodeGroupBox.TabStop = false;
			this._regitrationCodeGroupBox.Text = "Registration Code";
			// 
			// _enterPUCLabel
			// 
			this._enterPUCLabel.Location = new System.Drawing.Point(5, 184);
			this._enterPUCLabel.Name = "_enterPUCLabel";
			this._enterPUCLabel.Size = new System.Drawing.Size(579, 48);
			this._enterPUCLabel.TabIndex = 29;
			this._enterPUCLabel.Text = "If you have received your product unlock code, please enter the following informa" +
				"tion to finish the registration.";
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.SystemColors.ControlDark;
			this.label3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label3.Location = new System.Drawing.Point(2, 176);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(590, 2);
			this.label3.TabIndex = 28;
			this.label3.Text = "label3";
			// 
			// label6
			// 
			this.label6.BackColor = System.Drawing.SystemColors.ControlDark;
			this.label6.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label6.Location = new System.Drawing.Point(3, 80);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(590, 2);
			this.label6.TabIndex = 27;
			this.label6.Text = "label6";
			// 
			// _getPUCLabel
			// 
			this._getPUCLabel.Location = new System.Drawing.Point(5, 88);
			this._getPUCLabel.Name = "_getPUCLabel";
			this._getPUCLabel.Size = new System.Drawing.Size(579, 64);
			this._getPUCLabel.TabIndex = 26;
			this._getPUCLabel.Text = "If you have just purchased Calterix NetNotes, you have given the authorization t" +
				"o get your product unlock code.";
			// 
			// _buyNowLabel
			// 
			this._buyNowLabel.Location = new System.Drawing.Point(5, 9);
			this._buyNowLabel.Name = "_buyNowLabel";
			this._buyNowLabel.Size = new System.Drawing.Size(579, 39);
			this._buyNowLabel.TabIndex = 25;
			this._buyNowLabel.Text = "If you are using an evaluation version, please buy it right now.";
			// 
			// RegistrationDialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(8, 18);
			this.ClientSize = new System.Drawing.Size(594, 571);
			this.Controls.Add(this._getPUCButton);
			this.Controls.Add(this._buyNowButton);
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

		#region Event handling

		private void _validateButton_Click(object sender, System.EventArgs e)
		{
			string messageString = string.Empty;
			string captionString = string.Empty;
			// The wait cursor is reset in both branches before a message box appears.
			Cursor.Current = Cursors.WaitCursor;
			// The outcome is read back from DynamicLicense.IsPaid on the license manager rather
			// than from this call.
			NetNotesConfigurationSettings.LicenseManager.GetPaidLicense(this._unlockCodeTextBox.Text.Trim());
			if(NetNotesConfigurationSettings.LicenseManager.DynamicLicense.IsPaid)
			{
				Cursor.Current = Cursors.Default;
				messageString = NetNotesConfigurationSettings.ResourceManager.GetString("Message.RegistrationSucceeded");
				captionString = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Welcome");
				MessageBox.Show(this, messageString, captionString, MessageBoxButtons.OK, MessageBoxIcon.None);
				// The user name is stored only after the license is confirmed as paid.
				NetNotesConfigurationSettings.LicenseManager.UserName = this._userNameTextBox.Text.Trim();

				string registrationUnknown = NetNotesConfigurationSettings.ResourceManager.GetString("Registration.Unknown");
				// Falls back to the literal "Unknown" when the resource has no entry for this key.
				if(registrationUnknown == null)
					registrationUnknown = "Unknown";

				if(this._userEmailTextBox.Text.Trim() == string.Empty)
				{
					NetNotesConfigurationSettings.LicenseManager.UserEmail = registrationUnknown;
				}
				else
				{
					NetNotesConfigurationSettings.LicenseManager.UserEmail = this._userEmailTextBox.Text.Trim();
				}

				this._validateButton.Enabled = false;

				this.Close();
			}
			else
			{
				Cursor.Current = Cursors.Default;
				// Clearing the box raises TextChanged, which disables Validate until a new code is
				// entered.
				this._unlockCodeTextBox.Text = "";
				NetNotesConfigurationSettings.LicenseManager.ProductUnlockCode = "";
				messageString = NetNotesConfigurationSettings.ResourceManager.GetString("Message.RegistrationFailed");
				captionString = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Error");
				MessageBox.Show(this, messageString, captionString, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void _cancelButton_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void _unlockCodeTextBox_TextChanged(object sender, System.EventArgs e)
		{
			if(this._unlockCodeTextBox.Text.Trim() != string.Empty && this._userNameTextBox.Text.Trim() != string.Empty && this._userEmailTextBox.Text.Trim() != string.Empty)
			{
				this._validateButton.Enabled = true;
			}
			else
			{
				this._validateButton.Enabled = false;
			}
		}

		private void _userNameTextBox_TextChanged(object sender, System.EventArgs e)
		{
			// Same three-field rule as the unlock code box, so the fields can be filled in any
			// order.
			if(this._unlockCodeTextBox.Text.Trim() != string.Empty && this._userNameTextBox.Text.Trim() != string.Empty && this._userEmailTextBox.Text.Trim() != string.Empty)
			{
				this._validateButton.Enabled = true;
			}
			else
			{
				this._validateButton.Enabled = false;
			}
		}

		private void _userEmailTextBox_TextChanged(object sender, System.EventArgs e)
		{
			if(this._unlockCodeTextBox.Text.Trim() != string.Empty && this._userNameTextBox.Text.Trim() != string.Empty && this._userEmailTextBox.Text.Trim() != string.Empty)
			{
				this._validateButton.Enabled = true;
			}
			else
			{
				this._validateButton.Enabled = false;
			}
		}

		private void _buyNowButton_Click(object sender, System.EventArgs e)
		{
			string messageString = string.Empty;
			string captionString = string.Empty;
			try
			{
				// Hands the purchase page address to the shell, which opens it in the default
				// browser.
				System.Diagnostics.Process.Start("http://www.vendor.example/NetNotes/BuyNow.aspx");
			}
			catch (System.ComponentModel.Win32Exception exception)
			{
				// Only this one error code shows the no-browser message; any other Win32Exception
				// ends here with no message.
				if(exception.ErrorCode == -2147467259)
				{
					messageString = NetNotesConfigurationSettings.ResourceManager.GetString("Message.NoBrowser");
					captionString = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Error");
					MessageBox.Show(this, messageString, captionString, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
			catch (System.Exception exception)
			{
				// Any other failure is logged before the generic error message is shown.
				NetNotesConfigurationSettings.LogManager.Publish(exception);
				messageString = NetNotesConfigurationSettings.ResourceManager.GetString("Message.CannotVisitWebsite");
				captionString = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Error");
				MessageBox.Show(this, messageString, captionString, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void _getPUCButton_Click(object sender, System.EventArgs e)
		{
			// The using block disposes the child dialog once ShowDialog returns; passing this
			// makes this form its owner.
			using(ApplyProductUnlockCodeDialog applyProductUnlockCodeDialog = new ApplyProductUnlockCodeDialog())
			{
				applyProductUnlockCodeDialog.ShowDialog(this);
			}
		}

		private void _unlockCodeTextBox_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Enter)
			{
				// PerformClick raises Click only when the button can be selected, so Enter has no
				// effect while Validate is disabled.
				this._validateButton.PerformClick();
				e.Handled = true;
			}
		}
		#endregion		
	}
}
