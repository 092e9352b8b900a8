using System;
using System.IO;
using Calterix.Framework.Common;

namespace Calterix.Framework.Log
{
	/// <summary>
	/// Writes exceptions, with the time and the whole inner chain, to the text file
	/// &lt;LocalApplicationData&gt;/Calterix/Logs/&lt;name&gt;.log (under Mono ~/.local/share/Calterix/Logs).
	/// </summary>
	public class LogManager
	{
		private static readonly object SyncRoot = new object();
		private string _name;

		public LogManager(string name)
		{
			_name = name;
		}

		private string LogFile
		{
			get
			{
				string folder = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Calterix"), "Logs");
				return Path.Combine(folder, _name + ".log");
			}
		}

		public void Publish(Exception exception)
		{
			string path = LogFile;
			lock (SyncRoot)
			{
				Directory.CreateDirectory(Path.GetDirectoryName(path));
				using (StreamWriter writer = File.AppendText(path))
				{
					writer.WriteLine("[{0:yyyy-MM-dd HH:mm:ss}] {1}", DateTime.Now, AppDomain.CurrentDomain.FriendlyName);
					writer.Write(BaseApplicationException.ExportException(exception, 0));
					writer.WriteLine();
				}
			}
		}
	}
}
