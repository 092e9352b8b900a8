using System;
using System.Collections;
using System.IO;
using System.Security.Cryptography;
using Calterix.Framework.AutoUpdate;
using Xunit;

namespace Calterix.Tests
{
	public class UpdateManagerTests
	{
		[Theory]
		[InlineData("2.1.0.0", true)]
		[InlineData("2.0.0.0", false)]
		[InlineData("1.9.5.0", false)]
		public void OnlyANewerVersionIsAnUpdate(string available, bool newer)
		{
			ApplicationUpdateManager manager = new ApplicationUpdateManager(new UpdaterConfiguration(), new Version(2, 0, 0, 0));
			ServerInformation information = ServerInformation.Parse(string.Format("<manifest application=\"App\" version=\"{0}\" downloadUrl=\"http://127.0.0.1/App/{0}/\" />", available));

			Assert.Equal(newer, manager.IsNewer(information));
		}

		[Fact]
		public void NewerVersionIsDownloadedIntoTempDirAndValidated()
		{
			string root = Path.Combine(Path.GetTempPath(), "upd-" + Guid.NewGuid().ToString("N"));
			string server = Path.Combine(root, "server", "2.1.0.0");
			string client = Path.Combine(root, "client");
			Directory.CreateDirectory(Path.Combine(server, "bin"));
			Directory.CreateDirectory(client);
			File.WriteAllText(Path.Combine(server, "App.exe"), "new program");
			File.WriteAllText(Path.Combine(server, "bin", "Lib.dll"), "new library");
			string manifest = Path.Combine(root, "server", "manifest.xml");
			File.WriteAllText(manifest, string.Format("<manifest application=\"App\" version=\"2.1.0.0\" downloadUrl=\"{0}\">{1}{2}</manifest>",
				new Uri(server + "/").AbsoluteUri, FileEntry(server, "App.exe"), FileEntry(server, "bin/Lib.dll")));

			UpdaterConfiguration configuration = new UpdaterConfiguration();
			configuration.Add(new ApplicationConfiguration("App", new ClientConfiguration(client, "UpdateDir"), new ServerConfiguration(new Uri(manifest).AbsoluteUri, 1)));
			ApplicationUpdateManager manager = new ApplicationUpdateManager(configuration, new Version(2, 0, 0, 0));
			ArrayList events = new ArrayList();
			manager.UpdateAvailable += delegate(object sender, UpdaterActionEventArgs e) { events.Add("available " + e.ServerInformation.AvailableVersion); };
			manager.DownloadStarted += delegate(object sender, UpdaterActionEventArgs e) { events.Add("started"); };
			manager.DownloadCompleted += delegate(object sender, UpdaterActionEventArgs e) { events.Add("completed"); };
			manager.FilesValidated += delegate(object sender, UpdaterActionEventArgs e) { events.Add("validated " + e.ApplicationName); manager.Stop(); };

			manager.Start();

			Assert.Equal(new object[] { "available 2.1.0.0", "started", "completed", "validated App" }, events.ToArray());
			string tempDir = Path.Combine(client, manager.UpdaterConfiguration["App"].Client.TempDir);
			Assert.Equal("new program", File.ReadAllText(Path.Combine(tempDir, "App.exe")));
			Assert.Equal("new library", File.ReadAllText(Path.Combine(tempDir, "bin", "Lib.dll")));
			Directory.Delete(root, true);
		}

		private static string FileEntry(string folder, string name)
		{
			byte[] content = File.ReadAllBytes(Path.Combine(folder, name));
			using (SHA256 sha = SHA256.Create())
			{
				return string.Format("<file name=\"{0}\" size=\"{1}\" sha256=\"{2}\" />", name, content.Length, BitConverter.ToString(sha.ComputeHash(content)).Replace("-", ""));
			}
		}
	}
}
