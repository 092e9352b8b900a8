/*
 * Holds process-wide application settings as static members. Some are read lazily from the
 * per-user registry through RegistryManager and written back when set. Others are built on first
 * access: supported cultures from the SupportedCultures configuration section, the current
 * culture, and the command and log managers. All registry access goes through WindowsBaseKey,
 * which starts as the current-user hive. ApplyCulture switches the language: it sets the thread's
 * UI culture, fills in an empty language option, then reloads button sizes from resources, falling
 * back to constants.
 */
using System;
using System.Reflection;
using System.Collections;
using System.Collections.Specialized;
using System.Configuration;
using System.Globalization;
using System.Threading;
using Microsoft.Win32;
using Calterix.Framework.IO;
using Calterix.Framework.WinForms;
using Calterix.Framework.Log;
using Calterix.Framework.Resources;
using Calterix.DevAssistant.Resources;
using Calterix.DevAssistant.Configuration;

namespace Calterix.DevAssistant.Configuration
{
	/// <summary>
	/// Application configurations entry point.
	/// </summary>
	public class DevAssistantConfigurationSettings
	{
		#region --- Static Fields ---
		/// <summary>
		/// Every registry read and write in this class and in DevAssistantOptionSettings passes
		/// this key, so replacing it through WindowsBaseKey redirects all of them; values already
		/// cached are not reloaded.
		/// </summary>
		private static RegistryKey _windowsBaseKey = Registry.CurrentUser;
		private static BaseResourceManager _resourceManager = new BaseResourceManager(typeof(DevAssistantResourceAgent));

		private static CultureInfo _culture = null;
		private static SortedList _supportedCultures = null;
		private static LogManager _logManager = null;
		private static CommandManager _commandManager = null;

		/// <summary>
		/// Public defaults used until CustomizeButtonDefaultSize runs; after that they hold the
		/// resource values or the DevAssistantConstants fallbacks.
		/// </summary>
		public static int _buttonHeight = 28;
		public static int _buttonWidth1 = 96;
		public static int _buttonWidth2 = 38;
		private static string _lastVisitedFolder = null;
		private static string _lastOpenedRegexLibrary = null;
		#endregion

		#region --- Static Properties ---
		public static string LastOpenedRegexLibrary
		{
			get
			{
				// Null or empty counts as not loaded, so the registry is consulted on every get
				// until a non-empty value is read or assigned.
				if(_lastOpenedRegexLibrary == null || _lastOpenedRegexLibrary.Length == 0)
				{
					_lastOpenedRegexLibrary = RegistryManager.RetrieveRegistry(DevAssistantConfigurationSettings.WindowsBaseKey, @"Software\Calterix\Calterix DevAssistant\Regular Expression Checker", "LastOpenedRegexLibrary");
				}
				return _lastOpenedRegexLibrary;
			}
			set
			{
				_lastOpenedRegexLibrary = value;
				RegistryManager.PersistRegistryChange(DevAssistantConfigurationSettings.WindowsBaseKey, @"Software\Calterix\Calterix DevAssistant\Regular Expression Checker", "LastOpenedRegexLibrary", value);
			}
		}

		public static string LastVisitedFolder
		{
			get
			{
				// First loads the folder from the registry; if none is stored, the calling
				// assembly's directory is used and saved.
				if(_lastVisitedFolder == null || _lastVisitedFolder == string.Empty)
				{
					_lastVisitedFolder = RegistryManager.RetrieveRegistry(DevAssistantConfigurationSettings.WindowsBaseKey, @"Software\Calterix\Calterix DevAssistant\Environment", "LastVisitedFolder");
					if(_lastVisitedFolder == null || _lastVisitedFolder == string.Empty)
					{
						string package = Assembly.GetCallingAssembly().Location;
						// Keeping the characters up to and including the last separator drops the
						// file name but keeps the trailing separator: with the last separator at
						// index 6, the first 7 characters are kept.
						_lastVisitedFolder = package.Substring(0, package.LastIndexOf(DirectoryManager.DirectorySeparatorChar)+1);
						RegistryManager.PersistRegistryChange(DevAssistantConfigurationSettings.WindowsBaseKey, @"Software\Calterix\Calterix DevAssistant\Environment", "LastVisitedFolder", _lastVisitedFolder);
					}
				}

				// Runs on every get, cached or not, so a folder that is not a valid path or no
				// longer exists is replaced by the calling assembly's directory, and that
				// directory is persisted.
				if(DirectoryManager.IsDirectoryPathValid(_lastVisitedFolder) == false || DirectoryManager.Exists(_lastVisitedFolder) == false)
				{
					string package = Assembly.GetCallingAssembly().Location;
					_lastVisitedFolder = package.Substring(0, package.LastIndexOf(DirectoryManager.DirectorySeparatorChar)+1);
					RegistryManager.PersistRegistryChange(DevAssistantConfigurationSettings.WindowsBaseKey, @"Software\Calterix\Calterix DevAssistant\Environment", "LastVisitedFolder", _lastVisitedFolder);
				}

				return _lastVisitedFolder;
			}
			set
			{
				_lastVisitedFolder = value;
				RegistryManager.PersistRegistryChange(DevAssistantConfigurationSettings.WindowsBaseKey, @"Software\Calterix\Calterix DevAssistant\Environment", "LastVisitedFolder", value);
			}
		} // LastVisitedFolder

