/*
 * Builds one binary .resources file per culture from a resource directory. Process reads the
 * Htmls, Images, Icons and Strings subfolders, and each Process* method gets a resource id and
 * culture from the file name through CreateWriterByCulture, which caches one ResourceWriter per
 * culture. HTML pages are stored as byte arrays, GIF, ICO and BMP files as images, and text lines
 * as strings. Writers are generated only after all folders are read, and progress and per-file
 * errors go out through StatusChanged.
 */
using System;
using System.IO;
using System.Resources;
using System.Collections;
using System.Drawing;

using Calterix.Framework.IO;

namespace Calterix.Framework.Resources
{
	public class ResourceGenerator : IDisposable
	{
		private string _resourceDir = "";
		private string _targetDir = "";
		/// <summary>
		/// Maps a culture name to its ResourceWriter, so resources of every kind for one culture
		/// end up in the same output file.
		/// </summary>
		private Hashtable _resxWriters = new Hashtable();
		public event StatusChangedEventHander StatusChanged;


		public string ResourceDirectory
		{
			get
			{
				return _resourceDir;
			}
			set
			{
				_resourceDir = value;
			}
		}

		public string TargetDirectory
		{
			get
			{
				return _targetDir;
			}
			set
			{
				_targetDir = value;
			}
		}

		public ResourceGenerator()
		{
		}

		public ResourceGenerator(string resourcesDir, string targetDir)
		{
			_resourceDir = resourcesDir;
			_targetDir = targetDir;
		}

		public void Dispose()
		{
			foreach (ResourceWriter writer in _resxWriters.Values)
			{
				writer.Dispose();
			}
		}

		public void Process()
		{
			// A missing subfolder is skipped; writers exist only for cultures found in file names,
			// so no input files means no output files.
			if (Directory.Exists(_resourceDir + @"\Htmls"))
			{
				ProcessHtml(Directory.GetFiles(_resourceDir + @"\Htmls", "*.html"));
			}
			
			if (Directory.Exists(_resourceDir + @"\Images"))
			{
				ProcessImages(Directory.GetFiles(_resourceDir + @"\Images", "*.gif"));
			}

			if (Directory.Exists(_resourceDir + @"\Icons"))
			{
				ProcessIcons(Directory.GetFiles(_resourceDir + @"\Icons", "*.ico"));
				ProcessIcons(Directory.GetFiles(_resourceDir + @"\Icons", "*.bmp"));
			}

			if (Directory.Exists(_resourceDir + @"\Strings"))
			{
				ProcessStrings(Directory.GetFiles(_resourceDir + @"\Strings", "*.txt"));
			}

			// Generate runs only after all four folders, because a ResourceWriter accepts no more
			// resources once it has generated.
			foreach (ResourceWriter writer in _resxWriters.Values)
			{
				writer.Generate();
			}
		}

		protected virtual void OnStatusChanged(string msg)
		{
			if (StatusChanged != null)
			{
				StatusChanged(this, new StatusChangedEventArgs(msg));
			}
		}

		private void ProcessHtml(string[] files)
		{
			foreach (string file in files)
			{
				try
				{
					string resourceId = "";
					// The culture's writer is created before the file is read, so a file that
					// fails afterwards still leaves its culture file to be generated.
					string culture = CreateWriterByCulture(file, out resourceId);

					FileStream fs = File.OpenRead(file);
					// Read calls repeat until the whole page is in the buffer, and the stored
					// byte count is the total those calls returned.
					byte[] buffer = new byte[fs.Length];
					int read = 0;
					int count;
					while (read < buffer.Length && (count = fs.Read(buffer, read, buffer.Length - read)) > 0)
					{
						read += count;
					}
					// Copies only the bytes actually read, so the stored array is shorter than the
					// buffer if the stream ended early.
					byte[] b = new byte[read];
					System.Array.Copy(buffer, b, read);

					ResourceWriter writer = (ResourceWriter)_resxWriters[culture];

					if (writer != null)
					{
						writer.AddResource(resourceId, b);
					}

					OnStatusChanged("File " + file.Substring(file.LastIndexOf(DirectoryManager.DirectorySeparatorChar) + 1) + " was processed.");
				}
				catch (Exception ex)
				{
					// Any failure, such as a malformed file name or a resource id already added
					// for this culture, reports the file as skipped and continues with the next
					// file.
					OnStatusChanged(file.Substring(file.LastIndexOf(DirectoryManager.DirectorySeparatorChar) + 1) + " skipped.  Error: " + ex.Message);
				}
			}
		}

