using System;
using System.IO;
using Calterix.NetNotesAPI;
using mshtml;

namespace Calterix.NetNotesAPI.Example
{
	/// <summary>
	/// Does what the browser does before it calls the API: holds a page (a saved HTML file, read as
	/// the browser read it from its address) and hands its document to SaveHtmlDialog.ShowMe.
	/// Arguments: the saved HTML file, and the page's address (by default the file's own).
	/// </summary>
	public class Program
	{
		[STAThread]
		public static void Main(string[] args)
		{
			HTMLDocumentClass document = new HTMLDocumentClass();
			document.url = args.Length > 1 ? args[1] : new Uri(Path.GetFullPath(args[0])).AbsoluteUri;
			document.write(File.ReadAllText(args[0]));
			document.close();

			new SaveHtmlDialog().ShowMe(document);
		}
	}
}
