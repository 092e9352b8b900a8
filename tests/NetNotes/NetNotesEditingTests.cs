/*
 * Drives the article editing commands through the main window. Each test opens a library "Work"
 * whose folder "Notes" holds "Alpha" and "Beta", selects "Beta" and runs a command as its menu
 * would. The dialogs are filled in through their private fields and buttons. The result is checked
 * in the files on disk: the article's .htm file and the folder's index.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Calterix.NetNotes;
using Calterix.NetNotes.Components;
using Xunit;

namespace Calterix.Tests
{
	/// <summary>
	/// NetNotes' editing jobs beyond typing: keywords from the selection, save as a new
	/// article, the HTML source dialog, find and replace.
	/// </summary>
	[Collection("NetNotes registry")]
	public class NetNotesEditingTests : NetNotesTestBase
	{
		/// <summary>
		/// Registers the new library to be opened at start, starts the window and selects the given
		/// article. The library path is handed back through the out parameter so the tests can
		/// check files under it.
		/// </summary>
		private MainForm StartAt(string article, out string path)
		{
			path = MakeLibrary("Work", "Alpha", "Beta");
			OpenAtStart(path);
			MainForm form = Start();
			Select(form, Find(form, article));
			return form;
		}

		[Fact]
		public void TheSelectedTextBecomesAKeyword()
		{
			string path;
			MainForm form = StartAt("Work/Notes/Beta", out path);
			// The word is selected in the editor and the document focused before the command runs,
			// since the keyword is taken from that selection.
			form.ArticleEditor.Find("Beta", false, false, false);
			form.ArticleEditor.HtmlDocument4.focus();
			Run("AddKeyWords");
			Assert.Equal("Beta", Find(form, "Work/Notes/Beta").Keywords);
			// The keyword is saved in the index file of the article's folder "Notes", not in the
			// article itself.
			Assert.Contains("<keywords>Beta</keywords>", File.ReadAllText(Path.Combine(path, "Notes/NetNotes.sxml")));
		}

		[Fact]
		public void AnArticleIsSavedAsANewArticleInAnotherFolder()
		{
			string path;
			MainForm form = StartAt("Work/Notes/Beta", out path);
			using (new DialogDriver<SaveAsNewArticleDialog>(delegate(SaveAsNewArticleDialog dialog)
			{
				TreeView tree = (TreeView)Field(dialog, "_libraryTreeView");
				// The first node of the dialog's tree is the library itself, so the copy is
				// written at the library's top level as "Copy.htm".
				tree.SelectedNode = tree.Nodes[0];
				((TextBox)Field(dialog, "_articleNameTextBox")).Text = "Copy";
				Call(dialog, "_saveButton_Click", dialog, EventArgs.Empty);
			}))
			{
				Run("SaveAsNewArticle");
			}
			Assert.Contains("Text of Beta", File.ReadAllText(Path.Combine(path, "Copy.htm")));
			// The copy is checked in a library read afresh from its path.
			Assert.NotNull(new NavigatorTreeNode(path).FindNodeByName("Copy", false));
		}

		[Fact]
		public void TheSourceDialogSavesTheHtmlAndTakesItsImagesIn()
		{
			string path;
			MainForm form = StartAt("Work/Notes/Beta", out path);
			// The picture lies outside the library and is referred to by an absolute path in the
			// new source.
			string picture = Path.Combine(Root, "pic.png");
			File.WriteAllText(picture, "png");
			Run("ViewEditMode");
			using (new DialogDriver<MaintainArticleSourceDialog>(delegate(MaintainArticleSourceDialog dialog)
			{
				RichTextBox source = (RichTextBox)Field(dialog, "_articleRichTextBox");
				source.Text = "<html><body>New <img src=\"" + picture + "\"></body></html>";
				dialog.ExecuteFileSaveCommand(null);
				// Its own find dialog selects the text looked for.
				dialog.ExecuteEditSearchCommand(null);
				// The find dialog is owned by the source dialog and is reached as its first owned
				// form.
				Form find = dialog.OwnedForms[0];
				find.Controls["_findWhatTextBox"].Text = "New";
				((Button)find.Controls["_findNextButton"]).PerformClick();
				Assert.Equal("New", source.SelectedText);
			}))
			{
				Run("MaintainArticleSource");
			}
			string saved = File.ReadAllText(Path.Combine(path, "Notes/Beta.htm"), Encoding.Unicode);
			// On save, the absolute image path is rewritten to "Beta/pic.png", the file is copied
			// into the article's directory "Notes/Beta", and the folder's index records it.
			Assert.Contains("src=\"Beta/pic.png\"", saved);
			Assert.Equal("png", File.ReadAllText(Path.Combine(path, "Notes/Beta/pic.png")));
			Assert.Contains("Beta/pic.png", File.ReadAllText(Path.Combine(path, "Notes/NetNotes.sxml")));
		}

		[Fact]
		public void ReplaceAllChangesEveryHit()
		{
			string path;
			MainForm form = StartAt("Work/Notes/Beta", out path);
			// The article file is overwritten behind the editor's back. Selecting "Alpha" and then
			// "Beta" again makes the editor load the new text.
			File.WriteAllText(Find(form, "Work/Notes/Beta").Path, "<html><body>one two one</body></html>", Encoding.Unicode);
			Select(form, Find(form, "Work/Notes/Alpha"));
			Select(form, Find(form, "Work/Notes/Beta"));
			Run("ViewEditMode");
			using (new DialogDriver<ReplacementDialog>(delegate(ReplacementDialog dialog)
			{
				((TextBox)Field(dialog, "_txtOldValue")).Text = "one";
				((TextBox)Field(dialog, "_txtNewValue")).Text = "three";
				Call(dialog, "_btnReplaceAll_Click", dialog, EventArgs.Empty);
			}))
			{
				Run("EditReplace");
			}
			// The replacements live in the editor until FileSave writes them; both "one" hits must
			// be replaced.
			Run("FileSave");
			Assert.Contains("three two three", File.ReadAllText(Find(form, "Work/Notes/Beta").Path));
		}
	}
}
