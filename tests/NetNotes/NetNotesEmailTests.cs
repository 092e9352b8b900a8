/*
 * Checks the three ways of e-mailing a selection: an article as a zip, an article's link, and a
 * folder as a zip. Each test reads back the single .eml message the program writes into the test's
 * mail directory.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Calterix.NetNotes;
using Calterix.NetNotes.Components;
using Xunit;

namespace Calterix.Tests
{
	/// <summary>
	/// NetNotes e-mails an article (zipped), its link, or a folder (zipped) through MapiEmailer;
	/// the mail stand-in writes each message as an .eml file.
	/// </summary>
	[Collection("NetNotes registry")]
	public class NetNotesEmailTests : NetNotesTestBase
	{
		/// <summary>
		/// The node gets a web address first, so the link option has something to send. The radio
		/// button named by the flag picks between link and content.
		/// </summary>
		private string MailOf(string node, bool link)
		{
			OpenAtStart(MakeLibrary("Work", "Beta"));
			MainForm form = Start();
			NavigatorTreeNode selected = Find(form, node);
			selected.Uri = "http://example.com/beta.html";
			Select(form, selected);
			using (new DialogDriver<EmailArticleDialog>(delegate(EmailArticleDialog dialog)
			{
				((RadioButton)Field(dialog, link ? "_articleLinkRadioButton" : "_articleItselfRadioButton")).Checked = true;
				Call(dialog, "_continueButton_Click", dialog, EventArgs.Empty);
			}))
			{
				Run("EmailToFriends");
			}
			// Exactly one message may have been written for the single command run.
			string[] mails = Directory.GetFiles(Mail, "*.eml");
			Assert.Single(mails);
			return File.ReadAllText(mails[0]);
		}

		[Fact]
		public void AnArticleIsMailedZipped()
		{
			Assert.Contains("filename=\"Beta.zip\"", MailOf("Work/Notes/Beta", false));
		}

		[Fact]
		public void AnArticlesLinkIsMailed()
		{
			Assert.Contains("Subject: Article link: http://example.com/beta.html", MailOf("Work/Notes/Beta", true));
		}

		[Fact]
		public void AFolderIsMailedZipped()
		{
			Assert.Contains("filename=\"Notes.zip\"", MailOf("Work/Notes", false));
		}
	}
}
