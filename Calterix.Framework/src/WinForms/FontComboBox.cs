using System;
using System.Drawing;
using System.Windows.Forms;

namespace Calterix.Framework.WinForms
{
	/// <summary>
	/// A combo box listing the installed fonts; it draws its own items (each name in its own
	/// font when populated so).
	/// </summary>
	public class FontComboBox : ComboBox
	{
		private bool _showFontFaces = false;

		/// <summary>
		/// Fills the list with the installed font families, in name order.
		/// </summary>
		public void Populate(bool showFontFaces)
		{
			_showFontFaces = showFontFaces;
			BeginUpdate();
			Items.Clear();
			FontFamily[] families = FontFamily.Families;
			string[] names = new string[families.Length];
			for (int i = 0; i < families.Length; i++)
			{
				names[i] = families[i].Name;
			}
			Array.Sort(names);
			Items.AddRange(names);
			EndUpdate();
		}

		protected override void OnMeasureItem(MeasureItemEventArgs e)
		{
			e.ItemHeight = Font.Height + 4;
			base.OnMeasureItem(e);
		}

		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			e.DrawBackground();
			if (e.Index >= 0)
			{
				string name = Items[e.Index].ToString();
				Font font = Font;
				if (_showFontFaces)
				{
					try
					{
						font = new Font(name, Font.Size);
					}
					catch (ArgumentException)
					{
					}
				}
				using (Brush brush = new SolidBrush(e.ForeColor))
				{
					e.Graphics.DrawString(name, font, brush, e.Bounds.X + 2, e.Bounds.Y + 2);
				}
				if (font != Font)
				{
					font.Dispose();
				}
			}
			e.DrawFocusRectangle();
			base.OnDrawItem(e);
		}
	}
}
