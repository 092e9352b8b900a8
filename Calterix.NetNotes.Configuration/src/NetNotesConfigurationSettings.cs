using System;
using System.Text;
using System.Data;
using System.Reflection;
using System.Globalization;
using System.Collections;
using System.Collections.Specialized;
using System.Threading;
using System.Configuration;
using Microsoft.Win32;

using Calterix.NetNotes.Resources;
using Calterix.Framework.Resources;
using Calterix.Framework.Log;
using Calterix.Framework.IO;
using Calterix.Framework.WinForms;

namespace Calterix.NetNotes.Configuration
{
	/// <summary>
	/// This static class is used to store and retrieve user application configuration 
	/// settings set using Calterix NetNotes.
	/// </summary>
	public class NetNotesConfigurationSettings 
	{
		#region Fields

		private static string _lastVisitedFolder = null;
		private static RegistryKey _windowsBaseKey = Registry.CurrentUser;
		private static BaseResourceManager _resourceManager = new BaseResourceManager(typeof(NetNotesResourceAgent));
		private static CultureInfo _culture = null;
		private static string _currentLibraryVersion = string.Empty;
		private static SortedList _recentOpenedLibraries = null;
		private static ListDictionary _recentOpenedArticles = new ListDictionary();
		private static SortedList _supportedCultures = null;
		
		private static LogManager _logManager = null;
		private static CommandManager _commandManager = null;
		private static NetNotesLicenseManager _licenseManager = null;

		private static int _buttonHeight = 28;
		private static int _buttonWidth1 = 96;
		private static int _buttonWidth2 = 38;
		private static int _statusBarHeight = 25;

		#endregion

		#region Properties

		/// <summary>
		/// Gets/Sets the path to the last library opened in a "Find in Library" dialog.
		/// </summary>
		public static string LastVisitedFolder 
		{ 
			get 
			{
				// An empty value is read from the registry. If the registry value is empty too, it
				// falls back to the folder of the assembly that called this getter and saves that
				// folder. The fallback keeps the trailing separator, so C:\App\NetNotes.exe gives
				// C:\App\.
				if (_lastVisitedFolder == null || _lastVisitedFolder.Length == 0)
				{
					_lastVisitedFolder = RegistryManager.RetrieveRegistry(NetNotesConfigurationSettings.WindowsBaseKey, "Software\\Calterix\\Calterix NetNotes\\Environment", "LastVisitedFolder");
					
					if (_lastVisitedFolder == null || _lastVisitedFolder.Length == 0)
					{
						string exePath = System.Reflection.Assembly.GetCallingAssembly().Location;
						_lastVisitedFolder = exePath.Substring( 0, exePath.LastIndexOf(DirectoryManager.DirectorySeparatorChar) + 1 );
						RegistryManager.PersistRegistryChange(NetNotesConfigurationSettings.WindowsBaseKey, "Software\\Calterix\\Calterix NetNotes\\Environment", "LastVisitedFolder", _lastVisitedFolder );
					}
				}

				// A stored folder that is malformed or no longer exists is replaced by the same
				// fallback and saved again.
				if (!DirectoryManager.IsDirectoryPathValid(_lastVisitedFolder) || !DirectoryManager.Exists(_lastVisitedFolder))
				{
					string exePath = System.Reflection.Assembly.GetCallingAssembly().Location;
					_lastVisitedFolder = exePath.Substring( 0, exePath.LastIndexOf(DirectoryManager.DirectorySeparatorChar) + 1 );
					RegistryManager.PersistRegistryChange(NetNotesConfigurationSettings.WindowsBaseKey, "Software\\Calterix\\Calterix NetNotes\\Environment", "LastVisitedFolder", _lastVisitedFolder );
				}

				return _lastVisitedFolder; 
			}
			set
			{
				_lastVisitedFolder = value;
				RegistryManager.PersistRegistryChange(NetNotesConfigurationSettings.WindowsBaseKey, "Software\\Calterix\\Calterix NetNotes\\Environment", "LastVisitedFolder", value );
			}
		}

