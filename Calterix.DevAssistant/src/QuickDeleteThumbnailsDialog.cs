/*
 * Fills a drop-down with the thumbnail sizes found under the node given to the constructor, such
 * as "100x75", read from the thumbnail nodes' texts. On OK it passes the chosen size and the
 * delete-files choice to the node's QuickDeleteThumbnails and closes with OK.
 */
using System;
using System.Windows.Forms;

using Calterix.DevAssistant.Components;
using Calterix.DevAssistant.Configuration;

namespace Calterix.DevAssistant
{
	/// <summary>
	/// Removes, in one go, the thumbnails of one size from every image of the selected folder, and
	/// their files too when the user ticks the box. Closes with OK when something was removed, so
	/// the main form saves the history.
	/// </summary>
	public class QuickDeleteThumbnailsDialog : System.Windows.Forms.Form
	{
		private ThumbnailTreeNode _node;

		private System.Windows.Forms.Label _dimensionLabel;
		private System.Windows.Forms.ComboBox _dimensionComboBox;
		private System.Windows.Forms.CheckBox _deleteFileCheckBox;
		private System.Windows.Forms.Button _okButton;
		private System.Windows.Forms.Button _cancelButton;

		public QuickDeleteThumbnailsDialog(ThumbnailTreeNode node)
		{
			_node = node;

			InitializeComponent();
			ApplyCulture();
			ChangeSize();

			PopulateDimensions(_node);
			if (_dimensionComboBox.Items.Count > 0)
			{
				_dimensionComboBox.SelectedIndex = 0;
			}
			// With no thumbnails under the node the list stays empty and OK is disabled, so an
			// empty size is never passed on and only Cancel remains.
			_okButton.Enabled = _dimensionComboBox.Items.Count > 0;
		}

		private void ApplyCulture()
		{
			this.Text = DevAssistantConfigurationSettings.ResourceManager.GetString("FormTitle.QuickDeleteThumbnails");
			_dimensionLabel.Text = DevAssistantConfigurationSettings.ResourceManager.GetString("Label.ThumbnailDimension");
			_deleteFileCheckBox.Text = DevAssistantConfigurationSettings.ResourceManager.GetString("CheckBox.DeleteThumbnailFiles");
			_okButton.Text = DevAssistantConfigurationSettings.ResourceManager.GetString("Button.OK");
			_cancelButton.Text = DevAssistantConfigurationSettings.ResourceManager.GetString("Button.Cancel");
		}

		private void ChangeSize()
		{
			_okButton.Height = DevAssistantConfigurationSettings.ButtonHeight;
			_okButton.Width = DevAssistantConfigurationSettings.ButtonWidth1;
			_cancelButton.Height = DevAssistantConfigurationSettings.ButtonHeight;
			_cancelButton.Width = DevAssistantConfigurationSettings.ButtonWidth1;
		}

		/// <summary>
		/// Lists each thumbnail size ("100x75") found under the folder once.
		/// </summary>
		private void PopulateDimensions(ThumbnailTreeNode node)
		{
			// Thumbnail nodes are listed but not searched further. Any other child, an original or
			// a subfolder, is searched recursively, so sizes are found at any depth. Sizes keep
			// the order in which they are first met, and the constructor preselects the first.
			foreach (ThumbnailTreeNode child in node.Nodes)
			{
				if (child.IsThumbnail)
				{
					if (!_dimensionComboBox.Items.Contains(child.Text))
					{
						_dimensionComboBox.Items.Add(child.Text);
					}
				}
				else
				{
					PopulateDimensions(child);
				}
			}
		}

		private void _okButton_Click(object sender, System.EventArgs e)
		{
			// The drop-down is list-only, so its text is always one of the listed sizes.
			_node.QuickDeleteThumbnails(_dimensionComboBox.Text, _deleteFileCheckBox.Checked);

			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void InitializeComponent()
		{
			this._dimensionLabel = new System.Windows.Forms.Label();
			this._dimensionComboBox = new System.Windows.Forms.ComboBox();
			this._deleteFileCheckBox = new System.Windows.Forms.CheckBox();
			this._okButton = new System.Windows.Forms.Button();
			this._cancelButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// _dimensionLabel
			// 
			this._dimensionLabel.Location = new System.Drawing.Point(14, 16);
			this._dimensionLabel.Name = "_dimensionLabel";
			this._dimensionLabel.Size = new System.Drawing.Size(110, 20);
			this._dimensionLabel.TabIndex = 0;
			// 
			// _dimensionComboBox
			// 
			this._dimensionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this._dimensionComboBox.Location = new System.Drawing.Point(130, 14);
			this._dimensionComboBox.Name = "_dimensionComboBox";
			this._dimensionComboBox.Size = new System.Drawing.Size(110, 21);
			this._dimensionComboBox.TabIndex = 1;
			// 
			// _deleteFileCheckBox
			// 
			this._deleteFileCheckBox.Location = new System.Drawing.Point(14, 48);
			this._deleteFileCheckBox.Name = "_deleteFileCheckBox";
			this._deleteFileCheckBox.Size = new System.Drawing.Size(330, 24);
			this._deleteFileCheckBox.TabIndex = 2;
			// 
			// _okButton
			// 
			this._okButton.Location = new System.Drawing.Point(144, 84);
			this._okButton.Name = "_okButton";
			this._okButton.Size = new System.Drawing.Size(96, 28);
			this._okButton.TabIndex = 3;
			this._okButton.Click += new System.EventHandler(this._okButton_Click);
			// 
			// _cancelButton
			// 
			this._cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this._cancelButton.Location = new System.Drawing.Point(248, 84);
			this._cancelButton.Name = "_cancelButton";
			this._cancelButton.Size = new System.Drawing.Size(96, 28);
			this._cancelButton.TabIndex = 4;
			// 
			// QuickDeleteThumbnailsDialog
			// 
			this.AcceptButton = this._okButton;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this._cancelButton;
			this.ClientSize = new System.Drawing.Size(358, 124);
			this.Controls.Add(this._cancelButton);
			this.Controls.Add(this._okButton);
			this.Controls.Add(this._deleteFileCheckBox);
			this.Controls.Add(this._dimensionComboBox);
			this.Controls.Add(this._dimensionLabel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "QuickDeleteThumbnailsDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);
		}
	}
}
