/*
 * Shows an exception's exported details in a read-only, scrolling, non-wrapping text box, with a
 * localized title, label and Close button. The constructor builds the controls, then fills in
 * localized text and the configured button size, and finally loads the exception text. On load,
 * button controls at every depth are switched to the system flat style, but only when visual
 * styles are enabled in the options and a manifest file sits beside the executable.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Calterix.Framework.Common;
using Calterix.NetNotes.Configuration;
using Calterix.Framework.IO;

namespace Calterix.NetNotes.Components {
	/// <summary>
	/// ErrorDetailDialog
	/// </summary>
	public class ErrorDetailDialog : Form	{
		private TextBox _errorDetailsTextBox;
		private Label _errorDetailsLabel;
		private Button _closeButton;
		/// <summary>
		/// Stores the required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		#region constructor
		/// <summary>
		/// Create new instance of ErrorDetailDialog
		/// </summary>
		public ErrorDetailDialog(Exception exception)	{
			// This call must come first, because ApplyCulture and ChangeSize write to controls
			// that it creates and that are null until then.
			InitializeComponent();
			ApplyCulture();
			ChangeSize();
			// The exported exception text replaces the empty designer text and is the only content
			// the dialog shows.
			_errorDetailsTextBox.Text = BaseApplicationException.ExportException(exception,0);
		}
		#endregion
		/// <summary>
		/// Apply culture.
		/// </summary> 
		private void ApplyCulture() {
			this.Text = NetNotesConfigurationSettings.ResourceManager.GetString("FormTitle.ErrorDetailDialog");
			_errorDetailsLabel.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Label.ErrorDetails");
			_closeButton.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Button.Close");
		}
		/// <summary>
		/// Change size.
		/// </summary> 
		private void ChangeSize() {
			// These configured values override the 110 by 28 size set in InitializeComponent.
			_closeButton.Height = NetNotesConfigurationSettings.ButtonHeight;
			_closeButton.Width = NetNotesConfigurationSettings.ButtonWidth1;
		}
		/// <summary>
		/// Raises the OnLoad event.
		/// </summary>
		protected override void OnLoad(EventArgs e) {
			base.OnLoad(e);
			ChangeToXPStyleForButtonBase();
		}
		/// <summary>
		/// Change to XP style for ButtonBase.
		/// </summary>
		private void ChangeToXPStyleForButtonBase() {
			// When any of these conditions fails, every button keeps its designer flat style.
			if((Environment.OSVersion.Version.Major > 4 && Environment.OSVersion.Version.Minor > 0)
				&& NetNotesOptionSettings.WindowsVisualStyle == 1
				// Exists manifest file?
				&& FileManager.Exists(Application.ExecutablePath + ".manifest")) 
			{
				for(int i = 0; i <  Controls.Count; i++) {
					if(Controls[i] is ButtonBase) {
						((ButtonBase)Controls[i]).FlatStyle = FlatStyle.System;
					}
					// Each top-level control is searched recursively, so buttons inside container
					// controls are restyled as well.
					RecursivelyFormatForWinXP(Controls[i]);
				}
			}
		}
		/// <summary>
		/// Recursively format for WinXP.
		/// </summary>
		private void RecursivelyFormatForWinXP(Control control) {
			for(int i = 0; i <  control.Controls.Count; i++) {
				if(control.Controls[i] is ButtonBase) 	{
					((ButtonBase)control.Controls[i]).FlatStyle = FlatStyle.System;
				}
				if(control.Controls.Count > 0) {
					RecursivelyFormatForWinXP(control.Controls[i]);
				}
			}
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this._errorDetailsTextBox = new System.Windows.Forms.TextBox();
			this._errorDetailsLabel = new System.Windows.Forms.Label();
			this._closeButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// _errorDetailsTextBox
			// 
			this._errorDetailsTextBox.Location = new System.Drawing.Point(16, 38);
			this._errorDetailsTextBox.Multiline = true;
			this._errorDetailsTextBox.Name = "_errorDetailsTextBox";
			this._errorDetailsTextBox.ReadOnly = true;
			this._errorDetailsTextBox.ScrollBars = ScrollBars.Both;
			this._errorDetailsTextBox.Size = new System.Drawing.Size(655, 269);
			this._errorDetailsTextBox.TabIndex = 12;
			this._errorDetailsTextBox.Text = "";
			this._errorDetailsTextBox.WordWrap = false;
			// 
			// _errorDetailsLabel
			// 
			this._errorDetailsLabel.Location = new System.Drawing.Point(16, 11);
			this._errorDetailsLabel.Name = "_errorDetailsLabel";
			this._errorDetailsLabel.Size = new System.Drawing.Size(211, 24);
			this._errorDetailsLabel.TabIndex = 11;
			this._errorDetailsLabel.Text = "Error details";
			// 
			// _closeButton
			// 
			this._closeButton.Location = new System.Drawing.Point(562, 322);
			this._closeButton.Name = "_closeButton";
			this._closeButton.Size = new System.Drawing.Size(110, 28);
			this._closeButton.TabIndex = 1;
			this._closeButton.Text = "Close";
			this._closeButton.Click += new System.EventHandler(_closeButton_Click);
			// 
			// ErrorDetailDialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(8, 18);
			this.ClientSize = new System.Drawing.Size(689, 363);
			this.Controls.Add(this._closeButton);
			this.Controls.Add(this._errorDetailsTextBox);
			this.Controls.Add(this._errorDetailsLabel);
			this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			this.Name = "ErrorDetailDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Error Details";
			this.ResumeLayout(false);
		}
		#endregion
		#region event handlers
		/// <summary>
		/// Handle Click event for _closeButton.
		/// </summary>
		private void _closeButton_Click(object sender, EventArgs e) {
			// Closing the dialog is the only action it offers.
			Close();
		}
		#endregion
	}
}
