using System;
using Microsoft.Win32;

namespace Calterix.Framework.IO
{
	/// <summary>
	/// Reads and writes string values under a registry key.
	/// </summary>
	public sealed class RegistryManager
	{
		private RegistryManager()
		{
		}

		/// <summary>
		/// Returns the value as a string, or null when the key or the value is missing.
		/// </summary>
		public static string RetrieveRegistry(RegistryKey baseKey, string subKeyPath, string valueName)
		{
			using (RegistryKey key = baseKey.OpenSubKey(subKeyPath))
			{
				if (key == null)
				{
					return null;
				}
				object value = key.GetValue(valueName);
				return value == null ? null : value.ToString();
			}
		}

		/// <summary>
		/// Writes the value, creating the key when it is missing.
		/// </summary>
		public static void PersistRegistryChange(RegistryKey baseKey, string subKeyPath, string valueName, string value)
		{
			using (RegistryKey key = baseKey.CreateSubKey(subKeyPath))
			{
				key.SetValue(valueName, value == null ? string.Empty : value);
			}
		}

		public static void DeleteSubKeyTree(RegistryKey baseKey, string parentPath, string childKeyName)
		{
			using (RegistryKey key = baseKey.OpenSubKey(parentPath, true))
			{
				if (key == null)
				{
					return;
				}
				// Key names are case-insensitive.
				foreach (string name in key.GetSubKeyNames())
				{
					if (string.Compare(name, childKeyName, true) == 0)
					{
						key.DeleteSubKeyTree(name);
					}
				}
			}
		}
	}
}
