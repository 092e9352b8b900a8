/*
 * Shows a crash report dialog with localized text and lets the user either mail an exported
 * exception report or skip it. Both choices then end the process, first starting a new instance if
 * the restart box is checked. The constructors build the designer controls, replace their text
 * with resource strings and apply the configured button height. OnLoad later switches buttons to
 * system drawing when visual styles are enabled. The exception given to the constructor feeds both
 * the mailed report and the detail dialog.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Calterix.Framework.Common;
using Calterix.Framework.Html;
using Calterix.Framework.IO;
using Calterix.Framework.Log;
using Calterix.Framework.Mail;
using Calterix.Framework.Resources;
using Calterix.Framework.WinForms;
using Calterix.NetNotes.Configuration;

namespace Calterix.NetNotes.Components
{
	/// <summary>
	/// A successful send and the skip button both end the process, so the dialog returns nothing to
	/// its caller. Only a failed send leaves it open.
	/// </summary>
	public class ReportErrorDialog : System.Windows.Forms.Form
	{
		/// <summary>
		/// Checked by default. Both button handlers read it to decide whether to launch a new
		/// instance before exiting.
		/// </summary>
		private System.Windows.Forms.CheckBox _restartCheckBox;
		private System.Windows.Forms.Button _sendErrorButton;
		private System.Windows.Forms.Button _donotSendButton;
		private System.Windows.Forms.LinkLabel _showErrorDetailLinkLabel;
		private System.Windows.Forms.Label _sorryLlabel;
		private System.Windows.Forms.Label _missingLabel;
		private System.Windows.Forms.Label _tellLlabel;
		private System.Windows.Forms.Label _reportLabel;
		private System.Windows.Forms.Label _seeDetailLabel;
		/// <summary>
		/// Stays null when the parameterless constructor is used.
		/// </summary>
		private System.Exception _exception;

		/// <summary>
		/// No component is ever added to this container, so it stays null and Dispose skips it.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public ReportErrorDialog()
		{
			InitializeComponent();

			ApplyCulture();
			// Runs after InitializeComponent so the configured height replaces the designer height
			// of 28.
			ChangeSize();
		}

		void ChangeSize()
		{
			// Change Size Of Controls
			_donotSendButton.Height = NetNotesConfigurationSettings.ButtonHeight;
			_sendErrorButton.Height = NetNotesConfigurationSettings.ButtonHeight;
		}

		/// <summary>
		/// This must run after InitializeComponent, because it writes to the controls that method
		/// creates, replacing the designer's literal text.
		/// </summary>
		void ApplyCulture()
		{
			// FormTitle
			Text = NetNotesConfigurationSettings.ResourceManager.GetString("FormTitle.ReportErrorDialog");

			// Labels
			_sorryLlabel.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Label.Sorry");
			_missingLabel.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Label.Missing");
			_tellLlabel.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Label.Tell");
			_reportLabel.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Label.Report");
			_seeDetailLabel.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Label.ErrorDetail");

			// Linklabels
			_showErrorDetailLinkLabel.Text = NetNotesConfigurationSettings.ResourceManager.GetString("LinkLabel.ClickHere");

			// CheckBoxes
			_restartCheckBox.Text = NetNotesConfigurationSettings.ResourceManager.GetString("CheckBox.Restart");

			// Buttons
			_sendErrorButton.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Button.SendError");
			_donotSendButton.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Button.DonnotSendError");
		}

		/// <summary>
		/// Does the same setup as the parameterless constructor and also keeps the exception for
		/// the report and the detail view.
		/// </summary>
		public ReportErrorDialog(Exception exception)
		{
			InitializeComponent();

			ApplyCulture();
			ChangeSize();

			_exception = exception;
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// Run in OnLoad, once the child controls exist.
			ChangeToXPStyleForButtonBase();
		}

		private void ChangeToXPStyleForButtonBase()
		{
			// Major and Minor are tested separately, so 5.1 and 6.1 qualify but 6.0 does not; the
			// manifest must also sit beside the executable.
			if (Environment.OSVersion.Version.Major > 4 &&
				Environment.OSVersion.Version.Minor > 0 &&
				NetNotesOptionSettings.WindowsVisualStyle == 1 &&
				FileManager.Exists(Application.ExecutablePath + ".manifest"))
			{
				for (int i = 0; i < Controls.Count; i++)
				{
					// With a manifest, button-based controls draw in the themed style only when
					// FlatStyle is System.
					if (Controls[i] is ButtonBase)
						((ButtonBase) Controls[i]).FlatStyle = FlatStyle.System;

					RecursivelyFormatForWinXP(Controls[i]);
				}
			}
		}

		/// <summary>
		/// Walks the child controls depth first, so buttons nested inside containers also get the
		/// system style. A control with no children ends the recursion because the loop body never
		/// runs.
		/// </summary>
		private void RecursivelyFormatForWinXP(Control control)
		{
			for (int i = 0; i < control.Controls.Count; i++)
			{
				if (control.Controls[i] is ButtonBase)
					((ButtonBase) control.Controls[i]).FlatStyle = FlatStyle.System;

				if (control.Controls.Count > 0)
					RecursivelyFormatForWinXP(control.Controls[i]);
			}
		}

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

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this._sorryLlabel = new System.Windows.Forms.Label();
			this._missingLabel = new System.Windows.Forms.Label();
			this._restartCheckBox = new System.Windows.Forms.CheckBox();
			this._tellLlabel = new System.Windows.Forms.Label();
			this._reportLabel = new System.Windows.Forms.Label();
			this._seeDetailLabel = new System.Windows.Forms.Label();
			this._sendErrorButton = new System.Windows.Forms.Button();
			this._donotSendButton = new System.Windows.Forms.Button();
			this._showErrorDetailLinkLabel = new System.Windows.Forms.LinkLabel();
			this.SuspendLayout();
			// 
			// _sorryLlabel
			// 
			this._sorryLlabel.BackColor = System.Drawing.Color.White;
			this._sorryLlabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this._sorryLlabel.Location = new System.Drawing.Point(16, 11);
			this._sorryLlabel.Name = "_sorryLlabel";
			this._sorryLlabel.Size = new System.Drawing.Size(491, 55);
			this._sorryLlabel.TabIndex = 0;
			this._sorryLlabel.Text = "Calterix NetNotes has encountered a problem and needs to close. We are sorry for " +
				"the inconvenience.";
			// 
			// _missingLabel
			// 
			this._missingLabel.Location = new System.Drawing.Point(16, 74);
			this._missingLabel.Name = "_missingLabel";
			this._missingLabel.Size = new System.Drawing.Size(491, 47);
			this._missingLabel.TabIndex = 1;
			this._missingLabel.Text = "If you were in the midddle of something, the information you were working on mig" +
				"ht be lost.";
			// 
			// _restartCheckBox
			// 
			this._restartCheckBox.Checked = true;
			this._restartCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this._restartCheckBox.Location = new System.Drawing.Point(32, 122);
			this._restartCheckBox.Name = "_restartCheckBox";
			this._restartCheckBox.Size = new System.Drawing.Size(390, 20);
			this._restartCheckBox.TabIndex = 2;
			this._restartCheckBox.Text = "Restart Calterix NetNotes";
			// 
			// _tellLlabel
			// 
			this._tellLlabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this._tellLlabel.Location = new System.Drawing.Point(16, 153);
			this._tellLlabel.Name = "_tellLlabel";
			this._tellLlabel.Size = new System.Drawing.Size(491, 21);
			this._tellLlabel.TabIndex = 3;
			this._tellLlabel.Text = "Please tell Calterix about this problem.";
			// 
			// _reportLabel
			// 
			this._reportLabel.Location = new System.Drawing.Point(16, 178);
			this._reportLabel.Name = "_reportLabel";
			this._reportLabel.Size = new System.Drawing.Size(491, 72);
			this._reportLabel.TabIndex = 4;
			this._reportLabel.Text = "We have created an error report that you can send to help us improve Calterix No" +
				"teExplorer. We will treat this report as confidential and anonymous.";
			// 
			// _seeDetailLabel
			// 
			this._seeDetailLabel.Location = new System.Drawing.Point(16, 258);
			this._seeDetailLabel.Name = "_seeDetailLabel";
			this._seeDetailLabel.Size = new System.Drawing.Size(377, 24);
			this._seeDetailLabel.TabIndex = 5;
			this._seeDetailLabel.Text = "To see what data this error report contains,";
			// 
			// _sendErrorButton
			// 
			this._sendErrorButton.Location = new System.Drawing.Point(104, 298);
			this._sendErrorButton.Name = "_sendErrorButton";
			this._sendErrorButton.Size = new System.Drawing.Size(232, 28);
			this._sendErrorButton.TabIndex = 7;
			this._sendErrorButton.Text = "Send Error Report";
			this._sendErrorButton.Click += new System.EventHandler(this._sendErrorButton_Click);
			// 
			// _donotSendButton
			// 
			this._donotSendButton.Location = new System.Drawing.Point(345, 298);
			this._donotSendButton.Name = "_donotSendButton";
			this._donotSendButton.Size = new System.Drawing.Size(160, 28);
			this._donotSendButton.TabIndex = 8;
			this._donotSendButton.Text = "Don\'t Send";
			this._donotSendButton.Click += new System.EventHandler(this._donotSendbutton_Click);
			// 
			// _showErrorDetailLinkLabel
			// 
			this._showErrorDetailLinkLabel.Location = new System.Drawing.Point(368, 258);
			this._showErrorDetailLinkLabel.Name = "_showErrorDetailLinkLabel";
			this._showErrorDetailLinkLabel.Size = new System.Drawing.Size(117, 24);
			this._showErrorDetailLinkLabel.TabIndex = 9;
			this._showErrorDetailLinkLabel.TabStop = true;
			this._showErrorDetailLinkLabel.Text = "click here.";
			this._showErrorDetailLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this._showErrorDetailLinkLabel_LinkClicked);
			// 
			// ReportErrorDialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(8, 18);
			this.ClientSize = new System.Drawing.Size(524, 339);
			this.Controls.Add(this._showErrorDetailLinkLabel);
			this.Controls.Add(this._donotSendButton);
			this.Controls.Add(this._sendErrorButton);
			this.Controls.Add(this._seeDetailLabel);
			this.Controls.Add(this._reportLabel);
			this.Controls.Add(this._tellLlabel);
			this.Controls.Add(this._restartCheckBox);
			this.Controls.Add(this._missingLabel);
			this.Controls.Add(this._sorryLlabel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "ReportErrorDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Report Error";
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Nothing is mailed on this path. Close hides the form before the shared exit sequence
		/// runs.
		/// </summary>
		private void _donotSendbutton_Click(object sender, System.EventArgs e)
		{
			Close();
			Application.Exit();

			// Application.Exit only closes the open forms and returns, so this line still runs and
			// the new instance starts while this one is shutting down.
			if (_restartCheckBox.Checked)
				System.Diagnostics.Process.Start(Application.ExecutablePath);
			// Ends the process at once with exit code 0, so nothing queued by Application.Exit
			// gets to run afterwards.
			Environment.Exit(0);
		}

		private void _sendErrorButton_Click(object sender, System.EventArgs e)
		{
			string applicationTitle = NetNotesConfigurationSettings.ResourceManager.GetString("FormTitle.MainForm");

			// Falls back to a fixed name when the resource string is missing or empty.
			if (applicationTitle == null || applicationTitle.Length == 0)
				applicationTitle = "Calterix NetNotes";

			// Only Major and Minor reach the subject, so 2.1.590.19585 gives "Error Report -
			// Calterix NetNotes 2.1".
			Version ver = new Version(Application.ProductVersion);
			// Uses the stored exception, which is null when the dialog was built with the
			// parameterless constructor.
			string errorReport = BaseApplicationException.ExportException(_exception, 0);

			MapiEmailer emailer = new MapiEmailer();

			emailer.Subject = String.Format("Error Report - {0} {1}.{2}", applicationTitle, ver.Major.ToString(), ver.Minor.ToString());
			emailer.Body = errorReport;
			emailer.AddRecipient("support@noteapp.example", null, false);
			try
			{
				emailer.Send();
			}
			catch (Exception sendException)
			{
				// A failed send is logged and then shown to the user. The handler returns before
				// the exit sequence, so the dialog stays open for another try or for the skip
				// button.
				NetNotesConfigurationSettings.LogManager.Publish(sendException);
				MessageBox.Show(this, sendException.Message, NetNotesConfigurationSettings.ResourceManager.GetString("Message.Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			Application.Exit();

			// Same as the skip path: Exit returns, so the restart runs after the report is handed
			// to the mail client.
			if (_restartCheckBox.Checked)
				System.Diagnostics.Process.Start(Application.ExecutablePath);
			// The process ends here with code 0, whether or not a restart was started.
			Environment.Exit(0);
		}

		/// <summary>
		/// Opens the detail view over this dialog, using the same exception that the report would
		/// send.
		/// </summary>
		private void _showErrorDetailLinkLabel_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// ShowDialog does not dispose a modal form, so the using block releases it.
			using (ErrorDetailDialog dialog = new ErrorDetailDialog(_exception))
			{
				dialog.ShowDialog(this);
			}
		}
	}
}
