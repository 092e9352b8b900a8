using System;
using System.Drawing;
using System.Windows.Forms;

namespace Calterix.Framework.WinForms
{
	/// <summary>
	/// A combo box whose drop-down is a tree: the box shows Value, the text of the node picked in
	/// TreeDropDown. The drop-down closes when a node is picked with a double click or Enter, or
	/// when it loses the focus.
	/// </summary>
	public class TreeComboBox : Control
	{
		private TextBox _textBox = new TextBox();
		private Button _dropDownButton = new Button();
		private TreeView _treeView = new TreeView();
		private Form _dropDown = new Form();

		public TreeComboBox()
		{
			_dropDownButton.Text = "\u25BC";
			_dropDownButton.Font = new Font(FontFamily.GenericSansSerif, 6f);
			_dropDownButton.Dock = DockStyle.Right;
			_dropDownButton.Width = 18;
			_dropDownButton.Click += new EventHandler(DropDownButtonClick);
			_textBox.Dock = DockStyle.Fill;
			_textBox.Click += new EventHandler(DropDownButtonClick);
			Controls.Add(_textBox);
			Controls.Add(_dropDownButton);

			_treeView.BorderStyle = BorderStyle.None;
			_treeView.HideSelection = false;
			_treeView.AfterSelect += new TreeViewEventHandler(TreeViewAfterSelect);
			_treeView.DoubleClick += new EventHandler(TreeViewPicked);
			_treeView.KeyDown += new KeyEventHandler(TreeViewKeyDown);
			_treeView.Dock = DockStyle.Fill;
			_dropDown.FormBorderStyle = FormBorderStyle.FixedSingle;
			_dropDown.ControlBox = false;
			_dropDown.Text = string.Empty;
			_dropDown.ShowInTaskbar = false;
			_dropDown.StartPosition = FormStartPosition.Manual;
			_dropDown.Controls.Add(_treeView);
			_dropDown.Deactivate += new EventHandler(TreeViewPicked);
		}

		public TreeView TreeDropDown
		{
			get { return _treeView; }
		}

		public ImageList TreeImageList
		{
			get { return _treeView.ImageList; }
			set { _treeView.ImageList = value; }
		}

		/// <summary>
		/// The text shown in the box.
		/// </summary>
		public string Value
		{
			get { return _textBox.Text; }
			set { _textBox.Text = value; }
		}

		/// <summary>
		/// The box's text can only be chosen from the tree, not typed.
		/// </summary>
		public bool ReadOnly
		{
			get { return _textBox.ReadOnly; }
			set
			{
				_textBox.ReadOnly = value;
				_textBox.BackColor = SystemColors.Window;
			}
		}

		protected override Size DefaultSize
		{
			get { return new Size(120, 23); }
		}

		private void DropDownButtonClick(object sender, EventArgs e)
		{
			if (_dropDown.Visible)
			{
				_dropDown.Hide();
				return;
			}
			_dropDown.Bounds = new Rectangle(PointToScreen(new Point(0, Height)), new Size(Width, 200));
			_dropDown.Show(FindForm());
			_treeView.Focus();
		}

		private void TreeViewAfterSelect(object sender, TreeViewEventArgs e)
		{
			Value = e.Node.Text;
		}

		private void TreeViewPicked(object sender, EventArgs e)
		{
			_dropDown.Hide();
		}

		private void TreeViewKeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Escape)
			{
				_dropDown.Hide();
			}
		}
	}
}
