/*
 * Drives DevAssistant's MainForm end to end through the shared test base: each test starts the
 * form on a named tool, runs commands from the static CommandManager, and answers the dialogs
 * those commands open with DialogDriver instances created before the command runs. Results are
 * read back through private fields fetched by reflection, through values written under the test's
 * own registry key, and through files in the test's folder. The update test also serves a newer
 * program from a local UpdateServer on a background thread and uses a small shell script as the
 * updater, so the whole download and hand-over can be observed from outside.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Security.Cryptography;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using Calterix.DevAssistant;
using Calterix.DevAssistant.Components;
using Calterix.DevAssistant.Configuration;
using Xunit;

namespace Calterix.Tests
{
	public class DevAssistantShellTests : DevAssistantTestBase
	{
		[Fact]
		public void StartOpensTheLastToolUsedAndSwitchingRecordsTheNewOne()
		{
			// Start stores the tool name as LastAccessedApplication before MainForm is built,
			// which is why the window comes up on this tool.
			MainForm form = Start("Regular Expression Checker");

			Assert.True(Get<Panel>(form, "_regExpManagerPanel").Visible);
			Assert.Contains("Regular Expression Checker", form.Text);
			// The checker opened the read-only default library that ships beside the program.
			RegexTreeNode library = (RegexTreeNode)Get<TreeView>(form, "_regexNavigatorTreeView").Nodes[0];
			Assert.True(library.ReadOnly);

			DevAssistantConfigurationSettings.CommandManager.Commands["ThumbnailManager"].Execute();

			Assert.True(Get<Panel>(form, "_thumbnailManagerPanel").Visible);
			Assert.False(Get<Panel>(form, "_regExpManagerPanel").Visible);
			// The command key ("ThumbnailManager") differs from the name stored in the registry
			// ("Thumbnail Image Maker"); Stored with an empty sub key reads the program's root
			// key.
			Assert.Equal("Thumbnail Image Maker", Stored("", "LastAccessedApplication"));
		}

		[Fact]
		public void AnUpdateOnTheServerIsDownloadedAndHandedToTheUpdaterOnRestart()
		{
			// The update server stand-in offers a newer DevAssistant, on a free port of this machine.
			Directory.CreateDirectory(Root + "server/Calterix.DevAssistant/99.0.0.0");
			File.WriteAllText(Root + "server/Calterix.DevAssistant/99.0.0.0/Calterix.DevAssistant.exe", "new program");
			// Port 0 lets the system pick a free port; the listener is stopped at once so that
			// UpdateServer can bind the same number.
			TcpListener free = new TcpListener(IPAddress.Loopback, 0);
			free.Start();
			int port = ((IPEndPoint)free.LocalEndpoint).Port;
			free.Stop();
			new Thread(new UpdateServer.UpdateServer(Root + "server", port).Run) { IsBackground = true }.Start();
			// The updater named in the settings records the download folder it is handed.
			File.WriteAllText(Root + "updater.sh", "#!/bin/sh\necho \"$2\" > \"$0.tmp\" && mv \"$0.tmp\" \"$0.args\"\n");
			// Without the execute bit the script could not be started directly by path.
			Process.Start("chmod", "+x " + Root + "updater.sh").WaitForExit();
			// The program's shipped appSettings, pointed at this server, a download folder and that updater.
			using (ProgramSettings settings = new ProgramSettings(typeof(MainForm)))
			{
				// The setting keys are used exactly as the program reads them, spelling included.
				settings.AppSettings["UpdaterServerManifest"] = "http://127.0.0.1:" + port + "/Calterix.DevAssistant/manifest.xml";
				settings.AppSettings["UpdaterTempDir"] = Root + "UpdateDir";
				settings.AppSettings["ApplicatuionUpdater"] = Root + "updater.sh";
				// The user answers Yes to the offer, to the missing browser and to the restart.
				using (new DialogDriver<Form>(box => box.DialogResult = DialogResult.Yes, "MessageBoxForm"))
				using (new DialogDriver<Form>(box => box.DialogResult = DialogResult.Yes, "MessageBoxForm"))
				using (new DialogDriver<Form>(box => box.DialogResult = DialogResult.Yes, "MessageBoxForm"))
				{
					Start("Resource Manager");
					// Waits at most 600 × 50 ms = 30 s; DoEvents keeps the form's message loop
					// running so the three message boxes can be shown and answered while the
					// download proceeds.
					for (int i = 0; i < 600 && !File.Exists(Root + "updater.sh.args"); i++)
					{
						Application.DoEvents();
						Thread.Sleep(50);
					}
				}
			}

			// The updater receives the download folder URL-encoded; Trim drops the newline that
			// echo appends.
			Assert.Equal(HttpUtility.UrlEncode(Root + "UpdateDir"), File.ReadAllText(Root + "updater.sh.args").Trim());
			Assert.Equal("new program", File.ReadAllText(Root + "UpdateDir/Calterix.DevAssistant.exe"));
		}

		[Fact]
		public void TheRsaKeyGeneratorSavesAKeyPairThatSignsAndVerifies()
		{
			Start("Resource Manager");
			// Each of the two save dialogs keeps the name it offers and saves into the test's folder.
			using (ChooseFile(offered => Root + offered))
			using (ChooseFile(offered => Root + offered))
			{
				// Two ChooseFile drivers are needed because the generator shows two save dialogs;
				// each keeps the offered file name, so the keys land in Root as PrivateKey.xml and
				// PublicKey.xml.
				DevAssistantConfigurationSettings.CommandManager.Commands["ToolsRSAKeyGenerator"].Execute();
			}

			RSACryptoServiceProvider signer = new RSACryptoServiceProvider();
			signer.FromXmlString(File.ReadAllText(Root + "PrivateKey.xml"));
			RSACryptoServiceProvider verifier = new RSACryptoServiceProvider();
			verifier.FromXmlString(File.ReadAllText(Root + "PublicKey.xml"));
			byte[] data = { 1, 2, 3 };
			// Signing with the private file and verifying with the public one only succeeds if the
			// two files hold the same key pair.
			Assert.True(verifier.VerifyData(data, "SHA1", signer.SignData(data, "SHA1")));
			// D is the private exponent element of RSA key XML, so its absence shows the public
			// file carries no private part.
			Assert.DoesNotContain("<D>", File.ReadAllText(Root + "PublicKey.xml"));
		}

		[Fact]
		public void GuidGeneratorShowsANewGuidInRegistryFormat()
		{
			Start("Resource Manager");
			string first = null, second = null;
			// The delegate runs while the dialog is open, reading the GUID shown on opening before
			// clicking Create.
			using (new DialogDriver<GUIDGeneratorDialog>(delegate(GUIDGeneratorDialog dialog)
				{
					TextBox guid = Get<TextBox>(dialog, "_guidTextBox");
					first = guid.Text;
					Get<Button>(dialog, "_createButton").PerformClick();
					second = guid.Text;
				}))
			{
				DevAssistantConfigurationSettings.CommandManager.Commands["ToolsGUIDGenerator"].Execute();
			}

			// Registry format here means braces around uppercase hex in 8-4-4-4-12 groups.
			Assert.Matches(@"^\{[0-9A-F]{8}(-[0-9A-F]{4}){3}-[0-9A-F]{12}\}$", second);
			Assert.NotEqual(first, second);
		}

		[Fact]
		public void OptionsKeepTheUserOnAPageUntilItIsValidAndSaveItOnOk()
		{
			Start("Resource Manager");
			using (new DialogDriver<OptionsDialog>(delegate(OptionsDialog dialog)
				{
					TreeView pages = Get<TreeView>(dialog, "_optionsTreeView");
					TreeNode thumbnails = Get<TreeNode>(dialog, "_thumbnailImageMakerGeneralNode");
					TreeNode regex = Get<TreeNode>(dialog, "_regexCheckerGeneralNode");
					// Moving to another page is the moment the current page is validated.
					pages.SelectedNode = thumbnails;

					// A width of 0 is refused, so the next selection change is undone and the
					// thumbnail page stays selected.
					Get<TextBox>(dialog, "_widthTextBox").Text = "0";
					pages.SelectedNode = regex;
					Assert.Same(thumbnails, pages.SelectedNode);

					// Once width and height are valid, the move to the regex page goes through.
					Get<TextBox>(dialog, "_widthTextBox").Text = "120";
					Get<TextBox>(dialog, "_heightTextBox").Text = "90";
					pages.SelectedNode = regex;
					Assert.Same(regex, pages.SelectedNode);

					// The default library path of this machine is accepted; a name with '|' is not.
					Get<TextBox>(dialog, "_defaultRegexLibraryTextBox").Text = "a|b.regexlib";
					pages.SelectedNode = thumbnails;
					Assert.Same(regex, pages.SelectedNode);
					Get<TextBox>(dialog, "_defaultRegexLibraryTextBox").Text = Path.Combine(Root, "My Library.regexlib");
					pages.SelectedNode = thumbnails;
					Assert.Same(thumbnails, pages.SelectedNode);

					// OK writes the values; they are checked in the registry after the dialog
					// closes.
					Get<Button>(dialog, "_okButton").PerformClick();
				}))
			{
				DevAssistantConfigurationSettings.CommandManager.Commands["ToolsOptions"].Execute();
			}

			// Each tool's options are stored as strings under its own sub key of the program's
			// key.
			Assert.Equal("120", Stored(@"\Thumbnail Image Maker", "DefaultThumbnailImageWidth"));
			Assert.Equal("90", Stored(@"\Thumbnail Image Maker", "DefaultThumbnailImageHeight"));
			Assert.Equal(Path.Combine(Root, "My Library.regexlib"), Stored(@"\Regular Expression Checker", "DefaultRegexLibrary"));
		}
	}
}