		/// <summary>
		/// Gets the license manager object of the application.
		/// </summary>
		public static NetNotesLicenseManager LicenseManager 
		{
			get 
			{
				if (_licenseManager == null)
				{
					_licenseManager = new NetNotesLicenseManager();			
				}
	
				return _licenseManager;
			}
		}		
		
		/// <summary>
		/// Gets/Sets the height of toolbar buttons.
		/// </summary>
		public static int ButtonHeight 
		{
			get { return _buttonHeight; }
			set	{ _buttonHeight = value; }
		}

		/// <summary>
		/// Gets/Sets the width of Choose button in Find FR dialog.
		/// </summary>
		public static int ButtonWidth1 
		{
			get { return _buttonWidth1; }
			set { _buttonWidth1 = value; }
		}

		/// <summary>
		/// Gets/Sets the width of buttons with an icon in it.
		/// </summary>
		public static int ButtonWidth2 
		{
			get { return _buttonWidth2; }
			set { _buttonWidth2 = value; }
		}

		/// <summary>
		/// Gets/Sets the height of status bar in NetNotes window.
		/// </summary>
		public static int StatusBarHeight 
		{
			get { return _statusBarHeight; }
			set { _statusBarHeight = value; }
		}

		/// <summary>
		/// Gets the command manager object of the application.
		/// </summary>
		public static CommandManager CommandManager
		{
			get 
			{
				if (_commandManager == null)
				{
					// Executors are registered by control type name, so menu items, icon menu
					// items and toolbar buttons all route through this one manager.
					_commandManager = new CommandManager();
					_commandManager.RegisterCommandExecutor("System.Windows.Forms.MenuItem", new MenuCommandExecutor()); 
					_commandManager.RegisterCommandExecutor("Calterix.Framework.WinForms.IconMenuItem", new MenuCommandExecutor()); 
					_commandManager.RegisterCommandExecutor("System.Windows.Forms.ToolBarButton", new ToolBarCommandExecutor()); 
				}

				return _commandManager;
			}
		}

		/// <summary>
		/// Gets the log manager object of the application.
		/// </summary>
		public static LogManager LogManager
		{
			get 
			{
				if (_logManager == null)
				{
					_logManager = new LogManager("LogManager");
				}

				return _logManager;
			}
		}


		/// <summary>
		/// Gets or sets the registry key value of Windows based applications.
		/// </summary>
		public static RegistryKey WindowsBaseKey
		{
			get { return _windowsBaseKey;}
			set { _windowsBaseKey	= value;}
		}

		/// <summary>
		/// Gets the registry subkey, under WindowsBaseKey, of the environment options.
		/// </summary>
		public static string EnvironmentRegistryKey
		{
			get { return "Software\\Calterix\\Calterix NetNotes\\Environment"; }
		}

		/// <summary>
		/// Gets the registry subkey, under WindowsBaseKey, of the content options.
		/// </summary>
		public static string ContentRegistryKey
		{
			get { return "Software\\Calterix\\Calterix NetNotes\\Content"; }
		}
		
		/// <summary>
		/// Gets the current library version.
		/// </summary>
		public static string CurrentLibraryVersion
		{
			get 
			{
				// The result is cached once it is non-empty. A missing or unreadable
				// LibraryVersion setting falls back to "4.1", which matches
				// NetNotesConstants.CurrentLibraryVersion.
				if (_currentLibraryVersion.Length == 0)
				{
					try
					{
						_currentLibraryVersion = System.Configuration.ConfigurationSettings.AppSettings["LibraryVersion"];
					}
					catch
					{
						_currentLibraryVersion = "4.1";
					}

					if (_currentLibraryVersion == null || _currentLibraryVersion.Length == 0)
					{
						_currentLibraryVersion = "4.1";
					}
				}

				return _currentLibraryVersion; 
			}
		}

		/// <summary>
		/// Gets the current culture information of the application.
		/// </summary>
		public static CultureInfo CurrentCulture
		{
			get 
			{
				// If the current culture is null, get the default culture from the settings
				if (_culture == null)
				{
					// A saved language missing from the configured SupportedCultures values is
					// replaced by English, and English is written back to the options.
					string language = NetNotesOptionSettings.Language;
						
					if ( !SupportedCultures.ContainsValue( language ) )
					{
						language = NetNotesConstants.DefaultLanguage;
						NetNotesOptionSettings.Language = language;
					}
					
					_culture = new CultureInfo( CultureHelper.CultureCode( language ) ); 
				}

				return _culture;
			}
		}

