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
	}
}
