using System;

namespace Calterix.Framework.Html
{
	/// <summary>
	/// A link of the editor's document (MSHTML's IHTMLAnchorElement). href is the address
	/// resolved against the document's location, as a browser reports it.
	/// </summary>
	public interface IHTMLAnchorElement
	{
		string href { get; }
		string name { get; }
		void put_href(string href);
		void put_name(string name);
	}
}
