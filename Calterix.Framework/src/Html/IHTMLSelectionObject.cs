using System;

namespace Calterix.Framework.Html
{
	/// <summary>
	/// The document's selection (MSHTML's IHTMLSelectionObject); createRange returns an
	/// IHTMLTxtRange over the selected text.
	/// </summary>
	public interface IHTMLSelectionObject
	{
		object createRange();
	}
}
