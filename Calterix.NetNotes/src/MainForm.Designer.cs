using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using Calterix.Framework.Common;
using Calterix.Framework.Drawing;
using Calterix.Framework.Html;
using Calterix.Framework.IO;
using Calterix.Framework.Log;
using Calterix.Framework.Resources;
using Calterix.Framework.Licensing;
using Calterix.Framework.Mail;
using Calterix.Framework.WinForms;
using Calterix.Framework.AutoUpdate;
using Calterix.NetNotes.Components;
using System.Net.Mail;

namespace Calterix.NetNotes
{
	public partial class MainForm : System.Windows.Forms.Form
	{	
		/// <summary>
		/// Designer-style layout: menu Index values must match each item's position in its parent's
		/// AddRange array, and IconIndex/ImageIndex values index into _mainToolBarImageList, where
		/// -1 means no icon.
		/// </summary>
		private void InitializeComponent()
		{
			// Microsoft Visual Studio 2005 Windows Forms Designer support is not available for
			// this source file. The preferred method is to temporarily paste it into
			// a new Windows Forms application project and then view or modify the 
			// form. Tips for successfully using this project type can be found
			// in the MSDN library. Do not add or remove event handlers in the 
			// InitializeComponent procedure.

			#region Initializing Components

			this.components = new System.ComponentModel.Container();
			this._mainMenu = new Calterix.Framework.WinForms.IconMainMenu();
			this._mainToolBarImageList = new System.Windows.Forms.ImageList(this.components);
			this._fileMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._newMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._newArticleMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._newFolderMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._newLibraryMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._openLibraryMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._closeLibraryMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._saveMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._saveAsMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._saveAsLibraryMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this.menuItem5 = new Calterix.Framework.WinForms.IconMenuItem();
			this._printPreviewMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._printMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this.menuItem22 = new Calterix.Framework.WinForms.IconMenuItem();
			this._recentArticlesMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this.menuItem8 = new Calterix.Framework.WinForms.IconMenuItem();
			this._recentLibrariesMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this.menuItem24 = new Calterix.Framework.WinForms.IconMenuItem();
			this._exitMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._editMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._undoMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._redoMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this.menuItem15 = new Calterix.Framework.WinForms.IconMenuItem();
			this._cutMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._copyMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._pasteMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this.menuItem18 = new Calterix.Framework.WinForms.IconMenuItem();
			this._selectAllMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this.menuItem9 = new Calterix.Framework.WinForms.IconMenuItem();
			this._findMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._replaceMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._contentMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._deleteMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._renameMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._refreshMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this.menuItem14 = new Calterix.Framework.WinForms.IconMenuItem();
			this._expandMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._collapseMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this.menuItem3 = new Calterix.Framework.WinForms.IconMenuItem();
			this._addToFavoritesMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._zipAndEmailMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this.menuItem2 = new Calterix.Framework.WinForms.IconMenuItem();
			this._addKeywordsMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._assignRatingMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this.menuItem25 = new Calterix.Framework.WinForms.IconMenuItem();
			this._propertyMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._viewMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._toolBarMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._navigatorMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._searchResultsMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._statusBarMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this.menuItem23 = new Calterix.Framework.WinForms.IconMenuItem();
			this._viewModeMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._editModeMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this.menuItem7 = new Calterix.Framework.WinForms.IconMenuItem();
			this._sortByMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._sortByNameMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._sortByNameAMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._sortByNameDMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._sortByTimeMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._sortByTimeAMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._sortByTimeDMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._sortByRatingMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._sortByRatingAMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._sortByRatingDMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._toolsMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._backupLibraryMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._mergeLibrariesMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this.menuItem16 = new Calterix.Framework.WinForms.IconMenuItem();
			this._emptyRecycleBinMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this.menuItem12 = new Calterix.Framework.WinForms.IconMenuItem();
			this._optionsMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._helpMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._contentsAndIndexMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._onlineSupportMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._sendFeedbackMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this.menuItem11 = new Calterix.Framework.WinForms.IconMenuItem();
			this._registrationMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._aboutMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._mainToolBar = new System.Windows.Forms.ToolBar();
			this.btnFileNew = new System.Windows.Forms.ToolBarButton();
			this._openLibraryToolBarButton = new System.Windows.Forms.ToolBarButton();
			this._saveToolBarButton = new System.Windows.Forms.ToolBarButton();
			this._previewToolBarButton = new System.Windows.Forms.ToolBarButton();
			this._printToolBarButton = new System.Windows.Forms.ToolBarButton();
			this._exitToolBarButton = new System.Windows.Forms.ToolBarButton();
			this.sep1 = new System.Windows.Forms.ToolBarButton();
			this._cutToolBarButton = new System.Windows.Forms.ToolBarButton();
			this._copyToolBarButton = new System.Windows.Forms.ToolBarButton();
			this._pasteToolBarButton = new System.Windows.Forms.ToolBarButton();
			this.sep2 = new System.Windows.Forms.ToolBarButton();
			this._undoToolBarButton = new System.Windows.Forms.ToolBarButton();
			this._redoToolBarButton = new System.Windows.Forms.ToolBarButton();
			this._findToolBarButton = new System.Windows.Forms.ToolBarButton();
			this.sep3 = new System.Windows.Forms.ToolBarButton();
			this._deleteToolBarButton = new System.Windows.Forms.ToolBarButton();
			this._refreshToolBarButton = new System.Windows.Forms.ToolBarButton();
			this._expandToolBarButton = new System.Windows.Forms.ToolBarButton();
			this._collapseToolBarButton = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton4 = new System.Windows.Forms.ToolBarButton();
			this._addToFavoritesToolBarButton = new System.Windows.Forms.ToolBarButton();
			this._emailToolBarButton = new System.Windows.Forms.ToolBarButton();
			this._addKeywordsToolBarButton = new System.Windows.Forms.ToolBarButton();
			this._assignRatingToolBarButton = new System.Windows.Forms.ToolBarButton();
			this._propertyToolBarButton = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton5 = new System.Windows.Forms.ToolBarButton();
			this._backupLibraryToolBarButton = new System.Windows.Forms.ToolBarButton();
			this._mergeLibraryToolBarButton = new System.Windows.Forms.ToolBarButton();
			this._optionSettingsToolBarButton = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton8 = new System.Windows.Forms.ToolBarButton();
			this._navigatorToolBarButton = new System.Windows.Forms.ToolBarButton();
			this._searchResultsToolBarButton = new System.Windows.Forms.ToolBarButton();
			this._viewModeToolBarButton = new System.Windows.Forms.ToolBarButton();
			this._editModeToolBarButton = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton7 = new System.Windows.Forms.ToolBarButton();
			this._navigatorContextMenu = new IconContextMenu();
			this._newArticleContextMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._newFolderContextMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this.menuItem19 = new Calterix.Framework.WinForms.IconMenuItem();
			this._findContextMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._replaceContextMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this.menuItem6 = new Calterix.Framework.WinForms.IconMenuItem();
			this._deleteContextMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._renameContextMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._refreshContextMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this.menuItem1 = new Calterix.Framework.WinForms.IconMenuItem();
			this._expandContextMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._collapseContextMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this.menuItem4 = new Calterix.Framework.WinForms.IconMenuItem();
			this._addToFavoritesContentCtxMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._zipAndEmailContextMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._assignRatingNavCtxMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._emptyRecycleBinContextMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this.menuItem20 = new Calterix.Framework.WinForms.IconMenuItem();
			this._propertyContextMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._theStatusBar = new System.Windows.Forms.StatusBar();
			this._descStatusBarPanel = new System.Windows.Forms.StatusBarPanel();
			this._trvNavigator = new System.Windows.Forms.TreeView();
			this._navigatorImageList = new System.Windows.Forms.ImageList(this.components);
			this._navigatorSplitter = new System.Windows.Forms.Splitter();
			this._articleEditor = new Calterix.NetNotes.Components.ArticleEditor();
			this._articleEditorContextMenu = new Calterix.Framework.WinForms.IconContextMenu();
			this._cutEditorContextMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._CopyEditorContextMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._pasteEditorContextMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this.menuItem17 = new Calterix.Framework.WinForms.IconMenuItem();
			this._findEditorContextMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._selectAllEditorContextMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this.menuItem28 = new Calterix.Framework.WinForms.IconMenuItem();
			this._saveAttachmentEditorContextMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._editAttachmentLinkEditorContextMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._editArticleSourceEditorContextMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this.menuItem21 = new Calterix.Framework.WinForms.IconMenuItem();
			this._addToFavoritesEditorCtxMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._zipAndEmailEditorContextMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._addKeywordsEditorCtxMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._assignRatingEditorCtxMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this.menuItem27 = new Calterix.Framework.WinForms.IconMenuItem();
			this._refreshEditorContextMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._saveEditorContextMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._printEditorContextMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this.menuItem26 = new Calterix.Framework.WinForms.IconMenuItem();
			this._propertyEditorContextMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this.panel1 = new System.Windows.Forms.Panel();
			this._articleEditorPanel = new System.Windows.Forms.Panel();
			this._searchResultSplitter = new System.Windows.Forms.Splitter();
			this._searchResultPanel = new System.Windows.Forms.Panel();
			this._searchResultsListView = new System.Windows.Forms.ListView();
			this.panel2 = new System.Windows.Forms.Panel();
			this.panel6 = new System.Windows.Forms.Panel();
			this._searchResultLabel = new System.Windows.Forms.Label();
			this._formatPanel = new System.Windows.Forms.Panel();
			this._fontComboBox = new FontComboBox();
			this._formatToolBar = new System.Windows.Forms.ToolBar();
			this.toolBarButton1 = new System.Windows.Forms.ToolBarButton();
			this._boldToolBarButton = new System.Windows.Forms.ToolBarButton();
			this._italicToolBarButton = new System.Windows.Forms.ToolBarButton();
			this._underlineToolBarButton = new System.Windows.Forms.ToolBarButton();
			this.btnFormatSep1 = new System.Windows.Forms.ToolBarButton();
			this._alignLeftToolBarButton = new System.Windows.Forms.ToolBarButton();
			this._alignCenterToolBarButton = new System.Windows.Forms.ToolBarButton();
			this._alignRightToolBarButton = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton2 = new System.Windows.Forms.ToolBarButton();
			this._bulletToolBarButton = new System.Windows.Forms.ToolBarButton();
			this._numberingToolBarButton = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton3 = new System.Windows.Forms.ToolBarButton();
			this._foreColorToolBarButton = new System.Windows.Forms.ToolBarButton();
			this._backColorToolBarButton = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton6 = new System.Windows.Forms.ToolBarButton();
			this._formatToolBarImageList = new System.Windows.Forms.ImageList(this.components);
			this._fontSizeComboBox = new System.Windows.Forms.ComboBox();
			this.toolBar1 = new System.Windows.Forms.ToolBar();
			this._mainFormToolTip = new System.Windows.Forms.ToolTip(this.components);
			this._libraryFileSystemWatcher = new System.IO.FileSystemWatcher();
			this._navigatorBarView = new Calterix.Framework.WinForms.BarView();
			this._libraryBar = new Calterix.Framework.WinForms.Bar();
			this._searchBar = new Calterix.Framework.WinForms.Bar();
			this._commentsCheckBox = new System.Windows.Forms.CheckBox();
			this._lookForTextBox = new Calterix.Framework.WinForms.AutoCompleteTextBox();
			this._lookInTreeComboBox = new Calterix.Framework.WinForms.TreeComboBox();
			this._searchInResultsCheckBox = new System.Windows.Forms.CheckBox();
			this.panel5 = new System.Windows.Forms.Panel();
			this._searchOptoinsLabel = new System.Windows.Forms.Label();
			this.panel4 = new System.Windows.Forms.Panel();
			this._contentSizeLabel = new System.Windows.Forms.Label();
			this.panel3 = new System.Windows.Forms.Panel();
			this._searchScopesLabel = new System.Windows.Forms.Label();
			this._allSizesRadioButton = new System.Windows.Forms.RadioButton();
			this._mediumSizeRadioButton = new System.Windows.Forms.RadioButton();
			this._largeSizeRadioButton = new System.Windows.Forms.RadioButton();
			this._keywordsCheckBox = new System.Windows.Forms.CheckBox();
			this._titleCheckBox = new System.Windows.Forms.CheckBox();
			this._contentCheckBox = new System.Windows.Forms.CheckBox();
			this._wholeWordCheckBox = new System.Windows.Forms.CheckBox();
			this._matchCaseCheckBox = new System.Windows.Forms.CheckBox();
			this._stopButton = new System.Windows.Forms.Button();
			this._searchButton = new System.Windows.Forms.Button();
			this._lookInLabel = new System.Windows.Forms.Label();
			this._lookForLabel = new System.Windows.Forms.Label();
			this._favoriteBar = new Calterix.Framework.WinForms.Bar();
			this._favoritesTreeView = new System.Windows.Forms.TreeView();
			this._favoritesContextMenu = new IconContextMenu();
			this._deleteFavoritesCtxMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._searchResultsContextMenu = new IconContextMenu();
			this._addToFavoritesSearchResultCtxMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._emptySearchResultCtxMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._saveAsFileDialog = new System.Windows.Forms.SaveFileDialog();
			((System.ComponentModel.ISupportInitialize)(this._descStatusBarPanel)).BeginInit();
			this.panel1.SuspendLayout();
			this._articleEditorPanel.SuspendLayout();
			this._searchResultPanel.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel6.SuspendLayout();
			this._formatPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._libraryFileSystemWatcher)).BeginInit();
			this._navigatorBarView.SuspendLayout();
			this._libraryBar.SuspendLayout();
			this._searchBar.SuspendLayout();
			this.panel5.SuspendLayout();
			this.panel4.SuspendLayout();
			this.panel3.SuspendLayout();
			this._favoriteBar.SuspendLayout();
			this.SuspendLayout();
			// 
			// _mainMenu
			// 
			this._mainMenu.IconImageList = this._mainToolBarImageList;
			this._mainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this._fileMainMenuItem,
            this._editMainMenuItem,
            this._contentMainMenuItem,
            this._viewMainMenuItem,
            this._toolsMainMenuItem,
            this._helpMainMenuItem});
			// 
			// _mainToolBarImageList
			// 
			this._mainToolBarImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth16Bit;
			this._mainToolBarImageList.ImageSize = new System.Drawing.Size(16, 16);
			this._mainToolBarImageList.TransparentColor = System.Drawing.Color.Silver;
			// 
			// _fileMainMenuItem
			// 
			this._fileMainMenuItem.IconIndex = -1;
			this._fileMainMenuItem.Index = 0;
			this._fileMainMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this._newMenuItem,
            this._openLibraryMainMenuItem,
            this._closeLibraryMainMenuItem,
            this.menuItem8,
            this._saveMainMenuItem,
            this._saveAsMainMenuItem,
            this._saveAsLibraryMainMenuItem,
            this.menuItem5,
            this._printPreviewMainMenuItem,
            this._printMainMenuItem,
            this.menuItem22,
            this._recentArticlesMainMenuItem,
            this._recentLibrariesMainMenuItem,
            this.menuItem24,
            this._exitMainMenuItem});
			this._fileMainMenuItem.OwnerDraw = true;
			this._fileMainMenuItem.Text = "&File";
			// 
			// _newMenuItem
			// 
			this._newMenuItem.IconIndex = -1;
			this._newMenuItem.Index = 0;
			this._newMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this._newArticleMainMenuItem,
            this._newFolderMainMenuItem,
            this._newLibraryMainMenuItem});
			this._newMenuItem.OwnerDraw = true;
			this._newMenuItem.Text = "New";
			// 
			// _newArticleMainMenuItem
			// 
			this._newArticleMainMenuItem.IconIndex = 0;
			this._newArticleMainMenuItem.Index = 0;
			this._newArticleMainMenuItem.OwnerDraw = true;
			this._newArticleMainMenuItem.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftA;
			this._newArticleMainMenuItem.Text = "Article";
			// 
			// _newFolderMainMenuItem
			// 
			this._newFolderMainMenuItem.IconIndex = 1;
			this._newFolderMainMenuItem.Index = 1;
			this._newFolderMainMenuItem.OwnerDraw = true;
			this._newFolderMainMenuItem.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftF;
			this._newFolderMainMenuItem.Text = "Folder";
			// 
			// _newLibraryMainMenuItem
			// 
			this._newLibraryMainMenuItem.IconIndex = 2;
			this._newLibraryMainMenuItem.Index = 2;
			this._newLibraryMainMenuItem.OwnerDraw = true;
			this._newLibraryMainMenuItem.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftL;
			this._newLibraryMainMenuItem.Text = "Library";
			// 
			// _openLibraryMainMenuItem
			// 
			this._openLibraryMainMenuItem.IconIndex = 3;
			this._openLibraryMainMenuItem.Index = 1;
			this._openLibraryMainMenuItem.OwnerDraw = true;
			this._openLibraryMainMenuItem.Shortcut = System.Windows.Forms.Shortcut.CtrlO;
			this._openLibraryMainMenuItem.Text = "Open Library...";
			// 
			// _closeLibraryMainMenuItem
			// 
			this._closeLibraryMainMenuItem.IconIndex = -1;
			this._closeLibraryMainMenuItem.Index = 2;
			this._closeLibraryMainMenuItem.OwnerDraw = true;
			this._closeLibraryMainMenuItem.Text = "Close Library";
			// 
			// _saveMainMenuItem
			// 
			this._saveMainMenuItem.IconIndex = 4;
			this._saveMainMenuItem.Index = 4;
			this._saveMainMenuItem.OwnerDraw = true;
			this._saveMainMenuItem.Shortcut = System.Windows.Forms.Shortcut.CtrlS;
			this._saveMainMenuItem.Text = "&Save";
			// 
			// _saveAsMainMenuItem
			// 
			this._saveAsMainMenuItem.IconIndex = -1;
			this._saveAsMainMenuItem.Index = 5;
			this._saveAsMainMenuItem.OwnerDraw = true;
			this._saveAsMainMenuItem.Text = "Save As..";
			// 
			// _saveAsLibraryMainMenuItem
			// 
			this._saveAsLibraryMainMenuItem.IconIndex = -1;
			this._saveAsLibraryMainMenuItem.Index = 6;
			this._saveAsLibraryMainMenuItem.OwnerDraw = true;
			this._saveAsLibraryMainMenuItem.Text = "Save As Library...";
			// 
			// menuItem5
			// 
			this.menuItem5.IconIndex = -1;
			this.menuItem5.Index = 7;
			this.menuItem5.OwnerDraw = true;
			this.menuItem5.Text = "-";
			// 
			// _printPreviewMainMenuItem
			// 
			this._printPreviewMainMenuItem.IconIndex = 5;
			this._printPreviewMainMenuItem.Index = 8;
			this._printPreviewMainMenuItem.OwnerDraw = true;
			this._printPreviewMainMenuItem.Text = "Print Preview...";
			// 
			// _printMainMenuItem
			// 
			this._printMainMenuItem.IconIndex = 6;
			this._printMainMenuItem.Index = 9;
			this._printMainMenuItem.OwnerDraw = true;
			this._printMainMenuItem.Shortcut = System.Windows.Forms.Shortcut.CtrlP;
			this._printMainMenuItem.Text = "&Print...";
			// 
			// menuItem22
			// 
			this.menuItem22.IconIndex = -1;
			this.menuItem22.Index = 10;
			this.menuItem22.OwnerDraw = true;
			this.menuItem22.Text = "-";
			// 
			// _recentArticlesMainMenuItem
			// 
			this._recentArticlesMainMenuItem.IconIndex = -1;
			this._recentArticlesMainMenuItem.Index = 11;
			this._recentArticlesMainMenuItem.OwnerDraw = true;
			this._recentArticlesMainMenuItem.Text = "Recent Articles";
			// 
			// menuItem8
			// 
			this.menuItem8.IconIndex = -1;
			this.menuItem8.Index = 3;
			this.menuItem8.OwnerDraw = true;
			this.menuItem8.Text = "-";
			// 
			// _recentLibrariesMainMenuItem
			// 
			this._recentLibrariesMainMenuItem.IconIndex = -1;
			this._recentLibrariesMainMenuItem.Index = 12;
			this._recentLibrariesMainMenuItem.OwnerDraw = true;
			this._recentLibrariesMainMenuItem.Text = "Recent Libraries";
			// 
			// menuItem24
			// 
			this.menuItem24.IconIndex = -1;
			this.menuItem24.Index = 13;
			this.menuItem24.OwnerDraw = true;
			this.menuItem24.Text = "-";
			// 
			// _exitMainMenuItem
			// 
			this._exitMainMenuItem.IconIndex = 7;
			this._exitMainMenuItem.Index = 14;
			this._exitMainMenuItem.OwnerDraw = true;
			this._exitMainMenuItem.Text = "E&xit";
			// 
			// _editMainMenuItem
			// 
			this._editMainMenuItem.IconIndex = -1;
			this._editMainMenuItem.Index = 1;
			this._editMainMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this._undoMainMenuItem,
            this._redoMainMenuItem,
            this.menuItem15,
            this._cutMainMenuItem,
            this._copyMainMenuItem,
            this._pasteMainMenuItem,
            this.menuItem18,
            this._selectAllMainMenuItem,
            this.menuItem9,
            this._findMainMenuItem,
            this._replaceMainMenuItem});
			this._editMainMenuItem.OwnerDraw = true;
			this._editMainMenuItem.Text = "&Edit";
			// 
			// _undoMainMenuItem
			// 
			this._undoMainMenuItem.IconIndex = 11;
			this._undoMainMenuItem.Index = 0;
			this._undoMainMenuItem.OwnerDraw = true;
			this._undoMainMenuItem.Shortcut = System.Windows.Forms.Shortcut.CtrlZ;
			this._undoMainMenuItem.Text = "Undo";
			// 
			// _redoMainMenuItem
			// 
			this._redoMainMenuItem.IconIndex = 12;
			this._redoMainMenuItem.Index = 1;
			this._redoMainMenuItem.OwnerDraw = true;
			this._redoMainMenuItem.Shortcut = System.Windows.Forms.Shortcut.CtrlY;
			this._redoMainMenuItem.Text = "Redo";
			// 
			// menuItem15
			// 
			this.menuItem15.IconIndex = -1;
			this.menuItem15.Index = 2;
			this.menuItem15.OwnerDraw = true;
			this.menuItem15.Text = "-";
			// 
			// _cutMainMenuItem
			// 
			this._cutMainMenuItem.IconIndex = 8;
			this._cutMainMenuItem.Index = 3;
			this._cutMainMenuItem.OwnerDraw = true;
			this._cutMainMenuItem.Shortcut = System.Windows.Forms.Shortcut.CtrlX;
			this._cutMainMenuItem.Text = "Cut";
			// 
			// _copyMainMenuItem
			// 
			this._copyMainMenuItem.IconIndex = 9;
			this._copyMainMenuItem.Index = 4;
			this._copyMainMenuItem.OwnerDraw = true;
			this._copyMainMenuItem.Shortcut = System.Windows.Forms.Shortcut.CtrlC;
			this._copyMainMenuItem.Text = "&Copy";
			// 
			// _pasteMainMenuItem
			// 
			this._pasteMainMenuItem.IconIndex = 10;
			this._pasteMainMenuItem.Index = 5;
			this._pasteMainMenuItem.OwnerDraw = true;
			this._pasteMainMenuItem.Shortcut = System.Windows.Forms.Shortcut.CtrlV;
			this._pasteMainMenuItem.Text = "Paste";
			// 
			// menuItem18
			// 
			this.menuItem18.IconIndex = -1;
			this.menuItem18.Index = 6;
			this.menuItem18.OwnerDraw = true;
			this.menuItem18.Text = "-";
			// 
			// _selectAllMainMenuItem
			// 
			this._selectAllMainMenuItem.IconIndex = -1;
			this._selectAllMainMenuItem.Index = 7;
			this._selectAllMainMenuItem.OwnerDraw = true;
			this._selectAllMainMenuItem.Shortcut = System.Windows.Forms.Shortcut.CtrlA;
			this._selectAllMainMenuItem.Text = "Select All";
			// 
			// menuItem9
			// 
			this.menuItem9.IconIndex = -1;
			this.menuItem9.Index = 8;
			this.menuItem9.OwnerDraw = true;
			this.menuItem9.Text = "-";
			// 
			// _findMainMenuItem
			// 
			this._findMainMenuItem.IconIndex = 13;
			this._findMainMenuItem.Index = 9;
			this._findMainMenuItem.OwnerDraw = true;
			this._findMainMenuItem.Shortcut = System.Windows.Forms.Shortcut.CtrlF;
			this._findMainMenuItem.Text = "Find...";
			// 
			// _replaceMainMenuItem
			// 
			this._replaceMainMenuItem.IconIndex = -1;
			this._replaceMainMenuItem.Index = 10;
			this._replaceMainMenuItem.OwnerDraw = true;
			this._replaceMainMenuItem.Shortcut = System.Windows.Forms.Shortcut.CtrlH;
			this._replaceMainMenuItem.Text = "Replace..";
			// 
			// _contentMainMenuItem
			// 
			this._contentMainMenuItem.IconIndex = -1;
			this._contentMainMenuItem.Index = 2;
			this._contentMainMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this._deleteMainMenuItem,
            this._renameMainMenuItem,
            this._refreshMainMenuItem,
            this.menuItem14,
            this._expandMainMenuItem,
            this._collapseMainMenuItem,
            this.menuItem3,
            this._addToFavoritesMainMenuItem,
            this._zipAndEmailMainMenuItem,
            this.menuItem2,
            this._addKeywordsMainMenuItem,
            this._assignRatingMainMenuItem,
            this.menuItem25,
            this._propertyMainMenuItem});
			this._contentMainMenuItem.OwnerDraw = true;
			this._contentMainMenuItem.Text = "&Content";
			// 
			// _deleteMainMenuItem
			// 
			this._deleteMainMenuItem.IconIndex = 14;
			this._deleteMainMenuItem.Index = 0;
			this._deleteMainMenuItem.OwnerDraw = true;
			this._deleteMainMenuItem.Shortcut = System.Windows.Forms.Shortcut.Del;
			this._deleteMainMenuItem.Text = "Delete";
			// 
			// _renameMainMenuItem
			// 
			this._renameMainMenuItem.IconIndex = -1;
			this._renameMainMenuItem.Index = 1;
			this._renameMainMenuItem.OwnerDraw = true;
			this._renameMainMenuItem.Text = "Rename";
			// 
			// _refreshMainMenuItem
			// 
			this._refreshMainMenuItem.IconIndex = 15;
			this._refreshMainMenuItem.Index = 2;
			this._refreshMainMenuItem.OwnerDraw = true;
			this._refreshMainMenuItem.Text = "Refresh";
			// 
			// menuItem14
			// 
			this.menuItem14.IconIndex = -1;
			this.menuItem14.Index = 3;
			this.menuItem14.OwnerDraw = true;
			this.menuItem14.Text = "-";
			// 
			// _expandMainMenuItem
			// 
			this._expandMainMenuItem.IconIndex = 16;
			this._expandMainMenuItem.Index = 4;
			this._expandMainMenuItem.OwnerDraw = true;
			this._expandMainMenuItem.Text = "Expand";
			// 
			// _collapseMainMenuItem
			// 
			this._collapseMainMenuItem.IconIndex = 17;
			this._collapseMainMenuItem.Index = 5;
			this._collapseMainMenuItem.OwnerDraw = true;
			this._collapseMainMenuItem.Text = "Collapse";
			// 
			// menuItem3
			// 
			this.menuItem3.IconIndex = -1;
			this.menuItem3.Index = 6;
			this.menuItem3.OwnerDraw = true;
			this.menuItem3.Text = "-";
			// 
			// _addToFavoritesMainMenuItem
			// 
			this._addToFavoritesMainMenuItem.IconIndex = 22;
			this._addToFavoritesMainMenuItem.Index = 7;
			this._addToFavoritesMainMenuItem.OwnerDraw = true;
			this._addToFavoritesMainMenuItem.Text = "Add to Favorites";
			// 
			// _zipAndEmailMainMenuItem
			// 
			this._zipAndEmailMainMenuItem.IconIndex = 18;
			this._zipAndEmailMainMenuItem.Index = 8;
			this._zipAndEmailMainMenuItem.OwnerDraw = true;
			this._zipAndEmailMainMenuItem.Text = "Email to Friends...";
			// 
			// menuItem2
			// 
			this.menuItem2.IconIndex = -1;
			this.menuItem2.Index = 9;
			this.menuItem2.OwnerDraw = true;
			this.menuItem2.Text = "-";
			// 
			// _addKeywordsMainMenuItem
			// 
			this._addKeywordsMainMenuItem.IconIndex = 20;
			this._addKeywordsMainMenuItem.Index = 10;
			this._addKeywordsMainMenuItem.OwnerDraw = true;
			this._addKeywordsMainMenuItem.Text = "Add Keywords";
			// 
			// _assignRatingMainMenuItem
			// 
			this._assignRatingMainMenuItem.IconIndex = 21;
			this._assignRatingMainMenuItem.Index = 11;
			this._assignRatingMainMenuItem.OwnerDraw = true;
			this._assignRatingMainMenuItem.Text = "Assign Rating...";
			// 
			// menuItem25
			// 
			this.menuItem25.IconIndex = -1;
			this.menuItem25.Index = 12;
			this.menuItem25.OwnerDraw = true;
			this.menuItem25.Text = "-";
			// 
			// _propertyMainMenuItem
			// 
			this._propertyMainMenuItem.IconIndex = 23;
			this._propertyMainMenuItem.Index = 13;
			this._propertyMainMenuItem.OwnerDraw = true;
			this._propertyMainMenuItem.Text = "Property";
			// 
			// _viewMainMenuItem
			// 
			this._viewMainMenuItem.IconIndex = -1;
			this._viewMainMenuItem.Index = 3;
			this._viewMainMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this._toolBarMainMenuItem,
            this._navigatorMainMenuItem,
            this._searchResultsMainMenuItem,
            this._statusBarMainMenuItem,
            this.menuItem23,
            this._viewModeMainMenuItem,
            this._editModeMainMenuItem,
            this.menuItem7,
            this._sortByMainMenuItem});
			this._viewMainMenuItem.OwnerDraw = true;
			this._viewMainMenuItem.Text = "&View";
			// 
			// _toolBarMainMenuItem
			// 
			this._toolBarMainMenuItem.IconIndex = -1;
			this._toolBarMainMenuItem.Index = 0;
			this._toolBarMainMenuItem.OwnerDraw = true;
			this._toolBarMainMenuItem.Text = "Tool Bar";
			// 
			// _navigatorMainMenuItem
			// 
			this._navigatorMainMenuItem.IconIndex = -1;
			this._navigatorMainMenuItem.Index = 1;
			this._navigatorMainMenuItem.OwnerDraw = true;
			this._navigatorMainMenuItem.Text = "Navigator";
			// 
			// _searchResultsMainMenuItem
			// 
			this._searchResultsMainMenuItem.IconIndex = -1;
			this._searchResultsMainMenuItem.Index = 2;
			this._searchResultsMainMenuItem.OwnerDraw = true;
			this._searchResultsMainMenuItem.Text = "Search Results";
			// 
			// _statusBarMainMenuItem
			// 
			this._statusBarMainMenuItem.IconIndex = -1;
			this._statusBarMainMenuItem.Index = 3;
			this._statusBarMainMenuItem.OwnerDraw = true;
			this._statusBarMainMenuItem.Text = "Status Bar";
			// 
			// menuItem23
			// 
			this.menuItem23.IconIndex = -1;
			this.menuItem23.Index = 4;
			this.menuItem23.OwnerDraw = true;
			this.menuItem23.Text = "-";
			// 
			// _viewModeMainMenuItem
			// 
			this._viewModeMainMenuItem.IconIndex = -1;
			this._viewModeMainMenuItem.Index = 5;
			this._viewModeMainMenuItem.OwnerDraw = true;
			this._viewModeMainMenuItem.Text = "View Mode";
			// 
			// _editModeMainMenuItem
			// 
			this._editModeMainMenuItem.IconIndex = -1;
			this._editModeMainMenuItem.Index = 6;
			this._editModeMainMenuItem.OwnerDraw = true;
			this._editModeMainMenuItem.Text = "Edit Mode";
			// 
			// menuItem7
			// 
			this.menuItem7.IconIndex = -1;
			this.menuItem7.Index = 7;
			this.menuItem7.OwnerDraw = true;
			this.menuItem7.Text = "-";
			// 
			// _sortByMainMenuItem
			// 
			this._sortByMainMenuItem.IconIndex = -1;
			this._sortByMainMenuItem.Index = 8;
			this._sortByMainMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this._sortByNameMainMenuItem,
            this._sortByTimeMainMenuItem,
            this._sortByRatingMainMenuItem});
			this._sortByMainMenuItem.OwnerDraw = true;
			this._sortByMainMenuItem.Text = "Sort by";
			// 
			// _sortByNameMainMenuItem
			// 
			this._sortByNameMainMenuItem.IconIndex = -1;
			this._sortByNameMainMenuItem.Index = 0;
			this._sortByNameMainMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this._sortByNameAMainMenuItem,
            this._sortByNameDMainMenuItem});
			this._sortByNameMainMenuItem.OwnerDraw = true;
			this._sortByNameMainMenuItem.Text = "Name";
			// 
			// _sortByNameAMainMenuItem
			// 
			this._sortByNameAMainMenuItem.IconIndex = -1;
			this._sortByNameAMainMenuItem.Index = 0;
			this._sortByNameAMainMenuItem.OwnerDraw = true;
			this._sortByNameAMainMenuItem.Text = "Ascending";
			// 
			// _sortByNameDMainMenuItem
			// 
			this._sortByNameDMainMenuItem.IconIndex = -1;
			this._sortByNameDMainMenuItem.Index = 1;
			this._sortByNameDMainMenuItem.OwnerDraw = true;
			this._sortByNameDMainMenuItem.Text = "Descending";
			// 
			// _sortByTimeMainMenuItem
			// 
			this._sortByTimeMainMenuItem.IconIndex = -1;
			this._sortByTimeMainMenuItem.Index = 1;
			this._sortByTimeMainMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this._sortByTimeAMainMenuItem,
            this._sortByTimeDMainMenuItem});
			this._sortByTimeMainMenuItem.OwnerDraw = true;
			this._sortByTimeMainMenuItem.Text = "Modified";
			// 
			// _sortByTimeAMainMenuItem
			// 
			this._sortByTimeAMainMenuItem.IconIndex = -1;
			this._sortByTimeAMainMenuItem.Index = 0;
			this._sortByTimeAMainMenuItem.OwnerDraw = true;
			this._sortByTimeAMainMenuItem.Text = "Ascending";
			// 
			// _sortByTimeDMainMenuItem
			// 
			this._sortByTimeDMainMenuItem.IconIndex = -1;
			this._sortByTimeDMainMenuItem.Index = 1;
			this._sortByTimeDMainMenuItem.OwnerDraw = true;
			this._sortByTimeDMainMenuItem.Text = "Descending";
			// 
			// _sortByRatingMainMenuItem
			// 
			this._sortByRatingMainMenuItem.IconIndex = -1;
			this._sortByRatingMainMenuItem.Index = 2;
			this._sortByRatingMainMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this._sortByRatingAMainMenuItem,
            this._sortByRatingDMainMenuItem});
			this._sortByRatingMainMenuItem.OwnerDraw = true;
			this._sortByRatingMainMenuItem.Text = "Rating";
			// 
			// _sortByRatingAMainMenuItem
			// 
			this._sortByRatingAMainMenuItem.IconIndex = -1;
			this._sortByRatingAMainMenuItem.Index = 0;
			this._sortByRatingAMainMenuItem.OwnerDraw = true;
			this._sortByRatingAMainMenuItem.Text = "Ascending";
			// 
			// _sortByRatingDMainMenuItem
			// 
			this._sortByRatingDMainMenuItem.IconIndex = -1;
			this._sortByRatingDMainMenuItem.Index = 1;
			this._sortByRatingDMainMenuItem.OwnerDraw = true;
			this._sortByRatingDMainMenuItem.Text = "Descending";
			// 
			// _toolsMainMenuItem
			// 
			this._toolsMainMenuItem.IconIndex = -1;
			this._toolsMainMenuItem.Index = 4;
			this._toolsMainMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this._backupLibraryMainMenuItem,
            this._mergeLibrariesMainMenuItem,
            this.menuItem16,
            this._emptyRecycleBinMainMenuItem,
            this.menuItem12,
            this._optionsMainMenuItem});
			this._toolsMainMenuItem.OwnerDraw = true;
			this._toolsMainMenuItem.Text = "&Tools";
			// 
			// _backupLibraryMainMenuItem
			// 
			this._backupLibraryMainMenuItem.IconIndex = 19;
			this._backupLibraryMainMenuItem.Index = 0;
			this._backupLibraryMainMenuItem.OwnerDraw = true;
			this._backupLibraryMainMenuItem.Text = "Backup Library...";
			// 
			// _mergeLibrariesMainMenuItem
			// 
			this._mergeLibrariesMainMenuItem.IconIndex = 24;
			this._mergeLibrariesMainMenuItem.Index = 1;
			this._mergeLibrariesMainMenuItem.OwnerDraw = true;
			this._mergeLibrariesMainMenuItem.Text = "Merge Libraries...";
			// 
			// menuItem16
			// 
			this.menuItem16.IconIndex = -1;
			this.menuItem16.Index = 2;
			this.menuItem16.OwnerDraw = true;
			this.menuItem16.Text = "-";
			// 
			// _emptyRecycleBinMainMenuItem
			// 
			this._emptyRecycleBinMainMenuItem.IconIndex = 35;
			this._emptyRecycleBinMainMenuItem.Index = 3;
			this._emptyRecycleBinMainMenuItem.OwnerDraw = true;
			this._emptyRecycleBinMainMenuItem.Text = "Empty Recycle Bin";
			// 
			// menuItem12
			// 
			this.menuItem12.IconIndex = -1;
			this.menuItem12.Index = 4;
			this.menuItem12.OwnerDraw = true;
			this.menuItem12.Text = "-";
			// 
			// _optionsMainMenuItem
			// 
			this._optionsMainMenuItem.IconIndex = 25;
			this._optionsMainMenuItem.Index = 5;
			this._optionsMainMenuItem.OwnerDraw = true;
			this._optionsMainMenuItem.Text = "Options...";
			// 
			// _helpMainMenuItem
			// 
			this._helpMainMenuItem.IconIndex = -1;
			this._helpMainMenuItem.Index = 5;
			this._helpMainMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this._contentsAndIndexMainMenuItem,
            this._onlineSupportMainMenuItem,
            this._sendFeedbackMainMenuItem,
            this.menuItem11,
            this._registrationMainMenuItem,
            this._aboutMainMenuItem});
			this._helpMainMenuItem.OwnerDraw = true;
			this._helpMainMenuItem.Text = "&Help";
			// 
			// _contentsAndIndexMainMenuItem
			// 
			this._contentsAndIndexMainMenuItem.IconIndex = 32;
			this._contentsAndIndexMainMenuItem.Index = 0;
			this._contentsAndIndexMainMenuItem.OwnerDraw = true;
			this._contentsAndIndexMainMenuItem.Shortcut = System.Windows.Forms.Shortcut.F1;
			this._contentsAndIndexMainMenuItem.Text = "Contents and Index";
			// 
			// _onlineSupportMainMenuItem
			// 
			this._onlineSupportMainMenuItem.IconIndex = 33;
			this._onlineSupportMainMenuItem.Index = 1;
			this._onlineSupportMainMenuItem.OwnerDraw = true;
			this._onlineSupportMainMenuItem.Text = "Online Support";
			// 
			// _sendFeedbackMainMenuItem
			// 
			this._sendFeedbackMainMenuItem.IconIndex = -1;
			this._sendFeedbackMainMenuItem.Index = 2;
			this._sendFeedbackMainMenuItem.OwnerDraw = true;
			this._sendFeedbackMainMenuItem.Text = "Send Feedback";
			// 
			// menuItem11
			// 
			this.menuItem11.IconIndex = -1;
			this.menuItem11.Index = 3;
			this.menuItem11.OwnerDraw = true;
			this.menuItem11.Text = "-";
			// 
			// _registrationMainMenuItem
			// 
			this._registrationMainMenuItem.IconIndex = -1;
			this._registrationMainMenuItem.Index = 4;
			this._registrationMainMenuItem.OwnerDraw = true;
			this._registrationMainMenuItem.Text = "Register Calterix NetNotes...";
			// 
			// _aboutMainMenuItem
			// 
			this._aboutMainMenuItem.IconIndex = 38;
			this._aboutMainMenuItem.Index = 5;
			this._aboutMainMenuItem.OwnerDraw = true;
			this._aboutMainMenuItem.Text = "About Calterix NetNotes...";
			// 
			// _mainToolBar
			// 
			this._mainToolBar.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			this._mainToolBar.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.btnFileNew,
            this._openLibraryToolBarButton,
            this._saveToolBarButton,
            this._previewToolBarButton,
            this._printToolBarButton,
            this._exitToolBarButton,
            this.sep1,
            this._cutToolBarButton,
            this._copyToolBarButton,
            this._pasteToolBarButton,
            this.sep2,
            this._undoToolBarButton,
            this._redoToolBarButton,
            this._findToolBarButton,
            this.sep3,
            this._deleteToolBarButton,
            this._refreshToolBarButton,
            this._expandToolBarButton,
            this._collapseToolBarButton,
            this.toolBarButton4,
            this._addToFavoritesToolBarButton,
            this._emailToolBarButton,
            this._addKeywordsToolBarButton,
            this._assignRatingToolBarButton,
            this._propertyToolBarButton,
            this.toolBarButton5,
            this._backupLibraryToolBarButton,
            this._mergeLibraryToolBarButton,
            this._optionSettingsToolBarButton,
            this.toolBarButton8,
            this._navigatorToolBarButton,
            this._searchResultsToolBarButton,
            this._viewModeToolBarButton,
            this._editModeToolBarButton,
            this.toolBarButton7});
			this._mainToolBar.ButtonSize = new System.Drawing.Size(24, 24);
			this._mainToolBar.DropDownArrows = true;
			this._mainToolBar.ImageList = this._mainToolBarImageList;
			this._mainToolBar.Location = new System.Drawing.Point(0, 0);
			this._mainToolBar.Name = "_mainToolBar";
			this._mainToolBar.ShowToolTips = true;
			this._mainToolBar.Size = new System.Drawing.Size(1028, 28);
			this._mainToolBar.TabIndex = 2;
			// 
			// btnFileNew
			// 
			this.btnFileNew.ImageIndex = 0;
			// 
			// _openLibraryToolBarButton
			// 
			this._openLibraryToolBarButton.ImageIndex = 3;
			this._openLibraryToolBarButton.Tag = "";
			// 
			// _saveToolBarButton
			// 
			this._saveToolBarButton.ImageIndex = 4;
			this._saveToolBarButton.Tag = "";
			// 
			// _previewToolBarButton
			// 
			this._previewToolBarButton.ImageIndex = 5;
			// 
			// _printToolBarButton
			// 
			this._printToolBarButton.ImageIndex = 6;
			this._printToolBarButton.Tag = "cmdPrint";
			// 
			// _exitToolBarButton
			// 
			this._exitToolBarButton.ImageIndex = 7;
			// 
			// sep1
			// 
			this.sep1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// _cutToolBarButton
			// 
			this._cutToolBarButton.ImageIndex = 8;
			// 
			// _copyToolBarButton
			// 
			this._copyToolBarButton.ImageIndex = 9;
			this._copyToolBarButton.Tag = "cmdCopy";
			// 
			// _pasteToolBarButton
			// 
			this._pasteToolBarButton.ImageIndex = 10;
			// 
			// sep2
			// 
			this.sep2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// _undoToolBarButton
			// 
			this._undoToolBarButton.ImageIndex = 11;
			// 
			// _redoToolBarButton
			// 
			this._redoToolBarButton.ImageIndex = 12;
			// 
			// _findToolBarButton
			// 
			this._findToolBarButton.ImageIndex = 13;
			// 
			// sep3
			// 
			this.sep3.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// _deleteToolBarButton
			// 
			this._deleteToolBarButton.ImageIndex = 14;
			// 
			// _refreshToolBarButton
			// 
			this._refreshToolBarButton.ImageIndex = 15;
			// 
			// _expandToolBarButton
			// 
			this._expandToolBarButton.ImageIndex = 16;
			// 
			// _collapseToolBarButton
			// 
			this._collapseToolBarButton.ImageIndex = 17;
			// 
			// toolBarButton4
			// 
			this.toolBarButton4.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// _addToFavoritesToolBarButton
			// 
			this._addToFavoritesToolBarButton.ImageIndex = 22;
			// 
			// _emailToolBarButton
			// 
			this._emailToolBarButton.ImageIndex = 18;
			// 
			// _addKeywordsToolBarButton
			// 
			this._addKeywordsToolBarButton.ImageIndex = 20;
			// 
			// _assignRatingToolBarButton
			// 
			this._assignRatingToolBarButton.ImageIndex = 21;
			// 
			// _propertyToolBarButton
			// 
			this._propertyToolBarButton.ImageIndex = 23;
			// 
			// toolBarButton5
			// 
			this.toolBarButton5.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// _backupLibraryToolBarButton
			// 
			this._backupLibraryToolBarButton.ImageIndex = 19;
			// 
			// _mergeLibraryToolBarButton
			// 
			this._mergeLibraryToolBarButton.ImageIndex = 24;
			// 
			// _optionSettingsToolBarButton
			// 
			this._optionSettingsToolBarButton.ImageIndex = 25;
			// 
			// toolBarButton8
			// 
			this.toolBarButton8.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// _navigatorToolBarButton
			// 
			this._navigatorToolBarButton.ImageIndex = 26;
			// 
			// _searchResultsToolBarButton
			// 
			this._searchResultsToolBarButton.ImageIndex = 27;
			// 
			// _viewModeToolBarButton
			// 
			this._viewModeToolBarButton.ImageIndex = 28;
			// 
			// _editModeToolBarButton
			// 
			this._editModeToolBarButton.ImageIndex = 29;
			// 
			// toolBarButton7
			// 
			this.toolBarButton7.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// _navigatorContextMenu
			// 
			this._navigatorContextMenu.IconImageList = this._mainToolBarImageList;
			this._navigatorContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this._newArticleContextMenuItem,
            this._newFolderContextMenuItem,
            this.menuItem19,
            this._findContextMenuItem,
            this._replaceContextMenuItem,
            this.menuItem6,
            this._deleteContextMenuItem,
            this._renameContextMenuItem,
            this._refreshContextMenuItem,
            this.menuItem1,
            this._expandContextMenuItem,
            this._collapseContextMenuItem,
            this.menuItem4,
            this._addToFavoritesContentCtxMenuItem,
            this._zipAndEmailContextMenuItem,
            this._assignRatingNavCtxMenuItem,
            this._emptyRecycleBinContextMenuItem,
            this.menuItem20,
            this._propertyContextMenuItem});
			// 
			// _newArticleContextMenuItem
			// 
			this._newArticleContextMenuItem.IconIndex = 0;
			this._newArticleContextMenuItem.Index = 0;
			this._newArticleContextMenuItem.OwnerDraw = true;
			this._newArticleContextMenuItem.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftA;
			this._newArticleContextMenuItem.ShowShortcut = false;
			this._newArticleContextMenuItem.Text = "New Article";
			// 
			// _newFolderContextMenuItem
			// 
			this._newFolderContextMenuItem.IconIndex = 1;
			this._newFolderContextMenuItem.Index = 1;
			this._newFolderContextMenuItem.OwnerDraw = true;
			this._newFolderContextMenuItem.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftF;
			this._newFolderContextMenuItem.ShowShortcut = false;
			this._newFolderContextMenuItem.Text = "New Folder";
			// 
			// menuItem19
			// 
			this.menuItem19.IconIndex = -1;
			this.menuItem19.Index = 2;
			this.menuItem19.OwnerDraw = true;
			this.menuItem19.Text = "-";
			// 
			// _findContextMenuItem
			// 
			this._findContextMenuItem.IconIndex = 13;
			this._findContextMenuItem.Index = 3;
			this._findContextMenuItem.OwnerDraw = true;
			this._findContextMenuItem.Shortcut = System.Windows.Forms.Shortcut.CtrlF;
			this._findContextMenuItem.ShowShortcut = false;
			this._findContextMenuItem.Text = "Find...";
			// 
			// _replaceContextMenuItem
			// 
			this._replaceContextMenuItem.IconIndex = -1;
			this._replaceContextMenuItem.Index = 4;
			this._replaceContextMenuItem.OwnerDraw = true;
			this._replaceContextMenuItem.Shortcut = System.Windows.Forms.Shortcut.CtrlH;
			this._replaceContextMenuItem.ShowShortcut = false;
			this._replaceContextMenuItem.Text = "Replace...";
			// 
			// menuItem6
			// 
			this.menuItem6.IconIndex = -1;
			this.menuItem6.Index = 5;
			this.menuItem6.OwnerDraw = true;
			this.menuItem6.Text = "-";
			// 
			// _deleteContextMenuItem
			// 
			this._deleteContextMenuItem.IconIndex = 14;
			this._deleteContextMenuItem.Index = 6;
			this._deleteContextMenuItem.OwnerDraw = true;
			this._deleteContextMenuItem.Shortcut = System.Windows.Forms.Shortcut.Del;
			this._deleteContextMenuItem.ShowShortcut = false;
			this._deleteContextMenuItem.Text = "Delete";
			// 
			// _renameContextMenuItem
			// 
			this._renameContextMenuItem.IconIndex = -1;
			this._renameContextMenuItem.Index = 7;
			this._renameContextMenuItem.OwnerDraw = true;
			this._renameContextMenuItem.Text = "Rename";
			// 
			// _refreshContextMenuItem
			// 
			this._refreshContextMenuItem.IconIndex = 15;
			this._refreshContextMenuItem.Index = 8;
			this._refreshContextMenuItem.OwnerDraw = true;
			this._refreshContextMenuItem.Text = "Refresh";
			// 
			// menuItem1
			// 
			this.menuItem1.IconIndex = -1;
			this.menuItem1.Index = 9;
			this.menuItem1.OwnerDraw = true;
			this.menuItem1.Text = "-";
			// 
			// _expandContextMenuItem
			// 
			this._expandContextMenuItem.IconIndex = 16;
			this._expandContextMenuItem.Index = 10;
			this._expandContextMenuItem.OwnerDraw = true;
			this._expandContextMenuItem.Text = "Expand";
			// 
			// _collapseContextMenuItem
			// 
			this._collapseContextMenuItem.IconIndex = 17;
			this._collapseContextMenuItem.Index = 11;
			this._collapseContextMenuItem.OwnerDraw = true;
			this._collapseContextMenuItem.Text = "Collapse";
			// 
			// menuItem4
			// 
			this.menuItem4.IconIndex = -1;
			this.menuItem4.Index = 12;
			this.menuItem4.OwnerDraw = true;
			this.menuItem4.Text = "-";
			// 
			// _addToFavoritesContentCtxMenuItem
			// 
			this._addToFavoritesContentCtxMenuItem.IconIndex = 22;
			this._addToFavoritesContentCtxMenuItem.Index = 13;
			this._addToFavoritesContentCtxMenuItem.OwnerDraw = true;
			this._addToFavoritesContentCtxMenuItem.Text = "Add to Favorites";
			// 
			// _zipAndEmailContextMenuItem
			// 
			this._zipAndEmailContextMenuItem.IconIndex = 18;
			this._zipAndEmailContextMenuItem.Index = 14;
			this._zipAndEmailContextMenuItem.OwnerDraw = true;
			this._zipAndEmailContextMenuItem.Text = "Email to Friends...";
			// 
			// _assignRatingNavCtxMenuItem
			// 
			this._assignRatingNavCtxMenuItem.IconIndex = 21;
			this._assignRatingNavCtxMenuItem.Index = 15;
			this._assignRatingNavCtxMenuItem.OwnerDraw = true;
			this._assignRatingNavCtxMenuItem.Text = "Assign Rating...";
			// 
			// _emptyRecycleBinContextMenuItem
			// 
			this._emptyRecycleBinContextMenuItem.IconIndex = 35;
			this._emptyRecycleBinContextMenuItem.Index = 16;
			this._emptyRecycleBinContextMenuItem.OwnerDraw = true;
			this._emptyRecycleBinContextMenuItem.Text = "Empty Recycle Bin";
			// 
			// menuItem20
			// 
			this.menuItem20.IconIndex = -1;
			this.menuItem20.Index = 17;
			this.menuItem20.OwnerDraw = true;
			this.menuItem20.Text = "-";
			// 
			// _propertyContextMenuItem
			// 
			this._propertyContextMenuItem.IconIndex = 23;
			this._propertyContextMenuItem.Index = 18;
			this._propertyContextMenuItem.OwnerDraw = true;
			this._propertyContextMenuItem.Text = "Property";
			// 
			// _theStatusBar
			// 
			this._theStatusBar.Location = new System.Drawing.Point(0, 681);
			this._theStatusBar.Name = "_theStatusBar";
			this._theStatusBar.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
            this._descStatusBarPanel});
			this._theStatusBar.ShowPanels = true;
			this._theStatusBar.Size = new System.Drawing.Size(1028, 40);
			this._theStatusBar.TabIndex = 7;
			this._theStatusBar.DrawItem += new System.Windows.Forms.StatusBarDrawItemEventHandler(this._theStatusBar_DrawItem);
			// 
			// _descStatusBarPanel
			// 
			this._descStatusBarPanel.Style = System.Windows.Forms.StatusBarPanelStyle.OwnerDraw;
			// 
			// _trvNavigator
			// 
			this._trvNavigator.AllowDrop = true;
			this._trvNavigator.Dock = System.Windows.Forms.DockStyle.Fill;
			this._trvNavigator.HideSelection = false;
			this._trvNavigator.HotTracking = true;
			this._trvNavigator.ImageList = this._navigatorImageList;
			this._trvNavigator.LabelEdit = true;
			this._trvNavigator.Location = new System.Drawing.Point(0, 0);
			this._trvNavigator.Name = "_trvNavigator";
			this._trvNavigator.Size = new System.Drawing.Size(288, 625);
			this._trvNavigator.TabIndex = 9;
			this._trvNavigator.AfterCollapse += new System.Windows.Forms.TreeViewEventHandler(this._trvNavigator_AfterCollapse);
			this._trvNavigator.MouseUp += new System.Windows.Forms.MouseEventHandler(this._trvNavigator_MouseUp);
			this._trvNavigator.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this._trvNavigator_AfterSelect);
			this._trvNavigator.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this._trvNavigator_BeforeSelect);
			this._trvNavigator.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this._trvNavigator_AfterLabelEdit);
			this._trvNavigator.BeforeCollapse += new System.Windows.Forms.TreeViewCancelEventHandler(this._trvNavigator_BeforeCollapse);
			this._trvNavigator.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this._trvNavigator_BeforeExpand);
			this._trvNavigator.DragEnter += new System.Windows.Forms.DragEventHandler(this._trvNavigator_DragEnter);
			this._trvNavigator.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this._trvNavigator_ItemDrag);
			this._trvNavigator.BeforeLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this._trvNavigator_BeforeLabelEdit);
			this._trvNavigator.DragDrop += new System.Windows.Forms.DragEventHandler(this._trvNavigator_DragDrop);
			// 
			// _navigatorImageList
			// 
			this._navigatorImageList.ImageSize = new System.Drawing.Size(16, 16);
			this._navigatorImageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// _navigatorSplitter
			// 
			this._navigatorSplitter.Location = new System.Drawing.Point(296, 28);
			this._navigatorSplitter.Name = "_navigatorSplitter";
			this._navigatorSplitter.Size = new System.Drawing.Size(8, 653);
			this._navigatorSplitter.TabIndex = 10;
			this._navigatorSplitter.TabStop = false;
			// 
			// _articleEditor
			// 
			this._articleEditor.DefaultComposeSettings.BackColor = System.Drawing.Color.White;
			this._articleEditor.DefaultComposeSettings.DefaultFont = new System.Drawing.Font("Arial", 10F);
			this._articleEditor.DefaultComposeSettings.Enabled = false;
			this._articleEditor.DefaultComposeSettings.ForeColor = System.Drawing.Color.Black;
			this._articleEditor.Dock = System.Windows.Forms.DockStyle.Fill;
			this._articleEditor.DocumentEncoding = Calterix.Framework.Html.EncodingType.UTF8;
			this._articleEditor.IsContextMenuEnabled = false;
			this._articleEditor.Location = new System.Drawing.Point(0, 0);
			this._articleEditor.Name = "_articleEditor";
			this._articleEditor.OpenLinksInNewWindow = true;
			this._articleEditor.Progress = 0;
			this._articleEditor.ProgressMax = 100;
			this._articleEditor.SelectionAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this._articleEditor.SelectionBackColor = System.Drawing.Color.Empty;
			this._articleEditor.SelectionBullets = false;
			this._articleEditor.SelectionFont = null;
			this._articleEditor.SelectionForeColor = System.Drawing.Color.Empty;
			this._articleEditor.SelectionNumbering = false;
			this._articleEditor.Size = new System.Drawing.Size(724, 502);
			this._articleEditor.TabIndex = 12;
			this._articleEditor.Url = "";
			this._articleEditor.ReadyStateChanged += new Calterix.Framework.Html.ReadyStateChangedHandler(this._articleEditor_ReadyStateChanged);
			this._articleEditor.MouseMove += new System.Windows.Forms.MouseEventHandler(this._articleEditor_MouseMove);
			this._articleEditor.MouseUp += new System.Windows.Forms.MouseEventHandler(this._articleEditor_MouseUp);
			this._articleEditor.KeyUp += new System.Windows.Forms.KeyEventHandler(this._articleEditor_KeyUp);
			// 
			// _articleEditorContextMenu
			// 
			this._articleEditorContextMenu.IconImageList = this._mainToolBarImageList;
			this._articleEditorContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this._cutEditorContextMenuItem,
            this._CopyEditorContextMenuItem,
            this._pasteEditorContextMenuItem,
            this.menuItem17,
            this._findEditorContextMenuItem,
            this._selectAllEditorContextMenuItem,
            this.menuItem28,
            this._saveAttachmentEditorContextMenuItem,
            this._editAttachmentLinkEditorContextMenuItem,
            this._editArticleSourceEditorContextMenuItem,
            this.menuItem21,
            this._addToFavoritesEditorCtxMenuItem,
            this._zipAndEmailEditorContextMenuItem,
            this._addKeywordsEditorCtxMenuItem,
            this._assignRatingEditorCtxMenuItem,
            this.menuItem27,
            this._refreshEditorContextMenuItem,
            this._saveEditorContextMenuItem,
            this._printEditorContextMenuItem,
            this.menuItem26,
            this._propertyEditorContextMenuItem});
			// 
			// _cutEditorContextMenuItem
			// 
			this._cutEditorContextMenuItem.IconIndex = 8;
			this._cutEditorContextMenuItem.Index = 0;
			this._cutEditorContextMenuItem.OwnerDraw = true;
			this._cutEditorContextMenuItem.Shortcut = System.Windows.Forms.Shortcut.CtrlX;
			this._cutEditorContextMenuItem.ShowShortcut = false;
			this._cutEditorContextMenuItem.Text = "Cut";
			// 
			// _CopyEditorContextMenuItem
			// 
			this._CopyEditorContextMenuItem.IconIndex = 9;
			this._CopyEditorContextMenuItem.Index = 1;
			this._CopyEditorContextMenuItem.OwnerDraw = true;
			this._CopyEditorContextMenuItem.Shortcut = System.Windows.Forms.Shortcut.CtrlC;
			this._CopyEditorContextMenuItem.ShowShortcut = false;
			this._CopyEditorContextMenuItem.Text = "Copy";
			// 
			// _pasteEditorContextMenuItem
			// 
			this._pasteEditorContextMenuItem.IconIndex = 10;
			this._pasteEditorContextMenuItem.Index = 2;
			this._pasteEditorContextMenuItem.OwnerDraw = true;
			this._pasteEditorContextMenuItem.Shortcut = System.Windows.Forms.Shortcut.CtrlV;
			this._pasteEditorContextMenuItem.ShowShortcut = false;
			this._pasteEditorContextMenuItem.Text = "Paste";
			// 
			// menuItem17
			// 
			this.menuItem17.IconIndex = -1;
			this.menuItem17.Index = 3;
			this.menuItem17.OwnerDraw = true;
			this.menuItem17.Text = "-";
			// 
			// _findEditorContextMenuItem
			// 
			this._findEditorContextMenuItem.IconIndex = 13;
			this._findEditorContextMenuItem.Index = 4;
			this._findEditorContextMenuItem.OwnerDraw = true;
			this._findEditorContextMenuItem.Shortcut = System.Windows.Forms.Shortcut.CtrlF;
			this._findEditorContextMenuItem.ShowShortcut = false;
			this._findEditorContextMenuItem.Text = "Find";
			// 
			// _selectAllEditorContextMenuItem
			// 
			this._selectAllEditorContextMenuItem.IconIndex = -1;
			this._selectAllEditorContextMenuItem.Index = 5;
			this._selectAllEditorContextMenuItem.OwnerDraw = true;
			this._selectAllEditorContextMenuItem.Shortcut = System.Windows.Forms.Shortcut.CtrlA;
			this._selectAllEditorContextMenuItem.ShowShortcut = false;
			this._selectAllEditorContextMenuItem.Text = "Select All";
			// 
			// menuItem28
			// 
			this.menuItem28.IconIndex = -1;
			this.menuItem28.Index = 6;
			this.menuItem28.OwnerDraw = true;
			this.menuItem28.Text = "-";
			// 
			// _saveAttachmentEditorContextMenuItem
			// 
			this._saveAttachmentEditorContextMenuItem.IconIndex = 36;
			this._saveAttachmentEditorContextMenuItem.Index = 7;
			this._saveAttachmentEditorContextMenuItem.OwnerDraw = true;
			this._saveAttachmentEditorContextMenuItem.Text = "Save Attachment As...";
			// 
			// _editAttachmentLinkEditorContextMenuItem
			// 
			this._editAttachmentLinkEditorContextMenuItem.IconIndex = 34;
			this._editAttachmentLinkEditorContextMenuItem.Index = 8;
			this._editAttachmentLinkEditorContextMenuItem.OwnerDraw = true;
			this._editAttachmentLinkEditorContextMenuItem.Text = "Edit Attachment Link...";
			// 
			// _editArticleSourceEditorContextMenuItem
			// 
			this._editArticleSourceEditorContextMenuItem.IconIndex = 37;
			this._editArticleSourceEditorContextMenuItem.Index = 9;
			this._editArticleSourceEditorContextMenuItem.OwnerDraw = true;
			this._editArticleSourceEditorContextMenuItem.Text = "Edit Article Source...";
			// 
			// menuItem21
			// 
			this.menuItem21.IconIndex = -1;
			this.menuItem21.Index = 10;
			this.menuItem21.OwnerDraw = true;
			this.menuItem21.Text = "-";
			// 
			// _addToFavoritesEditorCtxMenuItem
			// 
			this._addToFavoritesEditorCtxMenuItem.IconIndex = 22;
			this._addToFavoritesEditorCtxMenuItem.Index = 11;
			this._addToFavoritesEditorCtxMenuItem.OwnerDraw = true;
			this._addToFavoritesEditorCtxMenuItem.Text = "Add to Favorites";
			// 
			// _zipAndEmailEditorContextMenuItem
			// 
			this._zipAndEmailEditorContextMenuItem.IconIndex = 18;
			this._zipAndEmailEditorContextMenuItem.Index = 12;
			this._zipAndEmailEditorContextMenuItem.OwnerDraw = true;
			this._zipAndEmailEditorContextMenuItem.Text = "Email to Friends...";
			// 
			// _addKeywordsEditorCtxMenuItem
			// 
			this._addKeywordsEditorCtxMenuItem.IconIndex = 20;
			this._addKeywordsEditorCtxMenuItem.Index = 13;
			this._addKeywordsEditorCtxMenuItem.OwnerDraw = true;
			this._addKeywordsEditorCtxMenuItem.Text = "Add Kewords";
			// 
			// _assignRatingEditorCtxMenuItem
			// 
			this._assignRatingEditorCtxMenuItem.IconIndex = 21;
			this._assignRatingEditorCtxMenuItem.Index = 14;
			this._assignRatingEditorCtxMenuItem.OwnerDraw = true;
			this._assignRatingEditorCtxMenuItem.Text = "Assign Rating...";
			// 
			// menuItem27
			// 
			this.menuItem27.IconIndex = -1;
			this.menuItem27.Index = 15;
			this.menuItem27.OwnerDraw = true;
			this.menuItem27.Text = "-";
			// 
			// _refreshEditorContextMenuItem
			// 
			this._refreshEditorContextMenuItem.IconIndex = 15;
			this._refreshEditorContextMenuItem.Index = 16;
			this._refreshEditorContextMenuItem.OwnerDraw = true;
			this._refreshEditorContextMenuItem.Text = "Refresh";
			// 
			// _saveEditorContextMenuItem
			// 
			this._saveEditorContextMenuItem.IconIndex = 4;
			this._saveEditorContextMenuItem.Index = 17;
			this._saveEditorContextMenuItem.OwnerDraw = true;
			this._saveEditorContextMenuItem.Shortcut = System.Windows.Forms.Shortcut.CtrlS;
			this._saveEditorContextMenuItem.ShowShortcut = false;
			this._saveEditorContextMenuItem.Text = "Save";
			// 
			// _printEditorContextMenuItem
			// 
			this._printEditorContextMenuItem.IconIndex = 6;
			this._printEditorContextMenuItem.Index = 18;
			this._printEditorContextMenuItem.OwnerDraw = true;
			this._printEditorContextMenuItem.Shortcut = System.Windows.Forms.Shortcut.CtrlP;
			this._printEditorContextMenuItem.ShowShortcut = false;
			this._printEditorContextMenuItem.Text = "Print";
			// 
			// menuItem26
			// 
			this.menuItem26.IconIndex = -1;
			this.menuItem26.Index = 19;
			this.menuItem26.OwnerDraw = true;
			this.menuItem26.Text = "-";
			// 
			// _propertyEditorContextMenuItem
			// 
			this._propertyEditorContextMenuItem.IconIndex = 23;
			this._propertyEditorContextMenuItem.Index = 20;
			this._propertyEditorContextMenuItem.OwnerDraw = true;
			this._propertyEditorContextMenuItem.Text = "Property";
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this._articleEditorPanel);
			this.panel1.Controls.Add(this._searchResultSplitter);
			this.panel1.Controls.Add(this._searchResultPanel);
			this.panel1.Controls.Add(this._formatPanel);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(304, 28);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(724, 653);
			this.panel1.TabIndex = 13;
			// 
			// _articleEditorPanel
			// 
			this._articleEditorPanel.Controls.Add(this._articleEditor);
			this._articleEditorPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this._articleEditorPanel.Location = new System.Drawing.Point(0, 40);
			this._articleEditorPanel.Name = "_articleEditorPanel";
			this._articleEditorPanel.Size = new System.Drawing.Size(724, 502);
			this._articleEditorPanel.TabIndex = 14;
			// 
			// _searchResultSplitter
			// 
			this._searchResultSplitter.Dock = System.Windows.Forms.DockStyle.Bottom;
			this._searchResultSplitter.Location = new System.Drawing.Point(0, 542);
			this._searchResultSplitter.Name = "_searchResultSplitter";
			this._searchResultSplitter.Size = new System.Drawing.Size(724, 8);
			this._searchResultSplitter.TabIndex = 16;
			this._searchResultSplitter.TabStop = false;
			// 
			// _searchResultPanel
			// 
			this._searchResultPanel.Controls.Add(this._searchResultsListView);
			this._searchResultPanel.Controls.Add(this.panel2);
			this._searchResultPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this._searchResultPanel.Location = new System.Drawing.Point(0, 550);
			this._searchResultPanel.Name = "_searchResultPanel";
			this._searchResultPanel.Size = new System.Drawing.Size(724, 103);
			this._searchResultPanel.TabIndex = 15;
			// 
			// _searchResultsListView
			// 
			this._searchResultsListView.Dock = System.Windows.Forms.DockStyle.Fill;
			this._searchResultsListView.FullRowSelect = true;
			this._searchResultsListView.HideSelection = false;
			this._searchResultsListView.Location = new System.Drawing.Point(0, 25);
			this._searchResultsListView.Name = "_searchResultsListView";
			this._searchResultsListView.Size = new System.Drawing.Size(724, 78);
			this._searchResultsListView.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this._searchResultsListView.TabIndex = 1;
			this._searchResultsListView.View = System.Windows.Forms.View.Details;
			this._searchResultsListView.DoubleClick += new System.EventHandler(this._searchResultsListView_DoubleClick);
			this._searchResultsListView.MouseUp += new System.Windows.Forms.MouseEventHandler(this._searchResultsListView_MouseUp);
			this._searchResultsListView.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this._searchResultsListView_ColumnClick);
			// 
			// panel2
			// 
			this.panel2.BackColor = System.Drawing.SystemColors.Control;
			this.panel2.Controls.Add(this.panel6);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.DockPadding.Left = 2;
			this.panel2.DockPadding.Right = 2;
			this.panel2.DockPadding.Top = 2;
			this.panel2.Location = new System.Drawing.Point(0, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(724, 25);
			this.panel2.TabIndex = 0;
			// 
			// panel6
			// 
			this.panel6.BackColor = System.Drawing.SystemColors.Control;
			this.panel6.Controls.Add(this._searchResultLabel);
			this.panel6.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel6.Location = new System.Drawing.Point(2, 2);
			this.panel6.Name = "panel6";
			this.panel6.Size = new System.Drawing.Size(720, 23);
			this.panel6.TabIndex = 1;
			// 
			// _searchResultLabel
			// 
			this._searchResultLabel.BackColor = System.Drawing.SystemColors.Control;
			this._searchResultLabel.Location = new System.Drawing.Point(0, 2);
			this._searchResultLabel.Name = "_searchResultLabel";
			this._searchResultLabel.Size = new System.Drawing.Size(216, 26);
			this._searchResultLabel.TabIndex = 0;
			this._searchResultLabel.Text = "Search Results";
			// 
			// _formatPanel
			// 
			this._formatPanel.Controls.Add(this._fontComboBox);
			this._formatPanel.Controls.Add(this._formatToolBar);
			this._formatPanel.Controls.Add(this._fontSizeComboBox);
			this._formatPanel.Controls.Add(this.toolBar1);
			this._formatPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this._formatPanel.Location = new System.Drawing.Point(0, 0);
			this._formatPanel.Name = "_formatPanel";
			this._formatPanel.Size = new System.Drawing.Size(724, 40);
			this._formatPanel.TabIndex = 13;
			this._formatPanel.Visible = false;
			// 
			// _fontComboBox
			// 
			this._fontComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this._fontComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this._fontComboBox.IntegralHeight = false;
			this._fontComboBox.Location = new System.Drawing.Point(0, 3);
			this._fontComboBox.MaxDropDownItems = 20;
			this._fontComboBox.Name = "_fontComboBox";
			this._fontComboBox.Size = new System.Drawing.Size(218, 26);
			this._fontComboBox.TabIndex = 3;
			// 
			// _formatToolBar
			// 
			this._formatToolBar.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			this._formatToolBar.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.toolBarButton1,
            this._boldToolBarButton,
            this._italicToolBarButton,
            this._underlineToolBarButton,
            this.btnFormatSep1,
            this._alignLeftToolBarButton,
            this._alignCenterToolBarButton,
            this._alignRightToolBarButton,
            this.toolBarButton2,
            this._bulletToolBarButton,
            this._numberingToolBarButton,
            this.toolBarButton3,
            this._foreColorToolBarButton,
            this._backColorToolBarButton,
            this.toolBarButton6});
			this._formatToolBar.ButtonSize = new System.Drawing.Size(16, 16);
			this._formatToolBar.Dock = System.Windows.Forms.DockStyle.None;
			this._formatToolBar.DropDownArrows = true;
			this._formatToolBar.ImageList = this._formatToolBarImageList;
			this._formatToolBar.Location = new System.Drawing.Point(294, 0);
			this._formatToolBar.Name = "_formatToolBar";
			this._formatToolBar.ShowToolTips = true;
			this._formatToolBar.Size = new System.Drawing.Size(1024, 28);
			this._formatToolBar.TabIndex = 0;
			// 
			// toolBarButton1
			// 
			this.toolBarButton1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// _boldToolBarButton
			// 
			this._boldToolBarButton.ImageIndex = 0;
			// 
			// _italicToolBarButton
			// 
			this._italicToolBarButton.ImageIndex = 1;
			// 
			// _underlineToolBarButton
			// 
			this._underlineToolBarButton.ImageIndex = 2;
			// 
			// btnFormatSep1
			// 
			this.btnFormatSep1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// _alignLeftToolBarButton
			// 
			this._alignLeftToolBarButton.ImageIndex = 3;
			// 
			// _alignCenterToolBarButton
			// 
			this._alignCenterToolBarButton.ImageIndex = 4;
			// 
			// _alignRightToolBarButton
			// 
			this._alignRightToolBarButton.ImageIndex = 5;
			// 
			// toolBarButton2
			// 
			this.toolBarButton2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// _bulletToolBarButton
			// 
			this._bulletToolBarButton.ImageIndex = 6;
			// 
			// _numberingToolBarButton
			// 
			this._numberingToolBarButton.ImageIndex = 7;
			// 
			// toolBarButton3
			// 
			this.toolBarButton3.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// toolBarButton6
			// 
			this.toolBarButton6.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// _formatToolBarImageList
			// 
			this._formatToolBarImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth16Bit;
			this._formatToolBarImageList.ImageSize = new System.Drawing.Size(16, 16);
			this._formatToolBarImageList.TransparentColor = System.Drawing.Color.Silver;
			// 
			// _fontSizeComboBox
			// 
			this._fontSizeComboBox.Location = new System.Drawing.Point(218, 3);
			this._fontSizeComboBox.Name = "_fontSizeComboBox";
			this._fontSizeComboBox.Size = new System.Drawing.Size(76, 23);
			this._fontSizeComboBox.TabIndex = 2;
			// 
			// toolBar1
			// 
			this.toolBar1.ButtonSize = new System.Drawing.Size(16, 16);
			this.toolBar1.DropDownArrows = true;
			this.toolBar1.Location = new System.Drawing.Point(0, 0);
			this.toolBar1.Name = "toolBar1";
			this.toolBar1.ShowToolTips = true;
			this.toolBar1.Size = new System.Drawing.Size(724, 22);
			this.toolBar1.TabIndex = 1;
			// 
			// _libraryFileSystemWatcher
			// 
			this._libraryFileSystemWatcher.EnableRaisingEvents = true;
			this._libraryFileSystemWatcher.Filter = "*.sxml";
			this._libraryFileSystemWatcher.IncludeSubdirectories = true;
			this._libraryFileSystemWatcher.NotifyFilter = System.IO.NotifyFilters.LastWrite;
			this._libraryFileSystemWatcher.SynchronizingObject = this;
			this._libraryFileSystemWatcher.Changed += new System.IO.FileSystemEventHandler(this._libraryFileSystemWatcher_OnChanged);
			// 
			// _navigatorBarView
			// 
			this._navigatorBarView.BarCaptionHeight = 25;
			this._navigatorBarView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this._navigatorBarView.Controls.Add(this._searchBar);
			this._navigatorBarView.Controls.Add(this._favoriteBar);
			this._navigatorBarView.Controls.Add(this._libraryBar);
			this._navigatorBarView.Dock = System.Windows.Forms.DockStyle.Left;
			this._navigatorBarView.ImageList = this._mainToolBarImageList;
			this._navigatorBarView.Location = new System.Drawing.Point(0, 28);
			this._navigatorBarView.Name = "_navigatorBarView";
			this._navigatorBarView.SelectedIndex = 0;
			this._navigatorBarView.Size = new System.Drawing.Size(296, 653);
			this._navigatorBarView.TabIndex = 14;
			this._navigatorBarView.SelectedIndexChanged += new System.EventHandler(this._navigatorBarView_SelectedIndexChanged);
			// 
			// _libraryBar
			// 
			this._libraryBar.BarIndex = 0;
			this._libraryBar.CaptionBackColor = System.Drawing.SystemColors.Control;
			this._libraryBar.CaptionBorderColor = System.Drawing.Color.DarkGray;
			this._libraryBar.CaptionHoverBackColor = System.Drawing.Color.FromArgb(((System.Byte)(182)), ((System.Byte)(193)), ((System.Byte)(214)));
			this._libraryBar.CaptionHoverBorderColor = System.Drawing.Color.Black;
			this._libraryBar.CaptionHoverTextColor = System.Drawing.Color.Black;
			this._libraryBar.CaptionImage = null;
			this._libraryBar.CaptionImageLeft = 2;
			this._libraryBar.CaptionImageTop = 0;
			this._libraryBar.CaptionPressBackColor = System.Drawing.Color.FromArgb(((System.Byte)(210)), ((System.Byte)(218)), ((System.Byte)(232)));
			this._libraryBar.CaptionText = "Library";
			this._libraryBar.CaptionTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this._libraryBar.CaptionTextColor = System.Drawing.Color.Black;
			this._libraryBar.CaptionTextIndent = 2;
			this._libraryBar.Location = new System.Drawing.Point(0, 141);
			this._libraryBar.BarPanel.Controls.Add(this._trvNavigator);
			this._libraryBar.BarPanel.DockPadding.Top = 1;
			this._libraryBar.Name = "Library";
			this._libraryBar.Size = new System.Drawing.Size(198, 25);
			this._libraryBar.TabIndex = 0;
			// 
			// _searchBar
			// 
			this._searchBar.BarIndex = 1;
			this._searchBar.CaptionBackColor = System.Drawing.SystemColors.Control;
			this._searchBar.CaptionBorderColor = System.Drawing.Color.DarkGray;
			this._searchBar.CaptionHoverBackColor = System.Drawing.Color.FromArgb(((System.Byte)(182)), ((System.Byte)(193)), ((System.Byte)(214)));
			this._searchBar.CaptionHoverBorderColor = System.Drawing.Color.Black;
			this._searchBar.CaptionHoverTextColor = System.Drawing.Color.Black;
			this._searchBar.CaptionImage = null;
			this._searchBar.CaptionImageLeft = 2;
			this._searchBar.CaptionImageTop = 0;
			this._searchBar.CaptionPressBackColor = System.Drawing.Color.FromArgb(((System.Byte)(210)), ((System.Byte)(218)), ((System.Byte)(232)));
			this._searchBar.CaptionText = "Search";
			this._searchBar.CaptionTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this._searchBar.CaptionTextColor = System.Drawing.Color.Black;
			this._searchBar.CaptionTextIndent = 2;
			this._searchBar.BarPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this._searchBar.BarPanel.Controls.Add(this._commentsCheckBox);
			this._searchBar.BarPanel.Controls.Add(this._lookForTextBox);
			this._searchBar.BarPanel.Controls.Add(this._lookInTreeComboBox);
			this._searchBar.BarPanel.Controls.Add(this._searchInResultsCheckBox);
			this._searchBar.BarPanel.Controls.Add(this.panel5);
			this._searchBar.BarPanel.Controls.Add(this.panel4);
			this._searchBar.BarPanel.Controls.Add(this.panel3);
			this._searchBar.BarPanel.Controls.Add(this._allSizesRadioButton);
			this._searchBar.BarPanel.Controls.Add(this._mediumSizeRadioButton);
			this._searchBar.BarPanel.Controls.Add(this._largeSizeRadioButton);
			this._searchBar.BarPanel.Controls.Add(this._keywordsCheckBox);
			this._searchBar.BarPanel.Controls.Add(this._titleCheckBox);
			this._searchBar.BarPanel.Controls.Add(this._contentCheckBox);
			this._searchBar.BarPanel.Controls.Add(this._wholeWordCheckBox);
			this._searchBar.BarPanel.Controls.Add(this._matchCaseCheckBox);
			this._searchBar.BarPanel.Controls.Add(this._stopButton);
			this._searchBar.BarPanel.Controls.Add(this._searchButton);
			this._searchBar.BarPanel.Controls.Add(this._lookInLabel);
			this._searchBar.BarPanel.Controls.Add(this._lookForLabel);
			this._searchBar.BarPanel.DockPadding.Top = 2;
			this._searchBar.BarPanel.DockPadding.Bottom = 2;
			this._searchBar.Location = new System.Drawing.Point(0, 0);
			this._searchBar.Name = "Search";
			this._searchBar.Size = new System.Drawing.Size(198, 25);
			this._searchBar.TabIndex = 2;
			// 
			// _commentsCheckBox
			// 
			this._commentsCheckBox.Location = new System.Drawing.Point(7, 392);
			this._commentsCheckBox.Name = "_commentsCheckBox";
			this._commentsCheckBox.Size = new System.Drawing.Size(129, 24);
			this._commentsCheckBox.TabIndex = 26;
			this._commentsCheckBox.Text = "Comments";
			// 
			// _lookForTextBox
			// 
			this._lookForTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Top) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this._lookForTextBox.ChoiceFile = "SearchInput.txt";
			this._lookForTextBox.Choices = new string[0];
			this._lookForTextBox.Location = new System.Drawing.Point(4, 31);
			this._lookForTextBox.MaxItemsCount = 20;
			this._lookForTextBox.Name = "_lookForTextBox";
			this._lookForTextBox.Size = new System.Drawing.Size(190, 25);
			this._lookForTextBox.TabIndex = 25;
			this._lookForTextBox.Text = "";
			this._lookForTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this._lookForTextBox_KeyDown);
			this._lookForTextBox.TextChanged += new System.EventHandler(this._lookForTextBox_TextChanged);
			// 
			// _lookInTreeComboBox
			// 
			this._lookInTreeComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Top) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this._lookInTreeComboBox.Location = new System.Drawing.Point(4, 89);
			this._lookInTreeComboBox.Name = "_lookInTreeComboBox";
			this._lookInTreeComboBox.ReadOnly = true;
			this._lookInTreeComboBox.Size = new System.Drawing.Size(190, 23);
			this._lookInTreeComboBox.TabIndex = 24;
			this._lookInTreeComboBox.TreeImageList = this._navigatorImageList;
			// 
			// _searchInResultsCheckBox
			// 
			this._searchInResultsCheckBox.Enabled = false;
			this._searchInResultsCheckBox.Location = new System.Drawing.Point(7, 256);
			this._searchInResultsCheckBox.Name = "_searchInResultsCheckBox";
			this._searchInResultsCheckBox.Size = new System.Drawing.Size(256, 24);
			this._searchInResultsCheckBox.TabIndex = 22;
			this._searchInResultsCheckBox.Text = "Search in prevous results";
			// 
			// panel5
			// 
			this.panel5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Top) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.panel5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel5.Controls.Add(this._searchOptoinsLabel);
			this.panel5.Location = new System.Drawing.Point(1, 176);
			this.panel5.Name = "panel5";
			this.panel5.Size = new System.Drawing.Size(195, 26);
			this.panel5.TabIndex = 21;
			// 
			// _searchOptoinsLabel
			// 
			this._searchOptoinsLabel.Location = new System.Drawing.Point(0, 4);
			this._searchOptoinsLabel.Name = "_searchOptoinsLabel";
			this._searchOptoinsLabel.Size = new System.Drawing.Size(206, 27);
			this._searchOptoinsLabel.TabIndex = 10;
			this._searchOptoinsLabel.Text = "Search Options";
			// 
			// panel4
			// 
			this.panel4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Top) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.panel4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel4.Controls.Add(this._contentSizeLabel);
			this.panel4.Location = new System.Drawing.Point(1, 424);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(195, 26);
			this.panel4.TabIndex = 20;
			// 
			// _contentSizeLabel
			// 
			this._contentSizeLabel.Location = new System.Drawing.Point(0, 4);
			this._contentSizeLabel.Name = "_contentSizeLabel";
			this._contentSizeLabel.Size = new System.Drawing.Size(168, 27);
			this._contentSizeLabel.TabIndex = 18;
			this._contentSizeLabel.Text = "Content Size";
			// 
			// panel3
			// 
			this.panel3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Top) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel3.Controls.Add(this._searchScopesLabel);
			this.panel3.Location = new System.Drawing.Point(1, 288);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(195, 26);
			this.panel3.TabIndex = 19;
			// 
			// _searchScopesLabel
			// 
			this._searchScopesLabel.Location = new System.Drawing.Point(0, 4);
			this._searchScopesLabel.Name = "_searchScopesLabel";
			this._searchScopesLabel.Size = new System.Drawing.Size(187, 27);
			this._searchScopesLabel.TabIndex = 14;
			this._searchScopesLabel.Text = "Search Scopes";
			// 
			// _allSizesRadioButton
			// 
			this._allSizesRadioButton.Checked = true;
			this._allSizesRadioButton.Location = new System.Drawing.Point(7, 456);
			this._allSizesRadioButton.Name = "_allSizesRadioButton";
			this._allSizesRadioButton.Size = new System.Drawing.Size(138, 24);
			this._allSizesRadioButton.TabIndex = 16;
			this._allSizesRadioButton.TabStop = true;
			this._allSizesRadioButton.Text = "All sizes";
			// 
			// _mediumSizeRadioButton
			// 
			this._mediumSizeRadioButton.Location = new System.Drawing.Point(7, 480);
			this._mediumSizeRadioButton.Name = "_mediumSizeRadioButton";
			this._mediumSizeRadioButton.Size = new System.Drawing.Size(180, 24);
			this._mediumSizeRadioButton.TabIndex = 17;
			this._mediumSizeRadioButton.Text = "Medium(<=100K)";
			// 
			// _largeSizeRadioButton
			// 
			this._largeSizeRadioButton.Location = new System.Drawing.Point(7, 504);
			this._largeSizeRadioButton.Name = "_largeSizeRadioButton";
			this._largeSizeRadioButton.Size = new System.Drawing.Size(166, 24);
			this._largeSizeRadioButton.TabIndex = 15;
			this._largeSizeRadioButton.Text = "Large(>100K)";
			// 
			// _keywordsCheckBox
			// 
			this._keywordsCheckBox.Location = new System.Drawing.Point(7, 368);
			this._keywordsCheckBox.Name = "_keywordsCheckBox";
			this._keywordsCheckBox.Size = new System.Drawing.Size(170, 24);
			this._keywordsCheckBox.TabIndex = 13;
			this._keywordsCheckBox.Text = "Keywords";
			// 
			// _titleCheckBox
			// 
			this._titleCheckBox.Location = new System.Drawing.Point(7, 344);
			this._titleCheckBox.Name = "_titleCheckBox";
			this._titleCheckBox.Size = new System.Drawing.Size(126, 24);
			this._titleCheckBox.TabIndex = 12;
			this._titleCheckBox.Text = "Title";
			// 
			// _contentCheckBox
			// 
			this._contentCheckBox.Checked = true;
			this._contentCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this._contentCheckBox.Location = new System.Drawing.Point(7, 320);
			this._contentCheckBox.Name = "_contentCheckBox";
			this._contentCheckBox.Size = new System.Drawing.Size(128, 24);
			this._contentCheckBox.TabIndex = 11;
			this._contentCheckBox.Text = "Content";
			this._contentCheckBox.CheckedChanged += new System.EventHandler(this._contentCheckBox_CheckedChanged);
			// 
			// _wholeWordCheckBox
			// 
			this._wholeWordCheckBox.Location = new System.Drawing.Point(7, 232);
			this._wholeWordCheckBox.Name = "_wholeWordCheckBox";
			this._wholeWordCheckBox.Size = new System.Drawing.Size(241, 24);
			this._wholeWordCheckBox.TabIndex = 8;
			this._wholeWordCheckBox.Text = "Match whole word only";
			// 
			// _matchCaseCheckBox
			// 
			this._matchCaseCheckBox.Location = new System.Drawing.Point(7, 208);
			this._matchCaseCheckBox.Name = "_matchCaseCheckBox";
			this._matchCaseCheckBox.Size = new System.Drawing.Size(167, 24);
			this._matchCaseCheckBox.TabIndex = 7;
			this._matchCaseCheckBox.Text = "Match case";
			// 
			// _stopButton
			// 
			this._stopButton.Location = new System.Drawing.Point(122, 128);
			this._stopButton.Name = "_stopButton";
			this._stopButton.Size = new System.Drawing.Size(110, 28);
			this._stopButton.TabIndex = 5;
			this._stopButton.Text = "Stop";
			this._stopButton.Click += new System.EventHandler(this._stopButton_Click);
			// 
			// _searchButton
			// 
			this._searchButton.Location = new System.Drawing.Point(4, 128);
			this._searchButton.Name = "_searchButton";
			this._searchButton.Size = new System.Drawing.Size(110, 28);
			this._searchButton.TabIndex = 4;
			this._searchButton.Text = "Search";
			this._searchButton.Click += new System.EventHandler(this._searchButton_Click);
			// 
			// _lookInLabel
			// 
			this._lookInLabel.Location = new System.Drawing.Point(2, 66);
			this._lookInLabel.Name = "_lookInLabel";
			this._lookInLabel.Size = new System.Drawing.Size(174, 23);
			this._lookInLabel.TabIndex = 2;
			this._lookInLabel.Text = "Look in:";
			// 
			// _lookForLabel
			// 
			this._lookForLabel.Location = new System.Drawing.Point(2, 8);
			this._lookForLabel.Name = "_lookForLabel";
			this._lookForLabel.Size = new System.Drawing.Size(150, 23);
			this._lookForLabel.TabIndex = 0;
			this._lookForLabel.Text = "Look for:";
			// 
			// _favoriteBar
			// 
			this._favoriteBar.BarIndex = 2;
			this._favoriteBar.CaptionBackColor = System.Drawing.SystemColors.Control;
			this._favoriteBar.CaptionBorderColor = System.Drawing.Color.DarkGray;
			this._favoriteBar.CaptionHoverBackColor = System.Drawing.Color.FromArgb(((System.Byte)(182)), ((System.Byte)(193)), ((System.Byte)(214)));
			this._favoriteBar.CaptionHoverBorderColor = System.Drawing.Color.Black;
			this._favoriteBar.CaptionHoverTextColor = System.Drawing.Color.Black;
			this._favoriteBar.CaptionImage = null;
			this._favoriteBar.CaptionImageLeft = 2;
			this._favoriteBar.CaptionImageTop = 0;
			this._favoriteBar.CaptionPressBackColor = System.Drawing.Color.FromArgb(((System.Byte)(210)), ((System.Byte)(218)), ((System.Byte)(232)));
			this._favoriteBar.CaptionText = "Favorites";
			this._favoriteBar.CaptionTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this._favoriteBar.CaptionTextColor = System.Drawing.Color.Black;
			this._favoriteBar.CaptionTextIndent = 2;
			this._favoriteBar.Location = new System.Drawing.Point(0, 0);
			this._favoriteBar.BarPanel.Controls.Add(this._favoritesTreeView);
			this._favoriteBar.BarPanel.DockPadding.Top = 1;
			this._favoriteBar.Name = "Favorites";
			this._favoriteBar.Size = new System.Drawing.Size(198, 25);
			this._favoriteBar.TabIndex = 1;
			// 
			// _favoritesTreeView
			// 
			this._favoritesTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
			this._favoritesTreeView.HideSelection = false;
			this._favoritesTreeView.HotTracking = true;
			this._favoritesTreeView.ImageList = this._navigatorImageList;
			this._favoritesTreeView.Location = new System.Drawing.Point(0, 0);
			this._favoritesTreeView.Name = "_favoritesTreeView";
			this._favoritesTreeView.Size = new System.Drawing.Size(288, 625);
			this._favoritesTreeView.TabIndex = 1;
			this._favoritesTreeView.MouseUp += new System.Windows.Forms.MouseEventHandler(this._favoritesTreeView_MouseUp);
			this._favoritesTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this._favoritesTreeView_AfterSelect);
			// 
			// _favoritesContextMenu
			// 
			this._favoritesContextMenu.IconImageList = this._mainToolBarImageList;
			this._favoritesContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this._deleteFavoritesCtxMenuItem});
			// 
			// _deleteFavoritesCtxMenuItem
			// 
			this._deleteFavoritesCtxMenuItem.IconIndex = 14;
			this._deleteFavoritesCtxMenuItem.Index = 0;
			this._deleteFavoritesCtxMenuItem.OwnerDraw = true;
			this._deleteFavoritesCtxMenuItem.Shortcut = System.Windows.Forms.Shortcut.Del;
			this._deleteFavoritesCtxMenuItem.ShowShortcut = false;
			this._deleteFavoritesCtxMenuItem.Text = "Delete";
			// 
			// _searchResultsContextMenu
			// 
			this._searchResultsContextMenu.IconImageList = this._mainToolBarImageList;
			this._searchResultsContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this._addToFavoritesSearchResultCtxMenuItem,
            this._emptySearchResultCtxMenuItem});
			// 
			// _addToFavoritesSearchResultCtxMenuItem
			// 
			this._addToFavoritesSearchResultCtxMenuItem.IconIndex = 22;
			this._addToFavoritesSearchResultCtxMenuItem.Index = 0;
			this._addToFavoritesSearchResultCtxMenuItem.OwnerDraw = true;
			this._addToFavoritesSearchResultCtxMenuItem.Text = "Add to Favorites";
			// 
			// _emptySearchResultCtxMenuItem
			// 
			this._emptySearchResultCtxMenuItem.IconIndex = -1;
			this._emptySearchResultCtxMenuItem.Index = 1;
			this._emptySearchResultCtxMenuItem.OwnerDraw = true;
			this._emptySearchResultCtxMenuItem.Text = "Empty Search Results";
			// 
			// MainForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(8, 18);
			this.ClientSize = new System.Drawing.Size(1028, 721);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this._navigatorSplitter);
			this.Controls.Add(this._navigatorBarView);
			this.Controls.Add(this._theStatusBar);
			this.Controls.Add(this._mainToolBar);
			this.Menu = this._mainMenu;
			this.Name = "MainForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Calterix NetNotes";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Resize += new System.EventHandler(this.MainForm_Resize);
			this.Activated += new System.EventHandler(this.MainForm_Activated);
			this.Deactivate += new System.EventHandler(this.MainForm_Deactivate);
			((System.ComponentModel.ISupportInitialize)(this._descStatusBarPanel)).EndInit();
			this.panel1.ResumeLayout(false);
			this._articleEditorPanel.ResumeLayout(false);
			this._searchResultPanel.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel6.ResumeLayout(false);
			this._formatPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this._libraryFileSystemWatcher)).EndInit();
			this._navigatorBarView.ResumeLayout(false);
			this._libraryBar.ResumeLayout(false);
			this._searchBar.ResumeLayout(false);
			this.panel5.ResumeLayout(false);
			this.panel4.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this._favoriteBar.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
