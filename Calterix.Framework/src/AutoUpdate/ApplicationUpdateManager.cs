using System;
using System.Collections;
using System.Configuration;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Threading;
using System.Windows.Forms;
using System.Xml;

namespace Calterix.Framework.AutoUpdate
{
	/// <summary>
	/// Checks the update server for a newer version of each configured application and downloads
	/// it into the application's TempDir. Start runs on a worker thread until Stop(); it checks at
	/// once and then every poll interval. Events are raised on that thread, synchronously:
	/// UpdateAvailable when the manifest's version is newer than the running one (a handler may
	/// call Stop(applicationName) to decline), then DownloadStarted, DownloadCompleted and, when
	/// every file's size and hash match the manifest, FilesValidated. An application is downloaded
	/// once per run. The settings are described on UpdaterConfiguration.
	/// </summary>
	public class ApplicationUpdateManager
	{
		public event UpdaterActionEventHandler UpdateAvailable;
		public event UpdaterActionEventHandler DownloadStarted;
		public event UpdaterActionEventHandler DownloadCompleted;
		public event UpdaterActionEventHandler FilesValidated;

		private UpdaterConfiguration _configuration;
		private Version _currentVersion;
		private ManualResetEvent _stopEvent = new ManualResetEvent(false);
		private Hashtable _stoppedApplications = Hashtable.Synchronized(new Hashtable());
		private Hashtable _downloading = Hashtable.Synchronized(new Hashtable());

		public ApplicationUpdateManager()
			: this(UpdaterConfiguration.FromAppSettings(ConfigurationManager.AppSettings), new Version(Application.ProductVersion))
		{
		}

		internal ApplicationUpdateManager(UpdaterConfiguration configuration, Version currentVersion)
		{
			_configuration = configuration;
			_currentVersion = currentVersion;
		}

		public UpdaterConfiguration UpdaterConfiguration
		{
			get { return _configuration; }
		}

		public void Start()
		{
			int interval = int.MaxValue;
			foreach (ApplicationConfiguration application in _configuration)
			{
				interval = Math.Min(interval, application.Server.PollInterval);
			}
			if (interval == int.MaxValue)
			{
				return;
			}
			try
			{
				do
				{
					foreach (ApplicationConfiguration application in _configuration)
					{
						if (!IsStopped(application.Name))
						{
							CheckForUpdate(application);
						}
					}
				}
				while (!_stopEvent.WaitOne(TimeSpan.FromSeconds(interval), false));
			}
			catch (ThreadInterruptedException)
			{
			}
		}

		/// <summary>
		/// Ends Start: at once while it waits, after the current file while it downloads.
		/// </summary>
		public void Stop()
		{
			_stopEvent.Set();
		}

		/// <summary>
		/// Stops checking and downloading for one application, e.g. when the user declines.
		/// </summary>
		public void Stop(string applicationName)
		{
			_stoppedApplications[applicationName] = true;
		}

		public bool IsDownloading(string applicationName)
		{
			return _downloading.ContainsKey(applicationName);
		}

		internal bool IsNewer(ServerInformation information)
		{
			return new Version(information.AvailableVersion) > _currentVersion;
		}

		private bool IsStopped(string applicationName)
		{
			return _stopEvent.WaitOne(0, false) || _stoppedApplications.ContainsKey(applicationName);
		}

		/// <summary>
		/// An unreachable server or a bad manifest or download is left for the next check.
		/// </summary>
		private void CheckForUpdate(ApplicationConfiguration application)
		{
			try
			{
				ServerInformation information;
				using (WebClient client = new WebClient())
				{
					information = ServerInformation.Parse(client.DownloadString(application.Server.ManifestUrl));
				}
				if (!IsNewer(information))
				{
					return;
				}
				UpdaterActionEventArgs e = new UpdaterActionEventArgs(application.Name, information);
				Raise(UpdateAvailable, e);
				if (IsStopped(application.Name))
				{
					return;
				}
				_downloading[application.Name] = true;
				try
				{
					if (Download(application, information, e))
					{
						Stop(application.Name);
						Raise(FilesValidated, e);
					}
				}
				finally
				{
					_downloading.Remove(application.Name);
				}
			}
			catch (WebException)
			{
			}
			catch (IOException)
			{
			}
			catch (XmlException)
			{
			}
			catch (FormatException)
			{
			}
			catch (ArgumentException)
			{
			}
		}

		/// <summary>
		/// Downloads every file of the manifest from DownloadUrl into TempDir (emptied first), then
		/// checks them; returns whether all arrived and match.
		/// </summary>
		private bool Download(ApplicationConfiguration application, ServerInformation information, UpdaterActionEventArgs e)
		{
			string folder = Path.Combine(application.Client.BaseDir, application.Client.TempDir);
			if (Directory.Exists(folder))
			{
				Directory.Delete(folder, true);
			}
			Directory.CreateDirectory(folder);

			Raise(DownloadStarted, e);
			Uri baseUri = new Uri(information.DownloadUrl.EndsWith("/") ? information.DownloadUrl : information.DownloadUrl + "/");
			using (WebClient client = new WebClient())
			{
				foreach (ManifestFile file in information.Files)
				{
					if (IsStopped(application.Name))
					{
						Directory.Delete(folder, true);
						return false;
					}
					string target = LocalPath(folder, file.Name);
					Directory.CreateDirectory(Path.GetDirectoryName(target));
					client.DownloadFile(new Uri(baseUri, file.Name), target);
				}
			}
			Raise(DownloadCompleted, e);

			foreach (ManifestFile file in information.Files)
			{
				if (!IsValid(LocalPath(folder, file.Name), file))
				{
					Directory.Delete(folder, true);
					return false;
				}
			}
			return true;
		}

		private static string LocalPath(string folder, string name)
		{
			return Path.Combine(folder, name.Replace('/', Path.DirectorySeparatorChar).Replace('\\', Path.DirectorySeparatorChar));
		}

		private static bool IsValid(string path, ManifestFile file)
		{
			FileInfo info = new FileInfo(path);
			if (!info.Exists || info.Length != file.Size)
			{
				return false;
			}
			using (SHA256 sha = SHA256.Create())
			using (FileStream stream = File.OpenRead(path))
			{
				return string.Compare(BitConverter.ToString(sha.ComputeHash(stream)).Replace("-", ""), file.Sha256, true) == 0;
			}
		}

		private void Raise(UpdaterActionEventHandler handler, UpdaterActionEventArgs e)
		{
			if (handler != null)
			{
				handler(this, e);
			}
		}
	}
}
