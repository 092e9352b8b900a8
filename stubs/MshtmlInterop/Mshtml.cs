// Stand-in for Internet Explorer's MSHTML document as its interop assembly (Microsoft.mshtml)
// gives it to a browser extension: the page a browser shows, with the members that
// Calterix.NetNotesAPI.SaveHtmlDialog calls. These machines have no browser. The page is held by
// the editor's MSHTML stand-in (Mshtml.MshtmlDocument, stubs/Mshtml): the same parsing, link
// addresses resolved against the page's url, the selection as a stretch of the body's text.
using System;
using System.Collections;
using System.Text;
using Agility = HtmlAgilityPack;

namespace mshtml
{
	/// <summary>An element of the page (the member called: innerHTML).</summary>
	public interface IHTMLElement
	{
		string innerHTML { get; }
	}

	/// <summary>A stretch of the page (the member called: htmlText).</summary>
	public interface IHTMLTxtRange
	{
		string htmlText { get; }
	}

	/// <summary>The page's selection; createRange returns an IHTMLTxtRange over it.</summary>
	public interface IHTMLSelectionObject
	{
		object createRange();
	}

	/// <summary>The document a browser shows.</summary>
	public interface HTMLDocument
	{
		string title { get; }
		string url { get; set; }
		IHTMLSelectionObject selection { get; }
		IHTMLElement documentElement { get; }
		IEnumerable images { get; }
		IEnumerable links { get; }
	}

	/// <summary>
	/// The browser's document object. write and close load a page as a browser does while it
	/// reads one; url is the page's address, against which relative addresses are read.
	/// </summary>
	public class HTMLDocumentClass : HTMLDocument
	{
		private Mshtml.MshtmlDocument _document = new Mshtml.MshtmlDocument("", "");
		private StringBuilder _written = new StringBuilder();

		public void write(params object[] psarray)
		{
			foreach (object text in psarray)
			{
				_written.Append(text);
			}
		}

		public void close()
		{
			_document = new Mshtml.MshtmlDocument(_written.ToString(), _document.Url);
			_written.Length = 0;
		}

		public string title
		{
			get
			{
				Agility.HtmlNode node = Root.SelectSingleNode("//title");
				return node == null ? string.Empty : Agility.HtmlEntity.DeEntitize(node.InnerText).Trim();
			}
		}

		public string url
		{
			get { return _document.Url; }
			set { _document = new Mshtml.MshtmlDocument(_document.OuterHtml, value); }
		}

		public IHTMLSelectionObject selection
		{
			get { return new Selection(_document.GetSelection()); }
		}

		/// <summary>The html element (the stand-in gives every page one).</summary>
		public IHTMLElement documentElement
		{
			get { return new HTMLElement(_document.Body.ParentNode); }
		}

		public IEnumerable images
		{
			get
			{
				ArrayList images = new ArrayList();
				Agility.HtmlNodeCollection nodes = Root.SelectNodes("//img");
				if (nodes != null)
				{
					foreach (Agility.HtmlNode node in nodes)
					{
						images.Add(new HTMLImgClass(node, _document));
					}
				}
				return images;
			}
		}

		/// <summary>The page's links; those made by a elements are HTMLAnchorElementClass.</summary>
		public IEnumerable links
		{
			get
			{
				ArrayList links = new ArrayList();
				foreach (Mshtml.MshtmlElement link in _document.GetLinks())
				{
					if (link is Calterix.Framework.Html.IHTMLAnchorElement)
					{
						links.Add(new HTMLAnchorElementClass(link.Node, (Calterix.Framework.Html.IHTMLAnchorElement)link));
					}
					else
					{
						links.Add(new HTMLElement(link.Node));
					}
				}
				return links;
			}
		}

		private Agility.HtmlNode Root
		{
			get { return _document.Body.OwnerDocument.DocumentNode; }
		}

		private class Selection : IHTMLSelectionObject
		{
			private Calterix.Framework.Html.IHTMLSelectionObject _selection;

			public Selection(Calterix.Framework.Html.IHTMLSelectionObject selection)
			{
				_selection = selection;
			}

			public object createRange()
			{
				return new TxtRange((Calterix.Framework.Html.IHTMLTxtRange)_selection.createRange());
			}
		}

		/// <summary>
		/// htmlText is the selected text as HTML (line breaks as br; the stand-in keeps the
		/// selection as text, so its formatting is not carried).
		/// </summary>
		private class TxtRange : IHTMLTxtRange
		{
			private Calterix.Framework.Html.IHTMLTxtRange _range;

			public TxtRange(Calterix.Framework.Html.IHTMLTxtRange range)
			{
				_range = range;
			}

			public string htmlText
			{
				get { return System.Web.HttpUtility.HtmlEncode(_range.text).Replace("\n", "<br>"); }
			}
		}
	}

	/// <summary>An element of the page, over its parsed node.</summary>
	public class HTMLElement : IHTMLElement
	{
		internal Agility.HtmlNode _node;

		internal HTMLElement(Agility.HtmlNode node)
		{
			_node = node;
		}

		public string innerHTML
		{
			get { return _node.InnerHtml; }
		}
	}

	/// <summary>An img element: src reads the address resolved against the page's url and writes the attribute.</summary>
	public class HTMLImgClass : HTMLElement
	{
		private Mshtml.MshtmlDocument _document;

		internal HTMLImgClass(Agility.HtmlNode node, Mshtml.MshtmlDocument document) : base(node)
		{
			_document = document;
		}

		public string src
		{
			get { return _document.Resolve(Agility.HtmlEntity.DeEntitize(_node.GetAttributeValue("src", ""))); }
			set { _node.SetAttributeValue("src", value); }
		}
	}

	/// <summary>An a element: href reads the address resolved against the page's url and writes the attribute.</summary>
	public class HTMLAnchorElementClass : HTMLElement
	{
		private Calterix.Framework.Html.IHTMLAnchorElement _anchor;

		internal HTMLAnchorElementClass(Agility.HtmlNode node, Calterix.Framework.Html.IHTMLAnchorElement anchor) : base(node)
		{
			_anchor = anchor;
		}

		public string href
		{
			get { return _anchor.href; }
			set { _anchor.put_href(value); }
		}
	}
}
