/*
 * Asks the user which of two libraries to archive and hands that choice back to the owning dialog.
 * The constructor builds the controls, then replaces their text with resource strings and sizes
 * both buttons from configuration settings. On load, the buttons may switch to the system flat
 * style. Continue calls the owner's archive method for the checked radio button and closes; Cancel
 * just closes. The owner must be a MergeLibrariesDialog for Continue to work.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Calterix.NetNotes.Configuration;

using Calterix.Framework.IO;
using Calterix.Framework.Html;

namespace Calterix.NetNotes
{
	public class SelectToBeZippedLibraryDialog : Form
	{
		#region Initialization Code
		private RadioButton _fromLibraryRadioButton;
		private RadioButton _toLibraryRadioButton;
		private Button _continueButton;
		private Button _cancelButton;
		private Label _whichLibraryLabel;
		private System.ComponentModel.Container components = null;

		public SelectToBeZippedLibraryDialog()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// ApplyCulture and ChangeSize must run after InitializeComponent, since they write to
			// controls it creates.
			ApplyCulture();
			ChangeSize();
		}

		private void ChangeSize()
		{
			// reduce button size
			_continueButton.Height = NetNotesConfigurationSettings.ButtonHeight;
			_continueButton.Width = NetNotesConfigurationSettings.ButtonWidth1;
			_cancelButton.Height = NetNotesConfigurationSettings.ButtonHeight;
			_cancelButton.Width = NetNotesConfigurationSettings.ButtonWidth1;
		}

		private void ApplyCulture()
		{
			this.Text = NetNotesConfigurationSettings.ResourceManager.GetString("FormTitle.SelectToBeZippedLibraryDialog");
			_whichLibraryLabel.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Label.WhichLibrary");
			_fromLibraryRadioButton.Text = NetNotesConfigurationSettings.ResourceManager.GetString("RadioButton.FromLibrary");
			_toLibraryRadioButton.Text = NetNotesConfigurationSettings.ResourceManager.GetString("RadioButton.ToLibrary");
			_continueButton.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Button.Continue");
			_cancelButton.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Button.Cancel");
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			ChangeToXPStyleForButtonBase();
		}

		// change to look same as explorer's button.
		private void ChangeToXPStyleForButtonBase()
		{
			// The system style is applied only when the OS major version is above 4 and the minor
			// version above 0, the option selects the Windows XP style, and a manifest file sits
			// beside the executable. For example, version 5.1 passes, while 5.0 and 6.0 do not.
			if(System.Environment.OSVersion.Version.Major > 4 &&
				System.Environment.OSVersion.Version.Minor > 0 &&
				NetNotesOptionSettings.WindowsVisualStyle == (int)WindowsVisualStyle.WindowsXP &&	FileManager.Exists(Application.ExecutablePath + ".manifest"))
			{
				for(int j = 0;j < Controls.Count;j++)
				{
					if(Controls[j] is ButtonBase)
					{
						((ButtonBase)Controls[j]).FlatStyle = FlatStyle.System;
					}

					RecursivelyFormatForWinXP(Controls[j]);
				}
			}
		}

		private void RecursivelyFormatForWinXP(Control control)
		{
			// Walks the whole control tree depth-first, so buttons inside containers also get the
			// system style.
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
			this._whichLibraryLabel = new System.Windows.Forms.Label();
			this._fromLibraryRadioButton = new System.Windows.Forms.RadioButton();
			this._toLibraryRadioButton = new System.Windows.Forms.RadioButton();
			this._continueButton = new System.Windows.Forms.Button();
			this._cancelButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// _whichLibraryLabel
			// 
			this._whichLibraryLabel.Location = new System.Drawing.Point(16, 11);
			this._whichLibraryLabel.Name = "_whichLibraryLabel";
			this._whichLibraryLabel.Size = new System.Drawing.Size(320, 24);
			this._whichLibraryLabel.TabIndex = 0;
			this._whichLibraryLabel.Text = "Which library you want to archive?";
			// 
			// _fromLibraryRadioButton
			// 
			this._fromLibraryRadioButton.Location = new System.Drawing.Point(24, 36);
			this._fromLibraryRadioButton.Name = "_fromLibraryRadioButton";
			this._fromLibraryRadioButton.Size = new System.Drawing.Size(152, 21);
			this._fromLibraryRadioButton.TabIndex = 1;
			this._fromLibraryRadioButton.Text = "From Library";
			// 
			// _toLibraryRadioButton
			// 
			this._toLibraryRadioButton.Checked = true;
			this._toLibraryRadioButton.Location = new System.Drawing.Point(184, 36);
			this._toLibraryRadioButton.Name = "_toLibraryRadioButton";
			this._toLibraryRadioButton.Size = new System.Drawing.Size(144, 21);
			this._toLibraryRadioButton.TabIndex = 2;
			this._toLibraryRadioButton.TabStop = true;
			this._toLibraryRadioButton.Text = "To Library";
			// 
			// _continueButton
			// 
			this._continueButton.Location = new System.Drawing.Point(103, 82);
			this._continueButton.Name = "_continueButton";
			this._continueButton.Size = new System.Drawing.Size(110, 28);
			this._continueButton.TabIndex = 3;
			this._continueButton.Text = "Continue";
			this._continueButton.Click += new System.EventHandler(this._continueButton_Click);
			// 
			// _cancelButton
			// 
			this._cancelButton.Location = new System.Drawing.Point(222, 82);
			this._cancelButton.Name = "_cancelButton";
			this._cancelButton.Size = new System.Drawing.Size(110, 28);
			this._cancelButton.TabIndex = 4;
			this._cancelButton.Text = "Cancel";
			this._cancelButton.Click += new System.EventHandler(this._cancelButton_Click);
			// 
			// SelectToBeZippedLibraryDialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(8, 18);
			this.ClientSize = new System.Drawing.Size(349, 123);
			this.Controls.Add(this._cancelButton);
			this.Controls.Add(this._continueButton);
			this.Controls.Add(this._toLibraryRadioButton);
			this.Controls.Add(this._fromLibraryRadioButton);
			this.Controls.Add(this._whichLibraryLabel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "SelectToBeZippedLibraryDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Select Library";
			this.ResumeLayout(false);

		}
		#endregion
		#endregion

		private void _cancelButton_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void _continueButton_Click(object sender, EventArgs e)
		{
			// When From Library is checked, ArchiveFromLibary runs. Otherwise ArchiveToLibary
			// runs, which is also the default because To Library starts checked. The cast of Owner
			// throws if the dialog was shown without a MergeLibrariesDialog owner.
			if(this._fromLibraryRadioButton.Checked == true)
			{
				// archive from library
				((MergeLibrariesDialog)this.Owner).ArchiveFromLibary();
			}
			else
			{
				// archive to library
				((MergeLibrariesDialog)this.Owner).ArchiveToLibary();
			}

			this.Close();
		}
	}
}
