/*
 * Sorts ListView items by comparing one column's text with string.Compare, which is
 * culture-sensitive. Descending negates the result, and None makes every pair compare equal.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace Calterix.Framework.Common
{
	/// <summary>
	/// Orders ListView items by the text of one column, ascending or descending.
	/// </summary>
	public class ListViewItemComparer : IComparer
	{
		private int _column;
		private SortOrder _order;

		public ListViewItemComparer(int column, SortOrder order)
		{
			_column = column;
			_order = order;
		}

		public int Compare(object x, object y)
		{
			int result = string.Compare(ColumnText((ListViewItem)x), ColumnText((ListViewItem)y));
			if (_order == SortOrder.Descending)
			{
				result = -result;
			}
			else if (_order == SortOrder.None)
			{
				result = 0;
			}
			return result;
		}

		private string ColumnText(ListViewItem item)
		{
			// An item with fewer subitems than the column index counts as empty text, so it sorts
			// before any non-empty text when ascending.
			return _column < item.SubItems.Count ? item.SubItems[_column].Text : "";
		}
	}
}
