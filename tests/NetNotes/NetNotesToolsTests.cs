/*
 * Tests that drive NetNotes from its start: one sets options through the Options dialog, checks
 * the saved settings, restarts and checks the program follows them; the other sends feedback and
 * reads the mail left behind. Options are static and cached, so the first test resets them
 * afterwards.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Calterix.NetNotes;
using Calterix.NetNotes.Configuration;
using Xunit;

namespace Calterix.Tests
{
	/// <summary>
	/// NetNotes' Options dialog, and its feedback mail, run from the
	/// program's start.
	/// </summary>
	[Collection("NetNotes registry")]
	public class NetNotesToolsTests : NetNotesTestBase
	{
		[Fact]
		public void EveryOptionsPageSavesAndTheProgramFollowsItAfterARestart()
		{
			string path = MakeLibrary("Work");
			OpenAtStart(path);
			Start();
			try
			{
				// The delegate runs on the dialog when Run shows it, setting controls as a user
				// would.
				using (DialogDriver<OptionsDialog> options = new DialogDriver<OptionsDialog>(delegate(OptionsDialog dialog)
					{
						TreeView pages = (TreeView)Field(dialog, "_optionsTreeView");
						foreach (TreeNode category in pages.Nodes)
						{
							foreach (TreeNode page in category.Nodes)
							{
								pages.SelectedNode = page;
							}
						}
						((RadioButton)Field(dialog, "_traditionalRadioButton")).Checked = true;
						((TextBox)Field(dialog, "_attachmentSizeTextBox")).Text = "5";
						((TextBox)Field(dialog, "_newFolderNameTextBox")).Text = "Topic";
						((CheckBox)Field(dialog, "_matchCaseCheckBox")).Checked = true;
						((CheckBox)Field(dialog, "_scriptTagCheckBox")).Checked = false;
						// The OK handler is invoked through reflection so the dialog saves what
						// was set.
						Call(dialog, "_okButton_Click", dialog, EventArgs.Empty);
					}))
				{
					Run("Options");
					Assert.True(options.Shown);
				}

				// The traditional radio button is expected to save as style 0.
				Assert.Equal(0, NetNotesOptionSettings.WindowsVisualStyle);
				Assert.Equal(5, NetNotesOptionSettings.AttachmentDefaultSize);
				// The removed-tags setting is a '|'-separated list; unchecking the script box
				// drops "script" from it.
				Assert.DoesNotContain("script", NetNotesOptionSettings.HtmlTagsToBeRemoved.Split('|'));

				// A second Start builds a fresh main form, so the checkbox shows the saved
				// match-case option.
				MainForm again = Start();
				Assert.True(((CheckBox)Field(again, "_matchCaseCheckBox")).Checked);
				Select(again, Find(again, "Work/Notes"));
				Run("FileNewFolder");
				// The new folder takes the saved default name "Topic", inside the selected Notes
				// folder.
				Assert.True(Directory.Exists(Path.Combine(path, "Notes/Topic")));
			}
			finally
			{
				// The options are cached for the process: let the next tests read their own.
				foreach (string cached in new string[] { "_defaultNewFolderName", "_windowsVisualStyle", "_attachmentDefaultSize", "_defaultSearchMatchOptions" })
				{
					FieldInfo field = typeof(NetNotesOptionSettings).GetField(cached, BindingFlags.NonPublic | BindingFlags.Static);
					// String fields go back to null, the attachment size to 2 and the others to
					// -1; the cast boxes both ints.
					field.SetValue(null, field.FieldType == typeof(string) ? null : (object)(cached == "_attachmentDefaultSize" ? 2 : -1));
				}
			}
		}

		[Fact]
		public void SendFeedbackLeavesAMessageToSupportWithTheMailClient()
		{
			OpenAtStart(MakeLibrary("Work"));
			Start();
			Run("HelpSendFeedback");

			// If no .eml file was written, indexing [0] throws and the test fails.
			string message = File.ReadAllText(Directory.GetFiles(Mail, "*.eml")[0]);
			Assert.Contains("To: support@calterix.example", message);
			Assert.Contains("Subject: Feedback - Calterix NetNotes", message);
		}
	}
}
