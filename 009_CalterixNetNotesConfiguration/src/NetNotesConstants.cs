using System.Windows.Forms;


namespace Calterix.NetNotes.Configuration
{
	/// <summary>
	/// This static class stores all static and read-only variables used in Calterix NetNotes.
	/// </summary>
	public class NetNotesConstants
	{
		#region Constants

		/// <summary>
		/// Library schema file name of library version 3.0
		/// </summary>
		public const string LibrarySchemaFileName30			 	= "Library.xml";
		
		/// <summary>
		/// Folder schema file name of library version 3.0
		/// </summary>
		public const string FolderSchemaFileName30				= "Contents.xml";

		/// <summary>
		/// Favorite schemma file name of library version 3.0
		/// </summary>
		public const string FavoritesSchemaFileName30			= "Favorites.xml";
		
		/// <summary>
		/// Calterix NetNotes library schema file name of library version 4.0
		/// and version 4.1
		/// </summary>
		public const string NetNotesSchemaFileName				= "NetNotes.sxml";
		
		/// <summary>
		/// Calterix NetNotes favourites Schema file name of library version 4.0
		/// and version 4.1
		/// </summary>
		public const string FavoritesSchemaFileName				= "NetNotes.fxml";

		/// <summary>
		/// A string qualifier identifying local attachments
		/// </summary>
		public const string LocalAttachmentQualifier			= "CalterixNetNotes";

		/// <summary>
		/// Library version 3.0
		/// </summary>
		public const string LibraryVersion30					= "3.0";

		/// <summary>
		/// Library version 4.0
		/// </summary>
		public const string LibraryVersion40					= "4.0";

		/// <summary>
		/// Library version 4.1
		/// </summary>
		public const string LibraryVersion41					= "4.1";

		/// <summary>
		/// Current library version: 4.1
		/// </summary>
		public const string CurrentLibraryVersion				= "4.1";
			
		/// <summary>
		/// Value "NetNotes"
		/// </summary>
		public const string ProgramNetNotes						= "NetNotes";

		/// <summary>
		/// Value "Importer"
		/// </summary>
		public const string ProgramPageImporter					= "Importer";

		/// <summary>
		/// The max time in milliseconds for killing a thread
		/// </summary>
		public const int ThreadTimeout1							= 6000;

		/// <summary>
		/// The max thread time in milliseconds for navigating a web page
		/// </summary>
		public const int ThreadTimeout2							= 12000;

		/// <summary>
		/// The max number of libraries that can be opened at a time
		/// </summary>
		public const int MaxOpendLibraries						= 3;
		
		/// <summary>
		/// Max number of recently opened articles
		/// </summary>
		public const int MaxRecentOpenedArticles				= 8;

		/// <summary>
		/// number 2
		/// </summary>
		public const int DecorationLabelHeight					= 2;

		/// <summary>
		/// When the page is being loaded, try 9 times to get the status of system.
		/// </summary>
		public const int PageLoadTry							= 9;

		/// <summary>
		/// Value "Unknown"
		/// </summary>
		public const string Unknown								= "Unknown";

		/// <summary>
		/// Demo library name is "MyNotes"
		/// </summary>
		public const string DemoLibraryName						= "MyNotes";

		/// <summary>
		/// folder path of Calterix NetNotes demo library: "CALTERIX\\Calterix NetNotes\\MyNotes"
		/// </summary>
		public const string DemoLibraryPath						= "CALTERIX\\\\Calterix NetNotes\\\\MyNotes";

		/// <summary>
		/// Support e-mail address
		/// </summary>
		public const string CalterixSupportEmail				= "support@vendor.example";

		/// <summary>
		/// Support website
		/// </summary>
		public const string SupportWebsite						= "http://www.vendor.example";

		/// <summary>
		/// Url to by Calterix NetNotes
		/// </summary>
		public const string BuyNowUrl							= "http://www.vendor.example/default.aspx?page=f2a96895-f239-409a-b5f8-d2b49304fc78&action=3";
        
		/// <summary>
		/// Url to register Calterix NetNotes
		/// </summary>
		public const string RegistrationUrl						= "http://www.vendor.example/default.aspx?page=f2a96895-f239-409a-b5f8-d2b49304fc78&action=4&ue={0}&tn={1}&pi={2}&ci={3}";

		/// <summary>
		/// Value "English"
		/// </summary>
		public const string DefaultLanguage						= "English";

		/// <summary>
		/// DefaultHighlightColor value "#FF00FF"
		/// </summary>
		public const string DefaultHighlightColor				= "#FF00FF";

		/// <summary>
		/// Value "C925057E-8625-49c6-91E0-01E1A76A23D4"
		/// </summary>
		public const string ProductId							= "C925057E-8625-49c6-91E0-01E1A76A23D4";

		/// <summary>
		/// Value "Library"
		/// </summary>
		public const string Library								= "Library";
		
		/// <summary>
		/// Value "Folder"
		/// </summary>
		public const string Folder								= "Folder";
		
