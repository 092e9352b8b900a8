/*
 * Holds the main window's fields and constructor: toolbar buttons, menu items, search panel
 * controls, navigator state and the public properties that expose them. The constructor first
 * applies the configured culture and shows a splash form. On a trial license it may show a
 * reminder dialog over that splash. It then calls InitializeComponent and a fixed series of setup
 * calls, and closes the splash. Read-only properties let other code reach the navigator tree, its
 * image list, the article editor and the current library and selected nodes, and report which
 * navigator bar page is showing.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing.Imaging;
using System.IO;
using System.Web;
using System.Windows.Forms;
using Calterix.Framework.AutoUpdate;
using Calterix.Framework.Common;
using Calterix.Framework.Html;
using Calterix.Framework.IO;
using Calterix.Framework.Log;
using Calterix.Framework.Resources;
using Calterix.Framework.WinForms;
using Calterix.NetNotes.Components;
using Calterix.NetNotes.Configuration;

namespace Calterix.NetNotes
{
	public partial class MainForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Component container; starts null and is not assigned anywhere in this constructor.
		/// </summary>
		private IContainer components = null;
		private ToolBarButton btnFileNewArticle = new ToolBarButton();
		private ToolBarButton btnFileNewFolder = new ToolBarButton();
		private ToolBarButton btnFileNewLibrary = new ToolBarButton();
		/// <summary>
		/// Sixteen foreground colour buttons, created at construction so they exist before any
		/// setup call runs; their names match the sixteen _mnuFormatForeColor menu items declared
		/// below.
		/// </summary>
		private ToolBarButton _btnFormatForeColorBlack	= new ToolBarButton();
		private ToolBarButton _btnFormatForeColorBlue	= new ToolBarButton();
		private ToolBarButton _btnFormatForeColorBrightGreen	= new ToolBarButton();
		private ToolBarButton _btnFormatForeColorDarkBlue	= new ToolBarButton();
		private ToolBarButton _btnFormatForeColorDarkRed	= new ToolBarButton();
		private ToolBarButton _btnFormatForeColorDarkYellow	= new ToolBarButton();
		private ToolBarButton _btnFormatForeColorGray	= new ToolBarButton();
		private ToolBarButton _btnFormatForeColorGreen	= new ToolBarButton();
		private ToolBarButton _btnFormatForeColorLightGray	= new ToolBarButton();
		private ToolBarButton _btnFormatForeColorPink	= new ToolBarButton();
		private ToolBarButton _btnFormatForeColorRed	= new ToolBarButton();
		private ToolBarButton _btnFormatForeColorTeal	= new ToolBarButton();
		private ToolBarButton _btnFormatForeColorTurquoise	= new ToolBarButton();
		private ToolBarButton _btnFormatForeColorViolet	= new ToolBarButton();
		private ToolBarButton _btnFormatForeColorWhite	= new ToolBarButton();
		private ToolBarButton _btnFormatForeColorYellow	= new ToolBarButton();
		/// <summary>
		/// Starts at 0; the constructor never changes it.
		/// </summary>
		private int _positionOfForeColorToolButton = 0;
		/// <summary>
		/// Sixteen background colour buttons, with the same colour names as the foreground set
		/// above and the _mnuFormatBackColor menu items below.
		/// </summary>
		private ToolBarButton _btnFormatBackColorBlack	= new ToolBarButton();
		private ToolBarButton _btnFormatBackColorBlue	= new ToolBarButton();
		private ToolBarButton _btnFormatBackColorBrightGreen	= new ToolBarButton();
		private ToolBarButton _btnFormatBackColorDarkBlue	= new ToolBarButton();
		private ToolBarButton _btnFormatBackColorDarkRed	= new ToolBarButton();
		private ToolBarButton _btnFormatBackColorDarkYellow	= new ToolBarButton();
		private ToolBarButton _btnFormatBackColorGray	= new ToolBarButton();
		private ToolBarButton _btnFormatBackColorGreen	= new ToolBarButton();
		private ToolBarButton _btnFormatBackColorLightGray	= new ToolBarButton();
		private ToolBarButton _btnFormatBackColorPink	= new ToolBarButton();
		private ToolBarButton _btnFormatBackColorRed	= new ToolBarButton();
		private ToolBarButton _btnFormatBackColorTeal	= new ToolBarButton();
		private ToolBarButton _btnFormatBackColorTurquoise	= new ToolBarButton();
		private ToolBarButton _btnFormatBackColorViolet	= new ToolBarButton();
		private ToolBarButton _btnFormatBackColorWhite	= new ToolBarButton();
		private ToolBarButton _btnFormatBackColorYellow	= new ToolBarButton();
		/// <summary>
		/// Background counterpart of _positionOfForeColorToolButton; also starts at 0.
		/// </summary>
		private int _positionOfBackColorToolButton = 0;
		/// <summary>
		/// Created empty rather than left null, so it can be read or added to without a null check.
		/// </summary>
		private StringCollection _findWhatCollection = new StringCollection();
		private int _searchOption = 0;
		/// <summary>
		/// Both flags start false; the constructor sets neither.
		/// </summary>
		private bool _nodeIsToCollapse = false;
		private bool _nodeCollapsedForSearch = false;

		/// <summary>
		/// Both start null and have only getters, so nothing outside the class can assign them.
		/// Code that reads CurrentLibraryNode or CurrentSelectedNode must handle null, such as
		/// before any library is opened or any node is selected.
		/// </summary>
		private NavigatorTreeNode _currentLibraryNode = null;
		private NavigatorTreeNode _currentSelectedNode = null;

		bool _newClicked = false;

		/// <summary>
		/// Created and shown at the start of the constructor, then closed and disposed at its end.
		/// </summary>
		private SplashForm _splashForm = null;

		NavigatorTreeNode _lookInNode = null;

		/// <summary>
		/// Start as false and null; a search thread is not created here.
		/// </summary>
		bool _inProgress = false;
		System.Threading.Thread _searchThread = null;

		/// <summary>
		/// Starts at column index 0.
		/// </summary>
		int _searchResultSortColumn = 0;
		private System.Windows.Forms.MouseButtons _mouseButton;
		
		int _aritcleLoadTryed = 0;

		/// <summary>
		/// Starts null until some member of the class assigns it.
		/// </summary>
		IHTMLElement _currentArticleElement = null;

		private System.Windows.Forms.ToolBar _mainToolBar;
		private System.Windows.Forms.ToolBar _formatToolBar;

		bool _isEditing = false;
		private IconMenuItem menuItem24;

		/// <summary>
		/// Defaults to true. The setter only stores the value and touches no watcher, so any code
		/// that should honour it must read IsSchemaFileWatcherEnabled itself.
		/// </summary>
		bool _isSchemaFileWatcherEnabled = true;
		public bool IsSchemaFileWatcherEnabled
		{
			set { _isSchemaFileWatcherEnabled = value; }
			get { return _isSchemaFileWatcherEnabled;}
		}

		/// <summary>
		/// The three Is...NavigatorVisible properties each compare _navigatorBarView.SelectedIndex
		/// with a fixed page index: 0 contents, 1 search, 2 favorites. At most one of them is true
		/// at a time. If SelectedIndex is any other value, such as -1, all three are false.
		/// </summary>
		public bool IsContentsNavigatorVisible
		{
			get	{ return _navigatorBarView.SelectedIndex == 0; }
		}

		public bool IsSearchNavigatorVisible
		{
			get	{ return _navigatorBarView.SelectedIndex == 1; }
		}

		public bool IsFavoritesNavigatorVisible
		{
			get	{ return _navigatorBarView.SelectedIndex == 2; }
		}

		/// <summary>
		/// Read-only view of _currentSelectedNode; may be null.
		/// </summary>
		public NavigatorTreeNode CurrentSelectedNode
		{
			get {
				return _currentSelectedNode;
			}
		}
		/// <summary>
		/// Read-only view of _currentLibraryNode; may be null.
		/// </summary>
		public NavigatorTreeNode CurrentLibraryNode
		{
			get {
				return _currentLibraryNode;
			}
		}
		/// <summary>
		/// Returns the tree's live Nodes collection, not a copy, so adding or removing through it
		/// changes _trvNavigator directly.
		/// </summary>
		public System.Windows.Forms.TreeNodeCollection OpenedLibraryNodes
		{
			get {
				return _trvNavigator.Nodes;
			}
		}
		private System.Windows.Forms.TreeView _trvNavigator;
		private System.Windows.Forms.ImageList _mainToolBarImageList;
		private System.Windows.Forms.ImageList _formatToolBarImageList;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.ToolTip _mainFormToolTip;
		private System.Windows.Forms.ToolBarButton btnFormatSep1;
		private System.Windows.Forms.ToolBarButton btnFileNew;
		private System.Windows.Forms.ToolBarButton toolBarButton1;
		private System.Windows.Forms.ToolBarButton sep1;
		private System.Windows.Forms.ToolBarButton sep2;
		private System.Windows.Forms.ToolBarButton sep3;
		private System.Windows.Forms.TreeView _favoritesTreeView;
		private IconMenuItem menuItem5;
		private IconMenuItem menuItem7;
		private IconMenuItem menuItem11;
		private IconMenuItem menuItem15;
		private IconMenuItem menuItem18;
		private IconMenuItem menuItem22;
		private IconMenuItem menuItem6;
		private IconMenuItem menuItem19;
		private IconMenuItem menuItem20;
		private IconContextMenu _ctxMnuFileNew;
		private IconMenuItem _imnuNewArticle;
		private IconMenuItem _imnuNewFolder;
		private IconMenuItem _imnuNewLibrary;
		private System.Windows.Forms.ToolBar toolBar1;
		private System.Windows.Forms.ToolBarButton _expandToolBarButton;
		private System.Windows.Forms.ToolBarButton _refreshToolBarButton;
		private System.Windows.Forms.ToolBarButton _propertyToolBarButton;
		private System.Windows.Forms.ToolBarButton _navigatorToolBarButton;
		private System.Windows.Forms.ComboBox _fontSizeComboBox;
		private System.Windows.Forms.Panel _formatPanel;
		private System.Windows.Forms.ToolBarButton _viewModeToolBarButton;
		private System.Windows.Forms.ToolBarButton _editModeToolBarButton;
		private System.Windows.Forms.ToolBarButton _openLibraryToolBarButton;
		private System.Windows.Forms.ToolBarButton _saveToolBarButton;
		private System.Windows.Forms.ToolBarButton _previewToolBarButton;
		private System.Windows.Forms.ToolBarButton _printToolBarButton;
		private System.Windows.Forms.ToolBarButton _exitToolBarButton;
		private IconMenuItem menuItem23;
		private IconMenuItem menuItem9;
		private IconMenuItem menuItem12;
		private Calterix.Framework.WinForms.Bar _libraryBar;
		private System.Windows.Forms.ToolBarButton _cutToolBarButton;
		private System.Windows.Forms.ToolBarButton _copyToolBarButton;
		private System.Windows.Forms.ToolBarButton _pasteToolBarButton;
		private System.Windows.Forms.ToolBarButton _undoToolBarButton;
		private System.Windows.Forms.ToolBarButton _redoToolBarButton;
		private System.Windows.Forms.ToolBarButton _findToolBarButton;
		private System.Windows.Forms.ToolBarButton _emailToolBarButton;
		private System.Windows.Forms.ToolBarButton _deleteToolBarButton;
		private IconMenuItem menuItem16;
		private Calterix.Framework.WinForms.BarView _navigatorBarView;
		private System.Windows.Forms.ImageList _navigatorImageList;
		private Calterix.Framework.WinForms.Bar _favoriteBar;
		private IconContextMenu _mnuCtxFormatForeColor;
		private IconMenuItem _mnuFormatForeColorBlack;
		private IconMenuItem _mnuFormatForeColorBlue;
		private IconMenuItem _mnuFormatForeColorBrightGreen;
		private IconMenuItem _mnuFormatForeColorDarkBlue;
		private IconMenuItem _mnuFormatForeColorDarkRed;
		private IconMenuItem _mnuFormatForeColorDarkYellow;
		private IconMenuItem _mnuFormatForeColorGray;
		private IconMenuItem _mnuFormatForeColorGreen;
		private IconMenuItem _mnuFormatForeColorLightGray;
		private IconMenuItem _mnuFormatForeColorPink;
		private IconMenuItem _mnuFormatForeColorRed;
		private IconMenuItem _mnuFormatForeColorTeal;
		private IconMenuItem _mnuFormatForeColorTurquoise;
		private IconMenuItem _mnuFormatForeColorViolet;
		private IconMenuItem _mnuFormatForeColorWhite;
		private IconMenuItem _mnuFormatForeColorYellow;
		private System.Windows.Forms.ToolBarButton toolBarButton2;
		private IconContextMenu _mnuCtxFormatBackColor;
		private IconMenuItem _mnuFormatBackColorBlack;
		private IconMenuItem _mnuFormatBackColorBlue;
		private IconMenuItem _mnuFormatBackColorBrightGreen;
		private IconMenuItem _mnuFormatBackColorDarkBlue;
		private IconMenuItem _mnuFormatBackColorDarkRed;
		private IconMenuItem _mnuFormatBackColorDarkYellow;
		private IconMenuItem _mnuFormatBackColorGray;
		private IconMenuItem _mnuFormatBackColorGreen;
		private IconMenuItem _mnuFormatBackColorLightGray;
		private IconMenuItem _mnuFormatBackColorPink;
		private IconMenuItem _mnuFormatBackColorRed;
		private IconMenuItem _mnuFormatBackColorTeal;
		private IconMenuItem _mnuFormatBackColorTurquoise;
		private IconMenuItem _mnuFormatBackColorViolet;
		private IconMenuItem _mnuFormatBackColorWhite;
		private IconMenuItem _mnuFormatBackColorYellow;
		private System.Windows.Forms.ToolBarButton _boldToolBarButton;
		private System.Windows.Forms.ToolBarButton _italicToolBarButton;
		private System.Windows.Forms.ToolBarButton _underlineToolBarButton;
		private System.Windows.Forms.ToolBarButton _alignLeftToolBarButton;
		private System.Windows.Forms.ToolBarButton _alignCenterToolBarButton;
		private System.Windows.Forms.ToolBarButton _alignRightToolBarButton;
		private System.Windows.Forms.ToolBarButton _bulletToolBarButton;
		private System.Windows.Forms.ToolBarButton _numberingToolBarButton;
		private System.Windows.Forms.ToolBarButton _foreColorToolBarButton;
		private System.Windows.Forms.ToolBarButton _backColorToolBarButton;
		
		/// <summary>
		/// Bound to UpdateStatusBar in the constructor after InitializeComponent, before
		/// CheckSettings and the other setup calls.
		/// </summary>
		private StatusChangedEventHander statusChangedHandler;

		private IconMenuItem menuItem14;

		private System.Windows.Forms.StatusBar _theStatusBar;
		private System.Windows.Forms.ToolBarButton toolBarButton3;
		private System.Windows.Forms.ToolBarButton toolBarButton4;
		private IconMenuItem menuItem3;
		private IconMenuItem menuItem4;
		private System.Windows.Forms.ToolBarButton toolBarButton5;
		private System.Windows.Forms.ToolBarButton toolBarButton6;
		
		private System.IO.FileSystemWatcher _libraryFileSystemWatcher;
		private System.Windows.Forms.ToolBarButton _collapseToolBarButton;
		private IconMenuItem _collapseContextMenuItem;
		
		private int _navigatorWidth;
		private IconMenuItem _collapseMainMenuItem;
		private IconMenuItem menuItem1;
		private System.Windows.Forms.ToolBarButton _mergeLibraryToolBarButton;
		private System.Windows.Forms.ToolBarButton toolBarButton8;
		private System.Windows.Forms.ToolBarButton _optionSettingsToolBarButton;
		private IconMenuItem _emptyRecycleBinContextMenuItem;
		private IconMenuItem menuItem8;

		#region accessible member variables
		private IconMenuItem _newMenuItem;
		private IconMenuItem _newFolderMainMenuItem;
		private IconMenuItem _newLibraryMainMenuItem;
		private IconMenuItem _openLibraryMainMenuItem;
		private IconMenuItem _closeLibraryMainMenuItem;
		private IconMenuItem _saveMainMenuItem;
		private IconMenuItem _printPreviewMainMenuItem;
		private IconMenuItem _printMainMenuItem;
		private IconMenuItem _recentLibrariesMainMenuItem;
		private IconMenuItem _exitMainMenuItem;
		private IconMenuItem _undoMainMenuItem;
		private IconMenuItem _redoMainMenuItem;
		private IconMenuItem _cutMainMenuItem;
		private IconMenuItem _copyMainMenuItem;
		private IconMenuItem _pasteMainMenuItem;
		private IconMenuItem _selectAllMainMenuItem;
		private IconMenuItem _findMainMenuItem;
		private IconMenuItem _replaceMainMenuItem;
		private IconMenuItem _deleteMainMenuItem;
		private IconMenuItem _renameMainMenuItem;
		private IconMenuItem _refreshMainMenuItem;
		private IconMenuItem _expandMainMenuItem;
		private IconMenuItem _zipAndEmailMainMenuItem;
		private IconMenuItem _toolBarMainMenuItem;
		private IconMenuItem _navigatorMainMenuItem;
		private IconMenuItem _statusBarMainMenuItem;
		private IconMenuItem _viewModeMainMenuItem;
		private IconMenuItem _editModeMainMenuItem;
		private IconMenuItem _sortByMainMenuItem;
		private IconMenuItem _sortByNameMainMenuItem;
		private IconMenuItem _sortByNameAMainMenuItem;
		private IconMenuItem _sortByNameDMainMenuItem;
		private IconMenuItem _sortByTimeMainMenuItem;
		private IconMenuItem _sortByTimeAMainMenuItem;
		private IconMenuItem _sortByTimeDMainMenuItem;
		private IconMenuItem _mergeLibrariesMainMenuItem;
		private IconMenuItem _emptyRecycleBinMainMenuItem;
		private IconMenuItem _optionsMainMenuItem;
		private IconMenuItem _contentsAndIndexMainMenuItem;
		private IconMenuItem _onlineSupportMainMenuItem;
		private IconMenuItem _sendFeedbackMainMenuItem;
		private IconMenuItem _registrationMainMenuItem;
		private IconMenuItem _aboutMainMenuItem;
		private IconMenuItem _zipAndEmailContextMenuItem;
		private IconMenuItem _newFolderContextMenuItem;
		private IconMenuItem _findContextMenuItem;
		private IconMenuItem _replaceContextMenuItem;
		private IconMenuItem _deleteContextMenuItem;
		private IconMenuItem _renameContextMenuItem;
		private IconMenuItem _refreshContextMenuItem;
		private IconMenuItem _expandContextMenuItem;
		private IconMenuItem _propertyContextMenuItem;
		#endregion

		private IconMainMenu _mainMenu;
		private IconMenuItem _fileMainMenuItem;
		private IconMenuItem _editMainMenuItem;
		private IconMenuItem _contentMainMenuItem;
		private IconMenuItem _viewMainMenuItem;
		private IconMenuItem _toolsMainMenuItem;
		private IconMenuItem _helpMainMenuItem;

		private IconContextMenu _navigatorContextMenu;
		private IconMenuItem _cutEditorContextMenuItem;
		private IconMenuItem _CopyEditorContextMenuItem;
		private IconMenuItem menuItem17;
		private IconMenuItem _saveEditorContextMenuItem;
		private IconMenuItem _printEditorContextMenuItem;
		private IconMenuItem menuItem26;
		private IconMenuItem _propertyEditorContextMenuItem;
		private IconMenuItem _selectAllEditorContextMenuItem;
		private IconMenuItem _refreshEditorContextMenuItem;
		private IconMenuItem _pasteEditorContextMenuItem;
		private IconMenuItem _zipAndEmailEditorContextMenuItem;
		private IconMenuItem _findEditorContextMenuItem;
		private IconMenuItem _saveAsLibraryMainMenuItem;
		private IconMenuItem menuItem2;
		private System.Windows.Forms.Panel _searchResultPanel;
		private System.Windows.Forms.Splitter _navigatorSplitter;
		private Calterix.Framework.WinForms.Bar _searchBar;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Label _searchResultLabel;
		private System.Windows.Forms.CheckBox _wholeWordCheckBox;
		private System.Windows.Forms.CheckBox _matchCaseCheckBox;
		private System.Windows.Forms.CheckBox _keywordsCheckBox;
		private System.Windows.Forms.CheckBox _titleCheckBox;
		private System.Windows.Forms.CheckBox _contentCheckBox;
		private System.Windows.Forms.RadioButton _allSizesRadioButton;
		private System.Windows.Forms.RadioButton _mediumSizeRadioButton;
		private System.Windows.Forms.RadioButton _largeSizeRadioButton;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.Panel panel5;
		private System.Windows.Forms.Label _searchOptoinsLabel;
		private System.Windows.Forms.Label _contentSizeLabel;
		private System.Windows.Forms.Label _searchScopesLabel;
		private System.Windows.Forms.Button _stopButton;
		private System.Windows.Forms.Button _searchButton;
		private System.Windows.Forms.Label _lookInLabel;
		private System.Windows.Forms.Label _lookForLabel;
		private System.Windows.Forms.ListView _searchResultsListView;
		private System.Windows.Forms.CheckBox _searchInResultsCheckBox;
		private System.Windows.Forms.Splitter _searchResultSplitter;
		private System.Windows.Forms.ToolBarButton _addKeywordsToolBarButton;
		private System.Windows.Forms.ToolBarButton _assignRatingToolBarButton;
		private System.Windows.Forms.ToolBarButton _searchResultsToolBarButton;
		private IconMenuItem _assignRatingMainMenuItem;
		private IconMenuItem _addKeywordsMainMenuItem;
		private IconMenuItem _sortByRatingMainMenuItem;
		private IconMenuItem _sortByRatingAMainMenuItem;
		private IconMenuItem _sortByRatingDMainMenuItem;
		private IconMenuItem _propertyMainMenuItem;
		private IconMenuItem menuItem27;
		private IconMenuItem menuItem25;
		private IconMenuItem _searchResultsMainMenuItem;
		private IconMenuItem _assignRatingNavCtxMenuItem;
		private IconMenuItem _assignRatingEditorCtxMenuItem;
		private IconMenuItem _addKeywordsEditorCtxMenuItem;
		private IconMenuItem _addToFavoritesEditorCtxMenuItem;
		private IconMenuItem _addToFavoritesContentCtxMenuItem;
		private IconMenuItem _addToFavoritesMainMenuItem;
		private IconMenuItem _addToFavoritesSearchResultCtxMenuItem;
		private System.Windows.Forms.ToolBarButton _addToFavoritesToolBarButton;
		private IconContextMenu _favoritesContextMenu;
		private IconMenuItem _deleteFavoritesCtxMenuItem;
		private IconContextMenu _searchResultsContextMenu;
		private FontComboBox _fontComboBox;
		private TreeComboBox _lookInTreeComboBox;
		private AutoCompleteTextBox _lookForTextBox;

		private IconMenuItem _saveAsMainMenuItem;
		private IconMenuItem _emptySearchResultCtxMenuItem;

		private IconMenuItem _newArticleMainMenuItem;
		private IconMenuItem _recentArticlesMainMenuItem;

		private IconMenuItem _newArticleContextMenuItem;

		private IconMenuItem _saveAttachmentEditorContextMenuItem;
		private IconMenuItem _editAttachmentLinkEditorContextMenuItem;
		private IconMenuItem menuItem28;

		private SaveFileDialog _saveAsFileDialog;
		private IconMenuItem menuItem21;
		private IconMenuItem _editArticleSourceEditorContextMenuItem;
		private System.Windows.Forms.StatusBarPanel _descStatusBarPanel;
		private Calterix.NetNotes.Components.ArticleEditor _articleEditor;
		private System.Windows.Forms.Panel _articleEditorPanel;
		private IconContextMenu _articleEditorContextMenu;
		private System.Windows.Forms.CheckBox _commentsCheckBox;
		private System.Windows.Forms.Panel panel6;
		private IconMenuItem _backupLibraryMainMenuItem;
		private System.Windows.Forms.ToolBarButton _backupLibraryToolBarButton;
		private System.Windows.Forms.ToolBarButton toolBarButton7;
		/// <summary>
		/// Exposes the navigator TreeView control itself, so callers can change the tree, not just
		/// read it.
		/// </summary>
		public System.Windows.Forms.TreeView NavigatorTreeView
		{
			get { return _trvNavigator; }
		}
		public ImageList NavigatorImageList
		{
			get { return _navigatorImageList; }
		}
		public ArticleEditor ArticleEditor
		{
			get { return _articleEditor; }
		}
		/// <summary>
		/// Builds the window in a fixed order: culture, then splash, then the optional reminder,
		/// then components, then event hookups and setup calls, then closing the splash. The splash
		/// is shown before the slow work so the user sees it while the form is built. The cursor is
		/// forced to the wait cursor several times because Windows Forms resets Cursor.Current when
		/// messages are processed.
		/// </summary>
		public MainForm()
		{
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
			NetNotesConfigurationSettings.ApplyCulture(NetNotesConfigurationSettings.CurrentCulture);

			// Making the form the splash's Owner keeps the splash tied to the main window.
			_splashForm = new SplashForm();
			_splashForm.Owner = this;

			// Only the exact string "Y" makes the splash topmost. Any other value, including "y",
			// an empty string or null, leaves it normal.
			if (NetNotesOptionSettings.SplashTopMostIndicator == "Y")
			{
				_splashForm.TopMost = true;
			}
			else
			{
				_splashForm.TopMost = false;
			}
			// Looked up through NetNotesConfigurationSettings.ResourceManager after ApplyCulture,
			// so it uses the culture applied above.
			_splashForm.Copyright = NetNotesConfigurationSettings.ResourceManager.GetString("Label.Copyright");
			_splashForm.Show();
			// Lets the splash paint now; the rest of the constructor runs on the UI thread and
			// processes no messages until it finishes.
			Application.DoEvents();

			// Set again because DoEvents just processed messages, which can put the cursor back to
			// its default.
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

			if (NetNotesConfigurationSettings.LicenseManager.StaticLicense.IsTrial)
			{
				// The threshold is cast to int and capped at 69. For example, a threshold of 100
				// becomes 69, so a ShowRemindDlgNum of 70 shows the dialog; a threshold of 40
				// stays 40, so a count of 39 does not.
				int minReminderCount = (int)NetNotesConfigurationSettings.LicenseManager.StaticLicense.ThresholdValue1;
				if (minReminderCount > 69)
					minReminderCount = 69;

				// The comparison is >=, so the dialog also shows when the count equals the limit,
				// for example 69 against a cap of 69.
				if (NetNotesConfigurationSettings.ShowRemindDlgNum >= minReminderCount )
				{
					// Shown modally with the splash as owner; the using block disposes the dialog
					// as soon as it closes.
					using(RemindRegistrationDialog registrationDialog = new RemindRegistrationDialog())
						registrationDialog.ShowDialog(_splashForm);
					// Repaints the splash where the modal dialog covered it.
					_splashForm.Refresh();
				}
			}

			// Reapplied because the modal dialog's message loop may have reset the cursor.
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
			// Must run before the lines below: _trvNavigator, _favoritesTreeView and the other
			// controls have no initializer in their declarations, so they are null until the
			// designer code assigns them.
			InitializeComponent();
			// Hooks the look-in combo box events right after InitializeComponent, before the setup
			// calls that follow.
			HookupEventsForLookInTreeComboBox();
			// Both trees share the single TreeView_GotFocus handler, so that handler has to work
			// out which tree raised the event.
			_trvNavigator.GotFocus += new EventHandler(TreeView_GotFocus);
			_favoritesTreeView.GotFocus += new EventHandler(TreeView_GotFocus);
			
			statusChangedHandler = new StatusChangedEventHander(this.UpdateStatusBar);
			// The calls from here to AddFontSizeToFontSizeComboBox run in the order written:
			// settings, images, language, the new-file and colour context menus, commands, then
			// the font lists.
			CheckSettings();
			PopulateImgeList();
			PopulateLanguage();
			CreateFileNewContextMenu();
			CreateFormatForeColorContextMenu();
			CreateFormatBackColorContextMenu();
			CreateCommands();
			AddFontsToFontComboBox();
			AddFontSizeToFontSizeComboBox();

			// Only IsPaid disables the registration menu item; any other license state, trial or
			// not, enables it. The check is separate from the IsTrial test above.
			if (NetNotesConfigurationSettings.LicenseManager.StaticLicense.IsPaid)
				this.DisableRegistrationMenuItem();
			else
				this.EnableRegistrationMenuItem();

			// Closed and disposed only after all setup calls return, so the splash stays up for
			// the whole build.
			_splashForm.Close();
			_splashForm.Dispose();

			// Restores the normal cursor now that construction is done.
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
		}
		#region AutoUpdater Operations on FormClosing
		/// <summary>
		/// These auto-update fields start null; this constructor assigns none of them.
		/// </summary>
		private ApplicationUpdateManager _autoUpdater = null;
		private string _applicationName = null;
		private System.Threading.Thread _autoUpdaterThread = null;
		#endregion
	}
}
