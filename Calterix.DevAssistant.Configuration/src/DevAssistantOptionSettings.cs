/*
 * Persists user options in the per-user registry under subkeys of the product key, each behind a
 * static property with a cached field. A getter reads the registry only while its field holds a
 * not-loaded marker (empty string, null, or a negative number). When nothing usable is stored, it
 * substitutes a default and writes that default back; setters cache and persist at once.
 * WindowsVisualStyle also regenerates the application manifest beside the executable from one of
 * two constant definitions whenever it is set or falls back to its default. The registry hive
 * comes from DevAssistantConfigurationSettings.WindowsBaseKey.
 */
using System;
using System.IO;
using System.Reflection;
using System.Configuration;
using System.Threading;
using System.Text;
using Microsoft.Win32;
using Calterix.Framework.IO;
using Calterix.DevAssistant.Resources;

namespace Calterix.DevAssistant.Configuration
{
	/// <summary>
	/// Application options settings.
	/// </summary>
	public class DevAssistantOptionSettings
	{
		/// <summary>
		/// Empty string and -1 mark a field as not yet loaded, and the getters test for these
		/// markers. Setting an int option to a negative value therefore makes the next get read the
		/// registry again.
		/// </summary>
		private static string _language = string.Empty;
		private static int _windowsVisualStyle = -1;
		private static string _lastAccessedApplication = string.Empty;
		/// <summary>
		/// Unlike the other strings this starts as null; its getter treats null and empty alike.
		/// </summary>
		private static string _splashTopMostIndicator = null;
		private static string _defaultRegexLibrary = string.Empty;
		private static int _defaultThumbailImageWidth = -1;
		private static int _defaultThumbailImageHeight = -1;


		/// <summary>
		/// Gets or sets the language.
		/// </summary>
		public static string Language
		{
			get
			{
				if(_language.Length == 0)
				{
					// Specifies the CultureFullName instead of CultureName to avoid unnecessary "cust" characters when customizing culture
					_language = RegistryManager.RetrieveRegistry(DevAssistantConfigurationSettings.WindowsBaseKey, @"Software\Calterix\Calterix DevAssistant\Environment", "Language");
					// When nothing is stored, the language is derived from the thread's UI culture
					// name through CultureHelper and saved, so later reads return the stored
					// value. DevAssistantConfigurationSettings.CurrentCulture later checks it
					// against the supported cultures and replaces an unknown one with English.
					if(_language == null || _language.Length == 0)
					{
						_language = CultureHelper.CultureFullName(Thread.CurrentThread.CurrentUICulture.Name);
						RegistryManager.PersistRegistryChange(DevAssistantConfigurationSettings.WindowsBaseKey, @"Software\Calterix\Calterix DevAssistant\Environment", "Language", _language);
					}
				}

				return _language;
			}
			set
			{
				_language = value;
				RegistryManager.PersistRegistryChange(DevAssistantConfigurationSettings.WindowsBaseKey, @"Software\Calterix\Calterix DevAssistant\Environment", "Language", value);
			}
		}

