/*
 * Tests library, folder and article commands from the program's start onward. Each test builds
 * libraries under Root with MakeLibrary, records the one to open with OpenAtStart, calls Start,
 * then runs commands as the menus do; dialogs and message boxes are answered through DialogDriver
 * delegates and Answer. Most results are checked on disk. Several tests read a library back
 * through a fresh NavigatorTreeNode, or restart the form, so that saved state is checked rather
 * than the running form's tree.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Calterix.NetNotes;
using Calterix.NetNotes.Components;
using Calterix.NetNotes.Configuration;
using Xunit;

namespace Calterix.Tests
{
	/// <summary>
	/// NetNotes' library, folder and article jobs, each run from the program's start
	/// through its own commands and dialogs, on libraries made for the test.
	/// </summary>
	[Collection("NetNotes registry")]
	public class NetNotesLibraryJobsTests : NetNotesTestBase
	{
		[Fact]
		public void StartOpensTheLatestLibraryAsATrial()
		{
			// With this test's fresh registry key, the start is expected to report a trial
			// license.
			string path = MakeLibrary("Work", "First");
			OpenAtStart(path);
			MainForm form = Start();

			Assert.True(NetNotesConfigurationSettings.LicenseManager.StaticLicense.IsTrial);
			Assert.Equal(path, form.CurrentLibraryNode.Path);
			Assert.NotNull(form.CurrentLibraryNode.GetRecycleBinNode());
		}

		[Fact]
		public void TheTrialReminderComesUpAtStartOnceTheArticleCountReachesItsThreshold()
		{
			OpenAtStart(MakeLibrary("Work"));
			// With this setting and an empty library, the start is expected to show the reminder;
			// pressing its evaluate button lets the start go on.
			NetNotesConfigurationSettings.ShowRemindDlgNum = 69;
			using (DialogDriver<RemindRegistrationDialog> reminder = new DialogDriver<RemindRegistrationDialog>(delegate(RemindRegistrationDialog dialog)
				{
					Call(dialog, "_evaluateButton_Click", dialog, EventArgs.Empty);
				}))
			{
				Start();
				Assert.True(reminder.Shown);
			}
		}

		[Fact]
		public void WhenNoLibraryIsChosenTheStartOpensTheDemoLibrary()
		{
			MainForm form;
			// No answers the start's message box, and the open dialog is closed without a choice,
			// which leaves the start to open MyNotes.
			using (new Answer(DialogResult.No))
			using (DialogDriver<OpenLibraryDialog> open = new DialogDriver<OpenLibraryDialog>(delegate(OpenLibraryDialog dialog) { dialog.Close(); }))
			{
				form = Start();
				Assert.True(open.Shown);
			}
			// The demo library lies under the current directory and holds Welcome/Read me.
			Assert.Equal(Path.Combine(Environment.CurrentDirectory, "MyNotes"), form.CurrentLibraryNode.Path);
			Assert.NotNull(Find(form, "MyNotes/Welcome/Read me"));
		}

		[Fact]
		public void WithNoLibraryTheStartOffersANewOneWhichIsCreatedWithItsRecycleBin()
		{
			MainForm form;
			using (Answer yes = new Answer(DialogResult.Yes))
			using (DialogDriver<NewLibraryDialog> create = new DialogDriver<NewLibraryDialog>(delegate(NewLibraryDialog dialog)
				{
					((TextBox)Field(dialog, "_libraryRootDirTextBox")).Text = Root;
					((TextBox)Field(dialog, "_libraryNameTextBox")).Text = "Fresh";
					Call(dialog, "_createButton_Click", dialog, EventArgs.Empty);
				}))
			{
				form = Start();
				Assert.True(create.Shown);
				// Exactly one message box, the offer of a new library, came up during the start.
				Assert.Single(yes.Texts);
			}

			// Root ends with a separator, so plain concatenation gives the library folder.
			string path = Root + "Fresh";
			Assert.True(File.Exists(Path.Combine(path, "NetNotes.sxml")));
			Assert.Equal(path, form.CurrentLibraryNode.Path);
			Assert.True(Directory.Exists(form.CurrentLibraryNode.GetRecycleBinNode().Path));
			Assert.Equal(path, NetNotesConfigurationSettings.LatestOpenedLibrary);
		}

		/// <summary>
		/// File > New > Library into a root folder that does not exist (Yes: it is made), then over an
		/// existing folder: No keeps it and the dialog open, Yes replaces it.
		/// </summary>
		[Fact]
		public void ANewLibraryMakesItsRootFolderAndReplacesAFolderOnlyWhenAskedTo()
		{
			OpenAtStart(MakeLibrary("Work"));
			MainForm form = Start();
			Directory.CreateDirectory(Root + "Old");
			File.WriteAllText(Root + "Old/keep.txt", "kept");
			// Three rounds. Round 0 names a root that does not exist yet, and Yes has it made.
			// Round 1 names the existing Old folder, and No keeps it with the dialog still open.
			// Round 2 names it again, and Yes replaces it.
			string[] roots = { Root + "More", Root, Root };
			string[] names = { "Fresh", "Old", "Old" };
			DialogResult[] answers = { DialogResult.Yes, DialogResult.No, DialogResult.Yes };
			bool[] open = new bool[3];
			for (int i = 0; i < 3; i++)
			{
				// The delegate reads i while Run executes within the same round, so the loop
				// variable shared by every round still holds that round's value.
				using (new Answer(answers[i]))
				using (new DialogDriver<NewLibraryDialog>(delegate(NewLibraryDialog dialog)
					{
						((TextBox)Field(dialog, "_libraryRootDirTextBox")).Text = roots[i];
						((TextBox)Field(dialog, "_libraryNameTextBox")).Text = names[i];
						Call(dialog, "_createButton_Click", dialog, EventArgs.Empty);
						// Visibility right after the create click tells whether the dialog stayed
						// open.
						open[i] = dialog.Visible;
					}))
				{
					Run("FileNewLibrary");
				}
				// Checked right after round 1, before round 2 replaces Old.
				if (i == 1)
				{
					Assert.True(open[1]);
					Assert.True(File.Exists(Root + "Old/keep.txt"));
				}
			}

			Assert.False(open[0] || open[2]);
			Assert.True(File.Exists(Root + "More/Fresh/NetNotes.sxml"));
			Assert.False(File.Exists(Root + "Old/keep.txt"));
			Assert.True(File.Exists(Root + "Old/NetNotes.sxml"));
			// The library created last becomes the current one.
			Assert.Equal(Root + "Old", form.CurrentLibraryNode.Path);
		}

		[Fact]
		public void OpenLibraryDialogAndTheRecentMenuOpenLibraries()
		{
			string first = MakeLibrary("First");
			string second = MakeLibrary("Second");
			OpenAtStart(first);
			MainForm form = Start();
			// The dialog is not shown; its open handler is called directly, with the main form as
			// Owner.
			using (OpenLibraryDialog dialog = new OpenLibraryDialog())
			{
				dialog.Owner = form;
				((TextBox)Field(dialog, "_libraryPathTextBox")).Text = second;
				Assert.True(((Calterix.Framework.WinForms.RegularExpressionValidator)Field(dialog, "_libraryPathRegularExpressionValidator")).IsValid);
				Call(dialog, "_openButton_Click", dialog, EventArgs.Empty);
			}
			Assert.Equal(2, form.NavigatorTreeView.Nodes.Count);
			Assert.Equal(second, NetNotesConfigurationSettings.LatestOpenedLibrary);

			// Closing leaves one library; its recent menu item opens it again.
			Run("FileCloseLibrary");
			Assert.Equal(1, form.NavigatorTreeView.Nodes.Count);
			MenuItem reopen = null;
			// Picks the recent-menu item whose text is the second library's path; if none matches,
			// reopen stays null and PerformClick throws.
			foreach (MenuItem item in ((MenuItem)Field(form, "_recentLibrariesMainMenuItem")).MenuItems)
			{
				if (item.Text == second)
				{
					reopen = item;
				}
			}
			reopen.PerformClick();
			Assert.Equal(2, form.NavigatorTreeView.Nodes.Count);
			Assert.Equal(second, form.CurrentLibraryNode.Path);
		}

		[Fact]
		public void NewFolderAndNewArticleAreWrittenUnderTheSelectedNode()
		{
			string path = MakeLibrary("Work");
			OpenAtStart(path);
			MainForm form = Start();
			Select(form, Find(form, "Work/Notes"));

			Run("FileNewFolder");
			Assert.True(File.Exists(Path.Combine(path, "Notes/New Folder/NetNotes.sxml")));

			// Notes is selected again so the article goes under it, whatever the folder command
			// left selected.
			Select(form, Find(form, "Work/Notes"));
			Run("NewArticle");
			Assert.True(File.Exists(Path.Combine(path, "Notes/New Page.htm")));
			Assert.Equal("New Page", form.CurrentSelectedNode.Text);
			// Its name is open to be typed.
			Assert.True(form.CurrentSelectedNode.IsEditing);
			Assert.True(form.ArticleEditor.IsEditMode);
			// A tree read fresh from the library path proves the article was saved to disk, not
			// only added to the form's tree.
			NavigatorTreeNode reopened = new NavigatorTreeNode(path).FindNodeByName("Notes", false);
			reopened.LoadChildNodes(false, false, true, false);
			Assert.NotNull(reopened.FindNodeByName("New Page", false));
		}

		[Fact]
		public void AnEditedArticleIsSavedAndShownAfterARestart()
		{
			string path = MakeLibrary("Work", "Diary");
			OpenAtStart(path);
			MainForm form = Start();
			Select(form, Find(form, "Work/Notes/Diary"));
			Assert.Contains("Text of Diary", ((Calterix.Framework.Html.IHTMLElement)form.ArticleEditor.HtmlDocument2.GetBody()).innerText);

			Run("ViewEditMode");
			// Replace returns true only when the text was found and changed.
			Assert.True(form.ArticleEditor.Replace("Text", "Changed text", false, false, false));
			Run("EditSelectAll");
			Run("FormatBold");
			Run("FileSave");

			string saved = File.ReadAllText(Path.Combine(path, "Notes/Diary.htm"));
			// Bold may be written as b or strong, so both tags are stripped before the text is
			// matched.
			Assert.Contains("Changed text of Diary", saved.Replace("<b>", "").Replace("</b>", "").Replace("<strong>", "").Replace("</strong>", ""));
			Assert.True(saved.Contains("<b>") || saved.Contains("<strong>") || saved.Contains("bold"));

			// If a save prompt came up, No would answer it; the empty Texts shows that none did.
			using (Answer no = new Answer(DialogResult.No))
			{
				form.Close();
				// Saved: nothing is left to ask about.
				Assert.Empty(no.Texts);
			}
			MainForm again = Start();
			Select(again, Find(again, "Work/Notes/Diary"));
			Assert.Contains("Changed text", ((Calterix.Framework.Html.IHTMLElement)again.ArticleEditor.HtmlDocument2.GetBody()).innerText);
		}

		[Fact]
		public void RenamingALibraryFolderAndArticleRenamesThemOnDisk()
		{
			string path = MakeLibrary("Work", "Diary");
			OpenAtStart(path);
			MainForm form = Start();

			// Renamed from the inside out: the article, then its folder, then the library itself,
			// so each path below includes the earlier names.
			Rename(form, Find(form, "Work/Notes/Diary"), "Journal");
			Assert.True(File.Exists(Path.Combine(path, "Notes/Journal.htm")));
			Rename(form, Find(form, "Work/Notes"), "Papers");
			Assert.True(File.Exists(Path.Combine(path, "Papers/Journal.htm")));
			Rename(form, form.CurrentLibraryNode, "Office");
			Assert.True(File.Exists(Root + "Office/Papers/Journal.htm"));
			// The library folder moves from Work to Office under Root, so the old path is gone.
			Assert.False(Directory.Exists(path));
		}

		private static void Rename(MainForm form, NavigatorTreeNode node, string name)
		{
			Select(form, node);
			// Calls the tree's label-edit handler as if the user had finished typing the new name.
			Call(form, "_trvNavigator_AfterLabelEdit", form.NavigatorTreeView, new NodeLabelEditEventArgs(node, name));
			Application.DoEvents();
		}

		[Fact]
		public void DraggingAnArticleOntoAFolderMovesIt()
		{
			string path = MakeLibrary("Work", "Diary", "Memo");
			OpenAtStart(path);
			MainForm form = Start();
			Select(form, Find(form, "Work/Notes"));
			Run("FileNewFolder");
			NavigatorTreeNode target = Find(form, "Work/Notes/New Folder");
			NavigatorTreeNode article = Find(form, "Work/Notes/Diary");
			// Expanding every node gives the targets real Bounds, from which the drop points are
			// taken.
			form.NavigatorTreeView.ExpandAll();
			Application.DoEvents();

			// Sets the form's private _mouseButton as a left-button drag would leave it.
			typeof(MainForm).GetField("_mouseButton", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(form, MouseButtons.Left);
			Action<NavigatorTreeNode> dropOn = delegate(NavigatorTreeNode to)
			{
				Rectangle bounds = to.Bounds;
				// A point 2 pixels in from the node's left edge at half its height, given in
				// screen coordinates as DragEventArgs carries them.
				Point screen = form.NavigatorTreeView.PointToScreen(new Point(bounds.Left + 2, bounds.Top + bounds.Height / 2));
				// The dragged node is keyed by the NavigatorTreeNode type's full name.
				DataObject data = new DataObject(typeof(NavigatorTreeNode).FullName, article);
				Call(form, "_trvNavigator_DragDrop", form.NavigatorTreeView, new DragEventArgs(data, 0, screen.X, screen.Y, DragDropEffects.Move, DragDropEffects.Move));
			};

			// A drop onto an article moves nothing and keeps the open article's edits.
			Select(form, article);
			Run("ViewEditMode");
			Assert.True(form.ArticleEditor.Replace("Text", "Changed text", false, false, false));
			dropOn(Find(form, "Work/Notes/Memo"));
			Assert.True(form.ArticleEditor.IsDirty);

			// Dropped on a folder, the article's file moves into that folder.
			dropOn(target);
			Assert.True(File.Exists(Path.Combine(path, "Notes/New Folder/Diary.htm")));
			Assert.False(File.Exists(Path.Combine(path, "Notes/Diary.htm")));
		}

		[Fact]
		public void DeleteMovesToTheRecycleBinDeleteThereRemovesAndEmptyClearsTheBin()
		{
			string path = MakeLibrary("Work", "One", "Two");
			OpenAtStart(path);
			MainForm form = Start();
			string bin = form.CurrentLibraryNode.GetRecycleBinNode().Path;

			// Yes confirms every delete and empty prompt in this block.
			using (new Answer(DialogResult.Yes))
			{
				Select(form, Find(form, "Work/Notes/One"));
				Run("ContentDelete");
				Assert.True(File.Exists(Path.Combine(bin, "One.htm")));
				Assert.False(File.Exists(Path.Combine(path, "Notes/One.htm")));

				Select(form, Find(form, "Work/Recycle Bin/One"));
				// Deleting an item that is already in the recycle bin removes its file outright.
				Run("ContentDelete");
				Assert.False(File.Exists(Path.Combine(bin, "One.htm")));

				Select(form, Find(form, "Work/Notes/Two"));
				Run("ContentDelete");
				Assert.True(File.Exists(Path.Combine(bin, "Two.htm")));
				Select(form, form.CurrentLibraryNode.GetRecycleBinNode());
				Run("EmptyRecycleBin");
			}
			Assert.False(File.Exists(Path.Combine(bin, "Two.htm")));
			// Read fresh from disk, the emptied bin has no child nodes.
			NavigatorTreeNode emptied = new NavigatorTreeNode(path).GetRecycleBinNode();
			emptied.LoadChildNodes(false, false, false, false);
			Assert.Equal(0, emptied.Nodes.Count);
		}

		[Fact]
		public void ExpandCollapseAndRefreshFollowTheDisk()
		{
			string path = MakeLibrary("Work", "One");
			OpenAtStart(path);
			MainForm form = Start();
			NavigatorTreeNode notes = Find(form, "Work/Notes");
			Select(form, notes);

			Run("ContentCollapse");
			Assert.False(notes.IsExpanded);
			Run("ContentExpand");
			Assert.True(notes.IsExpanded);

			// An article written by another program appears on refresh.
			NavigatorTreeNode other = new NavigatorTreeNode(path).FindNodeByName("Notes", false);
			other.LoadChildNodes(false, false, true, false);
			// The article is added through a separate tree read from disk, so the running form
			// learns of it only when it refreshes.
			NavigatorTreeNode added = new NavigatorTreeNode(Guid.NewGuid().ToString(), NavigatorTreeNodeType.Article, "Outside");
			other.AddNode(added, false, false);
			File.WriteAllText(added.Path, "<html><body>x</body></html>", Encoding.Unicode);
			// Saving the folder records the new article, so the refresh can find it.
			other.Save();
			Select(form, Find(form, "Work/Notes"));
			Run("ContentRefresh");
			Assert.NotNull(Find(form, "Work/Notes/Outside"));
		}

		[Fact]
		public void PropertiesSaveTheRatingKeywordsAndComments()
		{
			string path = MakeLibrary("Work", "Diary");
			OpenAtStart(path);
			MainForm form = Start();
			Select(form, Find(form, "Work/Notes/Diary"));

			// Run("Property") shows the dialog modally and does not return until it closes; this
			// timer, ticking every 50 ms inside that modal loop, fills the dialog once it is
			// visible and presses OK.
			Timer fill = new Timer();
			fill.Interval = 50;
			fill.Tick += delegate
			{
				foreach (Form open in Application.OpenForms)
				{
					if (open is PropertyDialog && open.Visible)
					{
						// Stopped first so the dialog is filled only once.
						fill.Stop();
						((TextBox)Field(open, "_keywordsTextBox")).Text = "plans;ideas";
						((TextBox)Field(open, "_commentsTextBox")).Text = "for Monday";
						((TextBox)Field(open, "_ratingTextBox")).Text = "4";
						Call(open, "_btnOK_Click", open, EventArgs.Empty);
						return;
					}
				}
			};
			fill.Start();
			Run("Property");
			fill.Dispose();

			NavigatorTreeNode saved = new NavigatorTreeNode(path).FindNodeByName("Notes", false);
			saved.LoadChildNodes(false, false, true, false);
			NavigatorTreeNode diary = saved.FindNodeByName("Diary", false);
			Assert.Equal("plans;ideas", diary.Keywords);
			Assert.Equal("for Monday", diary.Comments);
			// The rating typed as text "4" is read back as the number 4.
			Assert.Equal(4, diary.Rating);
		}

		[Fact]
		public void PastTheTrialLimitNoArticleIsAddedAndRegistrationIsOffered()
		{
			// As many articles as the license's ThresholdValue2, named "Note 0" onward.
			string[] names = new string[(int)NetNotesConfigurationSettings.LicenseManager.StaticLicense.ThresholdValue2];
			for (int i = 0; i < names.Length; i++)
			{
				names[i] = "Note " + i;
			}
			string path = MakeLibrary("Full", names);
			OpenAtStart(path);
			MainForm form = Start();
			Select(form, Find(form, "Full/Notes"));

			using (Answer no = new Answer(DialogResult.No))
			{
				Run("NewArticle");
				// One message box came up and was answered No, and no article was written.
				Assert.Single(no.Texts);
			}
			Assert.False(File.Exists(Path.Combine(path, "Notes/New Page.htm")));
		}

		[Theory]
		[InlineData(null)]
		[InlineData("Gamma/Notes")]
		public void ClosingTheBottomLibraryGoesOnInTheOneAboveIt(string selected)
		{
			string alpha = MakeLibrary("Alpha");
			string gamma = MakeLibrary("Gamma");
			OpenAtStart(alpha);
			MainForm form = Start();
			using (new DialogDriver<OpenLibraryDialog>(delegate(OpenLibraryDialog dialog)
				{
					((TextBox)Field(dialog, "_libraryPathTextBox")).Text = gamma;
					Call(dialog, "_openButton_Click", dialog, EventArgs.Empty);
				}))
			{
				// Opens Gamma beside Alpha through the open-library dialog.
				Run("FileOpenLibrary");
			}
			// The library itself, or a folder in it.
			Select(form, selected == null ? form.CurrentLibraryNode : Find(form, selected));

			Run("FileCloseLibrary");
			// If no node is selected, ?. yields null and the comparison fails.
			Assert.Equal(alpha, ((NavigatorTreeNode)form.NavigatorTreeView.SelectedNode)?.Path);
			Assert.Equal(alpha, form.CurrentLibraryNode.Path);
			// After the close, the look-in box holds a single library.
			Assert.Single(((Calterix.Framework.WinForms.TreeComboBox)Field(form, "_lookInTreeComboBox")).TreeDropDown.Nodes);
			Run("FileNewFolder");
			// The new folder lands at Alpha's root, the library now selected, and nowhere in
			// Gamma.
			Assert.True(File.Exists(Path.Combine(alpha, "New Folder/NetNotes.sxml")));
			Assert.False(Directory.Exists(Path.Combine(gamma, "New Folder")) || Directory.Exists(Path.Combine(gamma, "Notes/New Folder")));
		}
	}
}
