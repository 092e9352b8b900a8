/*
 * Implements a registration-reminder window with a logo, a message and three buttons. The
 * constructor builds the controls, replaces their text with resource strings and sizes the buttons
 * from configuration. On load, it can switch the buttons to system flat style and sets the logo
 * and window icon from a resource image. Buy Now opens a web page in the default browser and shows
 * an error box if that fails. Evaluate closes the window, and the unlock-code button shows a
 * registration dialog modally before closing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Calterix.Framework.IO;
using Calterix.NetNotes.Configuration;

namespace Calterix.NetNotes
{
	public class RemindRegistrationDialog : Form
	{
		private PictureBox _logoPictureBox;
		private Label _welcomeLabel;
		private Button _buyNowButton;
		private Button _evaluateButton;
		private Button _enterPUCButton;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public RemindRegistrationDialog()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// This must run after InitializeComponent, because it overwrites the designer's
			// placeholder text on fields that only exist once that call returns.
			ApplyCulture();
			ChangeSize();
		}
		#region Private Methods
		private void ApplyCulture()
		{
			this.Text = NetNotesConfigurationSettings.ResourceManager.GetString("FormTitle.MainForm");
			_welcomeLabel.Text         = NetNotesConfigurationSettings.ResourceManager.GetString("Label.Welcome");
			_buyNowButton.Text         = NetNotesConfigurationSettings.ResourceManager.GetString("Button.BuyNow");
			_evaluateButton.Text       = NetNotesConfigurationSettings.ResourceManager.GetString("Button.Evaluate");
			_enterPUCButton.Text       = NetNotesConfigurationSettings.ResourceManager.GetString("Button.EnterPUC");
		}

		private void ChangeSize()
		{
			_buyNowButton.Height     =  NetNotesConfigurationSettings.ButtonHeight;
			_buyNowButton.Width      =  NetNotesConfigurationSettings.ButtonWidth1;

			_evaluateButton.Height   =  NetNotesConfigurationSettings.ButtonHeight;
			_evaluateButton.Width    =  NetNotesConfigurationSettings.ButtonWidth1;

			// Only the height is set here, so this button keeps its designer width of 290 while
			// the other two get ButtonWidth1.
			_enterPUCButton.Height   =  NetNotesConfigurationSettings.ButtonHeight;
		}

		private void ChangeToXPStyleForButtonBase()
		{
			Version osVersion = Environment.OSVersion.Version;
			// This passes for any major version above 5 or for 5.1 and later. For example, 6.0
			// passes on the first clause and 5.0 fails both.
			if (osVersion.Major > 5 || (osVersion.Major == 5 && osVersion.Minor >= 1))			// Windows XP or later
			{
				if (NetNotesOptionSettings.WindowsVisualStyle == (int)WindowsVisualStyle.WindowsXP)
				{
					// The style is changed only when the option selects it and a manifest file
					// sits beside the executable.
					if (FileManager.Exists(Application.ExecutablePath + ".manifest"))
					{
						for (int i=0; i<this.Controls.Count; i++)
						{
							if (Controls[i] is ButtonBase == true)
							{
								((ButtonBase)Controls[i]).FlatStyle = FlatStyle.System;
							}

							// Buttons nested inside container controls are reached through this
							// recursive walk, not just the form's direct children.
							RecursivelyFormatForWinXP(Controls[i]);
						}
					}
				}
			}
		}

		private void RecursivelyFormatForWinXP(Control control)
		{
			for (int i=0; i<control.Controls.Count; i++)
			{
				if (control.Controls[i] is ButtonBase == true)
				{
					((ButtonBase)control.Controls[i]).FlatStyle = FlatStyle.System;
				}

				// This tests the parent's count, which is above zero inside the loop, so every
				// child is visited. A leaf child returns at once because its own loop runs zero
				// times.
				if (control.Controls.Count > 0)
				{
					RecursivelyFormatForWinXP(control.Controls[i]);
				}
			}
		}
		#endregion
		#region Event Handlers
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad (e);

			ChangeToXPStyleForButtonBase();

			Image image = (Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Icon.NetNotes");
			_logoPictureBox.Image  = image;

			// The icon is made from a bitmap copy of the resource image through its icon handle.
			Bitmap bitmap = new Bitmap(image);
			this.Icon = Icon.FromHandle(bitmap.GetHicon());
		}
		#endregion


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
			_logoPictureBox = new System.Windows.Forms.PictureBox();
			_welcomeLabel = new System.Windows.Forms.Label();
			_buyNowButton = new System.Windows.Forms.Button();
			_evaluateButton = new System.Windows.Forms.Button();
			_enterPUCButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			//
			// _logoPictureBox
			//
			this._logoPictureBox.BackColor = System.Drawing.SystemColors.Control;
			this._logoPictureBox.Location = new System.Drawing.Point(16, 11);
			this._logoPictureBox.Name = "_logoPictureBox";
			this._logoPictureBox.Size = new System.Drawing.Size(47, 48);
			this._logoPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this._logoPictureBox.TabIndex = 17;
			this._logoPictureBox.TabStop = false;
			//
			// _welcomeLabel
			//
			this._welcomeLabel.Location = new System.Drawing.Point(80, 11);
			this._welcomeLabel.Name = "_welcomeLabel";
			this._welcomeLabel.Size = new System.Drawing.Size(460, 71);
			this._welcomeLabel.TabIndex = 18;
			this._welcomeLabel.Text = "Thank you for trying NetNotes! You are using an unregistered copy of NoteExplore" +
				"r. If you like this software, please buy it.";
			//
			// _buyNowButton
			//
			this._buyNowButton.Location = new System.Drawing.Point(16, 98);
			this._buyNowButton.Name = "_buyNowButton";
			this._buyNowButton.Size = new System.Drawing.Size(110, 28);
			this._buyNowButton.TabIndex = 19;
			this._buyNowButton.Text = "Buy Now";
			this._buyNowButton.Click += new System.EventHandler(this._buyNowButton_Click);
			//
			// _evaluateButton
			//
			this._evaluateButton.Location = new System.Drawing.Point(135, 98);
			this._evaluateButton.Name = "_evaluateButton";
			this._evaluateButton.Size = new System.Drawing.Size(110, 28);
			this._evaluateButton.TabIndex = 20;
			this._evaluateButton.Text = "Evaluate";
			this._evaluateButton.Click += new System.EventHandler(this._evaluateButton_Click);
			//
			// _enterPUCButton
			//
			this._enterPUCButton.Location = new System.Drawing.Point(254, 98);
			this._enterPUCButton.Name = "_enterPUCButton";
			this._enterPUCButton.Size = new System.Drawing.Size(290, 28);
			this._enterPUCButton.TabIndex = 21;
			this._enterPUCButton.Text = "Enter/Apply Product Unlock Code";
			this._enterPUCButton.Click += new System.EventHandler(this._enterPUCButton_Click);
			//
			// RemindRegistrationDialog
			//
			this.AutoScaleBaseSize = new System.Drawing.Size(8, 18);
			this.ClientSize = new System.Drawing.Size(559, 139);
			this.Controls.Add(this._enterPUCButton);
			this.Controls.Add(this._evaluateButton);
			this.Controls.Add(this._buyNowButton);
			this.Controls.Add(this._welcomeLabel);
			this.Controls.Add(this._logoPictureBox);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "RemindRegistrationDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Calterix NetNotes";
			this.ResumeLayout(false);

		}
		#endregion

		private void _buyNowButton_Click(object sender, EventArgs e)
		{
			string windowText;
			string windowTitle;
			
			try
			{
				System.Diagnostics.Process.Start("http://www.shop.example/default.aspx?page=f2a96895-f239-409a-b5f8-d2b49304fc78&action=3");
			}
			catch(System.ComponentModel.Win32Exception w)
			{
				// Only this error code shows the no-browser message. Any other Win32Exception is
				// caught here and neither shown nor logged, because the general handler below
				// never sees it.
				if (w.ErrorCode == -2147467259)
				{
					windowText  = NetNotesConfigurationSettings.ResourceManager.GetString("Message.NoBrowser");
					windowTitle = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Error");
					MessageBox.Show(this, windowText, windowTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
			catch (Exception exc)
			{
				// The exception is logged before the message box is shown.
				NetNotesConfigurationSettings.LogManager.Publish(exc);

				windowText  = NetNotesConfigurationSettings.ResourceManager.GetString("Message.CannotVisitWebsite");
				windowTitle = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Error");
				MessageBox.Show(this, windowText, windowTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void _evaluateButton_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void _enterPUCButton_Click(object sender, EventArgs e)
		{
			// The using block disposes the registration dialog after its modal ShowDialog returns.
			// This window then closes whatever the user did in that dialog.
			using (Components.RegistrationDialog form = new Components.RegistrationDialog())
			{
				form.ShowDialog(this);
			}

			this.Close();
		}
	}
}
