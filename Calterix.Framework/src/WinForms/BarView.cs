using System;
using System.Collections;
using System.Windows.Forms;

namespace Calterix.Framework.WinForms
{
	/// <summary>
	/// A stack of Bars (the side bar of a main window): the bars' captions are stacked in
	/// BarIndex order and the selected bar opens between them, filling the rest of the height.
	/// </summary>
	public class BarView : Panel
	{
		private int _barCaptionHeight = 25;
		private ImageList _imageList;
		private int _selectedIndex = 0;

		public event EventHandler SelectedIndexChanged;

		public int BarCaptionHeight
		{
			get { return _barCaptionHeight; }
			set
			{
				_barCaptionHeight = value;
				PerformLayout();
			}
		}

		public ImageList ImageList
		{
			get { return _imageList; }
			set { _imageList = value; }
		}

		/// <summary>
		/// The BarIndex of the open bar.
		/// </summary>
		public int SelectedIndex
		{
			get { return _selectedIndex; }
			set
			{
				if (_selectedIndex != value)
				{
					_selectedIndex = value;
					PerformLayout();
					if (SelectedIndexChanged != null)
					{
						SelectedIndexChanged(this, EventArgs.Empty);
					}
				}
			}
		}

		protected override void OnControlAdded(ControlEventArgs e)
		{
			base.OnControlAdded(e);
			PerformLayout();
		}

		protected override void OnLayout(LayoutEventArgs levent)
		{
			ArrayList bars = new ArrayList();
			foreach (Control control in Controls)
			{
				if (control is Bar)
				{
					bars.Add(control);
				}
			}
			bars.Sort(new BarIndexComparer());
			int open = Math.Max(_barCaptionHeight, ClientSize.Height - (bars.Count - 1) * _barCaptionHeight);
			int top = 0;
			foreach (Bar bar in bars)
			{
				bool selected = bar.BarIndex == _selectedIndex;
				bar.CaptionHeight = _barCaptionHeight;
				bar.Selected = selected;
				bar.SetBounds(0, top, ClientSize.Width, selected ? open : _barCaptionHeight);
				top += bar.Height;
			}
			base.OnLayout(levent);
		}

		private class BarIndexComparer : IComparer
		{
			public int Compare(object x, object y)
			{
				return ((Bar)x).BarIndex.CompareTo(((Bar)y).BarIndex);
			}
		}
	}
}
