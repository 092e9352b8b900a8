using System;
using System.Windows.Forms;
using Calterix.Framework.Common;
using Xunit;

namespace Calterix.Tests
{
	public class ListViewItemComparerTests
	{
		[Theory]
		[InlineData(SortOrder.Ascending, "b,c,a")]
		[InlineData(SortOrder.Descending, "a,c,b")]
		public void SortsByTheColumnsTextInTheOrder(SortOrder order, string expected)
		{
			ListViewItem[] items = new ListViewItem[]
			{
				new ListViewItem(new string[] { "a", "zebra" }),
				new ListViewItem(new string[] { "b", "apple" }),
				new ListViewItem(new string[] { "c", "mango" }),
			};

			Array.Sort(items, new ListViewItemComparer(1, order));

			Assert.Equal(expected, string.Join(",", Array.ConvertAll(items, delegate(ListViewItem item) { return item.Text; })));
		}
	}
}
