/*
 * Takes an mshtml page and imports it as an article into a library. It loads either the whole page
 * or the current selection into an ArticleEditor, first stripping the tags and attributes ticked
 * on the Settings tab, and saves the result as a new article node under a folder chosen in the
 * library tree. ShowMe builds the controls; applies settings, strings, images and commands; fills
 * the editor; and then shows the form modally, after which OnLoad opens the most recent or default
 * library and reselects the last used folder. The tree loads lazily and offers new folder, rename,
 * delete to the recycle bin, expand and collapse through a CommandManager whose status handlers
 * read _inProgress and the selected node. Saving adds the article node on the UI thread and hands
 * the write to a worker thread running SavePage, which marshals every UI step back with Invoke and
 * ends in EndSavePage, which closes the form.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using System.IO;
using System.Threading;
using System.Text;
using Calterix.Framework.Common;
using Calterix.Framework.WinForms;
using Calterix.Framework.IO;
using Calterix.Framework.Html;
using Calterix.Framework.Resources;
using Calterix.NetNotes.Configuration;
using Calterix.NetNotes.Components;

using mshtml;

namespace Calterix.NetNotesAPI
{
  /// <summary>
  /// Dialog that imports a web page as an article into a library
  /// </summary>
  public class SaveHtmlDialog : System.Windows.Forms.Form
  {
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.TextBox _titleTextBox;
    private System.Windows.Forms.RadioButton _wholePageRadioButton;
    private System.Windows.Forms.RadioButton _selectionRadioButton;
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.ImageList _navigatorImageList;
    private Calterix.Framework.WinForms.IconContextMenu _navigatorContextMenu;
    private System.Windows.Forms.TreeView _navigatorTreeView;
    private Calterix.Framework.WinForms.IconMenuItem menuItem2;
    private Calterix.Framework.WinForms.IconMenuItem _newFolderMenuItem;
    private Calterix.Framework.WinForms.IconMenuItem _expandMenuItem;
    private Calterix.Framework.WinForms.IconMenuItem _deleteMenuItem;
    private Calterix.Framework.WinForms.IconMenuItem _renameMenuItem;
    private System.Windows.Forms.Button _openLibraryButton;
    /// <summary>
    /// Navigator panel width in pixels. CheckSettings reads it from the options and clamps it,
    /// OnLoad applies it to the panel, and Navigator_SizeChanged writes later changes back to
    /// NetNotesOptionSettings.
    /// </summary>
    private int _navigatorWidth;
    private System.Windows.Forms.TextBox _addressTextBox;
    private System.Windows.Forms.TextBox _keywordsTextBox;
    private System.Windows.Forms.Panel _InputPanel;
    private System.Windows.Forms.Panel _ButtonsPanel;
    private System.Windows.Forms.ToolBar _commandsToolBar;
    private System.Windows.Forms.ImageList _commandsImageList;
    private System.Windows.Forms.ToolBarButton _undoToolBarButton;
    private System.Windows.Forms.ToolBarButton _redoToolBarButton;
    private System.Windows.Forms.ToolBarButton _cutToolBarButton;
    private System.Windows.Forms.ToolBarButton _copyToolBarButton;
    private System.Windows.Forms.ToolBarButton _pasteToolBarButton;
    private System.Windows.Forms.ToolBarButton toolBarButton2;
    private System.Windows.Forms.ToolBarButton _addKeywordsToolBarButton;
    private System.Windows.Forms.ToolBarButton toolBarButton3;
    private System.Windows.Forms.ToolBarButton _newFolderToolBarButton;
    private System.Windows.Forms.ToolBarButton _deleteToolBarButton;
    private System.Windows.Forms.ToolBarButton _expandToolBarButton;
    private System.Windows.Forms.ToolBarButton toolBarButton4;
    private System.Windows.Forms.Button _cancelButton;
    private System.Windows.Forms.Button _saveButton;
    private System.Windows.Forms.ToolBarButton _collapseToolBarButton;
    private Calterix.Framework.WinForms.IconMenuItem _collapseContextMenuItem;
    private Calterix.Framework.WinForms.IconMenuItem menuItem3;
    private System.Windows.Forms.ToolBarButton _openLibraryToolBarButton;
    private System.Windows.Forms.ToolBarButton _newLibraryToolBarButton;
    private System.Windows.Forms.ToolBarButton toolBarButton1;
    private System.Windows.Forms.Button _newLibraryButton;
    private System.Windows.Forms.Label _pageUrlLabel;
    private System.Windows.Forms.Label _keywordsLabel;
    private System.Windows.Forms.GroupBox _rangeSelectionGroupBox;
    /// <summary>
    /// Source page given to ShowMe. The title, address and both range radio-button handlers read
    /// from it, so it must be set before PopulateHtmlEditor checks a radio button.
    /// </summary>
    private mshtml.HTMLDocument _document = null;
    private System.Windows.Forms.Panel _navigatorPanel;
    /// <summary>
    /// True between BeforeCollapse and AfterCollapse. AfterSelect reads it so that a selection
    /// change raised during a collapse does not reload and re-expand the node being collapsed.
    /// </summary>
    private bool _nodeCollapsed = false;
    
    /// <summary>
    /// Root node of the loaded library, or null while none is loaded. Save, new folder, rename and
    /// delete all consult its ReadOnly flag.
    /// </summary>
    private Calterix.NetNotes.Components.NavigatorTreeNode _currentLibraryNode = null;
    /// <summary>
    /// Recycle bin node under the library root. Deleting a node outside it moves the node here, and
    /// UpdateDeleteContentsCommand switches its icon between image 5 and image 7 depending on
    /// whether it has children.
    /// </summary>
    private Calterix.NetNotes.Components.NavigatorTreeNode _recycleBinNode = null;
    /// <summary>
    /// Created by CreateCommands during ShowMe. Many handlers call UpdateCommandStatus on it, so a
    /// handler that fires before CreateCommands has run would find it null.
    /// </summary>
    private Calterix.Framework.WinForms.CommandManager _commandManager = null;
    /// <summary>
    /// Node last reported by AfterSelect. The NavigatorSelectedNode* predicates,
    /// ExecuteNewFolderCommand and SavePage read it, while several other handlers use
    /// _navigatorTreeView.SelectedNode directly.
    /// </summary>
    private Calterix.NetNotes.Components.NavigatorTreeNode _currentSelectedNode = null;
    /// <summary>
    /// Worker thread that runs SavePage. The cancel button aborts it while a save is in progress.
    /// </summary>
    private Thread _downloadThread = null;
    /// <summary>
    /// Set by BeginSavePage and cleared by EndSavePage. While it is true, most commands are
    /// disabled and OnClosing refuses to close the form.
    /// </summary>
    private bool _inProgress = false;
    /// <summary>
    /// Article node that the save button adds to the tree and SavePage writes to disk. EndSavePage
    /// removes it again when the content could not be saved.
    /// </summary>
    private Calterix.NetNotes.Components.NavigatorTreeNode _newAritcleNode = null;
    private System.Windows.Forms.TabControl _navigatorTabControl;
    private System.Windows.Forms.TabPage _contentsTabPage;
    private System.Windows.Forms.TabPage _settingsTabPage;
    private System.Windows.Forms.Panel _settingsPanel;
    private System.Windows.Forms.Panel panel2;
    private System.Windows.Forms.CheckBox _scriptTagCheckBox;
    private System.Windows.Forms.CheckBox _objectTagCheckBox;
    private System.Windows.Forms.CheckBox _frameTagCheckBox;
    private System.Windows.Forms.CheckBox _noscriptTagCheckBox;
    private System.Windows.Forms.CheckBox _embedTagCheckBox;
    private System.Windows.Forms.CheckBox _linkTagCheckBox;
    private System.Windows.Forms.CheckBox _framesetTagCheckBox;
    private System.Windows.Forms.CheckBox _metaTagCheckBox;
    private System.Windows.Forms.CheckBox _paramTagCheckBox;
    private System.Windows.Forms.CheckBox _styleTagCheckBox;
    private System.Windows.Forms.Panel panel3;
    private System.Windows.Forms.CheckBox _styleAttrCheckBox;
    private System.Windows.Forms.CheckBox _classAttrCheckBox;
    private System.Windows.Forms.CheckBox _onloadAttrCheckBox;
    private System.Windows.Forms.Label _htmlTagsLabel;
    private System.Windows.Forms.Label _htmlAttributesLabel;
    private System.Windows.Forms.CheckBox _idAttrCheckBox;
    private System.Windows.Forms.CheckBox _doctypeTagCheckBox;
    private System.Windows.Forms.CheckBox _iframeTagCheckBox;
    /// <summary>
    /// Index of the link-list column used for the last sort. Clicking that same column again flips
    /// the order instead of resetting it.
    /// </summary>
    private int _linkListViewSortColumn = 0;
    private System.Windows.Forms.Splitter _theSplitter;
    private System.Windows.Forms.Panel _editorPanel;
    private System.Windows.Forms.Panel _attachmentPanel;
    private System.Windows.Forms.ListView _linkListView;
    private System.Windows.Forms.Panel panel4;
    private System.Windows.Forms.Label _downloadAttachmentLabel;
    private System.Windows.Forms.CheckBox _onmouseoverAttrCheckBox;
    private System.Windows.Forms.CheckBox _onmouseoutAttrCheckBox;
    private System.Windows.Forms.ToolBarButton _selectAttachmentToolBarButton;
    private System.Windows.Forms.ToolTip _theToolTip;
    private Panel panel5;
    private Splitter splitter1;
    private Button _refreshAttachmentsListButton;
    private Panel panel6;
    private CheckBox _showAttachmentsListCheckBox;
    private Label _articleNameLabel;
    private StatusBar _theStatusBar;
    private StatusBarPanel _descStatusBarPanel;
    private ArticleEditor _articleEditor;
    private Panel _articleEditorPanel;
    private ToolBarButton toolBarButton5;
    private Panel panel7;
    private StatusBarPanel statusBarPanel1;
    private StatusBarPanel _progressStatusBarPanel;
    /// <summary>
    /// Latest progress values reported by the editor. The owner-drawn status panel fills
    /// _progress/_progressMax of its width; for example, 30 of 120 fills a quarter.
    /// </summary>
    private int _progress = 0;
    private int _progressMax = 100;
    private StatusBarPanel _emptyStatusBarPanel;

    /// <summary>
    /// InitializeComponent is called from ShowMe, not here, so every control field stays null until
    /// ShowMe runs. OnLoad and all handlers depend on that call having happened.
    /// </summary>
    public SaveHtmlDialog()
    {
      
    }

    /// <summary>
    /// Null until InitNavigator or LoadLibrary has placed a library root in the tree.
    /// </summary>
    public NavigatorTreeNode CurrentLibraryNode
    {
      get { return _currentLibraryNode; }
    }

    protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
    {
      // While a save runs, the click asks whether to abort the download thread. When the form is
      // idle, the click handler calls Close instead.
      _cancelButton.PerformClick();
      // The close is vetoed as long as _inProgress is set. The form then stays open until
      // EndSavePage clears the flag and calls Close itself.
      if (this._inProgress)
      {
        e.Cancel = true;
      }
    }

    /// <summary>
    /// Switches button-like controls to FlatStyle.System, but only when all four conditions hold.
    /// The version test needs a major version above 4 and a minor version above 0, so 5.1 passes
    /// while 6.0 fails because its minor part is 0. It also requires the visual-style option to
    /// equal 1 and a .manifest file to sit next to the executable.
    /// </summary>
    private void ChangeToXPStyleForButtonBase()
    {
      // Change controls to Winodws XP style as possible
      if ((Environment.OSVersion.Version.Major > 4)
        && (Environment.OSVersion.Version.Minor > 0)
        && (NetNotesOptionSettings.WindowsVisualStyle == 1)
        && (Calterix.Framework.IO.FileManager.Exists(Application.ExecutablePath + ".manifest")))
      {
        // The test compares the direct base class, so Button, CheckBox and RadioButton match, but
        // a class derived from one of them does not. Children of each top-level control are
        // handled by RecursivelyFormatForWinXP.
        for (int i = 0; i < this.Controls.Count; i++)
        {
          // Only ButtonBase (button and checking box) of the root level will be changed
          if (this.Controls[i].GetType().BaseType == typeof(ButtonBase))
          {
            ((ButtonBase)this.Controls[i]).FlatStyle = FlatStyle.System;
          }

          // Dig in children controls
          RecursivelyFormatForWinXP(this.Controls[i]);
        }
      }
    }

    /// <summary>
    /// Walks every descendant of control depth first and applies the same direct-base ButtonBase
    /// test at each level.
    /// </summary>
    private void RecursivelyFormatForWinXP(Control control)
    {
      for (int i = 0; i < control.Controls.Count; i++)
      {
        // Only ButtonBase (button and checking box) of the root level will be changed
        if (control.Controls[i].GetType().BaseType == typeof(ButtonBase))
        {
          ((ButtonBase)control.Controls[i]).FlatStyle = FlatStyle.System;
        }

        // Dig in children controls
        if (control.Controls.Count > 0)
        {
          // Recursion ends at leaf controls, because their Controls collection is empty and the
          // loop body never runs.
          RecursivelyFormatForWinXP(control.Controls[i]);
        }
      }
    }

    protected override void OnLoad(EventArgs e)
    {
      // base.OnLoad raises the Load event before the library is opened.
      base.OnLoad (e);

      // Styling runs here rather than in the constructor because the controls only exist once
      // ShowMe has called InitializeComponent.
      ChangeToXPStyleForButtonBase();

      Cursor.Current = Cursors.WaitCursor;
      // Applies the width that CheckSettings clamped during ShowMe.
      this._navigatorPanel.Size = new Size(this._navigatorWidth,
        this._navigatorPanel.Size.Height);

      // Taskes about navigator
      bool libraryLoaded = false;
      // Libraries are tried in a fixed order: the most recently opened one, then the default
      // library, and finally the user is prompted. For example, if the recent library file has
      // been deleted, InitNavigator throws, the entry is dropped and the default library is tried
      // next.
      string lastestOpenedLibrary = NetNotesConfigurationSettings.LatestOpenedLibrary;
      if (lastestOpenedLibrary != null && lastestOpenedLibrary != string.Empty)
      {
        try
        {
          // InitNavigator throws when the index cannot be loaded. The catch removes that path from
          // the recent list so the next start does not try it again.
          this.InitNavigator(lastestOpenedLibrary);
          libraryLoaded = true;
        }
        catch
        {
          libraryLoaded = false;
          NetNotesConfigurationSettings.RemoveRecentOpenedLibrary(lastestOpenedLibrary);
        }
      }
      // Reached when there was no recent library or it failed to load.
      if (!libraryLoaded)
      {
        // Load default library
        string defaultLibrary = NetNotesOptionSettings.DefaultLibrary;
        if (defaultLibrary != null && defaultLibrary != string.Empty)
        {
          try
          {
            this.InitNavigator(defaultLibrary);
            // A successful load of the default library also records it as the most recently opened
            // one.
            NetNotesConfigurationSettings.PersisentRecentOpenedLibrary(defaultLibrary);
          }
          catch
          {
            // A failing default library is cleared from both the option and the recent list, so it
            // is not retried.
            NetNotesOptionSettings.DefaultLibrary = string.Empty;
            NetNotesConfigurationSettings.RemoveRecentOpenedLibrary(defaultLibrary);
          }
        }
      }

      // Prompt the user to load library if no library loaded
      if (_currentLibraryNode == null)
      {
        // PerformClick shows OpenLibraryDialog modally. Whether a library is loaded afterwards
        // depends on that dialog, which is why every later step still checks _currentLibraryNode
        // for null.
        this._openLibraryButton.PerformClick();
      }

      // If the current library is MyNotes library which is used to store
      // the user notes and comments, make it read only
      string location = Assembly.GetCallingAssembly().Location;
      // The MyNotes path is the directory part of the calling assembly's location, including its
      // trailing separator, followed by "MyNotes". It is compared with the library path ignoring
      // case.
      string myNotesIndexFile = location.Substring(0,
        location.LastIndexOf(DirectoryManager.DirectorySeparatorChar) + 1) +
        "MyNotes";
      if (_currentLibraryNode != null && string.Compare (
        this.CurrentLibraryNode.Path, myNotesIndexFile, true) == 0)
      {
        // ReadOnly makes save, new folder, folder rename and delete show warnings instead of
        // changing the library.
        this.CurrentLibraryNode.ReadOnly = true;
      }

      // Expand to the latest opened node
      if (_currentLibraryNode != null)
      {
        // The folder is stored per library path; SavePage writes it after each save.
        string lastOpenedFolderPath = NetNotesConfigurationSettings.GetLatestOpenedFolder(_currentLibraryNode.Path);
        if (lastOpenedFolderPath != null && lastOpenedFolderPath != string.Empty)
        {
          NavigatorTreeNode lastOpenedFolderNode = null;
          // A stored path equal to the library's own path selects the root itself; any other path
          // is looked up with FindNodeByPathW.
          if (string.Compare(_currentLibraryNode.Path, lastOpenedFolderPath, true) == 0)
          {
            lastOpenedFolderNode = _currentLibraryNode;
          }
          else
          {
            lastOpenedFolderNode = _currentLibraryNode.FindNodeByPathW(
              lastOpenedFolderPath, true);
          }
          if (lastOpenedFolderNode != null)
          {
            try
            {
              // Loading errors are ignored here. A folder that fails to load reports IsWrong, and
              // the check below keeps such a folder from being selected.
              lastOpenedFolderNode.LoadChildNodes(false, false, true, false);
            }
            catch
            {
            }

            if (!lastOpenedFolderNode.IsWrong)
            {
              // Setting SelectedNode raises AfterSelect, which loads and expands the folder and
              // sets _currentSelectedNode, the field the status-bar step below reads.
              _navigatorTreeView.SelectedNode = lastOpenedFolderNode;
            }
          }
        }
      }

      // Outline the current node path
      if (_currentSelectedNode != null && !_currentSelectedNode.IsArticle)
      {
        // A selected folder shows its path relative to the library. No selection, or an article,
        // shows the Ready message.
        _descStatusBarPanel.Text = _currentSelectedNode.RelativePath;
      }
      else
      {
        _descStatusBarPanel.Text = 
          NetNotesConfigurationSettings.ResourceManager.GetString("Message.Ready");
      }

      // Update command status
      _commandManager.UpdateCommandStatus();

      // The handler is attached only after the initial width has been applied, so only later
      // changes made by the user are written back to the options.
      this._navigatorPanel.SizeChanged += new EventHandler(this.Navigator_SizeChanged);
      Cursor.Current = Cursors.Default;
    }

    /// <summary>
    /// Initialize navigator by a given library name
    /// </summary>
    /// <param name="libraryName">Full name of the library index file</param>
    public void InitNavigator(string libraryName)
    {
      // BeginUpdate is matched by an EndUpdate on both the success path and the failure path. The
      // failure path rethrows so that OnLoad can drop the library from the recent list.
      this._navigatorTreeView.BeginUpdate();
      try
      {
        // Clean nodes
        this._navigatorTreeView.Nodes.Clear();

        // Load Root Node
        this._navigatorTreeView.Tag = libraryName.Substring(0,
          libraryName.LastIndexOf(DirectoryManager.DirectorySeparatorChar) + 1);
        // The tree's Tag has just been set to the folder part of libraryName, up to and including
        // its last separator, so a name like lib/notes.xml gives lib/. The root node itself is
        // built from the full index file name.
        this._currentLibraryNode = new NavigatorTreeNode(libraryName);
        this._navigatorTreeView.Nodes.Add(this._currentLibraryNode);

        // A missing recycle bin is recreated with a new GUID as its file name. A bin whose text
        // differs from the configured name is renamed to match, and its folder is moved on disk.
        _recycleBinNode = _currentLibraryNode.GetRecycleBinNode();
        string recycleBinName = NetNotesOptionSettings.DefaultRecycleBinName;
        if (_recycleBinNode == null)
        {
          // Add RecyleBin node to repair missing RecyleBin node
          // Generate a temp guid for FileName
          _recycleBinNode = new NavigatorTreeNode(Guid.NewGuid().ToString(),
            NavigatorTreeNodeType.RecycleBin, recycleBinName);

          // The library is saved after the new bin is added to it, and then the bin is saved as
          // well.
          this._currentLibraryNode.Nodes.Add(_recycleBinNode);

          this._currentLibraryNode.Save();
          this._recycleBinNode.Save();
        }
        else if (_recycleBinNode.Text != recycleBinName)
        {
          // Physical folder name change
          string oldPath = _recycleBinNode.Path;
          // Path follows Text, so reading Path before and after the assignment gives the old and
          // the new folder location.
          _recycleBinNode.Text = recycleBinName;
          string newPath = _recycleBinNode.Path;

          this._currentLibraryNode.Save();
          this._recycleBinNode.Save();

          // The move runs after both saves. If it throws, the catch below ends the update and
          // rethrows to the caller.
          DirectoryManager.Move(oldPath, newPath);
        }

        // Expand the first level to reduce the startup time
        try
        {
          // Only the recycle bin's children are loaded here, and any error doing so is ignored.
          // The root is then selected and expanded, and selecting it raises AfterSelect.
          this._recycleBinNode.LoadChildNodes(false, false, true, false);
        }
        catch
        {
        }
        this._navigatorTreeView.SelectedNode = this._currentLibraryNode;
        this._currentLibraryNode.Expand();

        // If the current library is MyNotes library which is used to store
        // the user notes and comments, make it read only
        string location = Assembly.GetCallingAssembly().Location;
        string myNotesIndexFile = location.Substring(0,
          location.LastIndexOf(DirectoryManager.DirectorySeparatorChar) + 1) +
          "MyNotes";
        // Same read-only test as in OnLoad, repeated so that a library opened later through this
        // public method is also protected.
        if (_currentLibraryNode != null && string.Compare (
          this.CurrentLibraryNode.Path, myNotesIndexFile, true) == 0)
        {
          this.CurrentLibraryNode.ReadOnly = true;
        }

        this._navigatorTreeView.EndUpdate();
      }
      catch (Exception exc)
      {
        // EndUpdate runs before the rethrow so the tree does not stay frozen after a failed load.
        this._navigatorTreeView.EndUpdate();
        throw exc;
      }
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      // components owns the two image lists and the tooltip created with it in
      // InitializeComponent.
      if(disposing)
      {
        if ( null != components )
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this._navigatorTreeView = new System.Windows.Forms.TreeView();
      this._navigatorImageList = new System.Windows.Forms.ImageList(this.components);
      this._theSplitter = new System.Windows.Forms.Splitter();
      this.panel1 = new System.Windows.Forms.Panel();
      this._editorPanel = new System.Windows.Forms.Panel();
      this.panel5 = new System.Windows.Forms.Panel();
      this._articleEditorPanel = new System.Windows.Forms.Panel();
      this._articleEditor = new Calterix.NetNotes.Components.ArticleEditor();
      this.splitter1 = new System.Windows.Forms.Splitter();
      this._attachmentPanel = new System.Windows.Forms.Panel();
      this._linkListView = new System.Windows.Forms.ListView();
      this.panel4 = new System.Windows.Forms.Panel();
      this.panel7 = new System.Windows.Forms.Panel();
      this._refreshAttachmentsListButton = new System.Windows.Forms.Button();
      this._downloadAttachmentLabel = new System.Windows.Forms.Label();
      this._commandsToolBar = new System.Windows.Forms.ToolBar();
      this._newLibraryToolBarButton = new System.Windows.Forms.ToolBarButton();
      this._openLibraryToolBarButton = new System.Windows.Forms.ToolBarButton();
      this._newFolderToolBarButton = new System.Windows.Forms.ToolBarButton();
      this.toolBarButton1 = new System.Windows.Forms.ToolBarButton();
      this._deleteToolBarButton = new System.Windows.Forms.ToolBarButton();
      this._expandToolBarButton = new System.Windows.Forms.ToolBarButton();
      this._collapseToolBarButton = new System.Windows.Forms.ToolBarButton();
      this.toolBarButton2 = new System.Windows.Forms.ToolBarButton();
      this._undoToolBarButton = new System.Windows.Forms.ToolBarButton();
      this._redoToolBarButton = new System.Windows.Forms.ToolBarButton();
      this.toolBarButton3 = new System.Windows.Forms.ToolBarButton();
      this._cutToolBarButton = new System.Windows.Forms.ToolBarButton();
      this._copyToolBarButton = new System.Windows.Forms.ToolBarButton();
      this._pasteToolBarButton = new System.Windows.Forms.ToolBarButton();
      this.toolBarButton4 = new System.Windows.Forms.ToolBarButton();
      this._addKeywordsToolBarButton = new System.Windows.Forms.ToolBarButton();
      this._selectAttachmentToolBarButton = new System.Windows.Forms.ToolBarButton();
      this.toolBarButton5 = new System.Windows.Forms.ToolBarButton();
      this._commandsImageList = new System.Windows.Forms.ImageList(this.components);
      this._ButtonsPanel = new System.Windows.Forms.Panel();
      this._newLibraryButton = new System.Windows.Forms.Button();
      this._saveButton = new System.Windows.Forms.Button();
      this._cancelButton = new System.Windows.Forms.Button();
      this._openLibraryButton = new System.Windows.Forms.Button();
      this._InputPanel = new System.Windows.Forms.Panel();
      this._titleTextBox = new System.Windows.Forms.TextBox();
      this._articleNameLabel = new System.Windows.Forms.Label();
      this._keywordsTextBox = new System.Windows.Forms.TextBox();
      this._pageUrlLabel = new System.Windows.Forms.Label();
      this._rangeSelectionGroupBox = new System.Windows.Forms.GroupBox();
      this._selectionRadioButton = new System.Windows.Forms.RadioButton();
      this._wholePageRadioButton = new System.Windows.Forms.RadioButton();
      this._keywordsLabel = new System.Windows.Forms.Label();
      this._addressTextBox = new System.Windows.Forms.TextBox();
      this._navigatorContextMenu = new Calterix.Framework.WinForms.IconContextMenu();
      this._newFolderMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
      this.menuItem2 = new Calterix.Framework.WinForms.IconMenuItem();
      this._deleteMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
      this._renameMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
      this.menuItem3 = new Calterix.Framework.WinForms.IconMenuItem();
      this._expandMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
      this._collapseContextMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
      this._navigatorPanel = new System.Windows.Forms.Panel();
      this._navigatorTabControl = new System.Windows.Forms.TabControl();
      this._contentsTabPage = new System.Windows.Forms.TabPage();
      this._settingsTabPage = new System.Windows.Forms.TabPage();
      this._settingsPanel = new System.Windows.Forms.Panel();
      this.panel6 = new System.Windows.Forms.Panel();
      this._showAttachmentsListCheckBox = new System.Windows.Forms.CheckBox();
      this._onmouseoutAttrCheckBox = new System.Windows.Forms.CheckBox();
      this._onmouseoverAttrCheckBox = new System.Windows.Forms.CheckBox();
      this._styleAttrCheckBox = new System.Windows.Forms.CheckBox();
      this._idAttrCheckBox = new System.Windows.Forms.CheckBox();
      this._classAttrCheckBox = new System.Windows.Forms.CheckBox();
      this._onloadAttrCheckBox = new System.Windows.Forms.CheckBox();
      this.panel3 = new System.Windows.Forms.Panel();
      this._htmlAttributesLabel = new System.Windows.Forms.Label();
      this._doctypeTagCheckBox = new System.Windows.Forms.CheckBox();
      this._styleTagCheckBox = new System.Windows.Forms.CheckBox();
      this._paramTagCheckBox = new System.Windows.Forms.CheckBox();
      this._metaTagCheckBox = new System.Windows.Forms.CheckBox();
      this._framesetTagCheckBox = new System.Windows.Forms.CheckBox();
      this._linkTagCheckBox = new System.Windows.Forms.CheckBox();
      this._embedTagCheckBox = new System.Windows.Forms.CheckBox();
      this._noscriptTagCheckBox = new System.Windows.Forms.CheckBox();
      this._frameTagCheckBox = new System.Windows.Forms.CheckBox();
      this._iframeTagCheckBox = new System.Windows.Forms.CheckBox();
      this._objectTagCheckBox = new System.Windows.Forms.CheckBox();
      this._scriptTagCheckBox = new System.Windows.Forms.CheckBox();
      this.panel2 = new System.Windows.Forms.Panel();
      this._htmlTagsLabel = new System.Windows.Forms.Label();
      this._theToolTip = new System.Windows.Forms.ToolTip(this.components);
      this._theStatusBar = new System.Windows.Forms.StatusBar();
      this._descStatusBarPanel = new System.Windows.Forms.StatusBarPanel();
      this._progressStatusBarPanel = new System.Windows.Forms.StatusBarPanel();
      this._emptyStatusBarPanel = new System.Windows.Forms.StatusBarPanel();
      this.statusBarPanel1 = new System.Windows.Forms.StatusBarPanel();
      this.panel1.SuspendLayout();
      this._editorPanel.SuspendLayout();
      this.panel5.SuspendLayout();
      this._articleEditorPanel.SuspendLayout();
      this._attachmentPanel.SuspendLayout();
      this.panel4.SuspendLayout();
      this.panel7.SuspendLayout();
      this._ButtonsPanel.SuspendLayout();
      this._InputPanel.SuspendLayout();
      this._rangeSelectionGroupBox.SuspendLayout();
      this._navigatorPanel.SuspendLayout();
      this._navigatorTabControl.SuspendLayout();
      this._contentsTabPage.SuspendLayout();
      this._settingsTabPage.SuspendLayout();
      this._settingsPanel.SuspendLayout();
      this.panel6.SuspendLayout();
      this.panel3.SuspendLayout();
      this.panel2.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this._descStatusBarPanel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this._progressStatusBarPanel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this._emptyStatusBarPanel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).BeginInit();
      this.SuspendLayout();
      // 
      // _navigatorTreeView
      // 
      this._navigatorTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
      this._navigatorTreeView.HideSelection = false;
      this._navigatorTreeView.HotTracking = true;
      this._navigatorTreeView.ImageList = this._navigatorImageList;
      this._navigatorTreeView.LabelEdit = true;
      this._navigatorTreeView.Location = new System.Drawing.Point(0, 0);
      this._navigatorTreeView.Name = "_navigatorTreeView";
      this._navigatorTreeView.Size = new System.Drawing.Size(232, 672);
      this._navigatorTreeView.TabIndex = 0;
      this._navigatorTreeView.AfterCollapse += new System.Windows.Forms.TreeViewEventHandler(this._navigatorTreeView_AfterCollapse);
      this._navigatorTreeView.MouseUp += new System.Windows.Forms.MouseEventHandler(this._navigatorTreeView_MouseUp);
      this._navigatorTreeView.KeyUp += new System.Windows.Forms.KeyEventHandler(this._navigatorTreeView_KeyUp);
      this._navigatorTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this._navigatorTreeView_AfterSelect);
      this._navigatorTreeView.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this._navigatorTreeView_AfterLabelEdit);
      this._navigatorTreeView.BeforeCollapse += new System.Windows.Forms.TreeViewCancelEventHandler(this._navigatorTreeView_BeforeCollapse);
      this._navigatorTreeView.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this._navigatorTreeView_BeforeExpand);
      // 
      // _navigatorImageList
      // 
      this._navigatorImageList.ImageSize = new System.Drawing.Size(16, 16);
      this._navigatorImageList.TransparentColor = System.Drawing.Color.Transparent;
      // 
      // _theSplitter
      // 
      this._theSplitter.Location = new System.Drawing.Point(240, 0);
      this._theSplitter.Name = "_theSplitter";
      this._theSplitter.Size = new System.Drawing.Size(10, 700);
      this._theSplitter.TabIndex = 1;
      this._theSplitter.TabStop = false;
      //
      // panel1
      //
      this.panel1.AllowDrop = true;
      this.panel1.Controls.Add(this._editorPanel);
      this.panel1.Controls.Add(this._ButtonsPanel);
      this.panel1.Controls.Add(this._InputPanel);
      this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panel1.DockPadding.Left = 3;
      this.panel1.Location = new System.Drawing.Point(250, 0);
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(778, 700);
      this.panel1.TabIndex = 3;
      //
      // _editorPanel
      //
      this._editorPanel.Controls.Add(this.panel5);
      this._editorPanel.Controls.Add(this._commandsToolBar);
      this._editorPanel.Dock = System.Windows.Forms.DockStyle.Fill;
      this._editorPanel.Location = new System.Drawing.Point(3, 112);
      this._editorPanel.Name = "_editorPanel";
      this._editorPanel.Size = new System.Drawing.Size(775, 540);
      this._editorPanel.TabIndex = 14;
      // 
      // panel5
      // 
      this.panel5.Controls.Add(this._articleEditorPanel);
      this.panel5.Controls.Add(this.splitter1);
      this.panel5.Controls.Add(this._attachmentPanel);
      this.panel5.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panel5.Location = new System.Drawing.Point(23, 0);
      this.panel5.Name = "panel5";
      this.panel5.Size = new System.Drawing.Size(752, 540);
      this.panel5.TabIndex = 18;
      // 
      // _articleEditorPanel
      // 
      this._articleEditorPanel.Controls.Add(this._articleEditor);
      this._articleEditorPanel.Dock = System.Windows.Forms.DockStyle.Fill;
      this._articleEditorPanel.Location = new System.Drawing.Point(0, 0);
      this._articleEditorPanel.Name = "_articleEditorPanel";
      this._articleEditorPanel.Size = new System.Drawing.Size(752, 431);
      this._articleEditorPanel.TabIndex = 2;
      // 
      // _articleEditor
      //
      this._articleEditor.DefaultComposeSettings.BackColor = System.Drawing.Color.White;
      this._articleEditor.DefaultComposeSettings.DefaultFont = new System.Drawing.Font("Arial", 10F);
      this._articleEditor.DefaultComposeSettings.Enabled = false;
      this._articleEditor.DefaultComposeSettings.ForeColor = System.Drawing.Color.Black;
      this._articleEditor.Dock = System.Windows.Forms.DockStyle.Fill;
      this._articleEditor.DocumentEncoding = Calterix.Framework.Html.EncodingType.UNICODE_UTF8;
      this._articleEditor.IsEditMode = true;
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
      this._articleEditor.Size = new System.Drawing.Size(752, 431);
      this._articleEditor.TabIndex = 0;
      this._articleEditor.Url = "";
      this._articleEditor.ReadyStateChanged += new Calterix.Framework.Html.ReadyStateChangedHandler(this._articleEditor_ReadyStateChanged);
      this._articleEditor.MouseUp += new System.Windows.Forms.MouseEventHandler(this._articleEditor_MouseUp);
      this._articleEditor.KeyUp += new System.Windows.Forms.KeyEventHandler(this._articleEditor_KeyUp);
      // 
      // splitter1
      // 
      this.splitter1.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.splitter1.Location = new System.Drawing.Point(0, 431);
      this.splitter1.Name = "splitter1";
      this.splitter1.Size = new System.Drawing.Size(752, 6);
      this.splitter1.TabIndex = 17;
      this.splitter1.TabStop = false;
      // 
      // _attachmentPanel
      // 
      this._attachmentPanel.Controls.Add(this._linkListView);
      this._attachmentPanel.Controls.Add(this.panel4);
      this._attachmentPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
      this._attachmentPanel.Location = new System.Drawing.Point(0, 437);
      this._attachmentPanel.Name = "_attachmentPanel";
      this._attachmentPanel.Size = new System.Drawing.Size(752, 103);
      this._attachmentPanel.TabIndex = 16;
      // 
      // _linkListView
      // 
      this._linkListView.CheckBoxes = true;
      this._linkListView.Dock = System.Windows.Forms.DockStyle.Fill;
      this._linkListView.FullRowSelect = true;
      this._linkListView.HideSelection = false;
      this._linkListView.Location = new System.Drawing.Point(0, 28);
      this._linkListView.Name = "_linkListView";
      this._linkListView.Size = new System.Drawing.Size(752, 75);
      this._linkListView.Sorting = System.Windows.Forms.SortOrder.Ascending;
      this._linkListView.TabIndex = 1;
      this._linkListView.View = System.Windows.Forms.View.Details;
      this._linkListView.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this._linkListView_ColumnClick);
      // 
      // panel4
      // 
      this.panel4.BackColor = System.Drawing.SystemColors.ControlDark;
      this.panel4.Controls.Add(this.panel7);
      this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
      this.panel4.DockPadding.Left = 2;
      this.panel4.DockPadding.Right = 2;
      this.panel4.DockPadding.Top = 2;
      this.panel4.Location = new System.Drawing.Point(0, 0);
      this.panel4.Name = "panel4";
      this.panel4.Size = new System.Drawing.Size(752, 28);
      this.panel4.TabIndex = 0;
      // 
      // panel7
      // 
      this.panel7.BackColor = System.Drawing.SystemColors.Control;
      this.panel7.Controls.Add(this._refreshAttachmentsListButton);
      this.panel7.Controls.Add(this._downloadAttachmentLabel);
      this.panel7.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panel7.Location = new System.Drawing.Point(2, 2);
      this.panel7.Name = "panel7";
      this.panel7.Size = new System.Drawing.Size(748, 26);
      this.panel7.TabIndex = 2;
      // 
      // _refreshAttachmentsListButton
      // 
      this._refreshAttachmentsListButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this._refreshAttachmentsListButton.BackColor = System.Drawing.SystemColors.Control;
      this._refreshAttachmentsListButton.Location = new System.Drawing.Point(633, 2);
      this._refreshAttachmentsListButton.Name = "_refreshAttachmentsListButton";
      this._refreshAttachmentsListButton.Size = new System.Drawing.Size(110, 23);
      this._refreshAttachmentsListButton.TabIndex = 1;
      this._refreshAttachmentsListButton.Text = "Refrech";
      this._refreshAttachmentsListButton.Click += new System.EventHandler(this._refreshAttachmentsListButton_Click);
      // 
      // _downloadAttachmentLabel
      // 
      this._downloadAttachmentLabel.BackColor = System.Drawing.SystemColors.Control;
      this._downloadAttachmentLabel.Location = new System.Drawing.Point(2, 4);
      this._downloadAttachmentLabel.Name = "_downloadAttachmentLabel";
      this._downloadAttachmentLabel.Size = new System.Drawing.Size(662, 26);
      this._downloadAttachmentLabel.TabIndex = 0;
      this._downloadAttachmentLabel.Text = "Select the attachments you want to download with this article:";
      // 
      // _commandsToolBar
      // 
      this._commandsToolBar.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
      this._commandsToolBar.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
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
      this._commandsToolBar.ButtonSize = new System.Drawing.Size(24, 24);
      this._commandsToolBar.Dock = System.Windows.Forms.DockStyle.Left;
      this._commandsToolBar.DropDownArrows = true;
      this._commandsToolBar.ImageList = this._commandsImageList;
      this._commandsToolBar.Location = new System.Drawing.Point(0, 0);
      this._commandsToolBar.Name = "_commandsToolBar";
      this._commandsToolBar.ShowToolTips = true;
      this._commandsToolBar.Size = new System.Drawing.Size(23, 540);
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
      this.toolBarButton1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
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
      this.toolBarButton2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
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
      this.toolBarButton3.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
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
      this.toolBarButton4.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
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
      this.toolBarButton5.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
      // 
      // _commandsImageList
      // 
      this._commandsImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth16Bit;
      this._commandsImageList.ImageSize = new System.Drawing.Size(16, 16);
      this._commandsImageList.TransparentColor = System.Drawing.Color.Silver;
      // 
      // _ButtonsPanel
      // 
      this._ButtonsPanel.Controls.Add(this._newLibraryButton);
      this._ButtonsPanel.Controls.Add(this._saveButton);
      this._ButtonsPanel.Controls.Add(this._cancelButton);
      this._ButtonsPanel.Controls.Add(this._openLibraryButton);
      this._ButtonsPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
      this._ButtonsPanel.Location = new System.Drawing.Point(3, 652);
      this._ButtonsPanel.Name = "_ButtonsPanel";
      this._ButtonsPanel.Size = new System.Drawing.Size(775, 48);
      this._ButtonsPanel.TabIndex = 13;
      // 
      // _newLibraryButton
      // 
      this._newLibraryButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this._newLibraryButton.Location = new System.Drawing.Point(206, 12);
      this._newLibraryButton.Name = "_newLibraryButton";
      this._newLibraryButton.Size = new System.Drawing.Size(160, 28);
      this._newLibraryButton.TabIndex = 7;
      this._newLibraryButton.Text = "New Library";
      this._newLibraryButton.Click += new System.EventHandler(this._newLibraryButton_Click);
      // 
      // _saveButton
      // 
      this._saveButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this._saveButton.Location = new System.Drawing.Point(541, 12);
      this._saveButton.Name = "_saveButton";
      this._saveButton.Size = new System.Drawing.Size(110, 28);
      this._saveButton.TabIndex = 5;
      this._saveButton.Text = "Save";
      this._saveButton.Click += new System.EventHandler(this._saveButton_Click);
      // 
      // _cancelButton
      // 
      this._cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this._cancelButton.Location = new System.Drawing.Point(659, 12);
      this._cancelButton.Name = "_cancelButton";
      this._cancelButton.Size = new System.Drawing.Size(110, 28);
      this._cancelButton.TabIndex = 4;
      this._cancelButton.Text = "Cancel";
      this._cancelButton.Click += new System.EventHandler(this._cancelButton_Click);
      // 
      // _openLibraryButton
      // 
      this._openLibraryButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this._openLibraryButton.Location = new System.Drawing.Point(373, 12);
      this._openLibraryButton.Name = "_openLibraryButton";
      this._openLibraryButton.Size = new System.Drawing.Size(160, 28);
      this._openLibraryButton.TabIndex = 6;
      this._openLibraryButton.Text = "Open Library";
      this._openLibraryButton.Click += new System.EventHandler(this._openLibraryButton_Click);
      // 
      // _InputPanel
      //
      this._InputPanel.Controls.Add(this._titleTextBox);
      this._InputPanel.Controls.Add(this._articleNameLabel);
      this._InputPanel.Controls.Add(this._keywordsTextBox);
      this._InputPanel.Controls.Add(this._pageUrlLabel);
      this._InputPanel.Controls.Add(this._rangeSelectionGroupBox);
      this._InputPanel.Controls.Add(this._keywordsLabel);
      this._InputPanel.Controls.Add(this._addressTextBox);
      this._InputPanel.Dock = System.Windows.Forms.DockStyle.Top;
      this._InputPanel.Location = new System.Drawing.Point(3, 0);
      this._InputPanel.Name = "_InputPanel";
      this._InputPanel.Size = new System.Drawing.Size(775, 112);
      this._InputPanel.TabIndex = 12;
      // 
      // _titleTextBox
      // 
      this._titleTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
      | System.Windows.Forms.AnchorStyles.Right)));
      this._titleTextBox.Location = new System.Drawing.Point(128, 9);
      this._titleTextBox.Name = "_titleTextBox";
      this._titleTextBox.Size = new System.Drawing.Size(443, 25);
      this._titleTextBox.TabIndex = 2;
      this._titleTextBox.Text = "";
      this._titleTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this._titleTextBox_KeyDown);
      this._titleTextBox.DoubleClick += new System.EventHandler(this._titleTextBox_DoubleClick);
      // 
      // _articleNameLabel
      // 
      this._articleNameLabel.Location = new System.Drawing.Point(5, 9);
      this._articleNameLabel.Name = "_articleNameLabel";
      this._articleNameLabel.Size = new System.Drawing.Size(115, 23);
      this._articleNameLabel.TabIndex = 1;
      this._articleNameLabel.Text = "Article Name:";
      // 
      // _keywordsTextBox
      // 
      this._keywordsTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
      | System.Windows.Forms.AnchorStyles.Right)));
      this._keywordsTextBox.Location = new System.Drawing.Point(128, 74);
      this._keywordsTextBox.Name = "_keywordsTextBox";
      this._keywordsTextBox.Size = new System.Drawing.Size(443, 25);
      this._keywordsTextBox.TabIndex = 11;
      this._keywordsTextBox.Text = "";
      // 
      // _pageUrlLabel
      // 
      this._pageUrlLabel.Location = new System.Drawing.Point(8, 41);
      this._pageUrlLabel.Name = "_pageUrlLabel";
      this._pageUrlLabel.Size = new System.Drawing.Size(115, 23);
      this._pageUrlLabel.TabIndex = 8;
      this._pageUrlLabel.Text = "Address:";
      // 
      // _rangeSelectionGroupBox
      // 
      this._rangeSelectionGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this._rangeSelectionGroupBox.Controls.Add(this._selectionRadioButton);
      this._rangeSelectionGroupBox.Controls.Add(this._wholePageRadioButton);
      this._rangeSelectionGroupBox.Location = new System.Drawing.Point(584, 2);
      this._rangeSelectionGroupBox.Name = "_rangeSelectionGroupBox";
      this._rangeSelectionGroupBox.Size = new System.Drawing.Size(185, 97);
      this._rangeSelectionGroupBox.TabIndex = 3;
      this._rangeSelectionGroupBox.TabStop = false;
      this._rangeSelectionGroupBox.Text = "Range Selection";
      // 
      // _selectionRadioButton
      // 
      this._selectionRadioButton.Location = new System.Drawing.Point(8, 48);
      this._selectionRadioButton.Name = "_selectionRadioButton";
      this._selectionRadioButton.Size = new System.Drawing.Size(168, 34);
      this._selectionRadioButton.TabIndex = 1;
      this._selectionRadioButton.Text = "Selection";
      this._selectionRadioButton.CheckedChanged += new System.EventHandler(this._selectionRadioButton_CheckedChanged);
      // 
      // _wholePageRadioButton
      // 
      this._wholePageRadioButton.Location = new System.Drawing.Point(8, 16);
      this._wholePageRadioButton.Name = "_wholePageRadioButton";
      this._wholePageRadioButton.Size = new System.Drawing.Size(168, 34);
      this._wholePageRadioButton.TabIndex = 0;
      this._wholePageRadioButton.TabStop = true;
      this._wholePageRadioButton.Text = "Whole Page";
      this._wholePageRadioButton.CheckedChanged += new System.EventHandler(this._wholePageRadioButton_CheckedChanged);
      // 
      // _keywordsLabel
      // 
      this._keywordsLabel.Location = new System.Drawing.Point(8, 74);
      this._keywordsLabel.Name = "_keywordsLabel";
      this._keywordsLabel.Size = new System.Drawing.Size(115, 23);
      this._keywordsLabel.TabIndex = 10;
      this._keywordsLabel.Text = "Keywords:";
      // 
      // _addressTextBox
      // 
      this._addressTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
      | System.Windows.Forms.AnchorStyles.Right)));
      this._addressTextBox.Location = new System.Drawing.Point(128, 41);
      this._addressTextBox.Name = "_addressTextBox";
      this._addressTextBox.Size = new System.Drawing.Size(443, 25);
      this._addressTextBox.TabIndex = 9;
      this._addressTextBox.Text = "";
      // 
      // _navigatorContextMenu
      // 
      this._navigatorContextMenu.IconImageList = this._commandsImageList;
      this._navigatorContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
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
      // _navigatorPanel
      // 
      this._navigatorPanel.Controls.Add(this._navigatorTabControl);
      this._navigatorPanel.Dock = System.Windows.Forms.DockStyle.Left;
      this._navigatorPanel.Location = new System.Drawing.Point(0, 0);
      this._navigatorPanel.Name = "_navigatorPanel";
      this._navigatorPanel.Size = new System.Drawing.Size(240, 700);
      this._navigatorPanel.TabIndex = 4;
      // 
      // _navigatorTabControl
      // 
      this._navigatorTabControl.Alignment = System.Windows.Forms.TabAlignment.Bottom;
      this._navigatorTabControl.Controls.Add(this._contentsTabPage);
      this._navigatorTabControl.Controls.Add(this._settingsTabPage);
      this._navigatorTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
      this._navigatorTabControl.ImageList = this._commandsImageList;
      this._navigatorTabControl.Location = new System.Drawing.Point(0, 0);
      this._navigatorTabControl.Name = "_navigatorTabControl";
      this._navigatorTabControl.SelectedIndex = 0;
      this._navigatorTabControl.Size = new System.Drawing.Size(240, 700);
      this._navigatorTabControl.TabIndex = 1;
      // 
      // _contentsTabPage
      // 
      this._contentsTabPage.Controls.Add(this._navigatorTreeView);
      this._contentsTabPage.ImageIndex = 13;
      this._contentsTabPage.Location = new System.Drawing.Point(4, 4);
      this._contentsTabPage.Name = "_contentsTabPage";
      this._contentsTabPage.Size = new System.Drawing.Size(232, 672);
      this._contentsTabPage.TabIndex = 0;
      this._contentsTabPage.Text = "Contents";
      // 
      // _settingsTabPage
      // 
      this._settingsTabPage.Controls.Add(this._settingsPanel);
      this._settingsTabPage.ImageIndex = 14;
      this._settingsTabPage.Location = new System.Drawing.Point(4, 4);
      this._settingsTabPage.Name = "_settingsTabPage";
      this._settingsTabPage.Size = new System.Drawing.Size(232, 672);
      this._settingsTabPage.TabIndex = 1;
      this._settingsTabPage.Text = "Settings";
      // 
      // _settingsPanel
      // 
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
      this._settingsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
      this._settingsPanel.Location = new System.Drawing.Point(0, 0);
      this._settingsPanel.Name = "_settingsPanel";
      this._settingsPanel.Size = new System.Drawing.Size(232, 672);
      this._settingsPanel.TabIndex = 0;
      // 
      // panel6
      // 
      this.panel6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
      | System.Windows.Forms.AnchorStyles.Right)));
      this.panel6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.panel6.Controls.Add(this._showAttachmentsListCheckBox);
      this.panel6.Location = new System.Drawing.Point(5, 306);
      this.panel6.Name = "panel6";
      this.panel6.Size = new System.Drawing.Size(222, 26);
      this.panel6.TabIndex = 21;
      // 
      // _showAttachmentsListCheckBox
      // 
      this._showAttachmentsListCheckBox.Location = new System.Drawing.Point(2, 1);
      this._showAttachmentsListCheckBox.Name = "_showAttachmentsListCheckBox";
      this._showAttachmentsListCheckBox.Size = new System.Drawing.Size(216, 23);
      this._showAttachmentsListCheckBox.TabIndex = 20;
      this._showAttachmentsListCheckBox.Text = "Show Attachment List";
      this._showAttachmentsListCheckBox.CheckedChanged += new EventHandler(this._showAttachmentsListCheckBox_CheckedChanged);
      // 
      // _onmouseoutAttrCheckBox
      // 
      this._onmouseoutAttrCheckBox.Location = new System.Drawing.Point(104, 224);
      this._onmouseoutAttrCheckBox.Name = "_onmouseoutAttrCheckBox";
      this._onmouseoutAttrCheckBox.Size = new System.Drawing.Size(136, 24);
      this._onmouseoutAttrCheckBox.TabIndex = 19;
      this._onmouseoutAttrCheckBox.Text = "onmouseout";
      this._onmouseoutAttrCheckBox.CheckedChanged += new System.EventHandler(this._onmouseoutAttrCheckBox_CheckedChanged);
      // 
      // _onmouseoverAttrCheckBox
      // 
      this._onmouseoverAttrCheckBox.Location = new System.Drawing.Point(104, 248);
      this._onmouseoverAttrCheckBox.Name = "_onmouseoverAttrCheckBox";
      this._onmouseoverAttrCheckBox.Size = new System.Drawing.Size(144, 24);
      this._onmouseoverAttrCheckBox.TabIndex = 18;
      this._onmouseoverAttrCheckBox.Text = "onmouseover";
      this._onmouseoverAttrCheckBox.CheckedChanged += new System.EventHandler(this._onmouseoverAttrCheckBox_CheckedChanged);
      // 
      // _styleAttrCheckBox
      // 
      this._styleAttrCheckBox.Location = new System.Drawing.Point(8, 248);
      this._styleAttrCheckBox.Name = "_styleAttrCheckBox";
      this._styleAttrCheckBox.TabIndex = 17;
      this._styleAttrCheckBox.Text = "style";
      this._styleAttrCheckBox.CheckedChanged += new System.EventHandler(this._styleAttrCheckBox_CheckedChanged);
      // 
      // _idAttrCheckBox
      // 
      this._idAttrCheckBox.Location = new System.Drawing.Point(104, 272);
      this._idAttrCheckBox.Name = "_idAttrCheckBox";
      this._idAttrCheckBox.Size = new System.Drawing.Size(72, 24);
      this._idAttrCheckBox.TabIndex = 16;
      this._idAttrCheckBox.Text = "id";
      this._idAttrCheckBox.CheckedChanged += new System.EventHandler(this._idAttrCheckBox_CheckedChanged);
      // 
      // _classAttrCheckBox
      // 
      this._classAttrCheckBox.Location = new System.Drawing.Point(8, 272);
      this._classAttrCheckBox.Name = "_classAttrCheckBox";
      this._classAttrCheckBox.TabIndex = 15;
      this._classAttrCheckBox.Text = "class";
      this._classAttrCheckBox.CheckedChanged += new System.EventHandler(this._classAttrCheckBox_CheckedChanged);
      // 
      // _onloadAttrCheckBox
      // 
      this._onloadAttrCheckBox.Location = new System.Drawing.Point(8, 224);
      this._onloadAttrCheckBox.Name = "_onloadAttrCheckBox";
      this._onloadAttrCheckBox.TabIndex = 14;
      this._onloadAttrCheckBox.Text = "onload";
      this._onloadAttrCheckBox.CheckedChanged += new System.EventHandler(this._onloadAttrCheckBox_CheckedChanged);
      // 
      // panel3
      // 
      this.panel3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
      | System.Windows.Forms.AnchorStyles.Right)));
      this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.panel3.Controls.Add(this._htmlAttributesLabel);
      this.panel3.Location = new System.Drawing.Point(5, 192);
      this.panel3.Name = "panel3";
      this.panel3.Size = new System.Drawing.Size(222, 26);
      this.panel3.TabIndex = 13;
      // 
      // _htmlAttributesLabel
      // 
      this._htmlAttributesLabel.Location = new System.Drawing.Point(0, 4);
      this._htmlAttributesLabel.Name = "_htmlAttributesLabel";
      this._htmlAttributesLabel.Size = new System.Drawing.Size(232, 23);
      this._htmlAttributesLabel.TabIndex = 0;
      this._htmlAttributesLabel.Text = "Dangerous Attributes Removal";
      // 
      // _doctypeTagCheckBox
      // 
      this._doctypeTagCheckBox.Location = new System.Drawing.Point(104, 160);
      this._doctypeTagCheckBox.Name = "_doctypeTagCheckBox";
      this._doctypeTagCheckBox.TabIndex = 10;
      this._doctypeTagCheckBox.Text = "doctype";
      this._doctypeTagCheckBox.CheckedChanged += new System.EventHandler(this._doctypeTagCheckBox_CheckedChanged);
      // 
      // _styleTagCheckBox
      // 
      this._styleTagCheckBox.Location = new System.Drawing.Point(104, 136);
      this._styleTagCheckBox.Name = "_styleTagCheckBox";
      this._styleTagCheckBox.TabIndex = 12;
      this._styleTagCheckBox.Text = "style";
      this._styleTagCheckBox.CheckedChanged += new System.EventHandler(this._styleTagCheckBox_CheckedChanged);
      // 
      // _paramTagCheckBox
      // 
      this._paramTagCheckBox.Location = new System.Drawing.Point(8, 160);
      this._paramTagCheckBox.Name = "_paramTagCheckBox";
      this._paramTagCheckBox.TabIndex = 11;
      this._paramTagCheckBox.Text = "param";
      this._paramTagCheckBox.CheckedChanged += new System.EventHandler(this._paramTagCheckBox_CheckedChanged);
      // 
      // _metaTagCheckBox
      // 
      this._metaTagCheckBox.Location = new System.Drawing.Point(104, 88);
      this._metaTagCheckBox.Name = "_metaTagCheckBox";
      this._metaTagCheckBox.TabIndex = 9;
      this._metaTagCheckBox.Text = "meta";
      this._metaTagCheckBox.CheckedChanged += new System.EventHandler(this._metaTagcheckBox_CheckedChanged);
      // 
      // _framesetTagCheckBox
      // 
      this._framesetTagCheckBox.Location = new System.Drawing.Point(104, 112);
      this._framesetTagCheckBox.Name = "_framesetTagCheckBox";
      this._framesetTagCheckBox.TabIndex = 8;
      this._framesetTagCheckBox.Text = "frameset";
      this._framesetTagCheckBox.CheckedChanged += new System.EventHandler(this._framesetTageCheckBox_CheckedChanged);
      // 
      // _linkTagCheckBox
      // 
      this._linkTagCheckBox.Location = new System.Drawing.Point(8, 136);
      this._linkTagCheckBox.Name = "_linkTagCheckBox";
      this._linkTagCheckBox.TabIndex = 7;
      this._linkTagCheckBox.Text = "link";
      this._linkTagCheckBox.CheckedChanged += new System.EventHandler(this._linkTagCheckBox_CheckedChanged);
      // 
      // _embedTagCheckBox
      // 
      this._embedTagCheckBox.Location = new System.Drawing.Point(104, 64);
      this._embedTagCheckBox.Name = "_embedTagCheckBox";
      this._embedTagCheckBox.TabIndex = 6;
      this._embedTagCheckBox.Text = "embed";
      this._embedTagCheckBox.CheckedChanged += new System.EventHandler(this._embedTagCheckBox_CheckedChanged);
      // 
      // _noscriptTagCheckBox
      // 
      this._noscriptTagCheckBox.Location = new System.Drawing.Point(104, 40);
      this._noscriptTagCheckBox.Name = "_noscriptTagCheckBox";
      this._noscriptTagCheckBox.TabIndex = 5;
      this._noscriptTagCheckBox.Text = "noscript";
      this._noscriptTagCheckBox.CheckedChanged += new System.EventHandler(this._noscriptTagCheckBox_CheckedChanged);
      // 
      // _frameTagCheckBox
      // 
      this._frameTagCheckBox.Location = new System.Drawing.Point(8, 112);
      this._frameTagCheckBox.Name = "_frameTagCheckBox";
      this._frameTagCheckBox.TabIndex = 4;
      this._frameTagCheckBox.Text = "frame";
      this._frameTagCheckBox.CheckedChanged += new System.EventHandler(this._frameTagCheckBox_CheckedChanged);
      // 
      // _iframeTagCheckBox
      // 
      this._iframeTagCheckBox.Location = new System.Drawing.Point(8, 88);
      this._iframeTagCheckBox.Name = "_iframeTagCheckBox";
      this._iframeTagCheckBox.TabIndex = 3;
      this._iframeTagCheckBox.Text = "iframe";
      this._iframeTagCheckBox.CheckedChanged += new System.EventHandler(this._iframeTagCheckBox_CheckedChanged);
      // 
      // _objectTagCheckBox
      // 
      this._objectTagCheckBox.Location = new System.Drawing.Point(8, 64);
      this._objectTagCheckBox.Name = "_objectTagCheckBox";
      this._objectTagCheckBox.TabIndex = 2;
      this._objectTagCheckBox.Text = "object";
      this._objectTagCheckBox.CheckedChanged += new System.EventHandler(this._objectTagCheckBox_CheckedChanged);
      // 
      // _scriptTagCheckBox
      // 
      this._scriptTagCheckBox.Location = new System.Drawing.Point(8, 40);
      this._scriptTagCheckBox.Name = "_scriptTagCheckBox";
      this._scriptTagCheckBox.TabIndex = 1;
      this._scriptTagCheckBox.Text = "script";
      this._scriptTagCheckBox.CheckedChanged += new System.EventHandler(this._scriptTagCheckBox_CheckedChanged);
      // 
      // panel2
      // 
      this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
      | System.Windows.Forms.AnchorStyles.Right)));
      this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.panel2.Controls.Add(this._htmlTagsLabel);
      this.panel2.Location = new System.Drawing.Point(5, 9);
      this.panel2.Name = "panel2";
      this.panel2.Size = new System.Drawing.Size(222, 26);
      this.panel2.TabIndex = 0;
      // 
      // _htmlTagsLabel
      // 
      this._htmlTagsLabel.Location = new System.Drawing.Point(0, 4);
      this._htmlTagsLabel.Name = "_htmlTagsLabel";
      this._htmlTagsLabel.Size = new System.Drawing.Size(232, 23);
      this._htmlTagsLabel.TabIndex = 0;
      this._htmlTagsLabel.Text = "Dangerous Tags Removal";
      // 
      // _theStatusBar
      // 
      this._theStatusBar.Location = new System.Drawing.Point(0, 700);
      this._theStatusBar.Name = "_theStatusBar";
      this._theStatusBar.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
                                                                                      this._descStatusBarPanel,
                                                                                      this._progressStatusBarPanel,
                                                                                      this._emptyStatusBarPanel});
      this._theStatusBar.ShowPanels = true;
      this._theStatusBar.Size = new System.Drawing.Size(1028, 21);
      this._theStatusBar.TabIndex = 8;
      this._theStatusBar.Text = "statusBar1";
      this._theStatusBar.DrawItem += new System.Windows.Forms.StatusBarDrawItemEventHandler(this._theStatusBar_DrawItem);
      // 
      // _descStatusBarPanel
      // 
      this._descStatusBarPanel.Width = 850;
      // 
      // _progressStatusBarPanel
      // 
      this._progressStatusBarPanel.Style = System.Windows.Forms.StatusBarPanelStyle.OwnerDraw;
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
      this.AutoScaleBaseSize = new System.Drawing.Size(8, 18);
      this.ClientSize = new System.Drawing.Size(1028, 721);
      this.Controls.Add(this.panel1);
      this.Controls.Add(this._theSplitter);
      this.Controls.Add(this._navigatorPanel);
      this.Controls.Add(this._theStatusBar);
      this.Name = "SaveHtmlDialog";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "Calterix NetNotes - Import Article";
      this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
      this.Resize += new System.EventHandler(this.SaveHtmlDialog_Resize);
      this.panel1.ResumeLayout(false);
      this._editorPanel.ResumeLayout(false);
      this.panel5.ResumeLayout(false);
      this._articleEditorPanel.ResumeLayout(false);
      this._attachmentPanel.ResumeLayout(false);
      this.panel4.ResumeLayout(false);
      this.panel7.ResumeLayout(false);
      this._ButtonsPanel.ResumeLayout(false);
      this._InputPanel.ResumeLayout(false);
      this._rangeSelectionGroupBox.ResumeLayout(false);
      this._navigatorPanel.ResumeLayout(false);
      this._navigatorTabControl.ResumeLayout(false);
      this._contentsTabPage.ResumeLayout(false);
      this._settingsTabPage.ResumeLayout(false);
      this._settingsPanel.ResumeLayout(false);
      this.panel6.ResumeLayout(false);
      this.panel3.ResumeLayout(false);
      this.panel2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this._descStatusBarPanel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this._progressStatusBarPanel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this._emptyStatusBarPanel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).EndInit();
      this.ResumeLayout(false);

    }
    #endregion

    /// <summary>
    /// Renames a non-article node in the tree and on disk, persists the change and returns true. An
    /// article is left untouched and the method returns false. In trial mode it first counts the
    /// library's articles and may throw LicenseException, which the caller turns into a message.
    /// </summary>
    public bool RenameNode(string newName, NavigatorTreeNode node)
    {
      bool result = false;

      System.Windows.Forms.DialogResult dlgResult = System.Windows.Forms.DialogResult.None;
      string message = "";
      string caption = "";
      if (NetNotesConfigurationSettings.LicenseManager.DynamicLicense.IsTrial)
      {
        // The thresholds are capped at 69 and 100. For example, stored values of 80 and 150 become
        // 69 and 100, while 50 and 60 are kept as they are.
        int tmpThresholdValue1 = (int)NetNotesConfigurationSettings.LicenseManager.StaticLicense.ThresholdValue1;
        if (tmpThresholdValue1 > 69) tmpThresholdValue1 = 69;
        int tmpThresholdValue2 = (int)NetNotesConfigurationSettings.LicenseManager.StaticLicense.ThresholdValue2;
        if (tmpThresholdValue2 > 100) tmpThresholdValue2 = 100;

        int currentArtilceNumber = this._currentLibraryNode.CountArticleNode(true);
        NetNotesConfigurationSettings.ShowRemindDlgNum = currentArtilceNumber;

        // With the caps 69 and 100, a count of 100 or more throws, a count from 69 to 99 shows the
        // registration reminder and continues, and anything lower passes silently.
        if (currentArtilceNumber >= tmpThresholdValue2)
        {
          // Limit the user to create more articles
          throw new LicenseException(typeof(Calterix.NetNotesAPI.SaveHtmlDialog), this, "This copy of the software is not licenced.");
        }
        else if (currentArtilceNumber >= tmpThresholdValue1)
        {
          // Remind the user to register
          message = string.Format(NetNotesConfigurationSettings.ResourceManager.GetString("Message.RemindRegistration"),
            "\n");
          caption = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Warning");
          dlgResult = MessageBox.Show(this, message, caption, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Warning);
          if (dlgResult == System.Windows.Forms.DialogResult.Yes)
          {
            using (RegistrationDialog regDlg = new RegistrationDialog())
            {
              regDlg.ShowDialog();
            }
          }
        }
      }

      if (!node.IsArticle)
      {
        // Load children nodes to maintain history files in those folders 
        node.LoadChildNodes(false, false, false, false);

        // Path is derived from Text, so changing Text between the two reads yields the old and the
        // new folder path.
        string oldPath = node.Path;
        node.Text = newName;
        string newPath = node.Path;
        // Change the physical folder name if exists
        if (System.IO.Directory.Exists(oldPath))
        {
          // The folder is only moved when the old one exists on disk. A node without a folder just
          // gets its new text and is saved.
          System.IO.Directory.Move(oldPath, newPath);
        }

        // The node's timestamps are refreshed from the renamed folder.
        if (Calterix.Framework.IO.DirectoryManager.Exists(newPath))
        {
          DirectoryInfo info = new DirectoryInfo(newPath);
          node.CreatedDateTime = info.CreationTime;
          node.ModifiedDateTime = info.LastWriteTime;
        }

        // The parent is saved first, and then the node's own record is saved.
        if (node.Parent != null)
        {
          ((NavigatorTreeNode)node.Parent).Save();
        }
        node.Save();

        // Renaming a library also updates its recent-library entry so that the next OnLoad finds
        // it under the new path.
        if (node.IsLibrary)
        {
          NetNotesConfigurationSettings.PersisentRecentOpenedLibrary(node.Path);
        }

        // Storing the new name as the default keeps InitNavigator, which renames any bin whose
        // text differs from this option, from renaming it back on the next load.
        if (node.IsRecyleBin)
        {
          NetNotesOptionSettings.DefaultRecycleBinName = newName;
        }

        result = true;

        // Clearing IsSorted marks the parent for re-sorting, since the new name may change where
        // this node belongs.
        if (result && (node.Parent != null))
        {
          ((NavigatorTreeNode)node.Parent).IsSorted = false;
        }
      }

      return result;
    }

    /// <summary>
    /// Deletes a library index file together with the folder of the same base name next to it. For
    /// example, lib/notes.xml removes the lib/notes folder recursively and then the file. The part
    /// after the last separator must contain a dot, otherwise the Substring length becomes negative
    /// and the call throws.
    /// </summary>
    private void DeleteFileCascade(string fileNamewithPath)
    {
      string pathfileNamewithPath = fileNamewithPath.Substring(0,
        fileNamewithPath.LastIndexOf(DirectoryManager.DirectorySeparatorChar) + 1);
      // The base name runs from just after the last separator to just before the last dot.
      string fileName = fileNamewithPath.Substring(
        fileNamewithPath.LastIndexOf(DirectoryManager.DirectorySeparatorChar) + 1, 
        fileNamewithPath.LastIndexOf(".") - fileNamewithPath.LastIndexOf(DirectoryManager.DirectorySeparatorChar) - 1);

      // Index Folder
      if (System.IO.Directory.Exists(pathfileNamewithPath + fileName))
      {
        // The true argument deletes the folder and everything inside it.
        System.IO.Directory.Delete(pathfileNamewithPath + fileName, true);
      }

      // Xml configuration file
      System.IO.File.Delete(fileNamewithPath);
    }

    private void _navigatorTreeView_BeforeExpand(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
    {
      // Only the node about to expand has its children loaded, which keeps large libraries cheap
      // to open.
      NavigatorTreeNode node = (NavigatorTreeNode)e.Node;

      // Lazy load
      if (node != null && !node.IsArticle)
      {
        this._navigatorTreeView.BeginUpdate();
        try
        {
          node.LoadChildNodes(false, false, true, false);
          this._navigatorTreeView.EndUpdate();
        }
        catch
        {
          // Load errors are swallowed so that expansion continues with whatever children exist.
          this._navigatorTreeView.EndUpdate();
        }
      }
    }

    private void _navigatorTreeView_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
    {
      // Show context menu of the treeview
      Point point = new Point(e.X,e.Y);
      this._navigatorTreeView.PointToClient(point);
      // The mouse coordinates are already relative to the tree view, which is what GetNodeAt
      // expects.
      NavigatorTreeNode node = this._navigatorTreeView.GetNodeAt(point) as NavigatorTreeNode;
      if (e.Button == System.Windows.Forms.MouseButtons.Right && node != null)
      {
        // The clicked node is selected first so that the menu commands act on it.
        this._navigatorTreeView.SelectedNode = node;
        // The menu is attached only while it is shown and removed right after, so it appears only
        // for right clicks that land on a node.
        this._navigatorTreeView.ContextMenu = this._navigatorContextMenu;
        this._navigatorTreeView.ContextMenu.Show(this._navigatorTreeView, point);
        this._navigatorTreeView.ContextMenu = null;
      }
    }

    private void _navigatorTreeView_AfterLabelEdit(object sender, System.Windows.Forms.NodeLabelEditEventArgs e)
    {
      // Handles every completed label edit. Folders are validated and renamed through RenameNode;
      // library, recycle bin and article names are refused. When the edit is refused, the code may
      // put the folder back into edit mode so the user can correct the name.
      NavigatorTreeNode node = e.Node as NavigatorTreeNode;
      bool exceptionHappens = false;
      string message = "";
      string caption = "";
      // A null label means the edit ended without a new text, so nothing is renamed.
      if (e.Label != null)
      {
        if (node.IsFolder)
        {
          // Folders in the read-only library keep their names.
          if (this.CurrentLibraryNode.ReadOnly)
          {
            string message1 = NetNotesConfigurationSettings.ResourceManager.GetString("Message.NoFolderRenameInDemoLib");
            string message2 = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Warning");
            MessageBox.Show(this, message1, message2, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            e.CancelEdit = true;
          }
          else
          {
            Cursor.Current = Cursors.WaitCursor;
            this._navigatorTreeView.BeginUpdate();
            try
            {
              NavigatorTreeNode parentNode = node.Parent as NavigatorTreeNode;
              // The name is compared only against direct siblings under the same parent. A clash
              // raises NavigatorTreeNodeException, which the catch turns into the duplicate-name
              // message.
              if (parentNode != null && parentNode.FindNodeByName(e.Label, false) != null)
              {
                throw new NavigatorTreeNodeException("A node having the same name is founded: " + e.Label);
              }
              else
              {
                if (!node.IsArticle)
                {
                  // Validation runs before the empty-name check, and both throw exceptions that
                  // the catch maps to the invalid-name message for folders or articles.
                  DirectoryManager.ValidateDirectoryName(e.Label);
                  if (e.Label == string.Empty)
                  {
                    throw new InvalidDirectoryNameException("Empty folder name");
                  }
                }
                else
                {
                  FileManager.ValidateFileName(e.Label);
                  if (e.Label == string.Empty)
                  {
                    throw new InvalidFileNameException("Empty article name");
                  }
                }

                // RenameNode may throw LicenseException in trial mode; the catch handles it like
                // any other failure.
                this.RenameNode(e.Label, e.Node as NavigatorTreeNode);
                this._navigatorTreeView.EndUpdate();
                Cursor.Current = Cursors.Default;

                // Update the status bar
                this._descStatusBarPanel.Text = node.RelativePath;

                // Update command status
                this._commandManager.UpdateCommandStatus();
              }
            }
            catch (Exception exc)
            {
              // Every failure is logged, but only the exception types mapped below get a message
              // box. Other failures are just logged and the edit is cancelled.
              this._navigatorTreeView.EndUpdate();
              NetNotesConfigurationSettings.LogManager.Publish(exc);

              Cursor.Current = Cursors.Default;
              caption = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Error");

              if (exc is NavigatorTreeNodeException)
              {
                message = Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.ResourceManager.GetString(
                  "Message.DuplicatedName");
              }

              if (exc is Calterix.Framework.IO.InvalidFileNameException)
              {
                message = string.Format(NetNotesConfigurationSettings.ResourceManager.GetString("Message.InvalidContentName"),
                  NetNotesConfigurationSettings.ResourceManager.GetString("Message.InvalidArticleName"),
                  "\n\n", "\n", "\n");
              }

              if (exc is Calterix.Framework.IO.InvalidDirectoryNameException)
              {
                message = string.Format(NetNotesConfigurationSettings.ResourceManager.GetString("Message.InvalidContentName"),
                  NetNotesConfigurationSettings.ResourceManager.GetString("Message.InvalidFolderName"),
                  "\n\n", "\n", "\n");
              }

              if (exc is LicenseException)   
              {
                message = string.Format(NetNotesConfigurationSettings.ResourceManager.GetString("Message.FunctionalityDisabled"),
                  "\n");
              }

              if (message.Length > 0)
              {
                if (exc is LicenseException)  
                {
                  // Only a license failure sets exceptionHappens, which later stops the folder
                  // from being put back into edit mode.
                  DialogResult result = MessageBox.Show(this, message, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Error);
                  exceptionHappens = true;
                  if (result == System.Windows.Forms.DialogResult.Yes)
                  { 
                    using (RegistrationDialog regDlg = new RegistrationDialog())
                    {
                      regDlg.ShowDialog();
                    }
                    // After registration the same event arguments are handled again, so the rename
                    // is retried with the label the user typed.
                    this._navigatorTreeView_AfterLabelEdit(sender, e);
                  }
                }
                else
                {
                  MessageBox.Show(this, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

              }
              // Cancelling the edit restores the label the node had before.
              e.CancelEdit = true;
            }
          }
        } // if (node.IsFolder)
        else
        {
          // Can not rename library name now
          node.EndEdit(true);
          switch (node.Type)
          {
            case NavigatorTreeNodeType.Library:
              message = NetNotesConfigurationSettings.ResourceManager.GetString("Message.LibraryNameCanNotBeChanged");
              break;
            case NavigatorTreeNodeType.RecycleBin:
              message = NetNotesConfigurationSettings.ResourceManager.GetString("Message.RecycleBinNameCanNotBeChanged");
              break;
            case NavigatorTreeNodeType.Article:
              message = NetNotesConfigurationSettings.ResourceManager.GetString("Message.ArticleNameCanNotBeChanged");
              break;
          }
          caption = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Error");
          MessageBox.Show(this, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);

          e.CancelEdit = true;
        }
      }

      // A refused folder edit is reopened for correction. This is skipped after a license failure,
      // when an edit is already open, or in the read-only library.
      if (e.CancelEdit && node.IsFolder && !exceptionHappens && !node.IsEditing && !this.CurrentLibraryNode.ReadOnly)
      {
        node.BeginEdit();
      }
    }

    private void _navigatorTreeView_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
    {
      NavigatorTreeNode node = (NavigatorTreeNode)e.Node;
      if (node != null)
      {
        // Kept for the command status handlers, which run after every selection.
        this._currentSelectedNode = node;
        if (!node.IsArticle)
        {
          // When the selection changes because a collapse is under way, loading is skipped and
          // only the flag is reset.
          if (!this._nodeCollapsed)
          {
            this._navigatorTreeView.BeginUpdate();
            try
            {
              try
              {
                if (node.IsWrong)
                {
                  // A folder that previously failed to load is marked unloaded so that
                  // LoadChildNodes reads it again.
                  node.IsLoaded = false;
                }
                // A collapsed folder is loaded and expanded; an already expanded one is only
                // refreshed.
                if (!this._navigatorTreeView.SelectedNode.IsExpanded)
                {
                  node.LoadChildNodes(false, false, true, false);
                  node.Expand();
                }
                else
                {
                  node.LoadChildNodes(false, false, true, false);
                }
              }
              catch (Exception exception)
              {
                // EndUpdate runs before the modal message so the tree can repaint behind it. The
                // finally block below calls EndUpdate again.
                this._navigatorTreeView.EndUpdate();
                string message = string.Format(NetNotesConfigurationSettings.ResourceManager.GetString("Message.FolderLoadWrong"),
                  "\n");
                string caption = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Error");
                DialogResult result = MessageBox.Show(this, message, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Error);
                if (result == DialogResult.Yes)
                {
                  this.ReportError(exception, string.Empty);
                }

                // Recover from error situation
                if (node.Parent != null)
                {
                  // Selecting the parent raises AfterSelect again, this time for the parent.
                  this._navigatorTreeView.SelectedNode = node.Parent;
                }                
              }
            }
            finally
            {
              this._navigatorTreeView.EndUpdate();
            }
          }
          else
          {
            // Consumes the flag set by BeforeCollapse.
            this._nodeCollapsed = false;
          }
          // Update the status bar
          this._descStatusBarPanel.Text = node.RelativePath;
        }
        else
        {
          // Articles show no path in the status bar.
          this._descStatusBarPanel.Text = string.Empty;
        }
      }

      // Update command status
      this._commandManager.UpdateCommandStatus();
    }

    private void _navigatorTreeView_BeforeCollapse(object sender, TreeViewCancelEventArgs e)
    {
      // Read by AfterSelect; AfterCollapse clears it again.
      this._nodeCollapsed = true;
    }

    private void _navigatorTreeView_AfterCollapse(object sender, TreeViewEventArgs e)
    {
      this._nodeCollapsed = false;
    }

    /// <summary>
    /// Subscribed in ShowMe, because several status handlers require the tree to have focus.
    /// </summary>
    private void _navigatorTreeView_GotFocus(object sender, EventArgs e)
    {
      // Update command status
      this._commandManager.UpdateCommandStatus();
    }

    private void Navigator_SizeChanged(object sender, EventArgs e)
    {
      // The width is persisted only when it actually changed, which avoids redundant writes.
      if (this._navigatorWidth != this._navigatorPanel.Width)
      {
        this._navigatorWidth = this._navigatorPanel.Width;
        NetNotesOptionSettings.NavigatorWidth = this._navigatorPanel.Width;
      }
    }

    private void _selectionRadioButton_CheckedChanged(object sender, System.EventArgs e)
    {
      // The handler also fires when the button is unchecked; that case does nothing.
      if (_selectionRadioButton.Checked)
      {
        string message = string.Empty;
        string caption = string.Empty;
        // The title is reset to the page title whenever the range changes.
        this._titleTextBox.Text = this._document.title;

        try
        {
          if (this._document.selection != null)
          {
            // createRange on the page selection gives the selected fragment, whose htmlText is
            // cleaned with the pipe-separated tag and attribute lists and then loaded into the
            // editor.
            mshtml.IHTMLTxtRange range = (mshtml.IHTMLTxtRange)this._document.selection.createRange();
            if (range != null && range.htmlText != null && range.htmlText != string.Empty)
            {
              Calterix.Framework.Html.HtmlDocument doc = new Calterix.Framework.Html.HtmlDocument();
              doc.LoadHtml(range.htmlText);
              doc.CleanHtml(this.ConcatRemovalHtmlTags(), this.ConcatRemovalHtmlAttributes());
              this._articleEditor.LoadText(doc.DocumentNode.OuterHtml);
            }
            else
            {
              // An empty selection falls back to the whole page and shows a warning.
              message = NetNotesConfigurationSettings.ResourceManager.GetString("Message.NoSelectionInArticle");
              caption = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Warning");
              MessageBox.Show(this, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);

              // Restore the state
              this._wholePageRadioButton.Checked = true;
              // Checking the whole-page button in the same group box already unchecks this one,
              // and it raises the whole-page handler, which reloads the full page.
              this._selectionRadioButton.Checked = false;
            }
          }
        }
        catch
        {
          // Any failure reading the selection takes the same fallback as an empty selection.
          message = NetNotesConfigurationSettings.ResourceManager.GetString("Message.NoSelectionInArticle");
          caption = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Warning");
          MessageBox.Show(this, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);

          // Restore the state
          this._wholePageRadioButton.Checked = true;
          this._selectionRadioButton.Checked = false;
        }
      }
    }

    private void _wholePageRadioButton_CheckedChanged(object sender, System.EventArgs e)
    {
      // The handler runs only when the button becomes checked and the page has a root element.
      if (_wholePageRadioButton.Checked && this._document != null && this._document.documentElement != null)
      {
        try
        {
          Calterix.Framework.Html.HtmlDocument doc = new Calterix.Framework.Html.HtmlDocument();
          // innerHTML of the root element is the markup inside the html tag. It is cleaned with
          // the current settings, so changing the checkboxes takes effect only after the range is
          // chosen again or on save.
          doc.LoadHtml(this._document.documentElement.innerHTML);
          doc.CleanHtml(this.ConcatRemovalHtmlTags(), this.ConcatRemovalHtmlAttributes());
          this._articleEditor.LoadText(doc.DocumentNode.OuterHtml);
          this._titleTextBox.Text = this._document.title;
        }
        catch (Exception exc)
        {
          // Operation failed
          string message = NetNotesConfigurationSettings.ResourceManager.GetString("Message.OperationFailed");
          // ReportError logs the failure and asks whether to show the exception details.
          this.ReportError(exc, message);
        }
      }
    }

    private void _openLibraryButton_Click(object sender, System.EventArgs e)
    {
      // The command handler does not use its argument, so passing null is enough.
      this.ExecuteOpenLibraryCommand(null);
    }

    private void _cancelButton_Click(object sender, System.EventArgs e)
    {
      // During a save the button asks to abort; otherwise it simply closes the form.
      if (this._inProgress)
      {
        DialogResult result = DialogResult.None;
        string message = "";
        string caption = "";
        message = NetNotesConfigurationSettings.ResourceManager.GetString("Message.CancelArticleCapture");
        caption = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Confirm");
        result = MessageBox.Show(this, message, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        if (result == DialogResult.Yes && this._downloadThread != null)
        {
          this._descStatusBarPanel.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Cancelling");
          // Abort raises ThreadAbortException inside SavePage. Its catch and finally blocks still
          // run, so EndSavePage resets the form and closes it.
          this._downloadThread.Abort();
        }
      }
      else
      {
        this.Close();
      }
    }

    /// <summary>
    /// Validates the title, resolves the target folder, handles duplicate names and the trial
    /// limit, adds the new article node and then starts SavePage on a worker thread. Every failure
    /// before the thread starts is reported here.
    /// </summary>
    private void _saveButton_Click(object sender, System.EventArgs e)
    {
      DialogResult result = DialogResult.None;
      string message = "";
      string caption = "";

      // Without a library, Save only opens the library dialog; the user has to click Save again
      // afterwards.
      if (this._currentLibraryNode == null)
      {
        this._openLibraryButton.PerformClick();
        return;
      }

      // In the read-only library the user is offered a new library on Yes or the open dialog on
      // No, and nothing is saved.
      if (this.CurrentLibraryNode.ReadOnly)
      {
        message = string.Format(NetNotesConfigurationSettings.ResourceManager.GetString("Message.RemindCreateLibrary"),
          NetNotesConfigurationSettings.ResourceManager.GetString("Message.NoSaveArticleInDemoLib"));
        caption = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Confirm");
        result = MessageBox.Show(this, message, caption, 
          MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        if (result == System.Windows.Forms.DialogResult.Yes)
        {
          this._newLibraryButton.PerformClick();
        }
        else
        {
          this._openLibraryButton.PerformClick();
        }
        return;
      }

      NavigatorTreeNode node = this._navigatorTreeView.SelectedNode as NavigatorTreeNode;
      if (node != null)
      {
        Cursor.Current = Cursors.WaitCursor;
        // Selected node defintion should be changed from newFolder to node.ParentNode.
        if (node.IsArticle)
        {
          // When an article is selected, the article is saved next to it, in its parent folder.
          this._navigatorTreeView.SelectedNode = node.Parent;
          node = node.Parent as NavigatorTreeNode;
        }

        try
        {
          string newNodeName = string.Empty;
          if (this._titleTextBox.Text.Trim() != null)
          {
            newNodeName = this._titleTextBox.Text.Trim();
          }
          // A name that fails the file manager's checks ends up in the catch below, where
          // InvalidFileNameException shows the invalid-name message and focuses the title.
          FileManager.ValidateFilePath(newNodeName);

          // Check empty article name
          if (newNodeName == string.Empty)
          {
            Cursor.Current = Cursors.Default;
            message = NetNotes.Configuration.NetNotesConfigurationSettings.ResourceManager.GetString(
              "Message.EmptyArticleName");
            caption = NetNotes.Configuration.NetNotesConfigurationSettings.ResourceManager.GetString(
              "Message.Error");
            MessageBox.Show(this, message, caption, 
              MessageBoxButtons.OK, MessageBoxIcon.Error);
            this._titleTextBox.Focus();
            this._titleTextBox.SelectAll();
          }
          else
          {
            // Check dupilicated name
            NavigatorTreeNode duplicatedContentNode = node.FindNodeByName(
              newNodeName, false);
            // On a duplicate name, Yes replaces the existing article, while No returns to the
            // title box with the name selected.
            bool contentNodeCreatable = true;
            if (duplicatedContentNode != null)
            {
              message = string.Format(NetNotesConfigurationSettings.ResourceManager.GetString("Message.DuplicateArticleName"),
                "\n");
              caption = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Warning");
              result = MessageBox.Show(this, message, caption, 
                MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
              if (result == DialogResult.No)
              {
                Cursor.Current = Cursors.Default;
                this._titleTextBox.Focus();
                this._titleTextBox.SelectAll();
                contentNodeCreatable = false;
              }
              else
              {
                // The replaced article's recent-article entry is removed before the node itself is
                // removed from its folder.
                NetNotesConfigurationSettings.RemoveRecentOpenedArticle(this._currentLibraryNode.Path, duplicatedContentNode.RelativePath);

                this._navigatorTreeView.BeginUpdate();
                try
                {
                  node.RemoveChild(duplicatedContentNode);
                  this._navigatorTreeView.EndUpdate();
                }
                catch (Exception exc)
                {
                  this._navigatorTreeView.EndUpdate();
                  throw exc;
                }
                contentNodeCreatable = true;
              }
            }

            if (contentNodeCreatable)
            {
              // Same trial limit as RenameNode: with the caps 69 and 100, a library already
              // holding 100 articles throws LicenseException, which the catch below handles.
              if (NetNotesConfigurationSettings.LicenseManager.DynamicLicense.IsTrial)
              {
                int tmpThresholdValue1 = (int)NetNotesConfigurationSettings.LicenseManager.StaticLicense.ThresholdValue1;
                if (tmpThresholdValue1 > 69) tmpThresholdValue1 = 69;
                int tmpThresholdValue2 = (int)NetNotesConfigurationSettings.LicenseManager.StaticLicense.ThresholdValue2;
                if (tmpThresholdValue2 > 100) tmpThresholdValue2 = 100;

                int currentArtilceNumber = this._currentLibraryNode.CountArticleNode(true);
                NetNotesConfigurationSettings.ShowRemindDlgNum = currentArtilceNumber;
                
                if (currentArtilceNumber >= tmpThresholdValue2)
                {
                  // Limit the user to create more articles
                  throw new LicenseException(typeof(Calterix.NetNotesAPI.SaveHtmlDialog), this, "This copy of the software is not licenced.");
                }
                else if (currentArtilceNumber >= tmpThresholdValue1)
                {
                  // Remind the user to register
                  message = string.Format(NetNotesConfigurationSettings.ResourceManager.GetString("Message.RemindRegistration"),
                    "\n");
                  caption = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Warning");
                  result = MessageBox.Show(this, message, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                  if (result == System.Windows.Forms.DialogResult.Yes)
                  {
                    using (RegistrationDialog regDlg = new RegistrationDialog())
                    {
                      regDlg.ShowDialog();
                    }
                  }
                }

              }

              this._navigatorTreeView.BeginUpdate();
              try
              {
                // The folder is forced to reload so that the unused-name check below sees what is
                // currently on disk.
                node.IsLoaded = false;
                node.LoadChildNodes(false, false, false, false);
              }
              catch (Exception exc)
              {
                throw exc;
              }
              finally
              {
                this._navigatorTreeView.EndUpdate();
              }

              this._navigatorTreeView.BeginUpdate();
              // DetermineUnusedNodeName returns a name that does not clash with the folder's
              // children; the node's file name is a new GUID.
              string unusedName = node.DetermineUnusedNodeName(
                newNodeName);
              this._newAritcleNode = new NavigatorTreeNode(Guid.NewGuid().ToString(), 
                NavigatorTreeNodeType.Article, unusedName);
              this._newAritcleNode.Keywords = this._keywordsTextBox.Text.Trim();
              this._newAritcleNode.Uri = this._addressTextBox.Text.Trim();
              // The node is only added to the tree here. SavePage writes its content and then
              // saves the parent record.
              node.Nodes.Add(this._newAritcleNode);
              this._navigatorTreeView.EndUpdate();

              Cursor.Current = Cursors.Default;

              this._downloadThread = new Thread(new ThreadStart(SavePage));
              // All four buttons are disabled until the worker thread starts. BeginSavePage
              // re-enables Cancel on the UI thread, and EndSavePage restores the rest.
              this._newLibraryButton.Enabled = false;
              this._openLibraryButton.Enabled = false;
              this._saveButton.Enabled = false;
              this._cancelButton.Enabled = false;
              this._downloadThread.Start();
            }
          }
        }
        catch (Exception exc)
        {
          Cursor.Current = Cursors.Default;

          // Determine the error message and does not report error to design team
          if (exc is Calterix.Framework.IO.InvalidFileNameException)
          {
            message = string.Format(NetNotesConfigurationSettings.ResourceManager.GetString("Message.InvalidContentName"),
              NetNotesConfigurationSettings.ResourceManager.GetString("Message.InvalidArticleName"),
              "\n\n", "\n", "\n");
            caption = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Error");
            MessageBox.Show(this, message, caption, 
              MessageBoxButtons.OK, MessageBoxIcon.Error);
            this._titleTextBox.Focus();
            this._titleTextBox.SelectAll();
          }
          else if (exc is LicenseException)
          {
            message = string.Format(NetNotesConfigurationSettings.ResourceManager.GetString("Message.FunctionalityDisabled"),
              "\n");
            caption = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Error");
            result = MessageBox.Show(this, message, caption, 
              MessageBoxButtons.YesNo, MessageBoxIcon.Error);
            if (result == System.Windows.Forms.DialogResult.Yes)
            {
              using (RegistrationDialog regDlg = new RegistrationDialog())
              {
                regDlg.ShowDialog();
              }
              // After registration the save is retried automatically, but only if the license now
              // reports paid.
              if (NetNotesConfigurationSettings.LicenseManager.DynamicLicense.IsPaid)
              {
                this._saveButton.PerformClick();
              }
            }
          }
          else
          {
            message = NetNotesConfigurationSettings.ResourceManager.GetString("Message.SaveArticleFailed");
            caption = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Error");
            MessageBox.Show(this, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
          }

        }
      }
      else
      {
        // Reached when no tree node is selected.
        message = NetNotesConfigurationSettings.ResourceManager.GetString("Message.SelectFolder");
        caption = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Warning");
        MessageBox.Show(this, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
      }


    }

    private void _titleTextBox_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
    {
      // Initiate a article capturing job
      if (e.KeyCode == Keys.Enter)
      {
        // Enter in the title box starts the same save as the button, and Handled keeps the key
        // from being processed further.
        this._saveButton.PerformClick();
        e.Handled = true;
      }
    }

    public void LoadLibrary(string libraryRootPath, NavigatorTreeNode libraryNode)
    {
      // Replaces the tree with a library that was already built elsewhere. Unlike InitNavigator,
      // it neither repairs the recycle bin nor marks MyNotes read-only, and recycle-bin load
      // errors are ignored.
      this._navigatorTreeView.BeginUpdate();
      this._navigatorTreeView.Nodes.Clear();
      this._navigatorTreeView.Tag = libraryRootPath;
      this._navigatorTreeView.Nodes.Add(libraryNode);
      this._navigatorTreeView.EndUpdate();
      this._currentLibraryNode = libraryNode;

      this._recycleBinNode = _currentLibraryNode.GetRecycleBinNode();
      try
      {
        this._recycleBinNode.LoadChildNodes(false, false, true, false);
      }
      catch
      {
      }
    }

    public void ShowMe(HTMLDocumentClass document)
    {
      // Call order matters here. The controls must exist first; PopulateSettings fires checkbox
      // handlers that use the command manager created by CreateCommands; and PopulateHtmlEditor
      // fires the range handlers, which read those checkboxes and need the link-list columns set
      // up beforehand.
      this.InitializeComponent();

      this._document = document;
      // Runs before the editor is filled, so the links and images it rewrites reach the article.
      this.ReplacRelativePathWithAbosutePath();

      // The culture must be applied before ApplyCulture reads the localized strings.
      NetNotesConfigurationSettings.ApplyCulture(NetNotesConfigurationSettings.CurrentCultureForAPI);
      this.CheckSettings();
      this.ApplyCulture();
      this.ChangeSize();
      this.CreateCommands();
      this.PopulateNavigatorImageList();
      this.PopulateCommandsImageList();
      this.PopulateSettings();
      this._attachmentPanel.Visible = this._showAttachmentsListCheckBox.Checked;
      this.InitializeLinkListView();
      this.PopulateHtmlEditor();
      this._navigatorTreeView.GotFocus += new EventHandler(this._navigatorTreeView_GotFocus);

      // ShowDialog blocks until the form closes, and OnLoad runs inside it.
      this.ShowDialog();
    }

    private void ChangeSize()
    {
      // Runs after CheckSettings, so the configured status-bar height replaces the fixed 21 set
      // there.
      this._newLibraryButton.Height = NetNotesConfigurationSettings.ButtonHeight;
      this._openLibraryButton.Height = NetNotesConfigurationSettings.ButtonHeight;
      this._saveButton.Height = NetNotesConfigurationSettings.ButtonHeight;
      this._saveButton.Width = NetNotesConfigurationSettings.ButtonWidth1;
      this._cancelButton.Height = NetNotesConfigurationSettings.ButtonHeight;
      this._cancelButton.Width = NetNotesConfigurationSettings.ButtonWidth1;
      this._theStatusBar.Height = NetNotesConfigurationSettings.StatusBarHeight;
    }
    private void ApplyCulture()
    {
      // Apply strings
      string title = NetNotesConfigurationSettings.ResourceManager.GetString("FormTitle.SaveHtmlDialog");
      // A missing resource falls back to the English title.
      if (title == null || title == string.Empty)
      {
        title = "Calterix NetNotes - Import Article";
      }
      this.Text = title;

      // Application Icon
      Bitmap bmp = new Bitmap((Image)Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.ResourceManager.GetObject("Icon.NetNotes"));
      // The form icon is created from an HICON obtained from the bitmap.
      this.Icon = Icon.FromHandle(bmp.GetHicon());

      // ToolTip
      this._newLibraryToolBarButton.ToolTipText = NetNotesConfigurationSettings.ResourceManager.GetString("ToolTip.NewLibrary");
      this._openLibraryToolBarButton.ToolTipText = NetNotesConfigurationSettings.ResourceManager.GetString("ToolTip.OpenLibrary");
      this._newFolderToolBarButton.ToolTipText = NetNotesConfigurationSettings.ResourceManager.GetString("ToolTip.NewFolder");
      this._deleteToolBarButton.ToolTipText = NetNotesConfigurationSettings.ResourceManager.GetString("ToolTip.Delete");
      this._expandToolBarButton.ToolTipText = NetNotesConfigurationSettings.ResourceManager.GetString("ToolTip.Expand");
      this._collapseToolBarButton.ToolTipText = NetNotesConfigurationSettings.ResourceManager.GetString("ToolTip.Collapse");
      this._cutToolBarButton.ToolTipText = NetNotesConfigurationSettings.ResourceManager.GetString("ToolTip.Cut");
      this._copyToolBarButton.ToolTipText = NetNotesConfigurationSettings.ResourceManager.GetString("ToolTip.Copy");
      this._pasteToolBarButton.ToolTipText = NetNotesConfigurationSettings.ResourceManager.GetString("ToolTip.Paste");
      this._undoToolBarButton.ToolTipText = NetNotesConfigurationSettings.ResourceManager.GetString("ToolTip.Undo");
      this._redoToolBarButton.ToolTipText = NetNotesConfigurationSettings.ResourceManager.GetString("ToolTip.Redo");
      this._addKeywordsToolBarButton.ToolTipText = NetNotesConfigurationSettings.ResourceManager.GetString("ToolTip.AddKeywords");
      this._selectAttachmentToolBarButton.ToolTipText = NetNotesConfigurationSettings.ResourceManager.GetString("ToolTip.SelectAttachments");

      // Labels
      this._articleNameLabel.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Label.ArticleNameColon");
      this._pageUrlLabel.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Label.PageUrl");
      this._keywordsLabel.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Label.Keywords");
      this._wholePageRadioButton.Text = NetNotesConfigurationSettings.ResourceManager.GetString("RadioButton.TheWholePage");
      this._selectionRadioButton.Text = NetNotesConfigurationSettings.ResourceManager.GetString("RadioButton.Selection");
      this._rangeSelectionGroupBox.Text = NetNotesConfigurationSettings.ResourceManager.GetString("GroupBox.RangeSelection");
      this._htmlTagsLabel.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Label.HtmlTags");
      this._htmlAttributesLabel.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Label.HtmlAttributes");
      this._scriptTagCheckBox.Text = NetNotesConfigurationSettings.ResourceManager.GetString("CheckBox.ScriptTag");
      this._noscriptTagCheckBox.Text = NetNotesConfigurationSettings.ResourceManager.GetString("CheckBox.NoscriptTag");
      this._embedTagCheckBox.Text = NetNotesConfigurationSettings.ResourceManager.GetString("CheckBox.EmbedTag");
      this._objectTagCheckBox.Text = NetNotesConfigurationSettings.ResourceManager.GetString("CheckBox.ObjectTag");
      this._iframeTagCheckBox.Text = NetNotesConfigurationSettings.ResourceManager.GetString("CheckBox.IframeTag");
      this._frameTagCheckBox.Text = NetNotesConfigurationSettings.ResourceManager.GetString("CheckBox.FrameTag");
      this._framesetTagCheckBox.Text = NetNotesConfigurationSettings.ResourceManager.GetString("CheckBox.FramesetTag");
      this._linkTagCheckBox.Text = NetNotesConfigurationSettings.ResourceManager.GetString("CheckBox.LinkTag");
      this._styleTagCheckBox.Text = NetNotesConfigurationSettings.ResourceManager.GetString("CheckBox.StyleTag");
      this._metaTagCheckBox.Text = NetNotesConfigurationSettings.ResourceManager.GetString("CheckBox.MetaTag");
      this._paramTagCheckBox.Text = NetNotesConfigurationSettings.ResourceManager.GetString("CheckBox.ParamTag");
      this._doctypeTagCheckBox.Text = NetNotesConfigurationSettings.ResourceManager.GetString("CheckBox.DoctypeTag");
      this._onloadAttrCheckBox.Text = NetNotesConfigurationSettings.ResourceManager.GetString("CheckBox.OnloadAttribute");
      this._idAttrCheckBox.Text = NetNotesConfigurationSettings.ResourceManager.GetString("CheckBox.IdAttribute");
      this._classAttrCheckBox.Text = NetNotesConfigurationSettings.ResourceManager.GetString("CheckBox.ClassAttribute");
      this._styleAttrCheckBox.Text = NetNotesConfigurationSettings.ResourceManager.GetString("CheckBox.StyleAttribute");
      this._onmouseoutAttrCheckBox.Text = NetNotesConfigurationSettings.ResourceManager.GetString("CheckBox.OnmouseoutAttribute");
      this._onmouseoverAttrCheckBox.Text = NetNotesConfigurationSettings.ResourceManager.GetString("CheckBox.OnmouseoverAttribute");
      this._showAttachmentsListCheckBox.Text = NetNotesConfigurationSettings.ResourceManager.GetString("CheckBox.ShowAttachmentsList");
      this._contentsTabPage.Text = NetNotesConfigurationSettings.ResourceManager.GetString("TabPage.Contents");
      this._settingsTabPage.Text = NetNotesConfigurationSettings.ResourceManager.GetString("TabPage.Settings");
      this._downloadAttachmentLabel.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Label.DownloadAttachment");

      // Bottom button bar
      this._newLibraryButton.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Button.NewLibrary");
      this._openLibraryButton.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Button.OpenLibrary");
      this._saveButton.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Button.Save");
      this._cancelButton.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Button.Cancel");
      this._refreshAttachmentsListButton.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Button.RefreshAttachmentsList");
    }

    /// <summary>
    /// Runs on the worker thread. Every step that touches the form goes through Invoke, and the
    /// finally block always hands both flags to EndSavePage, which decides between partial success
    /// and removing the node.
    /// </summary>
    private void SavePage()
    {
      bool articleSaved = false;
      bool articleInfoSaved = false;
      // Invoke waits for BeginSavePage to finish, so _inProgress is already true before the save
      // begins.
      this.Invoke(new MethodInvoker(this.BeginSavePage));

      string message = "";
      string caption = "";

      try
      {
        // Save the article and get the article html content
        string filePath = this._newAritcleNode.Path;

        // Checked attachment links are renamed on the UI thread before the editor saves. The same
        // prefix is then passed to SaveAsInDesignMode.
        this.Invoke(new MethodInvoker(this.MarkSelectedAttachments));
        // The two callbacks can be raised off the UI thread; each one marshals itself back through
        // InvokeRequired.
        articleSaved = this._articleEditor.SaveAsInDesignMode(
          this._newAritcleNode,
          this.ConcatRemovalHtmlTags(),
          this.ConcatRemovalHtmlAttributes(),
          "CalterixNetNotes",
          new StatusChangedEventHander(this.UpdateStatusBar),
          new ArticleEditorStatusStatusChangedEventHander(this.UpdateProgressInStatusBar));
        // The timestamps come from the written file, and the parent is saved so the new article is
        // recorded in its folder.
        if (articleSaved)
        {
          System.IO.FileInfo fileInfo = new System.IO.FileInfo(filePath);
          this._newAritcleNode.CreatedDateTime = fileInfo.CreationTime;
          this._newAritcleNode.ModifiedDateTime = fileInfo.LastWriteTime;
          if (this._newAritcleNode.Parent != null)
          {
            ((NavigatorTreeNode)this._newAritcleNode.Parent).Save();
          }
          articleInfoSaved = true;
        }

        // Recode the selected path
        if (this._currentSelectedNode != null)
        {
          // The folder remembered for the next OnLoad is the selected folder, or the parent folder
          // when an article is selected.
          string path = "";
          if (this._currentSelectedNode.IsArticle)
          {            
            path = ((NavigatorTreeNode)this._currentSelectedNode.Parent).Path;
          }
          else
          {
            path = this._currentSelectedNode.Path;
          }
          NetNotesConfigurationSettings.SaveLatestOpenedFolder(this._currentLibraryNode.Path, path);
        }
      }
      catch
      {
        // The message is shown only when the content itself was not written. A failure after that
        // point is left to EndSavePage, which shows the partial-save warning.
        if (!articleSaved)
        {
          message = NetNotesConfigurationSettings.ResourceManager.GetString("Message.SaveArticleFailed");
          caption = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Error");
          // ShowSaveMessage runs on the UI thread so the message box has the form as its owner.
          this.Invoke(new SaveMessageHandler(this.ShowSaveMessage), new object[] {message, caption});
        }
      }
      finally
      {
        // Cleanup
        this.Invoke(new SavePageFinishedHandler(this.EndSavePage), new object[] {articleSaved, articleInfoSaved});
      }
    }

    /// <summary>
    /// Signatures used with Invoke to call EndSavePage and ShowSaveMessage from the worker thread.
    /// </summary>
    private delegate void SavePageFinishedHandler(bool articleSaved, bool articleInfoSaved);
    private delegate void SaveMessageHandler(string message, string caption);

    private void BeginSavePage()
    {
      // Runs on the UI thread through Invoke. Cancel stays usable during the save so that the
      // download can be aborted.
      this.Cursor = Cursors.WaitCursor;
      this._inProgress = true;
      this._cancelButton.Enabled = true;
      this._commandManager.UpdateCommandStatus();
    }

    private void ShowSaveMessage(string message, string caption)
    {
      MessageBox.Show(this, message, caption, 
        MessageBoxButtons.OK, MessageBoxIcon.Error);
    }

    /// <summary>
    /// Restores the idle state and handles the outcome on the UI thread. If the content was saved
    /// but its details were not, the details are written here and a partial-save warning is shown.
    /// If the content was not saved, the new node is removed. In every case the form closes
    /// afterwards.
    /// </summary>
    private void EndSavePage(bool articleSaved, bool articleInfoSaved)
    {
      string message = "";
      string caption = "";
      {
        this._descStatusBarPanel.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Ready");
        this._inProgress = false;
        this._commandManager.UpdateCommandStatus();
        this.Cursor = Cursors.Default;
        this._newLibraryButton.Enabled = true;
        this._openLibraryButton.Enabled = true;
        this._saveButton.Enabled = true;
        this._cancelButton.Enabled = true;

        // When SavePage had already recorded the details, nothing more is needed.
        if (articleSaved)
        {
          if (!articleInfoSaved)
          {
            System.IO.FileInfo fileInfo = new System.IO.FileInfo(this._newAritcleNode.Path);
            this._newAritcleNode.CreatedDateTime = fileInfo.CreationTime;
            this._newAritcleNode.ModifiedDateTime = fileInfo.LastWriteTime;
            if (this._newAritcleNode.Parent != null)
            {
              ((NavigatorTreeNode)this._newAritcleNode.Parent).Save();
            }
            articleInfoSaved = true;

            message = NetNotesConfigurationSettings.ResourceManager.GetString("Message.ArticleSavedPartially");
            caption = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Warning");
            MessageBox.Show(this, message, caption, 
              MessageBoxButtons.OK, MessageBoxIcon.Warning);
          }
        }
        else
        {
          // Delete node
          if (this._newAritcleNode != null)
          {
            // The node is removed from the tree only; nothing was written for it.
            this._navigatorTreeView.BeginUpdate();
            this._newAritcleNode.Remove();
            this._navigatorTreeView.EndUpdate();
          }
        }

        // Show latest content
        this.Close();
      }
    }

    private void ReplacRelativePathWithAbosutePath()
    {
      // Reading src and writing the same value back stores the value the DOM returns in the
      // element, instead of the attribute text the page came with.
      foreach (mshtml.IHTMLElement item in this._document.images)
      {
        if (item is mshtml.HTMLImgClass)
        {
          mshtml.HTMLImgClass image = item as HTMLImgClass;
          string url = image.src;
          image.src = url;
        }
      }

      foreach (mshtml.IHTMLElement item in this._document.links)
      {
        try
        {
          if (item is mshtml.HTMLAnchorElementClass)
          {
            mshtml.HTMLAnchorElementClass link = item as HTMLAnchorElementClass;
            // The href is URL-decoded and then HTML-decoded, so %20 becomes a space and &amp;
            // becomes &. A link that throws is skipped without stopping the loop.
            link.href = System.Web.HttpUtility.HtmlDecode(System.Web.HttpUtility.UrlDecode(link.href));
          }
        }
        catch { }
      }
    }

    /// <summary>
    /// Navigatr tree root node which may be library node or disk node
    /// </summary>
    /// <returns></returns>
    private NavigatorTreeNode GetNavigatorRootNode()
    {
      // Starts from the first visible node and climbs to the root, so it expects a non-empty tree;
      // with no nodes, TopNode is null.
      NavigatorTreeNode rootNode = this._navigatorTreeView.TopNode as NavigatorTreeNode;
      while (rootNode.Parent != null)
      {
        rootNode = rootNode.Parent as NavigatorTreeNode;
      }

      return rootNode;
    }

    private void CheckSettings()
    {
      // Navigator Width
      this._navigatorWidth = NetNotesOptionSettings.NavigatorWidth;
      // Any width of 20 pixels or less, or half the form width or more, is replaced by a quarter
      // of the form width and saved. For example, with a form 1028 pixels wide, 600 is outside the
      // range from 21 to 513 and becomes 257.
      if (this._navigatorWidth <= 20 || this._navigatorWidth >= (this.Width / 2))
      {
        NetNotesOptionSettings.NavigatorWidth = this.Width / 4;
        this._navigatorWidth = this.Width / 4;
      }

      // These fixed sizes come first; ChangeSize later sets the status-bar height from the
      // configuration.
      this._theStatusBar.Height = 21;
      this._theSplitter.Width = 3;
      this.splitter1.Width = 6;
    }

    private void PopulateNavigatorImageList()
    {
      // The order fixes the image indices 0 to 7. UpdateDeleteContentsCommand relies on 5 being
      // the recycle bin and 7 the empty recycle bin.
      this._navigatorImageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.Library"));
      this._navigatorImageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.FolderUnselected"));
      this._navigatorImageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.FolderSelected"));
      this._navigatorImageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.ArticleUnselected"));
      this._navigatorImageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.ArticleSelected"));
      this._navigatorImageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.RecycleBin"));
      this._navigatorImageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.FolderWrong"));
      this._navigatorImageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.EmptyRecycleBinW"));
    }

    private void PopulateCommandsImageList()
    {
      // The order fixes the indices 0 to 14. The toolbar buttons use 0 to 12, the context-menu
      // icons use 2 to 5, and the Contents and Settings tabs use 13 and 14, so inserting an image
      // shifts all of them.
      this._commandsImageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.NewLibrary"));
      this._commandsImageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.OpenLibrary"));
      this._commandsImageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.NewFolder"));
      this._commandsImageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.Delete"));
      this._commandsImageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.Expand"));
      this._commandsImageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.Collapse"));
      this._commandsImageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.Undo"));
      this._commandsImageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.Redo"));
      this._commandsImageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.Cut"));
      this._commandsImageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.Copy"));
      this._commandsImageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.Paste"));
      this._commandsImageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.Key"));
      this._commandsImageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.Attachment"));
      this._commandsImageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.LibraryProperty"));
      this._commandsImageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.OptionSettings"));
    }

    private void CreateCommands()
    {
      // Each command pairs an execute handler with a status handler that sets Enabled or Checked.
      // The objects listed as invokers are bound to that command, and the executors are registered
      // under their control type names.
      this._commandManager = new Calterix.Framework.WinForms.CommandManager();
      this._commandManager.RegisterCommandExecutor("System.Windows.Forms.ToolBarButton", new ToolBarCommandExecutor());
      this._commandManager.RegisterCommandExecutor("Calterix.Framework.WinForms.IconMenuItem", new MenuCommandExecutor());

      // Create library
      this._commandManager.Commands.Add(new Calterix.Framework.WinForms.Command(
        "NewLibraryCommand", 
        new Calterix.Framework.WinForms.Command.CommandExecutionEventHandler(this.ExecuteNewLibraryCommand),
        new Calterix.Framework.WinForms.Command.CommandStatusUpdatedEventHandler(this.UpdateNewLibraryCommand)));
      // The command names are also lookup keys; _navigatorTreeView_KeyUp reads
      // "DeleteContentsCommand" by name.
      this._commandManager.Commands["NewLibraryCommand"].Invokers.Add(new object[] {this._newLibraryToolBarButton});

      // Open library
      this._commandManager.Commands.Add(new Calterix.Framework.WinForms.Command(
        "OpenLibraryCommand", 
        new Calterix.Framework.WinForms.Command.CommandExecutionEventHandler(this.ExecuteOpenLibraryCommand),
        new Calterix.Framework.WinForms.Command.CommandStatusUpdatedEventHandler(this.UpdateOpenLibraryCommand)));
      this._commandManager.Commands["OpenLibraryCommand"].Invokers.Add(new object[] {this._openLibraryToolBarButton});

      // New folder
      this._commandManager.Commands.Add(new Calterix.Framework.WinForms.Command(
        "NewFolderCommand", 
        new Calterix.Framework.WinForms.Command.CommandExecutionEventHandler(this.ExecuteNewFolderCommand),
        new Calterix.Framework.WinForms.Command.CommandStatusUpdatedEventHandler(this.UpdateNewFolderCommand)));
      this._commandManager.Commands["NewFolderCommand"].Invokers.Add(new object[] {this._newFolderToolBarButton, this._newFolderMenuItem});

      // Rename
      this._commandManager.Commands.Add(new Calterix.Framework.WinForms.Command(
        "ContentRename", 
        new Calterix.Framework.WinForms.Command.CommandExecutionEventHandler(this.ExecuteContentRenameCommand),
        new Calterix.Framework.WinForms.Command.CommandStatusUpdatedEventHandler(this.UpdateContentRenameCommand)));
      // Rename is reachable only from the context menu, while delete, expand and collapse have
      // both a toolbar button and a menu item.
      this._commandManager.Commands["ContentRename"].Invokers.Add(new object[] {this._renameMenuItem});

      // Delete content
      this._commandManager.Commands.Add(new Calterix.Framework.WinForms.Command(
        "DeleteContentsCommand", 
        new Calterix.Framework.WinForms.Command.CommandExecutionEventHandler(this.ExecuteDeleteContentsCommand),
        new Calterix.Framework.WinForms.Command.CommandStatusUpdatedEventHandler(this.UpdateDeleteContentsCommand)));
      this._commandManager.Commands["DeleteContentsCommand"].Invokers.Add(new object[] {this._deleteToolBarButton, this._deleteMenuItem});

      // Expand folder
      this._commandManager.Commands.Add(new Calterix.Framework.WinForms.Command(
        "ExpandFolderCommand", 
        new Calterix.Framework.WinForms.Command.CommandExecutionEventHandler(this.ExecuteExpandFolderCommand),
        new Calterix.Framework.WinForms.Command.CommandStatusUpdatedEventHandler(this.UpdateExpandFolderCommand)));
      this._commandManager.Commands["ExpandFolderCommand"].Invokers.Add(new object[] {this._expandToolBarButton, this._expandMenuItem});

      // Collapse folder
      this._commandManager.Commands.Add(new Calterix.Framework.WinForms.Command(
        "CollapseFolderCommand", 
        new Calterix.Framework.WinForms.Command.CommandExecutionEventHandler(this.ExecuteCollapseFolderCommand),
        new Calterix.Framework.WinForms.Command.CommandStatusUpdatedEventHandler(this.UpdateCollapseFolderCommand)));
      this._commandManager.Commands["CollapseFolderCommand"].Invokers.Add(new object[] {this._collapseContextMenuItem, this._collapseToolBarButton});

      // Undo
      this._commandManager.Commands.Add(new Calterix.Framework.WinForms.Command(
        "UndoCommand", 
        new Calterix.Framework.WinForms.Command.CommandExecutionEventHandler(this.ExecuteUndoCommand),
        new Calterix.Framework.WinForms.Command.CommandStatusUpdatedEventHandler(this.UpdateUndoCommand)));
      this._commandManager.Commands["UndoCommand"].Invokers.Add(new object[] {this._undoToolBarButton});

      // Redo
      this._commandManager.Commands.Add(new Calterix.Framework.WinForms.Command(
        "RedoCommand", 
        new Calterix.Framework.WinForms.Command.CommandExecutionEventHandler(this.ExecuteRedoCommand),
        new Calterix.Framework.WinForms.Command.CommandStatusUpdatedEventHandler(this.UpdateRedoCommand)));
      this._commandManager.Commands["RedoCommand"].Invokers.Add(new object[] {this._redoToolBarButton});

      // Cut
      this._commandManager.Commands.Add(new Calterix.Framework.WinForms.Command(
        "CutCommand", 
        new Calterix.Framework.WinForms.Command.CommandExecutionEventHandler(this.ExecuteCutCommand),
        new Calterix.Framework.WinForms.Command.CommandStatusUpdatedEventHandler(this.UpdateCutCommand)));
      this._commandManager.Commands["CutCommand"].Invokers.Add(new object[] {this._cutToolBarButton});

      // Copy
      this._commandManager.Commands.Add(new Calterix.Framework.WinForms.Command(
        "CopyCommand", 
        new Calterix.Framework.WinForms.Command.CommandExecutionEventHandler(this.ExecuteCopyCommand),
        new Calterix.Framework.WinForms.Command.CommandStatusUpdatedEventHandler(this.UpdateCopyCommand)));
      this._commandManager.Commands["CopyCommand"].Invokers.Add(new object[] {this._copyToolBarButton});

      // Paste
      this._commandManager.Commands.Add(new Calterix.Framework.WinForms.Command(
        "PasteCommand", 
        new Calterix.Framework.WinForms.Command.CommandExecutionEventHandler(this.ExecutePasteCommand),
        new Calterix.Framework.WinForms.Command.CommandStatusUpdatedEventHandler(this.UpdatePasteCommand)));
      this._commandManager.Commands["PasteCommand"].Invokers.Add(new object[] {this._pasteToolBarButton});

      // Add Keywords
      this._commandManager.Commands.Add(new Calterix.Framework.WinForms.Command(
        "AddKeywordsCommand", 
        new Calterix.Framework.WinForms.Command.CommandExecutionEventHandler(this.ExecuteAddKeywordsCommand),
        new Calterix.Framework.WinForms.Command.CommandStatusUpdatedEventHandler(this.UpdateAddKeywordsCommand)));
      this._commandManager.Commands["AddKeywordsCommand"].Invokers.Add(new object[] {this._addKeywordsToolBarButton});

      // Select Attachments
      this._commandManager.Commands.Add(new Calterix.Framework.WinForms.Command(
        "SelectAttachmentsCommand", 
        new Calterix.Framework.WinForms.Command.CommandExecutionEventHandler(this.ExecuteSelectAttachmentsCommand),
        new Calterix.Framework.WinForms.Command.CommandStatusUpdatedEventHandler(this.UpdateSelectAttachmentsCommand)));
      this._commandManager.Commands["SelectAttachmentsCommand"].Invokers.Add(new object[] {this._selectAttachmentToolBarButton});
    }

    #region Command Related Operations
    private void ExecuteNewLibraryCommand(Calterix.Framework.WinForms.Command cmd)
    {
      // The dialog is modal and owned by this form; nothing from it is read back here.
      using (NewLibraryDialog newlibraryDialog1 = new NewLibraryDialog())
      {
        newlibraryDialog1.ShowDialog(this);
      }
    }

    private void UpdateNewLibraryCommand(Calterix.Framework.WinForms.Command cmd)
    {
      // Creating and opening libraries is blocked only while a save is in progress.
      cmd.Enabled = !this._inProgress;
    }

    private void ExecuteOpenLibraryCommand(Calterix.Framework.WinForms.Command cmd)
    {
      using (Calterix.NetNotesAPI.OpenLibraryDialog dlg = new OpenLibraryDialog())
      {
        dlg.ShowDialog(this);
      }
    }

    private void UpdateOpenLibraryCommand(Calterix.Framework.WinForms.Command cmd)
    {
      cmd.Enabled = !this._inProgress;
    }

    private void ExecuteNewFolderCommand(Calterix.Framework.WinForms.Command cmd)
    {
      DialogResult result = DialogResult.None;
      string message = "";
      string caption = "";

      // In the read-only library the user is offered a new library on Yes or the open dialog on No
      // instead.
      if (this.CurrentLibraryNode.ReadOnly)
      {
        message = string.Format(NetNotesConfigurationSettings.ResourceManager.GetString("Message.RemindCreateLibrary"),
          NetNotesConfigurationSettings.ResourceManager.GetString("Message.NoNewFolderInDemoLib"));
        caption = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Confirm");
        result = MessageBox.Show(this, message, caption, 
          MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        if (result == System.Windows.Forms.DialogResult.Yes)
        {
          this._newLibraryButton.PerformClick();
        }
        else
        {
          this._openLibraryButton.PerformClick();
        }
        return;
      }

      this._navigatorTreeView.BeginUpdate();

      string unusedFolderName;
      NavigatorTreeNode newNode;
      string message2;

      try
      {
        // Ensure sub nodes are loaded
        this._currentSelectedNode.IsLoaded = false;
        this._currentSelectedNode.LoadChildNodes(false, false, true, false);

        unusedFolderName = this._currentSelectedNode.DetermineUnusedNodeName(
          NetNotesOptionSettings.DefaultNewFolderName);
        newNode = new NavigatorTreeNode(Guid.NewGuid().ToString(), 
          NavigatorTreeNodeType.Folder, unusedFolderName);
        this._currentSelectedNode.Nodes.Add(newNode);
        // The new folder is saved, then the parent is sorted and saved so the new child is
        // recorded in the right order.
        newNode.Save();
        this._currentSelectedNode.Sort();
        this._currentSelectedNode.Save();
        this._currentSelectedNode.Expand();
        this._navigatorTreeView.EndUpdate();

        // The new folder is selected and opened for editing, so the name the user types goes
        // through _navigatorTreeView_AfterLabelEdit and RenameNode.
        this._navigatorTreeView.SelectedNode = newNode;
        this._navigatorTreeView.Focus();
        if (!this._navigatorTreeView.SelectedNode.IsEditing)
        {
          this._navigatorTreeView.SelectedNode.BeginEdit();
        }
      }
      catch (Exception exc)
      {
        message2 = NetNotesConfigurationSettings.ResourceManager.GetString("Message.OperationFailed");
        this.ReportError(exc, message2);
      }
    }

    private void UpdateNewFolderCommand(Calterix.Framework.WinForms.Command cmd)
    {
      // Enabled only when idle, with the tree focused, and with a folder selected that is not the
      // recycle bin, not inside it and not marked wrong.
      cmd.Enabled = !this._inProgress && this._navigatorTreeView.Focused 
        && !this.NavigatorSelectedNodeIsArticle() && !this.NavigatorSelectedNodeIsRecycleBin()
        && !this.NavigatorSelectedNodeIsInRecycleBin() && this.NavigatorSelectedNodeIsNotWrong();
    }

    public void ExecuteContentRenameCommand(Calterix.Framework.WinForms.Command cmd)
    {
      // Editing starts even for non-folders; AfterLabelEdit refuses those names afterwards.
      if (this._navigatorTreeView.SelectedNode != null)
      {
        this._navigatorTreeView.SelectedNode.BeginEdit();
      }
    }

    public void UpdateContentRenameCommand(Calterix.Framework.WinForms.Command cmd)
    {
      cmd.Enabled = !this._inProgress && !this.NavigatorSelectedNodeIsArticle();
    }

    public void ExecuteDeleteContentsCommand(Calterix.Framework.WinForms.Command cmd)
    {
      string message = "";
      string caption = "";
      if (this._navigatorTreeView.SelectedNode != null)
      {
        // The read-only library refuses deletion with a message chosen by whether the selection is
        // an article.
        if (CurrentLibraryNode.ReadOnly)
        {
          // No deletion in a read-only library
          if (this._currentSelectedNode.IsArticle)
          {
            message = NetNotes.Configuration.NetNotesConfigurationSettings.ResourceManager.GetString(
              "Message.NoArticleDeletionInDemoLib");
          }
          else
          {
            message = NetNotes.Configuration.NetNotesConfigurationSettings.ResourceManager.GetString(
              "Message.NoFolderDeletionInDemoLib");
          }
          caption = NetNotes.Configuration.NetNotesConfigurationSettings.ResourceManager.GetString(
            "Message.Warning");
          MessageBox.Show(this, message, caption, 
            MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
        else
        {
          NavigatorTreeNode currentNode = this._navigatorTreeView.SelectedNode as NavigatorTreeNode;
          if (currentNode.IsArticle)
          {
            message = NetNotesConfigurationSettings.ResourceManager.GetString("Message.DeleteArticle");
          }
          else
          {
            message = NetNotesConfigurationSettings.ResourceManager.GetString("Message.DeleteFolder");
          }
          caption = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Confirm");
          DialogResult result = MessageBox.Show(this, message, caption, 
            MessageBoxButtons.YesNo, MessageBoxIcon.Question);
          if (result == System.Windows.Forms.DialogResult.Yes)
          {
            Cursor.Current = Cursors.WaitCursor;
            // Move to recycleBin
            NavigatorTreeNode parentNode = currentNode.Parent as NavigatorTreeNode;
            // Deleting outside the recycle bin moves the node into it. A node already inside the
            // bin is removed for good.
            if (!currentNode.IsInRecycleBin)
            {
              // The bin is looked up again from the tree root just before the move.
              this._recycleBinNode = GetNavigatorRootNode().GetRecycleBinNode();
              NavigatorTreeNode.MoveNode(currentNode, this._recycleBinNode, false);
            }
            else
            {
              parentNode.RemoveChild(currentNode);
            }
            Cursor.Current = Cursors.Default;
          }
        }
      }
    }

    public void UpdateDeleteContentsCommand(Calterix.Framework.WinForms.Command cmd)
    {
      // Beyond the enable state, this handler also refreshes the recycle-bin icon: image 7 when it
      // is empty and image 5 when it has children.
      cmd.Enabled = !this._inProgress && this._navigatorTreeView.Focused
        && !this.NavigatorSelectedNodeIsRecycleBin() && !this.NavigatorSelectedNodeIsLibrary();
      if (this._recycleBinNode != null)
      {
        if (this._recycleBinNode.Nodes.Count == 0)
        {
          this._recycleBinNode.ImageIndex = 7;
          this._recycleBinNode.SelectedImageIndex = 7;
        }
        else
        {
          this._recycleBinNode.ImageIndex = 5;
          this._recycleBinNode.SelectedImageIndex = 5;
        }
      }
    }

    public void ExecuteExpandFolderCommand(Calterix.Framework.WinForms.Command cmd)
    {
      NavigatorTreeNode node = this._navigatorTreeView.SelectedNode as NavigatorTreeNode;
      if (node != null)
      {
        this._navigatorTreeView.BeginUpdate();
        // This is the only LoadChildNodes call in the form that passes true as its first argument;
        // ExpandAll then opens every loaded level.
        node.LoadChildNodes(true, false, true, false);
        node.ExpandAll();
        this._navigatorTreeView.EndUpdate();
      }
    }

    public void UpdateExpandFolderCommand(Calterix.Framework.WinForms.Command cmd)
    {
      // Expand and collapse ignore _inProgress and need only a focused tree with a non-article
      // selection.
      cmd.Enabled = this._navigatorTreeView.Focused && !this.NavigatorSelectedNodeIsArticle();
    }

    public void ExecuteCollapseFolderCommand(Calterix.Framework.WinForms.Command cmd)
    {
      NavigatorTreeNode node = this._navigatorTreeView.SelectedNode as NavigatorTreeNode;
      if (node != null)
      {
        this._navigatorTreeView.BeginUpdate();
        node.Collapse();
        this._navigatorTreeView.EndUpdate();
      }
    }

    public void UpdateCollapseFolderCommand(Calterix.Framework.WinForms.Command cmd)
    {
      cmd.Enabled = this._navigatorTreeView.Focused && !this.NavigatorSelectedNodeIsArticle();
    }

    public void ExecuteCutCommand(Calterix.Framework.WinForms.Command cmd)
    {
      this._articleEditor.Cut();
    }

    public void UpdateCutCommand(Calterix.Framework.WinForms.Command cmd)
    {
      // Cut, copy and paste require a loaded editor document that has focus and an editor that
      // reports the command as enabled.
      if (this._articleEditor.Document != null)
      {
        cmd.Enabled = this._articleEditor.HtmlDocument4.hasFocus() && this._articleEditor.IsCommandEnabled("cut");
      }
      else
      {
        cmd.Enabled = false;
      }
    }

    public void ExecuteCopyCommand(Calterix.Framework.WinForms.Command cmd)
    {
      this._articleEditor.Copy();
    }

    public void UpdateCopyCommand(Calterix.Framework.WinForms.Command cmd)
    {
      if (this._articleEditor.Document != null)
      {
        cmd.Enabled = this._articleEditor.HtmlDocument4.hasFocus() && this._articleEditor.IsCommandEnabled("copy");
      }
      else
      {
        cmd.Enabled = false;
      }
    }

    public void ExecutePasteCommand(Calterix.Framework.WinForms.Command cmd)
    {
      this._articleEditor.Paste();
    }

    public void UpdatePasteCommand(Calterix.Framework.WinForms.Command cmd)
    {
      if (this._articleEditor.Document != null)
      {
        cmd.Enabled = this._articleEditor.HtmlDocument4.hasFocus() && this._articleEditor.IsCommandEnabled("paste");
      }
      else
      {
        cmd.Enabled = false;
      }
    }

    public void ExecuteUndoCommand(Calterix.Framework.WinForms.Command cmd)
    {
      this._articleEditor.Undo();
    }

    public void UpdateUndoCommand(Calterix.Framework.WinForms.Command cmd)
    {
      // Undo and redo depend only on the editor's own command state, not on focus.
      cmd.Enabled = this._articleEditor.IsCommandEnabled("undo");
    }

    public void ExecuteRedoCommand(Calterix.Framework.WinForms.Command cmd)
    {
      this._articleEditor.Redo();
    }

    public void UpdateRedoCommand(Calterix.Framework.WinForms.Command cmd)
    {
      cmd.Enabled = this._articleEditor.IsCommandEnabled("redo");
    }

    public void ExecuteAddKeywordsCommand(Calterix.Framework.WinForms.Command cmd)
    {
      string message = "";
      string caption = "";
      // The selected text becomes a keyword. For example, with "alpha" already in the box,
      // selecting "beta" gives "alpha;beta".
      if (this._articleEditor.Document.GetSelection() != null)
      {
        Calterix.Framework.Html.IHTMLTxtRange range = (Calterix.Framework.Html.IHTMLTxtRange)this._articleEditor.Document.GetSelection().createRange();
        if (range != null && range.text != null && range.text != string.Empty)
        {
          // A selection longer than 100 characters is refused with a warning.
          if(range.text.Length > 100)
          {
            message = NetNotesConfigurationSettings.ResourceManager.GetString("Message.KeywordTooLong");
            caption = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Warning");
            MessageBox.Show(this, message, caption, 
              MessageBoxButtons.OK, MessageBoxIcon.Warning);
          }
          else
          {
            string keyword = range.text;
            if (this._keywordsTextBox.Text.Length > 0)
            {
              this._keywordsTextBox.Text += ";" + keyword;
            }
            else
            {
              this._keywordsTextBox.Text += keyword;
            }
          }
        }
        else
        {
          message = NetNotesConfigurationSettings.ResourceManager.GetString("Message.SelectKeyword");
          caption = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Warning");
          MessageBox.Show(this, message, caption, 
            MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
      }
      else
      {
        message = NetNotesConfigurationSettings.ResourceManager.GetString("Message.SelectKeyword");
        caption = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Warning");
        MessageBox.Show(this, message, caption, 
          MessageBoxButtons.OK, MessageBoxIcon.Warning);
      }
    }

    private void UpdateAddKeywordsCommand(Calterix.Framework.WinForms.Command cmd)
    {
      // Starts disabled, and stays disabled if any check fails or reading the selection throws.
      cmd.Enabled = false;

      if (!this._inProgress)
      {
        if(this._articleEditor.IsEditMode && this._articleEditor.Document != null && this._articleEditor.HtmlDocument4.hasFocus())
        {
          if (this._articleEditor.Document.GetSelection() != null)
          {
            try
            {
              Calterix.Framework.Html.IHTMLTxtRange range = (Calterix.Framework.Html.IHTMLTxtRange)this._articleEditor.Document.GetSelection().createRange();
              if (range != null && range.text != null && range.text != string.Empty)
              {
                cmd.Enabled = true;
              }
            }
            catch
            {
              cmd.Enabled = false;
            }

          }
        }
      }
    }

    public void ExecuteSelectAttachmentsCommand(Calterix.Framework.WinForms.Command cmd)
    {
      // Toggles the attachment panel; the status handler mirrors its visibility as the button's
      // checked state.
      if (this._attachmentPanel.Visible)
      {
        this._attachmentPanel.Visible = false;
      }
      else
      {
        this._attachmentPanel.Visible = true;
      }
    }

    private void UpdateSelectAttachmentsCommand(Calterix.Framework.WinForms.Command cmd)
    {
      cmd.Checked = this._attachmentPanel.Visible;
    }
    #endregion end command related opertaions
    
    private void ShowArticleAddress()
    {
      string url = this._document.url;
      // Only an address containing "://" after its first character is shown. For example,
      // about:blank has no "://" and leaves the box empty.
      if (url != null && url != string.Empty && url.IndexOf("://") > 0)
      {        
        this._addressTextBox.Text = this._document.url;
      }
      else
      {
        this._addressTextBox.Text = "";
      }
    }

    private void PopulateSettings()
    {
      // Populate the setting dialog
      this._scriptTagCheckBox.Checked = NetNotesOptionSettings.ScriptTagIndicator == "Y";
      this._linkTagCheckBox.Checked = NetNotesOptionSettings.LinkTagIndicator == "Y";
      this._objectTagCheckBox.Checked = NetNotesOptionSettings.ObjectTagIndicator == "Y";
      this._noscriptTagCheckBox.Checked = NetNotesOptionSettings.NoscriptTagIndicator == "Y";
      this._embedTagCheckBox.Checked = NetNotesOptionSettings.EmbedTagIndicator == "Y";
      this._framesetTagCheckBox.Checked = NetNotesOptionSettings.FramesetTagIndicator == "Y";
      this._frameTagCheckBox.Checked = NetNotesOptionSettings.FrameTagIndicator == "Y";
      this._iframeTagCheckBox.Checked = NetNotesOptionSettings.IframeTagIndicator == "Y";
      this._styleTagCheckBox.Checked = NetNotesOptionSettings.StyleTagIndicator == "Y";
      this._metaTagCheckBox.Checked = NetNotesOptionSettings.MetaTagIndicator == "Y";
      this._paramTagCheckBox.Checked = NetNotesOptionSettings.ParamTagIndicator == "Y";
      this._doctypeTagCheckBox.Checked = NetNotesOptionSettings.DoctypeTagIndicator == "Y";

      this._classAttrCheckBox.Checked = NetNotesOptionSettings.ClassAttrIndicator == "Y";
      this._idAttrCheckBox.Checked = NetNotesOptionSettings.IdAttrIndicator == "Y";
      this._styleAttrCheckBox.Checked = NetNotesOptionSettings.StyleAttrIndicator == "Y";
      this._onloadAttrCheckBox.Checked = NetNotesOptionSettings.OnloadAttrIndicator == "Y";
      this._onmouseoutAttrCheckBox.Checked = NetNotesOptionSettings.OnmouseoutAttrIndicator == "Y";
      this._onmouseoverAttrCheckBox.Checked = NetNotesOptionSettings.OnmouseoverAttrIndicator == "Y";
      this._showAttachmentsListCheckBox.Checked = NetNotesOptionSettings.ShowAttachmentsListIndicator == "Y";
    }

    private void PopulateHtmlEditor()
    {
      if (this._document != null)
      {
        this._titleTextBox.Text = this._document.title;
        this.ShowArticleAddress();
        
        try
        {
          // A non-empty selection checks the Selection button; otherwise, or on any error, Whole
          // Page is checked. Either change fires the matching handler, which loads the editor.
          if (this._document.selection != null)
          {
            mshtml.IHTMLTxtRange range = (mshtml.IHTMLTxtRange)this._document.selection.createRange();
            if (range != null && range.htmlText != null && range.htmlText != string.Empty)
            {
              this._wholePageRadioButton.Checked = false;
              this._selectionRadioButton.Checked = true;
            }
            else
            {
              this._wholePageRadioButton.Checked = true;
              this._selectionRadioButton.Checked = false;
            }
          }
          else
          {
            this._wholePageRadioButton.Checked = true;
            this._selectionRadioButton.Checked = false;
          }
        }
        catch
        {
          this._wholePageRadioButton.Checked = true;
          this._selectionRadioButton.Checked = false;
        }
      }
      // The title box gets focus so that Enter saves immediately.
      this._titleTextBox.Focus();
    }

    private void PopulateLinkListView()
    {
      // The list is rebuilt only when the editor has finished loading, which
      // _articleEditor_ReadyStateChanged ensures on every load.
      this._linkListView.Items.Clear();
      if(this._articleEditor.ReadyState == "complete")
      {
        if (this._articleEditor.Document != null)
        {
          foreach (Calterix.Framework.Html.IHTMLElement item in this._articleEditor.Document.GetLinks())
          {
            try
            {
              if (item is Calterix.Framework.Html.IHTMLAnchorElement)
              {
                Calterix.Framework.Html.IHTMLAnchorElement link = item as Calterix.Framework.Html.IHTMLAnchorElement;
                // The URL is decoded the same way MarkSelectedAttachments decodes it, so
                // AttachmentIsCheked can match items by text and URL.
                string url = System.Web.HttpUtility.HtmlDecode(System.Web.HttpUtility.UrlDecode(link.href));
                // mailto links, URLs ending in a slash and links without text are skipped. A URL
                // ending in a file name with visible text is listed.
                if (url != null && url != string.Empty && url.IndexOf("mailto:") < 0 && 
                  url.IndexOf("MAILTO:") < 0 && url.LastIndexOf("/") != url.Length - 1
                  && item.innerText != null && item.innerText != string.Empty)
                {
                  System.Windows.Forms.ListViewItem li = new System.Windows.Forms.ListViewItem(item.innerText);
                  // The item keeps its anchor element in Tag and the decoded URL as its second
                  // column, which AttachmentIsCheked reads.
                  li.Tag = link;
                  li.UseItemStyleForSubItems = false;
                  li.BackColor = System.Drawing.Color.WhiteSmoke;
                  li.SubItems.Add(url);

                  this._linkListView.Items.Add(li);
                }
              }
            }
            catch { }
          }
        }
      }
    }

    private void InitializeLinkListView()
    {
      // Clear also removes the columns, which are then rebuilt at a third and two thirds of the
      // width. For example, a width of 752 gives 250 and 501.
      this._linkListView.Clear();
      this._linkListView.Columns.Add(NetNotesConfigurationSettings.ResourceManager.GetString("Label.LinkName"), this._linkListView.Width / 3, System.Windows.Forms.HorizontalAlignment.Left);
      this._linkListView.Columns.Add(NetNotesConfigurationSettings.ResourceManager.GetString("Label.LinkUrl"), this._linkListView.Width * 2 / 3, System.Windows.Forms.HorizontalAlignment.Left);
    }

    private bool NavigatorSelectedNodeIsArticle()
    {
      bool result = false;
      // Each NavigatorSelectedNode* predicate returns false when nothing has been selected yet.
      result = (this._currentSelectedNode != null && this._currentSelectedNode.IsArticle);
      return result;
    }

    private bool NavigatorSelectedNodeIsNotWrong()
    {
      bool result = false;
      result = (this._currentSelectedNode != null && !this._currentSelectedNode.IsWrong);
      return result;
    }

    private bool NavigatorSelectedNodeIsLibrary()
    {
      bool result = false;
      result = (this._currentSelectedNode != null && this._currentSelectedNode.IsLibrary);
      return result;
    }

    private bool NavigatorSelectedNodeIsRecycleBin()
    {
      bool result = false;
      result = (this._currentSelectedNode != null && this._currentSelectedNode.IsRecyleBin);
      return result;
    }

    private bool NavigatorSelectedNodeIsInRecycleBin()
    {
      bool result = false;
      result = (this._currentSelectedNode != null && this._currentSelectedNode.IsInRecycleBin);
      return result;
    }

    private bool NavigatorSelectedNodeIsNotNull()
    {
      bool result = false;
      result = (this._currentSelectedNode != null);
      return result;
    }

    private void _articleEditor_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
    {
      this._commandManager.UpdateCommandStatus();
    }

    private void _articleEditor_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
    {
      this._commandManager.UpdateCommandStatus();
    }

    private void _articleEditor_ReadyStateChanged(object sender, Calterix.Framework.Html.ReadyStateChangedEventArgs e)
    {
      // On a completed load, the commands are refreshed in edit mode and the tree gets focus
      // otherwise; the attachment list is then rebuilt for the new content.
      if (e.ReadyState == "complete")
      {
        if (this._articleEditor.IsEditMode)
        {
          this._commandManager.UpdateCommandStatus();
        }
        else
        {
          this._navigatorTreeView.Focus();
        }
        this.PopulateLinkListView();
      }
    }

    private void _newLibraryButton_Click(object sender, System.EventArgs e)
    {
      this.ExecuteNewLibraryCommand(null);
    }

    /// <summary>
    /// The Delete key runs the delete command only when its status handler enables it.
    /// </summary>
    private void _navigatorTreeView_KeyUp(object sender, KeyEventArgs e)
    {
      if (e.KeyCode == Keys.Delete)
      {
        NavigatorTreeNode node = this._navigatorTreeView.SelectedNode as NavigatorTreeNode;
        if (node != null)
        {
          Calterix.Framework.WinForms.Command deleteCmd = this._commandManager.Commands["DeleteContentsCommand"];
          // The status is recomputed right before use, so the focus, recycle-bin and library
          // checks reflect the current selection rather than the last refresh.
          this.UpdateDeleteContentsCommand(deleteCmd);
          if (deleteCmd.Enabled)
          {
            this.ExecuteDeleteContentsCommand(deleteCmd);
          }
        }
      }
    }

    private void _titleTextBox_DoubleClick(object sender, EventArgs e)
    {
      this._titleTextBox.SelectAll();
    }

    private void _scriptTagCheckBox_CheckedChanged(object sender, EventArgs e)
    {
      // Each tag and attribute checkbox writes its state straight to the options as "Y" or "N",
      // the same values PopulateSettings reads on the next open.
      if (this._scriptTagCheckBox.Checked)
      {
        NetNotesOptionSettings.ScriptTagIndicator = "Y";
      }
      else
      {
        NetNotesOptionSettings.ScriptTagIndicator = "N";
      }
    }

    /// <summary>
    /// Written immediately, as for the script tag checkbox.
    /// </summary>
    private void _linkTagCheckBox_CheckedChanged(object sender, EventArgs e)
    {
      if (this._linkTagCheckBox.Checked)
      {
        NetNotesOptionSettings.LinkTagIndicator = "Y";
      }
      else
      {
        NetNotesOptionSettings.LinkTagIndicator = "N";
      }
    }

    private void _objectTagCheckBox_CheckedChanged(object sender, EventArgs e)
    {
      if (this._objectTagCheckBox.Checked)
      {
        NetNotesOptionSettings.ObjectTagIndicator = "Y";
      }
      else
      {
        NetNotesOptionSettings.ObjectTagIndicator = "N";
      }
    }

    private void _styleTagCheckBox_CheckedChanged(object sender, EventArgs e)
    {
      if (this._styleTagCheckBox.Checked)
      {
        NetNotesOptionSettings.StyleTagIndicator = "Y";
      }
      else
      {
        NetNotesOptionSettings.StyleTagIndicator = "N";
      }
    }

    private void _noscriptTagCheckBox_CheckedChanged(object sender, EventArgs e)
    {
      if (this._noscriptTagCheckBox.Checked)
      {
        NetNotesOptionSettings.NoscriptTagIndicator = "Y";
      }
      else
      {
        NetNotesOptionSettings.NoscriptTagIndicator = "N";
      }
    }

    private void _metaTagcheckBox_CheckedChanged(object sender, EventArgs e)
    {
      if (this._metaTagCheckBox.Checked)
      {
        NetNotesOptionSettings.MetaTagIndicator = "Y";
      }
      else
      {
        NetNotesOptionSettings.MetaTagIndicator = "N";
      }
    }

    private void _embedTagCheckBox_CheckedChanged(object sender, EventArgs e)
    {
      if (this._embedTagCheckBox.Checked)
      {
        NetNotesOptionSettings.EmbedTagIndicator = "Y";
      }
      else
      {
        NetNotesOptionSettings.EmbedTagIndicator = "N";
      }
    }

    private void _paramTagCheckBox_CheckedChanged(object sender, EventArgs e)
    {
      if (this._paramTagCheckBox.Checked)
      {
        NetNotesOptionSettings.ParamTagIndicator = "Y";
      }
      else
      {
        NetNotesOptionSettings.ParamTagIndicator = "N";
      }
    }

    /// <summary>
    /// Written immediately; ConcatRemovalHtmlTags reads the checkbox, not the option.
    /// </summary>
    private void _iframeTagCheckBox_CheckedChanged(object sender, EventArgs e)
    {
      if (this._iframeTagCheckBox.Checked)
      {
        NetNotesOptionSettings.IframeTagIndicator = "Y";
      }
      else
      {
        NetNotesOptionSettings.IframeTagIndicator = "N";
      }
    }

    private void _doctypeTagCheckBox_CheckedChanged(object sender, EventArgs e)
    {
      if (this._doctypeTagCheckBox.Checked)
      {
        NetNotesOptionSettings.DoctypeTagIndicator = "Y";
      }
      else
      {
        NetNotesOptionSettings.DoctypeTagIndicator = "N";
      }
    }

    private void _frameTagCheckBox_CheckedChanged(object sender, EventArgs e)
    {
      if (this._frameTagCheckBox.Checked)
      {
        NetNotesOptionSettings.FrameTagIndicator = "Y";
      }
      else
      {
        NetNotesOptionSettings.FrameTagIndicator = "N";
      }
    }

    private void _framesetTageCheckBox_CheckedChanged(object sender, EventArgs e)
    {
      if (this._framesetTagCheckBox.Checked)
      {
        NetNotesOptionSettings.FramesetTagIndicator = "Y";
      }
      else
      {
        NetNotesOptionSettings.FramesetTagIndicator = "N";
      }
    }

    /// <summary>
    /// Attribute options follow the same "Y" and "N" scheme as the tag options.
    /// </summary>
    private void _onloadAttrCheckBox_CheckedChanged(object sender, EventArgs e)
    {
      if (this._onloadAttrCheckBox.Checked)
      {
        NetNotesOptionSettings.OnloadAttrIndicator = "Y";
      }
      else
      {
        NetNotesOptionSettings.OnloadAttrIndicator = "N";
      }
    }

    private void _idAttrCheckBox_CheckedChanged(object sender, EventArgs e)
    {
      if (this._idAttrCheckBox.Checked)
      {
        NetNotesOptionSettings.IdAttrIndicator = "Y";
      }
      else
      {
        NetNotesOptionSettings.IdAttrIndicator = "N";
      }
    }

    private void _classAttrCheckBox_CheckedChanged(object sender, EventArgs e)
    {
      if (this._classAttrCheckBox.Checked)
      {
        NetNotesOptionSettings.ClassAttrIndicator = "Y";
      }
      else
      {
        NetNotesOptionSettings.ClassAttrIndicator = "N";
      }
    }

    private void _styleAttrCheckBox_CheckedChanged(object sender, EventArgs e)
    {
      if (this._styleAttrCheckBox.Checked)
      {
        NetNotesOptionSettings.StyleAttrIndicator = "Y";
      }
      else
      {
        NetNotesOptionSettings.StyleAttrIndicator = "N";
      }
    }

    private void _onmouseoutAttrCheckBox_CheckedChanged(object sender, EventArgs e)
    {
      if (this._onmouseoutAttrCheckBox.Checked)
      {
        NetNotesOptionSettings.OnmouseoutAttrIndicator = "Y";
      }
      else
      {
        NetNotesOptionSettings.OnmouseoutAttrIndicator = "N";
      }
    }

    /// <summary>
    /// Last of the attribute checkboxes; ConcatRemovalHtmlAttributes reads its Checked state at
    /// save time.
    /// </summary>
    private void _onmouseoverAttrCheckBox_CheckedChanged(object sender, EventArgs e)
    {
      if (this._onmouseoverAttrCheckBox.Checked)
      {
        NetNotesOptionSettings.OnmouseoverAttrIndicator = "Y";
      }
      else
      {
        NetNotesOptionSettings.OnmouseoverAttrIndicator = "N";
      }
    }

    private string ConcatRemovalHtmlTags()
    {
      // Builds a pipe-separated list of tags to remove. For example, with script and style checked
      // the builder holds "|script|style", and after the leading pipe is dropped it returns
      // "script|style". It returns an empty string when nothing is checked.
      StringBuilder builder = new StringBuilder();

      // Tags removal setting
      if (this._scriptTagCheckBox.Checked)
      {
        builder.Append("|script");
      }
      if (this._objectTagCheckBox.Checked)
      {
        builder.Append("|object");
      }
      if (this._noscriptTagCheckBox.Checked)
      {
        builder.Append("|noscript");
      }
      if (this._embedTagCheckBox.Checked)
      {
        builder.Append("|embed");
      }
      if (this._iframeTagCheckBox.Checked)
      {
        builder.Append("|iframe");
      }
      if (this._frameTagCheckBox.Checked)
      {
        builder.Append("|frame");
      }
      if (this._framesetTagCheckBox.Checked)
      {
        builder.Append("|frameset");
      }
      if (this._linkTagCheckBox.Checked)
      {
        builder.Append("|link");
      }
      if (this._styleTagCheckBox.Checked)
      {
        builder.Append("|style");
      }
      if (this._metaTagCheckBox.Checked)
      {
        builder.Append("|meta");
      }
      if (this._paramTagCheckBox.Checked)
      {
        builder.Append("|param");
      }
      if (this._doctypeTagCheckBox.Checked)
      {
        builder.Append("|doctype");
      }

      // Remove the leading "|"
      string removalHtmlTags = string.Empty;
      // The check avoids removing a character from an empty builder.
      if (builder.Length > 0)
      {
        builder.Remove(0, 1);
        removalHtmlTags = builder.ToString();
      }

      return removalHtmlTags;
    }

    private string ConcatRemovalHtmlAttributes()
    {
      // Same scheme for attributes. For example, id and onload checked give "onload|id", because
      // the order follows the code, not the screen.
      StringBuilder builder = new StringBuilder();

      // Attributes removal setting
      if (this._onloadAttrCheckBox.Checked)
      {
        builder.Append("|onload");
      }
      if (this._classAttrCheckBox.Checked)
      {
        builder.Append("|class");
      }
      if (this._idAttrCheckBox.Checked)
      {
        builder.Append("|id");
      }
      if (this._styleAttrCheckBox.Checked)
      {
        builder.Append("|style");
      }
      if (this._onmouseoutAttrCheckBox.Checked)
      {
        builder.Append("|onmouseout");
      }
      if (this._onmouseoverAttrCheckBox.Checked)
      {
        builder.Append("|onmouseover");
      }

      // Remove the leading "|"
      string removalHtmlAttributes = string.Empty;
      if (builder.Length > 0)
      {
        builder.Remove(0, 1);
        removalHtmlAttributes = builder.ToString();
      }

      return removalHtmlAttributes;
    }

    private void MarkSelectedAttachments()
    {
      // Runs on the UI thread through Invoke from SavePage. Each link whose decoded URL and text
      // match a checked list item gets a name made of the prefix and a new GUID, so every marked
      // link is unique.
      foreach (Calterix.Framework.Html.IHTMLElement item in this._articleEditor.Document.GetLinks())
      {
        if (item is Calterix.Framework.Html.IHTMLAnchorElement)
        {
          Calterix.Framework.Html.IHTMLAnchorElement link = item as Calterix.Framework.Html.IHTMLAnchorElement;
          string url = System.Web.HttpUtility.HtmlDecode(System.Web.HttpUtility.UrlDecode(link.href));
          if (item.innerText != null && item.innerText != string.Empty && this.AttachmentIsCheked(item.innerText, url))
          {
            link.put_name("CalterixNetNotes" + Guid.NewGuid().ToString());
          }
        }
      }
    }

    private bool AttachmentIsCheked(string linkName, string linkUrl)
    {
      bool result = false;
      foreach (ListViewItem item in this._linkListView.CheckedItems)
      {
        // Both the link text and the URL are compared ignoring case against the list item and its
        // second column; the first match wins.
        if (string.Compare(linkName, item.Text, true) == 0 && string.Compare(linkUrl, item.SubItems[1].Text, true) == 0)
        {
          result = true;
          break;
        }
      }
      return result;
    }

    private void ReportError(Exception exception, string message)
    {
      // Error logging
      NetNotesConfigurationSettings.LogManager.Publish(exception);

      // Show message to user
      DialogResult result = DialogResult.Yes;
      // With an empty message no question is asked and result stays Yes, so the detail dialog
      // opens directly. The exception is logged in every case.
      if (message != null && message.Length > 0)
      {
        string caption = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Error");
        result = MessageBox.Show(this, message, caption, 
          MessageBoxButtons.YesNo, MessageBoxIcon.Error);
      }
      if (result == System.Windows.Forms.DialogResult.Yes)
      {
        using (ErrorDetailDialog errorDetailDialog = new ErrorDetailDialog(exception))
        {
          errorDetailDialog.ShowDialog(this);
        }
      }
    }

    private void _refreshAttachmentsListButton_Click(object sender, EventArgs e)
    {
      Cursor.Current = Cursors.WaitCursor;
      // Lets the user rebuild the list after editing links in the editor.
      this.PopulateLinkListView();
      Cursor.Current = Cursors.Default;
    }

    private void _showAttachmentsListCheckBox_CheckedChanged(object sender, EventArgs e)
    {
      if (this._showAttachmentsListCheckBox.Checked)
      {
        NetNotesOptionSettings.ShowAttachmentsListIndicator = "Y";
      }
      else
      {
        NetNotesOptionSettings.ShowAttachmentsListIndicator = "N";
      }
      // The panel visibility and the toolbar's checked state follow the checkbox immediately.
      this._attachmentPanel.Visible = this._showAttachmentsListCheckBox.Checked;
      this._commandManager.UpdateCommandStatus();
    }

    public void UpdateStatusBar(object sender, StatusChangedEventArgs e)
    {
      // Editor callbacks can arrive on the worker thread, so the call is repeated on the UI thread
      // through Invoke before any control is touched.
      if (this.InvokeRequired)
      {
        this.Invoke(new StatusChangedEventHander(this.UpdateStatusBar), new object[] {sender, e});
        return;
      }
      this._descStatusBarPanel.Text = e.Message;
    }

    public void UpdateProgressInStatusBar(object sender, Calterix.NetNotes.Components.ArticleEditorStatusChangedEventArgs e)
    {
      if (this.InvokeRequired)
      {
        this.Invoke(new ArticleEditorStatusStatusChangedEventHander(this.UpdateProgressInStatusBar), new object[] {sender, e});
        return;
      }
      // A report with ProgressMax 0 is ignored, which also keeps the division in the draw handler
      // away from zero.
      if (e.ProgressMax != 0)
      {
        this._progress = e.Progress;
        this._progressMax = e.ProgressMax;

        // Refresh repaints the status bar, which raises DrawItem for the owner-drawn progress
        // panel.
        this._theStatusBar.Refresh();
      }
    }

    private void _linkListView_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
    {
      // A new column always starts ascending; clicking the same column again flips between
      // ascending and descending.
      if (e.Column != this._linkListViewSortColumn)
      {
        // Set new column index and sort ascending.
        this._linkListViewSortColumn = e.Column;
        this._linkListView.Sorting = SortOrder.Ascending;
      }
      else
      {
        // Flip between descending and ascending sort order.
        if (this._linkListView.Sorting == SortOrder.Ascending)
        {
          this._linkListView.Sorting = SortOrder.Descending;
        }
        else
        {
          this._linkListView.Sorting = SortOrder.Ascending;
        }
      }

      // Sort orders the items by the current Sorting; assigning ListViewItemSorter then sorts them
      // again with a comparer built for the clicked column and order.
      this._linkListView.Sort();

      // Set the ListViewItemSorter property to a new ListViewItemComparer
      // object.
      this._linkListView.ListViewItemSorter = new ListViewItemComparer(e.Column, this._linkListView.Sorting);
    }

    private void _theStatusBar_DrawItem(object sender, System.Windows.Forms.StatusBarDrawItemEventArgs sbdevent)
    {
      // Only the progress panel is owner-drawn. For example, progress 30 of 120 gives 25 percent,
      // which fills 37 of the panel's 150 pixels. Integer division rounds down.
      if (sbdevent.Panel == this._progressStatusBarPanel)
      {
        int progressPercent = 100;
        if (_progressMax <= 0)
        {
          progressPercent = 0;
        }
        else
        {
          progressPercent = 100 * _progress / _progressMax;
        }
        
        Rectangle rect = sbdevent.Bounds;
        rect.Width = sbdevent.Bounds.Width * progressPercent / 100;
        sbdevent.Graphics.FillRectangle(Brushes.DarkBlue, rect);
      }
    }

    private void SaveHtmlDialog_Resize(object sender, EventArgs e)
    {
      // The panels split the form width as three quarters and three sixteenths, and the last panel
      // takes the rest. For example, a width of 1028 gives 771, 192 and 65.
      this._descStatusBarPanel.Width = this.Width * 3 / 4;
      this._progressStatusBarPanel.Width = this.Width * 3 / 16;
      this._emptyStatusBarPanel.Width = this.Width - this._descStatusBarPanel.Width - this._progressStatusBarPanel.Width;
    }

  }

}
