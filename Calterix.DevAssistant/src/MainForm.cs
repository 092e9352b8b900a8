/*
 * Main window of a developer tool that hosts three tools in one form: a resource manager, a
 * regular expression checker and a thumbnail image maker, each with its own main menu, toolbar and
 * panel. The constructor shows a splash form, builds the controls, applies localized strings and
 * button sizes, fills the image lists, creates the commands and hooks focus events. OnLoad then
 * lays out the toolbars and status bar, reopens the tool named in the last accessed application
 * setting, refreshes command states and starts the auto updater. Closing the form calls
 * SaveAllChanges, and status messages reach the status bar through UpdateStatusBar.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Threading;
using System.Web;
using System.Web.Mail;
using System.Windows.Forms;

using Calterix.Framework.AutoUpdate;
using Calterix.Framework.Common;
using Calterix.Framework.IO;
using Calterix.Framework.Log;
using Calterix.Framework.Mail;
using Calterix.Framework.Resources;
using Calterix.Framework.WinForms;

using Calterix.DevAssistant.Components;
using Calterix.DevAssistant.Configuration;

namespace Calterix.DevAssistant {
    public partial class MainForm : Form {
        /// <summary>
        /// Each of the three tools has its own main menu; the three fields below hold one menu per
        /// tool.
        /// </summary>
        private Calterix.Framework.WinForms.IconMainMenu _resourceManagerMainMenu;
		private Calterix.Framework.WinForms.IconMainMenu _regExpCheckerMainMenu;
		private Calterix.Framework.WinForms.IconMainMenu _thumbnailManagerMainMenu;

        private ToolBar _resourceManagerToolBar;
        private StatusBar _theStatusBar;
        private ToolBar _applicationToolBar;
        private ImageList _applicationToolBarImageList;
		private ToolBarButton _resourceManagerToolBarButton;
		private ToolBarButton _ThumbnailManagerToolBarButton;
		private Panel _thumbnailManagerPanel;
		private Panel _regExpManagerPanel;
		private ToolBarButton _RegExpCheckerToolBarButton;
        private IconContextMenu _resourceNavigatorContextMenu;
        private IconContextMenu _resourceDetailContextMenu;
        private IconMenuItem menuItem3;
        // Required designer variable.
        private System.ComponentModel.IContainer components;
        private ImageList _applicationIconImageList;
        private OpenFileDialog _selectFileDialog;
        private SaveFileDialog _saveFileDialog;

        /// <summary>
        /// Unsaved-change flags for each tool's data; OnClosing passes control to SaveAllChanges,
        /// which can use them to decide what to write.
        /// </summary>
        private bool _resourceModified;
        private bool _thumbnailModified;
        private bool _RegexModified;
        private bool _RegexDefinitionModified;
        private bool _RegexDescriptionModified;

        private ImageList _resourceNavigatorImageList;
        private int _resourceDetailSortColumn;
        private IconMenuItem _newNeutralResourceMainMenuItem;
        private IconMenuItem _newLanguageSpecificRsourceMainMenuItem;
        private IconMenuItem _newNeutralResourceResxCtxMenuItem;
        private IconMenuItem _newLanguageSpecificResourceResxCtxMenuItem;
        private IconMenuItem menuItem6;
        private IconMenuItem _openResourceMainMenuItem;
        private IconMenuItem _openResourceResxCtxMenuItem;
        private IconMenuItem _addStringDetailCtxMenuItem;
        private IconMenuItem _addImageDetailCtxMenuItem;
        private IconMenuItem menuItem9;
        private IconMenuItem _addStringMainMenuItem;
        private IconMenuItem _addImageMainMenuItem;
        private IconMenuItem _deleteItemDetailCtxMenuItem;
        private IconMenuItem menuItem11;
        private IconMenuItem menuItem12;
        private IconMenuItem menuItem16;
        private IconMenuItem menuItem4;
        private ToolBarButton _newResxToolBarButton;
        private ToolBarButton _openResxToolBarButton;
        private ToolBarButton _saveResxToolBarButton;
        private ToolBarButton _exitResxToolBarButton;
        private ToolBarButton toolBarButton1;
        private ToolBarButton _deleteResxToolBarButton;
        private ToolBarButton _addResxToolBarButton;
        private ImageList _resourceManagerImageList;
        private IconMenuItem _saveImageAsDetailCtxMenuItem;
        private IconContextMenu _newResourceContextMenu;
        private IconContextMenu _addResourceItemContextMenu;
        private IconMenuItem _newNeutralResourceToolBarCtxMenuItem;
        private IconMenuItem _newLanguageSpecificResourceToolBarCtxMenuItem;
        private IconMenuItem _addStringToolBarCtxMenuItem;
        private IconMenuItem _addImageToolBarCtxMenuItem;
        private ToolTip toolTip1;
        private Panel _applicationToolBarPanel;
        private Panel panel1;
        private Splitter splitter1;
        private Panel _thumbnailDetailsPanel;
        private TreeView _thumbnailNavigatorTreeView;
        private IconMenuItem _fileThumbnailMainMenuItem;
        private IconMenuItem menuItem7;
        private IconMenuItem menuItem15;
        private IconMenuItem _exitThumbnailMainMenuItem;
        private ListViewItem _selectedResourceItem;
        private string _oldStringResourceValue;
        private IconMenuItem _openThumbnailMainMenuItem;
        private IconMenuItem _quickOpenThumbnailMainMenuItem;
        private IconMenuItem _deleteThumbnailMainMenuItem;
        private IconMenuItem _contentsAndIndexThumbnailMainMenuItem;
        private IconMenuItem _onlineSupportThumbnailMainMenuItem;
        private IconMenuItem _aboutThumbnailMainMenuItem;
        private IconMenuItem _saveImageAsResxMainMenuItem;
        private IconMenuItem _saveResxMainMenuItem;
        private IconMenuItem _exitResxMainMenuItem;
        private IconMenuItem _deleteResxMainMenuItem;
        private IconMenuItem _contentsAndIndexResxMainMenuItem;
        private IconMenuItem _onlineSupportResxMainMenuItem;
        private IconMenuItem _sendFeedbackResxMainMenuItem;
        private IconMenuItem _aboutResxMainMenuItem;
        private Panel _applicationTopToolBarPanel;
        private ToolBar _thumbnailToolBar;
        private ImageList _thumbnailImageList;
        private TreeView _regexNavigatorTreeView;
        private Splitter splitter3;
        private Panel panel4;
        private Splitter splitter4;
        private ListView _resourceDetailListView;
        private PictureBox _imageResourcePictureBox;
        private TextBox _stringResourceTextBox;
        private TreeView _resourceNavigatorTreeView;
        private Panel _resourceDetailPanel;
        private PictureBox _thumbnailPictureBox;
        private Panel _resourceManagerPanel;
        /// <summary>
        /// Set in OnLoad from the resource navigator tree's width after the first layout, so it
        /// records the navigator width as laid out at startup.
        /// </summary>
        private int _navigatorWidth;
        /// <summary>
        /// Flags that record whether each tool's history or library has already been loaded.
        /// </summary>
        private bool _resourceHistoryLoaded;
        private bool _thumbnailHistoryLoaded;
        private bool _regexLibraryLoaded;
        private ResourceTreeNode _selectedResourceNode;
        private ThumbnailTreeNode _selectedThumbnailNode;
        private RegexTreeNode _selectedRegexNode;
        private RegexTreeNode _regexLibraryNode;
        private IconContextMenu _thumbnailNavigatorContextMenu;
        private IconMenuItem menuItem17;
        private IconMenuItem _ceateThumbNavCtxMenuItemnailMenuItem;
        private IconMenuItem _deleteThumbNavCtxMenuItem;
        private StatusBarPanel _progressSatusBarPanel;
        private StatusBarPanel _activityStatusBarPanel;
        private IconMenuItem _quickDeleteThumbNavCtxMenuItem;
        private IconMenuItem _quickDeleteThumbnailMainMenuItem;
        private IconMenuItem menuItem20;
        private IconMenuItem menuItem25;
        private IconMenuItem menuItem32;
        private ToolBar _regexToolBar;
        private IconMenuItem _fileRegexMainMenuItem;
        private IconMenuItem _newFolderRegexMainMenuItem;
        private IconMenuItem _newRegexRegexMainMenuItem;
        private IconMenuItem _openRegexMainMenuItem;
        private IconMenuItem _saveRegexMainMenuItem;
        private IconMenuItem _exitRegexMainMenuItem;
        private IconMenuItem _editRegexMainMenuItem;
        private IconMenuItem _deleteRegexMainMenuItem;
        private IconMenuItem _helpRegexMainMenuItem;
        private IconMenuItem _contentsAndIndexRegexMainMenuItem;
        private IconMenuItem _onlineSupportRegexMainMenuItem;
        private IconMenuItem _sendFeedbackRegexMainMenuItem;
        private IconMenuItem _aboutRegexMainMenuItem;
        private IconContextMenu _regexNavigatorContextMenu;
        private IconMenuItem _newFolderRegexNavigatorCtxMenuItem;
        private IconMenuItem _newRegexRegexNavigatorCtxMenuItem;
        private IconMenuItem menuItem19;
        private Panel _regexDetailPanel;
        private Label _definiationLabel;
        private Label _descriptionLabel;
        private TextBox _regexDefinitionTextBox;
        private TextBox _regexDescriptionTextBox;
        private TabControl tabControl1;
        private Label _toBeValdatedExpressionLabel;
        private TextBox _toBeValdatedExpressionTextBox;
        private TextBox _validationResult1TextBox;
        private Splitter _regexSplitter1;
        private Button _clearExpessionButton;
        private Button _clearExpessionButton2;
        private Button _searchButton;
        private RichTextBox _TargetRichTextBox;
        private RichTextBox _matchResultRichTextBox;
        private ImageList _regexNavigatorImageList;
        private ImageList _regexCheckerImageList;
        private ToolBarButton _newRegexToolBarButton;
        private ToolBarButton _openRegexToolBarButton;
        private ToolBarButton _exitRegexToolBarButton;
        private ToolBarButton toolBarButton2;
        private ToolBarButton _deleteRegexToolBarButton;
        private ToolBarButton _saveRegexToolBarButton;
        private IconContextMenu _newRegexToolBarContextMenu;
        private IconMenuItem _newFolderRegexToolBarCtxMenuItem;
        private IconMenuItem _newRegexRegexToolBarCtxMenuItem;
        private IconMenuItem _openRegexNavigatorCtxMenuItem;
        private IconMenuItem menuItem13;
        private IconMenuItem _DeleteRegexNavigatorCtxMenuItem;
        private ImageList _thumbnailNavigatorImageList;
        private IconMenuItem _quickOpenImageFolderThumbNavCtxMenuItem;
        private IconMenuItem menuItem21;
        private IconMenuItem _saveThumbnailMainMenuItem;
        private IconMenuItem menuItem23;
        private IconMenuItem _openThumbNavCtxMenuItem;
        private ToolBarButton _openThumbnailToolBarButton;
        private ToolBarButton _saveThumbnailToolBarButton;
        private ToolBarButton _exitThumbToolBarButton;
        private ToolBarButton _deleteThumbnailToolBarButton;
        private ToolBarButton toolBarButton3;
        private Panel panel2;
        private IconMenuItem menuItem18;
        private SplashForm _splashForm;
        private IconMenuItem _fileResxMainMenuItem;
        private IconMenuItem _editResxMainMenuItem;
        private IconMenuItem _helpResxMainMenuItem;
        private IconMenuItem _newResxMainMenuItem;
        private IconMenuItem _addResourceResxMainMenuItem;
        private IconMenuItem _deleteResourcResxCtxMenuItem;
        private IconMenuItem _newRegexMainMenuItem;
        private IconMenuItem _editThumbnailMainMenuItem;
        private IconMenuItem _helpThumbnailMainMenuItem;
        private IconMenuItem _sendFeedbackThumbnailMainMenuItem;
        private IconMenuItem _newLibraryRegexMainMenuItem;
        private IconMenuItem _newLibraryRegexNavigatorCtxMenuItem;
        private IconMenuItem _newLibraryRegexToolBarCtxMenuItem;
        private Button _regexTrueOrFalseTestButton;
        private Button _validateRegexDefinitionButton;
        private IconMenuItem menuItem1;
        private IconMenuItem _replaceResxMainMenuItem;
        private IconMenuItem _findResxMainMenuItem;
        private IconMenuItem _toolsResxMainMenuItem;
        private IconMenuItem _optionsResxMainMenuItem;
        private IconMenuItem _toolsRegexMainMenuItem;
        private IconMenuItem _optionsRegexMainMenuItem;
        private IconMenuItem _toolsThumbnailMainMenuItem;
        private IconMenuItem _optionsThumbnailMainMenuItem;
        private ToolBarButton toolBarButton4;
        private ToolBarButton _optionsRegexToolBarButton;
        private ToolBarButton toolBarButton5;
        private ToolBarButton _optionsResxToolBarButton;
        private ToolBarButton _findResxToolBarButton;
        private ToolBarButton toolBarButton6;
        private ToolBarButton _optionsThumbnailToolBarButton;
        private IconMenuItem _propertyResxMainMenuItem;
        private IconMenuItem menuItem5;
        private ToolBarButton _propertyResxToolBarButton;
        private IconMenuItem menuItem2;
        private IconMenuItem _findRegexMainMenuItem;
        private ToolBarButton _findRegexToolBarButton;
        /// <summary>
        /// Holds whether the selected regex node is to be collapsed.
        /// </summary>
        private bool _regexNodeIsToCollapse;
        private IconMenuItem _propertyResourcResxCtxMenuItem;
        private IconMenuItem menuItem10;
        private TabPage _trueOrFalseTestTabPage;
        private TabPage _searchTestTabPage;
        private Label _validationResultLabel;
        private Label _regexSearchQuestionLabel;
        private Label _searchResultLabel;
        /// <summary>
        /// Created in the constructor and wrapping UpdateStatusBar, so raising it writes the
        /// event's message into the activity panel of the status bar.
        /// </summary>
        private StatusChangedEventHander _statusChangedHandler;
        private ApplicationUpdateManager _autoUpdater;
        private string _applicationName;
        private IconMenuItem _guidGeneratorResxMainMenuItem;
        private IconMenuItem menuItem8;
        private IconMenuItem _rsaKeyGeneratorResxMainMenuItem;
        private IconMenuItem _guidGeneratorThumbnailMainMenuItem;
        private IconMenuItem _rsaKeyGeneratorThumbnailMainMenuItem;
        private IconMenuItem menuItem22;
        private IconMenuItem _guidGeneratorRegexMainMenuItem;
        private IconMenuItem _rsaKeyGeneratorRegexMainMenuItem;
        private IconMenuItem menuItem14;
        /// <summary>
        /// Fields that keep the state of a find operation in a rich text box: the match count, the
        /// start and end indexes, the find options and the search text.
        /// </summary>
        private Thread _autoUpdaterThread;
        private int _matchCount;
        private int _searchStart;
        private int _searchEndIndex;
        private RichTextBoxFinds _searchOpton;
        private string _findWhat;
        private bool _stringResourceModified;
        private bool _isEditing;

        /// <summary>
        /// Keeps the visual style option within the values 0 and 1. For example, a stored value of
        /// 2 or -1 is reset to 0, while 1 is kept. ChangeToXPStyleForButtonBase only applies
        /// system-styled buttons when the value is exactly 1.
        /// </summary>
        private void CheckSettings() {
            int settings = DevAssistantOptionSettings.WindowsVisualStyle;

            if (settings < 0 || settings > 1) {
                DevAssistantOptionSettings.WindowsVisualStyle = 0;
            }
        }

        string _currentSelectedResourceLanuage = string.Empty;
        /// <summary>
        /// Starts as an empty list, so code that adds regex nodes never meets a null list.
        /// </summary>
        ArrayList _regexNodeList = new ArrayList();

        public MainForm() {
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

            DevAssistantConfigurationSettings.ApplyCulture(DevAssistantConfigurationSettings.CurrentCulture);

            // The handler is created before any tool can report status, so it already exists when
            // a status message is raised.
            this._statusChangedHandler = new StatusChangedEventHander(this.UpdateStatusBar);
            this.CheckSettings();

            this._splashForm = new SplashForm();
            this._splashForm.Owner = this;

            // The splash stays above other windows only when the option holds exactly "Y"; any
            // other value, including a different case, leaves it not top-most.
            if (DevAssistantOptionSettings.SplashTopMostIndicator == "Y") {
                this._splashForm.TopMost = true;
            } else {
                this._splashForm.TopMost = false;
            }

            this._splashForm.Copyright = DevAssistantConfigurationSettings.ResourceManager.GetString("Label.Copyright");
            this._splashForm.Show();
            // Processes pending window messages so the splash paints now; otherwise it would stay
            // blank while InitializeComponent runs on the same thread.
            Application.DoEvents();

            this.InitializeComponent();

            this.ApplyCulture();
            this.ChangeSize();

            Bitmap bmp = new Bitmap((Image)DevAssistantConfigurationSettings.ResourceManager.GetObject("Icon.Application"));
            // Builds the window icon from the "Icon.Application" image: the image is wrapped in a
            // Bitmap, GetHicon creates a native icon handle, and Icon.FromHandle wraps that
            // handle.
            this.Icon = Icon.FromHandle(bmp.GetHicon());

            // The image lists are filled before the application toolbar is given its list, so its
            // buttons can show their images.
            this.PopulateImageList();

            this._applicationToolBar.ImageList = this._applicationToolBarImageList;

            // CreateCommands runs after the menus, toolbars and image lists exist, because the
            // commands are made from those controls.
            this.CreateCommands();

            // Both navigator trees share one focus handler, so command states are recomputed
            // whenever focus moves into either tree.
            this._resourceNavigatorTreeView.GotFocus += new EventHandler(this.TreeView_GotFocus);
            this._thumbnailNavigatorTreeView.GotFocus += new EventHandler(this.TreeView_GotFocus);

            this._stringResourceTextBox.LostFocus += new EventHandler(this._stringResourceTextBox_LostFocus);

            // Blocks the UI thread for 3000 ms, so the splash stays on screen for at least three
            // seconds before it is closed and disposed and the wait cursor is reset.
            Thread.Sleep(3000);
            this._splashForm.Close();
            this._splashForm.Dispose();
            System.Windows.Forms.Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Sets the localized texts: the tooltips of the application toolbar first, then the text
        /// of each of the three tools in turn.
        /// </summary>
        private void ApplyCulture() {
            this.PopulateApplicationToolBarTips();

            this.ApplyCultureForResourceManager();
            this.ApplyCultureForRegexChecker();
            this.ApplyCultureForThumbnailMaker();
        }

        /// <summary>
        /// Gives the five buttons on the regex checker panels the same height and width, read from
        /// configuration instead of the designer values.
        /// </summary>
        private void ChangeSize() {
            this._validateRegexDefinitionButton.Height = DevAssistantConfigurationSettings.ButtonHeight;
            this._validateRegexDefinitionButton.Width = DevAssistantConfigurationSettings.ButtonWidth1;
            this._regexTrueOrFalseTestButton.Height = DevAssistantConfigurationSettings.ButtonHeight;
            this._regexTrueOrFalseTestButton.Width = DevAssistantConfigurationSettings.ButtonWidth1;
            this._searchButton.Height = DevAssistantConfigurationSettings.ButtonHeight;
            this._searchButton.Width = DevAssistantConfigurationSettings.ButtonWidth1;
            this._clearExpessionButton.Height = DevAssistantConfigurationSettings.ButtonHeight;
            this._clearExpessionButton.Width = DevAssistantConfigurationSettings.ButtonWidth1;
            this._clearExpessionButton2.Height = DevAssistantConfigurationSettings.ButtonHeight;
            this._clearExpessionButton2.Width = DevAssistantConfigurationSettings.ButtonWidth1;
        }

        private void PopulateApplicationToolBarTips() {
            this._resourceManagerToolBarButton.ToolTipText = DevAssistantConfigurationSettings.ResourceManager.GetString("ToolTip.ResourceManager");
            this._RegExpCheckerToolBarButton.ToolTipText = DevAssistantConfigurationSettings.ResourceManager.GetString("ToolTip.RegularExpressionChecker");
            this._ThumbnailManagerToolBarButton.ToolTipText = DevAssistantConfigurationSettings.ResourceManager.GetString("ToolTip.ThumbnailImageMaker");
        }

        /// <summary>
        /// Fills the image lists of the application toolbar and of each tool's navigator and
        /// toolbar. Each one must be filled before controls that use it are shown.
        /// </summary>
        private void PopulateImageList() {
            this.PopulateApplicationToolBarImgeList();
            this.PopulateResourceNavigatorImgeList();
            this.PopulateResourceManagerImgeList();
            
            this.PopulateThumbnailNavigatorImgeList();
            this.PopulateThumbnailMakerImgeList();
            
            this.PopulateRegexNavigatorImgeList();
            this.PopulateRegexCheckerImgeList();
        }

        /// <summary>
        /// Called for both navigator trees; it asks the shared command manager to re-evaluate which
        /// commands are enabled.
        /// </summary>
        private void TreeView_GotFocus(object sender, EventArgs e) {
            DevAssistantConfigurationSettings.CommandManager.UpdateCommandStatus();
        }

        /// <summary>
        /// Applies system-drawn flat style to buttons only when all four conditions hold: the OS
        /// major version is above 4, the minor version is above 0, the visual style option is 1,
        /// and a file named after the executable plus ".manifest" exists. For example, version 5.1
        /// passes the version test and 5.0 does not.
        /// </summary>
        private void ChangeToXPStyleForButtonBase() {
            if (Environment.OSVersion.Version.Major > 4 && Environment.OSVersion.Version.Minor > 0 && DevAssistantOptionSettings.WindowsVisualStyle == 1 && Calterix.Framework.IO.FileManager.Exists(Application.ExecutablePath + ".manifest")) {
                for (int i = 0; i < this.Controls.Count; i++) {
                    // The test compares the direct base type, so only controls that derive
                    // straight from ButtonBase, such as Button, CheckBox and RadioButton, get the
                    // system style; a class derived from Button does not match.
                    if (this.Controls[i].GetType().BaseType == typeof(ButtonBase)) {
                        ((ButtonBase)this.Controls[i]).FlatStyle = FlatStyle.System;
                    }

                    // Every top-level control is walked into, whether or not it is a button, so
                    // buttons nested inside panels and tab pages are reached too.
                    this.RecursivelyFormatForWinXP(this.Controls[i]);
                }
            }
        }

        /// <summary>
        /// Walks the child controls of the given control depth-first, applying the same
        /// direct-base-type test to each child and then recursing into that child.
        /// </summary>
        private void RecursivelyFormatForWinXP(Control control) {
            for (int i = 0; i < control.Controls.Count; i++) {

                if (control.Controls[i].GetType().BaseType == typeof(ButtonBase)) {
                    ((ButtonBase)control.Controls[i]).FlatStyle = FlatStyle.System;
                }

                if (control.Controls.Count > 0) {
                    this.RecursivelyFormatForWinXP(control.Controls[i]);
                }
            }
        }

        /// <summary>
        /// Runs once the form's handle exists and before it is first shown. This is where layout
        /// values that depend on control sizes are set, and where the last used tool is reopened.
        /// </summary>
        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);

            // Button styles are set here, after the manifest check can run and the controls are
            // fully created.
            this.ChangeToXPStyleForButtonBase();

            this.InitializeResourceDetailListView();
            // The width is read after InitializeResourceDetailListView, so it reflects the
            // resource navigator's width at that point.
            this._navigatorWidth = this._resourceNavigatorTreeView.Width;

            // The button size is fixed at 32 by 32 before the toolbar's width is read, so the
            // surrounding panel is sized to the larger buttons plus one pixel.
            this._applicationToolBar.ButtonSize = new Size(32, 32);
            this._applicationToolBarPanel.Width = this._applicationToolBar.Width + 1;

            // The top panel is one pixel taller than the resource manager toolbar, and all three
            // tool toolbars then take the panel's width, so switching tools keeps the same toolbar
            // size.
            this._applicationTopToolBarPanel.Height = this._resourceManagerToolBar.Height + 1;

            this._resourceManagerToolBar.Width = this._applicationTopToolBarPanel.Width;
            this._thumbnailToolBar.Width = this._applicationTopToolBarPanel.Width;
            this._regexToolBar.Width = this._applicationTopToolBarPanel.Width;
            
            this._theStatusBar.Height = 21;
            // Splits the status bar 4 to 1 using integer division. For example, a 500-pixel status
            // bar gives 400 pixels for activity text and 100 for progress; for a width of 503 it
            // gives 402 and 100.
            this._activityStatusBarPanel.Width = this._theStatusBar.Width * 4 / 5;
            this._progressSatusBarPanel.Width = this._theStatusBar.Width / 5;
 
            // The setting is matched against three fixed tool names; a null value, an empty value
            // or any other text falls through to the default branch and opens the resource
            // manager.
            string application = DevAssistantOptionSettings.LastAccessedApplication;

            switch (application) {
                case "Resource Manager":
                    // Each tool command is run with a null argument.
                    this.ExecuteResourceManagerCommand(null);
                    break;
                case "Regular Expression Checker":
                    this.ExecuteRegExpCheckerCommand(null);
                    break;
                case "Thumbnail Image Maker":
                    this.ExecuteThumbnailManagerCommand(null);
                    break;
                default:
                    this.ExecuteResourceManagerCommand(null);
                    break;
            }

            // Command states are refreshed after a tool has been activated, so menu and toolbar
            // states fit the tool that is now shown.
            DevAssistantConfigurationSettings.CommandManager.UpdateCommandStatus();

            // The auto updater is started last, after the form and the active tool are fully set
            // up.
            this.InitializeAutoUpdater();
        }


        /// <summary>
        /// Calls SaveAllChanges with true when the form starts to close.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e) {
            this.SaveAllChanges(true);
        }

        /// <summary>
        /// Public, with the signature the status-changed delegate expects. It replaces the activity
        /// panel's text with the event message; the progress panel is left unchanged.
        /// </summary>
        public void UpdateStatusBar(object sender, StatusChangedEventArgs e) {
            this._activityStatusBarPanel.Text = e.Message;
        }

        /// <summary>
        /// Standard dispose pattern: designer components are released only when disposing is true,
        /// and base.Dispose runs in both cases.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
