using System;
using System.Windows.Forms;

namespace Calterix.Framework.WinForms
{
	/// <summary>
	/// The rich text box of the framework's forms; every member its users call is
	/// RichTextBox's own.
	/// </summary>
	public class RichTextBoxEx : RichTextBox
	{
		/// <summary>
		/// Finds the text and selects it, as RichTextBox.Find does on .NET (Mono's only returns
		/// where it is).
		/// </summary>
		public new int Find(string str, int start, int end, RichTextBoxFinds options)
		{
			int index = base.Find(str, start, end, options);
			if (index >= 0)
			{
				Select(index, str.Length);
			}
			return index;
		}
	}
}
