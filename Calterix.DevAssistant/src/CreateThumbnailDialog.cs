/*
 * Reads and checks a width and height, then creates thumbnails for the node given to the
 * constructor. For a folder node this covers each direct child that is an original image; for an
 * original node, just that one. CreateThumbnail writes each file and adds a thumbnail node named
 * after the size. When done, the owner saves the history if it is the main form, and the dialog
 * closes with OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Calterix.Framework.IO;
using Calterix.DevAssistant.Components;
using Calterix.DevAssistant.Configuration;

namespace Calterix.DevAssistant
{
	/// <summary>
	/// Creates thumbnails of one size for the selected original image, or for every original image
	/// of the selected folder. Each thumbnail is written to a folder named after its size beside
	/// the original, e.g. "C:\Pics\100x75\a.jpg", and is added under the original's node.
	/// </summary>
	public class CreateThumbnailDialog : System.Windows.Forms.Form
	{
		private ThumbnailTreeNode _node;

		private System.Windows.Forms.GroupBox _dimensionGroupBox;
		private System.Windows.Forms.Label _widthLabel;
		private System.Windows.Forms.TextBox _widthTextBox;
		private System.Windows.Forms.Label _heightLabel;
		private System.Windows.Forms.TextBox _heightTextBox;
		private System.Windows.Forms.Button _createButton;
		private System.Windows.Forms.Button _cancelButton;

		public CreateThumbnailDialog(ThumbnailTreeNode node)
		{
			_node = node;

			InitializeComponent();
			ApplyCulture();
			ChangeSize();

			// The default size comes from Tools > Options (100x75 unless changed there).
			_widthTextBox.Text = DevAssistantOptionSettings.DefaultThumbnailImageWidth.ToString();
			_heightTextBox.Text = DevAssistantOptionSettings.DefaultThumbnailImageHeight.ToString();
		}

		private void ApplyCulture()
		{
			this.Text = DevAssistantConfigurationSettings.ResourceManager.GetString("FormTitle.CreateThumbnail");
			_dimensionGroupBox.Text = DevAssistantConfigurationSettings.ResourceManager.GetString("GroupBox.ThumbnailDimension");
			_widthLabel.Text = DevAssistantConfigurationSettings.ResourceManager.GetString("Label.WidthWithColon");
			_heightLabel.Text = DevAssistantConfigurationSettings.ResourceManager.GetString("Label.HeightWithColon");
			_createButton.Text = DevAssistantConfigurationSettings.ResourceManager.GetString("Button.Create");
			_cancelButton.Text = DevAssistantConfigurationSettings.ResourceManager.GetString("Button.Cancel");
		}

		private void ChangeSize()
		{
			_createButton.Height = DevAssistantConfigurationSettings.ButtonHeight;
			_createButton.Width = DevAssistantConfigurationSettings.ButtonWidth1;
			_cancelButton.Height = DevAssistantConfigurationSettings.ButtonHeight;
			_cancelButton.Width = DevAssistantConfigurationSettings.ButtonWidth1;
		}

		/// <summary>
		/// Same rule as the options page: a whole number above zero without a leading zero.
		/// </summary>
		private int ReadDimension(TextBox textBox, string invalidMessageKey)
		{
			// Accepts 1 to 9 digits after trimming, with a non-zero first digit, so the value
			// always fits in an int. " 120 " gives 120, while "0", "075", "-5" and "1000000000"
			// are rejected.
			if (System.Text.RegularExpressions.Regex.IsMatch(textBox.Text.Trim(), @"^([1-9])\d{0,8}$"))
			{
				return Convert.ToInt32(textBox.Text.Trim());
			}

			MessageBox.Show(this, DevAssistantConfigurationSettings.ResourceManager.GetString(invalidMessageKey),
				DevAssistantConfigurationSettings.ResourceManager.GetString("Message.Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
			textBox.Focus();
			// -1 tells the caller the box was invalid, after the message has been shown and focus
			// moved to the box.
			return -1;
		}

		private void _createButton_Click(object sender, System.EventArgs e)
		{
			// Width is checked first, and the handler stops at the first bad box, so each click
			// shows at most one error message.
			int width = ReadDimension(_widthTextBox, "Message.DefaultThumbnailImageWidthInvalid");
			if (width < 0)
			{
				return;
			}
			int height = ReadDimension(_heightTextBox, "Message.DefaultThumbnailImageHeightInvalid");
			if (height < 0)
			{
				return;
			}

			Cursor.Current = Cursors.WaitCursor;
			if (_node.IsFolder)
			{
				// Only direct children are visited, so originals inside nested folders are not
				// reached.
				foreach (ThumbnailTreeNode originalNode in _node.Nodes)
				{
					if (originalNode.IsOriginal)
					{
						CreateThumbnail(originalNode, width, height);
					}
				}
			}
			else if (_node.IsOriginal)
			{
				CreateThumbnail(_node, width, height);
			}
			Cursor.Current = Cursors.Default;

			// The new thumbnails are kept in the history at once.
			MainForm owner = Owner as MainForm;
			if (owner != null)
			{
				owner.SaveThumbnailHistory();
			}

			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void CreateThumbnail(ThumbnailTreeNode originalNode, int width, int height)
		{
			string originalPath = originalNode.Tag as string;
			string dimension = string.Format("{0}x{1}", width, height);
			// For "D:\Photos\b.png" at 64x48, the directory is "D:\Photos", the thumbnail folder
			// "D:\Photos\64x48" and the thumbnail path "D:\Photos\64x48\b.png".
			string directory = originalPath.Substring(0, originalPath.LastIndexOf(DirectoryManager.DirectorySeparatorChar));
			string thumbnailDirectory = directory + DirectoryManager.DirectorySeparatorChar + dimension;
			string thumbnailPath = thumbnailDirectory + DirectoryManager.DirectorySeparatorChar + originalPath.Substring(originalPath.LastIndexOf(DirectoryManager.DirectorySeparatorChar) + 1);

			try
			{
				// Passing false keeps an existing size folder and the thumbnails already in it.
				DirectoryManager.Create(thumbnailDirectory, false);
				// GetThumbnailImage scales to exactly the given width and height without keeping
				// the aspect ratio. Its callback and data arguments are passed as null and zero.
				using (Image original = Image.FromFile(originalPath))
				using (Image thumbnail = original.GetThumbnailImage(width, height, null, IntPtr.Zero))
				{
					// Written in the original's format, so a .jpg thumbnail stays a JPEG.
					thumbnail.Save(thumbnailPath, original.RawFormat);
				}
			}
			catch
			{
				// A file that is not an image gets no thumbnail; the others go on.
				return;
			}

			// The node is made only after the file was saved, so a failed image leaves the tree
			// unchanged. Its text is the size string, which QuickDeleteThumbnailsDialog groups by.
			ThumbnailTreeNode thumbnailNode = new ThumbnailTreeNode(ThumbnailTreeNodeType.ThumbnailImage, dimension);
			thumbnailNode.Tag = thumbnailPath;
			thumbnailNode.ImageWidth = width;
			thumbnailNode.ImageHeight = height;
			originalNode.AddNode(thumbnailNode);
		}

		private void InitializeComponent()
		{
			this._dimensionGroupBox = new System.Windows.Forms.GroupBox();
			this._widthLabel = new System.Windows.Forms.Label();
			this._widthTextBox = new System.Windows.Forms.TextBox();
			this._heightLabel = new System.Windows.Forms.Label();
			this._heightTextBox = new System.Windows.Forms.TextBox();
			this._createButton = new System.Windows.Forms.Button();
			this._cancelButton = new System.Windows.Forms.Button();
			this._dimensionGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// _dimensionGroupBox
			// 
			this._dimensionGroupBox.Controls.Add(this._heightTextBox);
			this._dimensionGroupBox.Controls.Add(this._heightLabel);
			this._dimensionGroupBox.Controls.Add(this._widthTextBox);
			this._dimensionGroupBox.Controls.Add(this._widthLabel);
			this._dimensionGroupBox.Location = new System.Drawing.Point(14, 10);
			this._dimensionGroupBox.Name = "_dimensionGroupBox";
			this._dimensionGroupBox.Size = new System.Drawing.Size(220, 86);
			this._dimensionGroupBox.TabIndex = 0;
			this._dimensionGroupBox.TabStop = false;
			// 
			// _widthLabel
			// 
			this._widthLabel.Location = new System.Drawing.Point(12, 24);
			this._widthLabel.Name = "_widthLabel";
			this._widthLabel.Size = new System.Drawing.Size(80, 20);
			this._widthLabel.TabIndex = 0;
			// 
			// _widthTextBox
			// 
			this._widthTextBox.Location = new System.Drawing.Point(100, 22);
			this._widthTextBox.Name = "_widthTextBox";
			this._widthTextBox.Size = new System.Drawing.Size(100, 20);
			this._widthTextBox.TabIndex = 1;
			// 
			// _heightLabel
			// 
			this._heightLabel.Location = new System.Drawing.Point(12, 54);
			this._heightLabel.Name = "_heightLabel";
			this._heightLabel.Size = new System.Drawing.Size(80, 20);
			this._heightLabel.TabIndex = 2;
			// 
			// _heightTextBox
			// 
			this._heightTextBox.Location = new System.Drawing.Point(100, 52);
			this._heightTextBox.Name = "_heightTextBox";
			this._heightTextBox.Size = new System.Drawing.Size(100, 20);
			this._heightTextBox.TabIndex = 3;
			// 
			// _createButton
			// 
			this._createButton.Location = new System.Drawing.Point(246, 16);
			this._createButton.Name = "_createButton";
			this._createButton.Size = new System.Drawing.Size(96, 28);
			this._createButton.TabIndex = 1;
			this._createButton.Click += new System.EventHandler(this._createButton_Click);
			// 
			// _cancelButton
			// 
			this._cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this._cancelButton.Location = new System.Drawing.Point(246, 52);
			this._cancelButton.Name = "_cancelButton";
			this._cancelButton.Size = new System.Drawing.Size(96, 28);
			this._cancelButton.TabIndex = 2;
			// 
			// CreateThumbnailDialog
			// 
			this.AcceptButton = this._createButton;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this._cancelButton;
			this.ClientSize = new System.Drawing.Size(356, 108);
			this.Controls.Add(this._cancelButton);
			this.Controls.Add(this._createButton);
			this.Controls.Add(this._dimensionGroupBox);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CreateThumbnailDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this._dimensionGroupBox.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
