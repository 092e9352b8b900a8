#region Using Directives
using System;
using System.IO;
using System.Drawing;
using System.Resources;
using System.ComponentModel;
using System.Windows.Forms;
using Calterix.Framework.WinForms;
using Calterix.Framework.IO;
using Microsoft.Win32;
using Calterix.DevAssistant.Configuration;
using Calterix.DevAssistant.Components;
#endregion

namespace Calterix.DevAssistant
{
	#region MainForm
	public partial class MainForm : Form
	{		
		#region Private methods
		
		/// <summary>
		/// Builds three workspace panels, menus and toolbars at once; all panels and the two
		/// workspace toolbars without a default visibility start hidden, so showing one is left to
		/// other code.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this._resourceManagerMainMenu = new Calterix.Framework.WinForms.IconMainMenu();
			this._resourceManagerImageList = new System.Windows.Forms.ImageList(this.components);
			this._fileResxMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._newResxMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._newNeutralResourceMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._newLanguageSpecificRsourceMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._openResourceMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this.menuItem9 = new Calterix.Framework.WinForms.IconMenuItem();
			this._addResourceResxMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._addStringMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._addImageMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this.menuItem11 = new Calterix.Framework.WinForms.IconMenuItem();
			this._saveImageAsResxMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._saveResxMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this.menuItem12 = new Calterix.Framework.WinForms.IconMenuItem();
			this._propertyResxMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this.menuItem5 = new Calterix.Framework.WinForms.IconMenuItem();
			this._exitResxMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._editResxMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._deleteResxMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this.menuItem1 = new Calterix.Framework.WinForms.IconMenuItem();
			this._findResxMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._replaceResxMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._toolsResxMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._guidGeneratorResxMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._rsaKeyGeneratorResxMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this.menuItem8 = new Calterix.Framework.WinForms.IconMenuItem();
			this._optionsResxMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._helpResxMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._contentsAndIndexResxMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._onlineSupportResxMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._sendFeedbackResxMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this.menuItem16 = new Calterix.Framework.WinForms.IconMenuItem();
			this._aboutResxMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._regExpCheckerMainMenu = new Calterix.Framework.WinForms.IconMainMenu();
			this._regexCheckerImageList = new System.Windows.Forms.ImageList(this.components);
			this._fileRegexMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._newRegexMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._newRegexRegexMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._newFolderRegexMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._newLibraryRegexMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._openRegexMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this.menuItem20 = new Calterix.Framework.WinForms.IconMenuItem();
			this._saveRegexMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this.menuItem25 = new Calterix.Framework.WinForms.IconMenuItem();
			this._exitRegexMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._editRegexMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._deleteRegexMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this.menuItem2 = new Calterix.Framework.WinForms.IconMenuItem();
			this._findRegexMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._toolsRegexMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._optionsRegexMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._helpRegexMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._contentsAndIndexRegexMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._onlineSupportRegexMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._sendFeedbackRegexMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this.menuItem32 = new Calterix.Framework.WinForms.IconMenuItem();
			this._aboutRegexMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._thumbnailManagerMainMenu = new Calterix.Framework.WinForms.IconMainMenu();
			this._thumbnailImageList = new System.Windows.Forms.ImageList(this.components);
			this._fileThumbnailMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._openThumbnailMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._quickOpenThumbnailMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this.menuItem7 = new Calterix.Framework.WinForms.IconMenuItem();
			this._saveThumbnailMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this.menuItem23 = new Calterix.Framework.WinForms.IconMenuItem();
			this._exitThumbnailMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._editThumbnailMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._deleteThumbnailMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._quickDeleteThumbnailMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._toolsThumbnailMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._optionsThumbnailMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._helpThumbnailMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._contentsAndIndexThumbnailMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._onlineSupportThumbnailMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._sendFeedbackThumbnailMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this.menuItem15 = new Calterix.Framework.WinForms.IconMenuItem();
			this._aboutThumbnailMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._resourceManagerToolBar = new System.Windows.Forms.ToolBar();
			this._newResxToolBarButton = new System.Windows.Forms.ToolBarButton();
			this._newResourceContextMenu = new Calterix.Framework.WinForms.IconContextMenu();
			this._newNeutralResourceToolBarCtxMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._newLanguageSpecificResourceToolBarCtxMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._addResxToolBarButton = new System.Windows.Forms.ToolBarButton();
			this._addResourceItemContextMenu = new Calterix.Framework.WinForms.IconContextMenu();
			this._addStringToolBarCtxMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._addImageToolBarCtxMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._openResxToolBarButton = new System.Windows.Forms.ToolBarButton();
			this._saveResxToolBarButton = new System.Windows.Forms.ToolBarButton();
			this._propertyResxToolBarButton = new System.Windows.Forms.ToolBarButton();
			this._exitResxToolBarButton = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton1 = new System.Windows.Forms.ToolBarButton();
			this._deleteResxToolBarButton = new System.Windows.Forms.ToolBarButton();
			this._findResxToolBarButton = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton5 = new System.Windows.Forms.ToolBarButton();
			this._optionsResxToolBarButton = new System.Windows.Forms.ToolBarButton();
			this._theStatusBar = new System.Windows.Forms.StatusBar();
			this._activityStatusBarPanel = new System.Windows.Forms.StatusBarPanel();
			this._progressSatusBarPanel = new System.Windows.Forms.StatusBarPanel();
			this._applicationToolBar = new System.Windows.Forms.ToolBar();
			this._resourceManagerToolBarButton = new System.Windows.Forms.ToolBarButton();
			this._RegExpCheckerToolBarButton = new System.Windows.Forms.ToolBarButton();
			this._ThumbnailManagerToolBarButton = new System.Windows.Forms.ToolBarButton();
			this._applicationIconImageList = new System.Windows.Forms.ImageList(this.components);
			this._applicationToolBarImageList = new System.Windows.Forms.ImageList(this.components);
			this._resourceDetailContextMenu = new Calterix.Framework.WinForms.IconContextMenu();
			this._addStringDetailCtxMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._addImageDetailCtxMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this.menuItem3 = new Calterix.Framework.WinForms.IconMenuItem();
			this._deleteItemDetailCtxMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this.menuItem18 = new Calterix.Framework.WinForms.IconMenuItem();
			this._saveImageAsDetailCtxMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._resourceNavigatorImageList = new System.Windows.Forms.ImageList(this.components);
			this._applicationToolBarPanel = new System.Windows.Forms.Panel();
			this.panel1 = new System.Windows.Forms.Panel();
			this._resourceNavigatorContextMenu = new Calterix.Framework.WinForms.IconContextMenu();
			this._newNeutralResourceResxCtxMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._newLanguageSpecificResourceResxCtxMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this.menuItem6 = new Calterix.Framework.WinForms.IconMenuItem();
			this._openResourceResxCtxMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this.menuItem4 = new Calterix.Framework.WinForms.IconMenuItem();
			this._deleteResourcResxCtxMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this.menuItem10 = new Calterix.Framework.WinForms.IconMenuItem();
			this._propertyResourcResxCtxMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._thumbnailManagerPanel = new System.Windows.Forms.Panel();
			this._thumbnailDetailsPanel = new System.Windows.Forms.Panel();
			this._thumbnailPictureBox = new System.Windows.Forms.PictureBox();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this._thumbnailNavigatorTreeView = new System.Windows.Forms.TreeView();
			this._thumbnailNavigatorImageList = new System.Windows.Forms.ImageList(this.components);
			this._thumbnailNavigatorContextMenu = new Calterix.Framework.WinForms.IconContextMenu();
			this._openThumbNavCtxMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._quickOpenImageFolderThumbNavCtxMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this.menuItem21 = new Calterix.Framework.WinForms.IconMenuItem();
			this._ceateThumbNavCtxMenuItemnailMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this.menuItem17 = new Calterix.Framework.WinForms.IconMenuItem();
			this._deleteThumbNavCtxMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._quickDeleteThumbNavCtxMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._regExpManagerPanel = new System.Windows.Forms.Panel();
			this.panel2 = new System.Windows.Forms.Panel();
			this._regexDetailPanel = new System.Windows.Forms.Panel();
			this._validateRegexDefinitionButton = new System.Windows.Forms.Button();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this._trueOrFalseTestTabPage = new System.Windows.Forms.TabPage();
			this._validationResultLabel = new System.Windows.Forms.Label();
			this._validationResult1TextBox = new System.Windows.Forms.TextBox();
			this._clearExpessionButton = new System.Windows.Forms.Button();
			this._regexTrueOrFalseTestButton = new System.Windows.Forms.Button();
			this._toBeValdatedExpressionTextBox = new System.Windows.Forms.TextBox();
			this._toBeValdatedExpressionLabel = new System.Windows.Forms.Label();
			this._searchTestTabPage = new System.Windows.Forms.TabPage();
			this._searchResultLabel = new System.Windows.Forms.Label();
			this._matchResultRichTextBox = new System.Windows.Forms.RichTextBox();
			this._regexSearchQuestionLabel = new System.Windows.Forms.Label();
			this._TargetRichTextBox = new System.Windows.Forms.RichTextBox();
			this._clearExpessionButton2 = new System.Windows.Forms.Button();
			this._searchButton = new System.Windows.Forms.Button();
			this._regexDescriptionTextBox = new System.Windows.Forms.TextBox();
			this._descriptionLabel = new System.Windows.Forms.Label();
			this._regexDefinitionTextBox = new System.Windows.Forms.TextBox();
			this._definiationLabel = new System.Windows.Forms.Label();
			this._regexSplitter1 = new System.Windows.Forms.Splitter();
			this._regexNavigatorTreeView = new System.Windows.Forms.TreeView();
			this._regexNavigatorImageList = new System.Windows.Forms.ImageList(this.components);
			this._selectFileDialog = new System.Windows.Forms.OpenFileDialog();
			this._saveFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this._applicationTopToolBarPanel = new System.Windows.Forms.Panel();
			this._regexToolBar = new System.Windows.Forms.ToolBar();
			this._newRegexToolBarButton = new System.Windows.Forms.ToolBarButton();
			this._newRegexToolBarContextMenu = new Calterix.Framework.WinForms.IconContextMenu();
			this._newRegexRegexToolBarCtxMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._newFolderRegexToolBarCtxMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._newLibraryRegexToolBarCtxMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._openRegexToolBarButton = new System.Windows.Forms.ToolBarButton();
			this._saveRegexToolBarButton = new System.Windows.Forms.ToolBarButton();
			this._exitRegexToolBarButton = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton2 = new System.Windows.Forms.ToolBarButton();
			this._deleteRegexToolBarButton = new System.Windows.Forms.ToolBarButton();
			this._findRegexToolBarButton = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton4 = new System.Windows.Forms.ToolBarButton();
			this._optionsRegexToolBarButton = new System.Windows.Forms.ToolBarButton();
			this._thumbnailToolBar = new System.Windows.Forms.ToolBar();
			this._openThumbnailToolBarButton = new System.Windows.Forms.ToolBarButton();
			this._saveThumbnailToolBarButton = new System.Windows.Forms.ToolBarButton();
			this._exitThumbToolBarButton = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton3 = new System.Windows.Forms.ToolBarButton();
			this._deleteThumbnailToolBarButton = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton6 = new System.Windows.Forms.ToolBarButton();
			this._optionsThumbnailToolBarButton = new System.Windows.Forms.ToolBarButton();
			this._resourceManagerPanel = new System.Windows.Forms.Panel();
			this._resourceDetailPanel = new System.Windows.Forms.Panel();
			this._resourceDetailListView = new System.Windows.Forms.ListView();
			this.splitter4 = new System.Windows.Forms.Splitter();
			this.panel4 = new System.Windows.Forms.Panel();
			this._imageResourcePictureBox = new System.Windows.Forms.PictureBox();
			this._stringResourceTextBox = new System.Windows.Forms.TextBox();
			this.splitter3 = new System.Windows.Forms.Splitter();
			this._resourceNavigatorTreeView = new System.Windows.Forms.TreeView();
			this._regexNavigatorContextMenu = new Calterix.Framework.WinForms.IconContextMenu();
			this._newRegexRegexNavigatorCtxMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._newFolderRegexNavigatorCtxMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._newLibraryRegexNavigatorCtxMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this.menuItem19 = new Calterix.Framework.WinForms.IconMenuItem();
			this._openRegexNavigatorCtxMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this.menuItem13 = new Calterix.Framework.WinForms.IconMenuItem();
			this._DeleteRegexNavigatorCtxMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._guidGeneratorThumbnailMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._rsaKeyGeneratorThumbnailMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this.menuItem22 = new Calterix.Framework.WinForms.IconMenuItem();
			this._guidGeneratorRegexMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._rsaKeyGeneratorRegexMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this.menuItem14 = new Calterix.Framework.WinForms.IconMenuItem();
			((System.ComponentModel.ISupportInitialize)(this._activityStatusBarPanel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._progressSatusBarPanel)).BeginInit();
			this._applicationToolBarPanel.SuspendLayout();
			this._thumbnailManagerPanel.SuspendLayout();
			this._thumbnailDetailsPanel.SuspendLayout();
			this._regExpManagerPanel.SuspendLayout();
			this.panel2.SuspendLayout();
			this._regexDetailPanel.SuspendLayout();
			this.tabControl1.SuspendLayout();
			this._trueOrFalseTestTabPage.SuspendLayout();
			this._searchTestTabPage.SuspendLayout();
			this._applicationTopToolBarPanel.SuspendLayout();
			this._resourceManagerPanel.SuspendLayout();
			this._resourceDetailPanel.SuspendLayout();
			this.panel4.SuspendLayout();
			this.SuspendLayout();
			// 
			// _resourceManagerMainMenu
			// 
			this._resourceManagerMainMenu.IconImageList = this._resourceManagerImageList;
			this._resourceManagerMainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																								   this._fileResxMainMenuItem,
																								   this._editResxMainMenuItem,
																								   this._toolsResxMainMenuItem,
																								   this._helpResxMainMenuItem});
			this._resourceManagerMainMenu.Tag = null;
			// 
			// _resourceManagerImageList
			// 
			this._resourceManagerImageList.ImageSize = new System.Drawing.Size(16, 16);
			this._resourceManagerImageList.TransparentColor = System.Drawing.Color.Silver;
			// 
			// _fileResxMainMenuItem
			// 
			this._fileResxMainMenuItem.IconIndex = -1;
			this._fileResxMainMenuItem.Index = 0;
			this._fileResxMainMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																								 this._newResxMainMenuItem,
																								 this._openResourceMainMenuItem,
																								 this.menuItem9,
																								 this._addResourceResxMainMenuItem,
																								 this.menuItem11,
																								 this._saveImageAsResxMainMenuItem,
																								 this._saveResxMainMenuItem,
																								 this.menuItem12,
																								 this._propertyResxMainMenuItem,
																								 this.menuItem5,
																								 this._exitResxMainMenuItem});
			this._fileResxMainMenuItem.OwnerDraw = true;
			this._fileResxMainMenuItem.Tag = null;
			this._fileResxMainMenuItem.Text = "File";
			// 
			// _newResxMainMenuItem
			// 
			this._newResxMainMenuItem.IconIndex = -1;
			this._newResxMainMenuItem.Index = 0;
			this._newResxMainMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																								 this._newNeutralResourceMainMenuItem,
																								 this._newLanguageSpecificRsourceMainMenuItem});
			this._newResxMainMenuItem.OwnerDraw = true;
			this._newResxMainMenuItem.Tag = null;
			this._newResxMainMenuItem.Text = "New";
			// 
			// _newNeutralResourceMainMenuItem
			// 
			this._newNeutralResourceMainMenuItem.IconIndex = 0;
			this._newNeutralResourceMainMenuItem.Index = 0;
			this._newNeutralResourceMainMenuItem.OwnerDraw = true;
			this._newNeutralResourceMainMenuItem.Tag = null;
			this._newNeutralResourceMainMenuItem.Text = "Neutral Resource";
			// 
			// _newLanguageSpecificRsourceMainMenuItem
			// 
			this._newLanguageSpecificRsourceMainMenuItem.IconIndex = 1;
			this._newLanguageSpecificRsourceMainMenuItem.Index = 1;
			this._newLanguageSpecificRsourceMainMenuItem.OwnerDraw = true;
			this._newLanguageSpecificRsourceMainMenuItem.Tag = null;
			this._newLanguageSpecificRsourceMainMenuItem.Text = "Language-Specific Resource";
			// 
			// _openResourceMainMenuItem
			// 
			this._openResourceMainMenuItem.IconIndex = 4;
			this._openResourceMainMenuItem.Index = 1;
			this._openResourceMainMenuItem.OwnerDraw = true;
			this._openResourceMainMenuItem.Tag = null;
			this._openResourceMainMenuItem.Text = "Open Resource";
			// 
			// menuItem9
			// 
			this.menuItem9.IconIndex = -1;
			this.menuItem9.Index = 2;
			this.menuItem9.OwnerDraw = true;
			this.menuItem9.Tag = null;
			this.menuItem9.Text = "-";
			// 
			// _addResourceResxMainMenuItem
			// 
			this._addResourceResxMainMenuItem.IconIndex = -1;
			this._addResourceResxMainMenuItem.Index = 3;
			this._addResourceResxMainMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																										  this._addStringMainMenuItem,
																										  this._addImageMainMenuItem});
			this._addResourceResxMainMenuItem.OwnerDraw = true;
			this._addResourceResxMainMenuItem.Tag = null;
			this._addResourceResxMainMenuItem.Text = "Add Resource Item";
			// 
			// _addStringMainMenuItem
			// 
			this._addStringMainMenuItem.IconIndex = 2;
			this._addStringMainMenuItem.Index = 0;
			this._addStringMainMenuItem.OwnerDraw = true;
			this._addStringMainMenuItem.Tag = null;
			this._addStringMainMenuItem.Text = "String";
			// 
			// _addImageMainMenuItem
			// 
			this._addImageMainMenuItem.IconIndex = 3;
			this._addImageMainMenuItem.Index = 1;
			this._addImageMainMenuItem.OwnerDraw = true;
			this._addImageMainMenuItem.Tag = null;
			this._addImageMainMenuItem.Text = "Image";
			// 
			// menuItem11
			// 
			this.menuItem11.IconIndex = -1;
			this.menuItem11.Index = 4;
			this.menuItem11.OwnerDraw = true;
			this.menuItem11.Tag = null;
			this.menuItem11.Text = "-";
			// 
			// _saveImageAsResxMainMenuItem
			// 
			this._saveImageAsResxMainMenuItem.IconIndex = -1;
			this._saveImageAsResxMainMenuItem.Index = 5;
			this._saveImageAsResxMainMenuItem.OwnerDraw = true;
			this._saveImageAsResxMainMenuItem.Tag = null;
			this._saveImageAsResxMainMenuItem.Text = "Save Image As...";
			// 
			// _saveResxMainMenuItem
			// 
			this._saveResxMainMenuItem.IconIndex = 5;
			this._saveResxMainMenuItem.Index = 6;
			this._saveResxMainMenuItem.OwnerDraw = true;
			this._saveResxMainMenuItem.Tag = null;
			this._saveResxMainMenuItem.Text = "Save";
			// 
			// menuItem12
			// 
			this.menuItem12.IconIndex = -1;
			this.menuItem12.Index = 7;
			this.menuItem12.OwnerDraw = true;
			this.menuItem12.Tag = null;
			this.menuItem12.Text = "-";
			// 
			// _propertyResxMainMenuItem
			// 
			this._propertyResxMainMenuItem.IconIndex = 6;
			this._propertyResxMainMenuItem.Index = 8;
			this._propertyResxMainMenuItem.OwnerDraw = true;
			this._propertyResxMainMenuItem.Tag = null;
			this._propertyResxMainMenuItem.Text = "Property...";
			// 
			// menuItem5
			// 
			this.menuItem5.IconIndex = -1;
			this.menuItem5.Index = 9;
			this.menuItem5.OwnerDraw = true;
			this.menuItem5.Tag = null;
			this.menuItem5.Text = "-";
			// 
			// _exitResxMainMenuItem
			// 
			this._exitResxMainMenuItem.IconIndex = 7;
			this._exitResxMainMenuItem.Index = 10;
			this._exitResxMainMenuItem.OwnerDraw = true;
			this._exitResxMainMenuItem.Tag = null;
			this._exitResxMainMenuItem.Text = "Exit";
			// 
			// _editResxMainMenuItem
			// 
			this._editResxMainMenuItem.IconIndex = -1;
			this._editResxMainMenuItem.Index = 1;
			this._editResxMainMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																								 this._deleteResxMainMenuItem,
																								 this.menuItem1,
																								 this._findResxMainMenuItem,
																								 this._replaceResxMainMenuItem});
			this._editResxMainMenuItem.OwnerDraw = true;
			this._editResxMainMenuItem.Tag = null;
			this._editResxMainMenuItem.Text = "Edit";
			// 
			// _deleteResxMainMenuItem
			// 
			this._deleteResxMainMenuItem.IconIndex = 8;
			this._deleteResxMainMenuItem.Index = 0;
			this._deleteResxMainMenuItem.OwnerDraw = true;
			this._deleteResxMainMenuItem.Shortcut = System.Windows.Forms.Shortcut.Del;
			this._deleteResxMainMenuItem.Tag = null;
			this._deleteResxMainMenuItem.Text = "Delete";
			// 
			// menuItem1
			// 
			this.menuItem1.IconIndex = -1;
			this.menuItem1.Index = 1;
			this.menuItem1.OwnerDraw = true;
			this.menuItem1.Tag = null;
			this.menuItem1.Text = "-";
			// 
			// _findResxMainMenuItem
			// 
			this._findResxMainMenuItem.IconIndex = 9;
			this._findResxMainMenuItem.Index = 2;
			this._findResxMainMenuItem.OwnerDraw = true;
			this._findResxMainMenuItem.Shortcut = System.Windows.Forms.Shortcut.CtrlF;
			this._findResxMainMenuItem.Tag = null;
			this._findResxMainMenuItem.Text = "Find...";
			// 
			// _replaceResxMainMenuItem
			// 
			this._replaceResxMainMenuItem.IconIndex = -1;
			this._replaceResxMainMenuItem.Index = 3;
			this._replaceResxMainMenuItem.OwnerDraw = true;
			this._replaceResxMainMenuItem.Tag = null;
			this._replaceResxMainMenuItem.Text = "Replace...";
			// 
			// _toolsResxMainMenuItem
			// 
			this._toolsResxMainMenuItem.IconIndex = -1;
			this._toolsResxMainMenuItem.Index = 2;
			this._toolsResxMainMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																								   this._guidGeneratorResxMainMenuItem,
																								   this._rsaKeyGeneratorResxMainMenuItem,
																								   this.menuItem8,
																								   this._optionsResxMainMenuItem});
			this._toolsResxMainMenuItem.OwnerDraw = true;
			this._toolsResxMainMenuItem.Tag = null;
			this._toolsResxMainMenuItem.Text = "Tools";
			// 
			// _guidGeneratorResxMainMenuItem
			// 
			this._guidGeneratorResxMainMenuItem.IconIndex = -1;
			this._guidGeneratorResxMainMenuItem.Index = 0;
			this._guidGeneratorResxMainMenuItem.OwnerDraw = true;
			this._guidGeneratorResxMainMenuItem.Tag = null;
			this._guidGeneratorResxMainMenuItem.Text = "GUID Generator...";
			// 
			// _rsaKeyGeneratorResxMainMenuItem
			// 
			this._rsaKeyGeneratorResxMainMenuItem.IconIndex = 10;
			this._rsaKeyGeneratorResxMainMenuItem.Index = 1;
			this._rsaKeyGeneratorResxMainMenuItem.OwnerDraw = true;
			this._rsaKeyGeneratorResxMainMenuItem.Tag = null;
			this._rsaKeyGeneratorResxMainMenuItem.Text = "RSA Key Generator...";
			// 
			// menuItem8
			// 
			this.menuItem8.IconIndex = -1;
			this.menuItem8.Index = 2;
			this.menuItem8.OwnerDraw = true;
			this.menuItem8.Tag = null;
			this.menuItem8.Text = "-";
			// 
			// _optionsResxMainMenuItem
			// 
			this._optionsResxMainMenuItem.IconIndex = 11;
			this._optionsResxMainMenuItem.Index = 3;
			this._optionsResxMainMenuItem.OwnerDraw = true;
			this._optionsResxMainMenuItem.Tag = null;
			this._optionsResxMainMenuItem.Text = "Options...";
			// 
			// _helpResxMainMenuItem
			// 
			this._helpResxMainMenuItem.IconIndex = -1;
			this._helpResxMainMenuItem.Index = 3;
			this._helpResxMainMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																								  this._contentsAndIndexResxMainMenuItem,
																								  this._onlineSupportResxMainMenuItem,
																								  this._sendFeedbackResxMainMenuItem,
																								  this.menuItem16,
																								  this._aboutResxMainMenuItem});
			this._helpResxMainMenuItem.OwnerDraw = true;
			this._helpResxMainMenuItem.Tag = null;
			this._helpResxMainMenuItem.Text = "Help";
			// 
			// _contentsAndIndexResxMainMenuItem
			// 
			this._contentsAndIndexResxMainMenuItem.IconIndex = 12;
			this._contentsAndIndexResxMainMenuItem.Index = 0;
			this._contentsAndIndexResxMainMenuItem.OwnerDraw = true;
			this._contentsAndIndexResxMainMenuItem.Tag = null;
			this._contentsAndIndexResxMainMenuItem.Text = "Contents and Index";
			// 
			// _onlineSupportResxMainMenuItem
			// 
			this._onlineSupportResxMainMenuItem.IconIndex = 13;
			this._onlineSupportResxMainMenuItem.Index = 1;
			this._onlineSupportResxMainMenuItem.OwnerDraw = true;
			this._onlineSupportResxMainMenuItem.Tag = null;
			this._onlineSupportResxMainMenuItem.Text = "Online Support";
			// 
			// _sendFeedbackResxMainMenuItem
			// 
			this._sendFeedbackResxMainMenuItem.IconIndex = -1;
			this._sendFeedbackResxMainMenuItem.Index = 2;
			this._sendFeedbackResxMainMenuItem.OwnerDraw = true;
			this._sendFeedbackResxMainMenuItem.Tag = null;
			this._sendFeedbackResxMainMenuItem.Text = "Send Feedback";
			// 
			// menuItem16
			// 
			this.menuItem16.IconIndex = -1;
			this.menuItem16.Index = 3;
			this.menuItem16.OwnerDraw = true;
			this.menuItem16.Tag = null;
			this.menuItem16.Text = "-";
			// 
			// _aboutResxMainMenuItem
			// 
			this._aboutResxMainMenuItem.IconIndex = 14;
			this._aboutResxMainMenuItem.Index = 4;
			this._aboutResxMainMenuItem.OwnerDraw = true;
			this._aboutResxMainMenuItem.Tag = null;
			this._aboutResxMainMenuItem.Text = "About Developer.NET";
			// 
			// _regExpCheckerMainMenu
			// 
			this._regExpCheckerMainMenu.IconImageList = this._regexCheckerImageList;
			this._regExpCheckerMainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																									this._fileRegexMainMenuItem,
																									this._editRegexMainMenuItem,
																									this._toolsRegexMainMenuItem,
																									this._helpRegexMainMenuItem});
			this._regExpCheckerMainMenu.Tag = null;
			// 
			// _regexCheckerImageList
			// 
			this._regexCheckerImageList.ImageSize = new System.Drawing.Size(16, 16);
			this._regexCheckerImageList.TransparentColor = System.Drawing.Color.Silver;
			// 
			// _fileRegexMainMenuItem
			// 
			this._fileRegexMainMenuItem.IconIndex = -1;
			this._fileRegexMainMenuItem.Index = 0;
			this._fileRegexMainMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																								   this._newRegexMainMenuItem,
																								   this._openRegexMainMenuItem,
																								   this.menuItem20,
																								   this._saveRegexMainMenuItem,
																								   this.menuItem25,
																								   this._exitRegexMainMenuItem});
			this._fileRegexMainMenuItem.OwnerDraw = true;
			this._fileRegexMainMenuItem.Tag = null;
			this._fileRegexMainMenuItem.Text = "File";
			// 
			// _newRegexMainMenuItem
			// 
			this._newRegexMainMenuItem.IconIndex = -1;
			this._newRegexMainMenuItem.Index = 0;
			this._newRegexMainMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																								   this._newRegexRegexMainMenuItem,
																								   this._newFolderRegexMainMenuItem,
																								   this._newLibraryRegexMainMenuItem});
			this._newRegexMainMenuItem.OwnerDraw = true;
			this._newRegexMainMenuItem.Tag = null;
			this._newRegexMainMenuItem.Text = "New";
			// 
			// _newRegexRegexMainMenuItem
			// 
			this._newRegexRegexMainMenuItem.IconIndex = 0;
			this._newRegexRegexMainMenuItem.Index = 0;
			this._newRegexRegexMainMenuItem.OwnerDraw = true;
			this._newRegexRegexMainMenuItem.Tag = null;
			this._newRegexRegexMainMenuItem.Text = "Regular Expression";
			// 
			// _newFolderRegexMainMenuItem
			// 
			this._newFolderRegexMainMenuItem.IconIndex = 1;
			this._newFolderRegexMainMenuItem.Index = 1;
			this._newFolderRegexMainMenuItem.OwnerDraw = true;
			this._newFolderRegexMainMenuItem.Tag = null;
			this._newFolderRegexMainMenuItem.Text = "Folder";
			// 
			// _newLibraryRegexMainMenuItem
			// 
			this._newLibraryRegexMainMenuItem.IconIndex = 2;
			this._newLibraryRegexMainMenuItem.Index = 2;
			this._newLibraryRegexMainMenuItem.MergeOrder = 2;
			this._newLibraryRegexMainMenuItem.OwnerDraw = true;
			this._newLibraryRegexMainMenuItem.Tag = null;
			this._newLibraryRegexMainMenuItem.Text = "Library";
			// 
			// _openRegexMainMenuItem
			// 
			this._openRegexMainMenuItem.IconIndex = 3;
			this._openRegexMainMenuItem.Index = 1;
			this._openRegexMainMenuItem.OwnerDraw = true;
			this._openRegexMainMenuItem.Tag = null;
			this._openRegexMainMenuItem.Text = "Open...";
			// 
			// menuItem20
			// 
			this.menuItem20.IconIndex = -1;
			this.menuItem20.Index = 2;
			this.menuItem20.OwnerDraw = true;
			this.menuItem20.Tag = null;
			this.menuItem20.Text = "-";
			// 
			// _saveRegexMainMenuItem
			// 
			this._saveRegexMainMenuItem.IconIndex = 4;
			this._saveRegexMainMenuItem.Index = 3;
			this._saveRegexMainMenuItem.OwnerDraw = true;
			this._saveRegexMainMenuItem.Tag = null;
			this._saveRegexMainMenuItem.Text = "Save";
			// 
			// menuItem25
			// 
			this.menuItem25.IconIndex = -1;
			this.menuItem25.Index = 4;
			this.menuItem25.OwnerDraw = true;
			this.menuItem25.Tag = null;
			this.menuItem25.Text = "-";
			// 
			// _exitRegexMainMenuItem
			// 
			this._exitRegexMainMenuItem.IconIndex = 5;
			this._exitRegexMainMenuItem.Index = 5;
			this._exitRegexMainMenuItem.OwnerDraw = true;
			this._exitRegexMainMenuItem.Tag = null;
			this._exitRegexMainMenuItem.Text = "Exit";
			// 
			// _editRegexMainMenuItem
			// 
			this._editRegexMainMenuItem.IconIndex = -1;
			this._editRegexMainMenuItem.Index = 1;
			this._editRegexMainMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																								   this._deleteRegexMainMenuItem,
																								   this.menuItem2,
																								   this._findRegexMainMenuItem});
			this._editRegexMainMenuItem.OwnerDraw = true;
			this._editRegexMainMenuItem.Tag = null;
			this._editRegexMainMenuItem.Text = "Edit";
			// 
			// _deleteRegexMainMenuItem
			// 
			this._deleteRegexMainMenuItem.IconIndex = 6;
			this._deleteRegexMainMenuItem.Index = 0;
			this._deleteRegexMainMenuItem.OwnerDraw = true;
			this._deleteRegexMainMenuItem.Tag = null;
			this._deleteRegexMainMenuItem.Text = "Delete";
			// 
			// menuItem2
			// 
			this.menuItem2.IconIndex = -1;
			this.menuItem2.Index = 1;
			this.menuItem2.OwnerDraw = true;
			this.menuItem2.Tag = null;
			this.menuItem2.Text = "-";
			// 
			// _findRegexMainMenuItem
			// 
			this._findRegexMainMenuItem.IconIndex = 7;
			this._findRegexMainMenuItem.Index = 2;
			this._findRegexMainMenuItem.OwnerDraw = true;
			this._findRegexMainMenuItem.Tag = null;
			this._findRegexMainMenuItem.Text = "Find...";
			// 
			// _toolsRegexMainMenuItem
			// 
			this._toolsRegexMainMenuItem.IconIndex = -1;
			this._toolsRegexMainMenuItem.Index = 2;
			this._toolsRegexMainMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																									 this._guidGeneratorRegexMainMenuItem,
																									 this._rsaKeyGeneratorRegexMainMenuItem,
																									 this.menuItem14,
																									 this._optionsRegexMainMenuItem});
			this._toolsRegexMainMenuItem.OwnerDraw = true;
			this._toolsRegexMainMenuItem.Tag = null;
			this._toolsRegexMainMenuItem.Text = "Tools";
			// 
			// _optionsRegexMainMenuItem
			// 
			this._optionsRegexMainMenuItem.IconIndex = 9;
			this._optionsRegexMainMenuItem.Index = 3;
			this._optionsRegexMainMenuItem.OwnerDraw = true;
			this._optionsRegexMainMenuItem.Tag = null;
			this._optionsRegexMainMenuItem.Text = "Options...";
			// 
			// _helpRegexMainMenuItem
			// 
			this._helpRegexMainMenuItem.IconIndex = -1;
			this._helpRegexMainMenuItem.Index = 3;
			this._helpRegexMainMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																									this._contentsAndIndexRegexMainMenuItem,
																									this._onlineSupportRegexMainMenuItem,
																									this._sendFeedbackRegexMainMenuItem,
																									this.menuItem32,
																									this._aboutRegexMainMenuItem});
			this._helpRegexMainMenuItem.OwnerDraw = true;
			this._helpRegexMainMenuItem.Tag = null;
			this._helpRegexMainMenuItem.Text = "Help";
			// 
			// _contentsAndIndexRegexMainMenuItem
			// 
			this._contentsAndIndexRegexMainMenuItem.IconIndex = 10;
			this._contentsAndIndexRegexMainMenuItem.Index = 0;
			this._contentsAndIndexRegexMainMenuItem.OwnerDraw = true;
			this._contentsAndIndexRegexMainMenuItem.Tag = null;
			this._contentsAndIndexRegexMainMenuItem.Text = "Contents and Index";
			// 
			// _onlineSupportRegexMainMenuItem
			// 
			this._onlineSupportRegexMainMenuItem.IconIndex = 11;
			this._onlineSupportRegexMainMenuItem.Index = 1;
			this._onlineSupportRegexMainMenuItem.OwnerDraw = true;
			this._onlineSupportRegexMainMenuItem.Tag = null;
			this._onlineSupportRegexMainMenuItem.Text = "Online Support";
			// 
			// _sendFeedbackRegexMainMenuItem
			// 
			this._sendFeedbackRegexMainMenuItem.IconIndex = -1;
			this._sendFeedbackRegexMainMenuItem.Index = 2;
			this._sendFeedbackRegexMainMenuItem.OwnerDraw = true;
			this._sendFeedbackRegexMainMenuItem.Tag = null;
			this._sendFeedbackRegexMainMenuItem.Text = "Send Feedback";
			// 
			// menuItem32
			// 
			this.menuItem32.IconIndex = -1;
			this.menuItem32.Index = 3;
			this.menuItem32.OwnerDraw = true;
			this.menuItem32.Tag = null;
			this.menuItem32.Text = "-";
			// 
			// _aboutRegexMainMenuItem
			// 
			this._aboutRegexMainMenuItem.IconIndex = 12;
			this._aboutRegexMainMenuItem.Index = 4;
			this._aboutRegexMainMenuItem.OwnerDraw = true;
			this._aboutRegexMainMenuItem.Tag = null;
			this._aboutRegexMainMenuItem.Text = "About Developer.NET";
			// 
			// _thumbnailManagerMainMenu
			// 
			this._thumbnailManagerMainMenu.IconImageList = this._thumbnailImageList;
			this._thumbnailManagerMainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																									   this._fileThumbnailMainMenuItem,
																									   this._editThumbnailMainMenuItem,
																									   this._toolsThumbnailMainMenuItem,
																									   this._helpThumbnailMainMenuItem});
			this._thumbnailManagerMainMenu.Tag = null;
			// 
			// _thumbnailImageList
			// 
			this._thumbnailImageList.ImageSize = new System.Drawing.Size(16, 16);
			this._thumbnailImageList.TransparentColor = System.Drawing.Color.Silver;
			// 
			// _fileThumbnailMainMenuItem
			// 
			this._fileThumbnailMainMenuItem.IconIndex = -1;
			this._fileThumbnailMainMenuItem.Index = 0;
			this._fileThumbnailMainMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																									   this._openThumbnailMainMenuItem,
																									   this._quickOpenThumbnailMainMenuItem,
																									   this.menuItem7,
																									   this._saveThumbnailMainMenuItem,
																									   this.menuItem23,
																									   this._exitThumbnailMainMenuItem});
			this._fileThumbnailMainMenuItem.OwnerDraw = true;
			this._fileThumbnailMainMenuItem.Tag = null;
			this._fileThumbnailMainMenuItem.Text = "File";
			// 
			// _openThumbnailMainMenuItem
			// 
			this._openThumbnailMainMenuItem.IconIndex = 0;
			this._openThumbnailMainMenuItem.Index = 0;
			this._openThumbnailMainMenuItem.OwnerDraw = true;
			this._openThumbnailMainMenuItem.Tag = null;
			this._openThumbnailMainMenuItem.Text = "Open...";
			// 
			// _quickOpenThumbnailMainMenuItem
			// 
			this._quickOpenThumbnailMainMenuItem.IconIndex = -1;
			this._quickOpenThumbnailMainMenuItem.Index = 1;
			this._quickOpenThumbnailMainMenuItem.OwnerDraw = true;
			this._quickOpenThumbnailMainMenuItem.Tag = null;
			this._quickOpenThumbnailMainMenuItem.Text = "Quick Open...";
			// 
			// menuItem7
			// 
			this.menuItem7.IconIndex = -1;
			this.menuItem7.Index = 2;
			this.menuItem7.OwnerDraw = true;
			this.menuItem7.Tag = null;
			this.menuItem7.Text = "-";
			// 
			// _saveThumbnailMainMenuItem
			// 
			this._saveThumbnailMainMenuItem.IconIndex = 1;
			this._saveThumbnailMainMenuItem.Index = 3;
			this._saveThumbnailMainMenuItem.OwnerDraw = true;
			this._saveThumbnailMainMenuItem.Tag = null;
			this._saveThumbnailMainMenuItem.Text = "Save";
			// 
			// menuItem23
			// 
			this.menuItem23.IconIndex = -1;
			this.menuItem23.Index = 4;
			this.menuItem23.OwnerDraw = true;
			this.menuItem23.Tag = null;
			this.menuItem23.Text = "-";
			// 
			// _exitThumbnailMainMenuItem
			// 
			this._exitThumbnailMainMenuItem.IconIndex = 2;
			this._exitThumbnailMainMenuItem.Index = 5;
			this._exitThumbnailMainMenuItem.OwnerDraw = true;
			this._exitThumbnailMainMenuItem.Tag = null;
			this._exitThumbnailMainMenuItem.Text = "Exit";
			// 
			// _editThumbnailMainMenuItem
			// 
			this._editThumbnailMainMenuItem.IconIndex = -1;
			this._editThumbnailMainMenuItem.Index = 1;
			this._editThumbnailMainMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																										 this._deleteThumbnailMainMenuItem,
																										 this._quickDeleteThumbnailMainMenuItem});
			this._editThumbnailMainMenuItem.OwnerDraw = true;
			this._editThumbnailMainMenuItem.Tag = null;
			this._editThumbnailMainMenuItem.Text = "Edit";
			// 
			// _deleteThumbnailMainMenuItem
			// 
			this._deleteThumbnailMainMenuItem.IconIndex = 3;
			this._deleteThumbnailMainMenuItem.Index = 0;
			this._deleteThumbnailMainMenuItem.OwnerDraw = true;
			this._deleteThumbnailMainMenuItem.Tag = null;
			this._deleteThumbnailMainMenuItem.Text = "Delete";
			// 
			// _quickDeleteThumbnailMainMenuItem
			// 
			this._quickDeleteThumbnailMainMenuItem.IconIndex = -1;
			this._quickDeleteThumbnailMainMenuItem.Index = 1;
			this._quickDeleteThumbnailMainMenuItem.OwnerDraw = true;
			this._quickDeleteThumbnailMainMenuItem.Tag = null;
			this._quickDeleteThumbnailMainMenuItem.Text = "Quick Delete Thumbnails...";
			// 
			// _toolsThumbnailMainMenuItem
			// 
			this._toolsThumbnailMainMenuItem.IconIndex = -1;
			this._toolsThumbnailMainMenuItem.Index = 2;
			this._toolsThumbnailMainMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																										this._guidGeneratorThumbnailMainMenuItem,
																										this._rsaKeyGeneratorThumbnailMainMenuItem,
																										this.menuItem22,
																										this._optionsThumbnailMainMenuItem});
			this._toolsThumbnailMainMenuItem.OwnerDraw = true;
			this._toolsThumbnailMainMenuItem.Tag = null;
			this._toolsThumbnailMainMenuItem.Text = "Tools";
			// 
			// _optionsThumbnailMainMenuItem
			// 
			this._optionsThumbnailMainMenuItem.IconIndex = 5;
			this._optionsThumbnailMainMenuItem.Index = 3;
			this._optionsThumbnailMainMenuItem.OwnerDraw = true;
			this._optionsThumbnailMainMenuItem.Tag = null;
			this._optionsThumbnailMainMenuItem.Text = "Options...";
			// 
			// _helpThumbnailMainMenuItem
			// 
			this._helpThumbnailMainMenuItem.IconIndex = -1;
			this._helpThumbnailMainMenuItem.Index = 3;
			this._helpThumbnailMainMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																										this._contentsAndIndexThumbnailMainMenuItem,
																										this._onlineSupportThumbnailMainMenuItem,
																										this._sendFeedbackThumbnailMainMenuItem,
																										this.menuItem15,
																										this._aboutThumbnailMainMenuItem});
			this._helpThumbnailMainMenuItem.OwnerDraw = true;
			this._helpThumbnailMainMenuItem.Tag = null;
			this._helpThumbnailMainMenuItem.Text = "Help";
			// 
			// _contentsAndIndexThumbnailMainMenuItem
			// 
			this._contentsAndIndexThumbnailMainMenuItem.IconIndex = 6;
			this._contentsAndIndexThumbnailMainMenuItem.Index = 0;
			this._contentsAndIndexThumbnailMainMenuItem.OwnerDraw = true;
			this._contentsAndIndexThumbnailMainMenuItem.Tag = null;
			this._contentsAndIndexThumbnailMainMenuItem.Text = "Contents and Index";
			// 
			// _onlineSupportThumbnailMainMenuItem
			// 
			this._onlineSupportThumbnailMainMenuItem.IconIndex = 7;
			this._onlineSupportThumbnailMainMenuItem.Index = 1;
			this._onlineSupportThumbnailMainMenuItem.OwnerDraw = true;
			this._onlineSupportThumbnailMainMenuItem.Tag = null;
			this._onlineSupportThumbnailMainMenuItem.Text = "Online Support";
			// 
			// _sendFeedbackThumbnailMainMenuItem
			// 
			this._sendFeedbackThumbnailMainMenuItem.IconIndex = -1;
			this._sendFeedbackThumbnailMainMenuItem.Index = 2;
			this._sendFeedbackThumbnailMainMenuItem.OwnerDraw = true;
			this._sendFeedbackThumbnailMainMenuItem.Tag = null;
			this._sendFeedbackThumbnailMainMenuItem.Text = "Send Feedback";
			// 
			// menuItem15
			// 
			this.menuItem15.IconIndex = -1;
			this.menuItem15.Index = 3;
			this.menuItem15.OwnerDraw = true;
			this.menuItem15.Tag = null;
			this.menuItem15.Text = "-";
			// 
			// _aboutThumbnailMainMenuItem
			// 
			this._aboutThumbnailMainMenuItem.IconIndex = 8;
			this._aboutThumbnailMainMenuItem.Index = 4;
			this._aboutThumbnailMainMenuItem.OwnerDraw = true;
			this._aboutThumbnailMainMenuItem.Tag = null;
			this._aboutThumbnailMainMenuItem.Text = "About Calterix Developer.NET...";
			// 
			// _resourceManagerToolBar
			// 
			this._resourceManagerToolBar.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																										this._newResxToolBarButton,
																										this._addResxToolBarButton,
																										this._openResxToolBarButton,
																										this._saveResxToolBarButton,
																										this._propertyResxToolBarButton,
																										this._exitResxToolBarButton,
																										this.toolBarButton1,
																										this._deleteResxToolBarButton,
																										this._findResxToolBarButton,
																										this.toolBarButton5,
																										this._optionsResxToolBarButton});
			this._resourceManagerToolBar.ButtonSize = new System.Drawing.Size(16, 16);
			this._resourceManagerToolBar.Dock = System.Windows.Forms.DockStyle.None;
			this._resourceManagerToolBar.DropDownArrows = true;
			this._resourceManagerToolBar.ImageList = this._resourceManagerImageList;
			this._resourceManagerToolBar.Location = new System.Drawing.Point(0, 0);
			this._resourceManagerToolBar.Name = "_resourceManagerToolBar";
			this._resourceManagerToolBar.ShowToolTips = true;
			this._resourceManagerToolBar.Size = new System.Drawing.Size(1443, 28);
			this._resourceManagerToolBar.TabIndex = 0;
			// 
			// _newResxToolBarButton
			// 
			this._newResxToolBarButton.DropDownMenu = this._newResourceContextMenu;
			this._newResxToolBarButton.ImageIndex = 0;
			this._newResxToolBarButton.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
			// 
			// _newResourceContextMenu
			// 
			this._newResourceContextMenu.IconImageList = this._resourceManagerImageList;
			this._newResourceContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																									 this._newNeutralResourceToolBarCtxMenuItem,
																									 this._newLanguageSpecificResourceToolBarCtxMenuItem});
			this._newResourceContextMenu.Tag = null;
			// 
			// _newNeutralResourceToolBarCtxMenuItem
			// 
			this._newNeutralResourceToolBarCtxMenuItem.IconIndex = 0;
			this._newNeutralResourceToolBarCtxMenuItem.Index = 0;
			this._newNeutralResourceToolBarCtxMenuItem.OwnerDraw = true;
			this._newNeutralResourceToolBarCtxMenuItem.Tag = null;
			this._newNeutralResourceToolBarCtxMenuItem.Text = "New Neutral Resource";
			this._newNeutralResourceToolBarCtxMenuItem.Click += new System.EventHandler(this._newNeutralResourceToolBarCtxMenuItem_Click);
			// 
			// _newLanguageSpecificResourceToolBarCtxMenuItem
			// 
			this._newLanguageSpecificResourceToolBarCtxMenuItem.IconIndex = 1;
			this._newLanguageSpecificResourceToolBarCtxMenuItem.Index = 1;
			this._newLanguageSpecificResourceToolBarCtxMenuItem.OwnerDraw = true;
			this._newLanguageSpecificResourceToolBarCtxMenuItem.Tag = null;
			this._newLanguageSpecificResourceToolBarCtxMenuItem.Text = "New Language-Specific Resource...";
			this._newLanguageSpecificResourceToolBarCtxMenuItem.Click += new System.EventHandler(this._newLanguageSpecificResourceToolBarCtxMenuItem_Click);
			// 
			// _addResxToolBarButton
			// 
			this._addResxToolBarButton.DropDownMenu = this._addResourceItemContextMenu;
			this._addResxToolBarButton.ImageIndex = 2;
			this._addResxToolBarButton.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
			// 
			// _addResourceItemContextMenu
			// 
			this._addResourceItemContextMenu.IconImageList = this._resourceManagerImageList;
			this._addResourceItemContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																										this._addStringToolBarCtxMenuItem,
																										this._addImageToolBarCtxMenuItem});
			this._addResourceItemContextMenu.Tag = null;
			// 
			// _addStringToolBarCtxMenuItem
			// 
			this._addStringToolBarCtxMenuItem.IconIndex = 2;
			this._addStringToolBarCtxMenuItem.Index = 0;
			this._addStringToolBarCtxMenuItem.OwnerDraw = true;
			this._addStringToolBarCtxMenuItem.Tag = null;
			this._addStringToolBarCtxMenuItem.Text = "Add String";
			this._addStringToolBarCtxMenuItem.Click += new System.EventHandler(this._addStringToolBarCtxMenuItem_Click);
			// 
			// _addImageToolBarCtxMenuItem
			// 
			this._addImageToolBarCtxMenuItem.IconIndex = 3;
			this._addImageToolBarCtxMenuItem.Index = 1;
			this._addImageToolBarCtxMenuItem.OwnerDraw = true;
			this._addImageToolBarCtxMenuItem.Tag = null;
			this._addImageToolBarCtxMenuItem.Text = "Add Image...";
			this._addImageToolBarCtxMenuItem.Click += new System.EventHandler(this._addImageToolBarCtxMenuItem_Click);
			// 
			// _openResxToolBarButton
			// 
			this._openResxToolBarButton.ImageIndex = 4;
			// 
			// _saveResxToolBarButton
			// 
			this._saveResxToolBarButton.ImageIndex = 5;
			// 
			// _propertyResxToolBarButton
			// 
			this._propertyResxToolBarButton.ImageIndex = 6;
			// 
			// _exitResxToolBarButton
			// 
			this._exitResxToolBarButton.ImageIndex = 7;
			// 
			// toolBarButton1
			// 
			this.toolBarButton1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// _deleteResxToolBarButton
			// 
			this._deleteResxToolBarButton.ImageIndex = 8;
			// 
			// _findResxToolBarButton
			// 
			this._findResxToolBarButton.ImageIndex = 9;
			// 
			// toolBarButton5
			// 
			this.toolBarButton5.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// _optionsResxToolBarButton
			// 
			this._optionsResxToolBarButton.ImageIndex = 11;
			// 
			// _theStatusBar
			// 
			this._theStatusBar.Location = new System.Drawing.Point(0, 693);
			this._theStatusBar.Name = "_theStatusBar";
			this._theStatusBar.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
																							  this._activityStatusBarPanel,
																							  this._progressSatusBarPanel});
			this._theStatusBar.ShowPanels = true;
			this._theStatusBar.Size = new System.Drawing.Size(1028, 28);
			this._theStatusBar.TabIndex = 2;
			this._theStatusBar.Text = "statusBar1";
			// 
			// _activityStatusBarPanel
			// 
			this._activityStatusBarPanel.MinWidth = 0;
			// 
			// _progressSatusBarPanel
			// 
			this._progressSatusBarPanel.MinWidth = 0;
			// 
			// _applicationToolBar
			// 
			this._applicationToolBar.ButtonSize = new System.Drawing.Size(38, 38);
			this._applicationToolBar.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																									this._resourceManagerToolBarButton,
																									this._RegExpCheckerToolBarButton,
																									this._ThumbnailManagerToolBarButton});
			this._applicationToolBar.Dock = System.Windows.Forms.DockStyle.Left;
			this._applicationToolBar.DropDownArrows = true;
			this._applicationToolBar.Location = new System.Drawing.Point(0, 3);
			this._applicationToolBar.Name = "_applicationToolBar";
			this._applicationToolBar.ShowToolTips = true;
			this._applicationToolBar.Size = new System.Drawing.Size(38, 650);
			this._applicationToolBar.TabIndex = 3;
			// 
			// _resourceManagerToolBarButton
			// 
			this._resourceManagerToolBarButton.ImageIndex = 0;
			// 
			// _RegExpCheckerToolBarButton
			// 
			this._RegExpCheckerToolBarButton.ImageIndex = 1;
			// 
			// _ThumbnailManagerToolBarButton
			// 
			this._ThumbnailManagerToolBarButton.ImageIndex = 2;
			// 
			// _applicationIconImageList
			// 
			this._applicationIconImageList.ImageSize = new System.Drawing.Size(16, 16);
			this._applicationIconImageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// _applicationToolBarImageList
			// 
			this._applicationToolBarImageList.ImageSize = new System.Drawing.Size(32, 32);
			this._applicationToolBarImageList.TransparentColor = System.Drawing.Color.Silver;
			// 
			// _resourceDetailContextMenu
			// 
			this._resourceDetailContextMenu.IconImageList = this._resourceManagerImageList;
			this._resourceDetailContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																									   this._addStringDetailCtxMenuItem,
																									   this._addImageDetailCtxMenuItem,
																									   this.menuItem3,
																									   this._deleteItemDetailCtxMenuItem,
																									   this.menuItem18,
																									   this._saveImageAsDetailCtxMenuItem});
			this._resourceDetailContextMenu.Tag = null;
			// 
			// _addStringDetailCtxMenuItem
			// 
			this._addStringDetailCtxMenuItem.IconIndex = 2;
			this._addStringDetailCtxMenuItem.Index = 0;
			this._addStringDetailCtxMenuItem.OwnerDraw = true;
			this._addStringDetailCtxMenuItem.Tag = null;
			this._addStringDetailCtxMenuItem.Text = "Add String";
			// 
			// _addImageDetailCtxMenuItem
			// 
			this._addImageDetailCtxMenuItem.IconIndex = 3;
			this._addImageDetailCtxMenuItem.Index = 1;
			this._addImageDetailCtxMenuItem.OwnerDraw = true;
			this._addImageDetailCtxMenuItem.Tag = null;
			this._addImageDetailCtxMenuItem.Text = "Add Image";
			// 
			// menuItem3
			// 
			this.menuItem3.IconIndex = -1;
			this.menuItem3.Index = 2;
			this.menuItem3.OwnerDraw = true;
			this.menuItem3.Tag = null;
			this.menuItem3.Text = "-";
			// 
			// _deleteItemDetailCtxMenuItem
			// 
			this._deleteItemDetailCtxMenuItem.IconIndex = 8;
			this._deleteItemDetailCtxMenuItem.Index = 3;
			this._deleteItemDetailCtxMenuItem.OwnerDraw = true;
			this._deleteItemDetailCtxMenuItem.Tag = null;
			this._deleteItemDetailCtxMenuItem.Text = "Delete";
			// 
			// menuItem18
			// 
			this.menuItem18.IconIndex = -1;
			this.menuItem18.Index = 4;
			this.menuItem18.OwnerDraw = true;
			this.menuItem18.Tag = null;
			this.menuItem18.Text = "-";
			// 
			// _saveImageAsDetailCtxMenuItem
			// 
			this._saveImageAsDetailCtxMenuItem.IconIndex = -1;
			this._saveImageAsDetailCtxMenuItem.Index = 5;
			this._saveImageAsDetailCtxMenuItem.OwnerDraw = true;
			this._saveImageAsDetailCtxMenuItem.Tag = null;
			this._saveImageAsDetailCtxMenuItem.Text = "Save Image As...";
			// 
			// _resourceNavigatorImageList
			// 
			this._resourceNavigatorImageList.ImageSize = new System.Drawing.Size(16, 16);
			this._resourceNavigatorImageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// _applicationToolBarPanel
			// 
			this._applicationToolBarPanel.Controls.AddRange(new System.Windows.Forms.Control[] {
																								   this._applicationToolBar,
																								   this.panel1});
			this._applicationToolBarPanel.Dock = System.Windows.Forms.DockStyle.Left;
			this._applicationToolBarPanel.Location = new System.Drawing.Point(0, 40);
			this._applicationToolBarPanel.Name = "_applicationToolBarPanel";
			this._applicationToolBarPanel.Size = new System.Drawing.Size(38, 653);
			this._applicationToolBarPanel.TabIndex = 3;
			// 
			// panel1
			// 
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(38, 3);
			this.panel1.TabIndex = 0;
			// 
			// _resourceNavigatorContextMenu
			// 
			this._resourceNavigatorContextMenu.IconImageList = this._resourceManagerImageList;
			this._resourceNavigatorContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																										 this._newNeutralResourceResxCtxMenuItem,
																										 this._newLanguageSpecificResourceResxCtxMenuItem,
																										 this.menuItem6,
																										 this._openResourceResxCtxMenuItem,
																										 this.menuItem4,
																										 this._deleteResourcResxCtxMenuItem,
																										 this.menuItem10,
																										 this._propertyResourcResxCtxMenuItem});
			this._resourceNavigatorContextMenu.Tag = null;
			// 
			// _newNeutralResourceResxCtxMenuItem
			// 
			this._newNeutralResourceResxCtxMenuItem.IconIndex = 0;
			this._newNeutralResourceResxCtxMenuItem.Index = 0;
			this._newNeutralResourceResxCtxMenuItem.OwnerDraw = true;
			this._newNeutralResourceResxCtxMenuItem.Tag = null;
			this._newNeutralResourceResxCtxMenuItem.Text = "New Neutral Resource";
			// 
			// _newLanguageSpecificResourceResxCtxMenuItem
			// 
			this._newLanguageSpecificResourceResxCtxMenuItem.IconIndex = 1;
			this._newLanguageSpecificResourceResxCtxMenuItem.Index = 1;
			this._newLanguageSpecificResourceResxCtxMenuItem.OwnerDraw = true;
			this._newLanguageSpecificResourceResxCtxMenuItem.Tag = null;
			this._newLanguageSpecificResourceResxCtxMenuItem.Text = "New Language-Specific Resource";
			// 
			// menuItem6
			// 
			this.menuItem6.IconIndex = -1;
			this.menuItem6.Index = 2;
			this.menuItem6.OwnerDraw = true;
			this.menuItem6.Tag = null;
			this.menuItem6.Text = "-";
			// 
			// _openResourceResxCtxMenuItem
			// 
			this._openResourceResxCtxMenuItem.IconIndex = 4;
			this._openResourceResxCtxMenuItem.Index = 3;
			this._openResourceResxCtxMenuItem.OwnerDraw = true;
			this._openResourceResxCtxMenuItem.Tag = null;
			this._openResourceResxCtxMenuItem.Text = "Open Resource...";
			// 
			// menuItem4
			// 
			this.menuItem4.IconIndex = -1;
			this.menuItem4.Index = 4;
			this.menuItem4.OwnerDraw = true;
			this.menuItem4.Tag = null;
			this.menuItem4.Text = "-";
			// 
			// _deleteResourcResxCtxMenuItem
			// 
			this._deleteResourcResxCtxMenuItem.IconIndex = 7;
			this._deleteResourcResxCtxMenuItem.Index = 5;
			this._deleteResourcResxCtxMenuItem.OwnerDraw = true;
			this._deleteResourcResxCtxMenuItem.Tag = null;
			this._deleteResourcResxCtxMenuItem.Text = "Delete";
			// 
			// menuItem10
			// 
			this.menuItem10.IconIndex = -1;
			this.menuItem10.Index = 6;
			this.menuItem10.OwnerDraw = true;
			this.menuItem10.Tag = null;
			this.menuItem10.Text = "-";
			// 
			// _propertyResourcResxCtxMenuItem
			// 
			this._propertyResourcResxCtxMenuItem.IconIndex = 6;
			this._propertyResourcResxCtxMenuItem.Index = 7;
			this._propertyResourcResxCtxMenuItem.OwnerDraw = true;
			this._propertyResourcResxCtxMenuItem.Tag = null;
			this._propertyResourcResxCtxMenuItem.Text = "Properties...";
			// 
			// _thumbnailManagerPanel
			// 
			this._thumbnailManagerPanel.Controls.AddRange(new System.Windows.Forms.Control[] {
																								 this._thumbnailDetailsPanel,
																								 this.splitter1,
																								 this._thumbnailNavigatorTreeView});
			this._thumbnailManagerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this._thumbnailManagerPanel.Location = new System.Drawing.Point(38, 40);
			this._thumbnailManagerPanel.Name = "_thumbnailManagerPanel";
			this._thumbnailManagerPanel.Size = new System.Drawing.Size(990, 653);
			this._thumbnailManagerPanel.TabIndex = 5;
			this._thumbnailManagerPanel.Visible = false;
			// 
			// _thumbnailDetailsPanel
			// 
			this._thumbnailDetailsPanel.AutoScroll = true;
			this._thumbnailDetailsPanel.Controls.AddRange(new System.Windows.Forms.Control[] {
																								 this._thumbnailPictureBox});
			this._thumbnailDetailsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this._thumbnailDetailsPanel.Location = new System.Drawing.Point(245, 0);
			this._thumbnailDetailsPanel.Name = "_thumbnailDetailsPanel";
			this._thumbnailDetailsPanel.Size = new System.Drawing.Size(745, 653);
			this._thumbnailDetailsPanel.TabIndex = 2;
			// 
			// _thumbnailPictureBox
			// 
			this._thumbnailPictureBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this._thumbnailPictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this._thumbnailPictureBox.Location = new System.Drawing.Point(0, 0);
			this._thumbnailPictureBox.Name = "_thumbnailPictureBox";
			this._thumbnailPictureBox.Size = new System.Drawing.Size(745, 653);
			this._thumbnailPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this._thumbnailPictureBox.TabIndex = 0;
			this._thumbnailPictureBox.TabStop = false;
			// 
			// splitter1
			// 
			this.splitter1.Location = new System.Drawing.Point(240, 0);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(5, 653);
			this.splitter1.TabIndex = 1;
			this.splitter1.TabStop = false;
			// 
			// _thumbnailNavigatorTreeView
			// 
			this._thumbnailNavigatorTreeView.Dock = System.Windows.Forms.DockStyle.Left;
			this._thumbnailNavigatorTreeView.HideSelection = false;
			this._thumbnailNavigatorTreeView.HotTracking = true;
			this._thumbnailNavigatorTreeView.ImageList = this._thumbnailNavigatorImageList;
			this._thumbnailNavigatorTreeView.Location = new System.Drawing.Point(0, 0);
			this._thumbnailNavigatorTreeView.Name = "_thumbnailNavigatorTreeView";
			this._thumbnailNavigatorTreeView.Size = new System.Drawing.Size(240, 653);
			this._thumbnailNavigatorTreeView.TabIndex = 0;
			this._thumbnailNavigatorTreeView.Resize += new System.EventHandler(this._thumbnailNavigatorTreeView_Resize);
			this._thumbnailNavigatorTreeView.MouseUp += new System.Windows.Forms.MouseEventHandler(this._thumbnailNavigatorTreeView_MouseUp);
			this._thumbnailNavigatorTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this._thumbnailNavigatorTreeView_AfterSelect);
			// 
			// _thumbnailNavigatorImageList
			// 
			this._thumbnailNavigatorImageList.ImageSize = new System.Drawing.Size(16, 16);
			this._thumbnailNavigatorImageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// _thumbnailNavigatorContextMenu
			// 
			this._thumbnailNavigatorContextMenu.IconImageList = this._thumbnailImageList;
			this._thumbnailNavigatorContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																											this._openThumbNavCtxMenuItem,
																											this._quickOpenImageFolderThumbNavCtxMenuItem,
																											this.menuItem21,
																											this._ceateThumbNavCtxMenuItemnailMenuItem,
																											this.menuItem17,
																											this._deleteThumbNavCtxMenuItem,
																											this._quickDeleteThumbNavCtxMenuItem});
			this._thumbnailNavigatorContextMenu.Tag = null;
			// 
			// _openThumbNavCtxMenuItem
			// 
			this._openThumbNavCtxMenuItem.IconIndex = 0;
			this._openThumbNavCtxMenuItem.Index = 0;
			this._openThumbNavCtxMenuItem.OwnerDraw = true;
			this._openThumbNavCtxMenuItem.Tag = null;
			this._openThumbNavCtxMenuItem.Text = "Open...";
			// 
			// _quickOpenImageFolderThumbNavCtxMenuItem
			// 
			this._quickOpenImageFolderThumbNavCtxMenuItem.IconIndex = -1;
			this._quickOpenImageFolderThumbNavCtxMenuItem.Index = 1;
			this._quickOpenImageFolderThumbNavCtxMenuItem.OwnerDraw = true;
			this._quickOpenImageFolderThumbNavCtxMenuItem.Tag = null;
			this._quickOpenImageFolderThumbNavCtxMenuItem.Text = "Quick Open...";
			// 
			// menuItem21
			// 
			this.menuItem21.IconIndex = -1;
			this.menuItem21.Index = 2;
			this.menuItem21.OwnerDraw = true;
			this.menuItem21.Tag = null;
			this.menuItem21.Text = "-";
			// 
			// _ceateThumbNavCtxMenuItemnailMenuItem
			// 
			this._ceateThumbNavCtxMenuItemnailMenuItem.IconIndex = -1;
			this._ceateThumbNavCtxMenuItemnailMenuItem.Index = 3;
			this._ceateThumbNavCtxMenuItemnailMenuItem.OwnerDraw = true;
			this._ceateThumbNavCtxMenuItemnailMenuItem.Tag = null;
			this._ceateThumbNavCtxMenuItemnailMenuItem.Text = "Create Thumbnail...";
			// 
			// menuItem17
			// 
			this.menuItem17.IconIndex = -1;
			this.menuItem17.Index = 4;
			this.menuItem17.OwnerDraw = true;
			this.menuItem17.Tag = null;
			this.menuItem17.Text = "-";
			// 
			// _deleteThumbNavCtxMenuItem
			// 
			this._deleteThumbNavCtxMenuItem.IconIndex = 3;
			this._deleteThumbNavCtxMenuItem.Index = 5;
			this._deleteThumbNavCtxMenuItem.OwnerDraw = true;
			this._deleteThumbNavCtxMenuItem.Tag = null;
			this._deleteThumbNavCtxMenuItem.Text = "Delete";
			// 
			// _quickDeleteThumbNavCtxMenuItem
			// 
			this._quickDeleteThumbNavCtxMenuItem.IconIndex = -1;
			this._quickDeleteThumbNavCtxMenuItem.Index = 6;
			this._quickDeleteThumbNavCtxMenuItem.OwnerDraw = true;
			this._quickDeleteThumbNavCtxMenuItem.Tag = null;
			this._quickDeleteThumbNavCtxMenuItem.Text = "Quick Delete Thumbnails...";
			// 
			// _regExpManagerPanel
			// 
			this._regExpManagerPanel.Controls.AddRange(new System.Windows.Forms.Control[] {
																							   this.panel2,
																							   this._regexSplitter1,
																							   this._regexNavigatorTreeView});
			this._regExpManagerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this._regExpManagerPanel.Location = new System.Drawing.Point(38, 40);
			this._regExpManagerPanel.Name = "_regExpManagerPanel";
			this._regExpManagerPanel.Size = new System.Drawing.Size(990, 653);
			this._regExpManagerPanel.TabIndex = 6;
			this._regExpManagerPanel.Visible = false;
			// 
			// panel2
			// 
			this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel2.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this._regexDetailPanel});
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Location = new System.Drawing.Point(245, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(745, 653);
			this.panel2.TabIndex = 3;
			// 
			// _regexDetailPanel
			// 
			this._regexDetailPanel.Controls.AddRange(new System.Windows.Forms.Control[] {
																							this._validateRegexDefinitionButton,
																							this.tabControl1,
																							this._regexDescriptionTextBox,
																							this._descriptionLabel,
																							this._regexDefinitionTextBox,
																							this._definiationLabel});
			this._regexDetailPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this._regexDetailPanel.Location = new System.Drawing.Point(0, 0);
			this._regexDetailPanel.Name = "_regexDetailPanel";
			this._regexDetailPanel.Size = new System.Drawing.Size(741, 649);
			this._regexDetailPanel.TabIndex = 2;
			this._regexDetailPanel.Visible = false;
			// 
			// _validateRegexDefinitionButton
			// 
			this._validateRegexDefinitionButton.Location = new System.Drawing.Point(5, 40);
			this._validateRegexDefinitionButton.Name = "_validateRegexDefinitionButton";
			this._validateRegexDefinitionButton.Size = new System.Drawing.Size(107, 28);
			this._validateRegexDefinitionButton.TabIndex = 5;
			this._validateRegexDefinitionButton.Text = "Validate";
			this._validateRegexDefinitionButton.Click += new System.EventHandler(this._validateRegexDefinitionButton_Click);
			// 
			// tabControl1
			// 
			this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.tabControl1.Controls.AddRange(new System.Windows.Forms.Control[] {
																					  this._trueOrFalseTestTabPage,
																					  this._searchTestTabPage});
			this.tabControl1.Location = new System.Drawing.Point(5, 168);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(730, 472);
			this.tabControl1.TabIndex = 4;
			// 
			// _trueOrFalseTestTabPage
			// 
			this._trueOrFalseTestTabPage.Controls.AddRange(new System.Windows.Forms.Control[] {
																								  this._validationResultLabel,
																								  this._validationResult1TextBox,
																								  this._clearExpessionButton,
																								  this._regexTrueOrFalseTestButton,
																								  this._toBeValdatedExpressionTextBox,
																								  this._toBeValdatedExpressionLabel});
			this._trueOrFalseTestTabPage.Location = new System.Drawing.Point(4, 22);
			this._trueOrFalseTestTabPage.Name = "_trueOrFalseTestTabPage";
			this._trueOrFalseTestTabPage.Size = new System.Drawing.Size(722, 446);
			this._trueOrFalseTestTabPage.TabIndex = 0;
			this._trueOrFalseTestTabPage.Text = "True-or-False Test";
			// 
			// _validationResultLabel
			// 
			this._validationResultLabel.Location = new System.Drawing.Point(5, 271);
			this._validationResultLabel.Name = "_validationResultLabel";
			this._validationResultLabel.Size = new System.Drawing.Size(168, 25);
			this._validationResultLabel.TabIndex = 5;
			this._validationResultLabel.Text = "Validation Result:";
			// 
			// _validationResult1TextBox
			// 
			this._validationResult1TextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this._validationResult1TextBox.Location = new System.Drawing.Point(5, 296);
			this._validationResult1TextBox.Name = "_validationResult1TextBox";
			this._validationResult1TextBox.ReadOnly = true;
			this._validationResult1TextBox.Size = new System.Drawing.Size(703, 20);
			this._validationResult1TextBox.TabIndex = 4;
			this._validationResult1TextBox.Text = "";
			// 
			// _clearExpessionButton
			// 
			this._clearExpessionButton.Enabled = false;
			this._clearExpessionButton.Location = new System.Drawing.Point(144, 224);
			this._clearExpessionButton.Name = "_clearExpessionButton";
			this._clearExpessionButton.Size = new System.Drawing.Size(126, 28);
			this._clearExpessionButton.TabIndex = 3;
			this._clearExpessionButton.Text = "Clear";
			this._clearExpessionButton.Click += new System.EventHandler(this._clearExpessionButton_Click);
			// 
			// _regexTrueOrFalseTestButton
			// 
			this._regexTrueOrFalseTestButton.Enabled = false;
			this._regexTrueOrFalseTestButton.Location = new System.Drawing.Point(8, 224);
			this._regexTrueOrFalseTestButton.Name = "_regexTrueOrFalseTestButton";
			this._regexTrueOrFalseTestButton.Size = new System.Drawing.Size(126, 28);
			this._regexTrueOrFalseTestButton.TabIndex = 2;
			this._regexTrueOrFalseTestButton.Text = "Test";
			this._regexTrueOrFalseTestButton.Click += new System.EventHandler(this._regexTrueOrFalseTestButton_Click);
			// 
			// _toBeValdatedExpressionTextBox
			// 
			this._toBeValdatedExpressionTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this._toBeValdatedExpressionTextBox.Location = new System.Drawing.Point(5, 32);
			this._toBeValdatedExpressionTextBox.Multiline = true;
			this._toBeValdatedExpressionTextBox.Name = "_toBeValdatedExpressionTextBox";
			this._toBeValdatedExpressionTextBox.Size = new System.Drawing.Size(706, 184);
			this._toBeValdatedExpressionTextBox.TabIndex = 1;
			this._toBeValdatedExpressionTextBox.Text = "";
			this._toBeValdatedExpressionTextBox.TextChanged += new System.EventHandler(this._toBeValdatedExpressionTextBox_TextChanged);
			// 
			// _toBeValdatedExpressionLabel
			// 
			this._toBeValdatedExpressionLabel.Location = new System.Drawing.Point(5, 9);
			this._toBeValdatedExpressionLabel.Name = "_toBeValdatedExpressionLabel";
			this._toBeValdatedExpressionLabel.Size = new System.Drawing.Size(699, 23);
			this._toBeValdatedExpressionLabel.TabIndex = 0;
			this._toBeValdatedExpressionLabel.Text = "What word or phrase do you want to do the true-or-false test by this regular expre" +
				"ssion?";
			// 
			// _searchTestTabPage
			// 
			this._searchTestTabPage.Controls.AddRange(new System.Windows.Forms.Control[] {
																							 this._searchResultLabel,
																							 this._matchResultRichTextBox,
																							 this._regexSearchQuestionLabel,
																							 this._TargetRichTextBox,
																							 this._clearExpessionButton2,
																							 this._searchButton});
			this._searchTestTabPage.Location = new System.Drawing.Point(4, 22);
			this._searchTestTabPage.Name = "_searchTestTabPage";
			this._searchTestTabPage.Size = new System.Drawing.Size(722, 446);
			this._searchTestTabPage.TabIndex = 1;
			this._searchTestTabPage.Text = "Search Test";
			// 
			// _searchResultLabel
			// 
			this._searchResultLabel.Location = new System.Drawing.Point(5, 272);
			this._searchResultLabel.Name = "_searchResultLabel";
			this._searchResultLabel.Size = new System.Drawing.Size(168, 20);
			this._searchResultLabel.TabIndex = 11;
			this._searchResultLabel.Text = "Serach results:";
			// 
			// _matchResultRichTextBox
			// 
			this._matchResultRichTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this._matchResultRichTextBox.BackColor = System.Drawing.SystemColors.ControlLight;
			this._matchResultRichTextBox.Location = new System.Drawing.Point(5, 296);
			this._matchResultRichTextBox.Name = "_matchResultRichTextBox";
			this._matchResultRichTextBox.ReadOnly = true;
			this._matchResultRichTextBox.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
			this._matchResultRichTextBox.Size = new System.Drawing.Size(706, 146);
			this._matchResultRichTextBox.TabIndex = 10;
			this._matchResultRichTextBox.Text = "";
			// 
			// _regexSearchQuestionLabel
			// 
			this._regexSearchQuestionLabel.Location = new System.Drawing.Point(5, 9);
			this._regexSearchQuestionLabel.Name = "_regexSearchQuestionLabel";
			this._regexSearchQuestionLabel.Size = new System.Drawing.Size(699, 23);
			this._regexSearchQuestionLabel.TabIndex = 9;
			this._regexSearchQuestionLabel.Text = "Where do you want to find the word or phrase that matches this regular expression" +
				"?";
			// 
			// _TargetRichTextBox
			// 
			this._TargetRichTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this._TargetRichTextBox.Location = new System.Drawing.Point(5, 32);
			this._TargetRichTextBox.Name = "_TargetRichTextBox";
			this._TargetRichTextBox.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
			this._TargetRichTextBox.Size = new System.Drawing.Size(706, 184);
			this._TargetRichTextBox.TabIndex = 8;
			this._TargetRichTextBox.Text = "";
			this._TargetRichTextBox.TextChanged += new System.EventHandler(this._TargetRichTextBox_TextChanged);
			// 
			// _clearExpessionButton2
			// 
			this._clearExpessionButton2.Enabled = false;
			this._clearExpessionButton2.Location = new System.Drawing.Point(145, 224);
			this._clearExpessionButton2.Name = "_clearExpessionButton2";
			this._clearExpessionButton2.Size = new System.Drawing.Size(126, 28);
			this._clearExpessionButton2.TabIndex = 7;
			this._clearExpessionButton2.Text = "Clear";
			this._clearExpessionButton2.Click += new System.EventHandler(this._clearExpessionButton2_Click);
			// 
			// _searchButton
			// 
			this._searchButton.Enabled = false;
			this._searchButton.Location = new System.Drawing.Point(8, 224);
			this._searchButton.Name = "_searchButton";
			this._searchButton.Size = new System.Drawing.Size(126, 28);
			this._searchButton.TabIndex = 6;
			this._searchButton.Text = "Search";
			this._searchButton.Click += new System.EventHandler(this._searchButton_Click);
			// 
			// _regexDescriptionTextBox
			// 
			this._regexDescriptionTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this._regexDescriptionTextBox.BackColor = System.Drawing.SystemColors.Info;
			this._regexDescriptionTextBox.Location = new System.Drawing.Point(120, 88);
			this._regexDescriptionTextBox.Multiline = true;
			this._regexDescriptionTextBox.Name = "_regexDescriptionTextBox";
			this._regexDescriptionTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this._regexDescriptionTextBox.Size = new System.Drawing.Size(615, 63);
			this._regexDescriptionTextBox.TabIndex = 3;
			this._regexDescriptionTextBox.Text = "";
			this._regexDescriptionTextBox.TextChanged += new System.EventHandler(this._regexDescriptionTextBox_TextChanged);
			// 
			// _descriptionLabel
			// 
			this._descriptionLabel.Location = new System.Drawing.Point(5, 88);
			this._descriptionLabel.Name = "_descriptionLabel";
			this._descriptionLabel.Size = new System.Drawing.Size(107, 17);
			this._descriptionLabel.TabIndex = 2;
			this._descriptionLabel.Text = "Description:";
			// 
			// _regexDefinitionTextBox
			// 
			this._regexDefinitionTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this._regexDefinitionTextBox.BackColor = System.Drawing.SystemColors.Info;
			this._regexDefinitionTextBox.Location = new System.Drawing.Point(120, 9);
			this._regexDefinitionTextBox.Multiline = true;
			this._regexDefinitionTextBox.Name = "_regexDefinitionTextBox";
			this._regexDefinitionTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this._regexDefinitionTextBox.Size = new System.Drawing.Size(615, 63);
			this._regexDefinitionTextBox.TabIndex = 1;
			this._regexDefinitionTextBox.Text = "";
			this._regexDefinitionTextBox.TextChanged += new System.EventHandler(this._regexDefinitionTextBox_TextChanged);
			// 
			// _definiationLabel
			// 
			this._definiationLabel.Location = new System.Drawing.Point(5, 9);
			this._definiationLabel.Name = "_definiationLabel";
			this._definiationLabel.Size = new System.Drawing.Size(107, 17);
			this._definiationLabel.TabIndex = 0;
			this._definiationLabel.Text = "Definition:";
			// 
			// _regexSplitter1
			// 
			this._regexSplitter1.Location = new System.Drawing.Point(240, 0);
			this._regexSplitter1.Name = "_regexSplitter1";
			this._regexSplitter1.Size = new System.Drawing.Size(5, 653);
			this._regexSplitter1.TabIndex = 1;
			this._regexSplitter1.TabStop = false;
			// 
			// _regexNavigatorTreeView
			// 
			this._regexNavigatorTreeView.Dock = System.Windows.Forms.DockStyle.Left;
			this._regexNavigatorTreeView.HideSelection = false;
			this._regexNavigatorTreeView.HotTracking = true;
			this._regexNavigatorTreeView.ImageList = this._regexNavigatorImageList;
			this._regexNavigatorTreeView.LabelEdit = true;
			this._regexNavigatorTreeView.Location = new System.Drawing.Point(0, 0);
			this._regexNavigatorTreeView.Name = "_regexNavigatorTreeView";
			this._regexNavigatorTreeView.Size = new System.Drawing.Size(240, 653);
			this._regexNavigatorTreeView.TabIndex = 0;
			this._regexNavigatorTreeView.Resize += new System.EventHandler(this._regexNavigatorTreeView_Resize);
			this._regexNavigatorTreeView.AfterCollapse += new System.Windows.Forms.TreeViewEventHandler(this._regexNavigatorTreeView_AfterCollapse);
			this._regexNavigatorTreeView.MouseUp += new System.Windows.Forms.MouseEventHandler(this._regexNavigatorTreeView_MouseUp);
			this._regexNavigatorTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this._regexNavigatorTreeView_AfterSelect);
			this._regexNavigatorTreeView.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this._regexNavigatorTreeView_BeforeSelect);
			this._regexNavigatorTreeView.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this._regexNavigatorTreeView_AfterLabelEdit);
			this._regexNavigatorTreeView.BeforeCollapse += new System.Windows.Forms.TreeViewCancelEventHandler(this._regexNavigatorTreeView_BeforeCollapse);
			// 
			// _regexNavigatorImageList
			// 
			this._regexNavigatorImageList.ImageSize = new System.Drawing.Size(16, 16);
			this._regexNavigatorImageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// _saveFileDialog
			// 
			this._saveFileDialog.FileName = "doc1";
			// 
			// _applicationTopToolBarPanel
			// 
			this._applicationTopToolBarPanel.Controls.AddRange(new System.Windows.Forms.Control[] {
																									   this._regexToolBar,
																									   this._thumbnailToolBar,
																									   this._resourceManagerToolBar});
			this._applicationTopToolBarPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this._applicationTopToolBarPanel.Location = new System.Drawing.Point(0, 0);
			this._applicationTopToolBarPanel.Name = "_applicationTopToolBarPanel";
			this._applicationTopToolBarPanel.Size = new System.Drawing.Size(1028, 40);
			this._applicationTopToolBarPanel.TabIndex = 3;
			// 
			// _regexToolBar
			// 
			this._regexToolBar.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																							  this._newRegexToolBarButton,
																							  this._openRegexToolBarButton,
																							  this._saveRegexToolBarButton,
																							  this._exitRegexToolBarButton,
																							  this.toolBarButton2,
																							  this._deleteRegexToolBarButton,
																							  this._findRegexToolBarButton,
																							  this.toolBarButton4,
																							  this._optionsRegexToolBarButton});
			this._regexToolBar.ButtonSize = new System.Drawing.Size(16, 16);
			this._regexToolBar.Dock = System.Windows.Forms.DockStyle.None;
			this._regexToolBar.DropDownArrows = true;
			this._regexToolBar.ImageList = this._regexCheckerImageList;
			this._regexToolBar.Location = new System.Drawing.Point(0, 0);
			this._regexToolBar.Name = "_regexToolBar";
			this._regexToolBar.ShowToolTips = true;
			this._regexToolBar.Size = new System.Drawing.Size(1218, 28);
			this._regexToolBar.TabIndex = 2;
			this._regexToolBar.Visible = false;
			// 
			// _newRegexToolBarButton
			// 
			this._newRegexToolBarButton.DropDownMenu = this._newRegexToolBarContextMenu;
			this._newRegexToolBarButton.ImageIndex = 0;
			this._newRegexToolBarButton.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
			// 
			// _newRegexToolBarContextMenu
			// 
			this._newRegexToolBarContextMenu.IconImageList = this._regexCheckerImageList;
			this._newRegexToolBarContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																										this._newRegexRegexToolBarCtxMenuItem,
																										this._newFolderRegexToolBarCtxMenuItem,
																										this._newLibraryRegexToolBarCtxMenuItem});
			this._newRegexToolBarContextMenu.Tag = null;
			// 
			// _newRegexRegexToolBarCtxMenuItem
			// 
			this._newRegexRegexToolBarCtxMenuItem.IconIndex = 0;
			this._newRegexRegexToolBarCtxMenuItem.Index = 0;
			this._newRegexRegexToolBarCtxMenuItem.OwnerDraw = true;
			this._newRegexRegexToolBarCtxMenuItem.Tag = null;
			this._newRegexRegexToolBarCtxMenuItem.Text = "New Regular Expression";
			this._newRegexRegexToolBarCtxMenuItem.Click += new System.EventHandler(this._newRegexRegexToolBarCtxMenuItem_Click);
			// 
			// _newFolderRegexToolBarCtxMenuItem
			// 
			this._newFolderRegexToolBarCtxMenuItem.IconIndex = 1;
			this._newFolderRegexToolBarCtxMenuItem.Index = 1;
			this._newFolderRegexToolBarCtxMenuItem.OwnerDraw = true;
			this._newFolderRegexToolBarCtxMenuItem.Tag = null;
			this._newFolderRegexToolBarCtxMenuItem.Text = "New Folder";
			this._newFolderRegexToolBarCtxMenuItem.Click += new System.EventHandler(this._newFolderRegexToolBarCtxMenuItem_Click);
			// 
			// _newLibraryRegexToolBarCtxMenuItem
			// 
			this._newLibraryRegexToolBarCtxMenuItem.IconIndex = 2;
			this._newLibraryRegexToolBarCtxMenuItem.Index = 2;
			this._newLibraryRegexToolBarCtxMenuItem.OwnerDraw = true;
			this._newLibraryRegexToolBarCtxMenuItem.Tag = null;
			this._newLibraryRegexToolBarCtxMenuItem.Text = "New RegexLibrary";
			this._newLibraryRegexToolBarCtxMenuItem.Click += new System.EventHandler(this._newLibraryRegexToolBarCtxMenuItem_Click);
			// 
			// _openRegexToolBarButton
			// 
			this._openRegexToolBarButton.ImageIndex = 3;
			// 
			// _saveRegexToolBarButton
			// 
			this._saveRegexToolBarButton.ImageIndex = 4;
			// 
			// _exitRegexToolBarButton
			// 
			this._exitRegexToolBarButton.ImageIndex = 5;
			// 
			// toolBarButton2
			// 
			this.toolBarButton2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// _deleteRegexToolBarButton
			// 
			this._deleteRegexToolBarButton.ImageIndex = 6;
			// 
			// _findRegexToolBarButton
			// 
			this._findRegexToolBarButton.ImageIndex = 7;
			// 
			// toolBarButton4
			// 
			this.toolBarButton4.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// _optionsRegexToolBarButton
			// 
			this._optionsRegexToolBarButton.ImageIndex = 9;
			// 
			// _thumbnailToolBar
			// 
			this._thumbnailToolBar.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																								 this._openThumbnailToolBarButton,
																								 this._saveThumbnailToolBarButton,
																								 this._exitThumbToolBarButton,
																								 this.toolBarButton3,
																								 this._deleteThumbnailToolBarButton,
																								 this.toolBarButton6,
																								 this._optionsThumbnailToolBarButton});
			this._thumbnailToolBar.ButtonSize = new System.Drawing.Size(16, 16);
			this._thumbnailToolBar.Dock = System.Windows.Forms.DockStyle.None;
			this._thumbnailToolBar.DropDownArrows = true;
			this._thumbnailToolBar.ImageList = this._thumbnailImageList;
			this._thumbnailToolBar.Location = new System.Drawing.Point(0, 0);
			this._thumbnailToolBar.Name = "_thumbnailToolBar";
			this._thumbnailToolBar.ShowToolTips = true;
			this._thumbnailToolBar.Size = new System.Drawing.Size(1443, 28);
			this._thumbnailToolBar.TabIndex = 1;
			this._thumbnailToolBar.Visible = false;
			// 
			// _openThumbnailToolBarButton
			// 
			this._openThumbnailToolBarButton.ImageIndex = 0;
			// 
			// _saveThumbnailToolBarButton
			// 
			this._saveThumbnailToolBarButton.ImageIndex = 1;
			// 
			// _exitThumbToolBarButton
			// 
			this._exitThumbToolBarButton.ImageIndex = 2;
			// 
			// toolBarButton3
			// 
			this.toolBarButton3.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// _deleteThumbnailToolBarButton
			// 
			this._deleteThumbnailToolBarButton.ImageIndex = 3;
			// 
			// toolBarButton6
			// 
			this.toolBarButton6.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// _optionsThumbnailToolBarButton
			// 
			this._optionsThumbnailToolBarButton.ImageIndex = 5;
			// 
			// _resourceManagerPanel
			// 
			this._resourceManagerPanel.Controls.AddRange(new System.Windows.Forms.Control[] {
																								this._resourceDetailPanel,
																								this.splitter3,
																								this._resourceNavigatorTreeView});
			this._resourceManagerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this._resourceManagerPanel.Location = new System.Drawing.Point(38, 40);
			this._resourceManagerPanel.Name = "_resourceManagerPanel";
			this._resourceManagerPanel.Size = new System.Drawing.Size(990, 653);
			this._resourceManagerPanel.TabIndex = 3;
			this._resourceManagerPanel.Visible = false;
			// 
			// _resourceDetailPanel
			// 
			this._resourceDetailPanel.Controls.AddRange(new System.Windows.Forms.Control[] {
																							   this._resourceDetailListView,
																							   this.splitter4,
																							   this.panel4});
			this._resourceDetailPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this._resourceDetailPanel.Location = new System.Drawing.Point(245, 0);
			this._resourceDetailPanel.Name = "_resourceDetailPanel";
			this._resourceDetailPanel.Size = new System.Drawing.Size(745, 653);
			this._resourceDetailPanel.TabIndex = 2;
			// 
			// _resourceDetailListView
			// 
			this._resourceDetailListView.ContextMenu = this._resourceDetailContextMenu;
			this._resourceDetailListView.Dock = System.Windows.Forms.DockStyle.Fill;
			this._resourceDetailListView.FullRowSelect = true;
			this._resourceDetailListView.HideSelection = false;
			this._resourceDetailListView.LabelEdit = true;
			this._resourceDetailListView.Location = new System.Drawing.Point(0, 0);
			this._resourceDetailListView.Name = "_resourceDetailListView";
			this._resourceDetailListView.Size = new System.Drawing.Size(745, 476);
			this._resourceDetailListView.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this._resourceDetailListView.TabIndex = 2;
			this._resourceDetailListView.View = System.Windows.Forms.View.Details;
			this._resourceDetailListView.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this._resourceDetailListView_AfterLabelEdit);
			this._resourceDetailListView.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this._resourceDetailListView_ColumnClick);
			this._resourceDetailListView.BeforeLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this._resourceDetailListView_BeforeLabelEdit);
			this._resourceDetailListView.SelectedIndexChanged += new System.EventHandler(this._resourceDetailListView_SelectedIndexChanged);
			// 
			// splitter4
			// 
			this.splitter4.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.splitter4.Location = new System.Drawing.Point(0, 476);
			this.splitter4.Name = "splitter4";
			this.splitter4.Size = new System.Drawing.Size(745, 6);
			this.splitter4.TabIndex = 1;
			this.splitter4.TabStop = false;
			// 
			// panel4
			// 
			this.panel4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel4.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this._imageResourcePictureBox,
																				 this._stringResourceTextBox});
			this.panel4.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel4.Location = new System.Drawing.Point(0, 482);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(745, 171);
			this.panel4.TabIndex = 0;
			// 
			// _imageResourcePictureBox
			// 
			this._imageResourcePictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this._imageResourcePictureBox.Location = new System.Drawing.Point(0, 0);
			this._imageResourcePictureBox.Name = "_imageResourcePictureBox";
			this._imageResourcePictureBox.Size = new System.Drawing.Size(741, 167);
			this._imageResourcePictureBox.TabIndex = 1;
			this._imageResourcePictureBox.TabStop = false;
			// 
			// _stringResourceTextBox
			// 
			this._stringResourceTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this._stringResourceTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this._stringResourceTextBox.Location = new System.Drawing.Point(0, 0);
			this._stringResourceTextBox.Multiline = true;
			this._stringResourceTextBox.Name = "_stringResourceTextBox";
			this._stringResourceTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this._stringResourceTextBox.Size = new System.Drawing.Size(741, 167);
			this._stringResourceTextBox.TabIndex = 0;
			this._stringResourceTextBox.Text = "textBox1";
			this._stringResourceTextBox.LostFocus += new System.EventHandler(this._stringResourceTextBox_LostFocus);
			this._stringResourceTextBox.GotFocus += new System.EventHandler(this._stringResourceTextBox_GotFocus);
			this._stringResourceTextBox.TextChanged += new System.EventHandler(this._stringResourceTextBox_TextChanged);
			// 
			// splitter3
			// 
			this.splitter3.Location = new System.Drawing.Point(240, 0);
			this.splitter3.Name = "splitter3";
			this.splitter3.Size = new System.Drawing.Size(5, 653);
			this.splitter3.TabIndex = 1;
			this.splitter3.TabStop = false;
			// 
			// _resourceNavigatorTreeView
			// 
			this._resourceNavigatorTreeView.Dock = System.Windows.Forms.DockStyle.Left;
			this._resourceNavigatorTreeView.HideSelection = false;
			this._resourceNavigatorTreeView.HotTracking = true;
			this._resourceNavigatorTreeView.ImageList = this._resourceNavigatorImageList;
			this._resourceNavigatorTreeView.LabelEdit = true;
			this._resourceNavigatorTreeView.Location = new System.Drawing.Point(0, 0);
			this._resourceNavigatorTreeView.Name = "_resourceNavigatorTreeView";
			this._resourceNavigatorTreeView.Size = new System.Drawing.Size(240, 653);
			this._resourceNavigatorTreeView.TabIndex = 0;
			this._resourceNavigatorTreeView.Resize += new System.EventHandler(this._resourceNavigatorTreeView_Resize);
			this._resourceNavigatorTreeView.MouseUp += new System.Windows.Forms.MouseEventHandler(this._resourceNavigatorTreeView_MouseUp);
			this._resourceNavigatorTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this._resourceNavigatorTreeView_AfterSelect);
			this._resourceNavigatorTreeView.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this._resourceNavigatorTreeView_BeforeSelect);
			this._resourceNavigatorTreeView.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this._resourceNavigatorTreeView_AfterLabelEdit);
			this._resourceNavigatorTreeView.BeforeLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this._resourceNavigatorTreeView_BeforeLabelEdit);
			// 
			// _regexNavigatorContextMenu
			// 
			this._regexNavigatorContextMenu.IconImageList = this._regexCheckerImageList;
			this._regexNavigatorContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																										this._newRegexRegexNavigatorCtxMenuItem,
																										this._newFolderRegexNavigatorCtxMenuItem,
																										this._newLibraryRegexNavigatorCtxMenuItem,
																										this.menuItem19,
																										this._openRegexNavigatorCtxMenuItem,
																										this.menuItem13,
																										this._DeleteRegexNavigatorCtxMenuItem});
			this._regexNavigatorContextMenu.Tag = null;
			// 
			// _newRegexRegexNavigatorCtxMenuItem
			// 
			this._newRegexRegexNavigatorCtxMenuItem.IconIndex = 0;
			this._newRegexRegexNavigatorCtxMenuItem.Index = 0;
			this._newRegexRegexNavigatorCtxMenuItem.OwnerDraw = true;
			this._newRegexRegexNavigatorCtxMenuItem.Tag = null;
			this._newRegexRegexNavigatorCtxMenuItem.Text = "New Regular Expression";
			// 
			// _newFolderRegexNavigatorCtxMenuItem
			// 
			this._newFolderRegexNavigatorCtxMenuItem.IconIndex = 1;
			this._newFolderRegexNavigatorCtxMenuItem.Index = 1;
			this._newFolderRegexNavigatorCtxMenuItem.OwnerDraw = true;
			this._newFolderRegexNavigatorCtxMenuItem.Tag = null;
			this._newFolderRegexNavigatorCtxMenuItem.Text = "New Folder";
			// 
			// _newLibraryRegexNavigatorCtxMenuItem
			// 
			this._newLibraryRegexNavigatorCtxMenuItem.IconIndex = 2;
			this._newLibraryRegexNavigatorCtxMenuItem.Index = 2;
			this._newLibraryRegexNavigatorCtxMenuItem.MergeOrder = 2;
			this._newLibraryRegexNavigatorCtxMenuItem.OwnerDraw = true;
			this._newLibraryRegexNavigatorCtxMenuItem.Tag = null;
			this._newLibraryRegexNavigatorCtxMenuItem.Text = "New Library";
			// 
			// menuItem19
			// 
			this.menuItem19.IconIndex = -1;
			this.menuItem19.Index = 3;
			this.menuItem19.OwnerDraw = true;
			this.menuItem19.Tag = null;
			this.menuItem19.Text = "-";
			// 
			// _openRegexNavigatorCtxMenuItem
			// 
			this._openRegexNavigatorCtxMenuItem.IconIndex = 3;
			this._openRegexNavigatorCtxMenuItem.Index = 4;
			this._openRegexNavigatorCtxMenuItem.OwnerDraw = true;
			this._openRegexNavigatorCtxMenuItem.Tag = null;
			this._openRegexNavigatorCtxMenuItem.Text = "Open...";
			// 
			// menuItem13
			// 
			this.menuItem13.IconIndex = -1;
			this.menuItem13.Index = 5;
			this.menuItem13.OwnerDraw = true;
			this.menuItem13.Tag = null;
			this.menuItem13.Text = "-";
			// 
			// _DeleteRegexNavigatorCtxMenuItem
			// 
			this._DeleteRegexNavigatorCtxMenuItem.IconIndex = 6;
			this._DeleteRegexNavigatorCtxMenuItem.Index = 6;
			this._DeleteRegexNavigatorCtxMenuItem.OwnerDraw = true;
			this._DeleteRegexNavigatorCtxMenuItem.Tag = null;
			this._DeleteRegexNavigatorCtxMenuItem.Text = "Delete";
			// 
			// _guidGeneratorThumbnailMainMenuItem
			// 
			this._guidGeneratorThumbnailMainMenuItem.IconIndex = -1;
			this._guidGeneratorThumbnailMainMenuItem.Index = 0;
			this._guidGeneratorThumbnailMainMenuItem.OwnerDraw = true;
			this._guidGeneratorThumbnailMainMenuItem.Tag = null;
			this._guidGeneratorThumbnailMainMenuItem.Text = "GUID Generator...";
			// 
			// _rsaKeyGeneratorThumbnailMainMenuItem
			// 
			this._rsaKeyGeneratorThumbnailMainMenuItem.IconIndex = 4;
			this._rsaKeyGeneratorThumbnailMainMenuItem.Index = 1;
			this._rsaKeyGeneratorThumbnailMainMenuItem.OwnerDraw = true;
			this._rsaKeyGeneratorThumbnailMainMenuItem.Tag = null;
			this._rsaKeyGeneratorThumbnailMainMenuItem.Text = "RSA Key Generator...";
			// 
			// menuItem22
			// 
			this.menuItem22.IconIndex = -1;
			this.menuItem22.Index = 2;
			this.menuItem22.OwnerDraw = true;
			this.menuItem22.Tag = null;
			this.menuItem22.Text = "-";
			// 
			// _guidGeneratorRegexMainMenuItem
			// 
			this._guidGeneratorRegexMainMenuItem.IconIndex = -1;
			this._guidGeneratorRegexMainMenuItem.Index = 0;
			this._guidGeneratorRegexMainMenuItem.OwnerDraw = true;
			this._guidGeneratorRegexMainMenuItem.Tag = null;
			this._guidGeneratorRegexMainMenuItem.Text = "GUID Generator...";
			// 
			// _rsaKeyGeneratorRegexMainMenuItem
			// 
			this._rsaKeyGeneratorRegexMainMenuItem.IconIndex = 8;
			this._rsaKeyGeneratorRegexMainMenuItem.Index = 1;
			this._rsaKeyGeneratorRegexMainMenuItem.OwnerDraw = true;
			this._rsaKeyGeneratorRegexMainMenuItem.Tag = null;
			this._rsaKeyGeneratorRegexMainMenuItem.Text = "RSA Key Generator...";
			// 
			// menuItem14
			// 
			this.menuItem14.IconIndex = -1;
			this.menuItem14.Index = 2;
			this.menuItem14.OwnerDraw = true;
			this.menuItem14.Tag = null;
			this.menuItem14.Text = "-";
			// 
			// MainForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(8, 18);
			this.ClientSize = new System.Drawing.Size(1028, 721);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this._regExpManagerPanel,
																		  this._thumbnailManagerPanel,
																		  this._resourceManagerPanel,
																		  this._applicationToolBarPanel,
																		  this._applicationTopToolBarPanel,
																		  this._theStatusBar});
			this.Menu = this._resourceManagerMainMenu;
			this.Name = "MainForm";
			this.Text = "Calterix Developer.NET";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Resize += new System.EventHandler(this.MainForm_Resize);
			((System.ComponentModel.ISupportInitialize)(this._activityStatusBarPanel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._progressSatusBarPanel)).EndInit();
			this._applicationToolBarPanel.ResumeLayout(false);
			this._thumbnailManagerPanel.ResumeLayout(false);
			this._thumbnailDetailsPanel.ResumeLayout(false);
			this._regExpManagerPanel.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this._regexDetailPanel.ResumeLayout(false);
			this.tabControl1.ResumeLayout(false);
			this._trueOrFalseTestTabPage.ResumeLayout(false);
			this._searchTestTabPage.ResumeLayout(false);
			this._applicationTopToolBarPanel.ResumeLayout(false);
			this._resourceManagerPanel.ResumeLayout(false);
			this._resourceDetailPanel.ResumeLayout(false);
			this.panel4.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
	#endregion
}
