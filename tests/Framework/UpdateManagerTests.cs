/*
 * Runs ApplicationUpdateManager against a local manifest and server folder under the temp path,
 * recording its events in order. The manifest lists App.exe with the size and SHA-256 of "new
 * program", but the served file is then overwritten with "bad program". A newer version is
 * therefore downloaded yet never raises FilesValidated. The manager runs on its own thread and is
 * stopped from the DownloadCompleted handler, or after a timeout.
 */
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
		/// <summary>
		/// Nothing is downloaded for a version that is not newer; a newer one whose file differs from
		/// the manifest's SHA-256 (same size, other content) is downloaded, then discarded unvalidated.
		/// </summary>
		[Theory]
		[InlineData(false)]
		[InlineData(true)]
		public void NothingIsLeftOfAnOldVersionOrOfADownloadThatFailsItsHash(bool newer)
		{
			string root = Path.Combine(Path.GetTempPath(), "upd-" + Guid.NewGuid().ToString("N"));
			Version current = new Version(Application.ProductVersion);
			string available = (newer ? new Version(current.Major + 1, 0, 0, 0) : current).ToString();
			string server = Path.Combine(root, available);
			Directory.CreateDirectory(server);
			File.WriteAllText(Path.Combine(server, "App.exe"), "new program");
			// The entry is taken from the good content before the file is replaced. "new program"
			// and "bad program" are both 11 characters, so only the hash can tell them apart.
			string entry = FileEntry(server, "App.exe");
			File.WriteAllText(Path.Combine(server, "App.exe"), "bad program");
			File.WriteAllText(Path.Combine(root, "manifest.xml"), string.Format("<manifest application=\"App\" version=\"{0}\" downloadUrl=\"{1}\">{2}</manifest>",
				available, new Uri(server + "/").AbsoluteUri, entry));
			string download = Path.Combine(root, "UpdateDir");

			ArrayList events = new ArrayList();
			// NetNotes' shipped appSettings, pointed at this manifest and a download folder.
			using (ProgramSettings settings = new ProgramSettings(typeof(Calterix.NetNotes.MainForm)))
			{
				// These two settings point the manager at this test's manifest and at a download
				// folder inside root.
				settings.AppSettings["UpdaterServerManifest"] = new Uri(Path.Combine(root, "manifest.xml")).AbsoluteUri;
				settings.AppSettings["UpdaterTempDir"] = download;
				ApplicationUpdateManager manager = new ApplicationUpdateManager();
				manager.UpdateAvailable += delegate(object sender, UpdaterActionEventArgs e) { events.Add("available " + e.ServerInformation.AvailableVersion); };
				manager.DownloadStarted += delegate(object sender, UpdaterActionEventArgs e) { events.Add("started"); };
				// Stopping here ends Start's wait for the next check, so Join returns without
				// reaching the timeout.
				manager.DownloadCompleted += delegate(object sender, UpdaterActionEventArgs e) { events.Add("completed"); manager.Stop(); };
				manager.FilesValidated += delegate(object sender, UpdaterActionEventArgs e) { events.Add("validated"); };

				// Start checks at once, then waits for the next check until Stop.
				Thread thread = new Thread(manager.Start);
				thread.Start();
				// The wait is 60 seconds when a download is expected and 3 seconds when nothing
				// should happen. On timeout, Stop is called and the thread is joined before the
				// events are checked.
				if (!thread.Join(newer ? 60000 : 3000))
				{
					manager.Stop();
					thread.Join();
				}
			}

			Assert.Equal(newer ? new object[] { "available " + available, "started", "completed" } : new object[0], events.ToArray());
			// The download folder must be gone in both cases, whether nothing was downloaded or
			// the download failed its hash.
			Assert.False(Directory.Exists(download));
			Directory.Delete(root, true);
		}

		private static string FileEntry(string folder, string name)
		{
			byte[] content = File.ReadAllBytes(Path.Combine(folder, name));
			using (SHA256 sha = SHA256.Create())
			{
				// BitConverter gives hex pairs such as "AB-CD-..."; removing the dashes leaves the
				// uppercase hex written into the sha256 attribute.
				return string.Format("<file name=\"{0}\" size=\"{1}\" sha256=\"{2}\" />", name, content.Length, BitConverter.ToString(sha.ComputeHash(content)).Replace("-", ""));
			}
		}
	}
}
