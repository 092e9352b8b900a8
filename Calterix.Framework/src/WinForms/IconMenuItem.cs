/*
 * Sizes and paints a menu item by hand. The MeasureItem handler and OnDrawItem use the same
 * offsets: a 4-pixel margin and a 16-pixel icon column. Items on the menu bar get text only.
 * Drop-down items get an icon or check mark, then the label and a right-aligned shortcut. An item
 * whose text is "-" is drawn as a separator line.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Calterix.Framework.WinForms
{
	/// <summary>
	/// An owner-drawn menu item that draws the image at IconIndex (-1 for none) from the
	/// IconImageList of the menu it belongs to, then its text and shortcut.
	/// </summary>
	public class IconMenuItem : MenuItem
	{
		private const int IconSize = 16;
		private const int Margin = 4;
		/// <summary>
		/// -1 means no icon; OnDrawItem also skips any index past the end of the image list.
		/// </summary>
		private int _iconIndex = -1;

		/// <summary>
		/// The size is given through the MeasureItem event, which is the one Mono raises.
		/// </summary>
		public IconMenuItem()
		{
			MeasureItem += new MeasureItemEventHandler(IconMenuItem_MeasureItem);
		}

		public int IconIndex
		{
			get { return _iconIndex; }
			set { _iconIndex = value; }
		}

		/// <summary>
		/// The image list of the IconMainMenu or IconContextMenu this item belongs to.
		/// </summary>
		public ImageList IconImageList
		{
			get
			{
				// A context menu is looked up first; an item under neither menu type gets null and
				// draws no icon.
				IconContextMenu contextMenu = GetContextMenu() as IconContextMenu;
				if (contextMenu != null)
				{
					return contextMenu.IconImageList;
				}
				IconMainMenu mainMenu = GetMainMenu() as IconMainMenu;
				if (mainMenu != null)
				{
					return mainMenu.IconImageList;
				}
				return null;
			}
		}

		private bool IsTopLevel
		{
			// Items directly on a MainMenu are top-level: no icon column, no shortcut width and
			// the system menu height.
			get { return Parent is MainMenu; }
		}

		private string ShortcutText
		{
			get
			{
				if (!ShowShortcut || Shortcut == Shortcut.None)
				{
					return "";
				}
				// Shortcut values are Keys combinations, so the Keys type converter turns them
				// into readable text.
				return KeysToString((Keys)Shortcut);
			}
		}

		private static string KeysToString(Keys keys)
		{
			return System.ComponentModel.TypeDescriptor.GetConverter(typeof(Keys)).ConvertToString(keys);
		}

		private void IconMenuItem_MeasureItem(object sender, MeasureItemEventArgs e)
		{
			if (Text == "-")
			{
				e.ItemHeight = 8;
				e.ItemWidth = 0;
				return;
			}
			// Mono keeps a null Text as null; .NET reads it back as an empty string.
			string text = (Text == null ? "" : Text).Replace("&", "");
			using (Font font = new Font(SystemInformation.MenuFont, FontStyle.Regular))
			{
				SizeF textSize = e.Graphics.MeasureString(text, font);
				SizeF shortcutSize = e.Graphics.MeasureString(ShortcutText, font);
				if (IsTopLevel)
				{
					e.ItemWidth = (int)textSize.Width + 2 * Margin;
					e.ItemHeight = SystemInformation.MenuHeight;
				}
				else
				{
					// Leaves 16 + 12 = 28 px before the text, the same offset OnDrawItem uses,
					// plus 8 px after it. Text 60 px wide and a shortcut 40 px wide give 28 + 60 +
					// 40 + 8 = 136.
					e.ItemWidth = IconSize + 3 * Margin + (int)textSize.Width + (int)shortcutSize.Width + 2 * Margin;
					// At least 20 px (icon plus margin), taller when the menu font's text is.
					e.ItemHeight = Math.Max(IconSize + Margin, (int)textSize.Height + Margin);
				}
			}
		}

		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			base.OnDrawItem(e);
			Graphics g = e.Graphics;
			Rectangle bounds = e.Bounds;
			bool selected = (e.State & DrawItemState.Selected) == DrawItemState.Selected;

			// The highlight is painted only for enabled items, so a disabled item never looks
			// selected.
			g.FillRectangle(selected && Enabled ? SystemBrushes.Highlight : SystemBrushes.Menu, bounds);

			if (Text == "-")
			{
				int y = bounds.Top + bounds.Height / 2;
				// The line starts past the icon column, 16 + 8 = 24 px in, and runs to the right
				// edge.
				g.DrawLine(SystemPens.ControlDark, bounds.Left + IconSize + 2 * Margin, y, bounds.Right, y);
				return;
			}

			int textLeft = bounds.Left + (IsTopLevel ? Margin : IconSize + 3 * Margin);
			ImageList imageList = IconImageList;
			if (!IsTopLevel && imageList != null && _iconIndex >= 0 && _iconIndex < imageList.Images.Count)
			{
				Image icon = imageList.Images[_iconIndex];
				// Centres the icon vertically: in a 22 px row, top is (22 - 16) / 2 = 3 px down.
				int top = bounds.Top + (bounds.Height - IconSize) / 2;
				if (Enabled)
				{
					g.DrawImage(icon, bounds.Left + Margin, top, IconSize, IconSize);
				}
				else
				{
					ControlPaint.DrawImageDisabled(g, icon, bounds.Left + Margin, top, SystemColors.Menu);
				}
			}
			else if (Checked && !IsTopLevel)
			{
				// A check mark is drawn only where no icon is, so a checked item with an icon
				// shows just the icon.
				ControlPaint.DrawMenuGlyph(g, new Rectangle(bounds.Left + Margin, bounds.Top + (bounds.Height - IconSize) / 2, IconSize, IconSize), MenuGlyph.Checkmark);
			}

			Brush textBrush = !Enabled ? SystemBrushes.GrayText : (selected ? SystemBrushes.HighlightText : SystemBrushes.MenuText);
			using (Font font = new Font(SystemInformation.MenuFont, DefaultItem ? FontStyle.Bold : FontStyle.Regular))
			using (StringFormat format = new StringFormat())
			{
				// Underlines the character after an ampersand instead of printing the ampersand.
				format.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show;
				format.FormatFlags = StringFormatFlags.NoWrap;
				format.LineAlignment = StringAlignment.Center;
				RectangleF textBounds = new RectangleF(textLeft, bounds.Top, bounds.Right - textLeft - Margin, bounds.Height);
				g.DrawString(Text, font, textBrush, textBounds, format);
				string shortcut = ShortcutText;
				if (shortcut.Length > 0)
				{
					// The shortcut is drawn in the same rectangle as the label, aligned to its
					// right end.
					format.Alignment = StringAlignment.Far;
					g.DrawString(shortcut, font, textBrush, textBounds, format);
				}
			}
		}
	}
}
