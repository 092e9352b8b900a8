using System;
using System.IO;
using System.Windows.Forms;
using Calterix.NetNotes.Components;
using Calterix.NetNotesAPI;
using mshtml;
using Xunit;

namespace Calterix.Tests
{
	/// <summary>
	/// The NetNotesAPI save-page dialog, handed a page as the example (the browser's part)
	/// hands it: the page written into the mshtml stand-in's document at its address.
	/// </summary>
	[Collection("NetNotes registry")]
	public class SaveHtmlDialogTests : ImporterTestBase
	{
		[Fact]
		public void SavesTheBrowsersPageWithTheKeptLinkIntoTheSelectedFolder()
		{
			HTMLDocumentClass page = new HTMLDocumentClass();
			page.url = PageUrl;
			page.write(Page);
			page.close();
			SaveHtmlDialog dialog = new SaveHtmlDialog();
			Forms.Add(dialog);
			string links = "";
			dialog.Shown += delegate
			{
				Select(Field<TreeView>(dialog, "_navigatorTreeView"), "Notes");
				foreach (ListViewItem item in Field<ListView>(dialog, "_linkListView").Items)
				{
					links += item.Text + ";";
					item.Checked = true;
				}
				Field<Button>(dialog, "_saveButton").PerformClick();
			};
			dialog.ShowMe(page);

			Assert.Equal("The document;", links);
			NavigatorTreeNode article = Saved(Library, "Sample");
			Assert.Equal(PageUrl, article.Uri);
			string html = File.ReadAllText(article.Path);
			Assert.DoesNotContain("<script", html);
			Assert.Contains("src=\"Sample/pic.png\"", html);
			Assert.Contains("href=\"Sample/doc.txt\"", html);
			Assert.Equal("attached", File.ReadAllText(Root + "Lib/Notes/Sample/doc.txt"));
		}
	}
}