		/// <summary>
		/// Gets or sets the Windows visual style.
		/// </summary>
		public static int WindowsVisualStyle
		{
			get
			{
				if(_windowsVisualStyle < 0)
				{
					string tempStyle = RegistryManager.RetrieveRegistry(DevAssistantConfigurationSettings.WindowsBaseKey, @"Software\Calterix\Calterix DevAssistant\Environment", "WindowsVisualStyle");
					// 1 is the default; 0 selects the traditional manifest and any other value the
					// XP one.
					_windowsVisualStyle = 1;
					if(tempStyle != null && tempStyle.Length > 0)
					{
						try
						{
							// Stored text that does not parse throws here. The catch resets the
							// value to 1, overwrites the stored value and rewrites the manifest.
							// Since the value is 1 in that branch, the XP definition is written.
							_windowsVisualStyle = int.Parse(tempStyle);
						}
						catch
						{
							_windowsVisualStyle = 1;
							RegistryManager.PersistRegistryChange(DevAssistantConfigurationSettings.WindowsBaseKey, @"Software\Calterix\Calterix DevAssistant\Environment", "WindowsVisualStyle", _windowsVisualStyle.ToString());
							// The manifest path is the application base directory plus the fixed
							// executable manifest name; FileMode.Create overwrites an existing
							// file, so the previous definition is replaced, not appended to.
							string manifestFile = AppDomain.CurrentDomain.BaseDirectory.ToString()+"Calterix.DevAssistant.exe.manifest";

							using(FileStream fs = File.Open(manifestFile, FileMode.Create, FileAccess.Write))
							{
								byte[] customManifest = null;

								if(_windowsVisualStyle == 0)
								{
									customManifest = new UTF8Encoding(true).GetBytes(DevAssistantConstants.TraditionalVisualStyleDefinition);
								}
								else
								{
									customManifest = new UTF8Encoding(true).GetBytes(DevAssistantConstants.XPVisualStyleDefinition);
								}

								fs.Write(customManifest, 0, customManifest.Length);
							}
						}
					}
					else
					{
						// With no stored value, the default 1 is saved and the manifest is
						// written, the same as after a parse failure.
						RegistryManager.PersistRegistryChange(DevAssistantConfigurationSettings.WindowsBaseKey, @"Software\Calterix\Calterix DevAssistant\Environment", "WindowsVisualStyle", _windowsVisualStyle.ToString());
						string manifestFile = AppDomain.CurrentDomain.BaseDirectory.ToString()+"Calterix.DevAssistant.exe.manifest";

						using(FileStream fs = File.Open(manifestFile, FileMode.Create, FileAccess.Write))
						{
							byte[] customManifest = null;

							if(_windowsVisualStyle == 0)
							{
								customManifest = new UTF8Encoding(true).GetBytes(DevAssistantConstants.TraditionalVisualStyleDefinition);
							}
							else
							{
								customManifest = new UTF8Encoding(true).GetBytes(DevAssistantConstants.XPVisualStyleDefinition);
							}

							fs.Write(customManifest, 0, customManifest.Length);
						}
					}
				}

				// A successfully parsed value is returned without touching the manifest file.
				return _windowsVisualStyle;
			}
			set
			{
				// The field is assigned before the manifest content is chosen, so the file matches
				// the new value. If File.Open throws, the field and the registry call have already
				// been updated.
				_windowsVisualStyle = value;
				RegistryManager.PersistRegistryChange(DevAssistantConfigurationSettings.WindowsBaseKey, @"Software\Calterix\Calterix DevAssistant\Environment", "WindowsVisualStyle", value.ToString());
				string manifestFile = AppDomain.CurrentDomain.BaseDirectory.ToString()+"Calterix.DevAssistant.exe.manifest";
				
				using (FileStream file = File.Open(manifestFile, FileMode.Create, FileAccess.Write))
				{
					byte[] customManifest = null;
					
					if(_windowsVisualStyle == 0)
					{
						customManifest = new UTF8Encoding(true).GetBytes(DevAssistantConstants.TraditionalVisualStyleDefinition);
					}
					else
					{
						customManifest = new UTF8Encoding(true).GetBytes(DevAssistantConstants.XPVisualStyleDefinition);
					}
					
					file.Write(customManifest, 0, customManifest.Length);
				}
			}
		}

		/// <summary>
		/// Gets or sets the default Regex library.
		/// </summary>
		public static string DefaultRegexLibrary
		{
			get
			{
				if(_defaultRegexLibrary.Length == 0)
				{
					// The default path is the calling assembly's directory, then the Regular
					// Expression Checker folder and DevAssistant.regexlib, joined with
					// DirectoryManager's separator.
					_defaultRegexLibrary = RegistryManager.RetrieveRegistry(DevAssistantConfigurationSettings.WindowsBaseKey, @"Software\Calterix\Calterix DevAssistant\Regular Expression Checker", "DefaultRegexLibrary");
					if(_defaultRegexLibrary == null || _defaultRegexLibrary.Length == 0)
					{
						string tempRegexLibrary = Assembly.GetCallingAssembly().Location;
						_defaultRegexLibrary = tempRegexLibrary.Substring(0, tempRegexLibrary.LastIndexOf(DirectoryManager.DirectorySeparatorChar)+1) + @"Regular Expression Checker"+DirectoryManager.DirectorySeparatorChar+"DevAssistant.regexlib";
						RegistryManager.PersistRegistryChange(DevAssistantConfigurationSettings.WindowsBaseKey, @"Software\Calterix\Calterix DevAssistant\Regular Expression Checker", "DefaultRegexLibrary", _defaultRegexLibrary);
					}
				}

				return _defaultRegexLibrary;
			}
			set
			{
				_defaultRegexLibrary = value;
				RegistryManager.PersistRegistryChange(DevAssistantConfigurationSettings.WindowsBaseKey, @"Software\Calterix\Calterix DevAssistant\Regular Expression Checker", "DefaultRegexLibrary", value);
			}
		}

		/// <summary>
		/// Gets or sets the default thumbnail image width.
		/// </summary>
		public static int DefaultThumbnailImageWidth
		{
			get
			{
				if(_defaultThumbailImageWidth < 0)
				{
					string storedValue = RegistryManager.RetrieveRegistry(DevAssistantConfigurationSettings.WindowsBaseKey, @"Software\Calterix\Calterix DevAssistant\Thumbnail Image Maker", "DefaultThumbnailImageWidth");
					// 100 is the default width, and stored text that fails to parse is replaced by
					// 100 in both the field and the registry. A stored negative number such as -5
					// is returned, but because the field is then below zero the next get reads the
					// registry again.
					_defaultThumbailImageWidth = 100;
					if(storedValue != null && storedValue.Length > 0)
					{
						try
						{
							_defaultThumbailImageWidth = int.Parse(storedValue);
						}
						catch
						{
							_defaultThumbailImageWidth = 100;
							RegistryManager.PersistRegistryChange(DevAssistantConfigurationSettings.WindowsBaseKey, @"Software\Calterix\Calterix DevAssistant\Thumbnail Image Maker", "DefaultThumbnailImageWidth", _defaultThumbailImageWidth.ToString());
						}
					}
					else
					{
						RegistryManager.PersistRegistryChange(DevAssistantConfigurationSettings.WindowsBaseKey, @"Software\Calterix\Calterix DevAssistant\Thumbnail Image Maker", "DefaultThumbnailImageWidth", _defaultThumbailImageWidth.ToString());
					}
				}

				return _defaultThumbailImageWidth;
			}
			set
			{
				_defaultThumbailImageWidth = value;
				RegistryManager.PersistRegistryChange(DevAssistantConfigurationSettings.WindowsBaseKey, @"Software\Calterix\Calterix DevAssistant\Thumbnail Image Maker", "DefaultThumbnailImageWidth", value.ToString());
			}
		}

