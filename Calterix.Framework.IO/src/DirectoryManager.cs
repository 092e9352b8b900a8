using System;
using System.IO;

namespace Calterix.Framework.IO
{
	/// <summary>
	/// Static helpers for directories: existence, creation, deletion, moves and name checks.
	/// </summary>
	public sealed class DirectoryManager
	{
		/// <summary>
		/// The separator of this platform's paths, as a string so that it can be appended and searched.
		/// </summary>
		public static readonly string DirectorySeparatorChar = Path.DirectorySeparatorChar.ToString();

		private DirectoryManager()
		{
		}

		public static bool Exists(string path)
		{
			return path != null && Directory.Exists(path);
		}

		/// <summary>
		/// Creates the directory when it is missing. With overwrite, an existing one is emptied first.
		/// </summary>
		public static void Create(string path, bool overwrite)
		{
			if (overwrite && Directory.Exists(path))
			{
				Directory.Delete(path, true);
			}
			Directory.CreateDirectory(path);
		}

		public static void Delete(string path, bool recursive)
		{
			if (Directory.Exists(path))
			{
				Directory.Delete(path, recursive);
			}
		}

		public static void Move(string sourcePath, string destinationPath)
		{
			Directory.Move(sourcePath, destinationPath);
		}

		public static string GetCurrentDirectory()
		{
			return Directory.GetCurrentDirectory();
		}

		public static string[] GetFiles(string path, bool recursive)
		{
			return Directory.GetFiles(path, "*", recursive ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly);
		}

		/// <summary>
		/// Removes the separators at the end of a path, keeping a root such as "/" or "C:\".
		/// </summary>
		public static string TrimTerminalBackSlash(string path)
		{
			while (path.Length > 1 && (path.EndsWith("\\") || path.EndsWith("/")) && !path.EndsWith(":\\"))
			{
				path = path.Substring(0, path.Length - 1);
			}
			return path;
		}

		/// <summary>
		/// True when the text is a rooted path without characters that paths may not hold.
		/// </summary>
		public static bool IsDirectoryPathValid(string path)
		{
			if (path == null || path.Trim().Length == 0 || path.IndexOfAny(Path.GetInvalidPathChars()) >= 0)
			{
				return false;
			}
			try
			{
				return Path.IsPathRooted(path) && Path.GetFullPath(path).Length > 0;
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// Throws InvalidDirectoryNameException when the name holds a character that a file or folder name may not hold.
		/// </summary>
		public static void ValidateDirectoryName(string name)
		{
			if (!FileManager.IsNameValid(name))
			{
				throw new InvalidDirectoryNameException(name);
			}
		}

		public static void ValidateDirectoryPath(string path)
		{
			if (!IsDirectoryPathValid(path))
			{
				throw new InvalidDirectoryNameException(path);
			}
		}
	}
}
