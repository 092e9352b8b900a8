using System;
using System.Diagnostics;
using System.IO;
using System.Web;
using Xunit;

namespace Calterix.Tests
{
	public class AutoUpdaterTests
	{
		/// <summary>
		/// The update folder's files replace the application's, backed up first; when a copy fails
		/// (here a file stands where the update has a folder) the backups are put back.
		/// </summary>
		[Theory]
		[InlineData(false)]
		[InlineData(true)]
		public void UpdateFolderReplacesTheApplicationFilesOrTheBackupsArePutBack(bool copyFails)
		{
			string root = Path.Combine(Path.GetTempPath(), "au-" + Guid.NewGuid().ToString("N"));
			string app = Path.Combine(root, "app"), update = Path.Combine(root, "update");
			Directory.CreateDirectory(Path.Combine(update, "sub"));
			Directory.CreateDirectory(app);
			string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Calterix.AutoUpdater.exe");
			foreach (string file in Directory.GetFiles(Path.GetDirectoryName(exe)))
			{
				File.Copy(file, Path.Combine(app, Path.GetFileName(file)));
			}
			File.WriteAllText(Path.Combine(app, "data.txt"), "old");
			File.WriteAllText(Path.Combine(update, "data.txt"), "new");
			File.WriteAllText(Path.Combine(update, "sub", "added.txt"), "added");
			if (copyFails)
			{
				File.WriteAllText(Path.Combine(app, "sub"), "file");
			}

			ProcessStartInfo start = new ProcessStartInfo("mono", string.Format("\"{0}\" {1} {2}",
				Path.Combine(app, Path.GetFileName(exe)),
				HttpUtility.UrlEncode(Path.Combine(app, "App.exe")), HttpUtility.UrlEncode(update + "/")));
			start.UseShellExecute = false;
			start.RedirectStandardError = true;
			using (Process process = Process.Start(start))
			{
				// The form stays open with its Start button once the copy is done.
				for (int i = 0; i < 100 && Directory.Exists(update); i++)
				{
					System.Threading.Thread.Sleep(200);
				}
				System.Threading.Thread.Sleep(500);
				Assert.False(process.HasExited, process.HasExited ? process.StandardError.ReadToEnd() : null);
				process.Kill();
			}

			Assert.False(Directory.Exists(update));
			Assert.Equal(copyFails ? "old" : "new", File.ReadAllText(Path.Combine(app, "data.txt")));
			Assert.Equal(!copyFails, File.Exists(Path.Combine(app, "sub", "added.txt")));
			// The backups' folder is gone.
			Assert.Empty(Directory.GetFileSystemEntries(app, "TempDir*"));
			Directory.Delete(root, true);
		}
	}
}