		/// <summary>
		/// Gets or sets the default thumbnail image height.
		/// </summary>
		public static int DefaultThumbnailImageHeight
		{
			get
			{
				if(_defaultThumbailImageHeight < 0)
				{
					string storedValue = RegistryManager.RetrieveRegistry(DevAssistantConfigurationSettings.WindowsBaseKey, @"Software\Calterix\Calterix DevAssistant\Thumbnail Image Maker", "DefaultThumbnailImageHeight");
					// Follows the width property's pattern, with 75 as the default height.
					_defaultThumbailImageHeight = 75;
					if(storedValue != null && storedValue != string.Empty)
					{
						try
						{
							_defaultThumbailImageHeight = int.Parse(storedValue);
						}
						catch
						{
							_defaultThumbailImageHeight = 75;
							RegistryManager.PersistRegistryChange(DevAssistantConfigurationSettings.WindowsBaseKey, @"Software\Calterix\Calterix DevAssistant\Thumbnail Image Maker", "DefaultThumbnailImageHeight", _defaultThumbailImageHeight.ToString());
						}
					}
					else
					{
						RegistryManager.PersistRegistryChange(DevAssistantConfigurationSettings.WindowsBaseKey, @"Software\Calterix\Calterix DevAssistant\Thumbnail Image Maker", "DefaultThumbnailImageHeight", _defaultThumbailImageHeight.ToString());
					}
				}

				return _defaultThumbailImageHeight;
			}
			set
			{
				_defaultThumbailImageHeight = value;
				RegistryManager.PersistRegistryChange(DevAssistantConfigurationSettings.WindowsBaseKey, @"Software\Calterix\Calterix DevAssistant\Thumbnail Image Maker", "DefaultThumbnailImageHeight", value.ToString());
			}
		}

		/// <summary>
		/// Gets or sets the last accessed application.
		/// </summary>
		public static string LastAccessedApplication
		{
			get
			{
				if(_lastAccessedApplication.Length == 0)
				{
					// Stored directly under the product key rather than under a subkey; defaults
					// to Resource Manager when missing.
					_lastAccessedApplication = RegistryManager.RetrieveRegistry(DevAssistantConfigurationSettings.WindowsBaseKey, @"Software\Calterix\Calterix DevAssistant", "LastAccessedApplication");
					if(_lastAccessedApplication == null || _lastAccessedApplication.Length == 0)
					{
						_lastAccessedApplication = "Resource Manager";
						RegistryManager.PersistRegistryChange(DevAssistantConfigurationSettings.WindowsBaseKey, @"Software\Calterix\Calterix DevAssistant", "LastAccessedApplication", _lastAccessedApplication);
					}
				}

				return _lastAccessedApplication;
			}

			set
			{
				_lastAccessedApplication = value;
				RegistryManager.PersistRegistryChange(DevAssistantConfigurationSettings.WindowsBaseKey, @"Software\Calterix\Calterix DevAssistant", "LastAccessedApplication", value);
			}
		}
		
		/// <summary>
		/// Gets or sets the SplashTopMostIndicator value.
		/// </summary>
		public static string SplashTopMostIndicator
		{
			get
			{
				// Null or empty triggers a registry read; when nothing is stored the indicator
				// defaults to Y and is saved.
				if(_splashTopMostIndicator == null || _splashTopMostIndicator.Length == 0)
				{
					_splashTopMostIndicator = RegistryManager.RetrieveRegistry(DevAssistantConfigurationSettings.WindowsBaseKey, @"Software\Calterix\Calterix DevAssistant\Environment", "SplashTopMostIndicator");
					if(_splashTopMostIndicator == null || _splashTopMostIndicator.Length == 0)
					{
						_splashTopMostIndicator = "Y";
						RegistryManager.PersistRegistryChange(DevAssistantConfigurationSettings.WindowsBaseKey, @"Software\Calterix\Calterix DevAssistant\Environment", "SplashTopMostIndicator", _splashTopMostIndicator);
					}
				}

				return _splashTopMostIndicator;
			}
		
			set
			{
				_splashTopMostIndicator = value;
				RegistryManager.PersistRegistryChange(DevAssistantConfigurationSettings.WindowsBaseKey, @"Software\Calterix\Calterix DevAssistant\Environment", "SplashTopMostIndicator", value);
			}
		}

	}
}
