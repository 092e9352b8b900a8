using System;
using System.Drawing;
using System.Windows.Forms;

using Calterix.NetNotes.Configuration;

using Calterix.Framework.IO;

namespace Calterix.NetNotes
{
	/// <summary>
	/// Startup splash. Licence details are filled on the first timer tick rather than in the
	/// constructor, so the form can be shown before the licence is read.
	/// </summary>
	public class SplashForm : Form
	{
		#region Private Members
		private Panel panel3;
		private Label label5;
		/// <summary>
		/// Blank in the designer; the first timer tick fills it with the licensee name, the Unknown
		/// text or the Unregistered text.
		/// </summary>
		private Label _userNameLabel;
		private PictureBox _logoPictureBox;
		private Label _neLabel;
		private Label _cwLabel;
		private Label _copyLabel;
		private Label _copyrightLabel;
		private Label _userEmailLabel;

		/// <summary>
		/// Owned by components, so Dispose releases it; InitializeComponent sets its 10 ms interval
		/// and wires its Tick handler.
		/// </summary>
		private Timer _showLicenseTimer;

		private System.ComponentModel.IContainer components;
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

			ApplyCulture();

			_logoPictureBox.Image = (Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Icon.NetNotes");
			panel3.BackgroundImage = (Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.SplashBackground");
		}

		private void ApplyCulture()
		{
			// apply culture settings manually
			_cwLabel.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Label.Calterix");

			Version version = new Version(Application.ProductVersion);
			_neLabel.Text = string.Format("{0} {1}.{2}.{3}",
								   NetNotesConfigurationSettings.ResourceManager.GetString("Label.NetNotes"),
								   version.Major.ToString(), 
								   version.Minor.ToString(),
								   version.Build.ToString());
			// Replaces the designer's English caption above the licensee name and e-mail.
			_copyLabel.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Label.ProductCopy");
			_copyrightLabel.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Label.Copyright");
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			// Starts the 10 ms timer, whose handler runs only once.
			_showLicenseTimer.Enabled = true;
		}

		// change to look same as explorer's button.
		private void ChangeToXPStyleForButtonBase()
		{
			// The style change applies only when all four tests hold. For example, OS version 5.1
			// passes both number tests, while 6.0 fails because its minor number is 0.
			if(System.Environment.OSVersion.Version.Major > 4 &&
				System.Environment.OSVersion.Version.Minor > 0 &&
				NetNotesOptionSettings.WindowsVisualStyle == (int)WindowsVisualStyle.WindowsXP &&	FileManager.Exists(Application.ExecutablePath + ".manifest"))
			{
				for(int j = 0;j < Controls.Count;j++)
				{
					// The is test also matches classes derived from Button or CheckBox, not only
					// direct ButtonBase subclasses.
					if(Controls[j] is ButtonBase)
					{
						((ButtonBase)Controls[j]).FlatStyle = FlatStyle.System;
					}

					// Each top-level control is also walked, so buttons nested in panels are
					// reached.
					RecursivelyFormatForWinXP(Controls[j]);
				}
			}
		}

		private void RecursivelyFormatForWinXP(Control control)
		{
			for(int j = 0;j < control.Controls.Count;j++)
			{
				if(control.Controls[j] is ButtonBase)
				{
					((ButtonBase)control.Controls[j]).FlatStyle = FlatStyle.System;
				}

				if(control.Controls.Count > 0)
				{
					RecursivelyFormatForWinXP(control.Controls[j]);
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
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.panel3 = new System.Windows.Forms.Panel();
			this._userEmailLabel = new System.Windows.Forms.Label();
			this._userNameLabel = new System.Windows.Forms.Label();
			this._copyLabel = new System.Windows.Forms.Label();
			this._logoPictureBox = new System.Windows.Forms.PictureBox();
			this.label5 = new System.Windows.Forms.Label();
			this._neLabel = new System.Windows.Forms.Label();
			this._cwLabel = new System.Windows.Forms.Label();
			this._copyrightLabel = new System.Windows.Forms.Label();
			this._showLicenseTimer = new System.Windows.Forms.Timer(this.components);
			this.panel3.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel3
			// 
			this.panel3.BackColor = System.Drawing.Color.Transparent;
			this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel3.Controls.Add(this._userEmailLabel);
			this.panel3.Controls.Add(this._userNameLabel);
			this.panel3.Controls.Add(this._copyLabel);
			this.panel3.Controls.Add(this._logoPictureBox);
			this.panel3.Controls.Add(this.label5);
			this.panel3.Controls.Add(this._neLabel);
			this.panel3.Controls.Add(this._cwLabel);
			this.panel3.Controls.Add(this._copyrightLabel);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel3.Location = new System.Drawing.Point(0, 0);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(440, 247);
			this.panel3.TabIndex = 2;
			// 
			// _userEmailLabel
			// 
			this._userEmailLabel.BackColor = System.Drawing.Color.Transparent;
			this._userEmailLabel.Location = new System.Drawing.Point(83, 155);
			this._userEmailLabel.Name = "_userEmailLabel";
			this._userEmailLabel.Size = new System.Drawing.Size(311, 17);
			this._userEmailLabel.TabIndex = 24;
			// 
			// _userNameLabel
			// 
			this._userNameLabel.BackColor = System.Drawing.Color.Transparent;
			this._userNameLabel.Location = new System.Drawing.Point(83, 130);
			this._userNameLabel.Name = "_userNameLabel";
			this._userNameLabel.Size = new System.Drawing.Size(279, 17);
			this._userNameLabel.TabIndex = 23;
			// 
			// _copyLabel
			// 
			this._copyLabel.BackColor = System.Drawing.Color.Transparent;
			this._copyLabel.Location = new System.Drawing.Point(57, 104);
			this._copyLabel.Name = "_copyLabel";
			this._copyLabel.Size = new System.Drawing.Size(327, 16);
			this._copyLabel.TabIndex = 22;
			this._copyLabel.Text = "This product is licensed to :";
			// 
			// _logoPictureBox
			// 
			this._logoPictureBox.BackColor = System.Drawing.Color.Transparent;
			this._logoPictureBox.Location = new System.Drawing.Point(56, 40);
			this._logoPictureBox.Name = "_logoPictureBox";
			this._logoPictureBox.Size = new System.Drawing.Size(48, 41);
			this._logoPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this._logoPictureBox.TabIndex = 18;
			this._logoPictureBox.TabStop = false;
			// 
			// label5
			// 
			this.label5.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(102)), ((System.Byte)(102)), ((System.Byte)(165)));
			this.label5.Location = new System.Drawing.Point(-6, 88);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(450, 4);
			this.label5.TabIndex = 20;
			// 
			// _neLabel
			// 
			this._neLabel.BackColor = System.Drawing.Color.Transparent;
			this._neLabel.Font = new System.Drawing.Font("SimSun", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(134)));
			this._neLabel.Location = new System.Drawing.Point(120, 61);
			this._neLabel.Name = "_neLabel";
			this._neLabel.Size = new System.Drawing.Size(295, 20);
			this._neLabel.TabIndex = 1;
			this._neLabel.Text = "NetNotes";
			// 
			// _cwLabel
			// 
			this._cwLabel.BackColor = System.Drawing.Color.Transparent;
			this._cwLabel.Font = new System.Drawing.Font("SimSun", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(134)));
			this._cwLabel.Location = new System.Drawing.Point(120, 38);
			this._cwLabel.Name = "_cwLabel";
			this._cwLabel.Size = new System.Drawing.Size(159, 20);
			this._cwLabel.TabIndex = 0;
			this._cwLabel.Text = "Calterix";
			// 
			// _copyrightLabel
			// 
			this._copyrightLabel.BackColor = System.Drawing.Color.Transparent;
			this._copyrightLabel.ForeColor = System.Drawing.SystemColors.ControlText;
			this._copyrightLabel.Location = new System.Drawing.Point(57, 195);
			this._copyrightLabel.Name = "_copyrightLabel";
			this._copyrightLabel.Size = new System.Drawing.Size(351, 17);
			this._copyrightLabel.TabIndex = 0;
			this._copyrightLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// _showLicenseTimer
			// 
			this._showLicenseTimer.Interval = 10;
			this._showLicenseTimer.Tick += new System.EventHandler(this._showLicenseTimer_Tick);
			// 
			// SplashForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(8, 18);
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(440, 247);
			this.ControlBox = false;
			this.Controls.Add(this.panel3);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "SplashForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.panel3.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		#endregion