		/// <summary>
		/// This property is similar to the CurrenteCulture property except that it sets the
		/// culture to be English when the language is set to "Unknown".
		/// </summary>
		public static CultureInfo CurrentCultureForAPI
		{
			get 
			{
				// If the current culture is null, get the default culture from the settings
				if (_culture == null)
				{
					string language = NetNotesOptionSettings.Language;
					_culture = new CultureInfo( CultureHelper.CultureCode( language ) ); 
				}

				return _culture;
			}
		}
		
		/// <summary>
		/// Gets the latest opened library
		/// </summary>
		public static string LatestOpenedLibrary
		{
			get 
			{
				// Returns the first non-empty slot, which is the most recent library. If all slots
				// are empty, the loop ends on the last empty slot and the result is "".
				string libraryPath = string.Empty;
				for( int i=0; i<RecentOpenedLibraries.Count; i++)
				{
					libraryPath = RecentOpenedLibraries.GetByIndex(i).ToString();
					if( libraryPath != null && libraryPath.Length > 0)
					{
						break;
					}
				}

				return libraryPath;
			}
		}

		/// <summary>
		/// Gets the resource manager object of the application
		/// </summary>
		public static BaseResourceManager ResourceManager
		{
			get { return _resourceManager;}
		}

		/// <summary>
		/// Gets the recent opened libraries from registry, if the registry is empty, then returns 
		/// an empty string
		/// </summary>
		public static SortedList RecentOpenedLibraries
		{
			get 
			{
				if (_recentOpenedLibraries == null)
				{
					// Each of the three slots is always present. A missing registry value becomes
					// an empty string, so callers can call ToString on every entry and the slot
					// count stays fixed.
					_recentOpenedLibraries = new SortedList();
					
					string library1 = RegistryManager.RetrieveRegistry(_windowsBaseKey,"Software\\Calterix\\Calterix NetNotes\\RecentOpenedLibraries", "Library1");
					if ( library1 == null )	library1 = string.Empty;
					_recentOpenedLibraries.Add( "Library1", library1 );
					
					string library2 = RegistryManager.RetrieveRegistry(_windowsBaseKey,"Software\\Calterix\\Calterix NetNotes\\RecentOpenedLibraries", "Library2");
					if ( library2 == null )	library2 = "";
					_recentOpenedLibraries.Add( "Library2", library2 );
					
					string library3 = RegistryManager.RetrieveRegistry(_windowsBaseKey,"Software\\Calterix\\Calterix NetNotes\\RecentOpenedLibraries", "Library3");
					if ( library3 == null )	library3 = "";
					_recentOpenedLibraries.Add( "Library3",library3 );
				}

				return _recentOpenedLibraries; 
			}
		}


		/// <summary>
		/// Gets or sets the number of times to show remind dialog
		/// </summary>
		public static int ShowRemindDlgNum
		{
			get 
			{ 
				// get the num n from registry, show the remind dialog n times, 
				// default set to 1.
				string str = RegistryManager.RetrieveRegistry(WindowsBaseKey, "Software\\Calterix\\Calterix NetNotes",
					"ShowRemindDlgNum");

				// A missing or non-numeric stored value is taken as 1 and written back, so later
				// reads find a valid number.
				int n = 1;
				if ( str != null && str.Length > 0 )
				{
					try
					{
						n = int.Parse( str );
					}
					catch 
					{
						n = 1;
						RegistryManager.PersistRegistryChange(WindowsBaseKey, 
							"Software\\Calterix\\Calterix NetNotes",
							"ShowRemindDlgNum",
							n.ToString() );
					}

				}
				else
				{
					n = 1;
					RegistryManager.PersistRegistryChange(WindowsBaseKey, 
						"Software\\Calterix\\Calterix NetNotes",
						"ShowRemindDlgNum",
						n.ToString() );
				}

				return n; 

			}

			set 
			{
				RegistryManager.PersistRegistryChange(WindowsBaseKey, 
							"Software\\Calterix\\Calterix NetNotes",
							"ShowRemindDlgNum",
							value.ToString() );
			}
		}
		
