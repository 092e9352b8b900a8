/*
 * Shows a fixed-size dialog that tells the user an operation failed and offers to email a report
 * of a stored exception. Each constructor builds the controls, replaces their designer text with
 * localized resource strings and sets the button heights from configuration. OnLoad may then
 * switch the buttons to system drawing. The send handler formats the exception into the mail body
 * and closes the dialog whether or not the mail goes out. The link shows the same exception in a
 * detail dialog, and the other button just closes.
 */
using System;
using System.Drawing;
using System.Resources;
using System.Reflection;
using System.Windows.Forms;
using System.ComponentModel;
using Calterix.Framework.Mail;
using Calterix.Framework.IO;
using Calterix.Framework.Common;
using Calterix.NetNotes.Configuration;

namespace Calterix.NetNotes.Components
{
	/// <summary>
	/// Dialog that offers to send an error report without restarting the application.
	/// </summary>
	public class NoRestartReportErrorDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button _sendErrorButton;
		private System.Windows.Forms.Button _donotSendButton;
		private System.Windows.Forms.LinkLabel _showErrorDetailLinkLabel;
		private System.Windows.Forms.Label _missingLabel;
		private System.Windows.Forms.Label _tellLlabel;
		private System.Windows.Forms.Label _reportLabel;
		private System.Windows.Forms.Label _seeDetailLabel;
		private System.Windows.Forms.Label _sorryLlabel;
		/// <summary>
		/// The mailed report and the detail view both read this; it stays null when the
		/// parameterless constructor is used.
		/// </summary>
		private Exception _exception;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Initializes a new instance of the <see cref="NoRestartReportErrorDialog"/> class.
		/// </summary>
		public NoRestartReportErrorDialog()
		{
			// Order matters: the controls must exist before ApplyCulture and ChangeSize set their
			// text and height, and the resource text then replaces the designer defaults.
			InitializeComponent();
			ApplyCulture();
			ChangeSize();
		}

		/// <summary>
		/// Changes the size.
		/// </summary>
		private void ChangeSize()
		{
			// Both buttons take the configured height, while their width and position keep the
			// designer values.
			this._donotSendButton.Height = NetNotesConfigurationSettings.ButtonHeight;
			this._sendErrorButton.Height = NetNotesConfigurationSettings.ButtonHeight;
		}

		/// <summary>
		/// Applies the culture.
		/// </summary>
		private void ApplyCulture()
		{			
			this.Text = NetNotesConfigurationSettings.ResourceManager.GetString("FormTitle.ReportErrorDialog");
			this._sorryLlabel.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Label.SorryForNoRestart");
			this._missingLabel.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Label.Missing");
			this._tellLlabel.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Label.Tell");
			this._reportLabel.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Label.Report");
			this._seeDetailLabel.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Label.ErrorDetail");		
			this._showErrorDetailLinkLabel.Text = NetNotesConfigurationSettings.ResourceManager.GetString("LinkLabel.ClickHere");
			this._sendErrorButton.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Button.SendError");
			this._donotSendButton.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Button.DonnotSendError");		
		}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="NoRestartReportErrorDialog"/> class.
		/// </summary>
		/// <param name="exception">The exception.</param>
		public NoRestartReportErrorDialog(Exception exception)
		{
			InitializeComponent();
			ApplyCulture();
			ChangeSize();
			_exception = exception;
		}

		/// <summary>
		/// Changes to X P style for button base.
		/// </summary>
		private void ChangeToXPStyleForButtonBase()
		{
			// Buttons switch to system drawing only when the OS version passes both checks, the
			// option equals 1 and a manifest sits beside the executable; for example version 5.1
			// passes, while 5.0 and 6.0 fail the minor test.
			if(Environment.OSVersion.Version.Major > 4
				&& Environment.OSVersion.Version.Minor > 0
				&& (NetNotesOptionSettings.WindowsVisualStyle == 1)
				&& FileManager.Exists(Application.ExecutablePath + ".manifest"))
			{
				// Top-level controls are handled here and their children by the recursive helper,
				// so buttons nested in containers at any depth are covered.
				for(int ii = 0; ii < this.Controls.Count; ii++)
				{
					if(this.Controls[ii] is ButtonBase)
					{
						((ButtonBase)this.Controls[ii]).FlatStyle = FlatStyle.System;
					}
					RecursivelyFormatForWinXP(this.Controls[ii]);
				}
			}
		}

