using System;

namespace Calterix.Framework.Html
{
	/// <summary>
	/// A stretch of the document's text (MSHTML's IHTMLTxtRange). findText's flags: 2 whole word,
	/// 4 match case.
	/// </summary>
	public interface IHTMLTxtRange
	{
		string text { get; }
		bool findText(string text, int count, int flags);
		void select();
		bool execCommand(string command, bool showUI, object value);
		void setEndPoint(string how, IHTMLTxtRange sourceRange);
	}
}