		public static SortedList SupportedCultures
		{
			get
			{
				if(_supportedCultures == null)
				{
					// The section is read once and copied into a SortedList, which orders entries
					// by key. ApplyCulture indexes this list by a culture's Name, and
					// CurrentCulture searches its values for the Language string.
					NameValueCollection cultures = (NameValueCollection)ConfigurationSettings.GetConfig("SupportedCultures");
					_supportedCultures = new SortedList();
					string[] allKeys = cultures.AllKeys;
					foreach(string currentKey in allKeys)
					{
						_supportedCultures[currentKey] = cultures[currentKey];
					} //foreach
				}
				return _supportedCultures;
			} //get
		}

		public static CultureInfo CurrentCulture
		{
			get
			{
				if(_culture == null)
				{
					// Default language is English
					string language = DevAssistantOptionSettings.Language;
					// A stored language that matches no supported value is replaced by English and
					// saved, so later reads of Language return English too.
					if(!SupportedCultures.ContainsValue(language))
					{
						language = "English";
						DevAssistantOptionSettings.Language = language;
					}

					// Built once and cached; changing Language afterwards does not change the
					// culture returned here.
					_culture = new CultureInfo(CultureHelper.CultureCode(language));
				}
	
				return _culture;
			} //get
		}

		public static CommandManager CommandManager
		{
			get
			{
				if(_commandManager == null)
				{
					// Executors are keyed by full type name: both menu item types get a
					// MenuCommandExecutor, and tool bar buttons get a ToolBarCommandExecutor.
					_commandManager = new CommandManager();
					_commandManager.RegisterCommandExecutor("System.Windows.Forms.MenuItem", new MenuCommandExecutor());	
					_commandManager.RegisterCommandExecutor("Calterix.Framework.WinForms.IconMenuItem", new MenuCommandExecutor());
					_commandManager.RegisterCommandExecutor("System.Windows.Forms.ToolBarButton", new ToolBarCommandExecutor());	
				}

				return _commandManager;
			}
		} //CommandManager

		public static LogManager LogManager
		{
			get
			{
				if(_logManager == null)
				{
					_logManager = new LogManager("LogManager");
				} //if
				
				return _logManager;
			} //get
		} // LogManager

		public static RegistryKey WindowsBaseKey
		{
			get
			{
				return _windowsBaseKey;
			}
			set
			{
				_windowsBaseKey = value;
			}
		}

		public static BaseResourceManager ResourceManager
		{
			get
			{
				return _resourceManager;
			}
		}

		public static int ButtonHeight
		{
			get
			{
				return _buttonHeight;
			}
			set
			{
				_buttonHeight = value;
			}
		}

		public static int ButtonWidth1
		{
			get
			{
				return _buttonWidth1;
			}
			set
			{
				_buttonWidth1 = value;
			}
		}

		public static int ButtonWidth2
		{
			get
			{
				return _buttonWidth2;
			}
			set
			{
				_buttonWidth2 = value;
			}
		}

		#endregion 

		#region --- Static Methods ---
		/// <summary>
		/// Sets the thread's UI culture before the resource lookups in CustomizeButtonDefaultSize
		/// run. The language option is only filled when it is empty or null. It then takes the
		/// SupportedCultures value keyed by culture.Name, which the SortedList indexer returns as
		/// null when no such key exists.
		/// </summary>
		public static void ApplyCulture(CultureInfo culture)
		{
			Thread.CurrentThread.CurrentUICulture = culture;
			if(DevAssistantOptionSettings.Language == string.Empty || DevAssistantOptionSettings.Language == null)
				DevAssistantOptionSettings.Language = SupportedCultures[culture.Name] as string;

			CustomizeButtonDefaultSize();
		}

		private static void CustomizeButtonDefaultSize()
		{
			try
			{
				// A missing or non-numeric resource makes int.Parse throw, and the constant is used
				// instead. Each size falls back on its own.
				ButtonHeight = int.Parse(ResourceManager.GetString("Button.Height"));
			}
			catch
			{
				ButtonHeight = DevAssistantConstants.ButtonHeight;
			}

			try
			{
				ButtonWidth1 = int.Parse(ResourceManager.GetString("Button.Width1"));
			}
			catch
			{
				ButtonWidth1 = DevAssistantConstants.ButtonWidth1;
			}
			
			try
			{
				ButtonWidth2 = int.Parse(ResourceManager.GetString("Button.Width2"));
			}
			catch
			{
				ButtonWidth2 = DevAssistantConstants.ButtonWidth2;
			}
		}
		#endregion
	} // DevAssistantConfigurationSettings
} // Calterix.DevAssistant.Configuration