		/// <summary>
		/// Recursively formats for win X P.
		/// </summary>
		/// <param name="control">The control.</param>
		private void RecursivelyFormatForWinXP(Control control)
		{
			for(int ii = 0; ii < control.Controls.Count; ii++)
			{
				if(control.Controls[ii] is ButtonBase)
				{
					((ButtonBase)control.Controls[ii]).FlatStyle = FlatStyle.System;
				}
			
				if(control.Controls.Count > 0)
				{
					this.RecursivelyFormatForWinXP(control.Controls[ii]);
				}
			}
		}

		/// <summary>
		/// Raises the <see cref="E:Load"/> event.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnLoad(EventArgs e)
		{
			// The base call runs first, so Load handlers fire before the button styles change.
			base.OnLoad (e);

			this.ChangeToXPStyleForButtonBase();
		}
		
		protected override void Dispose( bool disposing )
		{
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}

			base.Dispose( disposing );
		}
		
		private void InitializeComponent()
		{
			this._missingLabel = new System.Windows.Forms.Label();
			this._tellLlabel = new System.Windows.Forms.Label();
			this._reportLabel = new System.Windows.Forms.Label();
			this._seeDetailLabel = new System.Windows.Forms.Label();
			this._sendErrorButton = new System.Windows.Forms.Button();
			this._donotSendButton = new System.Windows.Forms.Button();
			this._showErrorDetailLinkLabel = new System.Windows.Forms.LinkLabel();
			this._sorryLlabel = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// _missingLabel
			// 
			this._missingLabel.Location = new System.Drawing.Point(16, 72);
			this._missingLabel.Name = "_missingLabel";
			this._missingLabel.Size = new System.Drawing.Size(491, 47);
			this._missingLabel.TabIndex = 1;
			this._missingLabel.Text = "If you were in the midddle of something, the information you were working on mig" +
				"ht be lost.";
			// 
			// _tellLlabel
			// 
			this._tellLlabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this._tellLlabel.Location = new System.Drawing.Point(16, 119);
			this._tellLlabel.Name = "_tellLlabel";
			this._tellLlabel.Size = new System.Drawing.Size(491, 21);
			this._tellLlabel.TabIndex = 3;
			this._tellLlabel.Text = "Please tell Calterix about this problem.";
			// 
			// _reportLabel
			// 
			this._reportLabel.Location = new System.Drawing.Point(16, 143);
			this._reportLabel.Name = "_reportLabel";
			this._reportLabel.Size = new System.Drawing.Size(491, 75);
			this._reportLabel.TabIndex = 4;
			this._reportLabel.Text = "We have created an error report that you can send to help us improve Calterix Not" +
				"eExplorer. We will treat this report as confidential and anonymous.";
			// 
			// _seeDetailLabel
			// 
			this._seeDetailLabel.Location = new System.Drawing.Point(16, 218);
			this._seeDetailLabel.Name = "_seeDetailLabel";
			this._seeDetailLabel.Size = new System.Drawing.Size(377, 24);
			this._seeDetailLabel.TabIndex = 5;
			this._seeDetailLabel.Text = "To see what data this error report contains,";
			// 
			// _sendErrorButton
			// 
			this._sendErrorButton.Location = new System.Drawing.Point(104, 258);
			this._sendErrorButton.Name = "_sendErrorButton";
			this._sendErrorButton.Size = new System.Drawing.Size(232, 28);
			this._sendErrorButton.TabIndex = 7;
			this._sendErrorButton.Text = "Send Error Report";
			this._sendErrorButton.Click += new System.EventHandler(this._sendErrorButton_Click);
			// 
			// _donotSendButton
			// 
			this._donotSendButton.Location = new System.Drawing.Point(344, 258);
			this._donotSendButton.Name = "_donotSendButton";
			this._donotSendButton.Size = new System.Drawing.Size(160, 28);
			this._donotSendButton.TabIndex = 8;
			this._donotSendButton.Text = "Don\'t Send";
			this._donotSendButton.Click += new System.EventHandler(this._donotSendbutton_Click);
			// 
			// _showErrorDetailLinkLabel
			// 
			this._showErrorDetailLinkLabel.Location = new System.Drawing.Point(368, 218);
			this._showErrorDetailLinkLabel.Name = "_showErrorDetailLinkLabel";
			this._showErrorDetailLinkLabel.Size = new System.Drawing.Size(117, 24);
			this._showErrorDetailLinkLabel.TabIndex = 9;
			this._showErrorDetailLinkLabel.TabStop = true;
			this._showErrorDetailLinkLabel.Text = "click here.";
			this._showErrorDetailLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this._showErrorDetailLinkLabel_LinkClicked);
			// 
			// _sorryLlabel
			// 
			this._sorryLlabel.BackColor = System.Drawing.SystemColors.Control;
			this._sorryLlabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this._sorryLlabel.Location = new System.Drawing.Point(16, 11);
			this._sorryLlabel.Name = "_sorryLlabel";
			this._sorryLlabel.Size = new System.Drawing.Size(491, 55);
			this._sorryLlabel.TabIndex = 0;
			this._sorryLlabel.Text = "Calterix NetNotes has encountered a problem and failed to execute the operation y" +
				"ou specified. We are sorry for the inconvenience.";
			// 
			// NoRestartReportErrorDialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(8, 18);
			this.ClientSize = new System.Drawing.Size(521, 299);
			this.Controls.Add(this._showErrorDetailLinkLabel);
			this.Controls.Add(this._donotSendButton);
			this.Controls.Add(this._sendErrorButton);
			this.Controls.Add(this._seeDetailLabel);
			this.Controls.Add(this._reportLabel);
			this.Controls.Add(this._tellLlabel);
			this.Controls.Add(this._missingLabel);
			this.Controls.Add(this._sorryLlabel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "NoRestartReportErrorDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Report Error";
			this.ResumeLayout(false);

		}
		
		private void _donotSendbutton_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Handles the Click event of the _sendErrorButton control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void _sendErrorButton_Click(object sender, System.EventArgs e)
		{
			string mailTopic = NetNotesConfigurationSettings.ResourceManager.GetString("FormTitle.MainForm");
			// Falls back to a fixed product name when the title resource is missing or empty.
			if(mailTopic == null || mailTopic.Length == 0)
			{
				mailTopic = "Calterix NetNotes";
			}

			Version version = new System.Version(Application.ProductVersion);
			string mailContent = BaseApplicationException.ExportException(_exception, 0);
			MapiEmailer emailer;
			
			try
			{
				emailer = new MapiEmailer();
				emailer.Subject = string.Format("Error Report - {0} {1}.{2}", mailTopic, version.Major.ToString(), version.Minor.ToString());
				emailer.Body = mailContent;
				emailer.AddRecipient("support@vendor.example", null, false);
				emailer.Send();
			}
			catch
			{
				// Any failure while building or sending the mail ends here with a localized
				// message, and the dialog still closes below.
				this.Cursor = Cursors.Default;
				string error = NetNotesConfigurationSettings.ResourceManager.GetString("Message.SendEmailFailed");
				string title = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Error");
				MessageBox.Show(this, error, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

			this.Close();
		}
		
		private void _showErrorDetailLinkLabel_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// The detail dialog is modal to this one and is disposed once it closes.
			using(ErrorDetailDialog detailDialog = new ErrorDetailDialog(_exception))
			{
				detailDialog.ShowDialog(this);
			}
		}
	}
}