		#region Event Handlers
		private void _showLicenseTimer_Tick(object sender, EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;

			// Disabled first so later ticks cannot repeat the licence lookup.
			_showLicenseTimer.Enabled = false;

			// Fetched before the branch, although only the paid branch uses it.
			string unknown = NetNotesConfigurationSettings.ResourceManager.GetString("Registration.Unknown");

			// A paid licence with a null or empty name or e-mail shows the Unknown text in that
			// field. An unpaid one shows Unregistered and leaves the e-mail blank.
			if(NetNotesConfigurationSettings.LicenseManager.StaticLicense.IsPaid)
			{
				string name  = NetNotesConfigurationSettings.LicenseManager.UserName;
				string email = NetNotesConfigurationSettings.LicenseManager.UserEmail;

				if(name == null  || name.Length == 0)
				{
					_userNameLabel.Text = unknown;
				}
				else
				{
					_userNameLabel.Text = name;
				}

				if(email == null || email.Length == 0)
				{
					_userEmailLabel.Text = unknown;
				}
				else
				{
					_userEmailLabel.Text = email;
				}
			}
			else
			{
				string unregistered = NetNotesConfigurationSettings.ResourceManager.GetString("Registration.Unregistered");

				_userNameLabel.Text = unregistered;
				_userEmailLabel.Text = string.Empty;
			}

			Cursor.Current = Cursors.Default;
		}
		#endregion
	}
}
