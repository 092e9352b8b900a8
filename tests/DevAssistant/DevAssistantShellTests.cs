using System;
using System.Drawing;
using System.IO;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Calterix.DevAssistant;
using Calterix.DevAssistant.Components;
using Calterix.DevAssistant.Configuration;
using Calterix.Framework.AutoUpdate;
using Xunit;

namespace Calterix.Tests
{
	public class DevAssistantShellTests : DevAssistantTestBase
	{
		[Fact]
		public void StartOpensTheLastToolUsedAndSwitchingRecordsTheNewOne()
		{
			MainForm form = Start("Regular Expression Checker");

			Assert.True(Get<Panel>(form, "_regExpManagerPanel").Visible);
			Assert.Contains("Regular Expression Checker", form.Text);
			// The checker opened the read-only default library that ships beside the program.
			RegexTreeNode library = (RegexTreeNode)Get<TreeView>(form, "_regexNavigatorTreeView").Nodes[0];
			Assert.True(library.ReadOnly);

			DevAssistantConfigurationSettings.CommandManager.Commands["ThumbnailManager"].Execute();

			Assert.True(Get<Panel>(form, "_thumbnailManagerPanel").Visible);
			Assert.False(Get<Panel>(form, "_regExpManagerPanel").Visible);
			Assert.Equal("Thumbnail Image Maker", Stored("", "LastAccessedApplication"));
		}

		[Fact]
		public void TheUpdaterThatTheStartCreatesReportsDownloadAndValidationToTheWindow()
		{
			MainForm form = Start("Resource Manager");

			ApplicationUpdateManager updater = Get<ApplicationUpdateManager>(form, "_autoUpdater");
			foreach (string name in new string[] { "UpdateAvailable", "DownloadStarted", "DownloadCompleted", "FilesValidated" })
			{
				Assert.NotNull(Get<UpdaterActionEventHandler>(updater, name));
			}
		}

		[Fact]
		public void ResourcesHoldNumericButtonSizesImagesAndFormats()
		{
			Assert.Equal(28, DevAssistantConfigurationSettings.ButtonHeight);
			Assert.Equal(96, DevAssistantConfigurationSettings.ButtonWidth1);
			Assert.IsType<Bitmap>(DevAssistantConfigurationSettings.ResourceManager.GetObject("Icon.Application"));
			Assert.Equal("Calterix Developer.NET 4.0 - Resource Manager",
				DevAssistantConfigurationSettings.ResourceManager.GetString("FormTitle.MainForm", new object[] { "4.0", "Resource Manager" }));
		}

		[Fact]
		public void RsaKeyGeneratorMakesAPairThatSignsAndVerifies()
		{
			RSAKeyGenerator generator = new RSAKeyGenerator();
			RSACryptoServiceProvider signer = new RSACryptoServiceProvider();
			signer.FromXmlString(generator.PrivateKey.OuterXml);
			RSACryptoServiceProvider verifier = new RSACryptoServiceProvider();
			verifier.FromXmlString(generator.PublicKey.OuterXml);
			byte[] data = { 1, 2, 3 };

			byte[] signature = signer.SignData(data, "SHA1");

			Assert.True(verifier.VerifyData(data, "SHA1", signature));
			Assert.Null(generator.PublicKey.SelectSingleNode("/RSAKeyValue/D"));
			Assert.False(new RSACryptoServiceProvider().VerifyData(data, "SHA1", signature));
		}

		[Fact]
		public void GuidGeneratorShowsANewGuidInRegistryFormat()
		{
			using (GUIDGeneratorDialog dialog = new GUIDGeneratorDialog())
			{
				TextBox guid = Get<TextBox>(dialog, "_guidTextBox");
				string first = guid.Text;

				Call(dialog, "_createButton_Click", null, EventArgs.Empty);

				Assert.Matches(@"^\{[0-9A-F]{8}(-[0-9A-F]{4}){3}-[0-9A-F]{12}\}$", guid.Text);
				Assert.NotEqual(first, guid.Text);
			}
		}

		[Fact]
		public void OptionsKeepTheUserOnAPageUntilItIsValidAndSaveItOnOk()
		{
			using (OptionsDialog dialog = new OptionsDialog("Language"))
			{
				dialog.Show();
				TreeView pages = Get<TreeView>(dialog, "_optionsTreeView");
				TreeNode thumbnails = Get<TreeNode>(dialog, "_thumbnailImageMakerGeneralNode");
				TreeNode regex = Get<TreeNode>(dialog, "_regexCheckerGeneralNode");
				pages.SelectedNode = thumbnails;

				Get<TextBox>(dialog, "_widthTextBox").Text = "0";
				pages.SelectedNode = regex;
				Assert.Same(thumbnails, pages.SelectedNode);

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

				Call(dialog, "_okButton_Click", null, EventArgs.Empty);
			}

			Assert.Equal("120", Stored(@"\Thumbnail Image Maker", "DefaultThumbnailImageWidth"));
			Assert.Equal("90", Stored(@"\Thumbnail Image Maker", "DefaultThumbnailImageHeight"));
			Assert.Equal(Path.Combine(Root, "My Library.regexlib"), Stored(@"\Regular Expression Checker", "DefaultRegexLibrary"));
		}
	}
}
