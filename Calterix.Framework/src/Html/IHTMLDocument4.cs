using System;

namespace Calterix.Framework.Html
{
	/// <summary>
	/// The editor's document focus (MSHTML's IHTMLDocument4).
	/// </summary>
	public interface IHTMLDocument4
	{
		bool hasFocus();
		void focus();
	}
}
