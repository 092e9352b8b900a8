/*
 * Collects the purchase details needed for a product unlock code and submits them either as a MAPI
 * e-mail or as query parameters of a registration web page opened through the shell. The user
 * types a transaction number and an e-mail address; the product and computer IDs come from
 * NetNotesLicenseManager and are shown read-only. OnLoad fills the IDs, disables the Send Email
 * and Visit Online buttons and places focus. Every edit of the two editable boxes calls
 * DetermineButtonStatus, which re-enables those buttons once all four fields are non-blank. Both
 * submit handlers re-check the three validators, and each closes the dialog only after its
 * submission call returns without an exception; Cancel closes at once.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using Calterix.Framework.Mail;
using Calterix.Framework.IO;
using Calterix.Framework.WinForms;
using Calterix.Framework.Resources;
using Calterix.NetNotes.Configuration;
using Calterix.NetNotes.Components;

namespace Calterix.NetNotesAPI 
{
	/// <summary>
	/// Summary description for ApplyProductUnlockCodeDialog.
	/// </summary>
	public class ApplyProductUnlockCodeDialog : System.Windows.Forms.Form
	{
		/// <summary>
		/// Filled in OnLoad with the computer ID. Its value goes into both the e-mail body and the
		/// registration URL, and it must be non-blank for the submit buttons to enable.
		/// </summary>
		private System.Windows.Forms.TextBox _computerIdTextBox;
		private System.Windows.Forms.TextBox _productIdTextBox;
		private System.Windows.Forms.Label _computerIdLabel;
		private System.Windows.Forms.Label _noteLabel;
		private System.Windows.Forms.Label _productIdLabel;
		private System.Windows.Forms.Button _cancelButton;
		private System.Windows.Forms.TextBox _userEmailTextBox;
		private System.Windows.Forms.Label _userEmailLabel;
		/// <summary>
		/// This validator and the regular-expression one below both watch the e-mail box; the
		/// submit handlers read their IsValid flags before sending anything.
		/// </summary>
		private Calterix.Framework.WinForms.RequiredFieldValidator _userEmailRequiredFieldValidator;
		private Calterix.Framework.WinForms.RegularExpressionValidator _userEmailRegularExpressionValidator;
		private System.Windows.Forms.Button _sendEmailButton;
		private System.Windows.Forms.GroupBox _purchaseGroupBox;
		private System.Windows.Forms.TextBox _transactionNoTextBox;
		/// <summary>
		/// Watches the transaction number box; its IsValid is the first of the three checks in each
		/// submit handler.
		/// </summary>
		private Calterix.Framework.WinForms.RequiredFieldValidator _transactionNoRequiredFieldValidator;
		private System.Windows.Forms.Button _visitOnlineButton;
		private System.Windows.Forms.GroupBox _registrationCodeGroupBox;
		private System.Windows.Forms.Label _transactionNoLabel;
	    /// <summary>
	    /// Required designer variable.
	    /// </summary>
		private System.ComponentModel.Container components = null;

		#region Constructor {ApplyProductUnlockCodeDialog}

		public ApplyProductUnlockCodeDialog()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// These run after InitializeComponent so that they replace the designer's expression,
			// texts and sizes; called earlier, the designer values would win.
			PopulateRegularExpression();
			// ApplyCulture also replaces the form title and all designer captions, including the
			// Visit Online button text.
			ApplyCulture();
			ChangeSize();
		}

		#endregion

		#region PopulateRegularExpression

		private void PopulateRegularExpression()
		{
			// Same pattern the designer sets. For example, a.b@c-d.com matches as a, .b, @, c, -d,
			// .com, while ab@c has no dot-and-word part after the domain and cannot match.
			_userEmailRegularExpressionValidator.ValidationExpression = @"\w+([-+.]\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*";
		}

		#endregion

		#region ChangeSize

		private void ChangeSize()
		{
			// Only the height of the two submit buttons comes from configuration, so they keep the
			// designer width of 184, while Cancel gets both height and width.
			_sendEmailButton.Height = NetNotesConfigurationSettings.ButtonHeight;
			_visitOnlineButton.Height = NetNotesConfigurationSettings.ButtonHeight;
			_cancelButton.Height = NetNotesConfigurationSettings.ButtonHeight;
			_cancelButton.Width = NetNotesConfigurationSettings.ButtonWidth1;
		}

		#endregion

		#region ApplyCulture

		private void ApplyCulture()
		{
			this.Text = NetNotesConfigurationSettings.ResourceManager.GetString("FormTitle.ApplyProductUnlockCodeDialog");

			_purchaseGroupBox.Text = NetNotesConfigurationSettings.ResourceManager.GetString("GroupBox.PurchaseInformation");
			_registrationCodeGroupBox.Text = NetNotesConfigurationSettings.ResourceManager.GetString("GroupBox.RegistrationCode");
			_userEmailLabel.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Label.UserEmail");
			_transactionNoLabel.Text =NetNotesConfigurationSettings.ResourceManager.GetString("Label.TransactionNo");
			_productIdLabel.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Label.ProductId");
			_computerIdLabel.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Label.ComputerId");
			_noteLabel.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Label.Note");

			// The validators' messages are localized too, replacing the designer's English error
			// texts.
			_transactionNoRequiredFieldValidator.ErrorMessage = NetNotesConfigurationSettings.ResourceManager.GetString("Message.TransactionNoRequired");
			_userEmailRequiredFieldValidator.ErrorMessage = NetNotesConfigurationSettings.ResourceManager.GetString("Message.EmailAddressRequired");
			_userEmailRegularExpressionValidator.ErrorMessage = NetNotesConfigurationSettings.ResourceManager.GetString("Message.EmailAddressInvalid");

			_sendEmailButton.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Button.SendEmail");
			_visitOnlineButton.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Button.VisitOnline");
			_cancelButton.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Button.Cancel");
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
			base.Dispose(disposing);
		}

		#endregion

		#region ChangeToXPStyleForButtonBase

		private void ChangeToXPStyleForButtonBase()
		{
			// FlatStyle.System hands button drawing to the OS, which themes it only when the
			// visual style option is Visual and a manifest file sits next to the executable, so
			// both are checked first.
			if ((System.Environment.OSVersion.Version.Major > 4)
				&& (System.Environment.OSVersion.Version.Minor > 0)
				&& (NetNotesOptionSettings.WindowsVisualStyle == WindowsVisualStyle.Visual)
				&& FileManager.Exists(System.Windows.Forms.Application.ExecutablePath + ".manifest"))
			{
				// Only top-level controls are tested here; the group boxes among them are handed
				// to RecursivelyFormatForWinXP, which reaches their children.
				for (int i = 0; i < this.Controls.Count; i++)
				{
					// The BaseType test matches only types that derive directly from ButtonBase,
					// such as Button or CheckBox; a class derived from Button is left unchanged.
					if (this.Controls[i].GetType().BaseType == typeof(ButtonBase))
					{
						((ButtonBase)this.Controls[i]).FlatStyle = FlatStyle.System;
					}

					RecursivelyFormatForWinXP(this.Controls[i]);
				}
			}
		}

		/// <summary>
		/// Walks every nested control collection so that buttons inside group boxes get the same
		/// FlatStyle as top-level ones.
		/// </summary>
		private void RecursivelyFormatForWinXP(Control control)
		{
			for (int i = 0; i < control.Controls.Count; i++)
			{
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

		#endregion

		#region OnLoad

		protected override void OnLoad(System.EventArgs e)
		{
			base.OnLoad (e);

			ChangeToXPStyleForButtonBase();

			// Setting these read-only boxes raises no handler, so the buttons stay disabled until
			// the user edits the transaction number or email.
			this._computerIdTextBox.Text = NetNotesLicenseManager.ComputerId;
			this._productIdTextBox.Text = NetNotesLicenseManager.ProductId;

			// Disabled here because the designer leaves both enabled; only DetermineButtonStatus
			// turns them back on.
			this._sendEmailButton.Enabled = false;
			this._visitOnlineButton.Enabled = false;

			// Focus goes to the first blank required field: the transaction number if it is empty,
			// otherwise the email.
			if (this._transactionNoTextBox.Text.Trim() == string.Empty)
			{
				this._transactionNoTextBox.Select();
			}
			else
			{
				this._userEmailTextBox.Select();
			}
		}

		#endregion

		#region InitializeComponent
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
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
			this._computerIdTextBox.Size = new System.Drawing.Size(344, 25);
			this._computerIdTextBox.TabIndex = 1;
			this._computerIdTextBox.TabStop = false;
			this._computerIdTextBox.Text = "";
			// 
			// _sendEmailButton
			// 
			this._sendEmailButton.Location = new System.Drawing.Point(216, 296);
			this._sendEmailButton.Name = "_sendEmailButton";
			this._sendEmailButton.Size = new System.Drawing.Size(184, 28);
			this._sendEmailButton.TabIndex = 2;
			this._sendEmailButton.Text = "Send Email";
			this._sendEmailButton.Click += new System.EventHandler(this._sendEmailButton_Click);
			// 
			// _cancelButton
			// 
			this._cancelButton.CausesValidation = false;
			this._cancelButton.Location = new System.Drawing.Point(408, 296);
			this._cancelButton.Name = "_cancelButton";
			this._cancelButton.Size = new System.Drawing.Size(110, 28);
			this._cancelButton.TabIndex = 3;
			this._cancelButton.Text = "Cancel";
			this._cancelButton.Click += new System.EventHandler(this._cancelButton_Click);
			// 
			// _noteLabel
			// 
			this._noteLabel.Location = new System.Drawing.Point(8, 216);
			this._noteLabel.Name = "_noteLabel";
			this._noteLabel.Size = new System.Drawing.Size(504, 72);
			this._noteLabel.TabIndex = 8;
			this._noteLabel.Text = "To get the product unlock code, please submit the above information to Calterix " +
				"by visiting our online services or sending us email.";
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
			this._productIdTextBox.Size = new System.Drawing.Size(344, 25);
			this._productIdTextBox.TabIndex = 0;
			this._productIdTextBox.TabStop = false;
			this._productIdTextBox.Text = "";
			// 
			// _transactionNoLabel
			// 
			this._transactionNoLabel.Location = new System.Drawing.Point(8, 24);
			this._transactionNoLabel.Name = "_transactionNoLabel";
			this._transactionNoLabel.Size = new System.Drawing.Size(147, 23);
			this._transactionNoLabel.TabIndex = 11;
			this._transactionNoLabel.Text = "Transaction No:";
			// 
			// _purchaseGroupBox
			// 
			this._purchaseGroupBox.Controls.AddRange(new System.Windows.Forms.Control[] {
																							this._userEmailTextBox,
																							this._userEmailLabel,
																							this._transactionNoTextBox,
																							this._transactionNoLabel});
			this._purchaseGroupBox.Location = new System.Drawing.Point(5, 9);
			this._purchaseGroupBox.Name = "_purchaseGroupBox";
			this._purchaseGroupBox.Size = new System.Drawing.Size(515, 90);
			this._purchaseGroupBox.TabIndex = 0;
			this._purchaseGroupBox.TabStop = false;
			this._purchaseGroupBox.Text = "Purchase Information";
			// 
			// _userEmailTextBox
			// 
			this._userEmailTextBox.Location = new System.Drawing.Point(160, 56);
			this._userEmailTextBox.Name = "_userEmailTextBox";
			this._userEmailTextBox.Size = new System.Drawing.Size(344, 25);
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
			this._userEmailLabel.Text = "Email:";
			// 
			// _transactionNoTextBox
			// 
			this._transactionNoTextBox.Location = new System.Drawing.Point(160, 24);
			this._transactionNoTextBox.Name = "_transactionNoTextBox";
			this._transactionNoTextBox.Size = new System.Drawing.Size(344, 25);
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
			// _visitOnlineButton
			// 
			this._visitOnlineButton.Location = new System.Drawing.Point(24, 296);
			this._visitOnlineButton.Name = "_visitOnlineButton";
			this._visitOnlineButton.Size = new System.Drawing.Size(184, 28);
			this._visitOnlineButton.TabIndex = 1;
			this._visitOnlineButton.Text = "Vistit Online";
			this._visitOnlineButton.Click += new System.EventHandler(this._visitOnlineButton_Click);
			// 
			// _registrationCodeGroupBox
			// 
			this._registrationCodeGroupBox.Controls.AddRange(new System.Windows.Forms.Control[] {
																									this._computerIdLabel,
																									this._productIdTextBox,
																									this._productIdLabel,
																									this._computerIdTextBox});
			this._registrationCodeGroupBox.Location = new System.Drawing.Point(5, 107);
			this._registrationCodeGroupBox.Name = "_registrationCodeGroupBox";
			this._registrationCodeGroupBox.Size = new System.Drawing.Size(515, 90);
			this._registrationCodeGroupBox.TabIndex = 18;
			this._registrationCodeGroupBox.TabStop = false;
			this._registrationCodeGroupBox.Text = "Registration Code";
			// 
			// ApplyProductUnlockCodeDialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(8, 18);
			this.ClientSize = new System.Drawing.Size(523, 332);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this._registrationCodeGroupBox,
																		  this._visitOnlineButton,
																		  this._purchaseGroupBox,
																		  this._noteLabel,
																		  this._cancelButton,
																		  this._sendEmailButton});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.Name = "ApplyProductUnlockCodeDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Get Product Unlock Code";
			this._purchaseGroupBox.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this._transactionNoRequiredFieldValidator)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._userEmailRequiredFieldValidator)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._userEmailRegularExpressionValidator)).EndInit();
			this._registrationCodeGroupBox.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region _sendEmailButton_Click

		private void _sendEmailButton_Click(object sender, System.EventArgs e)
		{
			// The buttons can be enabled while the email is still malformed, so the validators are
			// checked again before anything is sent.
			if (this._transactionNoRequiredFieldValidator.IsValid
				&& this._userEmailRequiredFieldValidator.IsValid
				&& this._userEmailRegularExpressionValidator.IsValid)
			{
				MapiEmailer emailer = new MapiEmailer();
				emailer.Subject = "Registration Request";
				emailer.Body = string.Format("Transaction No:{0}\nUser Email:{1}\nProduct Id:{2}\nComputer Id:{3}", 
					this._transactionNoTextBox.Text.Trim(),
					this._userEmailTextBox.Text.Trim(),
					this._productIdTextBox.Text.Trim(),
					this._computerIdTextBox.Text.Trim());
				// The request always goes to one fixed recipient address.
				emailer.AddRecipient("administrator@vendor.example", null, false);
				try
				{
					emailer.Send();
				}
				catch (Exception sendException)
				{
					// The exception is logged before its own message is shown to the user.
					NetNotesConfigurationSettings.LogManager.Publish(sendException);
					MessageBox.Show(this, sendException.Message, NetNotesConfigurationSettings.ResourceManager.GetString("Message.Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}

				// The dialog closes only after Send returns; if validation fails, nothing happens
				// and the dialog stays open. A failed send is shown and the dialog stays open too.
				this.Close();
			}
		}

		#endregion

		#region _cancelButton_Click

		/// <summary>
		/// Cancel closes even when the fields are invalid, because the designer sets
		/// CausesValidation to false on this button.
		/// </summary>
		private void _cancelButton_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		#endregion

		#region _transactionNoTextBox_TextChanged

		private void _transactionNoTextBox_TextChanged(object sender, System.EventArgs e)
		{
			// Both editable boxes share this check, so typing in either one re-evaluates all four
			// fields.
			DetermineButtonStatus();
		}

		#endregion

		#region _userEmailTextBox_TextChanged

		private void _userEmailTextBox_TextChanged(object sender, System.EventArgs e)
		{
			DetermineButtonStatus();
		}

		#endregion

		#region DetermineButtonStatus

		/// <summary>
		/// The buttons are enabled only when all four fields hold non-blank text; whitespace-only
		/// input counts as empty after Trim.
		/// </summary>
		private void DetermineButtonStatus()
		{
			// The two read-only ID boxes are part of the test, so if the licence manager supplies
			// an empty product or computer ID the submit buttons stay disabled whatever the user
			// types.
			if (this._computerIdTextBox.Text.Trim() != string.Empty
				&& this._productIdTextBox.Text.Trim() != string.Empty
				&& this._userEmailTextBox.Text.Trim() != string.Empty
				&& this._transactionNoTextBox.Text.Trim() != string.Empty)
			{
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

		#region _visitOnlineButton_Click

		private void _visitOnlineButton_Click(object sender, System.EventArgs e)
		{
			// Assigned only in the catch blocks below, where they feed MessageBox.Show.
			string msg = ""; 
			string title = "";

			try 
			{
				if (this._transactionNoRequiredFieldValidator.IsValid
					&& this._userEmailRequiredFieldValidator.IsValid
					&& this._userEmailRegularExpressionValidator.IsValid)
				{
					string url = string.Format(@"http://www.vendor.example/NetNotes/Registration.aspx?UserEmail={0}&TransactionNo={1}&ProductId={2}&ComputerId={3}", 
						Uri.EscapeDataString(this._userEmailTextBox.Text.Trim()),
						Uri.EscapeDataString(this._transactionNoTextBox.Text.Trim()),
						Uri.EscapeDataString(this._productIdTextBox.Text.Trim()),
						Uri.EscapeDataString(this._computerIdTextBox.Text.Trim()));
                    
					// Hands the URL string to the shell, which opens it in the registered default
					// handler; a Win32Exception from here is handled below.
					Process.Start(url);

					// Reached only if Start returned; any exception skips it and leaves the dialog
					// open.
					this.Close();
				}
			} 
			catch (Win32Exception exp)
			{ 
				// Only this one error code gets the no-browser message; any other Win32Exception
				// is caught here and is neither logged nor shown.
				if (exp.ErrorCode == - 2147467259)
				{
					msg = NetNotesConfigurationSettings.ResourceManager.GetString("Message.NoBrowser");
					title = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Error");

					MessageBox.Show(this, msg, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
			catch (Exception exp)
			{ 
				// Every other exception is logged and reported with the Message.CannotVisitWebsite
				// text, unlike the Win32Exception branch, which logs nothing.
				NetNotesConfigurationSettings.LogManager.Publish(exp);
				msg = NetNotesConfigurationSettings.ResourceManager.GetString("Message.CannotVisitWebsite");
				title = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Error");

				MessageBox.Show(this, msg, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		#endregion
	}
}
