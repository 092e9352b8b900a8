using System;

namespace Calterix.Framework.Html
{
	/// <summary>
	/// An element of the editor's document (MSHTML's IHTMLElement, the members used here).
	/// parentElement is null for the root element.
	/// </summary>
	public interface IHTMLElement
	{
		string innerText { get; }
		IHTMLElement parentElement { get; }
	}
}
