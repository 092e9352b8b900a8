/*
 * Runs the library tools through the main window: saving a folder as a new library, backing up to
 * a zip, merging whole libraries or dragged folders, archiving from the merge dialog, and
 * upgrading an older library at start. Backups and upgrades run on worker threads, so the dialogs
 * wait for those threads while pumping window messages. Results are checked on disk in the copied
 * files, the zip entries and a reread library.
 */
using System;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Calterix.NetNotes;
using Calterix.NetNotes.Components;
using Calterix.NetNotes.Configuration;
using Xunit;

namespace Calterix.Tests
{
	/// <summary>
	/// NetNotes' library tools: save as a new library, back up to zip, merge (all and
	/// by drag and drop), archive from the merge dialog, upgrade an older library when opened.
	/// </summary>
	[Collection("NetNotes registry")]
	public class NetNotesLibraryToolsTests : NetNotesTestBase
	{
		/// <summary>
		/// The thread is read from the dialog's private field; null means none was started.
		/// Messages are pumped while it runs so its calls back to the window can proceed, and once
		/// more afterwards for the last ones posted.
		/// </summary>
		private static void WaitFor(object dialog, string threadField)
		{
			Thread thread = (Thread)Field(dialog, threadField);
			while (thread != null && thread.IsAlive)
			{
				Application.DoEvents();
				Thread.Sleep(10);
			}
			Application.DoEvents();
		}

		/// <summary>
		/// Returns a driver that, when the backup dialog appears, enters the target folder, starts
		/// the backup and waits for its thread.
		/// </summary>
		private static DialogDriver<BackupLibraryDialog> BackUpTo(string folder)
		{
			return new DialogDriver<BackupLibraryDialog>(delegate(BackupLibraryDialog dialog)
			{
				((TextBox)Field(dialog, "_pathTextBox")).Text = folder;
				Call(dialog, "_backupButton_Click", dialog, EventArgs.Empty);
				WaitFor(dialog, "_backupThread");
			});
		}

		[Fact]
		public void AFolderIsSavedAsANewLibraryAndOpened()
		{
			OpenAtStart(MakeLibrary("Work", "Beta"));
			MainForm form = Start();
			Select(form, Find(form, "Work/Notes"));
			using (new Answer(DialogResult.Yes))
			using (new DialogDriver<SaveAsLibraryDialog>(delegate(SaveAsLibraryDialog dialog)
			{
				((TextBox)Field(dialog, "_libraryRootDirTextBox")).Text = Root + "Copies";
				Call(dialog, "_saveButton_Click", dialog, EventArgs.Empty);
			}))
			{
				// The target directory exists before the command runs.
				Directory.CreateDirectory(Root + "Copies");
				Run("FileSaveAsLibrary");
			}
			// The new library is named after the folder "Notes" and is opened in the window in
			// place of "Work".
			string copy = Path.Combine(Root + "Copies", "Notes");
			Assert.Contains("Text of Beta", File.ReadAllText(Path.Combine(copy, "Beta.htm")));
			Assert.Equal(copy, form.CurrentLibraryNode.Path);
			Assert.Equal(2, form.NavigatorTreeView.Nodes.Count);
		}

		[Fact]
		public void ALibraryIsBackedUpToAZip()
		{
			OpenAtStart(MakeLibrary("Work", "Beta"));
			Start();
			using (new Answer(DialogResult.OK))
			using (BackUpTo(Root))
			{
				Run("BackupLibrary");
			}
			// The zip is named after the library, and its entries start with the library's name.
			using (ZipArchive zip = ZipFile.OpenRead(Root + "Work.zip"))
			{
				Assert.Contains("Work/Notes/Beta.htm", zip.Entries.Select(entry => entry.FullName));
			}
		}

		/// <summary>
		/// The last-visited folder is set first, and the browser window that comes up is closed
		/// with OK at once. So the library chosen is that folder.
		/// </summary>
		private static void Pick(MergeLibrariesDialog dialog, string button, string library)
		{
			NetNotesConfigurationSettings.LastVisitedFolder = library;
			using (new DialogDriver<Form>(delegate(Form browser) { browser.DialogResult = DialogResult.OK; }, "DialogForm"))
			{
				Call(dialog, button, dialog, EventArgs.Empty);
			}
		}

