using System;
using System.Collections;
using System.Xml;

namespace Calterix.Framework.AutoUpdate
{
	/// <summary>
	/// What the update server's manifest says: the newest version, the address its files are under
	/// (DownloadUrl), and each file's name, size and SHA-256 hash. The manifest reads:
	/// &lt;manifest application="..." version="2.1.0.0" downloadUrl="http://host/app/2.1.0.0/"&gt;
	///   &lt;file name="bin/x.dll" size="1234" sha256="..." /&gt; ...&lt;/manifest&gt;
	/// </summary>
	public class ServerInformation
	{
		private string _availableVersion;
		private string _downloadUrl;
		private ArrayList _files = new ArrayList();

		public string AvailableVersion
		{
			get { return _availableVersion; }
		}

		public string DownloadUrl
		{
			get { return _downloadUrl; }
		}

		internal ArrayList Files
		{
			get { return _files; }
		}

		internal static ServerInformation Parse(string manifestXml)
		{
			XmlDocument document = new XmlDocument();
			document.LoadXml(manifestXml);
			XmlElement root = document.DocumentElement;
			ServerInformation information = new ServerInformation();
			information._availableVersion = root.GetAttribute("version");
			information._downloadUrl = root.GetAttribute("downloadUrl");
			foreach (XmlElement file in root.SelectNodes("file"))
			{
				information._files.Add(new ManifestFile(file.GetAttribute("name"), long.Parse(file.GetAttribute("size")), file.GetAttribute("sha256")));
			}
			return information;
		}
	}

	internal class ManifestFile
	{
		public readonly string Name;
		public readonly long Size;
		public readonly string Sha256;

		public ManifestFile(string name, long size, string sha256)
		{
			Name = name;
			Size = size;
			Sha256 = sha256;
		}
	}
}
