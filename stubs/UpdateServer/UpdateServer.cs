// Stand-in for the update web server that ApplicationUpdateManager (Calterix.Framework.AutoUpdate)
// asks for the newest version, which these machines lack. It serves, over HTTP on this machine,
// the versions kept in a folder laid out as <root>/<ApplicationName>/<version>/<files>:
//   GET /<ApplicationName>/manifest.xml      the manifest of the highest version folder
//   GET /<ApplicationName>/<version>/<path>  one file of that version (a folder gives a list)
// Start: mono Calterix.UpdateServer.exe [root] [port]; root defaults to ~/CalterixUpdates,
// port to 8765 (http://127.0.0.1:8765/).
using System;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Xml;

namespace Calterix.UpdateServer
{
	public class UpdateServer
	{
		private string _root;
		private string _prefix;

		public UpdateServer(string root, int port)
		{
			_root = Path.GetFullPath(root);
			_prefix = string.Format("http://127.0.0.1:{0}/", port);
		}

		public static void Main(string[] args)
		{
			string root = args.Length > 0 ? args[0] : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "CalterixUpdates");
			int port = args.Length > 1 ? int.Parse(args[1]) : 8765;
			new UpdateServer(root, port).Run();
		}

		public void Run()
		{
			HttpListener listener = new HttpListener();
			listener.Prefixes.Add(_prefix);
			listener.Start();
			Console.WriteLine("Update server: {0} serves {1}", _prefix, _root);
			while (true)
			{
				HttpListenerContext context = listener.GetContext();
				try
				{
					Serve(context);
				}
				catch (Exception ex)
				{
					Console.WriteLine("{0}: {1}", context.Request.Url, ex.Message);
					context.Response.StatusCode = 500;
				}
				context.Response.Close();
			}
		}

		private void Serve(HttpListenerContext context)
		{
			string[] parts = Uri.UnescapeDataString(context.Request.Url.AbsolutePath).Trim('/').Split('/');
			Console.WriteLine("GET {0}", context.Request.Url.AbsolutePath);
			string path = Path.GetFullPath(Path.Combine(_root, string.Join(Path.DirectorySeparatorChar.ToString(), parts)));
			if (!path.StartsWith(_root))
			{
				context.Response.StatusCode = 404;
			}
			else if (parts.Length == 2 && parts[1] == "manifest.xml" && Directory.Exists(Path.Combine(_root, parts[0])))
			{
				Write(context, "text/xml", Encoding.UTF8.GetBytes(Manifest(parts[0])));
			}
			else if (File.Exists(path))
			{
				Write(context, "application/octet-stream", File.ReadAllBytes(path));
			}
			else if (Directory.Exists(path))
			{
				StringBuilder html = new StringBuilder("<html><body><ul>");
				foreach (string file in Directory.GetFiles(path, "*", SearchOption.AllDirectories))
				{
					string name = file.Substring(path.Length + 1).Replace(Path.DirectorySeparatorChar, '/');
					html.AppendFormat("<li><a href=\"{0}\">{0}</a></li>", name);
				}
				html.Append("</ul></body></html>");
				Write(context, "text/html", Encoding.UTF8.GetBytes(html.ToString()));
			}
			else
			{
				context.Response.StatusCode = 404;
			}
		}

		/// <summary>
		/// The manifest of the application's highest version folder: its version, its address, and
		/// each file's path, size and SHA-256 hash.
		/// </summary>
		private string Manifest(string application)
		{
			string newest = null;
			Version newestVersion = null;
			foreach (string folder in Directory.GetDirectories(Path.Combine(_root, application)))
			{
				Version version;
				if (Version.TryParse(Path.GetFileName(folder), out version) && (newestVersion == null || version > newestVersion))
				{
					newest = folder;
					newestVersion = version;
				}
			}
			XmlDocument document = new XmlDocument();
			XmlElement manifest = document.CreateElement("manifest");
			document.AppendChild(manifest);
			manifest.SetAttribute("application", application);
			if (newest != null)
			{
				manifest.SetAttribute("version", newestVersion.ToString());
				manifest.SetAttribute("downloadUrl", _prefix + Uri.EscapeDataString(application) + "/" + newestVersion + "/");
				using (SHA256 sha = SHA256.Create())
				{
					foreach (string file in Directory.GetFiles(newest, "*", SearchOption.AllDirectories))
					{
						XmlElement element = document.CreateElement("file");
						element.SetAttribute("name", file.Substring(newest.Length + 1).Replace(Path.DirectorySeparatorChar, '/'));
						element.SetAttribute("size", new FileInfo(file).Length.ToString());
						element.SetAttribute("sha256", BitConverter.ToString(sha.ComputeHash(File.ReadAllBytes(file))).Replace("-", ""));
						manifest.AppendChild(element);
					}
				}
			}
			return document.OuterXml;
		}

		private static void Write(HttpListenerContext context, string contentType, byte[] content)
		{
			context.Response.ContentType = contentType;
			context.Response.ContentLength64 = content.Length;
			context.Response.OutputStream.Write(content, 0, content.Length);
		}
	}
}
