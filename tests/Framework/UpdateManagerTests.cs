using System;
using System.Collections;
using System.IO;
using System.Security.Cryptography;
using System.Threading;
using System.Windows.Forms;
using Calterix.Framework.AutoUpdate;
using Xunit;

namespace Calterix.Tests
{
	public class UpdateManagerTests
	{
		[Theory]
		[InlineData(true)]
		[InlineData(false)]
		public void OnlyANewerVersionIsDownloadedIntoTempDirAndValidated(bool newer)
		{
			string root = Path.Combine(Path.GetTempPath(), "upd-" + Guid.NewGuid().ToString("N"));
			Version current = new Version(Application.ProductVersion);
			string available = (newer ? new Version(current.Major + 1, 0, 0, 0) : current).ToString();
			string server = Path.Combine(root, available);
			Directory.CreateDirectory(Path.Combine(server, "bin"));
			File.WriteAllText(Path.Combine(server, "App.exe"), "new program");
			File.WriteAllText(Path.Combine(server, "bin", "Lib.dll"), "new library");
			File.WriteAllText(Path.Combine(root, "manifest.xml"), string.Format("<manifest application=\"App\" version=\"{0}\" downloadUrl=\"{1}\">{2}{3}</manifest>",
				available, new Uri(server + "/").AbsoluteUri, FileEntry(server, "App.exe"), FileEntry(server, "bin/Lib.dll")));
			string download = Path.Combine(root, "UpdateDir");

			ArrayList events = new ArrayList();
			// The program's appSettings name the application, the manifest and the download folder.
			using (ProgramSettings settings = new ProgramSettings())
			{
				settings.AppSettings["UpdaterApplicationName"] = "App";
				settings.AppSettings["UpdaterServerManifest"] = new Uri(Path.Combine(root, "manifest.xml")).AbsoluteUri;
				settings.AppSettings["UpdaterTempDir"] = download;
				ApplicationUpdateManager manager = new ApplicationUpdateManager();
				manager.UpdateAvailable += delegate(object sender, UpdaterActionEventArgs e) { events.Add("available " + e.ServerInformation.AvailableVersion); };
				manager.DownloadStarted += delegate(object sender, UpdaterActionEventArgs e) { events.Add("started"); };
				manager.DownloadCompleted += delegate(object sender, UpdaterActionEventArgs e) { events.Add("completed"); };
				manager.FilesValidated += delegate(object sender, UpdaterActionEventArgs e) { events.Add("validated " + e.ApplicationName); manager.Stop(); };

				// Start checks at once, then waits for the next check until Stop.
				Thread thread = new Thread(manager.Start);
				thread.Start();
				if (!thread.Join(newer ? 60000 : 3000))
				{
					manager.Stop();
					thread.Join();
				}
			}

			if (newer)
			{
				Assert.Equal(new object[] { "available " + available, "started", "completed", "validated App" }, events.ToArray());
				Assert.Equal("new program", File.ReadAllText(Path.Combine(download, "App.exe")));
				Assert.Equal("new library", File.ReadAllText(Path.Combine(download, "bin", "Lib.dll")));
			}
			else
			{
				Assert.Empty(events);
				Assert.False(Directory.Exists(download));
			}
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
