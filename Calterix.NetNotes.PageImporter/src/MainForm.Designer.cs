using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Calterix.Framework.Html;
using Calterix.Framework.WinForms;
using Calterix.NetNotes.Components;

namespace Calterix.NetNotes.PageImporter
{
	public partial class MainForm : Form
    {
        /// <summary>
        /// Docking runs in reverse add order, so Fill controls are added first.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this._navigatorTreeView = new TreeView();
            this._navigatorImageList = new ImageList(this.components);
            this._theSplitter = new Splitter();
            this.panel1 = new Panel();
            this._editorPanel = new Panel();
            this.panel5 = new Panel();
            this._articleEditorPanel = new Panel();
            this._articleEditor = new ArticleEditor();
            this.splitter1 = new Splitter();
            this._attachmentPanel = new Panel();
            this._linkListView = new ListView();
            this.panel4 = new Panel();
            this.panel7 = new Panel();
            this._refreshAttachmentsListButton = new Button();
            this._downloadAttachmentLabel = new Label();
            this._commandsToolBar = new ToolBar();
            this._newLibraryToolBarButton = new ToolBarButton();
            this._openLibraryToolBarButton = new ToolBarButton();
            this._newFolderToolBarButton = new ToolBarButton();
            this.toolBarButton1 = new ToolBarButton();
            this._deleteToolBarButton = new ToolBarButton();
            this._expandToolBarButton = new ToolBarButton();
            this._collapseToolBarButton = new ToolBarButton();
            this.toolBarButton2 = new ToolBarButton();
            this._undoToolBarButton = new ToolBarButton();
            this._redoToolBarButton = new ToolBarButton();
            this.toolBarButton3 = new ToolBarButton();
            this._cutToolBarButton = new ToolBarButton();
            this._copyToolBarButton = new ToolBarButton();
            this._pasteToolBarButton = new ToolBarButton();
            this.toolBarButton4 = new ToolBarButton();
            this._addKeywordsToolBarButton = new ToolBarButton();
            this._selectAttachmentToolBarButton = new ToolBarButton();
            this.toolBarButton5 = new ToolBarButton();
            this._commandsImageList = new ImageList(this.components);
            this._ButtonsPanel = new Panel();
            this._newLibraryButton = new Button();
            this._saveButton = new Button();
            this._cancelButton = new Button();
            this._openLibraryButton = new Button();
            this._InputPanel = new Panel();
            this._titleTextBox = new TextBox();
            this._articleNameLabel = new Label();
            this._keywordsTextBox = new TextBox();
            this._pageUrlLabel = new Label();
            this._keywordsLabel = new Label();
            this._addressTextBox = new TextBox();
            this._navigatorContextMenu = new IconContextMenu();
            this._newFolderMenuItem = new IconMenuItem();
            this.menuItem2 = new IconMenuItem();
            this._deleteMenuItem = new IconMenuItem();
            this._renameMenuItem = new IconMenuItem();
            this.menuItem3 = new IconMenuItem();
            this._expandMenuItem = new IconMenuItem();
            this._collapseContextMenuItem = new IconMenuItem();
            this._navigatorBarView = new BarView();
            this._libraryBar = new Bar();
            this._settingBar = new Bar();
            this._settingsPanel = new Panel();
            this._onscrollAttrCheckBox = new CheckBox();
            this._onclickAttrCheckBox = new CheckBox();
            this._onmousedownAttrCheckBox = new CheckBox();
            this._onmouseupAttrCheckBox = new CheckBox();
            this.panel6 = new Panel();
            this._showAttachmentsListCheckBox = new CheckBox();
            this._onmouseoutAttrCheckBox = new CheckBox();
            this._onmouseoverAttrCheckBox = new CheckBox();
            this._styleAttrCheckBox = new CheckBox();
            this._idAttrCheckBox = new CheckBox();
            this._classAttrCheckBox = new CheckBox();
            this._onloadAttrCheckBox = new CheckBox();
            this.panel3 = new Panel();
            this._htmlAttributesLabel = new Label();
            this._doctypeTagCheckBox = new CheckBox();
            this._styleTagCheckBox = new CheckBox();
            this._paramTagCheckBox = new CheckBox();
            this._metaTagCheckBox = new CheckBox();
            this._framesetTagCheckBox = new CheckBox();
            this._linkTagCheckBox = new CheckBox();
            this._embedTagCheckBox = new CheckBox();
            this._noscriptTagCheckBox = new CheckBox();
            this._frameTagCheckBox = new CheckBox();
            this._iframeTagCheckBox = new CheckBox();
            this._objectTagCheckBox = new CheckBox();
            this._scriptTagCheckBox = new CheckBox();
            this.panel2 = new Panel();
            this._htmlTagsLabel = new Label();
            this._theToolTip = new ToolTip(this.components);
            this._theStatusBar = new StatusBar();
            this._descStatusBarPanel = new StatusBarPanel();
            this._progressStatusBarPanel = new StatusBarPanel();
            this._emptyStatusBarPanel = new StatusBarPanel();
            this.statusBarPanel1 = new StatusBarPanel();
            this.panel1.SuspendLayout();
            this._editorPanel.SuspendLayout();
            this.panel5.SuspendLayout();
            this._articleEditorPanel.SuspendLayout();
            this._attachmentPanel.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel7.SuspendLayout();
            this._ButtonsPanel.SuspendLayout();
            this._InputPanel.SuspendLayout();
            this._navigatorBarView.SuspendLayout();
            this._libraryBar.SuspendLayout();
            this._settingBar.SuspendLayout();
            this._settingsPanel.SuspendLayout();
            this.panel6.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            this._descStatusBarPanel.BeginInit();
            this._progressStatusBarPanel.BeginInit();
            this._emptyStatusBarPanel.BeginInit();
            this.statusBarPanel1.BeginInit();
            this.SuspendLayout();
            // 
            // _navigatorTreeView
            // 
            this._navigatorTreeView.Dock = DockStyle.Fill;
            this._navigatorTreeView.HideSelection = false;
            this._navigatorTreeView.HotTracking = true;
            this._navigatorTreeView.ImageList = this._navigatorImageList;
            this._navigatorTreeView.LabelEdit = true;
            this._navigatorTreeView.Location = new Point(0, 0);
            this._navigatorTreeView.Name = "_navigatorTreeView";
            this._navigatorTreeView.Size = new Size(232, 673);
            this._navigatorTreeView.TabIndex = 0;
            this._navigatorTreeView.AfterCollapse += new TreeViewEventHandler(this._navigatorTreeView_AfterCollapse);
            this._navigatorTreeView.MouseUp += new MouseEventHandler(this._navigatorTreeView_MouseUp);
            this._navigatorTreeView.KeyUp += new KeyEventHandler(this._navigatorTreeView_KeyUp);
            this._navigatorTreeView.AfterSelect += new TreeViewEventHandler(this._navigatorTreeView_AfterSelect);
            this._navigatorTreeView.AfterLabelEdit += new NodeLabelEditEventHandler(this._navigatorTreeView_AfterLabelEdit);
            this._navigatorTreeView.BeforeCollapse += new TreeViewCancelEventHandler(this._navigatorTreeView_BeforeCollapse);
            this._navigatorTreeView.BeforeExpand += new TreeViewCancelEventHandler(this._navigatorTreeView_BeforeExpand);
            // 
            // _navigatorImageList
            // 
            this._navigatorImageList.ImageSize = new Size(16, 16);
            this._navigatorImageList.TransparentColor = Color.Transparent;
            // 
            // _theSplitter
            // 
            this._theSplitter.Location = new Point(240, 0);
            this._theSplitter.Name = "_theSplitter";
            this._theSplitter.Size = new Size(10, 700);
            this._theSplitter.TabIndex = 1;
            this._theSplitter.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.AllowDrop = true;
            this.panel1.Controls.Add(this._editorPanel);
            this.panel1.Controls.Add(this._ButtonsPanel);
            this.panel1.Controls.Add(this._InputPanel);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.DockPadding.Left = 3;
            this.panel1.Location = new Point(250, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(778, 700);
            this.panel1.TabIndex = 3;
            // 
            // _editorPanel
            // 
            this._editorPanel.Controls.Add(this.panel5);
            this._editorPanel.Controls.Add(this._commandsToolBar);
            this._editorPanel.Dock = DockStyle.Fill;
            this._editorPanel.Location = new Point(3, 112);
            this._editorPanel.Name = "_editorPanel";
            this._editorPanel.Size = new Size(775, 540);
            this._editorPanel.TabIndex = 14;
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this._articleEditorPanel);
            this.panel5.Controls.Add(this.splitter1);
            this.panel5.Controls.Add(this._attachmentPanel);
            this.panel5.Dock = DockStyle.Fill;
            this.panel5.Location = new Point(23, 0);
            this.panel5.Name = "panel5";
            this.panel5.Size = new Size(752, 540);
            this.panel5.TabIndex = 18;
            // 
            // _articleEditorPanel
            // 
            this._articleEditorPanel.Controls.Add(this._articleEditor);
            this._articleEditorPanel.Dock = DockStyle.Fill;
            this._articleEditorPanel.Location = new Point(0, 0);
            this._articleEditorPanel.Name = "_articleEditorPanel";
            this._articleEditorPanel.Size = new Size(752, 431);
            this._articleEditorPanel.TabIndex = 2;
            // 
            // _articleEditor
            // 
            this._articleEditor.DefaultComposeSettings.BackColor = Color.White;
            this._articleEditor.DefaultComposeSettings.DefaultFont = new Font("Arial", 10F);
            this._articleEditor.DefaultComposeSettings.Enabled = false;
            this._articleEditor.DefaultComposeSettings.ForeColor = Color.Black;
            this._articleEditor.DefaultPreamble = EncodingType.NONE;
            this._articleEditor.Dock = DockStyle.Fill;
            this._articleEditor.DocumentEncoding = EncodingType.UNICODE_UTF8;
            this._articleEditor.IsDesignMode = true;
            this._articleEditor.IsEditMode = true;
            this._articleEditor.Location = new Point(0, 0);
            this._articleEditor.Name = "_articleEditor";
            this._articleEditor.OpenLinksInNewWindow = true;
            this._articleEditor.Progress = 0;
            this._articleEditor.ProgressMax = 100;
            this._articleEditor.SelectionAlignment = HorizontalAlignment.Left;
            this._articleEditor.SelectionBackColor = Color.Empty;
            this._articleEditor.SelectionBullets = false;
            this._articleEditor.SelectionFont = null;
            this._articleEditor.SelectionForeColor = Color.Empty;
            this._articleEditor.SelectionNumbering = false;
            this._articleEditor.Size = new Size(752, 431);
            this._articleEditor.TabIndex = 0;
            this._articleEditor.Url = "";
            this._articleEditor.ReadyStateChanged += new ReadyStateChangedHandler(this._articleEditor_ReadyStateChanged);
            this._articleEditor.MouseUp += new MouseEventHandler(this._articleEditor_MouseUp);
            this._articleEditor.KeyUp += new KeyEventHandler(this._articleEditor_KeyUp);
            // 
            // splitter1
            // 
            this.splitter1.Dock = DockStyle.Bottom;
            this.splitter1.Location = new Point(0, 431);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new Size(752, 6);
            this.splitter1.TabIndex = 17;
            this.splitter1.TabStop = false;
            // 
            // _attachmentPanel
            // 
            this._attachmentPanel.Controls.Add(this._linkListView);
            this._attachmentPanel.Controls.Add(this.panel4);
            this._attachmentPanel.Dock = DockStyle.Bottom;
            this._attachmentPanel.Location = new Point(0, 437);
            this._attachmentPanel.Name = "_attachmentPanel";
            this._attachmentPanel.Size = new Size(752, 103);
            this._attachmentPanel.TabIndex = 16;
            // 
            // _linkListView
            // 
            this._linkListView.CheckBoxes = true;
            this._linkListView.Dock = DockStyle.Fill;
            this._linkListView.FullRowSelect = true;
            this._linkListView.HideSelection = false;
            this._linkListView.Location = new Point(0, 28);
            this._linkListView.Name = "_linkListView";
            this._linkListView.Size = new Size(752, 75);
            this._linkListView.Sorting = SortOrder.Ascending;
            this._linkListView.TabIndex = 1;
            this._linkListView.View = View.Details;
            this._linkListView.ColumnClick += new ColumnClickEventHandler(this._linkListView_ColumnClick);
            // 
            // panel4
            // 
            this.panel4.BackColor = SystemColors.Control;
            this.panel4.Controls.Add(this.panel7);
            this.panel4.Dock = DockStyle.Top;
            this.panel4.DockPadding.Left = 2;
            this.panel4.DockPadding.Right = 2;
            this.panel4.DockPadding.Top = 2;
            this.panel4.Location = new Point(0, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new Size(752, 28);
            this.panel4.TabIndex = 0;
            // 
            // panel7
            // 
            this.panel7.BackColor = SystemColors.Control;
            this.panel7.Controls.Add(this._refreshAttachmentsListButton);
            this.panel7.Controls.Add(this._downloadAttachmentLabel);
            this.panel7.Dock = DockStyle.Fill;
            this.panel7.Location = new Point(2, 2);
            this.panel7.Name = "panel7";
            this.panel7.Size = new Size(748, 26);
            this.panel7.TabIndex = 2;
            // 
            // _refreshAttachmentsListButton
            // 
            this._refreshAttachmentsListButton.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
            this._refreshAttachmentsListButton.BackColor = SystemColors.Control;
            this._refreshAttachmentsListButton.Location = new Point(633, 0);
            this._refreshAttachmentsListButton.Name = "_refreshAttachmentsListButton";
            this._refreshAttachmentsListButton.Size = new Size(110, 23);
            this._refreshAttachmentsListButton.TabIndex = 1;
            this._refreshAttachmentsListButton.Text = "Refrech";
            this._refreshAttachmentsListButton.Click += new EventHandler(this._refreshAttachmentsListButton_Click);
            // 
            // _downloadAttachmentLabel
            // 
            this._downloadAttachmentLabel.BackColor = SystemColors.Control;
            this._downloadAttachmentLabel.Location = new Point(0, 4);
            this._downloadAttachmentLabel.Name = "_downloadAttachmentLabel";
            this._downloadAttachmentLabel.Size = new Size(662, 26);
            this._downloadAttachmentLabel.TabIndex = 0;
            this._downloadAttachmentLabel.Text = "Select the attachments you want to download with this article:";
            // 
            // _commandsToolBar
            // 
            this._commandsToolBar.Appearance = ToolBarAppearance.Flat;
            this._commandsToolBar.Buttons.AddRange(new ToolBarButton[] {
                                                                           this._newLibraryToolBarButton,
                                                                           this._openLibraryToolBarButton,
                                                                           this._newFolderToolBarButton,
                                                                           this.toolBarButton1,
                                                                           this._deleteToolBarButton,
                                                                           this._expandToolBarButton,
                                                                           this._collapseToolBarButton,
                                                                           this.toolBarButton2,
                                                                           this._undoToolBarButton,
                                                                           this._redoToolBarButton,
                                                                           this.toolBarButton3,
                                                                           this._cutToolBarButton,
                                                                           this._copyToolBarButton,
                                                                           this._pasteToolBarButton,
                                                                           this.toolBarButton4,
                                                                           this._addKeywordsToolBarButton,
                                                                           this._selectAttachmentToolBarButton,
                                                                           this.toolBarButton5});
            this._commandsToolBar.ButtonSize = new Size(24, 24);
            this._commandsToolBar.Dock = DockStyle.Left;
            this._commandsToolBar.DropDownArrows = true;
            this._commandsToolBar.ImageList = this._commandsImageList;
            this._commandsToolBar.Location = new Point(0, 0);
            this._commandsToolBar.Name = "_commandsToolBar";
            this._commandsToolBar.ShowToolTips = true;
            this._commandsToolBar.Size = new Size(23, 540);
            this._commandsToolBar.TabIndex = 1;
            // 
            // _newLibraryToolBarButton
            // 
            this._newLibraryToolBarButton.ImageIndex = 0;
            // 
            // _openLibraryToolBarButton
            // 
            this._openLibraryToolBarButton.ImageIndex = 1;
            // 
            // _newFolderToolBarButton
            // 
            this._newFolderToolBarButton.ImageIndex = 2;
            // 
            // toolBarButton1
            // 
            this.toolBarButton1.Style = ToolBarButtonStyle.Separator;
            // 
            // _deleteToolBarButton
            // 
            this._deleteToolBarButton.ImageIndex = 3;
            // 
            // _expandToolBarButton
            // 
            this._expandToolBarButton.ImageIndex = 4;
            // 
            // _collapseToolBarButton
            // 
            this._collapseToolBarButton.ImageIndex = 5;
            // 
            // toolBarButton2
            // 
            this.toolBarButton2.Style = ToolBarButtonStyle.Separator;
            // 
            // _undoToolBarButton
            // 
            this._undoToolBarButton.ImageIndex = 6;
            // 
            // _redoToolBarButton
            // 
            this._redoToolBarButton.ImageIndex = 7;
            // 
            // toolBarButton3
            // 
            this.toolBarButton3.Style = ToolBarButtonStyle.Separator;
            // 
            // _cutToolBarButton
            // 
            this._cutToolBarButton.ImageIndex = 8;
            // 
            // _copyToolBarButton
            // 
            this._copyToolBarButton.ImageIndex = 9;
            // 
            // _pasteToolBarButton
            // 
            this._pasteToolBarButton.ImageIndex = 10;
            // 
            // toolBarButton4
            // 
            this.toolBarButton4.Style = ToolBarButtonStyle.Separator;
            // 
            // _addKeywordsToolBarButton
            // 
            this._addKeywordsToolBarButton.ImageIndex = 11;
            // 
            // _selectAttachmentToolBarButton
            // 
            this._selectAttachmentToolBarButton.ImageIndex = 12;
            // 
            // toolBarButton5
            // 
            this.toolBarButton5.Style = ToolBarButtonStyle.Separator;
            // 
            // _commandsImageList
            // 
            this._commandsImageList.ColorDepth = ColorDepth.Depth16Bit;
            this._commandsImageList.ImageSize = new Size(16, 16);
            this._commandsImageList.TransparentColor = Color.Silver;
            // 
            // _ButtonsPanel
            // 
            this._ButtonsPanel.Controls.Add(this._newLibraryButton);
            this._ButtonsPanel.Controls.Add(this._saveButton);
            this._ButtonsPanel.Controls.Add(this._cancelButton);
            this._ButtonsPanel.Controls.Add(this._openLibraryButton);
            this._ButtonsPanel.Dock = DockStyle.Bottom;
            this._ButtonsPanel.Location = new Point(3, 652);
            this._ButtonsPanel.Name = "_ButtonsPanel";
            this._ButtonsPanel.Size = new Size(775, 48);
            this._ButtonsPanel.TabIndex = 13;
            // 
            // _newLibraryButton
            // 
            this._newLibraryButton.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
            this._newLibraryButton.Location = new Point(197, 7);
            this._newLibraryButton.Name = "_newLibraryButton";
            this._newLibraryButton.Size = new Size(160, 28);
            this._newLibraryButton.TabIndex = 7;
            this._newLibraryButton.Text = "New Library";
            this._newLibraryButton.Click += new EventHandler(this._newLibraryButton_Click);
            // 
            // _saveButton
            // 
            this._saveButton.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
            this._saveButton.Location = new Point(532, 7);
            this._saveButton.Name = "_saveButton";
            this._saveButton.Size = new Size(110, 28);
            this._saveButton.TabIndex = 5;
            this._saveButton.Text = "Save";
            this._saveButton.Click += new EventHandler(this._saveButton_Click);
            // 
            // _cancelButton
            // 
            this._cancelButton.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
            this._cancelButton.Location = new Point(650, 7);
            this._cancelButton.Name = "_cancelButton";
            this._cancelButton.Size = new Size(110, 28);
            this._cancelButton.TabIndex = 4;
            this._cancelButton.Text = "Cancel";
            this._cancelButton.Click += new EventHandler(this._cancelButton_Click);
            // 
            // _openLibraryButton
            // 
            this._openLibraryButton.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
            this._openLibraryButton.Location = new Point(364, 7);
            this._openLibraryButton.Name = "_openLibraryButton";
            this._openLibraryButton.Size = new Size(160, 28);
            this._openLibraryButton.TabIndex = 6;
            this._openLibraryButton.Text = "Open Library";
            this._openLibraryButton.Click += new EventHandler(this._openLibraryButton_Click);
            // 
            // _InputPanel
            // 
            this._InputPanel.Controls.Add(this._titleTextBox);
            this._InputPanel.Controls.Add(this._articleNameLabel);
            this._InputPanel.Controls.Add(this._keywordsTextBox);
            this._InputPanel.Controls.Add(this._pageUrlLabel);
            this._InputPanel.Controls.Add(this._keywordsLabel);
            this._InputPanel.Controls.Add(this._addressTextBox);
            this._InputPanel.Dock = DockStyle.Top;
            this._InputPanel.Location = new Point(3, 0);
            this._InputPanel.Name = "_InputPanel";
            this._InputPanel.Size = new Size(775, 112);
            this._InputPanel.TabIndex = 12;
            // 
            // _titleTextBox
            // 
            this._titleTextBox.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
            this._titleTextBox.Location = new Point(128, 9);
            this._titleTextBox.Name = "_titleTextBox";
            this._titleTextBox.Size = new Size(638, 20);
            this._titleTextBox.TabIndex = 2;
            this._titleTextBox.Text = "";
            this._titleTextBox.KeyDown += new KeyEventHandler(this._titleTextBox_KeyDown);
            this._titleTextBox.DoubleClick += new EventHandler(this._titleTextBox_DoubleClick);
            // 
            // _articleNameLabel
            // 
            this._articleNameLabel.Location = new Point(5, 9);
            this._articleNameLabel.Name = "_articleNameLabel";
            this._articleNameLabel.Size = new Size(115, 23);
            this._articleNameLabel.TabIndex = 1;
            this._articleNameLabel.Text = "Article Name:";
            // 
            // _keywordsTextBox
            // 
            this._keywordsTextBox.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
            this._keywordsTextBox.Location = new Point(128, 74);
            this._keywordsTextBox.Name = "_keywordsTextBox";
            this._keywordsTextBox.Size = new Size(638, 20);
            this._keywordsTextBox.TabIndex = 11;
            this._keywordsTextBox.Text = "";
            // 
            // _pageUrlLabel
            // 
            this._pageUrlLabel.Location = new Point(8, 41);
            this._pageUrlLabel.Name = "_pageUrlLabel";
            this._pageUrlLabel.Size = new Size(115, 23);
            this._pageUrlLabel.TabIndex = 8;
            this._pageUrlLabel.Text = "Address:";
            // 
            // _keywordsLabel
            // 
            this._keywordsLabel.Location = new Point(8, 74);
            this._keywordsLabel.Name = "_keywordsLabel";
            this._keywordsLabel.Size = new Size(115, 23);
            this._keywordsLabel.TabIndex = 10;
            this._keywordsLabel.Text = "Keywords:";
            // 
            // _addressTextBox
            // 
            this._addressTextBox.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
            this._addressTextBox.Location = new Point(128, 41);
            this._addressTextBox.Name = "_addressTextBox";
            this._addressTextBox.Size = new Size(638, 20);
            this._addressTextBox.TabIndex = 9;
            this._addressTextBox.Text = "";
            // 
            // _navigatorContextMenu
            // 
            this._navigatorContextMenu.IconImageList = this._commandsImageList;
            this._navigatorContextMenu.MenuItems.AddRange(new MenuItem[] {
                                                                             this._newFolderMenuItem,
                                                                             this.menuItem2,
                                                                             this._deleteMenuItem,
                                                                             this._renameMenuItem,
                                                                             this.menuItem3,
                                                                             this._expandMenuItem,
                                                                             this._collapseContextMenuItem});
            // 
            // _newFolderMenuItem
            // 
            this._newFolderMenuItem.IconIndex = 2;
            this._newFolderMenuItem.Index = 0;
            this._newFolderMenuItem.OwnerDraw = true;
            this._newFolderMenuItem.Text = "New Folder";
            // 
            // menuItem2
            // 
            this.menuItem2.IconIndex = -1;
            this.menuItem2.Index = 1;
            this.menuItem2.OwnerDraw = true;
            this.menuItem2.Text = "-";
            // 
            // _deleteMenuItem
            // 
            this._deleteMenuItem.IconIndex = 3;
            this._deleteMenuItem.Index = 2;
            this._deleteMenuItem.OwnerDraw = true;
            this._deleteMenuItem.Text = "Delete";
            // 
            // _renameMenuItem
            // 
            this._renameMenuItem.IconIndex = -1;
            this._renameMenuItem.Index = 3;
            this._renameMenuItem.OwnerDraw = true;
            this._renameMenuItem.Text = "Rename";
            // 
            // menuItem3
            // 
            this.menuItem3.IconIndex = -1;
            this.menuItem3.Index = 4;
            this.menuItem3.OwnerDraw = true;
            this.menuItem3.Text = "-";
            // 
            // _expandMenuItem
            // 
            this._expandMenuItem.IconIndex = 4;
            this._expandMenuItem.Index = 5;
            this._expandMenuItem.OwnerDraw = true;
            this._expandMenuItem.Text = "Expand";
            // 
            // _collapseContextMenuItem
            // 
            this._collapseContextMenuItem.IconIndex = 5;
            this._collapseContextMenuItem.Index = 6;
            this._collapseContextMenuItem.OwnerDraw = true;
            this._collapseContextMenuItem.Text = "Collapse";
            // 
            // _navigatorBarView
            // 
            this._navigatorBarView.BarCaptionHeight = 25;
            this._navigatorBarView.BorderStyle = BorderStyle.FixedSingle;
            this._navigatorBarView.Controls.Add(this._libraryBar);
            this._navigatorBarView.Controls.Add(this._settingBar);
            this._navigatorBarView.Dock = DockStyle.Left;
            this._navigatorBarView.ImageList = this._commandsImageList;
            this._navigatorBarView.Location = new Point(0, 28);
            this._navigatorBarView.Name = "_navigatorBarView";
            this._navigatorBarView.SelectedIndex = 0;
            this._navigatorBarView.Size = new Size(296, 653);
            this._navigatorBarView.TabIndex = 1;
            // 
            // _libraryBar
            // 
            this._libraryBar.BarIndex = 0;
            this._libraryBar.CaptionBackColor = SystemColors.Control;
            this._libraryBar.CaptionBorderColor = Color.DarkGray;
            this._libraryBar.CaptionHoverBackColor = Color.FromArgb(((Byte)(182)), ((Byte)(193)), ((Byte)(214)));
            this._libraryBar.CaptionHoverBorderColor = Color.Black;
            this._libraryBar.CaptionHoverTextColor = Color.Black;
            this._libraryBar.CaptionImage = null;
            this._libraryBar.CaptionImageLeft = 2;
            this._libraryBar.CaptionImageTop = 0;
            this._libraryBar.CaptionPressBackColor = Color.FromArgb(((Byte)(210)), ((Byte)(218)), ((Byte)(232)));
            this._libraryBar.CaptionText = "Library";
            this._libraryBar.CaptionTextAlign = HorizontalAlignment.Left;
            this._libraryBar.CaptionTextColor = Color.Black;
            this._libraryBar.CaptionTextIndent = 2;
            this._libraryBar.Location = new Point(0, 141);
            // 
            // _libraryBar.BarPanel
            // 
            this._libraryBar.BarPanel.Controls.Add(this._navigatorTreeView);
            this._libraryBar.BarPanel.DockPadding.Top = 1;
            this._libraryBar.Name = "Library";
            this._libraryBar.Size = new Size(198, 25);
            this._libraryBar.TabIndex = 0;
            // 
            // _settingBar
            // 
            this._settingBar.BarIndex = 1;
            this._settingBar.CaptionBackColor = SystemColors.Control;
            this._settingBar.CaptionBorderColor = Color.DarkGray;
            this._settingBar.CaptionHoverBackColor = Color.FromArgb(((Byte)(182)), ((Byte)(193)), ((Byte)(214)));
            this._settingBar.CaptionHoverBorderColor = Color.Black;
            this._settingBar.CaptionHoverTextColor = Color.Black;
            this._settingBar.CaptionImage = null;
            this._settingBar.CaptionImageLeft = 2;
            this._settingBar.CaptionImageTop = 0;
            this._settingBar.CaptionPressBackColor = Color.FromArgb(((Byte)(210)), ((Byte)(218)), ((Byte)(232)));
            this._settingBar.CaptionText = "Library";
            this._settingBar.CaptionTextAlign = HorizontalAlignment.Left;
            this._settingBar.CaptionTextColor = Color.Black;
            this._settingBar.CaptionTextIndent = 2;
            this._settingBar.Location = new Point(0, 141);
            this._settingBar.BarPanel.BorderStyle = BorderStyle.Fixed3D;
            this._settingBar.BarPanel.Controls.Add(this._settingsPanel);
            this._settingBar.BarPanel.DockPadding.Top = 1;
            this._settingBar.Name = "Settings";
            this._settingBar.Size = new Size(198, 25);
            this._settingBar.TabIndex = 1;
            // 
            // _settingsPanel
            // 
            this._settingsPanel.Controls.Add(this._onscrollAttrCheckBox);
            this._settingsPanel.Controls.Add(this._onclickAttrCheckBox);
            this._settingsPanel.Controls.Add(this._onmousedownAttrCheckBox);
            this._settingsPanel.Controls.Add(this._onmouseupAttrCheckBox);
            this._settingsPanel.Controls.Add(this.panel6);
            this._settingsPanel.Controls.Add(this._onmouseoutAttrCheckBox);
            this._settingsPanel.Controls.Add(this._onmouseoverAttrCheckBox);
            this._settingsPanel.Controls.Add(this._styleAttrCheckBox);
            this._settingsPanel.Controls.Add(this._idAttrCheckBox);
            this._settingsPanel.Controls.Add(this._classAttrCheckBox);
            this._settingsPanel.Controls.Add(this._onloadAttrCheckBox);
            this._settingsPanel.Controls.Add(this.panel3);
            this._settingsPanel.Controls.Add(this._doctypeTagCheckBox);
            this._settingsPanel.Controls.Add(this._styleTagCheckBox);
            this._settingsPanel.Controls.Add(this._paramTagCheckBox);
            this._settingsPanel.Controls.Add(this._metaTagCheckBox);
            this._settingsPanel.Controls.Add(this._framesetTagCheckBox);
            this._settingsPanel.Controls.Add(this._linkTagCheckBox);
            this._settingsPanel.Controls.Add(this._embedTagCheckBox);
            this._settingsPanel.Controls.Add(this._noscriptTagCheckBox);
            this._settingsPanel.Controls.Add(this._frameTagCheckBox);
            this._settingsPanel.Controls.Add(this._iframeTagCheckBox);
            this._settingsPanel.Controls.Add(this._objectTagCheckBox);
            this._settingsPanel.Controls.Add(this._scriptTagCheckBox);
            this._settingsPanel.Controls.Add(this.panel2);
            this._settingsPanel.Dock = DockStyle.Fill;
            this._settingsPanel.Location = new Point(0, 0);
            this._settingsPanel.Name = "_settingsPanel";
            this._settingsPanel.Size = new Size(232, 673);
            this._settingsPanel.TabIndex = 0;
            // 
            // _onscrollAttrCheckBox
            // 
            this._onscrollAttrCheckBox.Location = new Point(8, 272);
            this._onscrollAttrCheckBox.Name = "_onscrollAttrCheckBox";
            this._onscrollAttrCheckBox.Size = new Size(100, 24);
            this._onscrollAttrCheckBox.TabIndex = 24;
            this._onscrollAttrCheckBox.Text = "onscroll";
            this._onscrollAttrCheckBox.CheckedChanged += new EventHandler(this._onscrollAttrCheckBox_CheckedChanged);
            // 
            // _onclickAttrCheckBox
            // 
            this._onclickAttrCheckBox.Location = new Point(8, 248);
            this._onclickAttrCheckBox.Name = "_onmclickAttrCheckBox";
            this._onclickAttrCheckBox.Size = new Size(100, 24);
            this._onclickAttrCheckBox.TabIndex = 25;
            this._onclickAttrCheckBox.Text = "onclick";
            this._onclickAttrCheckBox.CheckedChanged += new EventHandler(this._onclickAttrCheckBox_CheckedChanged);
            // 
            // _onmousedownAttrCheckBox
            // 
            this._onmousedownAttrCheckBox.Location = new Point(108, 296);
            this._onmousedownAttrCheckBox.Name = "_onmousedownAttrCheckBox";
            this._onmousedownAttrCheckBox.Size = new Size(144, 24);
            this._onmousedownAttrCheckBox.TabIndex = 23;
            this._onmousedownAttrCheckBox.Text = "onmousedown";
            this._onmousedownAttrCheckBox.CheckedChanged += new EventHandler(this._onmousedownAttrCheckBox_CheckedChanged);
            // 
            // _onmouseupAttrCheckBox
            // 
            this._onmouseupAttrCheckBox.Location = new Point(108, 272);
            this._onmouseupAttrCheckBox.Name = "_onmouseupAttrCheckBox";
            this._onmouseupAttrCheckBox.Size = new Size(144, 24);
            this._onmouseupAttrCheckBox.TabIndex = 22;
            this._onmouseupAttrCheckBox.Text = "onmouseup";
            this._onmouseupAttrCheckBox.CheckedChanged += new EventHandler(this._onmouseupAttrCheckBox_CheckedChanged);
            // 
            // panel6
            // 
            this.panel6.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
            this.panel6.BorderStyle = BorderStyle.FixedSingle;
            this.panel6.Controls.Add(this._showAttachmentsListCheckBox);
            this.panel6.Location = new Point(4, 352);
            this.panel6.Name = "panel6";
            this.panel6.Size = new Size(191, 26);
            this.panel6.TabIndex = 21;
            // 
            // _showAttachmentsListCheckBox
            // 
            this._showAttachmentsListCheckBox.Location = new Point(2, 1);
            this._showAttachmentsListCheckBox.Name = "_showAttachmentsListCheckBox";
            this._showAttachmentsListCheckBox.Size = new Size(216, 23);
            this._showAttachmentsListCheckBox.TabIndex = 20;
            this._showAttachmentsListCheckBox.Text = "Show Attachment List";
            this._showAttachmentsListCheckBox.CheckedChanged += new EventHandler(this._showAttachmentsListCheckBox_CheckedChanged);
            // 
            // _onmouseoutAttrCheckBox
            // 
            this._onmouseoutAttrCheckBox.Location = new Point(108, 224);
            this._onmouseoutAttrCheckBox.Name = "_onmouseoutAttrCheckBox";
            this._onmouseoutAttrCheckBox.Size = new Size(136, 24);
            this._onmouseoutAttrCheckBox.TabIndex = 19;
            this._onmouseoutAttrCheckBox.Text = "onmouseout";
            this._onmouseoutAttrCheckBox.CheckedChanged += new EventHandler(this._onmouseoutAttrCheckBox_CheckedChanged);
            // 
            // _onmouseoverAttrCheckBox
            // 
            this._onmouseoverAttrCheckBox.Location = new Point(108, 248);
            this._onmouseoverAttrCheckBox.Name = "_onmouseoverAttrCheckBox";
            this._onmouseoverAttrCheckBox.Size = new Size(144, 24);
            this._onmouseoverAttrCheckBox.TabIndex = 18;
            this._onmouseoverAttrCheckBox.Text = "onmouseover";
            this._onmouseoverAttrCheckBox.CheckedChanged += new EventHandler(this._onmouseoverAttrCheckBox_CheckedChanged);
            // 
            // _styleAttrCheckBox
            // 
            this._styleAttrCheckBox.Location = new Point(108, 320);
            this._styleAttrCheckBox.Name = "_styleAttrCheckBox";
            this._styleAttrCheckBox.TabIndex = 17;
            this._styleAttrCheckBox.Text = "style";
            this._styleAttrCheckBox.CheckedChanged += new EventHandler(this._styleAttrCheckBox_CheckedChanged);
            // 
            // _idAttrCheckBox
            // 
            this._idAttrCheckBox.Location = new Point(8, 320);
            this._idAttrCheckBox.Name = "_idAttrCheckBox";
            this._idAttrCheckBox.Size = new Size(72, 24);
            this._idAttrCheckBox.TabIndex = 16;
            this._idAttrCheckBox.Text = "id";
            this._idAttrCheckBox.CheckedChanged += new EventHandler(this._idAttrCheckBox_CheckedChanged);
            // 
            // _classAttrCheckBox
            // 
            this._classAttrCheckBox.Location = new Point(8, 296);
            this._classAttrCheckBox.Name = "_classAttrCheckBox";
            this._classAttrCheckBox.TabIndex = 15;
            this._classAttrCheckBox.Text = "class";
            this._classAttrCheckBox.CheckedChanged += new EventHandler(this._classAttrCheckBox_CheckedChanged);
            // 
            // _onloadAttrCheckBox
            // 
            this._onloadAttrCheckBox.Location = new Point(8, 224);
            this._onloadAttrCheckBox.Name = "_onloadAttrCheckBox";
            this._onloadAttrCheckBox.TabIndex = 14;
            this._onloadAttrCheckBox.Text = "onload";
            this._onloadAttrCheckBox.CheckedChanged += new EventHandler(this._onloadAttrCheckBox_CheckedChanged);
            // 
            // panel3
            // 
            this.panel3.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
            this.panel3.BorderStyle = BorderStyle.FixedSingle;
            this.panel3.Controls.Add(this._htmlAttributesLabel);
            this.panel3.Location = new Point(4, 192);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(191, 26);
            this.panel3.TabIndex = 13;
            // 
            // _htmlAttributesLabel
            // 
            this._htmlAttributesLabel.Location = new Point(0, 4);
            this._htmlAttributesLabel.Name = "_htmlAttributesLabel";
            this._htmlAttributesLabel.Size = new Size(232, 23);
            this._htmlAttributesLabel.TabIndex = 0;
            this._htmlAttributesLabel.Text = "Dangerous Attributes Removal";
            // 
            // _doctypeTagCheckBox
            // 
            this._doctypeTagCheckBox.Location = new Point(108, 160);
            this._doctypeTagCheckBox.Name = "_doctypeTagCheckBox";
            this._doctypeTagCheckBox.TabIndex = 10;
            this._doctypeTagCheckBox.Text = "doctype";
            this._doctypeTagCheckBox.CheckedChanged += new EventHandler(this._doctypeTagCheckBox_CheckedChanged);
            // 
            // _styleTagCheckBox
            // 
            this._styleTagCheckBox.Location = new Point(108, 136);
            this._styleTagCheckBox.Name = "_styleTagCheckBox";
            this._styleTagCheckBox.TabIndex = 12;
            this._styleTagCheckBox.Text = "style";
            this._styleTagCheckBox.CheckedChanged += new EventHandler(this._styleTagCheckBox_CheckedChanged);
            // 
            // _paramTagCheckBox
            // 
            this._paramTagCheckBox.Location = new Point(8, 160);
            this._paramTagCheckBox.Name = "_paramTagCheckBox";
            this._paramTagCheckBox.TabIndex = 11;
            this._paramTagCheckBox.Text = "param";
            this._paramTagCheckBox.CheckedChanged += new EventHandler(this._paramTagCheckBox_CheckedChanged);
            // 
            // _metaTagCheckBox
            // 
            this._metaTagCheckBox.Location = new Point(108, 88);
            this._metaTagCheckBox.Name = "_metaTagCheckBox";
            this._metaTagCheckBox.TabIndex = 9;
            this._metaTagCheckBox.Text = "meta";
            this._metaTagCheckBox.CheckedChanged += new EventHandler(this._metaTagcheckBox_CheckedChanged);
            // 
            // _framesetTagCheckBox
            // 
            this._framesetTagCheckBox.Location = new Point(108, 112);
            this._framesetTagCheckBox.Name = "_framesetTagCheckBox";
            this._framesetTagCheckBox.TabIndex = 8;
            this._framesetTagCheckBox.Text = "frameset";
            this._framesetTagCheckBox.CheckedChanged += new EventHandler(this._framesetTageCheckBox_CheckedChanged);
            // 
            // _linkTagCheckBox
            // 
            this._linkTagCheckBox.Location = new Point(8, 136);
            this._linkTagCheckBox.Name = "_linkTagCheckBox";
            this._linkTagCheckBox.TabIndex = 7;
            this._linkTagCheckBox.Text = "link";
            this._linkTagCheckBox.CheckedChanged += new EventHandler(this._linkTagCheckBox_CheckedChanged);
            // 
            // _embedTagCheckBox
            // 
            this._embedTagCheckBox.Location = new Point(108, 64);
            this._embedTagCheckBox.Name = "_embedTagCheckBox";
            this._embedTagCheckBox.TabIndex = 6;
            this._embedTagCheckBox.Text = "embed";
            this._embedTagCheckBox.CheckedChanged += new EventHandler(this._embedTagCheckBox_CheckedChanged);
            // 
            // _noscriptTagCheckBox
            // 
            this._noscriptTagCheckBox.Location = new Point(108, 40);
            this._noscriptTagCheckBox.Name = "_noscriptTagCheckBox";
            this._noscriptTagCheckBox.TabIndex = 5;
            this._noscriptTagCheckBox.Text = "noscript";
            this._noscriptTagCheckBox.CheckedChanged += new EventHandler(this._noscriptTagCheckBox_CheckedChanged);
            // 
            // _frameTagCheckBox
            // 
            this._frameTagCheckBox.Location = new Point(8, 112);
            this._frameTagCheckBox.Name = "_frameTagCheckBox";
            this._frameTagCheckBox.TabIndex = 4;
            this._frameTagCheckBox.Text = "frame";
            this._frameTagCheckBox.CheckedChanged += new EventHandler(this._frameTagCheckBox_CheckedChanged);
            // 
            // _iframeTagCheckBox
            // 
            this._iframeTagCheckBox.Location = new Point(8, 88);
            this._iframeTagCheckBox.Name = "_iframeTagCheckBox";
            this._iframeTagCheckBox.TabIndex = 3;
            this._iframeTagCheckBox.Text = "iframe";
            this._iframeTagCheckBox.CheckedChanged += new EventHandler(this._iframeTagCheckBox_CheckedChanged);
            // 
            // _objectTagCheckBox
            // 
            this._objectTagCheckBox.Location = new Point(8, 64);
            this._objectTagCheckBox.Name = "_objectTagCheckBox";
            this._objectTagCheckBox.TabIndex = 2;
            this._objectTagCheckBox.Text = "object";
            this._objectTagCheckBox.CheckedChanged += new EventHandler(this._objectTagCheckBox_CheckedChanged);
            // 
            // _scriptTagCheckBox
            // 
            this._scriptTagCheckBox.Location = new Point(8, 40);
            this._scriptTagCheckBox.Name = "_scriptTagCheckBox";
            this._scriptTagCheckBox.TabIndex = 1;
            this._scriptTagCheckBox.Text = "script";
            this._scriptTagCheckBox.CheckedChanged += new EventHandler(this._scriptTagCheckBox_CheckedChanged);
            // 
            // panel2
            // 
            this.panel2.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
            this.panel2.BorderStyle = BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this._htmlTagsLabel);
            this.panel2.Location = new Point(4, 9);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(191, 26);
            this.panel2.TabIndex = 0;
            // 
            // _htmlTagsLabel
            // 
            this._htmlTagsLabel.Location = new Point(0, 4);
            this._htmlTagsLabel.Name = "_htmlTagsLabel";
            this._htmlTagsLabel.Size = new Size(232, 23);
            this._htmlTagsLabel.TabIndex = 0;
            this._htmlTagsLabel.Text = "Dangerous Tags Removal";
            // 
            // _theStatusBar
            // 
            this._theStatusBar.Location = new Point(0, 700);
            this._theStatusBar.Name = "_theStatusBar";
            this._theStatusBar.Panels.AddRange(new StatusBarPanel[] {
                                                                        this._descStatusBarPanel,
                                                                        this._progressStatusBarPanel,
                                                                        this._emptyStatusBarPanel});
            this._theStatusBar.ShowPanels = true;
            this._theStatusBar.Size = new Size(1028, 21);
            this._theStatusBar.TabIndex = 8;
            this._theStatusBar.Text = "statusBar1";
            this._theStatusBar.DrawItem += new StatusBarDrawItemEventHandler(this._theStatusBar_DrawItem);
            // 
            // _descStatusBarPanel
            // 
            this._descStatusBarPanel.Width = 850;
            // 
            // _progressStatusBarPanel
            // 
            this._progressStatusBarPanel.Style = StatusBarPanelStyle.OwnerDraw;
            this._progressStatusBarPanel.Width = 150;
            // 
            // _emptyStatusBarPanel
            // 
            this._emptyStatusBarPanel.Width = 28;
            // 
            // statusBarPanel1
            // 
            this.statusBarPanel1.Width = 10;
            // 
            // SaveHtmlDialog
            // 
            this.AutoScaleBaseSize = new Size(8, 18);
            this.ClientSize = new Size(1028, 721);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this._theSplitter);
            this.Controls.Add(this._navigatorBarView);
            this.Controls.Add(this._theStatusBar);
            this.Name = "SaveHtmlDialog";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Calterix NetNotes - Import Article";
            this.WindowState = FormWindowState.Maximized;
            this.Resize += new EventHandler(this.SaveHtmlDialog_Resize);
            this.panel1.ResumeLayout(false);
            this._editorPanel.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this._articleEditorPanel.ResumeLayout(false);
            this._attachmentPanel.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel7.ResumeLayout(false);
            this._ButtonsPanel.ResumeLayout(false);
            this._InputPanel.ResumeLayout(false);
            this._navigatorBarView.ResumeLayout(false);
            this._libraryBar.ResumeLayout(false);
            this._settingBar.ResumeLayout(false);
            this._settingsPanel.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this._descStatusBarPanel.EndInit();
            this._progressStatusBarPanel.EndInit();
            this._emptyStatusBarPanel.EndInit();
            this.statusBarPanel1.EndInit();
            this.ResumeLayout(false);

        }
    }
}
