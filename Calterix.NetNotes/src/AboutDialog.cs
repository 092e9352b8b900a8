/*
 * Builds the About window, fills its controls with localized text from the configuration resource
 * manager, and on load shows the program version and the licence holder. The constructor lays out
 * the controls, replaces their text and sizes the OK button. OnLoad then applies system button
 * styling, loads the logo and reads the licence manager. For an unpaid licence it clears the
 * stored registration data and asks the owning MainForm to enable its registration menu item.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using System.Runtime.InteropServices;

using Calterix.Framework.Common;
using Calterix.Framework.IO;
using Calterix.Framework.Log;
using Calterix.Framework.WinForms;
using Calterix.Framework.Resources;
using Calterix.NetNotes.Configuration;

namespace Calterix.NetNotes
{
	/// <summary>
	/// Dialog showing product, version and registration information.
	/// </summary>
	public class AboutDialog : System.Windows.Forms.Form
	{
		/// <summary>
		/// label2 and label3 are two-pixel-high dark bars that act as separator lines, and label1
		/// sits under pictureBox1 in the same color to form a vertical band.
		/// </summary>
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		/// <summary>
		/// Despite its name this is a Label; OnLoad puts the version number in it, beside
		/// _versionLabel.
		/// </summary>
		private System.Windows.Forms.Label _versionTextBox;
		private System.Windows.Forms.Label _userNameLabel;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button _okButton;
		private System.Windows.Forms.TextBox _warningTextBox;
		private System.Windows.Forms.LinkLabel _websiteLinkLabel;

		private System.Windows.Forms.Label _nameLabel;
		private System.Windows.Forms.Label _copyrightLabel;
		private System.Windows.Forms.Label _versionLabel;
		private System.Windows.Forms.Label _copyLabel;
		private System.Windows.Forms.Label _userEmailLabel;


		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public AboutDialog()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			//
			// Apply UI culture
			//
			ApplyCulture();
			// InitializeComponent has to run first because ApplyCulture and ChangeSize write to
			// controls that it creates; before that call those fields are null.
			ChangeSize();
		}

		/// <summary>
		/// Replaces the designer's English text with resource strings, while the website link text
		/// stays fixed.
		/// </summary>
		private void ApplyCulture()
		{
			this.Text = NetNotesConfigurationSettings.ResourceManager.GetString( "FormTitle.AboutNetNotesDialog" );
			_nameLabel.Text = NetNotesConfigurationSettings.ResourceManager.GetString( "FormTitle.MainForm" );
			_versionLabel.Text = NetNotesConfigurationSettings.ResourceManager.GetString( "Label.Version" );
			_copyLabel.Text = NetNotesConfigurationSettings.ResourceManager.GetString( "Label.ProductCopy" );
			_warningTextBox.Text = NetNotesConfigurationSettings.ResourceManager.GetString( "Label.Warning" );
			_copyrightLabel.Text = NetNotesConfigurationSettings.ResourceManager.GetString( "Label.Copyright" );
			_websiteLinkLabel.Text = "www.vendor-site.example";
			_okButton.Text = NetNotesConfigurationSettings.ResourceManager.GetString( "Button.OK" );
		}

		/// <summary>
		/// Overrides the designer size of 110 by 28 with the shared button dimensions from the
		/// configuration settings.
		/// </summary>
		private void ChangeSize()
		{
			_okButton.Height = NetNotesConfigurationSettings.ButtonHeight;
			_okButton.Width = NetNotesConfigurationSettings.ButtonWidth1;
		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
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
			this._okButton = new System.Windows.Forms.Button();
			this._warningTextBox = new System.Windows.Forms.TextBox();
			this._websiteLinkLabel = new System.Windows.Forms.LinkLabel();
			this._nameLabel = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this._copyrightLabel = new System.Windows.Forms.Label();
			this._versionLabel = new System.Windows.Forms.Label();
			this._copyLabel = new System.Windows.Forms.Label();
			this._userNameLabel = new System.Windows.Forms.Label();
			this._userEmailLabel = new System.Windows.Forms.Label();
			this._versionTextBox = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// _okButton
			// 
			this._okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this._okButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this._okButton.Location = new System.Drawing.Point( 392, 351 );
			this._okButton.Name = "_okButton";
			this._okButton.Size = new System.Drawing.Size( 110, 28 );
			this._okButton.TabIndex = 0;
			this._okButton.Text = "OK";
			this._okButton.Click += new System.EventHandler( this._okButton_Click );
			// 
			// _warningTextBox
			// 
			this._warningTextBox.Font = new System.Drawing.Font( "Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)) );
			this._warningTextBox.Location = new System.Drawing.Point( 13, 192 );
			this._warningTextBox.Multiline = true;
			this._warningTextBox.Name = "_warningTextBox";
			this._warningTextBox.ReadOnly = true;
			this._warningTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this._warningTextBox.Size = new System.Drawing.Size( 491, 120 );
			this._warningTextBox.TabIndex = 2;
			this._warningTextBox.Text = "Warning: This computer program is protected by copyright law and international tr" +
				"eaties. Unauthorized reproduction or distribution of this program may result in " +
				"severe civil or criminal penalties, and will be prosecuted to the maximum extent" +
				" possible under the law.";
			// 
			// _websiteLinkLabel
			// 
			this._websiteLinkLabel.Location = new System.Drawing.Point( 72, 360 );
			this._websiteLinkLabel.Name = "_websiteLinkLabel";
			this._websiteLinkLabel.Size = new System.Drawing.Size( 192, 22 );
			this._websiteLinkLabel.TabIndex = 1;
			this._websiteLinkLabel.TabStop = true;
			this._websiteLinkLabel.Text = "www.vendor-site.example";
			this._websiteLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler( this._websiteLinkLabel_LinkClicked );
			// 
			// _nameLabel
			// 
			this._nameLabel.Font = new System.Drawing.Font( "Trebuchet MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)) );
			this._nameLabel.Location = new System.Drawing.Point( 73, 15 );
			this._nameLabel.Name = "_nameLabel";
			this._nameLabel.Size = new System.Drawing.Size( 399, 33 );
			this._nameLabel.TabIndex = 4;
			this._nameLabel.Text = "Calterix NetNotes";
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.DarkGray;
			this.label2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label2.Location = new System.Drawing.Point( 73, 88 );
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size( 430, 2 );
			this.label2.TabIndex = 7;
			this.label2.Text = "label2";
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.DarkGray;
			this.label3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label3.Location = new System.Drawing.Point( 13, 328 );
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size( 491, 2 );
			this.label3.TabIndex = 8;
			this.label3.Text = "label3";
			// 
			// _copyrightLabel
			// 
			this._copyrightLabel.Location = new System.Drawing.Point( 13, 336 );
			this._copyrightLabel.Name = "_copyrightLabel";
			this._copyrightLabel.Size = new System.Drawing.Size( 363, 22 );
			this._copyrightLabel.TabIndex = 10;
			this._copyrightLabel.Text = "Copyright (C) 2004 Calterix Corporation";
			// 
			// _versionLabel
			// 
			this._versionLabel.Location = new System.Drawing.Point( 73, 49 );
			this._versionLabel.Name = "_versionLabel";
			this._versionLabel.Size = new System.Drawing.Size( 63, 21 );
			this._versionLabel.TabIndex = 11;
			this._versionLabel.Text = "Version: ";
			// 
			// _copyLabel
			// 
			this._copyLabel.Location = new System.Drawing.Point( 73, 96 );
			this._copyLabel.Name = "_copyLabel";
			this._copyLabel.Size = new System.Drawing.Size( 359, 20 );
			this._copyLabel.TabIndex = 12;
			this._copyLabel.Text = "This copy of NetNotes is licensed to :";
			// 
			// _userNameLabel
			// 
			this._userNameLabel.Location = new System.Drawing.Point( 96, 121 );
			this._userNameLabel.Name = "_userNameLabel";
			this._userNameLabel.Size = new System.Drawing.Size( 248, 24 );
			this._userNameLabel.TabIndex = 13;
			// 
			// _userEmailLabel
			// 
			this._userEmailLabel.Location = new System.Drawing.Point( 96, 145 );
			this._userEmailLabel.Name = "_userEmailLabel";
			this._userEmailLabel.Size = new System.Drawing.Size( 360, 24 );
			this._userEmailLabel.TabIndex = 14;
			// 
			// _versionTextBox
			// 
			this._versionTextBox.Location = new System.Drawing.Point( 136, 49 );
			this._versionTextBox.Name = "_versionTextBox";
			this._versionTextBox.Size = new System.Drawing.Size( 152, 21 );
			this._versionTextBox.TabIndex = 15;
			// 
			// pictureBox1
			// 
			this.pictureBox1.BackColor = System.Drawing.Color.FromArgb( ((System.Byte)(102)), ((System.Byte)(102)), ((System.Byte)(165)) );
			this.pictureBox1.Location = new System.Drawing.Point( 13, 10 );
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size( 48, 48 );
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureBox1.TabIndex = 16;
			this.pictureBox1.TabStop = false;
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.FromArgb( ((System.Byte)(102)), ((System.Byte)(102)), ((System.Byte)(165)) );
			this.label1.Location = new System.Drawing.Point( 13, 58 );
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size( 48, 126 );
			this.label1.TabIndex = 17;
			// 
			// AboutDialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size( 8, 18 );
			this.ClientSize = new System.Drawing.Size( 521, 393 );
			this.Controls.Add( this.label1 );
			this.Controls.Add( this.pictureBox1 );
			this.Controls.Add( this._versionTextBox );
			this.Controls.Add( this._userEmailLabel );
			this.Controls.Add( this._userNameLabel );
			this.Controls.Add( this._copyLabel );
			this.Controls.Add( this._versionLabel );
			this.Controls.Add( this._copyrightLabel );
			this.Controls.Add( this.label3 );
			this.Controls.Add( this.label2 );
			this.Controls.Add( this._nameLabel );
			this.Controls.Add( this._websiteLinkLabel );
			this.Controls.Add( this._warningTextBox );
			this.Controls.Add( this._okButton );
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "AboutDialog";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "About NetNotes";
			this.ResumeLayout( false );
		}
		#endregion


		private void CreateLogoImage()
		{
			// The resource object is cast to Image, so the "Icon.NetNotes" entry must hold an
			// Image or the cast throws.
			pictureBox1.Image = ( Image ) NetNotesConfigurationSettings.ResourceManager.GetObject( "Icon.NetNotes" );
		}


		protected override void OnLoad( EventArgs e )
		{
			Cursor.Current = Cursors.WaitCursor;

			// The base call raises the Load event before the dialog adjusts its own controls.
			base.OnLoad ( e );

			ChangeToXPStyleForButtonBase();
			//Adjust Logo Image
			CreateLogoImage();                
			//Adjust Version TextBox
			Version v = new Version( Application.ProductVersion );
			_versionTextBox.Text = string.Format("{0}.{1}.{2}", v.Major.ToString(), v.Minor.ToString(), v.Build.ToString());
			//Adjust Registration Status
			string unknown = NetNotesConfigurationSettings.ResourceManager.GetString( "Registration.Unknown" );

			// A paid licence shows the stored name and email, and uses the Registration.Unknown
			// text for either value that is null or empty. Otherwise Owner is cast straight to
			// MainForm, so the dialog must be shown with a MainForm as its owner.
			if( NetNotesConfigurationSettings.LicenseManager.DynamicLicense.IsPaid == true )
			{
				string userName = NetNotesConfigurationSettings.LicenseManager.UserName;
				if ( ( userName == null ) || ( userName.Length == 0 ) )
				{
					_userNameLabel.Text = unknown;
				}
				else
				{
					_userNameLabel.Text = userName;
				}

				string userEmail = NetNotesConfigurationSettings.LicenseManager.UserEmail;
				if ( ( userEmail == null ) || userEmail.Length == 0 )
				{
					_userEmailLabel.Text = unknown;
				}
				else
				{
					_userEmailLabel.Text = userEmail;
				} // if
			}
			else
			{
				( ( MainForm ) Owner ).EnableRegistrationMenuItem();
				// The unlock code, name and email held by the licence manager are blanked. Only
				// the name label gets the unregistered text, and the email label keeps its empty
				// designer text.
				NetNotesConfigurationSettings.LicenseManager.ProductUnlockCode = "";
				string unregistered = NetNotesConfigurationSettings.ResourceManager.GetString( "Registration.Unregistered" );
				NetNotesConfigurationSettings.LicenseManager.UserName = "";
				NetNotesConfigurationSettings.LicenseManager.UserEmail = "";
				_userNameLabel.Text = unregistered;			
			} // if

			Cursor.Current = Cursors.Default;
		} // OnLoad


		/// <summary>
		/// Apply XpStyle if possible
		/// </summary>
		private void ChangeToXPStyleForButtonBase()
		{
			//Determin OS Version, and Register User Interface Setting
			//Check if the OS Vernsion is Windows XP AND if Windows Visual Style setting is true
			//AND check If Manifest file exists :  to actual check if Ccontrol.dll version 6.0.0.0 exists.
			//In other word, if there is Manifest File, in theory there must be Ccontrol.dll version 6.0.0.0
			if ( ( Environment.OSVersion.Version.Major > 4 ) && ( Environment.OSVersion.Version.Minor > 0 ) && ( NetNotesOptionSettings.WindowsVisualStyle == 1 ) &&
				( FileManager.Exists( Application.ExecutablePath + ".manifest" ) == true ) )
			{
				// Runs only when the OS major version is above 4 and the minor version is above 0
				// (5.1 passes, 6.0 does not), the visual style option is 1, and a .manifest file
				// sits beside the executable.
				for ( int index = 0; index < Controls.Count; index++ )
				{
					//if the child control is based on ButtonBase class
					if ( Controls[ index ] is ButtonBase )
					{
						( ( ButtonBase ) Controls[ index ] ).FlatStyle = FlatStyle.System;
					} //if
					RecursivelyFormatForWinXP( Controls[ index ] );
				}//for
			}//if
		} //ChangeToXPStyleForButtonBase


		/// <summary>
		/// Recusively find out the children control which is based on ButtonBase class.
		/// </summary>
		/// <param name="control">Control whose child controls will be applied XpStyle.</param>
		private void RecursivelyFormatForWinXP( Control control )
		{
			// Walks the child tree depth first: every ButtonBase at any depth gets
			// FlatStyle.System, and the walk descends into each child whatever its type.
			for ( int index = 0; index < control.Controls.Count; index++ )
			{
				//if the child control is based on ButtonBase class
				if ( control.Controls[ index ] is ButtonBase )
				{
					( ( ButtonBase ) control.Controls[ index ] ).FlatStyle = FlatStyle.System;
				} // if

				if ( control.Controls.Count > 0 )
				{
					RecursivelyFormatForWinXP( control.Controls[ index ] );
				} // if
			} //for
		} //RecursivelyFormatForWinXP


		private void _okButton_Click(object sender, System.EventArgs e)
		{
			// _okButton also has DialogResult OK, so ShowDialog returns OK when the dialog closes
			// this way.
			Close();
		}

		private void _websiteLinkLabel_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			string message = string.Empty;
			string caption = string.Empty;
			//Open the product website
			try
			{
				// Process.Start hands the URL to the shell, which opens it with the registered
				// handler.
				Process.Start( "http://www.vendor-site.example" );
			}
			catch ( Win32Exception exc )
			{
				// Only this error code produces the no-browser message; a Win32Exception with any
				// other code is caught and ends with no message or log entry.
				if ( exc.ErrorCode == unchecked( ( int ) 0x80004005 ) )
				{
					//There is No application can perform opening website action !.
					message = NetNotesConfigurationSettings.ResourceManager.GetString( "Message.NoBrowser" );
					caption  = NetNotesConfigurationSettings.ResourceManager.GetString( "Message.Error" );
					MessageBox.Show(this, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error );
				}
			}
			catch ( Exception ex )
			{
				//Mannual Log
				NetNotesConfigurationSettings.LogManager.Publish( ex );
				// Any other exception is published to the log manager before the generic
				// cannot-visit-website message is shown.
				message = NetNotesConfigurationSettings.ResourceManager.GetString( "Message.CannotVisitWebsite" );
				caption = NetNotesConfigurationSettings.ResourceManager.GetString( "Message.Error" );
				MessageBox.Show( this, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error );
			}
		}
	} //class AboutDialog
} //namespace Calterix.NetNotes
