using System;

namespace Calterix.Framework.Html
{
	/// <summary>
	/// The document's body (MSHTML's IHTMLBodyElement); createTextRange returns an IHTMLTxtRange
	/// over the whole body.
	/// </summary>
	public interface IHTMLBodyElement
	{
		object createTextRange();
	}
}
