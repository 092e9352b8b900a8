/*
 * Checks what survives a restart: favourites, the recent-articles menu and the last selected
 * folder. Each test closes the window and starts a new one on the same library.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Calterix.Framework.WinForms;
using Calterix.NetNotes;
using Calterix.NetNotes.Components;
using Xunit;

namespace Calterix.Tests
{
	/// <summary>
	/// NetNotes' favourites, recent articles and the last opened folder, from the start.
	/// </summary>
	[Collection("NetNotes registry")]
	public class NetNotesFavoritesTests : NetNotesTestBase
	{
		[Fact]
		public void AFavouriteIsKeptOpensItsArticleAndIsRemoved()
		{
			string path = MakeLibrary("Work", "Alpha", "Beta");
			OpenAtStart(path);
			MainForm form = Start();
			Select(form, Find(form, "Work/Notes/Beta"));
			Run("AddToFavorites");
			// The favourite is written at once to the library's favourites file, before any
			// restart.
			Assert.Contains("Beta", File.ReadAllText(Path.Combine(path, "NetNotes.fxml")));
			form.Close();

			form = Start();
			TreeView favorites = (TreeView)Field(form, "_favoritesTreeView");
			// "Alpha" is selected first, so opening the favourite must visibly change the
			// selection to "Beta".
			Select(form, Find(form, "Work/Notes/Alpha"));
			((BarView)Field(form, "_navigatorBarView")).SelectedIndex = 2;
			favorites.SelectedNode = favorites.Nodes[0].Nodes[0];
			Application.DoEvents();
			Assert.Equal("Beta", form.CurrentSelectedNode.Text);

			favorites.SelectedNode = favorites.Nodes[0].Nodes[0];
			Run("ContentDelete");
			Assert.Empty(favorites.Nodes[0].Nodes);
			Assert.DoesNotContain("Beta", File.ReadAllText(Path.Combine(path, "NetNotes.fxml")));
		}

		[Fact]
		public void ARecentArticleAndTheLastFolderAreOpenedAfterARestart()
		{
			OpenAtStart(MakeLibrary("Work", "Alpha", "Beta"));
			MainForm form = Start();
			Select(form, Find(form, "Work/Notes/Beta"));
			form.Close();

			form = Start();
			// After the restart the folder that held the last selection, "Notes", is selected, not
			// the article itself.
			Assert.Equal("Notes", form.CurrentSelectedNode.Text);
			MenuItem recent = (MenuItem)Field(form, "_recentArticlesMainMenuItem");
			// The menu shows the article's path relative to the library root, with the platform's
			// directory separator.
			Assert.Equal("Work/Notes/Beta.htm".Replace('/', Path.DirectorySeparatorChar), recent.MenuItems[0].Text);
			recent.MenuItems[0].PerformClick();
			Assert.Equal("Beta", form.CurrentSelectedNode.Text);
		}
	}
}
