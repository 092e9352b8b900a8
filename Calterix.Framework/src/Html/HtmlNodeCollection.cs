using System;
using System.Collections;

namespace Calterix.Framework.Html
{
	/// <summary>
	/// The nodes an XPath query found, in document order.
	/// </summary>
	public class HtmlNodeCollection : IEnumerable
	{
		private HtmlAgilityPack.HtmlNodeCollection _nodes;

		internal HtmlNodeCollection(HtmlAgilityPack.HtmlNodeCollection nodes)
		{
			_nodes = nodes;
		}

		public IEnumerator GetEnumerator()
		{
			foreach (HtmlAgilityPack.HtmlNode node in _nodes)
			{
				yield return new HtmlNode(node);
			}
		}
	}
}
