using System;
using System.Collections;
using System.IO;

namespace Calterix.Framework.IO
{
	/// <summary>
	/// Static helpers for files: existence, copies, moves, deletion and name checks.
	/// </summary>
	public sealed class FileManager
	{
		private static readonly char[] InvalidNameChars = { '\\', '/', ':', '*', '?', '"', '<', '>', '|' };
		private static readonly string[] ImageExtensions = { ".bmp", ".gif", ".jpg", ".jpeg", ".png", ".tif", ".tiff", ".ico", ".wmf", ".emf" };

		private FileManager()
		{
		}

		public static bool Exists(string path)
		{
			return path != null && File.Exists(path);
		}

		public static void Delete(string path)
		{
			if (File.Exists(path))
			{
				File.SetAttributes(path, FileAttributes.Normal);
				File.Delete(path);
			}
		}

		public static void Delete(ArrayList paths)
		{
			foreach (string path in paths)
			{
				Delete(path);
			}
		}

		/// <summary>
		/// Copies a file, overwriting the destination.
		/// </summary>
		public static void Copy(string sourcePath, string destinationPath)
		{
			File.Copy(sourcePath, destinationPath, true);
		}

		public static void Move(string sourcePath, string destinationPath)
		{
			File.Move(sourcePath, destinationPath);
		}

		/// <summary>
		/// True when the name is not empty and holds no character that a Windows file name may not hold.
		/// </summary>
		internal static bool IsNameValid(string name)
		{
			return name != null && name.Trim().Length > 0
				&& name.IndexOfAny(InvalidNameChars) < 0 && name.IndexOfAny(Path.GetInvalidFileNameChars()) < 0;
		}

		public static bool IsFilePathValid(string path)
		{
			return path != null && path.IndexOfAny(Path.GetInvalidPathChars()) < 0 && IsNameValid(Path.GetFileName(path));
		}

		public static void ValidateFileName(string name)
		{
			if (!IsNameValid(name))
			{
				throw new InvalidFileNameException(name);
			}
		}

		public static void ValidateFilePath(string path)
		{
			if (path != string.Empty && !IsFilePathValid(path))
			{
				throw new InvalidFileNameException(path);
			}
		}

		/// <summary>
		/// Throws InvalidFileNameException unless the name is a valid file name with an image extension.
		/// </summary>
		public static void ValidateImageFileName(string name)
		{
			ValidateFileName(Path.GetFileName(name));
			if (Array.IndexOf(ImageExtensions, Path.GetExtension(name).ToLower()) < 0)
			{
				throw new InvalidFileNameException(name);
			}
		}
	}
}
