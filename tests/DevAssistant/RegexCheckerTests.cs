/*
 * Checks the Regular Expression Checker: one test builds a small library tree in memory, saves it
 * and loads it back; the other starts the tool on its default library, confirms every shipped
 * expression compiles, then uses the first two expressions of the first folder to show that a test
 * matches the whole input while a search reports each match line by line. It ends by showing that
 * Find in the library treats its text literally.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Calterix.DevAssistant;
using Calterix.DevAssistant.Components;
using Xunit;

namespace Calterix.Tests
{
	public class RegexCheckerTests : DevAssistantTestBase
	{
		[Fact]
		public void ALibrarySavedIsReadBackWithItsFoldersExpressionsAndDescriptions()
		{
			// The tree has three levels, Library, Folder and RegularExpression, so the save and
			// load are checked at each level.
			RegexTreeNode library = new RegexTreeNode(RegexTreeNodeType.Library, "Mine");
			library.RegexDescription = "My expressions";
			RegexTreeNode folder = new RegexTreeNode(RegexTreeNodeType.Folder, "Codes");
			folder.RegexDescription = "Postal and product codes";
			RegexTreeNode postal = new RegexTreeNode(RegexTreeNodeType.RegularExpression, "Postal code");
			postal.RegexDefinition = @"^[A-Z]\d[A-Z] ?\d[A-Z]\d$";
			postal.RegexDescription = "Canadian postal code";
			folder.Nodes.Add(postal);
			library.Nodes.Add(folder);

			library.Save(Root + "Mine.regexlib");
			RegexTreeNode loaded = RegexTreeNode.LoadRegexLibrary(Root + "Mine.regexlib");

			// AllChildrenExpressions reaches expressions inside folders; here its only entry is
			// the postal code node.
			RegexTreeNode expression = (RegexTreeNode)loaded.AllChildrenExpressions[0];
			Assert.Equal("My expressions", loaded.RegexDescription);
			Assert.Equal("Codes", loaded.Nodes[0].Text);
			Assert.Equal("Postal and product codes", ((RegexTreeNode)loaded.Nodes[0]).RegexDescription);
			Assert.Equal(postal.RegexDefinition, expression.RegexDefinition);
			Assert.Equal("Canadian postal code", expression.RegexDescription);
		}

		[Fact]
		public void TheCheckerTestsTheWholeInputAndSearchesLineByLine()
		{
			MainForm form = Start("Regular Expression Checker");
			TreeView tree = Get<TreeView>(form, "_regexNavigatorTreeView");
			RegexTreeNode library = (RegexTreeNode)tree.Nodes[0];
			// Every expression of the default library is a valid pattern.
			foreach (RegexTreeNode node in library.AllChildrenExpressions)
			{
				// The Regex constructor throws on an invalid pattern, so the first bad library
				// entry fails the test.
				new Regex(node.RegexDefinition);
			}

			// Depends on the shipped library's order: the first folder's first two entries are
			// e-mail and URL expressions.
			tree.SelectedNode = library.Nodes[0].Nodes[0];
			Assert.Equal("E-mail address", tree.SelectedNode.Text);
			TextBox input = Get<TextBox>(form, "_toBeValdatedExpressionTextBox");
			input.Text = "john.smith@example.com";
			Call(form, "_regexTrueOrFalseTestButton_Click", null, EventArgs.Empty);
			Assert.Equal("True", Get<TextBox>(form, "_validationResult1TextBox").Text);
			input.Text = "john.smith@example.com and more";
			Call(form, "_regexTrueOrFalseTestButton_Click", null, EventArgs.Empty);
			// Trailing text turns the result to False, so the check is a whole-input match, not a
			// search within the input.
			Assert.Equal("False", Get<TextBox>(form, "_validationResult1TextBox").Text);

			tree.SelectedNode = library.Nodes[0].Nodes[1];
			Get<RichTextBox>(form, "_TargetRichTextBox").Text = "see https://www.example.com/a\nand http://b.example.org";
			Call(form, "_searchButton_Click", null, EventArgs.Empty);
			Assert.Equal("Found 'https://www.example.com/a' at: line 1, column 4.\nFound 'http://b.example.org' at: line 2, column 4.",
				Get<RichTextBox>(form, "_matchResultRichTextBox").Text.Replace("\r", ""));

			// Find in the library matches the text literally.
			Call(form, "ExecuteFindRegexCommand", new object[] { null });
			// A non-negative result means found; "IPv4.address" gives -1 because the dot is not
			// taken as a wildcard.
			Assert.Equal(2, (int)Call(form, "FindNextInRegexLibrary", "IPv4 address", 0, RichTextBoxFinds.None));
			Assert.Equal(-1, (int)Call(form, "FindNextInRegexLibrary", "IPv4.address", 0, RichTextBoxFinds.None));
		}
	}
}