		[Fact]
		public void MergeCopiesAllOfOneLibraryIntoAnotherOrWhatIsDragged()
		{
			string from = MakeLibrary("From", "One", "Two");
			string to = MakeLibrary("To");
			OpenAtStart(to);
			Start();
			using (new Answer(DialogResult.Yes))
			using (new DialogDriver<MergeLibrariesDialog>(delegate(MergeLibrariesDialog dialog)
			{
				Pick(dialog, "_openFromLibraryButton_Click", from);
				Pick(dialog, "_openToLibraryButton_Click", to);

				// Dragged with the left button: the folder is copied onto the target library.
				TreeView target = (TreeView)Field(dialog, "_toLibraryTreeView");
				NavigatorTreeNode notes = ((NavigatorTreeNode)((TreeView)Field(dialog, "_fromLibraryTreeView")).Nodes[0]).FindNodeByName("Notes", false);
				// Expanding the library reads its folders' content: a folder can be expanded in turn.
				notes.Parent.Collapse();
				notes.Parent.Expand();
				Assert.Equal(2, notes.Nodes.Count);
				// The drop handler reads which mouse button started the drag; left means copy.
				typeof(MergeLibrariesDialog).GetField("_mouseButton", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(dialog, MouseButtons.Left);
				Rectangle bounds = target.Nodes[0].Bounds;
				// The drop point is 2 pixels in from the left edge and at the vertical middle of
				// the target library's node. It is turned into screen coordinates because drag
				// events carry screen positions.
				Point screen = target.PointToScreen(new Point(bounds.Left + 2, bounds.Top + bounds.Height / 2));
				DataObject data = new DataObject(typeof(NavigatorTreeNode).FullName, notes);
				Call(dialog, "_toLibraryTreeView_DragDrop", target, new DragEventArgs(data, 0, screen.X, screen.Y, DragDropEffects.Copy, DragDropEffects.Copy));
				// The target library "To" started empty, so the dragged folder's two articles make
				// the count 2.
				Assert.Equal(2, ((NavigatorTreeNode)target.Nodes[0]).CountArticleNode(true));

				Call(dialog, "_mergeButton_Click", dialog, EventArgs.Empty);
			}))
			{
				Run("MergeLibraries");
			}
			NavigatorTreeNode merged = new NavigatorTreeNode(to);
			merged.LoadChildNodes(true, false, true, false);
			// Four articles: two from the drag and two more from merging all of "From". The source
			// library keeps its files.
			Assert.Equal(4, merged.CountArticleNode(true));
			Assert.True(File.Exists(Path.Combine(from, "Notes/One.htm")));
		}

		[Fact]
		public void TheMergeDialogArchivesTheLibraryChosen()
		{
			string from = MakeLibrary("From", "One");
			string to = MakeLibrary("To");
			OpenAtStart(to);
			Start();
			using (new Answer(DialogResult.OK))
			using (new DialogDriver<MergeLibrariesDialog>(delegate(MergeLibrariesDialog dialog)
			{
				Pick(dialog, "_openFromLibraryButton_Click", from);
				Pick(dialog, "_openToLibraryButton_Click", to);
				using (BackUpTo(Root))
				using (new DialogDriver<SelectToBeZippedLibraryDialog>(delegate(SelectToBeZippedLibraryDialog select)
				{
					((RadioButton)Field(select, "_fromLibraryRadioButton")).Checked = true;
					Call(select, "_continueButton_Click", select, EventArgs.Empty);
				}))
				{
					Call(dialog, "_archiveButton_Click", dialog, EventArgs.Empty);
				}
			}))
			{
				Run("MergeLibraries");
			}
			using (ZipArchive zip = ZipFile.OpenRead(Root + "From.zip"))
			{
				Assert.Contains("From/Notes/One.htm", zip.Entries.Select(entry => entry.FullName));
			}
		}

		[Fact]
		public void AnOlderLibraryIsBackedUpAndUpgradedWhenOpened()
		{
			// A library in the older format: a 3.0 "Library.xml" with one top article and a
			// favourites file that names it by guid "A1".
			string library = Root + "Old";
			Directory.CreateDirectory(library);
			File.WriteAllText(Path.Combine(library, "Library.xml"),
				"<netnotes version=\"3.0\" guid=\"L1\"><article><name>Top</name><guid>A1</guid></article></netnotes>");
			File.WriteAllText(Path.Combine(library, "Top.htm"), "<html>top</html>");
			File.WriteAllText(Path.Combine(library, "Favorites.xml"),
				"<netnotes version=\"3.0\"><favorites><article><name>Top</name><guid>A1</guid></article></favorites></netnotes>");
			OpenAtStart(library);
			using (new Answer(DialogResult.OK))
			using (BackUpTo(Root))
			using (new DialogDriver<UpgradeLibraryDialog>(delegate(UpgradeLibraryDialog dialog) { WaitFor(dialog, "_upgradeThread"); }))
			{
				Start();
			}
			// The old library is zipped first, then converted to version 4.1. "Library.xml" is
			// removed, and the favourite "A1" is carried into the new favourites file.
			Assert.True(File.Exists(Root + "Old.zip"));
			Assert.Equal("4.1", new NavigatorTreeNode(library).LibraryVersion);
			Assert.False(File.Exists(Path.Combine(library, "Library.xml")));
			Assert.Contains("A1", File.ReadAllText(Path.Combine(library, "NetNotes.fxml")));
		}
	}
}
