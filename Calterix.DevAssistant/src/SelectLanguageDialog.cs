/*
 * A dialog with a drop-down language list and Create and Cancel buttons. The constructor builds
 * the controls, replaces their text with strings from the shared resource manager and sizes both
 * buttons from configuration. Once the form has loaded, the buttons are restyled under the same
 * conditions as in the replacement dialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Calterix.Framework.IO;
using Calterix.DevAssistant.Configuration;

namespace Calterix.DevAssistant
{
	/// <summary>
	/// Summary description for SelectLanguageDialog.
	/// </summary>
	public class SelectLanguageDialog : System.Windows.Forms.Form
	{
		#region Declaration of Variables
		private System.Windows.Forms.ComboBox _languageComboBox;
		private System.Windows.Forms.Label _languageLabel;
		private System.Windows.Forms.Button _createButton;
		private System.Windows.Forms.Button _cancelButton;

		private System.ComponentModel.Container components;
		#endregion

		#region Constructor: SelectLanguageDialog(string language)
		public SelectLanguageDialog(string language)
		{
			InitializeComponent();
			ApplyCulture();
			ChangeSize();
		}
		#endregion

		#region Apply Culture
		/// <summary>
		/// Replaces the designer's placeholder texts, so it must run after InitializeComponent has
		/// created the controls.
		/// </summary>
		private void ApplyCulture()
		{
			this.Text             = DevAssistantConfigurationSettings.ResourceManager.GetString("FormTitle.SelectLanguage");
			_languageLabel.Text   = DevAssistantConfigurationSettings.ResourceManager.GetString("Label.Language");
			_createButton.Text    = DevAssistantConfigurationSettings.ResourceManager.GetString("Button.Create");
			_cancelButton.Text    = DevAssistantConfigurationSettings.ResourceManager.GetString("Button.Cancel");
		}
		#endregion

		#region Change Size
		/// <summary>
		/// Button height and width come from configuration and override the sizes set by
		/// InitializeComponent, so this must run after it.
		/// </summary>
		private void ChangeSize()
		{
			_createButton.Height   = DevAssistantConfigurationSettings.ButtonHeight;
			_createButton.Width    = DevAssistantConfigurationSettings.ButtonWidth1;
			_cancelButton.Height   = DevAssistantConfigurationSettings.ButtonHeight;
			_cancelButton.Width    = DevAssistantConfigurationSettings.ButtonWidth1;
		}
		#endregion
		
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			// We need to do this after the form is fully loaded otherwise it will not work.
			ChangeToXPStyleForButtonBase();
	
		}

		/// <summary>
		/// Sets every ButtonBase on the form, including those in nested containers, to the system
		/// flat style. This happens only when the OS major version is above 4 and the minor above
		/// 0, the visual style option equals 1 and a manifest file exists beside the executable.
		/// </summary>
		private void ChangeToXPStyleForButtonBase()
		{
			if(Environment.OSVersion.Version.Major > 4 && 
				Environment.OSVersion.Version.Minor > 0 &&
				DevAssistantOptionSettings.WindowsVisualStyle == 1 &&
				FileManager.Exists(Application.ExecutablePath + ".manifest"))
			{
				for(int count = 0;count<this.Controls.Count;count++)
				{
					if(this.Controls[count] is ButtonBase)
					{
						((ButtonBase) this.Controls[count]).FlatStyle =  FlatStyle.System;
					}

					RecursivelyFormatForWinXP(this.Controls[count]);
				}
			}
		}

		/// <summary>
		/// A depth-first walk that applies the same style to each button found at any depth below
		/// the given control.
		/// </summary>
		private void RecursivelyFormatForWinXP(Control control)
		{
			for(int count = 0;count<control.Controls.Count;count++)
			{
				if(control.Controls[count] is ButtonBase)
				{
					((ButtonBase) control.Controls[count]).FlatStyle =  FlatStyle.System;
				}
				
				if(control.Controls.Count>0)
				{
					RecursivelyFormatForWinXP(control.Controls[count]);
				}				
			}
		}

		#region void Dispose( bool disposing )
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
		#endregion

		#region void InitializeComponent()
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this._languageLabel = new System.Windows.Forms.Label();
			this._languageComboBox = new System.Windows.Forms.ComboBox();
			this._createButton = new System.Windows.Forms.Button();
			this._cancelButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// _languageLabel
			// 
			this._languageLabel.Location = new System.Drawing.Point(16, 11);
			this._languageLabel.Name = "_languageLabel";
			this._languageLabel.Size = new System.Drawing.Size(267, 23);
			this._languageLabel.TabIndex = 0;
			this._languageLabel.Text = "Select language:";
			// 
			// _languageComboBox
			// 
			this._languageComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this._languageComboBox.Location = new System.Drawing.Point(16, 34);
			this._languageComboBox.Name = "_languageComboBox";
			this._languageComboBox.Size = new System.Drawing.Size(280, 21);
			this._languageComboBox.TabIndex = 1;
			// 
			// _createButton
			// 
			this._createButton.Location = new System.Drawing.Point(65, 97);
			this._createButton.Name = "_createButton";
			this._createButton.Size = new System.Drawing.Size(110, 28);
			this._createButton.TabIndex = 2;
			this._createButton.Text = "Create";
			// 
			// _cancelButton
			// 
			this._cancelButton.Location = new System.Drawing.Point(184, 97);
			this._cancelButton.Name = "_cancelButton";
			this._cancelButton.Size = new System.Drawing.Size(110, 28);
			this._cancelButton.TabIndex = 3;
			this._cancelButton.Text = "Cancel";
			// 
			// SelectLanguageDialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(8, 18);
			this.ClientSize = new System.Drawing.Size(312, 142);
			this.Controls.Add(this._cancelButton);
			this.Controls.Add(this._createButton);
			this.Controls.Add(this._languageComboBox);
			this.Controls.Add(this._languageLabel);
			this.Name = "SelectLanguageDialog";
			this.Text = "SelectLanguage";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
