using System;
using System.Collections;
using System.Collections.Specialized;
using System.Configuration;
using System.Reflection;

namespace Calterix.Framework.AutoUpdate
{
	/// <summary>
	/// The updater settings of each application, by application name, read from the program's
	/// appSettings: UpdaterApplicationName (default: the program's assembly name),
	/// UpdaterServerManifest (the manifest's http:// or file:// address), UpdaterTempDir (the
	/// download folder, relative to the program's folder; default "UpdateDir") and
	/// UpdaterPollInterval (seconds between checks; default 3600).
	/// </summary>
	public class UpdaterConfiguration : IEnumerable
	{
		private ArrayList _applications = new ArrayList();

		public ApplicationConfiguration this[string applicationName]
		{
			get
			{
				foreach (ApplicationConfiguration application in _applications)
				{
					if (application.Name == applicationName)
					{
						return application;
					}
				}
				return null;
			}
		}

		public IEnumerator GetEnumerator()
		{
			return _applications.GetEnumerator();
		}

		internal void Add(ApplicationConfiguration application)
		{
			_applications.Add(application);
		}

		internal static UpdaterConfiguration FromAppSettings(NameValueCollection settings)
		{
			UpdaterConfiguration configuration = new UpdaterConfiguration();
			string manifest = settings["UpdaterServerManifest"];
			if (manifest == null || manifest.Length == 0)
			{
				return configuration;
			}
			string name = settings["UpdaterApplicationName"];
			if (name == null || name.Length == 0)
			{
				Assembly entry = Assembly.GetEntryAssembly();
				name = entry == null ? AppDomain.CurrentDomain.FriendlyName : entry.GetName().Name;
			}
			string tempDir = settings["UpdaterTempDir"];
			string interval = settings["UpdaterPollInterval"];
			configuration.Add(new ApplicationConfiguration(name,
				new ClientConfiguration(AppDomain.CurrentDomain.BaseDirectory, tempDir == null || tempDir.Length == 0 ? "UpdateDir" : tempDir),
				new ServerConfiguration(manifest, interval == null || interval.Length == 0 ? 3600 : int.Parse(interval))));
			return configuration;
		}
	}

	public class ApplicationConfiguration
	{
		private string _name;
		private ClientConfiguration _client;
		private ServerConfiguration _server;

		public ApplicationConfiguration(string name, ClientConfiguration client, ServerConfiguration server)
		{
			_name = name;
			_client = client;
			_server = server;
		}

		public string Name
		{
			get { return _name; }
		}

		public ClientConfiguration Client
		{
			get { return _client; }
		}

		public ServerConfiguration Server
		{
			get { return _server; }
		}
	}

	/// <summary>
	/// The program's folder and the download folder (TempDir, relative to BaseDir).
	/// </summary>
	public class ClientConfiguration
	{
		private string _baseDir;
		private string _tempDir;

		public ClientConfiguration(string baseDir, string tempDir)
		{
			_baseDir = baseDir;
			_tempDir = tempDir;
		}

		public string BaseDir
		{
			get { return _baseDir; }
		}

		public string TempDir
		{
			get { return _tempDir; }
		}
	}

	/// <summary>
	/// Where the manifest is, and how many seconds pass between two checks.
	/// </summary>
	public class ServerConfiguration
	{
		private string _manifestUrl;
		private int _pollInterval;

		public ServerConfiguration(string manifestUrl, int pollInterval)
		{
			_manifestUrl = manifestUrl;
			_pollInterval = pollInterval;
		}

		public string ManifestUrl
		{
			get { return _manifestUrl; }
		}

		public int PollInterval
		{
			get { return _pollInterval; }
		}
	}
}
