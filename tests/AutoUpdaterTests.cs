using System;
using System.Diagnostics;
using System.IO;
using System.Web;
using Xunit;

namespace Calterix.Tests
{
	public class AutoUpdaterTests
	{
		[Fact]
		public void UpdateFolderReplacesTheApplicationFilesAndIsDeleted()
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
			Assert.Equal("new", File.ReadAllText(Path.Combine(app, "data.txt")));
			Assert.Equal("added", File.ReadAllText(Path.Combine(app, "sub", "added.txt")));
			Assert.False(Directory.Exists(Path.Combine(app, "TempDir")));
			Directory.Delete(root, true);
		}
	}
}
