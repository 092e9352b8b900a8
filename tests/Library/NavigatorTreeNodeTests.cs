/*
 * Round-trips a library through its files on disk. Each test builds a library with a recycle bin,
 * a folder "Work" and an article "Note" with one attached file in its own temporary directory. It
 * then moves, deletes or checks nodes through the node's own methods. The result is judged from a
 * fresh node read from that directory, not from the tree kept in memory, so only what was saved
 * counts.
 */
using System;
using System.IO;
using System.Text;
using Calterix.NetNotes.Components;
using Xunit;

namespace Calterix.Tests
{
	/// <summary>
	/// The NetNotes library on disk (NetNotes.Components' NavigatorTreeNode): each test makes its own library in a
	/// temporary directory, works on it the way NetNotes' MainForm does and reopens it from disk.
	/// </summary>
	[Collection("NetNotes registry")]
	public class NavigatorTreeNodeTests : IDisposable
	{
		/// <summary>
		/// A fresh directory per test instance, ending in a separator so that names such as "Lib"
		/// can be appended directly. Dispose deletes it with everything written below it.
		/// </summary>
		private readonly string _root = Path.Combine(Path.GetTempPath(), "lib-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;

		public NavigatorTreeNodeTests()
		{
			Directory.CreateDirectory(_root);
		}

		public void Dispose()
		{
			Directory.Delete(_root, true);
		}

		/// <summary>
		/// Gives every node a new Guid as its id; several tests look nodes up by that id after a
		/// rename.
		/// </summary>
		private static NavigatorTreeNode NewNode(NavigatorTreeNodeType type, string name)
		{
			return new NavigatorTreeNode(Guid.NewGuid().ToString(), type, name);
		}

		/// <summary>
		/// A library with its recycle bin, a folder "Work" and in it an article "Note" with one
		/// attached file, made as MainForm's CreateLibrary, new folder and new article do.
		/// </summary>
		private NavigatorTreeNode MakeLibrary()
		{
			NavigatorTreeNode library = NewNode(NavigatorTreeNodeType.Library, "Lib");
			NavigatorTreeNode bin = NewNode(NavigatorTreeNodeType.RecycleBin, "Recycle Bin");
			// The root path is set only after the bin is added but before the first Save. That
			// Save writes the library under _root, where Reopen later finds it as _root + "Lib".
			library.AddNode(bin, false, false);
			library.LibraryRootPath = _root;
			library.Save();
			bin.Save();

			NavigatorTreeNode folder = NewNode(NavigatorTreeNodeType.Folder, "Work");
			library.AddNode(folder, false, false);
			folder.Save();
			// Sort runs before the second Save of the library, so the order saved to disk includes
			// the new folder "Work".
			library.Sort();
			library.Save();

			NavigatorTreeNode article = NewNode(NavigatorTreeNodeType.Article, "Note");
			folder.AddNode(article, false, false);
			// The HTML is written as UTF-16. The image link "Note/a.txt" is relative to the
			// folder, and the recycle-bin test expects it to be rewritten when the article is
			// renamed.
			File.WriteAllText(article.Path, "<html><body>Project <b>alpha</b> notes <img src=\"Note/a.txt\"></body></html>", Encoding.Unicode);
			Directory.CreateDirectory(article.AttachmentPath);
			File.WriteAllText(article.AttachmentPath + Path.DirectorySeparatorChar + "a.txt", "attached");
			// Only the record is added here; the attached file itself was written just above into
			// the article's attachment directory.
			article.Attachments.Add(new Attachment("a.txt", "Note/a.txt", AttachmentType.File));
			article.Keywords = "plan;alpha";
			article.Rating = 4;
			// Only the folder is saved after the keywords, rating and attachment are set. That
			// Save is what puts the article's details on disk, and the first test reads them back
			// from it.
			folder.Save();
			return library;
		}

		private NavigatorTreeNode Reopen()
		{
			// A second node built from the library's directory alone, so every assertion on it
			// sees only what reached the disk.
			return new NavigatorTreeNode(_root + "Lib");
		}

		private static NavigatorTreeNode Child(NavigatorTreeNode node, string name)
		{
			// Children are read from disk before the lookup by name. When no child has that name
			// the result is null, which the move tests rely on for the old folder.
			node.LoadChildNodes(false, false, true, false);
			return node.FindNodeByName(name, false);
		}

		[Fact]
		public void LibraryFolderAndArticleAreSavedAndReadBackFromDisk()
		{
			NavigatorTreeNode made = MakeLibrary();

			NavigatorTreeNode library = Reopen();
			Assert.True(library.IsLibrary);
			Assert.Equal(made.Guid, library.Guid);
			// "4.1" is the version a newly saved library carries; the upgrade test expects the
			// same value after converting an older library.
			Assert.Equal("4.1", library.LibraryVersion);
			Assert.NotNull(library.GetRecycleBinNode());
			NavigatorTreeNode article = Child(Child(library, "Work"), "Note");
			Assert.True(article.IsArticle);
			// The folder is a subdirectory named after its text and the article is a .htm file
			// inside it. For example, _root + "Lib/Work/Note.htm", with the relative path starting
			// at "Lib".
			Assert.Equal(_root + "Lib" + Path.DirectorySeparatorChar + "Work" + Path.DirectorySeparatorChar + "Note.htm", article.Path);
			Assert.Equal("Lib" + Path.DirectorySeparatorChar + "Work" + Path.DirectorySeparatorChar + "Note.htm", article.RelativePath);
			Assert.Equal("plan;alpha", article.Keywords);
			Assert.Equal(4, article.Rating);
			// A file attachment is written and read back (Attachment used to refuse "File").
			Assert.Equal(AttachmentType.File, article.Attachments[0].AttachmentType);
			// The article sits one level down in "Work" and is still counted. Only one folder is
			// counted although the library also holds the recycle bin.
			Assert.Equal(1, library.CountArticleNode(true));
			Assert.Equal(1, library.CountFolderNode(false));
		}

		[Fact]
		public void MovedArticleTakesItsFileAndAttachmentsAlong()
		{
			NavigatorTreeNode library = MakeLibrary();
			NavigatorTreeNode target = NewNode(NavigatorTreeNodeType.Folder, "Archive");
			library.AddNode(target, false, false);
			target.Save();
			library.Save();
			NavigatorTreeNode article = Child(Child(library, "Work"), "Note");
			// The path is kept before the move so the old file can be checked afterwards.
			string oldPath = article.Path;

			NavigatorTreeNode.MoveNode(article, target, false);

			Assert.False(File.Exists(oldPath));
			// The moved article is found under "Archive" in a freshly read library and keeps its
			// Guid. Both its .htm file and its attachment must exist at the new place.
			NavigatorTreeNode moved = Child(Child(Reopen(), "Archive"), "Note");
			Assert.Equal(article.Guid, moved.Guid);
			Assert.True(File.Exists(moved.Path));
			Assert.True(File.Exists(moved.AttachmentPath + Path.DirectorySeparatorChar + "a.txt"));
			// Read again from disk: the old folder must no longer list the article.
			Assert.Null(Child(Child(Reopen(), "Work"), "Note"));
		}

		[Fact]
		public void DeletedNodesGoToTheRecycleBinUnderFreeNamesAndEmptyingRemovesThem()
		{
			NavigatorTreeNode library = MakeLibrary();
			NavigatorTreeNode bin = library.GetRecycleBinNode();
			NavigatorTreeNode folder = Child(library, "Work");
			NavigatorTreeNode article = Child(folder, "Note");
			string articleGuid = article.Guid;
			// A second article named "Note" is placed in the bin and saved first, so the name is
			// already taken when the real one arrives.
			NavigatorTreeNode first = NewNode(NavigatorTreeNodeType.Article, "Note");
			bin.AddNode(first, false, false);
			File.WriteAllText(first.Path, "<html></html>");
			bin.Save();

			// Deleting moves the article into the bin, where "Note" is taken: it becomes "Note (2)",
			// and its attachment folder and links follow the new name.
			NavigatorTreeNode.MoveNode(article, bin, false);

			NavigatorTreeNode reopenedBin = Reopen().GetRecycleBinNode();
			reopenedBin.LoadChildNodes(false, false, true, false);
			// Two articles: the one put there first and the one moved in.
			Assert.Equal(2, reopenedBin.CountArticleNode(false));
			// Looked up by Guid because the move renamed it.
			NavigatorTreeNode moved = reopenedBin.FindNodeByGuid(articleGuid, false);
			Assert.True(moved.IsInRecycleBin);
			Assert.Equal("Note (2)", moved.Text);
			// The attachment link follows the new name: "Note/a.txt" becomes "Note (2)/a.txt". The
			// same rewrite is checked inside the HTML below.
			Assert.Equal("Note (2)/a.txt", moved.Attachments[0].Uri);
			Assert.True(File.Exists(moved.AttachmentPath + Path.DirectorySeparatorChar + "a.txt"));
			Assert.Contains("src=\"Note (2)/a.txt\"", File.ReadAllText(moved.Path));
			Assert.Null(Child(Child(Reopen(), "Work"), "Note"));

			// Emptying works on the in-memory bin and the library is saved afterwards. The bin's
			// directory must then hold no .htm files and no subdirectories, and a reread bin has
			// no children.
			bin.RemoveAllChidren();
			library.Save();

			Assert.Empty(Directory.GetFiles(bin.Path, "*.htm"));
			Assert.Empty(Directory.GetDirectories(bin.Path));
			reopenedBin = Reopen().GetRecycleBinNode();
			reopenedBin.LoadChildNodes(false, false, true, false);
			Assert.Empty(reopenedBin.Nodes);
		}

		[Fact]
		public void OnlyADirectoryWithALibraryFileIsALibrary()
		{
			// Passes without an exception for a real library. It throws NavigatorTreeNodeException
			// for a plain directory, and still throws when a library file with the unknown version
			// "9.9" is present.
			NavigatorTreeNode.VerifyLibraryNode(MakeLibrary().Path);
			Assert.Throws<NavigatorTreeNodeException>(() => NavigatorTreeNode.VerifyLibraryNode(_root));
			File.WriteAllText(_root + "NetNotes.sxml", "<netnotes version=\"9.9\"/>");
			Assert.Throws<NavigatorTreeNodeException>(() => NavigatorTreeNode.VerifyLibraryNode(_root));
		}
	}
}