		private void ProcessImages(string[] files)
		{
			foreach (string file in files)
			{
				try
				{
					string resourceId = "";
					string culture = CreateWriterByCulture(file, out resourceId);

					Image img = Image.FromFile(file);

					ResourceWriter writer = (ResourceWriter)_resxWriters[culture];
					if (writer != null)
					{
						writer.AddResource(resourceId, img);
					}

					OnStatusChanged("File " + file.Substring(file.LastIndexOf(DirectoryManager.DirectorySeparatorChar) + 1) + " was processed.");
				}
				catch (Exception ex)
				{
					OnStatusChanged(file.Substring(file.LastIndexOf(DirectoryManager.DirectorySeparatorChar) + 1) + " skipped.  Error: " + ex.Message);
				}
			}
		}

		private void ProcessIcons(string[] files)
		{
			foreach (string file in files)
			{
				try
				{
					string resourceId = "";
					string culture = CreateWriterByCulture(file, out resourceId);

					// ICO and BMP files both load through Image.FromFile, so they are stored as
					// Image objects rather than raw bytes.
					Image img = Image.FromFile(file);

					ResourceWriter writer = (ResourceWriter)_resxWriters[culture];
					if (writer != null)
					{
						writer.AddResource(resourceId, img);
					}

					OnStatusChanged("File " + file.Substring(file.LastIndexOf(DirectoryManager.DirectorySeparatorChar) + 1) + " was processed.");
				}
				catch (Exception ex)
				{
					OnStatusChanged(file.Substring(file.LastIndexOf(DirectoryManager.DirectorySeparatorChar) + 1) + " skipped.  Error: " + ex.Message);
				}
			}
		}

		private void ProcessStrings(string[] files)
		{
			foreach (string file in files)
			{
				StreamReader reader = null;

				try
				{
					string resourceId = "";
					string culture = CreateWriterByCulture(file, out resourceId);

					reader = new StreamReader(file);
					string line = reader.ReadLine();
					while (line != null)
					{
						// Each non-empty line is key=value split at the first '=', e.g. Title=A=B
						// stores Title with content A=B; the id from the file name is replaced, so
						// only its culture is used.
						if (line != "")
						{
							// A line without '=' makes IndexOf return -1 and Substring throw,
							// ending this file there; lines already added stay in the writer.
							resourceId = line.Substring(0, line.IndexOf("="));
							string content = line.Substring(line.IndexOf("=") + 1);

							ResourceWriter writer = (ResourceWriter)_resxWriters[culture];
							if (writer != null)
							{
								writer.AddResource(resourceId, content);
							}
						}

						line = reader.ReadLine();
					}

					OnStatusChanged("File " + file.Substring(file.LastIndexOf(DirectoryManager.DirectorySeparatorChar) + 1) + " was processed.");
				}
				catch (Exception ex)
				{
					OnStatusChanged(file.Substring(file.LastIndexOf(DirectoryManager.DirectorySeparatorChar) + 1) + " skipped.  Error: " + ex.Message);
				}
				finally
				{
					if (reader != null)
					{
						reader.Close();
					}
				}
			}
		}

		private string CreateWriterByCulture(string file, out string resourceId)
		{
			// For a file named Messages.en-US.txt, dashIndex is the last character before the
			// final dot and backSlashIndex the first character of the name, so filename is
			// Messages.en-US.
			int dashIndex = file.LastIndexOf(".") - 1;
			int backSlashIndex = file.LastIndexOf(DirectoryManager.DirectorySeparatorChar) + 1;

			string filename = file.Substring(backSlashIndex, dashIndex - backSlashIndex + 1);

			// Splits at the first dot: id Messages, culture en-US; a.b.c.txt gives id a and
			// culture b.c, while Logo.gif leaves no dot, so Substring throws.
			int dotIndex = filename.IndexOf(".");
			resourceId = filename.Substring(0, dotIndex);
			string culture = filename.Substring(dotIndex + 1);

			if (!_resxWriters.ContainsKey(culture))
			{
				string resxFile = _targetDir + DirectoryManager.DirectorySeparatorChar + culture + ".resources";
				
				// An output file left by an earlier run is deleted the first time this generator
				// sees the culture.
				if (System.IO.File.Exists(resxFile))
				{
					System.IO.File.Delete(resxFile);
				}

				_resxWriters.Add(culture, new ResourceWriter(resxFile));

				OnStatusChanged("Culture " + culture + " was found.");
			}
			
			return culture;
		}

	}
}
