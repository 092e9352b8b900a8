using System;
using System.Drawing;
using System.Windows.Forms;

using Calterix.DevAssistant.Configuration;

namespace Calterix.DevAssistant
{
	/// <summary>
	/// Startup splash, shown by the main form while it builds its controls.
	/// </summary>
	public class SplashForm : Form
	{
		#region Private Members
		private PictureBox _logoPictureBox;
		private Label _productLabel;
		private Label _copyrightLabel;
		#endregion

		#region Public Properties
		/// <summary>
		/// Setting this after construction replaces the resource text put there by ApplyCulture.
		/// </summary>
		public string Copyright
		{
			get
			{
				return _copyrightLabel.Text;
			}

			set
			{
				_copyrightLabel.Text = value;
			}
		}
		#endregion

		#region Initialization Code
		public SplashForm()
		{
			InitializeComponent();

			// Runs after InitializeComponent because it writes into the labels that call creates,
			// replacing the designer's placeholder texts.
			ApplyCulture();

			_logoPictureBox.Image = (Image)DevAssistantConfigurationSettings.ResourceManager.GetObject("Icon.Application");
		}

		private void ApplyCulture()
		{
			Version version = new Version(Application.ProductVersion);
			_productLabel.Text = string.Format("{0} {1}.{2}",
								   DevAssistantConfigurationSettings.ResourceManager.GetString("FormTitle.MainFormNoTail"),
								   version.Major.ToString(),
								   version.Minor.ToString());
			_copyrightLabel.Text = DevAssistantConfigurationSettings.ResourceManager.GetString("Label.Copyright");
		}

		private void InitializeComponent()
		{
			this._logoPictureBox = new System.Windows.Forms.PictureBox();
			this._productLabel = new System.Windows.Forms.Label();
			this._copyrightLabel = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// _logoPictureBox
			// 
			this._logoPictureBox.Location = new System.Drawing.Point(24, 24);
			this._logoPictureBox.Name = "_logoPictureBox";
			this._logoPictureBox.Size = new System.Drawing.Size(32, 32);
			this._logoPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this._logoPictureBox.TabIndex = 0;
			this._logoPictureBox.TabStop = false;
			// 
			// _productLabel
			// 
			this._productLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold);
			this._productLabel.Location = new System.Drawing.Point(72, 24);
			this._productLabel.Name = "_productLabel";
			this._productLabel.Size = new System.Drawing.Size(320, 32);
			this._productLabel.TabIndex = 1;
			this._productLabel.Text = "Calterix Developer.NET";
			// 
			// _copyrightLabel
			// 
			this._copyrightLabel.Location = new System.Drawing.Point(24, 120);
			this._copyrightLabel.Name = "_copyrightLabel";
			this._copyrightLabel.Size = new System.Drawing.Size(368, 40);
			this._copyrightLabel.TabIndex = 2;
			this._copyrightLabel.Text = "Copyright";
			// 
			// SplashForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(416, 176);
			this.Controls.Add(this._copyrightLabel);
			this.Controls.Add(this._productLabel);
			this.Controls.Add(this._logoPictureBox);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.ControlBox = false;
			this.Name = "SplashForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.ResumeLayout(false);
		}
		#endregion
	}
}
