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

		/// <summary>
		/// Indicator value "Y"
		/// </summary>
		public const string Yes				= "Y";

		/// <summary>
		/// Indicator value "N"
		/// </summary>
		public const string No				= "N";

		/// <summary>
		/// Separator of the HTML tag and attribute lists: "|"
		/// </summary>
		public const string HtmlPipe				= "|";

		/// <summary>
		/// Registry value name of the windows visual style
		/// </summary>
		public const string WindowsVisualStyle				= "WindowsVisualStyle";

		/// <summary>
		/// Registry value name of the language
		/// </summary>
		public const string Language				= "Language";

		/// <summary>
		/// Registry value name of the attachment default size
		/// </summary>
		public const string AttachmentDefaultSize				= "AttachmentDefaultSize";

		/// <summary>
		/// Registry value name of the attachment remind indicator
		/// </summary>
		public const string AttachmentRemindIndicator				= "AttachmentRemindIndicator";

		/// <summary>
		/// Registry value name of the default e-mail subject
		/// </summary>
		public const string Subject				= "Subject";

		/// <summary>
		/// Registry value name of the default e-mail body
		/// </summary>
		public const string Body				= "Body";

		/// <summary>
		/// Registry value name of the navigator width
		/// </summary>
		public const string NavigatorWidth				= "NavigatorWidth";

		/// <summary>
		/// Registry value name of the splash top-most indicator
		/// </summary>
		public const string SplashTopMostIndicator				= "SplashTopMostIndicator";

		/// <summary>
		/// Registry value name of the latest opened folder indicator
		/// </summary>
		public const string LatestOpenedFolderIndicator				= "LatestOpenedFolderIndicator";

		/// <summary>
		/// Registry value name of the default highlight color
		/// </summary>
		public const string DefaultHighLightColor				= "DefaultHighlightColor";

		/// <summary>
		/// Registry value name of the default text color
		/// </summary>
		public const string DefaultTextColor				= "DefaultTextColor";

		/// <summary>
		/// Registry value name of the default background color
		/// </summary>
		public const string DefaultBackgroudColor				= "DefaultBackgroudColor";

		/// <summary>
		/// Registry value name of the default new article name
		/// </summary>
		public const string DefaultNewArticleName				= "DefaultNewArticleName";

		/// <summary>
		/// Registry value name of the default recycle bin name
		/// </summary>
		public const string DefaultRecycleBinName				= "DefaultRecycleBinName";

		/// <summary>
		/// Registry value name of the default new folder name
		/// </summary>
		public const string DefaultNewFolderName				= "DefaultNewFolderName";

		/// <summary>
		/// Registry value name of the default archive root path
		/// </summary>
		public const string DefaultArchiveRootPath				= "DefaultArchiveRootPath";

		/// <summary>
		/// Registry value name of the default sort type
		/// </summary>
		public const string DefaultSortType				= "DefaultSortType";

		/// <summary>
		/// Registry value name of the default sort direction
		/// </summary>
		public const string DefaultSortDirection				= "DefaultSortDirection";

		/// <summary>
		/// Registry value name of the default library
		/// </summary>
		public const string DefaultLibrary				= "DefaultLibrary";

		/// <summary>
		/// Registry value name of the default search content size
		/// </summary>
		public const string DefaultSearchContentSize				= "DefaultSearchContentSize";

		/// <summary>
		/// Registry value name of the default search scopes
		/// </summary>
		public const string DefaultSearchScopes				= "DefaultSearchScopes";

		/// <summary>
		/// Registry value name of the default search match options
		/// </summary>
		public const string DefaultSearchMatchOptions				= "DefaultSearchMatchOptions";

		/// <summary>
		/// Registry value name of the content medium size
		/// </summary>
		public const string ContentMediumSize				= "ContentMediumSize";

		/// <summary>
		/// Registry value name of the show attachments list indicator
		/// </summary>
		public const string ShowAttachmentsListIndicator				= "ShowAttachmentsListIndicator";

		/// <summary>
		/// Registry value name of the script tag indicator
		/// </summary>
		public const string ScriptTagIndicator				= "ScriptTagIndicator";

		/// <summary>
		/// Registry value name of the object tag indicator
		/// </summary>
		public const string ObjectTagIndicator				= "ObjectTagIndicator";

		/// <summary>
		/// Registry value name of the noscript tag indicator
		/// </summary>
		public const string NoscriptTagIndicator				= "NoscriptTagIndicator";

		/// <summary>
		/// Registry value name of the embed tag indicator
		/// </summary>
		public const string EmbedTagIndicator				= "EmbedTagIndicator";

		/// <summary>
		/// Registry value name of the iframe tag indicator
		/// </summary>
		public const string IframeTagIndicator				= "IframeTagIndicator";

		/// <summary>
		/// Registry value name of the frame tag indicator
		/// </summary>
		public const string FrameTagIndicator				= "FrameTagIndicator";

		/// <summary>
		/// Registry value name of the frameset tag indicator
		/// </summary>
		public const string FramesetTagIndicator				= "FramesetTagIndicator";

		/// <summary>
		/// Registry value name of the link tag indicator
		/// </summary>
		public const string LinkTagIndicator				= "LinkTagIndicator";

		/// <summary>
		/// Registry value name of the style tag indicator
		/// </summary>
		public const string StyleTagIndicator				= "StyleTagIndicator";

		/// <summary>
		/// Registry value name of the meta tag indicator
		/// </summary>
		public const string MetaTagIndicator				= "MetaTagIndicator";

		/// <summary>
		/// Registry value name of the param tag indicator
		/// </summary>
		public const string ParamTagIndicator				= "ParamTagIndicator";

		/// <summary>
		/// Registry value name of the doctype tag indicator
		/// </summary>
		public const string DoctypeTagIndicator				= "DoctypeTagIndicator";

		/// <summary>
		/// Registry value name of the style attribute indicator
		/// </summary>
		public const string StyleAttrIndicator				= "StyleAttrIndicator";

		/// <summary>
		/// Registry value name of the id attribute indicator
		/// </summary>
		public const string IdAttrIndicator				= "IdAttrIndicator";

		/// <summary>
		/// Registry value name of the class attribute indicator
		/// </summary>
		public const string ClassAttrIndicator				= "ClassAttrIndicator";

		/// <summary>
		/// Registry value name of the onload attribute indicator
		/// </summary>
		public const string OnloadAttrIndicator				= "OnloadAttrIndicator";

		/// <summary>
		/// Registry value name of the onclick attribute indicator
		/// </summary>
		public const string OnclickAttrIndicator				= "OnclickAttrIndicator";

		/// <summary>
		/// Registry value name of the onscroll attribute indicator
		/// </summary>
		public const string OnscrollAttrIndicator				= "OnscrollAttrIndicator";

		/// <summary>
		/// Registry value name of the onmouseout attribute indicator
		/// </summary>
		public const string OnmouseoutAttrIndicator				= "OnmouseoutAttrIndicator";

		/// <summary>
		/// Registry value name of the onmouseover attribute indicator
		/// </summary>
		public const string OnmouseoverAttrIndicator				= "OnmouseoverAttrIndicator";

		/// <summary>
		/// Registry value name of the onmouseup attribute indicator
		/// </summary>
		public const string OnmouseupAttrIndicator				= "OnmouseupAttrIndicator";

		/// <summary>
		/// Registry value name of the onmousedown attribute indicator
		/// </summary>
		public const string OnmousedownAttrIndicator				= "OnmousedownAttrIndicator";

		/// <summary>
		/// HTML tag "script"
		/// </summary>
		public const string ScriptTag				= "script";

		/// <summary>
		/// HTML tag "object"
		/// </summary>
		public const string ObjectTag				= "object";

		/// <summary>
		/// HTML tag "noscript"
		/// </summary>
		public const string NoscriptTag				= "noscript";

		/// <summary>
		/// HTML tag "embed"
		/// </summary>
		public const string EmbedTag				= "embed";

		/// <summary>
		/// HTML tag "iframe"
		/// </summary>
		public const string IframeTag				= "iframe";

		/// <summary>
		/// HTML tag "frame"
		/// </summary>
		public const string FrameTag				= "frame";

		/// <summary>
		/// HTML tag "frameset"
		/// </summary>
		public const string FramesetTag				= "frameset";

		/// <summary>
		/// HTML tag "link"
		/// </summary>
		public const string LinkTag				= "link";

		/// <summary>
		/// HTML tag "style"
		/// </summary>
		public const string StyleTag				= "style";

		/// <summary>
		/// HTML tag "meta"
		/// </summary>
		public const string MetaTag				= "meta";

		/// <summary>
		/// HTML tag "param"
		/// </summary>
		public const string ParamTag				= "param";

		/// <summary>
		/// HTML tag "!doctype"
		/// </summary>
		public const string DoctypeTag				= "!doctype";

		/// <summary>
		/// HTML attribute "style"
		/// </summary>
		public const string StyleAttr				= "style";

		/// <summary>
		/// HTML attribute "id"
		/// </summary>
		public const string IdAttr				= "id";

		/// <summary>
		/// HTML attribute "class"
		/// </summary>
		public const string ClassAttr				= "class";

		/// <summary>
		/// HTML attribute "onload"
		/// </summary>
		public const string OnloadAttr				= "onload";

		/// <summary>
		/// HTML attribute "onclick"
		/// </summary>
		public const string OnclickAttr				= "onclick";

		/// <summary>
		/// HTML attribute "onscroll"
		/// </summary>
		public const string OnscrollAttr				= "onscroll";

		/// <summary>
		/// HTML attribute "onmouseout"
		/// </summary>
		public const string OnmouseoutAttr				= "onmouseout";

		/// <summary>
		/// HTML attribute "onmouseover"
		/// </summary>
		public const string OnmouseoverAttr				= "onmouseover";

		/// <summary>
		/// HTML attribute "onmouseup"
		/// </summary>
		public const string OnmouseupAttr				= "onmouseup";

		/// <summary>
		/// HTML attribute "onmousedown"
		/// </summary>
		public const string OnmousedownAttr				= "onmousedown";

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
