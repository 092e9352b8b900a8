/*
 * Shows a new GUID as soon as the dialog opens. Each Create click replaces it and returns focus to
 * the text box, and Enter does the same because Create is the accept button.
 */
using System;
using System.Windows.Forms;

using Calterix.DevAssistant.Configuration;

namespace Calterix.DevAssistant
{
	/// <summary>
	/// Tools > GUID Generator: shows a new GUID in registry format, ready to be copied; Create
	/// makes another one.
	/// </summary>
	public class GUIDGeneratorDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label _guidLabel;
		private System.Windows.Forms.TextBox _guidTextBox;
		private System.Windows.Forms.Button _createButton;
		private System.Windows.Forms.Button _closeButton;

		public GUIDGeneratorDialog()
		{
			InitializeComponent();
			ApplyCulture();
			ChangeSize();

			NewGuid();
		}

		private void ApplyCulture()
		{
			this.Text = DevAssistantConfigurationSettings.ResourceManager.GetString("FormTitle.GUIDGenerator");
			_guidLabel.Text = DevAssistantConfigurationSettings.ResourceManager.GetString("Label.NewGUID");
			_createButton.Text = DevAssistantConfigurationSettings.ResourceManager.GetString("Button.Create");
			_closeButton.Text = DevAssistantConfigurationSettings.ResourceManager.GetString("Button.Close");
		}

		private void ChangeSize()
		{
			_createButton.Height = DevAssistantConfigurationSettings.ButtonHeight;
			_createButton.Width = DevAssistantConfigurationSettings.ButtonWidth1;
			_closeButton.Height = DevAssistantConfigurationSettings.ButtonHeight;
			_closeButton.Width = DevAssistantConfigurationSettings.ButtonWidth1;
		}

		/// <summary>
		/// Registry format, e.g. {2A1C5B9E-0F3D-4C7A-9E21-6B8D4F0A1C33}, selected so that Ctrl+C
		/// copies it at once.
		/// </summary>
		private void NewGuid()
		{
			// The "B" format wraps the hyphenated hex digits in braces, and ToUpper gives the
			// capital letters used in the registry.
			_guidTextBox.Text = Guid.NewGuid().ToString("B").ToUpper();
			_guidTextBox.SelectAll();
		}

		private void _createButton_Click(object sender, System.EventArgs e)
		{
			NewGuid();
			// Clicking the button moves focus onto it, so focusing the read-only box again makes
			// its selection active for copying.
			_guidTextBox.Focus();
		}

		private void InitializeComponent()
		{
			this._guidLabel = new System.Windows.Forms.Label();
			this._guidTextBox = new System.Windows.Forms.TextBox();
			this._createButton = new System.Windows.Forms.Button();
			this._closeButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// _guidLabel
			// 
			this._guidLabel.Location = new System.Drawing.Point(14, 14);
			this._guidLabel.Name = "_guidLabel";
			this._guidLabel.Size = new System.Drawing.Size(300, 20);
			this._guidLabel.TabIndex = 0;
			// 
			// _guidTextBox
			// 
			this._guidTextBox.Location = new System.Drawing.Point(14, 38);
			this._guidTextBox.Name = "_guidTextBox";
			this._guidTextBox.ReadOnly = true;
			this._guidTextBox.Size = new System.Drawing.Size(340, 20);
			this._guidTextBox.TabIndex = 1;
			// 
			// _createButton
			// 
			this._createButton.Location = new System.Drawing.Point(154, 72);
			this._createButton.Name = "_createButton";
			this._createButton.Size = new System.Drawing.Size(96, 28);
			this._createButton.TabIndex = 2;
			this._createButton.Click += new System.EventHandler(this._createButton_Click);
			// 
			// _closeButton
			// 
			this._closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this._closeButton.Location = new System.Drawing.Point(258, 72);
			this._closeButton.Name = "_closeButton";
			this._closeButton.Size = new System.Drawing.Size(96, 28);
			this._closeButton.TabIndex = 3;
			// 
			// GUIDGeneratorDialog
			// 
			this.AcceptButton = this._createButton;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this._closeButton;
			this.ClientSize = new System.Drawing.Size(368, 114);
			this.Controls.Add(this._closeButton);
			this.Controls.Add(this._createButton);
			this.Controls.Add(this._guidTextBox);
			this.Controls.Add(this._guidLabel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "GUIDGeneratorDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);
		}
	}
}
