/*
 * Drives the search bar and the navigator's sort through the main window. Each test makes a
 * library whose folder "Notes" holds the articles named, with the text "Text of name". Tests tick
 * the search options and run the search thread to its end, then read the result list or the tree.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Calterix.Framework.WinForms;
using Calterix.NetNotes;
using Calterix.NetNotes.Components;
using Calterix.NetNotes.Configuration;
using Xunit;

namespace Calterix.Tests
{
	/// <summary>
	/// NetNotes' search bar and the navigator's sort, run as the user does from the start.
	/// </summary>
	[Collection("NetNotes registry")]
	public class NetNotesSearchTests : NetNotesTestBase
	{
		private MainForm StartSearch(params string[] articles)
		{
			OpenAtStart(MakeLibrary("Work", articles));
			MainForm form = Start();
			((BarView)Field(form, "_navigatorBarView")).SelectedIndex = 1;
			return form;
		}

		private static ListView Search(MainForm form, string text)
		{
			((TextBox)Field(form, "_lookForTextBox")).Text = text;
			Call(form, "_searchButton_Click", form, EventArgs.Empty);
			Thread thread = (Thread)Field(form, "_searchThread");
			// The search runs on a worker thread: messages are pumped until it ends so the result
			// list is filled in.
			while (thread.IsAlive)
			{
				Application.DoEvents();
				Thread.Sleep(10);
			}
			Application.DoEvents();
			return (ListView)Field(form, "_searchResultsListView");
		}

		/// <summary>
		/// The arguments are compared with the words "content", "title", "case" and "word", so
		/// calls read like the options they set. Keywords and comments are never searched here.
		/// </summary>
		private static void Tick(MainForm form, string content, string title, string matchCase, string wholeWord)
		{
			((CheckBox)Field(form, "_contentCheckBox")).Checked = content == "content";
			((CheckBox)Field(form, "_titleCheckBox")).Checked = title == "title";
			((CheckBox)Field(form, "_keywordsCheckBox")).Checked = false;
			((CheckBox)Field(form, "_commentsCheckBox")).Checked = false;
			((CheckBox)Field(form, "_matchCaseCheckBox")).Checked = matchCase == "case";
			((CheckBox)Field(form, "_wholeWordCheckBox")).Checked = wholeWord == "word";
		}

		[Fact]
		public void SearchFollowsTheScopesAndMatchOptionsTicked()
		{
			MainForm form = StartSearch("Alpha", "Alphabet");
			Tick(form, "content", "", "", "");
			// "of alpha" is found in both "Text of Alpha" and "Text of Alphabet". With whole words
			// only "Alpha" is left. With case matching neither is found, since the text has
			// "Alpha". In titles alone "of" never appears, but "bet" finds "Alphabet".
			Assert.Equal(2, Search(form, "of alpha").Items.Count);
			Tick(form, "content", "", "", "word");
			Assert.Equal("Alpha", Search(form, "of alpha").Items[0].Text);
			Assert.Equal(1, Search(form, "of alpha").Items.Count);
			Tick(form, "content", "", "case", "");
			Assert.Equal(0, Search(form, "of alpha").Items.Count);
			Tick(form, "", "title", "", "");
			Assert.Equal(0, Search(form, "of alpha").Items.Count);
			Assert.Equal("Alphabet", Search(form, "bet").Items[0].Text);
		}

		[Fact]
		public void SearchWithinResultsKeepsOnlyTheMatchingOnes()
		{
			MainForm form = StartSearch("Alpha one", "Alpha two", "Beta");
			Tick(form, "", "title", "", "");
			// The first search finds the two "Alpha" titles; the second, within those results,
			// keeps only "Alpha two".
			Assert.Equal(2, Search(form, "alpha").Items.Count);
			((CheckBox)Field(form, "_searchInResultsCheckBox")).Checked = true;
			ListView results = Search(form, "two");
			Assert.Equal(1, results.Items.Count);
			Assert.Equal("Alpha two", results.Items[0].Text);
		}

		[Fact]
		public void AFoundArticleOpensWithItsHitsHighlighted()
		{
			MainForm form = StartSearch("Alpha", "Beta");
			// The title matches too: the hits in the text are still highlighted.
			Tick(form, "content", "title", "", "");
			ListView results = Search(form, "beta");
			results.Items[0].Selected = true;
			Call(form, "_searchResultsListView_DoubleClick", results, EventArgs.Empty);
			Application.DoEvents();
			Assert.Equal("Beta", form.CurrentSelectedNode.Text);
			// The outer HTML is read through reflection from the editor's document object.
			string html = (string)form.ArticleEditor.HtmlDocument2.GetType().GetProperty("OuterHtml").GetValue(form.ArticleEditor.HtmlDocument2, null);
			// The hit is highlighted by a background style on an element just around "Beta".
			Assert.Matches("background[^>]*>Beta<", html);
		}

		[Fact]
		public void ResultsSortByAColumnAndClear()
		{
			MainForm form = StartSearch("Bravo note", "Alpha note", "Charlie note");
			Tick(form, "", "title", "", "");
			ListView results = Search(form, "note");
			// The list starts in ascending order of the first column: its first click turns it round.
			Call(form, "_searchResultsListView_ColumnClick", results, new ColumnClickEventArgs(0));
			Assert.Equal("Charlie note", results.Items[0].Text);
			Call(form, "_searchResultsListView_ColumnClick", results, new ColumnClickEventArgs(0));
			Assert.Equal("Alpha note", results.Items[0].Text);
			Run("EmptySearchResults");
			Assert.Equal(0, results.Items.Count);
		}

		[Fact]
		public void NavigatorSortsByNameDescending()
		{
			MainForm form = StartSearch("Bravo", "Alpha", "Charlie");
			((BarView)Field(form, "_navigatorBarView")).SelectedIndex = 0;
			Run("ViewSortByNameD");
			NavigatorTreeNode folder = Find(form, "Work/Notes");
			folder.Expand();
			Application.DoEvents();
			// After the descending sort, expanding the folder lists "Charlie" first and "Alpha"
			// third.
			Assert.Equal("Charlie", folder.Nodes[0].Text);
			Assert.Equal("Alpha", folder.Nodes[2].Text);
		}
	}
}
