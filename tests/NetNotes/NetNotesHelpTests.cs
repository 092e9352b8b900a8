/*
 * Drives the help and view commands through the main window, with the dialogs filled in through
 * their private fields. A further test covers the reload of the window after another process
 * changes the library on disk. The registration test checks refusal through the recorded message
 * box texts and the license state, and checks the request through the single mail written.
 */
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Calterix.NetNotes;
using Calterix.NetNotes.Components;
using Calterix.NetNotes.Configuration;
using Xunit;

namespace Calterix.Tests
{
	/// <summary>
	/// NetNotes' help and view jobs: registration, unlock-code request, About, view
	/// toggles, the error report and the reload after a change on disk.
	/// </summary>
	[Collection("NetNotes registry")]
	public class NetNotesHelpTests : NetNotesTestBase
	{
		/// <summary>
		/// Expects exactly one message in the mail directory and returns its text.
		/// </summary>
		private string TheMail()
		{
			string[] mails = Directory.GetFiles(Mail, "*.eml");
			Assert.Single(mails);
			return File.ReadAllText(mails[0]);
		}

		private MainForm StartWork()
		{
			OpenAtStart(MakeLibrary("Work", "Alpha"));
			return Start();
		}

		[Fact]
		public void AWrongUnlockCodeIsRefusedAndAnUnlockCodeCanBeAskedFor()
		{
			StartWork();
			// Clicks OK on each message box that appears and keeps its text, so the failure
			// message can be looked for afterwards.
			using (Answer answer = new Answer(DialogResult.OK))
			{
				using (new DialogDriver<RegistrationDialog>(delegate(RegistrationDialog dialog)
				{
					((TextBox)Field(dialog, "_unlockCodeTextBox")).Text = "AAAA-BBBB-CCCC-DDDD";
					Call(dialog, "_validateButton_Click", dialog, EventArgs.Empty);
					using (new DialogDriver<ApplyProductUnlockCodeDialog>(delegate(ApplyProductUnlockCodeDialog request)
					{
						((TextBox)Field(request, "_transactionNoTextBox")).Text = "T-1001";
						((TextBox)Field(request, "_userEmailTextBox")).Text = "me@example.com";
						Call(request, "_sendEmailButton_Click", request, EventArgs.Empty);
					}))
					{
						// The unlock-code request dialog is opened from within the registration
						// dialog and driven by the nested driver.
						Call(dialog, "_getPUCButton_Click", dialog, EventArgs.Empty);
					}
				}))
				{
					Run("HelpRegistration");
				}
				Assert.Contains(NetNotesConfigurationSettings.ResourceManager.GetString("Message.RegistrationFailed"), answer.Texts.ToArray());
			}
			// After the refused code the license is still a trial and not paid.
			Assert.True(NetNotesConfigurationSettings.LicenseManager.DynamicLicense.IsTrial);
			Assert.False(NetNotesConfigurationSettings.LicenseManager.DynamicLicense.IsPaid);
			string mail = TheMail();
			Assert.Contains("Subject: Registration Request", mail);
			Assert.Contains("Transaction No:T-1001", mail);
		}

		[Fact]
		public void AboutShowsATrialCopy()
		{
			MainForm form = StartWork();
			string user = null;
			using (new DialogDriver<AboutDialog>(delegate(AboutDialog dialog) { user = ((Label)Field(dialog, "_userNameLabel")).Text; }))
			{
				Run("HelpAbout");
			}
			Assert.Equal(NetNotesConfigurationSettings.ResourceManager.GetString("Registration.Unregistered"), user);
			Assert.True(((MenuItem)Field(form, "_registrationMainMenuItem")).Enabled);
		}

		[Fact]
		public void ViewCommandsHideAndShowThePanes()
		{
			MainForm form = StartWork();
			// The three arrays run in parallel: pane i is toggled by command i, and its menu tick
			// must follow it.
			string[] panes = { "_mainToolBar", "_navigatorBarView", "_searchResultPanel", "_theStatusBar" };
			string[] commands = { "ViewToolBar", "ViewNavigator", "ViewSearchResult", "ViewStatusBar" };
			string[] ticks = { "_toolBarMainMenuItem", "_navigatorMainMenuItem", "_searchResultsMainMenuItem", "_statusBarMainMenuItem" };
			for (int i = 0; i < panes.Length; i++)
			{
				Control pane = (Control)Field(form, panes[i]);
				MenuItem tick = (MenuItem)Field(form, ticks[i]);
				// Each command is run twice, so every pane ends in the state it started in, shown
				// or hidden.
				bool shown = pane.Visible;
				Run(commands[i]);
				Assert.Equal(!shown, pane.Visible);
				Assert.Equal(!shown, tick.Checked);
				Run(commands[i]);
				Assert.Equal(shown, pane.Visible);
				Assert.Equal(shown, tick.Checked);
			}
		}

		[Fact]
		public void AnUnexpectedErrorIsShownInTheErrorReport()
		{
			StartWork();
			string detail = null;
			using (new DialogDriver<ReportErrorDialog>(delegate(ReportErrorDialog dialog)
			{
				using (new DialogDriver<ErrorDetailDialog>(delegate(ErrorDetailDialog details)
				{
					foreach (Control control in details.Controls)
					{
						detail += control.Text;
					}
				}))
				{
					// The link opens the detail dialog, whose control texts are joined into one
					// string; += on the null start simply yields the first text.
					Call(dialog, "_showErrorDetailLinkLabel_LinkClicked", dialog, null);
				}
			}))
			{
				// The private static error handler is called the way an unhandled thread exception
				// is reported: a null sender and the exception in ThreadExceptionEventArgs.
				typeof(MainForm).GetMethod("ReportError", BindingFlags.NonPublic | BindingFlags.Static)
					.Invoke(null, new object[] { null, new ThreadExceptionEventArgs(new IOException("The disk went away")) });
			}
			Assert.Contains("The disk went away", detail);
		}

		[Fact]
		public void AChangeOnDiskIsReloadedWhileTheWindowIsInTheBackground()
		{
			MainForm form = StartWork();
			NavigatorTreeNode notes = Find(form, "Work/Notes");
			Select(form, notes);
			// The window is told it was deactivated. While active, it leaves changes to the
			// library on disk alone.
			Call(form, "MainForm_Deactivate", form, EventArgs.Empty);

			// A second tree, separate from the window's, reads the library and adds "Gamma" on
			// disk, as another program would.
			NavigatorTreeNode library = new NavigatorTreeNode(form.CurrentLibraryNode.Path);
			NavigatorTreeNode folder = library.FindNodeByName("Notes", false);
			folder.LoadChildNodes(false, false, true, false);
			NavigatorTreeNode gamma = new NavigatorTreeNode(Guid.NewGuid().ToString(), NavigatorTreeNodeType.Article, "Gamma");
			folder.AddNode(gamma, false, false);
			File.WriteAllText(gamma.Path, "<html><body>new</body></html>");
			folder.Save();

			// Waits at most 300 rounds of 10 ms, about 3 seconds, for the window to drop the
			// folder's loaded children. Expanding then reads them again, including "Gamma".
			for (int i = 0; i < 300 && notes.IsLoaded; i++)
			{
				Application.DoEvents();
				Thread.Sleep(10);
			}
			notes.Expand();
			Application.DoEvents();
			Assert.NotNull(notes.FindNodeByName("Gamma", false));
		}
	}
}
