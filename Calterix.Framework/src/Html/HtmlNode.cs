using System;

namespace Calterix.Framework.Html
{
	/// <summary>
	/// A node of an HtmlDocument; hands each call on to the HtmlAgilityPack node it wraps.
	/// </summary>
	public class HtmlNode
	{
		private HtmlAgilityPack.HtmlNode _node;

		internal HtmlNode(HtmlAgilityPack.HtmlNode node)
		{
			_node = node;
		}

		public string OuterHtml
		{
			get { return _node.OuterHtml; }
		}

		/// <summary>
		/// Returns null when nothing matches the XPath expression.
		/// </summary>
		public HtmlNodeCollection SelectNodes(string xpath)
		{
			HtmlAgilityPack.HtmlNodeCollection nodes = _node.SelectNodes(xpath);
			return nodes == null ? null : new HtmlNodeCollection(nodes);
		}

		public string GetAttributeValue(string name, string def)
		{
			return _node.GetAttributeValue(name, def);
		}

		public void SetAttributeValue(string name, string value)
		{
			_node.SetAttributeValue(name, value);
		}
	}
}