		/// <summary>
		/// Gets the list of supported cultures from the .exe.config configuration file
		/// </summary>
		public static SortedList SupportedCultures
		{
			get 
			{
				if (_supportedCultures == null)
				{
					// Keys in this section are culture names and values are language names.
					// ApplyCulture looks languages up by culture name, and CurrentCulture checks
					// for them among the values.
					NameValueCollection cultures = (NameValueCollection) System.Configuration.ConfigurationSettings.GetConfig("SupportedCultures");
	
					_supportedCultures = new SortedList(); 

					string[] keys = cultures.AllKeys;
					
					foreach(string key in keys)
					{
						_supportedCultures[key] = cultures[key];
					}
				}
                
				return _supportedCultures;
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// This method applies the default language, button height 
		/// and width or print preview button.
		/// </summary>
		/// <param name="culture"></param>
		public static void ApplyCulture(CultureInfo culture)
		{
			// Check the current culture of the main thread
			Thread.CurrentThread.CurrentUICulture = culture;

			// If there is no language set, assign a proper language from cultures
			if (NetNotesOptionSettings.Language == null || NetNotesOptionSettings.Language.Length == 0)
			{
				// Only fills in a language when none is saved. The value is null if the culture
				// name is not a configured key.
				NetNotesOptionSettings.Language = SupportedCultures[culture.Name] as string;
			}

			CustomizeButtonDefaultSize();
		}

		/// <summary>
		/// Each size is read from resources on its own, and when reading or converting a value
		/// throws, that size falls back to its NetNotesConstants default.
		/// </summary>
		private static void CustomizeButtonDefaultSize()
		{

			try
			{
				ButtonHeight = int.Parse(ResourceManager.GetString("Button.Height"));
			}
			catch
			{
				ButtonHeight = NetNotesConstants.ButtonHeight;
			}

			try
			{
				ButtonWidth1 = int.Parse(ResourceManager.GetString("Button.Width1"));
			}
			catch
			{
				ButtonWidth1 = NetNotesConstants.ButtonWidth1;
			}

			try
			{
				ButtonWidth2 = int.Parse(ResourceManager.GetString("Button.Width2"));
			}
			catch
			{
				ButtonWidth2 = NetNotesConstants.ButtonWidth2;
			}

			try
			{
				StatusBarHeight = int.Parse(ResourceManager.GetString("Settings.StatusBarHeight"));
			}
			catch
			{
				StatusBarHeight = NetNotesConstants.StatusBarHeight;
			}

		}

		/// <summary>
		/// Returns recent opend articles of a library, be sure to load eight articles
		/// to the runtime environment.
		/// </summary>
		/// <param name="libraryPath"></param>
		/// <returns></returns>
		public static SortedList GetRecentOpenedArticles( string libraryPath )
		{
			// if the recentOpenedArticles has no data, load data from registry
			if ( !_recentOpenedArticles.Contains( libraryPath ) )
			{
				LoadRecentOpenedArticles( libraryPath );
			}

			return _recentOpenedArticles[libraryPath] as SortedList; 
		}

		/// <summary>
		/// Gets the latest opened folder which the library was closed and persisted
		/// in registry.
		/// </summary>
		/// <param name="libraryPath"></param>
		/// <returns></returns>
		public static string GetLatestOpenedFolder( string libraryPath )
		{
			// Backslashes in the library path are replaced with "/", so the whole path becomes one
			// registry key name under RecentOpenedArticles. For example, C:\Notes\Lib becomes
			// C:/Notes/Lib.
			string registryLibraryPath = libraryPath.Replace(DirectoryManager.DirectorySeparatorChar,"/");
            
			string regPath = "Software\\Calterix\\Calterix NetNotes\\RecentOpenedArticles\\" + registryLibraryPath;
			string folderPath = RegistryManager.RetrieveRegistry(WindowsBaseKey, regPath, "LatestOpenedFolder");
			if (folderPath == null) folderPath = "";
			return folderPath;
		}

		/// <summary>
		/// Save the latest opened folder into registry.
		/// </summary>
		/// <param name="libraryPath"></param>
		/// <param name="foldPath"></param>
		public static void SaveLatestOpenedFolder( string libraryPath, string foldPath )
		{
			string registryLibraryPath = libraryPath.Replace(DirectoryManager.DirectorySeparatorChar,"/");
            
			string regPath = "Software\\Calterix\\Calterix NetNotes\\RecentOpenedArticles\\" + registryLibraryPath;
			
			RegistryManager.PersistRegistryChange(WindowsBaseKey, regPath, "LatestOpenedFolder", foldPath);
		}
		
		/// <summary>
		/// Loads 8 recent opened articles from registry and puts them in a sorted list.
		/// 
		/// Note: The 8 recent opened articles are taken from registry, if one article was
		/// opend less than 8 articles, the rest of articles of the list will be empty strings.
		/// </summary>
		/// <param name="libraryPath"></param>
		public static void LoadRecentOpenedArticles( string libraryPath )
		{
			// if the recentOpenedArticles hash table has no library data
			// Or, the recent opened articles hash table is not initialized
			if ( !_recentOpenedArticles.Contains( libraryPath ) )
			{
				// The list is cached before it is filled and is keyed by the exact path string, so
				// two spellings of the same path get separate entries. Missing registry values
				// become "", so the list always has eight slots.
				SortedList recentOpenedArticles = new SortedList();
				_recentOpenedArticles.Add( libraryPath, recentOpenedArticles );

				// read from Registry
				string registryLibraryPath = libraryPath.Replace(DirectoryManager.DirectorySeparatorChar,"/");
            
				string regPath = "Software\\Calterix\\Calterix NetNotes\\RecentOpenedArticles\\" + registryLibraryPath;
			
				string article1 = RegistryManager.RetrieveRegistry(_windowsBaseKey, regPath, "Article1");
				if ( article1 == null )	article1 = "";
				recentOpenedArticles.Add( "Article1", article1 );
				
				string article2 = RegistryManager.RetrieveRegistry(_windowsBaseKey, regPath, "Article2");
				if ( article2 == null )	article2 = "";
				recentOpenedArticles.Add( "Article2", article2 );
				string article3 = RegistryManager.RetrieveRegistry(_windowsBaseKey, regPath, "Article3");
				if ( article3 == null )	article3 = "";
				recentOpenedArticles.Add( "Article3", article3 );
				string article4 = RegistryManager.RetrieveRegistry(_windowsBaseKey, regPath, "Article4");
				if ( article4 == null )	article4 = "";
				recentOpenedArticles.Add( "Article4", article4 );
				string article5 = RegistryManager.RetrieveRegistry(_windowsBaseKey, regPath, "Article5");
				if ( article5 == null )	article5 = "";
				recentOpenedArticles.Add( "Article5", article5 );
				string article6 =  RegistryManager.RetrieveRegistry(_windowsBaseKey, regPath, "Article6");
				if ( article6 == null )	article6 = "";
				recentOpenedArticles.Add( "Article6", article6 );
				string article7 = RegistryManager.RetrieveRegistry(_windowsBaseKey, regPath, "Article7");
				if ( article7 == null )	article7 = "";
				recentOpenedArticles.Add( "Article7", article7 );
				string article8 = RegistryManager.RetrieveRegistry(_windowsBaseKey, regPath, "Article8");
				if ( article8 == null )	article8 = "";
				recentOpenedArticles.Add( "Article8", article8 );
			}

		}


		/// <summary>
		/// Removes all opend articles under a signle library key in registry, then removes
		/// entries from the recent opened article hash table.
		/// </summary>
		/// <param name="libraryPath"></param>
		private static void RemoveRecentOpenedArticles( string libraryPath )
		{
			string registryLibraryPath = 
				libraryPath.Replace(DirectoryManager.DirectorySeparatorChar,"/");
            
			// Deleting the library's whole subtree also drops its LatestOpenedFolder value.
			// Removing the cache entry makes the next read reload eight empty slots.
			string regPath = "Software\\Calterix\\Calterix NetNotes\\RecentOpenedArticles";
			RegistryManager.DeleteSubKeyTree( _windowsBaseKey, regPath, registryLibraryPath );

			// remove the entry from the recentOpenedArticles hashtable
			if ( _recentOpenedArticles.Contains( libraryPath ) )
			{
				_recentOpenedArticles.Remove( libraryPath );
			}
			
		}

		/// <summary>
		/// Removes recent opened articles, if the article to be removed is in the list, then
		/// reset the list and persist it into registry.
		/// </summary>
		/// <param name="libraryPath"></param>
		/// <param name="articlePath"></param>
		public static void RemoveRecentOpenedArticle( string libraryPath, string articlePath )
		{
			string registryLibraryPath = 
				libraryPath.Replace(DirectoryManager.DirectorySeparatorChar,"/");
            
			// Removing an article shifts every later entry up one place and blanks the last slot.
			// For example, [A,B,C] with B removed becomes [A,C,""]. All eight slots are written
			// back even when the article was not in the list.
			SortedList recentOpenedArchives = GetRecentOpenedArticles(libraryPath);

			if ( recentOpenedArchives.ContainsValue( articlePath ) )
			{
				// if the recentOpenedArchives contains archivePath, reset the archive list
				int index = recentOpenedArchives.IndexOfValue( articlePath );
				for( int i=index; i<recentOpenedArchives.Count-1; i++)
				{
					recentOpenedArchives[recentOpenedArchives.GetKey(i)] = recentOpenedArchives.GetByIndex(i+1);
				}

				//  clear the last item.
				recentOpenedArchives[recentOpenedArchives.GetKey(recentOpenedArchives.Count-1)] = "";
			}

			// persist the recentOpenedArticles to registry
			string regPath = "Software\\Calterix\\Calterix NetNotes\\RecentOpenedArticles\\" + registryLibraryPath;
			for( int i=0; i<recentOpenedArchives.Count; i++)
			{
				RegistryManager.PersistRegistryChange( 
					_windowsBaseKey, 
					regPath, 
					recentOpenedArchives.GetKey( i ) as string, 
					recentOpenedArchives.GetByIndex( i) as string );
			}
		}

		/// <summary>
		/// Removes the recent opened library by changing the sorted list of recent opened
		/// libraries which has the library path, if the library exists in the sorted list, 
		/// remove the recycle attachment folder if it has recycled files. Remove all the 
		/// registry entries under that library as well.
		/// </summary>
		/// <param name="libraryPath"></param>
		public static void RemoveRecentOpenedLibrary( string libraryPath )
		{
			// if the recent opened libraries contains the current library path,
			// reset the recent opened libraries
			if ( RecentOpenedLibraries.ContainsValue( libraryPath ) )
			{
				int index = RecentOpenedLibraries.IndexOfValue( libraryPath );
				for( int i=index; i<RecentOpenedLibraries.Count-1; i++)
				{
					RecentOpenedLibraries[RecentOpenedLibraries.GetKey(i)] = RecentOpenedLibraries.GetByIndex(i+1);
				}

				// Initialize the last library value
				RecentOpenedLibraries[RecentOpenedLibraries.GetKey(RecentOpenedLibraries.Count-1)] = "";
			}

			// Remove the opened articles for the library
			RemoveRecentOpenedArticles( libraryPath );

			// Persist the recent opened libraries to registry
			for( int i=0; i<RecentOpenedLibraries.Count; i++)
			{
				RegistryManager.PersistRegistryChange( 
					_windowsBaseKey, 
					"Software\\Calterix\\Calterix NetNotes\\RecentOpenedLibraries", 
					RecentOpenedLibraries.GetKey( i ) as string, 
					RecentOpenedLibraries.GetByIndex( i) as string );
			}

		}

		/// <summary>
		/// Persistents recent opened articles, arrange articles sequence by inserting
		/// the latest opened article at the top of the list.
		/// </summary>
		/// <param name="libraryPath"></param>
		/// <param name="articlePath"></param>
		public static void PersisentRecentOpenedArticle( string libraryPath, string articlePath )
		{
			string registryLibraryPath = 
				libraryPath.Replace(DirectoryManager.DirectorySeparatorChar,"/");
            
			// Slot 0 (Article1) always holds the most recent article. Reopening an article moves
			// it to the top without losing any entry, so [A,B,C] with C reopened becomes [C,A,B].
			// A new article pushes out the last slot, so [A,B,C] with D opened becomes [D,A,B].
			SortedList recentOpenedArchives = GetRecentOpenedArticles(libraryPath);

			if ( recentOpenedArchives.ContainsValue( articlePath ) )
			{
				// if the recentOpenedArchives contains archivePath, reset the archive list
				int index = recentOpenedArchives.IndexOfValue( articlePath );
				for( int i=index; i>0; i--)
				{
					recentOpenedArchives[recentOpenedArchives.GetKey(i)] = recentOpenedArchives.GetByIndex(i-1);
				}
				
				// insert the new article into the top of the list
				recentOpenedArchives[recentOpenedArchives.GetKey(0)] = articlePath;
			}
			else
			{
				// delete the last one in the list: items are added from the top
				for( int i=recentOpenedArchives.Count-1; i>0; i--)
				{
					recentOpenedArchives[recentOpenedArchives.GetKey(i)] = recentOpenedArchives.GetByIndex(i-1);
				}
				
				// insert the new article into the top of the list
				recentOpenedArchives[recentOpenedArchives.GetKey(0)] = articlePath;
			}

			// persist the recentOpenedArticles to registry
			string regPath = "Software\\Calterix\\Calterix NetNotes\\RecentOpenedArticles\\" + registryLibraryPath;
			for( int i=0; i<recentOpenedArchives.Count; i++)
			{
				RegistryManager.PersistRegistryChange( 
					_windowsBaseKey, 
					regPath, 
					recentOpenedArchives.GetKey( i ) as string, 
					recentOpenedArchives.GetByIndex( i) as string );
			}
		}

		/// <summary>
		/// Persist recent opened libraries, sorts recent opend libraries by inserting the 
		/// latest opend library at the top of the recent opened library list.
		/// </summary>
		/// <param name="libraryPath"></param>
		public static void PersisentRecentOpenedLibrary( string libraryPath )
		{
			// Uses the same most-recent-first rotation as articles over the three library slots.
			// Any failure is logged rather than thrown, so a registry error does not stop the
			// library from opening.
			try
			{
				// if the recent opened libraries contains library, 
				// reset the recent opend libraries
				if ( RecentOpenedLibraries.ContainsValue( libraryPath ) )
				{
					int index = RecentOpenedLibraries.IndexOfValue( libraryPath );
					for( int i=index; i>0; i--)
					{
						RecentOpenedLibraries[RecentOpenedLibraries.GetKey(i)] = RecentOpenedLibraries.GetByIndex(i-1);
					}
					
					// insert the new article into the top of the list
					RecentOpenedLibraries[RecentOpenedLibraries.GetKey(0)] = libraryPath;
				}
				else
				{
					// delete the last one in the list: items are added from the top
					for( int i=RecentOpenedLibraries.Count-1; i>0; i--)
					{
						RecentOpenedLibraries[RecentOpenedLibraries.GetKey(i)] = RecentOpenedLibraries.GetByIndex(i-1);
					}
					
					// insert the new article into the top of the list
					RecentOpenedLibraries[RecentOpenedLibraries.GetKey(0)] = libraryPath;
				}

				// persist the recent opened libraries to registry
				for( int i=0; i<RecentOpenedLibraries.Count; i++)
				{
					RegistryManager.PersistRegistryChange( 
						_windowsBaseKey, 
						"Software\\Calterix\\Calterix NetNotes\\RecentOpenedLibraries", 
						RecentOpenedLibraries.GetKey( i ) as string, 
						RecentOpenedLibraries.GetByIndex( i) as string );
				}

			}
			catch(Exception ex)
			{
				LogManager.Publish( ex );
			}

		}


		#endregion

	}
}
