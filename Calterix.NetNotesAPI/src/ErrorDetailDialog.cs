/*
 * Shows the details of an exception in a read-only, scrollable, non-wrapping text box, with a
 * label and a close button. The constructor builds the controls, replaces their text with
 * localized strings, sizes the close button from configuration, and then fills the text box with
 * the exported exception. When the form loads, button controls can be switched to the system flat
 * style if the conditions in ChangeToXPStyleForButtonBase hold.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using Microsoft.Win32;
using Calterix.Framework.Common;
using Calterix.Framework.IO;
using Calterix.NetNotes.Configuration;

namespace Calterix.NetNotesAPI
{
	/// <summary>
	/// Summary description for ErrorDetailDialog.
	/// </summary>
	public class ErrorDetailDialog : Form
	{
		#region Control Variables

		private System.Windows.Forms.TextBox _errorDetailsTextBox;
		private System.Windows.Forms.Label _errorDetailsLabel;
		private System.Windows.Forms.Button _closeButton;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
	
		#endregion

		#region Constructors and Destructors

		/// <summary>
		/// InitializeComponent must run first, because ApplyCulture and ChangeSize set properties
		/// on controls that it creates.
		/// </summary>
		public ErrorDetailDialog( Exception exception )
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			//
			// Change culture
			//
			ApplyCulture();

			//
			// Change size
			//
			ChangeSize();
			
			//
			// Display error detail
			//
			_errorDetailsTextBox.Text = BaseApplicationException.ExportException( exception, 0 );
		}

		#endregion
		
		#region Member Methods

		/// <summary>
		/// Change culture
		/// </summary>
		private void ApplyCulture()
		{
			// These resource strings replace the default English text set in InitializeComponent.
			Text = NetNotesConfigurationSettings.ResourceManager.GetString( "FormTitle.ErrorDetailDialog" );
			_errorDetailsLabel.Text = NetNotesConfigurationSettings.ResourceManager.GetString( "Label.ErrorDetails" );
			_closeButton.Text = NetNotesConfigurationSettings.ResourceManager.GetString( "Button.Close" );
		}

		/// <summary>
		/// Resize button
		/// </summary>
		private void ChangeSize()
		{
			// This replaces the designer size of 110 by 28 with the configured button height and
			// width.
			_closeButton.Height = NetNotesConfigurationSettings.ButtonHeight;
			_closeButton.Width = NetNotesConfigurationSettings.ButtonWidth1;
		}
		
		/// <summary>
		/// Change to XP style for button base
		/// </summary>
		private void ChangeToXPStyleForButtonBase()
		{
			// All four tests must pass: for example, version 5.1 passes the version tests and 5.0
			// does not, and the file named after the executable with ".manifest" added must exist.
			if( Environment.OSVersion.Version.Major > 4 &&
				Environment.OSVersion.Version.Minor > 0 &&
				NetNotesOptionSettings.WindowsVisualStyle == (Int32)WindowsVisualStyle.XP && 
				FileManager.Exists( Application.ExecutablePath + ".manifest" ) )
			{
				for( Int32 firstCounter = 0; firstCounter < this.Controls.Count; firstCounter++ )
				{
					// Only the direct base type is compared, so Button, CheckBox and RadioButton
					// match, but a class derived from one of them does not.
					if( this.Controls[firstCounter].GetType().BaseType == typeof( ButtonBase ) )
					{
						( (ButtonBase)this.Controls[firstCounter] ).FlatStyle = FlatStyle.System;
					}
					// Each top-level control's children are handled too, so buttons inside
					// containers also change.
					RecursivelyFormatForWinXP( this.Controls[firstCounter] );
				}
			}
		}
		
		/// <summary>
		/// Recursively format for winxp
		/// </summary>
		/// <param name="control">Control</param>
		private void RecursivelyFormatForWinXP( Control control )
		{
			for( Int32 firstCounter = 0; firstCounter < control.Controls.Count; firstCounter++ )
			{
				if( control.Controls[firstCounter].GetType().BaseType == typeof( ButtonBase ) )
				{
					( (ButtonBase)control.Controls[firstCounter] ).FlatStyle = FlatStyle.System;
				}
				// Recursion ends at a control with no children, because the loop body never runs
				// for it.
				if( control.Controls.Count > 0 )
				{
					this.RecursivelyFormatForWinXP( control.Controls[firstCounter] );
				}
			}
		}
		
		#endregion

		#region Event Handlers
		#region Override Event Handlers

		/// <summary>
		/// On load
		/// </summary>
		/// <param name="e">Event agruments</param>
		protected override void OnLoad( EventArgs e )
		{
			// The button style is applied here, after the constructor has built and sized the
			// controls.
			ChangeToXPStyleForButtonBase();
		}
		
		#endregion
		#endregion

		#region Implementation of IDisposable
		
		/// <summary>
		/// Dispose
		/// </summary>
		/// <param name="disposing">Cleans up managed and unmanaged resources if true else does not clean unmanaged resources</param>
		protected override void Dispose( Boolean disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		
		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor
		/// </summary>
		private void InitializeComponent()
		{
			this._errorDetailsTextBox = new System.Windows.Forms.TextBox();
			this._errorDetailsLabel = new System.Windows.Forms.Label();
			this._closeButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// _errorDetailsTextBox
			// 
			this._errorDetailsTextBox.Location = new System.Drawing.Point(5, 36);
			this._errorDetailsTextBox.Multiline = true;
			this._errorDetailsTextBox.Name = "_errorDetailsTextBox";
			this._errorDetailsTextBox.ReadOnly = true;
			this._errorDetailsTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this._errorDetailsTextBox.Size = new System.Drawing.Size(675, 269);
			this._errorDetailsTextBox.TabIndex = 12;
			this._errorDetailsTextBox.Text = "";
			this._errorDetailsTextBox.WordWrap = false;
			// 
			// _errorDetailsLabel
			// 
			this._errorDetailsLabel.Location = new System.Drawing.Point(5, 9);
			this._errorDetailsLabel.Name = "_errorDetailsLabel";
			this._errorDetailsLabel.Size = new System.Drawing.Size(211, 24);
			this._errorDetailsLabel.TabIndex = 11;
			this._errorDetailsLabel.Text = "Error details";
			// 
			// _closeButton
			// 
			this._closeButton.Location = new System.Drawing.Point(569, 320);
			this._closeButton.Name = "_closeButton";
			this._closeButton.Size = new System.Drawing.Size(110, 28);
			this._closeButton.TabIndex = 1;
			this._closeButton.Text = "Close";
			this._closeButton.Click += new System.EventHandler(this._closeButton_Click);
			// 
			// ErrorDetailDialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(8, 18);
			this.ClientSize = new System.Drawing.Size(686, 356);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this._closeButton,
																		  this._errorDetailsTextBox,
																		  this._errorDetailsLabel});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "ErrorDetailDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Error Details";
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Closing the form ends the dialog.
		/// </summary>
		private void _closeButton_Click(object sender, System.EventArgs e)
		{
			// close
			this.Close();
		}
	}
}
