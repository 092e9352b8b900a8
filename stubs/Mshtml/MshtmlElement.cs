// Stand-in for MSHTML's element objects: an element of the parsed document seen through the
// interfaces the code calls (IHTMLElement; links also IHTMLAnchorElement, the body also
// IHTMLBodyElement).
using System;
using Calterix.Framework.Html;
using Agility = HtmlAgilityPack;

namespace Mshtml
{
	/// <summary>
	/// Wraps HtmlAgilityPack nodes as MSHTML-style elements: Wrap picks an anchor, body or plain
	/// wrapper by tag name and gives null for non-elements. Link setters record undo, change the
	/// attribute, then touch the document.
	/// </summary>
	internal class MshtmlElement : IHTMLElement
	{
		protected MshtmlDocument _document;
		protected Agility.HtmlNode _node;

		protected MshtmlElement(MshtmlDocument document, Agility.HtmlNode node)
		{
			_document = document;
			_node = node;
		}

		internal static MshtmlElement Wrap(MshtmlDocument document, Agility.HtmlNode node)
		{
			if (node == null || node.NodeType != Agility.HtmlNodeType.Element)
			{
				return null;
			}
			switch (node.Name)
			{
				case "a":
					return new MshtmlAnchorElement(document, node);
				case "body":
					return new MshtmlBodyElement(document, node);
				default:
					return new MshtmlElement(document, node);
			}
		}

		internal Agility.HtmlNode Node
		{
			get { return _node; }
		}

		public string innerText
		{
			get { return Agility.HtmlEntity.DeEntitize(_node.InnerText); }
		}

		public IHTMLElement parentElement
		{
			get { return Wrap(_document, _node.ParentNode); }
		}
	}

	internal class MshtmlAnchorElement : MshtmlElement, IHTMLAnchorElement
	{
		public MshtmlAnchorElement(MshtmlDocument document, Agility.HtmlNode node) : base(document, node)
		{
		}

		public string href
		{
			get { return _document.Resolve(Agility.HtmlEntity.DeEntitize(_node.GetAttributeValue("href", ""))); }
		}

		public string name
		{
			get { return _node.GetAttributeValue("name", ""); }
		}

		public void put_href(string href)
		{
			_document.RecordUndo();
			_node.SetAttributeValue("href", href);
			_document.Touch();
		}

		public void put_name(string name)
		{
			_document.RecordUndo();
			_node.SetAttributeValue("name", name);
			_document.Touch();
		}
	}

	internal class MshtmlBodyElement : MshtmlElement, IHTMLBodyElement
	{
		public MshtmlBodyElement(MshtmlDocument document, Agility.HtmlNode node) : base(document, node)
		{
		}

		public object createTextRange()
		{
			return new MshtmlTxtRange(_document, 0, _document.Text.Length);
		}
	}
}
