/*
 * Gathers what the vendor needs to issue an unlock code and sends it either as a MAPI email or as
 * query parameters of the registration page opened by the shell. The constructor builds the
 * controls, sets the email pattern, swaps in localized texts and applies the configured button
 * sizes. OnLoad then fills the read-only product and computer ids and disables both send buttons.
 * Edits to the transaction or email box rerun DetermineButtonStatus, which enables the buttons
 * once all four fields are non-blank. Each send button re-checks the three validators before
 * acting, and closes the dialog only when sending or opening the page succeeds.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using System.Diagnostics;

using Calterix.Framework.Common;
using Calterix.Framework.IO;
using Calterix.Framework.Licensing;
using Calterix.Framework.Mail;
using Calterix.Framework.WinForms;

using Calterix.NetNotes.Configuration;

namespace Calterix.NetNotes.Components
{
	/// <summary>
	/// Collects the transaction number and email, shows the product and computer ids, and sends all
	/// four to the vendor by email or through the registration page.
	/// </summary>
	public class ApplyProductUnlockCodeDialog : Form
	{
		/// <summary>
		/// The two id boxes are read-only and skipped by Tab, so the user can copy the ids but not
		/// change them.
		/// </summary>
		private TextBox _computerIdTextBox;
		private TextBox _productIdTextBox;
		private Label _computerIdLabel;
		private Label _noteLabel;
		private Label _productIdLabel;
		private Button _cancelButton;
		private TextBox _userEmailTextBox;
		private Label _userEmailLabel;
		/// <summary>
		/// Each validator hooks the Validating event of its box, so leaving an empty or malformed
		/// box keeps the focus there. The email box carries two of them.
		/// </summary>
		private RequiredFieldValidator _userEmailRequiredFieldValidator;
		private RegularExpressionValidator _userEmailRegularExpressionValidator;
		private Button _sendEmailButton;
		private GroupBox _purchaseGroupBox;
		private TextBox _transactionNoTextBox;
		private RequiredFieldValidator _transactionNoRequiredFieldValidator;
		private Button _visitOnlineButton;
		private GroupBox _registrationCodeGroupBox;
		private Label _transactionNoLabel;

		private System.ComponentModel.Container components = null;

		public ApplyProductUnlockCodeDialog()
		{
			InitializeComponent();
			// Until this runs, the validator's pattern is empty, and an empty pattern matches any
			// text. It must therefore be set before the email box can be validated.
			PopulateRegularExpression();
			ApplyCulture();
			// InitializeComponent must run first because the later calls use its controls.
			// ApplyCulture then replaces the designer's English texts with resource strings.
			ChangeSize();
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ApplyProductUnlockCodeDialog));
			this._computerIdLabel = new System.Windows.Forms.Label();
			this._computerIdTextBox = new System.Windows.Forms.TextBox();
			this._sendEmailButton = new System.Windows.Forms.Button();
			this._cancelButton = new System.Windows.Forms.Button();
			this._noteLabel = new System.Windows.Forms.Label();
			this._productIdLabel = new System.Windows.Forms.Label();
			this._productIdTextBox = new System.Windows.Forms.TextBox();
			this._transactionNoLabel = new System.Windows.Forms.Label();
			this._purchaseGroupBox = new System.Windows.Forms.GroupBox();
			this._userEmailTextBox = new System.Windows.Forms.TextBox();
			this._userEmailLabel = new System.Windows.Forms.Label();
			this._transactionNoTextBox = new System.Windows.Forms.TextBox();
			this._transactionNoRequiredFieldValidator = new Calterix.Framework.WinForms.RequiredFieldValidator();
			this._userEmailRequiredFieldValidator = new Calterix.Framework.WinForms.RequiredFieldValidator();
			this._userEmailRegularExpressionValidator = new Calterix.Framework.WinForms.RegularExpressionValidator();
			this._visitOnlineButton = new System.Windows.Forms.Button();
			this._registrationCodeGroupBox = new System.Windows.Forms.GroupBox();
			this._purchaseGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._transactionNoRequiredFieldValidator)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._userEmailRequiredFieldValidator)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._userEmailRegularExpressionValidator)).BeginInit();
			this._registrationCodeGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// _computerIdLabel
			// 
			this._computerIdLabel.Location = new System.Drawing.Point(8, 56);
			this._computerIdLabel.Name = "_computerIdLabel";
			this._computerIdLabel.Size = new System.Drawing.Size(147, 23);
			this._computerIdLabel.TabIndex = 0;
			this._computerIdLabel.Text = "Computer Id:";
			// 
			// _computerIdTextBox
			// 
			this._computerIdTextBox.Location = new System.Drawing.Point(160, 55);
			this._computerIdTextBox.Name = "_computerIdTextBox";
			this._computerIdTextBox.ReadOnly = true;
			this._computerIdTextBox.Size = new System.Drawing.Size(344, 20);
			this._computerIdTextBox.TabIndex = 1;
			this._computerIdTextBox.TabStop = false;
			this._computerIdTextBox.Text = "";
			// 
			// _sendEmailButton
			// 
			this._sendEmailButton.Location = new System.Drawing.Point(228, 298);
			this._sendEmailButton.Name = "_sendEmailButton";
			this._sendEmailButton.Size = new System.Drawing.Size(184, 28);
			this._sendEmailButton.TabIndex = 2;
			this._sendEmailButton.Text = "Send Email";
			this._sendEmailButton.Click += new System.EventHandler(this._sendEmailButton_Click);
			// 
			// _cancelButton
			// 
			this._cancelButton.CausesValidation = false;
			this._cancelButton.Location = new System.Drawing.Point(420, 298);
			this._cancelButton.Name = "_cancelButton";
			this._cancelButton.Size = new System.Drawing.Size(110, 28);
			this._cancelButton.TabIndex = 3;
			this._cancelButton.Text = "Cancel";
			this._cancelButton.Click += new System.EventHandler(this._cancelButton_Click);
			// 
			// _noteLabel
			// 
			this._noteLabel.Location = new System.Drawing.Point(16, 218);
			this._noteLabel.Name = "_noteLabel";
			this._noteLabel.Size = new System.Drawing.Size(504, 72);
			this._noteLabel.TabIndex = 8;
			this._noteLabel.Text = "To get the product unlock code, please submit the above information to Calterix b" +
				"y visiting our online services or sending us email.";
			// 
			// _productIdLabel
			// 
			this._productIdLabel.Location = new System.Drawing.Point(8, 24);
			this._productIdLabel.Name = "_productIdLabel";
			this._productIdLabel.Size = new System.Drawing.Size(147, 23);
			this._productIdLabel.TabIndex = 9;
			this._productIdLabel.Text = "Product Id:";
			// 
			// _productIdTextBox
			// 
			this._productIdTextBox.Location = new System.Drawing.Point(160, 23);
			this._productIdTextBox.Name = "_productIdTextBox";
			this._productIdTextBox.ReadOnly = true;
			this._productIdTextBox.Size = new System.Drawing.Size(344, 20);
			this._productIdTextBox.TabIndex = 0;
			this._productIdTextBox.TabStop = false;
			this._productIdTextBox.Text = "";
			// 
			// _transactionNoLabel
			// 
			this._transactionNoLabel.Location = new System.Drawing.Point(8, 25);
			this._transactionNoLabel.Name = "_transactionNoLabel";
			this._transactionNoLabel.Size = new System.Drawing.Size(147, 23);
			this._transactionNoLabel.TabIndex = 11;
			this._transactionNoLabel.Text = "Transaction No:";
			// 
			// _purchaseGroupBox
			// 
			this._purchaseGroupBox.Controls.Add(this._userEmailTextBox);
			this._purchaseGroupBox.Controls.Add(this._userEmailLabel);
			this._purchaseGroupBox.Controls.Add(this._transactionNoTextBox);
			this._purchaseGroupBox.Controls.Add(this._transactionNoLabel);
			this._purchaseGroupBox.Location = new System.Drawing.Point(16, 11);
			this._purchaseGroupBox.Name = "_purchaseGroupBox";
			this._purchaseGroupBox.Size = new System.Drawing.Size(515, 90);
			this._purchaseGroupBox.TabIndex = 0;
			this._purchaseGroupBox.TabStop = false;
			this._purchaseGroupBox.Text = "Purchase Information";
			// 
			// _transactionNoTextBox
			// 
			this._transactionNoTextBox.Location = new System.Drawing.Point(160, 24);
			this._transactionNoTextBox.Name = "_transactionNoTextBox";
			this._transactionNoTextBox.Size = new System.Drawing.Size(344, 20);
			this._transactionNoTextBox.TabIndex = 0;
			this._transactionNoTextBox.Text = "";
			this._transactionNoTextBox.TextChanged += new System.EventHandler(this._transactionNoTextBox_TextChanged);
			// 
			// _transactionNoRequiredFieldValidator
			// 
			this._transactionNoRequiredFieldValidator.ControlToValidate = this._transactionNoTextBox;
			this._transactionNoRequiredFieldValidator.ErrorMessage = "The transaction no is required.";
			this._transactionNoRequiredFieldValidator.Icon = ((System.Drawing.Icon)(resources.GetObject("_transactionNoRequiredFieldValidator.Icon")));
			this._transactionNoRequiredFieldValidator.IconAlignment = System.Windows.Forms.ErrorIconAlignment.MiddleLeft;
			// 
			// _userEmailTextBox
			// 
			this._userEmailTextBox.Location = new System.Drawing.Point(160, 56);
			this._userEmailTextBox.Name = "_userEmailTextBox";
			this._userEmailTextBox.Size = new System.Drawing.Size(344, 20);
			this._userEmailTextBox.TabIndex = 1;
			this._userEmailTextBox.Text = "";
			this._userEmailTextBox.TextChanged += new System.EventHandler(this._userEmailTextBox_TextChanged);
			// 
			// _userEmailLabel
			// 
			this._userEmailLabel.Location = new System.Drawing.Point(8, 56);
			this._userEmailLabel.Name = "_userEmailLabel";
			this._userEmailLabel.Size = new System.Drawing.Size(147, 23);
			this._userEmailLabel.TabIndex = 13;
			this._userEmailLabel.Text = "User Email:";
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
			// 
			// _visitOnlineButton
			// 
			this._visitOnlineButton.Location = new System.Drawing.Point(36, 298);
			this._visitOnlineButton.Name = "_visitOnlineButton";
			this._visitOnlineButton.Size = new System.Drawing.Size(184, 28);
			this._visitOnlineButton.TabIndex = 1;
			this._visitOnlineButton.Text = "Vistit Online";
			this._visitOnlineButton.Click += new System.EventHandler(this._visitOnlineButton_Click);
			// 
			// _registrationCodeGroupBox
			// 
			this._registrationCodeGroupBox.Controls.Add(this._computerIdLabel);
			this._registrationCodeGroupBox.Controls.Add(this._productIdTextBox);
			this._registrationCodeGroupBox.Controls.Add(this._productIdLabel);
			this._registrationCodeGroupBox.Controls.Add(this._computerIdTextBox);
			this._registrationCodeGroupBox.Location = new System.Drawing.Point(16, 109);
			this._registrationCodeGroupBox.Name = "_registrationCodeGroupBox";
			this._registrationCodeGroupBox.Size = new System.Drawing.Size(515, 90);
			this._registrationCodeGroupBox.TabIndex = 18;
			this._registrationCodeGroupBox.TabStop = false;
			this._registrationCodeGroupBox.Text = "Registration Code";
			// 
			// ApplyProductUnlockCodeDialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(8, 18);
			this.ClientSize = new System.Drawing.Size(547, 339);
			this.Controls.Add(this._registrationCodeGroupBox);
			this.Controls.Add(this._visitOnlineButton);
			this.Controls.Add(this._purchaseGroupBox);
			this.Controls.Add(this._noteLabel);
			this.Controls.Add(this._cancelButton);
			this.Controls.Add(this._sendEmailButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.Name = "ApplyProductUnlockCodeDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Apply Product Unlock Code";
			this._purchaseGroupBox.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this._transactionNoRequiredFieldValidator)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._userEmailRequiredFieldValidator)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._userEmailRegularExpressionValidator)).EndInit();
			this._registrationCodeGroupBox.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Private Methods

		private void PopulateRegularExpression()
		{
			this._userEmailRegularExpressionValidator.ValidationExpression = @"\w+([-+.]\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*";
		}

		/// <summary>
		/// The configured sizes override the designer heights of 28.
		/// </summary>
		private void ChangeSize()
		{
			this._sendEmailButton.Height = NetNotesConfigurationSettings.ButtonHeight;

			this._visitOnlineButton.Height = NetNotesConfigurationSettings.ButtonHeight;

			this._cancelButton.Height = NetNotesConfigurationSettings.ButtonHeight;
			// Only Cancel takes the configured ButtonWidth1; the other two buttons keep their
			// designer width of 184.
			this._cancelButton.Width = NetNotesConfigurationSettings.ButtonWidth1;
		}

		private void ApplyCulture()
		{
			// Runs after InitializeComponent, so each resource string overwrites the designer's
			// English text, including the validators' error messages below.
			this.Text = NetNotesConfigurationSettings.ResourceManager.GetString("FormTitle.ApplyProductUnlockCodeDialog");

			this._purchaseGroupBox.Text = NetNotesConfigurationSettings.ResourceManager.GetString("GroupBox.PurchaseInformation");
			this._registrationCodeGroupBox.Text = NetNotesConfigurationSettings.ResourceManager.GetString("GroupBox.RegistrationCode");

			this._userEmailLabel.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Label.UserEmail");
			this._transactionNoLabel.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Label.TransactionNo");
			this._productIdLabel.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Label.ProductId");
			this._computerIdLabel.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Label.ComputerId");
			this._noteLabel.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Label.Note");

			// These are the texts the error provider shows beside a box when its Validating check
			// fails.
			this._transactionNoRequiredFieldValidator.ErrorMessage = NetNotesConfigurationSettings.ResourceManager.GetString("Message.TransactionNoRequired");
			this._userEmailRequiredFieldValidator.ErrorMessage = NetNotesConfigurationSettings.ResourceManager.GetString("Message.EmailAddressRequired");
			this._userEmailRegularExpressionValidator.ErrorMessage = NetNotesConfigurationSettings.ResourceManager.GetString("Message.EmailAddressInvalid");

			this._sendEmailButton.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Button.SendEmail");
			this._visitOnlineButton.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Button.VisitOnline");
			this._cancelButton.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Button.Cancel");
		}

		#endregion

		#region Class Overrides

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region OnLoad

		protected override void OnLoad(EventArgs e)
		{
			// base.OnLoad raises the Load event before the fields are filled.
			base.OnLoad (e);

			// For the button style to reflect the operating system's default
			ChangeToXPStyleForButtonBase();

			// Initialize Controls Value
			this._computerIdTextBox.Text = NetNotesLicenseManager.ComputerId;
			// The id boxes have no TextChanged handler, so filling them here does not call
			// DetermineButtonStatus.
			this._productIdTextBox.Text = NetNotesLicenseManager.ProductId;

			// The buttons start disabled. Only edits to the transaction or email box re-enable
			// them, so a prefilled dialog stays disabled until one of those changes.
			this._sendEmailButton.Enabled = false;
			this._visitOnlineButton.Enabled = false;

			// Focus goes to the transaction number while it is blank, otherwise to the email box.
			if (this._transactionNoTextBox.Text.Trim().Length == 0)
			{
				this._transactionNoTextBox.Select();
			}
			else
			{
				this._userEmailTextBox.Select();
			}
		}

		/// <summary>
		/// For button style to reflect the operating system style for windows XP
		/// </summary>
		private void ChangeToXPStyleForButtonBase()
		{
			// Ensure that this is windows XP or later
			if ( Environment.OSVersion.Version.Major > 4 &&
				Environment.OSVersion.Version.Minor > 0 &&
				NetNotesOptionSettings.WindowsVisualStyle == Calterix.Framework.IO.WindowsVisualStyle.WindowsXP &&
				FileManager.Exists(Application.ExecutablePath + ".manifest") )
			{
				// Walks only the form's direct children here. Each child, including the two group
				// boxes, is then passed to RecursivelyFormatForWinXP for its own children.
				for ( int i = 0; i < this.Controls.Count; i ++ )
				{
					if ( this.Controls[i] is ButtonBase )
					{
						((ButtonBase)this.Controls[i]).FlatStyle = System.Windows.Forms.FlatStyle.System;
					}
					// Buttons nested in group boxes are reached only through this recursion.
					RecursivelyFormatForWinXP( this.Controls[i] );
				}
			}
		}

		/// <summary>
		/// Recursively find out all controls in the form that belong to button base.
		/// </summary>
		private void RecursivelyFormatForWinXP ( Control control )
		{
			// Sets FlatStyle.System on every ButtonBase at any depth below the control, so the
			// system draws it with the manifest's visual style.
			for ( int i = 0; i < control.Controls.Count; i ++ )
			{
				if ( control.Controls[i] is ButtonBase )
				{
					((ButtonBase)control.Controls[i]).FlatStyle = System.Windows.Forms.FlatStyle.System;
				}
				if ( control.Controls.Count > 0 )
				{
					RecursivelyFormatForWinXP( control.Controls[i] );
				}
			}
		}

		#endregion

		#endregion

		#region Event Handlers

		#region Button Events

		private void _sendEmailButton_Click(object sender, System.EventArgs e)
		{
			// Enabling the button only proves the fields are non-blank. The email format is
			// checked here, and if a validator fails, the click does nothing and the dialog stays
			// open.
			if ( this._transactionNoRequiredFieldValidator.IsValid &&
				this._userEmailRequiredFieldValidator.IsValid && this._userEmailRegularExpressionValidator.IsValid )
			{
				// Reuses the main form's title resource as the product name in the subject.
				string productName = NetNotesConfigurationSettings.ResourceManager.GetString("FormTitle.MainForm");
				// Falls back to a fixed name when the resource string is missing or empty.
				if ( productName == null || productName.Length == 0 )
				{
					productName = "Calterix NetNotes";
				}

				Version currentVersion = new Version(Application.ProductVersion);

				MapiEmailer mapiEmailer = new MapiEmailer();
				mapiEmailer.Subject = string.Format("Registration Request - {0} {1}.{2}", productName, currentVersion.Major.ToString(), currentVersion.Minor.ToString());
				// The body carries the four trimmed fields, one per line separated by \n, in the
				// order: transaction, email, product id, computer id.
				mapiEmailer.Body = string.Format("Transaction No:{0}\nUser Email:{1}\nProduct Id:{2}\nComputer Id:{3}",
					this._transactionNoTextBox.Text.Trim(), this._userEmailTextBox.Text.Trim(), this._productIdTextBox.Text.Trim(), this._computerIdTextBox.Text.Trim());
				
				mapiEmailer.AddRecipient("support@vendor.example", null, false);

				// The dialog closes only after Send returns. An exception from Send is logged and
				// shown, and the dialog stays open.
				try
				{
					mapiEmailer.Send();
				}
				catch (Exception sendException)
				{
					// The exception is published to the log first, then its Message is shown under
					// the localized error caption.
					NetNotesConfigurationSettings.LogManager.Publish(sendException);
					MessageBox.Show(this, sendException.Message, NetNotesConfigurationSettings.ResourceManager.GetString("Message.Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}

				this.Close();
			}
		}

		private void _cancelButton_Click(object sender, System.EventArgs e)
		{
			// Cancel has CausesValidation set to false, so clicking it does not run the validators
			// of the box that had the focus. BaseValidator's FormClosing handler also undoes a
			// cancelled close of a modal dialog whose check failed.
			this.Close ();
		}

		#endregion

		#region Control Events

		private void _transactionNoTextBox_TextChanged(object sender, EventArgs e)
		{
			// Both boxes share DetermineButtonStatus, so an edit in either box can enable or
			// disable both buttons.
			DetermineButtonStatus();
		}

		private void _userEmailTextBox_TextChanged(object sender, EventArgs e)
		{
			DetermineButtonStatus();
		}

		#endregion

		#endregion

		#region Private Methods

		/// <summary>
		/// Determine the status of the button
		/// </summary>
		private void DetermineButtonStatus()
		{
			// All four fields must be non-blank after trimming. The two id boxes are filled in
			// OnLoad before any edit can call this.
			if ( this._computerIdTextBox.Text.Trim().Length > 0 && this._productIdTextBox.Text.Trim().Length > 0 &&
				this._userEmailTextBox.Text.Trim().Length > 0 && this._transactionNoTextBox.Text.Trim().Length > 0 )
			{
				// Enabling only checks for non-blank text; format errors are caught later by the
				// validators in the click handlers.
				this._sendEmailButton.Enabled = true;
				this._visitOnlineButton.Enabled = true;
			}
			else
			{
				this._sendEmailButton.Enabled = false;
				this._visitOnlineButton.Enabled = false;
			}
		}
		#endregion

		#region Protected Events

		private void _visitOnlineButton_Click(object sender, System.EventArgs e)
		{
			// These are filled only on the failure paths, for the error message box.
			string message = "";
			string caption = "";

			try
			{
				if ( this._transactionNoRequiredFieldValidator.IsValid &&
					this._userEmailRequiredFieldValidator.IsValid && this._userEmailRegularExpressionValidator.IsValid )
				{
					string url = string.Format("http://www.vendor.example/default.aspx?page=f2a96895-f239-409a-b5f8-d2b49304fc78&action=4&ue={0}&tn={1}&pi={2}&ci={3}",
						Uri.EscapeDataString(this._userEmailTextBox.Text.Trim()), Uri.EscapeDataString(this._transactionNoTextBox.Text.Trim()),
						Uri.EscapeDataString(this._productIdTextBox.Text.Trim()), Uri.EscapeDataString(this._computerIdTextBox.Text.Trim()));

					// Opens the URL with the shell's default handler. The dialog closes only if
					// this does not throw.
					Process.Start(url); 
					this.Close();
				}
			}
			catch (Win32Exception winException)
			{
				// If unable to browse the site, show a warning.
				if ( winException.ErrorCode == -2147467259 ) 
				{
					// Only this error code gets the no-browser message; both of its texts come
					// from the resource manager.
					message = NetNotesConfigurationSettings.ResourceManager.GetString("Message.NoBrowser"); 
					caption = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Error"); 
					MessageBox.Show(this, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error); 
				}
			}
			catch (Exception e2)
			{
				// If unable to browse the site, show a warning.
				NetNotesConfigurationSettings.LogManager.Publish(e2);
				// Any other failure is logged before the user is told the website cannot be
				// reached.
				message = NetNotesConfigurationSettings.ResourceManager.GetString("Message.CannotVisitWebsite"); 
				// In both catch branches the dialog stays open with the user's entries intact,
				// because Close runs only after Process.Start returns.
				caption = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Error"); 
				MessageBox.Show(this, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		#endregion
	}
}
