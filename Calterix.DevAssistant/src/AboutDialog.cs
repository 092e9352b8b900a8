/*
 * Shows the About box. InitializeComponent builds the controls, ApplyCulture fills their texts
 * from the resource manager, ChangeSize resizes the OK button, and the logo is read from the
 * resources last.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Calterix.DevAssistant.Configuration;

namespace Calterix.DevAssistant
{
	/// <summary>
	/// Help > About: the product name, its version and the copyright.
	/// </summary>
	public class AboutDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.PictureBox _logoPictureBox;
		private System.Windows.Forms.Label _productLabel;
		private System.Windows.Forms.Label _versionLabel;
		private System.Windows.Forms.Label _copyrightLabel;
		private System.Windows.Forms.Button _okButton;

		public AboutDialog()
		{
			// InitializeComponent must run first, because the next two steps set properties on the
			// controls it creates. ChangeSize then replaces the designer's 96x28 button size.
			InitializeComponent();
			ApplyCulture();
			ChangeSize();

			_logoPictureBox.Image = (Image)DevAssistantConfigurationSettings.ResourceManager.GetObject("Icon.Application");
		}

		private void ApplyCulture()
		{
			this.Text = DevAssistantConfigurationSettings.ResourceManager.GetString("FormTitle.AboutDialog");
			_productLabel.Text = DevAssistantConfigurationSettings.ResourceManager.GetString("FormTitle.MainFormNoTail");
			// The resource text is a format string, and the application's product version goes
			// into its placeholder.
			_versionLabel.Text = DevAssistantConfigurationSettings.ResourceManager.GetString("Label.Version", new object[] { Application.ProductVersion });
			_copyrightLabel.Text = DevAssistantConfigurationSettings.ResourceManager.GetString("Label.Copyright");
			_okButton.Text = DevAssistantConfigurationSettings.ResourceManager.GetString("Button.OK");
		}

		private void ChangeSize()
		{
			_okButton.Height = DevAssistantConfigurationSettings.ButtonHeight;
			_okButton.Width = DevAssistantConfigurationSettings.ButtonWidth1;
		}

		private void InitializeComponent()
		{
			this._logoPictureBox = new System.Windows.Forms.PictureBox();
			this._productLabel = new System.Windows.Forms.Label();
			this._versionLabel = new System.Windows.Forms.Label();
			this._copyrightLabel = new System.Windows.Forms.Label();
			this._okButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// _logoPictureBox
			// 
			this._logoPictureBox.Location = new System.Drawing.Point(16, 16);
			this._logoPictureBox.Name = "_logoPictureBox";
			this._logoPictureBox.Size = new System.Drawing.Size(32, 32);
			this._logoPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this._logoPictureBox.TabIndex = 0;
			this._logoPictureBox.TabStop = false;
			// 
			// _productLabel
			// 
			this._productLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
			this._productLabel.Location = new System.Drawing.Point(64, 16);
			this._productLabel.Name = "_productLabel";
			this._productLabel.Size = new System.Drawing.Size(296, 22);
			this._productLabel.TabIndex = 1;
			// 
			// _versionLabel
			// 
			this._versionLabel.Location = new System.Drawing.Point(64, 42);
			this._versionLabel.Name = "_versionLabel";
			this._versionLabel.Size = new System.Drawing.Size(296, 20);
			this._versionLabel.TabIndex = 2;
			// 
			// _copyrightLabel
			// 
			this._copyrightLabel.Location = new System.Drawing.Point(64, 68);
			this._copyrightLabel.Name = "_copyrightLabel";
			this._copyrightLabel.Size = new System.Drawing.Size(296, 36);
			this._copyrightLabel.TabIndex = 3;
			// 
			// _okButton
			// 
			this._okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this._okButton.Location = new System.Drawing.Point(264, 112);
			this._okButton.Name = "_okButton";
			this._okButton.Size = new System.Drawing.Size(96, 28);
			this._okButton.TabIndex = 4;
			this._okButton.Text = "OK";
			// 
			// AboutDialog
			// 
			this.AcceptButton = this._okButton;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this._okButton;
			this.ClientSize = new System.Drawing.Size(376, 152);
			this.Controls.Add(this._okButton);
			this.Controls.Add(this._copyrightLabel);
			this.Controls.Add(this._versionLabel);
			this.Controls.Add(this._productLabel);
			this.Controls.Add(this._logoPictureBox);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AboutDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);
		}
	}
}