		/// <summary>
		/// Value "Article"
		/// </summary>
		public const string Article								= "Article";
		
		/// <summary>
		/// Value "Recycle"
		/// </summary>
		public const string Recycle								= "Recycle";
		
		/// <summary>
		/// Value "Image"
		/// </summary>
		public const string Image								= "Image";
		
		/// <summary>
		/// Value "Link"
		/// </summary>
		public const string Link								= "Link";

		/// <summary>
		/// PageThreashold value "69"
		/// </summary>
		public const int PageThresholdL							= 69;

		/// <summary>
		/// PageThreashold value "100"
		/// </summary>
		public const int PageThresholdS							= 100;

		/// <summary>
		/// Value "ByName"
		/// </summary>
		public const string SortByName							= "ByName";

		/// <summary>
		/// Value "ByDateTime"
		/// </summary>
		public const string SortByDateTime						= "ByDateTime";		

		/// <summary>
		/// Value "ByRating"
		/// </summary>
		public const string SortByRating						= "ByRating";

		/// <summary>
		/// Value "Ascending"
		/// </summary>
		public const string Ascending							= "Ascending";

		/// <summary>
		/// Value "Descending"
		/// </summary>
		public const string Descending							= "Descending";
		
		/// <summary>
		/// Value "<html></html>"
		/// </summary>
		public const string EmptyArticle						= "<html></html>";

		/// <summary>
		/// NetNotes Manifest Filename
		/// </summary>
		public const string NetNotesManifestFilename			= "Calterix.NetNotes.exe.manifest";

		/// <summary>
		/// NetNotes Page Importer Manifest Filename
		/// </summary>
		public const string NetNotesPageImporterManifestFilename= "Calterix.NetNotes.PageImporter.exe.manifest";

		/// <summary>
		/// IE6 Manifest Filename
		/// </summary>
		public const string IEManifestFilename					= "IEXPLORE.EXE.manifest";

		/// <summary>
		/// Company website
		/// </summary>
		public const string CompanyWebsite						= "http://www.vendor.example";

		/// <summary>
		/// Company host name
		/// </summary>
		public const string CompanyDNS						= "www.vendor.example";

		#endregion

		#region Fields
		
		/// <summary>
		/// This field is used to set the button size for Find FR dialog:
		/// This field is the height of button.
		/// </summary>
		public static int ButtonHeight = 28;

		/// <summary>
		/// This field is used to set the button size for Find FR dialog:
		/// This field is the width of bottons such as "Go","Choose","Next"
		/// </summary>
		public static int ButtonWidth1 = 96;

		/// <summary>
		/// This field is used to set the button size for Find FR dialog:
		/// This field is the width of buttons with an icon such as <,>
		/// </summary>
		public static int ButtonWidth2 = 38;

		/// <summary>
		/// This field is used to set the height of status bar in NetNotes window.
		/// </summary>
		public static int StatusBarHeight = 25;

		/// <summary>
		/// Font: "Times New Roman"
		/// </summary>
		public static string FontTimesNewRoman = "Times New Roman";

		/// <summary>
		/// Font size:"1"
		/// </summary>
		public static string FontSize1 = "1";
		
		/// <summary>
		/// Font size:"2"
		/// </summary>
		public static string FontSize2 = "2";

		/// <summary>
		/// Font size:"3"
		/// </summary>
		public static string FontSize3 = "3";
		
		/// <summary>
		/// Font size:"4"
		/// </summary>
		public static string FontSize4 = "4";

		/// <summary>
		/// Font size:"5"
		/// </summary>
		public static string FontSize5 = "5";
		
		/// <summary>
		/// Font size:"6"
		/// </summary>
		public static string FontSize6 = "6";

		/// <summary>
		/// Font size:"7"
		/// </summary>
		public static string FontSize7 = "7";


		#region Visual Style Checkbox Field

		/// <summary>
		/// Traditional Visual Styles definition
		/// </summary>
		public static string TraditionalVisualStyleDefinition = 
			"<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>\r\n" + 
			"<assembly xmlns=\"urn:schemas-microsoft-com:asm.v1\" manifestVersion=\"1.0\">\r\n" +
			"</assembly>";

		/// <summary>
		/// XP Visual Styles
		/// </summary>
		public static string XPVisualStyleDefinition = 
			"<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>\r\n" + 
			"<assembly xmlns=\"urn:schemas-microsoft-com:asm.v1\" manifestVersion=\"1.0\">\r\n" + 
				"<dependency>\r\n" +
					"<dependentAssembly>\r\n" +
						"<assemblyIdentity type=\"win32\" name=\"Microsoft.Windows.Common-Controls\" version=\"6.0.0.0\" processorArchitecture=\"X86\" publicKeyToken=\"6595b64144ccf1df\" language=\"*\"/>\r\n" +
					"</dependentAssembly>\r\n" +
				"</dependency>\r\n" +
			"</assembly>";

		#endregion

		#endregion


	}
}
