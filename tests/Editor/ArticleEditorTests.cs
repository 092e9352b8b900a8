/*
 * Tests of the article editor and of the HTML cleaning, run against real files. Each test builds
 * an article under a fresh temporary library folder with NewArticle, then drives an ArticleEditor
 * through load, edit-mode and save calls. It then rereads the saved file with the HTML parser
 * through SavedAttribute. Qualifier is passed to every editor call and, followed by a dash, starts
 * the anchor names that mark links as attachments.
 */
using System;
using System.IO;
using Calterix.Framework.Html;
using Calterix.NetNotes.Components;
using Xunit;

namespace Calterix.Tests
{
	public class ArticleEditorTests
	{
		/// <summary>
		/// Anchors named with this value plus a dash, such as CalterixNetNotes-1 below, are the
		/// links the save tests expect to become attachments.
		/// </summary>
		private const string Qualifier = "CalterixNetNotes";

		/// <summary>
		/// An article "Note" in a new library folder, written with the given HTML.
		/// </summary>
		private static NavigatorTreeNode NewArticle(string html)
		{
			// A GUID-named folder under the temp path gives each test its own library, so files
			// left by other runs cannot affect it.
			string root = Path.Combine(Path.GetTempPath(), "editor-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
			NavigatorTreeNode library = new NavigatorTreeNode(Guid.NewGuid().ToString(), NavigatorTreeNodeType.Library, "Lib");
			library.LibraryRootPath = root;
			NavigatorTreeNode article = new NavigatorTreeNode(Guid.NewGuid().ToString(), NavigatorTreeNodeType.Article, "Note");
			library.Nodes.Add(article);
			// The library folder must exist before the article file is written into it. With null
			// HTML no file is written, and the file first appears when the editor saves.
			Directory.CreateDirectory(library.Path);
			if (html != null)
			{
				File.WriteAllText(article.Path, html);
			}
			return article;
		}

		/// <summary>
		/// The attribute of the first element the XPath finds in the saved file.
		/// </summary>
		private static string SavedAttribute(string path, string xpath, string attribute)
		{
			// Returns the attribute of the first matching node. It returns null when that node
			// lacks the attribute or when the loop finds no node.
			HtmlDocument document = new HtmlDocument();
			document.Load(path);
			foreach (HtmlNode node in document.DocumentNode.SelectNodes(xpath))
			{
				return node.GetAttributeValue(attribute, null);
			}
			return null;
		}

		[Fact]
		public void ViewModeWithoutSavingDiscardsTheEdits()
		{
			// Italic is applied to all the text, then view mode is entered with false as the
			// second argument. IsDirty, IsEditMode and the reselected text are all expected to
			// show no italic.
			NavigatorTreeNode article = NewArticle("<html><body><p>kept text</p></body></html>");
			using (ArticleEditor editor = new ArticleEditor())
			{
				editor.LoadHtmlFile(article.Path, Qualifier);
				editor.ShiftToEditMode(Qualifier);
				editor.SelectAll();
				editor.SetSelectionItalic();
				editor.ShiftToViewMode(article, false, "", "", Qualifier);

				Assert.False(editor.IsDirty);
				Assert.False(editor.IsEditMode);
				// Selecting again after view mode checks the displayed text itself, not only the
				// dirty flag.
				editor.SelectAll();
				Assert.False(editor.SelectionFont.Italic);
			}
		}

		[Fact]
		public void SavingInDesignModeMakesImagesAndMarkedLinksAttachments()
		{
			// No HTML is written, so the article file exists only after SaveAsInDesignMode.
			NavigatorTreeNode article = NewArticle(null);
			string source = Path.Combine(Path.GetTempPath(), "editor-src-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(source);
			File.WriteAllText(Path.Combine(source, "pic.png"), "image");
			File.WriteAllText(Path.Combine(source, "doc.txt"), "document");
			string url = "file:///" + source.Replace('\\', '/').TrimStart('/') + "/";
			using (ArticleEditor editor = new ArticleEditor())
			{
				// The page holds an image, a local link, a web link and a script; only the local
				// link is marked below.
				editor.LoadText("<html><body><img src='" + url + "pic.png'><a href='" + url + "doc.txt'>doc</a>"
					+ "<a href='http://example.invalid/x'>web</a><script>x()</script></body></html>");
				// Giving the "doc" anchor a name of Qualifier, a dash and a GUID marks it for
				// copying. The web link gets no name and is expected to keep its absolute address.
				foreach (IHTMLElement element in editor.HtmlDocument2.GetLinks())
				{
					if (element.innerText == "doc")
					{
						((IHTMLAnchorElement)element).put_name(Qualifier + "-" + Guid.NewGuid().ToString());
					}
				}

				// "script" is the tag list passed for removal, which the DoesNotContain check on
				// the saved file relies on.
				Assert.True(editor.SaveAsInDesignMode(article, "script", "", Qualifier, null, null));
			}
			Assert.Equal("Note/pic.png", SavedAttribute(article.Path, "//img", "src"));
			Assert.Equal("Note/doc.txt", SavedAttribute(article.Path, "//a[text()='doc']", "href"));
			Assert.Equal("http://example.invalid/x", SavedAttribute(article.Path, "//a[text()='web']", "href"));
			Assert.DoesNotContain("script", File.ReadAllText(article.Path));
			// Both files are copied into AttachmentPath unchanged, and the two Attachment entries
			// are expected in page order: the image first, then the link.
			Assert.Equal("image", File.ReadAllText(Path.Combine(article.AttachmentPath, "pic.png")));
			Assert.Equal("document", File.ReadAllText(Path.Combine(article.AttachmentPath, "doc.txt")));
			Assert.Equal(2, article.Attachments.Count);
			Assert.Equal(AttachmentType.Image, article.Attachments[0].AttachmentType);
			Assert.Equal("Note/doc.txt", article.Attachments[1].Uri);
		}

		[Fact]
		public void SaveAsCopiesTheAttachmentsUnderTheNewName()
		{
			// The article starts with one attachment, set up three ways: a qualifier-named anchor,
			// the file in its attachment folder, and a matching Attachment entry.
			NavigatorTreeNode article = NewArticle("<html><body><a name='CalterixNetNotes-1' href='Note/a.txt'>a</a></body></html>");
			Directory.CreateDirectory(article.AttachmentPath);
			File.WriteAllText(Path.Combine(article.AttachmentPath, "a.txt"), "attached");
			article.Attachments.Add(new Attachment("CalterixNetNotes-1", "Note/a.txt", AttachmentType.Link));
			// Kept so the last checks can show the old attachment folder still holds its file
			// after the save.
			string oldAttachmentPath = article.AttachmentPath;
			using (ArticleEditor editor = new ArticleEditor())
			{
				editor.LoadHtmlFile(article.Path, Qualifier);
				// Changing Text before SaveAs gives the new name. Path and AttachmentPath are read
				// after the save and are expected to follow it.
				article.Text = "Renamed";

				Assert.True(editor.SaveAs(article, "", "", Qualifier, null, null));
			}
			// The href, the copied file and the Attachment Uri all move from Note/ to Renamed/.
			Assert.Equal("Renamed/a.txt", SavedAttribute(article.Path, "//a", "href"));
			Assert.Equal("attached", File.ReadAllText(Path.Combine(article.AttachmentPath, "a.txt")));
			Assert.True(File.Exists(Path.Combine(oldAttachmentPath, "a.txt")));
			Assert.Equal("Renamed/a.txt", article.Attachments[0].Uri);
		}

		[Fact]
		public void CleanHtmlRemovesTheNamedTagsAndAttributesOnly()
		{
			HtmlDocument document = new HtmlDocument();
			document.LoadHtml("<!DOCTYPE html><html><body onload='a()'><script>b()</script><p class='c' id='d' onclick='e()'>text<iframe src='f'></iframe></p></body></html>");

			// Empty lists remove nothing, so the iframe is still present.
			document.CleanHtml("", "");
			Assert.Contains("iframe", document.DocumentNode.OuterHtml);

			// Names are separated by "|", and "!doctype" drops the declaration. The id attribute
			// is not listed and stays. The expected output also has no script text and no iframe
			// inside the paragraph.
			document.CleanHtml("script|iframe|!doctype", "onload|onclick|class");
			Assert.Equal("<html><body><p id='d'>text</p></body></html>", document.DocumentNode.OuterHtml);
		}
	}
}
