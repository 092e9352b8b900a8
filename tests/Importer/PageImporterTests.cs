/*
 * Drives the PageImporter's main form end to end. ImporterTestBase gives each test its own
 * registry key and a temporary root holding a page folder and a library "Lib", recorded as the
 * latest opened. It also fixes the cleaning options: script tags and onload removed, style and id
 * kept. Start fakes the program's launch by setting the command line and putting Page on the
 * clipboard, then shows the form. Run executes a command only after checking that its status
 * enables it, and Field reaches private controls by reflection. Save tests wait for the form to
 * close, then reload the saved article with Saved.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Calterix.Framework.WinForms;
using Calterix.NetNotes.Components;
using Calterix.NetNotes.Configuration;
using Calterix.NetNotes.PageImporter;
using Microsoft.Win32;
using Xunit;

namespace Calterix.Tests
{
	/// <summary>
	/// What the PageImporter and NetNotesAPI tests share: each test has its own registry key and folder,
	/// with a library "Lib" (opened as the latest library) and the page (page.html beside pic.png
	/// and doc.txt).
	/// </summary>
	public abstract class ImporterTestBase : IDisposable
	{
		/// <summary>
		/// Only doc.txt is a link worth keeping. The mailto link, the folder link and the empty
		/// anchor are expected to stay out of the link list, and the script and onload are removed
		/// by the options set below.
		/// </summary>
		internal const string Page = "<html><head><title>Sample</title><script>alert(1)</script></head><body onload=\"go()\">"
			+ "<h1 id=\"top\">Sample Page</h1><p style=\"color:blue\">Some text about importing pages. <img src=\"pic.png\"></p>"
			+ "<p><a href=\"doc.txt\">The document</a> <a href=\"mailto:a@b.c\">mail</a> <a href=\"sub/\">folder</a> <a href=\"x.txt\"></a></p></body></html>";

		// The importer reads its arguments with Environment.GetCommandLineArgs; under Mono the
		// test sets the process's command line as the program's start would have it.
		[DllImport("__Internal")]
		internal static extern int mono_runtime_set_main_args(int argc, string[] argv);

		/// <summary>
		/// A fresh key under CurrentUser for each instance keeps one test's settings from reaching
		/// another; Dispose deletes it.
		/// </summary>
		private readonly string _key = "Software\\CalterixTests\\" + Guid.NewGuid().ToString("N");
		/// <summary>
		/// Ends with a separator so paths are built by plain concatenation, as in Root + "page".
		/// </summary>
		internal readonly string Root = Path.Combine(Path.GetTempPath(), "imp-tests-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
		internal string Library;
		/// <summary>
		/// A file URL of page.html, which is never written: the importer gets the HTML from the
		/// clipboard and this address only from the command line.
		/// </summary>
		internal string PageUrl;
		/// <summary>
		/// Forms opened by a test, disposed in Dispose before the registry key is dropped.
		/// </summary>
		internal readonly ArrayList Forms = new ArrayList();

		protected ImporterTestBase()
		{
			// Points the configuration settings at this test's key; Dispose sets them back to
			// CurrentUser.
			NetNotesConfigurationSettings.WindowsBaseKey = Registry.CurrentUser.CreateSubKey(_key);
			SortedList cultures = new SortedList();
			cultures["en"] = "English";
			// The private static culture list is replaced by reflection with a list holding only
			// English.
			typeof(NetNotesConfigurationSettings).GetField("_supportedCultures", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, cultures);
			Directory.CreateDirectory(Root + "page");
			// Only the image file's presence is checked later, so these four bytes are its whole
			// content.
			File.WriteAllBytes(Root + "page/pic.png", new byte[] { 137, 80, 78, 71 });
			File.WriteAllText(Root + "page/doc.txt", "attached");
			PageUrl = new Uri(Root + "page/page.html").AbsoluteUri;
			Library = MakeLibrary("Lib");
			// Recorded as the latest library, so a newly started form opens Lib.
			NetNotesConfigurationSettings.PersisentRecentOpenedLibrary(Library);
			// "Y" removes script tags and onload attributes and "N" keeps style and id attributes.
			// StartCleansThePageAndMakesItsAddressesAbsolute relies on these values.
			NetNotesOptionSettings.ScriptTagIndicator = "Y";
			NetNotesOptionSettings.OnloadAttrIndicator = "Y";
			NetNotesOptionSettings.StyleAttrIndicator = "N";
			NetNotesOptionSettings.IdAttrIndicator = "N";
			NetNotesOptionSettings.ShowAttachmentsListIndicator = "Y";
		}

		public void Dispose()
		{
			// Forms are disposed first. The base key is then reset before its subtree is deleted.
			foreach (Form form in Forms)
			{
				form.Dispose();
			}
			NetNotesConfigurationSettings.WindowsBaseKey = Registry.CurrentUser;
			// With false, no exception is raised if the key is already gone.
			Registry.CurrentUser.DeleteSubKeyTree(_key, false);
			// An IOException here leaves the folder behind rather than failing the test.
			try { Directory.Delete(Root, true); } catch (IOException) { }
		}

		/// <summary>A library made with NetNotes.Components' NavigatorTreeNode: a recycle bin and a folder "Notes".</summary>
		internal string MakeLibrary(string name)
		{
			// The library root is the shared Root, so the library's folder is Root plus its name,
			// as the later paths Root + "Lib/Notes" show.
			NavigatorTreeNode library = new NavigatorTreeNode(Guid.NewGuid().ToString(), NavigatorTreeNodeType.Library, name);
			library.LibraryRootPath = Root;
			NavigatorTreeNode bin = new NavigatorTreeNode(Guid.NewGuid().ToString(), NavigatorTreeNodeType.RecycleBin, "Recycle Bin");
			NavigatorTreeNode folder = new NavigatorTreeNode(Guid.NewGuid().ToString(), NavigatorTreeNodeType.Folder, "Notes");
			library.AddNode(bin, false, false);
			library.AddNode(folder, false, false);
			library.Save();
			bin.Save();
			folder.Save();
			// Tests compare this path with CurrentLibraryNode.Path and LatestOpenedLibrary.
			return library.Path;
		}

		/// <summary>
		/// The field must be declared on the runtime type itself, because GetField with these flags
		/// does not search base classes' private fields. A missing name ends in a
		/// NullReferenceException.
		/// </summary>
		internal static T Field<T>(object target, string name)
		{
			return (T)target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
		}

		/// <summary>
		/// Searches only the children of the first root node, the library's top level. If names
		/// repeat, the last match stays selected. DoEvents lets the selection's handlers run before
		/// the test goes on.
		/// </summary>
		internal static void Select(TreeView tree, string name)
		{
			foreach (TreeNode node in tree.Nodes[0].Nodes)
			{
				if (node.Text == name)
				{
					tree.SelectedNode = node;
				}
			}
			Application.DoEvents();
		}

		/// <summary>Pumps the form's messages until the save's worker has closed it.</summary>
		internal static void WaitClosed(Form form)
		{
			// Waits at most 30 seconds. On timeout it returns without failing, leaving the later
			// checks to fail.
			DateTime end = DateTime.Now.AddSeconds(30);
			// The loop ends as soon as the form is disposed or hidden.
			while (!form.IsDisposed && form.Visible && DateTime.Now < end)
			{
				Application.DoEvents();
				System.Threading.Thread.Sleep(20);
			}
		}

		internal static NavigatorTreeNode Saved(string library, string name)
		{
			// Reopens the library from its path, so the check reads what is on disk rather than
			// the form's tree. Only the children of "Notes" are loaded.
			NavigatorTreeNode folder = new NavigatorTreeNode(library).FindNodeByName("Notes", false);
			folder.LoadChildNodes(false, false, true, false);
			return folder.FindNodeByName(name, false);
		}
	}

	/// <summary>
	/// The PageImporter started as a user starts it: the page's address and title on its
	/// command line, the page's HTML on the clipboard, the latest library opened.
	/// </summary>
	[Collection("NetNotes registry")]
	public class PageImporterTests : ImporterTestBase
	{
		/// <summary>
		/// With an address, the command line holds the program name, the page URL and the title
		/// "Sample". Without one, it holds only the program name.
		/// </summary>
		private MainForm Start(bool withAddress = true)
		{
			if (withAddress)
			{
				// argc must match the array's length.
				mono_runtime_set_main_args(3, new string[] { "Calterix.NetNotes.PageImporter.exe", PageUrl, "Sample" });
			}
			else
			{
				mono_runtime_set_main_args(1, new string[] { "Calterix.NetNotes.PageImporter.exe" });
			}
			// true leaves the data on the clipboard even after the application exits.
			Clipboard.SetDataObject(Page, true);
			MainForm form = new MainForm();
			Forms.Add(form);
			// DoEvents after Show lets the form finish reading the clipboard and command line
			// before the test inspects it.
			form.Show();
			Application.DoEvents();
			return form;
		}

		/// <summary>Runs a command as its toolbar button does: only when its status enables it.</summary>
		private static void Run(MainForm form, string command)
		{
			// Statuses are refreshed before Enabled is checked, and a disabled command fails the
			// test instead of being run anyway.
			CommandManager commands = Field<CommandManager>(form, "_commandManager");
			commands.UpdateCommandStatus();
			Assert.True(commands.Commands[command].Enabled, command + " is disabled");
			commands.Commands[command].Execute();
			Application.DoEvents();
		}

		/// <summary>The editor's document as it now is (the MSHTML stand-in's OuterHtml).</summary>
		internal static string EditorHtml(Form form)
		{
			// OuterHtml is found by reflection on the document's runtime type.
			object document = Field<ArticleEditor>(form, "_articleEditor").Document;
			return (string)document.GetType().GetProperty("OuterHtml").GetValue(document, null);
		}

		[Fact]
		public void StartCleansThePageAndMakesItsAddressesAbsolute()
		{
			MainForm form = Start();
			string html = EditorHtml(form);
			Assert.DoesNotContain("<script", html);
			Assert.DoesNotContain("onload", html);
			Assert.Contains("style=\"color:blue\"", html);
			// Relative src and href values are expected to become absolute file URLs under the
			// page folder, resolved against the address on the command line.
			Assert.Contains("src=\"" + new Uri(Root + "page/pic.png").AbsoluteUri + "\"", html);
			Assert.Contains("href=\"" + new Uri(Root + "page/doc.txt").AbsoluteUri + "\"", html);
			Assert.Equal("Sample", Field<TextBox>(form, "_titleTextBox").Text);

			// Started with no address, the page keeps its own addresses.
			form = Start(false);
			Assert.Equal(string.Empty, Field<TextBox>(form, "_addressTextBox").Text);
			// With no address to resolve against, the relative src stays as written.
			Assert.Contains("src=\"pic.png\"", EditorHtml(form));
		}

		[Fact]
		public void SavesThePageWithTheChosenAttachmentsIntoTheSelectedFolder()
		{
			MainForm form = Start();
			// "Notes" becomes the target folder, and the first link, "The document", is checked to
			// be saved as an attachment.
			Select(Field<TreeView>(form, "_navigatorTreeView"), "Notes");
			Field<TextBox>(form, "_keywordsTextBox").Text = "pages";
			ListView links = Field<ListView>(form, "_linkListView");
			links.Items[0].Checked = true;
			// The save's worker closes the form, so WaitClosed pumps messages until that happens.
			Field<Button>(form, "_saveButton").PerformClick();
			WaitClosed(form);

			// The article is expected in Notes, named after the title, with its files in a folder
			// of the same name. pic.png is copied even though it was never in the link list.
			NavigatorTreeNode article = Saved(Library, "Sample");
			Assert.Equal(PageUrl, article.Uri);
			Assert.Equal("pages", article.Keywords);
			Assert.True(File.Exists(Root + "Lib/Notes/Sample/pic.png"));
			Assert.Equal("attached", File.ReadAllText(Root + "Lib/Notes/Sample/doc.txt"));
			Assert.Contains("href=\"Sample/doc.txt\"", File.ReadAllText(article.Path));
		}

		[Fact]
		public void AnEmptyTitleIsRefusedAsEmpty()
		{
			MainForm form = Start();
			Select(Field<TreeView>(form, "_navigatorTreeView"), "Notes");
			// A title of one space counts as empty.
			Field<TextBox>(form, "_titleTextBox").Text = " ";
			string message = null;
			// The driver finds the message box form by its type name and reads its private
			// msgbox_text. It then closes the box so PerformClick returns, and any failure in the
			// action surfaces when the using block ends.
			using (new DialogDriver<Form>(box => message = Field<string>(box, "msgbox_text"), "MessageBoxForm"))
			{
				Field<Button>(form, "_saveButton").PerformClick();
			}
			Assert.Equal(NetNotesConfigurationSettings.ResourceManager.GetString("Message.EmptyArticleName"), message);
		}

		[Fact]
		public void ListsTheLinksThatCanBeKeptAndShowsOrHidesTheList()
		{
			MainForm form = Start();
			ListView links = Field<ListView>(form, "_linkListView");
			// Of the four anchors on the page, only doc.txt is listed.
			Assert.Equal(1, links.Items.Count);
			Assert.Equal("The document", links.Items[0].Text);
			Panel panel = Field<Panel>(form, "_attachmentPanel");
			// The panel starts visible, since ShowAttachmentsListIndicator is "Y", and
			// SelectAttachmentsCommand hides it.
			Assert.True(panel.Visible);
			Run(form, "SelectAttachmentsCommand");
			Assert.False(panel.Visible);
		}

		[Fact]
		public void CreatesANewLibraryFromItsDialog()
		{
			MainForm form = Start();
			// The driver fills in and submits the dialog while it is modal; Run returns once the
			// dialog has closed.
			using (new DialogDriver<NewLibraryDialog>(dialog =>
			{
				Field<TextBox>(dialog, "_libraryRootDirTextBox").Text = Root;
				Field<TextBox>(dialog, "_libraryNameTextBox").Text = "Made";
				Field<Button>(dialog, "_createButton").PerformClick();
			}))
			{
				Run(form, "NewLibraryCommand");
			}
			// The new library is made under Root with the typed name, holding NetNotes.sxml and a
			// Recycle Bin folder, and it becomes the current library.
			Assert.Equal(Root + "Made", form.CurrentLibraryNode.Path);
			Assert.True(File.Exists(Root + "Made/NetNotes.sxml"));
			Assert.True(Directory.Exists(Root + "Made/Recycle Bin"));
		}

		[Fact]
		public void OpensALibraryFromItsDialog()
		{
			// Made before Start so it exists on disk, while the form still opens Lib first.
			string other = MakeLibrary("Other");
			MainForm form = Start();
			using (new DialogDriver<OpenLibraryDialog>(dialog =>
			{
				Field<TextBox>(dialog, "_libraryPathTextBox").Text = other;
				Field<Button>(dialog, "_openButton").PerformClick();
			}))
			{
				Run(form, "OpenLibraryCommand");
			}
			Assert.Equal(other, form.CurrentLibraryNode.Path);
			// Opening a library also records it as the latest opened one.
			Assert.Equal(other, NetNotesConfigurationSettings.LatestOpenedLibrary);
		}

		[Fact]
		public void MakesRenamesAndDeletesAFolder()
		{
			MainForm form = Start();
			TreeView tree = Field<TreeView>(form, "_navigatorTreeView");
			tree.SelectedNode = tree.Nodes[0];
			tree.Focus();
			Run(form, "NewFolderCommand");
			// The new folder is expected to become the selected node, with its folder already on
			// disk.
			NavigatorTreeNode folder = (NavigatorTreeNode)tree.SelectedNode;
			Assert.True(Directory.Exists(folder.Path));

			// The private AfterLabelEdit handler is called by reflection, as if the user had typed
			// "Renamed". The folder on disk is expected to be renamed.
			typeof(MainForm).GetMethod("_navigatorTreeView_AfterLabelEdit", BindingFlags.NonPublic | BindingFlags.Instance)
				.Invoke(form, new object[] { tree, new NodeLabelEditEventArgs(folder, "Renamed") });
			Assert.True(Directory.Exists(Root + "Lib/Renamed"));

			tree.SelectedNode = folder;
			tree.Focus();
			// The confirmation box is answered Yes by setting DialogResult, which also closes it.
			using (new DialogDriver<Form>(box => box.DialogResult = DialogResult.Yes, "MessageBoxForm"))
			{
				Run(form, "DeleteContentsCommand");
			}
			Assert.False(Directory.Exists(Root + "Lib/Renamed"));
			// Deleting moves the folder into the library's Recycle Bin rather than removing it.
			Assert.True(Directory.Exists(Root + "Lib/Recycle Bin/Renamed"));
		}

		[Fact]
		public void ExpandsAndCollapsesAFolder()
		{
			MainForm form = Start();
			TreeView tree = Field<TreeView>(form, "_navigatorTreeView");
			tree.SelectedNode = tree.Nodes[0];
			tree.Focus();
			Run(form, "CollapseFolderCommand");
			Assert.False(tree.Nodes[0].IsExpanded);
			Run(form, "ExpandFolderCommand");
			Assert.True(tree.Nodes[0].IsExpanded);
		}

		[Fact]
		public void CutUndoRedoCopyAndPasteInTheEditor()
		{
			MainForm form = Start();
			ArticleEditor editor = Field<ArticleEditor>(form, "_articleEditor");
			editor.Focus();
			// The trailing space is part of the selection, so after the cut the text reads "about
			// pages".
			Assert.True(editor.Find("importing ", false, false, false));
			Run(form, "CutCommand");
			Assert.DoesNotContain("importing", EditorHtml(form));
			Run(form, "UndoCommand");
			Assert.Contains("about importing pages", EditorHtml(form));
			Run(form, "RedoCommand");
			Assert.Contains("about pages", EditorHtml(form));
			// The cut text is still on the clipboard, so pasting it at the caret brings back the
			// whole sentence.
			Run(form, "PasteCommand");
			Assert.Contains("about importing pages", EditorHtml(form));
			editor.Find("Sample Page", false, false, true);
			Run(form, "CopyCommand");
			// The clipboard's plain text must equal the selected heading exactly.
			Assert.Equal("Sample Page", Clipboard.GetText());
		}

		[Fact]
		public void AddsTheSelectedTextAsAKeyword()
		{
			MainForm form = Start();
			ArticleEditor editor = Field<ArticleEditor>(form, "_articleEditor");
			editor.Focus();
			editor.Find("importing", false, false, false);
			Run(form, "AddKeywordsCommand");
			editor.Find("pages", false, false, false);
			Run(form, "AddKeywordsCommand");
			// Each added keyword is appended in order, separated by ";".
			Assert.Equal("importing;pages", Field<TextBox>(form, "_keywordsTextBox").Text);
		}
	}
}
