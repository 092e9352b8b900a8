using System;
using System.Collections;

namespace Calterix.Framework.Html
{
	/// <summary>
	/// The editor's document (MSHTML's IHTMLDocument2, the members used here). GetLinks returns
	/// the document's links (IHTMLElement and IHTMLAnchorElement); QueryCommandValue answers
	/// "FontName" and "FontSize" (1 to 7) for the selection.
	/// </summary>
	public interface IHTMLDocument2
	{
		object GetBody();
		IHTMLSelectionObject GetSelection();
		IEnumerable GetLinks();
		object QueryCommandValue(string command);
	}
}
