/*
 * Edits the NetNotesOptionSettings values through five pages that share one settings area, picked
 * from a two-level TreeView whose page nodes carry the page name in Tag. The constructor builds
 * the controls, replaces their texts and button sizes from NetNotesConfigurationSettings, builds
 * the tree, and then shows the requested page and selects its node. Each move between nodes passes
 * through BeforeSelect, which can refuse to leave the Email or Search page while its size box
 * fails CheckSize, and then AfterSelect, which calls ShowPanel with the new node's Tag. ShowPanel
 * fills a page from the stored settings only the first time and sets that page's loaded flag, and
 * SaveSettings reads those flags to decide which pages to write. OK repeats the BeforeSelect check
 * for the current page before saving, Cancel closes without writing, and Reset saves and then
 * restarts the program.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.DirectoryServices;
using System.Drawing;
using System.Windows.Forms;
using Calterix.Framework.IO;
using Calterix.Framework.WinForms;
using Calterix.NetNotes.Configuration;

namespace Calterix.NetNotes
{
    /// <summary>
    /// NetNotes' options dialog: a tree of categories on the left and one page of
    /// NetNotesOptionSettings on the right. Pages load when first shown, are validated when the
    /// user leaves them, and the pages that were shown are saved on OK.
    /// </summary>
    public class OptionsDialog : Form
    {
        /// <summary>
        /// Container that owns the image list created with it in InitializeComponent, so Dispose
        /// releases that list through this field.
        /// </summary>
        private IContainer components;
        private TreeView _optionsTreeView;
        private ImageList _optionIconsImageList;
        private Panel _treePanel;
        /// <summary>
        /// Parent of the five page panels; each is docked Fill, so whichever one is visible takes
        /// the whole area to the right of the tree.
        /// </summary>
        private Panel _settingsPanel;
        /// <summary>
        /// Holds the tree panel, the separator line and the settings panel, and sits above the
        /// buttons panel docked at the bottom.
        /// </summary>
        private Panel _optionsPanel;
        private Panel _buttonsPanel;
        private Label _separatorLabel;
        private Button _okButton;
        /// <summary>
        /// Cancel has CausesValidation false, so moving focus to it does not raise validation for a
        /// size box that is losing focus.
        /// </summary>
        private Button _cancelButton;
        /// <summary>
        /// Besides the language list, this page holds the visual style buttons, the splash check
        /// box, the restart note and Reset.
        /// </summary>
        private Panel _languagePanel;
        private Panel _emailPanel;
        private Panel _libraryPanel;
        private Panel _searchPanel;
        private Panel _htmlPanel;
        /// <summary>
        /// Each of the two size boxes has a pair of validators: the required one rejects an empty
        /// box, and the expression one accepts only "^[1-9][0-9]*$". For example, "25" passes,
        /// while "0", "07" and "2.5" fail. CheckSize runs a pair in that order.
        /// </summary>
        private RequiredFieldValidator _attachmentSizeRequiredFieldValidator;
        private RegularExpressionValidator _attachmentSizeRegularExpressionValidator;
        private RequiredFieldValidator _mediumSizeRequiredFieldValidator;
        private RegularExpressionValidator _mediumSizeRegularExpressionValidator;
        private Label _languageLabel;
        private ComboBox _languageComboBox;
        private Label _visualStyleLabel;
        private RadioButton _traditionalRadioButton;
        private RadioButton _xpRadioButton;
        private CheckBox _splashTopMostCheckBox;
        private Label _noteLabel;
        /// <summary>
        /// Reset goes through the OK handler and then restarts the program, so language and style
        /// changes take effect.
        /// </summary>
        private Button _resetButton;
        private Label _attachmentSizeLabel;
        private TextBox _attachmentSizeTextBox;
        private CheckBox _attachmentRemindCheckBox;
        private Label _subjectLabel;
        private TextBox _subjectTextBox;
        private Label _bodyLabel;
        private TextBox _bodyTextBox;
        private Label _defaultLibraryLabel;
        private TextBox _defaultLibraryTextBox;
        private Button _selectDefaultLibraryButton;
        private CheckBox _latestOpenedFolderCheckBox;
        private Label _archiveRootPathLabel;
        private TextBox _archiveRootPathTextBox;
        private Button _selectArchiveRootPathButton;
        private Label _newArticleNameLabel;
        private TextBox _newArticleNameTextBox;
        private Label _newFolderNameLabel;
        private TextBox _newFolderNameTextBox;
        private Label _recycleBinNameLabel;
        private TextBox _recycleBinNameTextBox;
        private Label _sortByLabel;
        private ComboBox _sortTypeComboBox;
        private ComboBox _sortDirectionComboBox;
        private Label _searchOptionsLabel;
        private CheckBox _matchCaseCheckBox;
        private CheckBox _wholeWordCheckBox;
        private Label _searchScopesLabel;
        private CheckBox _titleCheckBox;
        private CheckBox _keywordsCheckBox;
        private CheckBox _commentsCheckBox;
        private CheckBox _contentCheckBox;
        private Label _contentSizeLabel;
        private RadioButton _allSizesRadioButton;
        private RadioButton _mediumSizeRadioButton;
        private RadioButton _largeSizeRadioButton;
        private Label _mediumSizeLabel;
        private TextBox _mediumSizeTextBox;
        private Label _highlightColorLabel;
        private TextBox _highlightColorTextBox;
        private GroupBox _tagsGroupBox;
        private CheckBox _scriptTagCheckBox;
        private CheckBox _objectTagCheckBox;
        private CheckBox _noscriptTagCheckBox;
        private CheckBox _embedTagCheckBox;
        private CheckBox _iframeTagCheckBox;
        private CheckBox _frameTagCheckBox;
        private CheckBox _framesetTagCheckBox;
        private CheckBox _linkTagCheckBox;
        private CheckBox _styleTagCheckBox;
        private CheckBox _metaTagCheckBox;
        private CheckBox _paramTagCheckBox;
        private CheckBox _doctypeTagCheckBox;
        private GroupBox _attributesGroupBox;
        private CheckBox _styleAttrCheckBox;
        private CheckBox _idAttrCheckBox;
        private CheckBox _classAttrCheckBox;
        private CheckBox _onloadAttrCheckBox;
        private CheckBox _onclickAttrCheckBox;
        private CheckBox _onscrollAttrCheckBox;
        private CheckBox _onmouseoutAttrCheckBox;
        private CheckBox _onmouseoverAttrCheckBox;
        private CheckBox _onmouseupAttrCheckBox;
        private CheckBox _onmousedownAttrCheckBox;

        /// <summary>
        /// The nodes are kept as fields so the constructor can select a page node by name.
        /// Environment and Content are category nodes whose tags match no page.
        /// </summary>
        private TreeNode _environmentNode;
        private TreeNode _languageNode;
        private TreeNode _emailNode;
        private TreeNode _contentNode;
        private TreeNode _libraryNode;
        private TreeNode _searchNode;
        private TreeNode _htmlNode;
        /// <summary>
        /// There is one flag per page, false until that page's populate method first fills it. No
        /// code resets a flag, so a page is filled at most once per dialog.
        /// </summary>
        private bool _isLanguagePanelLoaded = false;
        private bool _isEmailPanelLoaded = false;
        private bool _isLibraryPanelLoaded = false;
        private bool _isSearchPanelLoaded = false;
        private bool _isHtmlPanelLoaded = false;

        /// <summary>
        /// Creates the dialog showing the page named by toShowPanelName ("Language", "Email",
        /// "Library", "Search" or "Html").
        /// </summary>
        public OptionsDialog(string toShowPanelName)
        {
            // InitializeComponent creates every control that the later steps touch, so it has to
            // run before any of them.
            this.InitializeComponent();

            // Runs after InitializeComponent, so its strings override the designer texts.
            this.ApplyCulture();
            // Replaces the designer's button sizes with the configured ones. It runs after
            // InitializeComponent, so the configured values win.
            this.ChangeSize();

            // The image list and tree nodes have to exist before the switch below can select a
            // node.
            this.CreateOptionNavigator();
            // Shows and fills the requested page directly, because no node is selected yet. A
            // later ShowPanel for the same page, coming from AfterSelect, finds the loaded flag
            // set and does not refill it.
            this.ShowPanel(toShowPanelName);
            // Selecting the node highlights the matching entry in the tree. BeforeSelect has no
            // previous page to check here because SelectedNode is still null. A name not listed
            // leaves no node selected, and ShowPanel above then showed no page either.
            switch (toShowPanelName)
            {
                case "Language":
                    this._optionsTreeView.SelectedNode = this._languageNode;
                    break;
                case "Email":
                    this._optionsTreeView.SelectedNode = this._emailNode;
                    break;
                case "Library":
                    this._optionsTreeView.SelectedNode = this._libraryNode;
                    break;
                case "Search":
                    this._optionsTreeView.SelectedNode = this._searchNode;
                    break;
                case "Html":
                    this._optionsTreeView.SelectedNode = this._htmlNode;
                    break;
            }
        }

        /// <summary>
        /// The "..." browse buttons take ButtonWidth2 and keep their designer height. OK, Cancel
        /// and Reset take ButtonWidth1 and ButtonHeight.
        /// </summary>
        private void ChangeSize()
        {
            this._resetButton.Height = NetNotesConfigurationSettings.ButtonHeight;
            this._resetButton.Width = NetNotesConfigurationSettings.ButtonWidth1;
            this._selectDefaultLibraryButton.Width = NetNotesConfigurationSettings.ButtonWidth2;
            this._selectArchiveRootPathButton.Width = NetNotesConfigurationSettings.ButtonWidth2;
            this._okButton.Height = NetNotesConfigurationSettings.ButtonHeight;
            this._okButton.Width = NetNotesConfigurationSettings.ButtonWidth1;
            this._cancelButton.Height = NetNotesConfigurationSettings.ButtonHeight;
            this._cancelButton.Width = NetNotesConfigurationSettings.ButtonWidth1;
        }

        /// <summary>
        /// Every visible text comes from NetNotesConfigurationSettings.ResourceManager and replaces
        /// the English designer defaults. The sort combo items are created only here, because the
        /// designer adds none.
        /// </summary>
        private void ApplyCulture()
        {
            this.Text = NetNotesConfigurationSettings.ResourceManager.GetString("FormTitle.OptionsDialog");
            this._okButton.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Button.OK");
            this._cancelButton.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Button.Cancel");

            this._languageLabel.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Label.Language");
            this._visualStyleLabel.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Label.VisualStyle");
            this._traditionalRadioButton.Text = NetNotesConfigurationSettings.ResourceManager.GetString("RadioButton.Traditional");
            this._xpRadioButton.Text = NetNotesConfigurationSettings.ResourceManager.GetString("RadioButton.XP");
            this._splashTopMostCheckBox.Text = NetNotesConfigurationSettings.ResourceManager.GetString("CheckBox.SplashTopMost");
            // This note tells the user that language settings need a restart, which the Reset
            // button next to it performs.
            this._noteLabel.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Label.RestartNote");
            this._resetButton.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Button.Reset");

            this._attachmentSizeLabel.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Label.AttachmentDefaultSize");
            this._attachmentRemindCheckBox.Text = NetNotesConfigurationSettings.ResourceManager.GetString("CheckBox.AttachmentRemind");
            this._subjectLabel.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Label.DefaultSubject");
            this._bodyLabel.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Label.DefaultBody");
            // Both validators of a pair show the same message, so the user sees one text whether
            // the box is empty or not a whole number.
            this._attachmentSizeRequiredFieldValidator.ErrorMessage = NetNotesConfigurationSettings.ResourceManager.GetString("Message.AttachmentDefaultSizeInvalid");
            this._attachmentSizeRegularExpressionValidator.ErrorMessage = NetNotesConfigurationSettings.ResourceManager.GetString("Message.AttachmentDefaultSizeInvalid");

            this._defaultLibraryLabel.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Label.DefaultLibrary");
            this._latestOpenedFolderCheckBox.Text = NetNotesConfigurationSettings.ResourceManager.GetString("CheckBox.LatestOpenedFolder");
            this._archiveRootPathLabel.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Label.DefaultArchiveRootPath");
            this._newArticleNameLabel.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Label.DefaultNewArticleName");
            this._newFolderNameLabel.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Label.DefaultNewFolderName");
            this._recycleBinNameLabel.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Label.DefaultRecycleBinName");
            this._sortByLabel.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Label.DefaultSortBy");
            // Item order follows SortType (ByName, ByDateTime, ByRating) and SortDirection
            // (Ascending, Descending), so the selected index is the enum value.
            this._sortTypeComboBox.Items.AddRange(new object[] {
                NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.Name"),
                NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.Modified"),
                NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.Rating")});
            this._sortDirectionComboBox.Items.AddRange(new object[] {
                NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.Ascending"),
                NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.Descending")});

            this._searchOptionsLabel.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Label.SearchOptoins");
            this._matchCaseCheckBox.Text = NetNotesConfigurationSettings.ResourceManager.GetString("CheckBox.MatchCase");
            this._wholeWordCheckBox.Text = NetNotesConfigurationSettings.ResourceManager.GetString("CheckBox.MatchWholeWord");
            this._searchScopesLabel.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Label.SearchScopes");
            this._titleCheckBox.Text = NetNotesConfigurationSettings.ResourceManager.GetString("CheckBox.Title");
            this._keywordsCheckBox.Text = NetNotesConfigurationSettings.ResourceManager.GetString("CheckBox.Keywords");
            this._commentsCheckBox.Text = NetNotesConfigurationSettings.ResourceManager.GetString("CheckBox.Comments");
            this._contentCheckBox.Text = NetNotesConfigurationSettings.ResourceManager.GetString("CheckBox.Content");
            this._contentSizeLabel.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Label.ContentSize");
            this._allSizesRadioButton.Text = NetNotesConfigurationSettings.ResourceManager.GetString("RadioButton.AllSizes");
            // Both radio labels format the stored ContentMediumSize into their resource text once,
            // at construction. Editing the medium size box does not update these labels until the
            // dialog is opened again.
            this._mediumSizeRadioButton.Text = string.Format(NetNotesConfigurationSettings.ResourceManager.GetString("RadioButton.Medium"), NetNotesOptionSettings.ContentMediumSize.ToString());
            this._largeSizeRadioButton.Text = string.Format(NetNotesConfigurationSettings.ResourceManager.GetString("RadioButton.Large"), NetNotesOptionSettings.ContentMediumSize.ToString());
            this._mediumSizeLabel.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Label.ContentMediumSize");
            this._highlightColorLabel.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Label.DefaultHighlightColor");
            this._mediumSizeRequiredFieldValidator.ErrorMessage = NetNotesConfigurationSettings.ResourceManager.GetString("Message.ContentMediumSizeInvalid");
            this._mediumSizeRegularExpressionValidator.ErrorMessage = NetNotesConfigurationSettings.ResourceManager.GetString("Message.ContentMediumSizeInvalid");

            this._tagsGroupBox.Text = NetNotesConfigurationSettings.ResourceManager.GetString("GroupBox.HtmlTagsToBeRemoved");
            this._attributesGroupBox.Text = NetNotesConfigurationSettings.ResourceManager.GetString("GroupBox.HtmlAttributesToBeRemoved");
            this._scriptTagCheckBox.Text = NetNotesConfigurationSettings.ResourceManager.GetString("CheckBox.ScriptTag");
            this._objectTagCheckBox.Text = NetNotesConfigurationSettings.ResourceManager.GetString("CheckBox.ObjectTag");
            this._noscriptTagCheckBox.Text = NetNotesConfigurationSettings.ResourceManager.GetString("CheckBox.NoscriptTag");
            this._embedTagCheckBox.Text = NetNotesConfigurationSettings.ResourceManager.GetString("CheckBox.EmbedTag");
            this._iframeTagCheckBox.Text = NetNotesConfigurationSettings.ResourceManager.GetString("CheckBox.IframeTag");
            this._frameTagCheckBox.Text = NetNotesConfigurationSettings.ResourceManager.GetString("CheckBox.FrameTag");
            this._framesetTagCheckBox.Text = NetNotesConfigurationSettings.ResourceManager.GetString("CheckBox.FramesetTag");
            this._linkTagCheckBox.Text = NetNotesConfigurationSettings.ResourceManager.GetString("CheckBox.LinkTag");
            this._styleTagCheckBox.Text = NetNotesConfigurationSettings.ResourceManager.GetString("CheckBox.StyleTag");
            this._metaTagCheckBox.Text = NetNotesConfigurationSettings.ResourceManager.GetString("CheckBox.MetaTag");
            this._paramTagCheckBox.Text = NetNotesConfigurationSettings.ResourceManager.GetString("CheckBox.ParamTag");
            this._doctypeTagCheckBox.Text = NetNotesConfigurationSettings.ResourceManager.GetString("CheckBox.DoctypeTag");
            this._styleAttrCheckBox.Text = NetNotesConfigurationSettings.ResourceManager.GetString("CheckBox.StyleAttribute");
            this._idAttrCheckBox.Text = NetNotesConfigurationSettings.ResourceManager.GetString("CheckBox.IdAttribute");
            this._classAttrCheckBox.Text = NetNotesConfigurationSettings.ResourceManager.GetString("CheckBox.ClassAttribute");
            this._onloadAttrCheckBox.Text = NetNotesConfigurationSettings.ResourceManager.GetString("CheckBox.OnloadAttribute");
            this._onclickAttrCheckBox.Text = NetNotesConfigurationSettings.ResourceManager.GetString("CheckBox.OnclickAttribute");
            this._onscrollAttrCheckBox.Text = NetNotesConfigurationSettings.ResourceManager.GetString("CheckBox.OnscrollAttribute");
            this._onmouseoutAttrCheckBox.Text = NetNotesConfigurationSettings.ResourceManager.GetString("CheckBox.OnmouseoutAttribute");
            this._onmouseoverAttrCheckBox.Text = NetNotesConfigurationSettings.ResourceManager.GetString("CheckBox.OnmouseoverAttribute");
            this._onmouseupAttrCheckBox.Text = NetNotesConfigurationSettings.ResourceManager.GetString("CheckBox.OnmouseupAttribute");
            this._onmousedownAttrCheckBox.Text = NetNotesConfigurationSettings.ResourceManager.GetString("CheckBox.OnmousedownAttribute");
        }

        /// <summary>
        /// Disposes the components container, and with it the image list, before the base form
        /// disposes its child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Initial focus goes to Cancel, which does not cause validation.
            this._cancelButton.Select();
            this._cancelButton.Focus();
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(OptionsDialog));
            this._optionsTreeView = new System.Windows.Forms.TreeView();
            this._optionIconsImageList = new System.Windows.Forms.ImageList(this.components);
            this._treePanel = new System.Windows.Forms.Panel();
            this._settingsPanel = new System.Windows.Forms.Panel();
            this._optionsPanel = new System.Windows.Forms.Panel();
            this._buttonsPanel = new System.Windows.Forms.Panel();
            this._separatorLabel = new System.Windows.Forms.Label();
            this._okButton = new System.Windows.Forms.Button();
            this._cancelButton = new System.Windows.Forms.Button();
            this._languagePanel = new System.Windows.Forms.Panel();
            this._emailPanel = new System.Windows.Forms.Panel();
            this._libraryPanel = new System.Windows.Forms.Panel();
            this._searchPanel = new System.Windows.Forms.Panel();
            this._htmlPanel = new System.Windows.Forms.Panel();
            this._attachmentSizeRequiredFieldValidator = new Calterix.Framework.WinForms.RequiredFieldValidator();
            this._attachmentSizeRegularExpressionValidator = new Calterix.Framework.WinForms.RegularExpressionValidator();
            this._mediumSizeRequiredFieldValidator = new Calterix.Framework.WinForms.RequiredFieldValidator();
            this._mediumSizeRegularExpressionValidator = new Calterix.Framework.WinForms.RegularExpressionValidator();
            this._languageLabel = new System.Windows.Forms.Label();
            this._languageComboBox = new System.Windows.Forms.ComboBox();
            this._visualStyleLabel = new System.Windows.Forms.Label();
            this._traditionalRadioButton = new System.Windows.Forms.RadioButton();
            this._xpRadioButton = new System.Windows.Forms.RadioButton();
            this._splashTopMostCheckBox = new System.Windows.Forms.CheckBox();
            this._noteLabel = new System.Windows.Forms.Label();
            this._resetButton = new System.Windows.Forms.Button();
            this._attachmentSizeLabel = new System.Windows.Forms.Label();
            this._attachmentSizeTextBox = new System.Windows.Forms.TextBox();
            this._attachmentRemindCheckBox = new System.Windows.Forms.CheckBox();
            this._subjectLabel = new System.Windows.Forms.Label();
            this._subjectTextBox = new System.Windows.Forms.TextBox();
            this._bodyLabel = new System.Windows.Forms.Label();
            this._bodyTextBox = new System.Windows.Forms.TextBox();
            this._defaultLibraryLabel = new System.Windows.Forms.Label();
            this._defaultLibraryTextBox = new System.Windows.Forms.TextBox();
            this._selectDefaultLibraryButton = new System.Windows.Forms.Button();
            this._latestOpenedFolderCheckBox = new System.Windows.Forms.CheckBox();
            this._archiveRootPathLabel = new System.Windows.Forms.Label();
            this._archiveRootPathTextBox = new System.Windows.Forms.TextBox();
            this._selectArchiveRootPathButton = new System.Windows.Forms.Button();
            this._newArticleNameLabel = new System.Windows.Forms.Label();
            this._newArticleNameTextBox = new System.Windows.Forms.TextBox();
            this._newFolderNameLabel = new System.Windows.Forms.Label();
            this._newFolderNameTextBox = new System.Windows.Forms.TextBox();
            this._recycleBinNameLabel = new System.Windows.Forms.Label();
            this._recycleBinNameTextBox = new System.Windows.Forms.TextBox();
            this._sortByLabel = new System.Windows.Forms.Label();
            this._sortTypeComboBox = new System.Windows.Forms.ComboBox();
            this._sortDirectionComboBox = new System.Windows.Forms.ComboBox();
            this._searchOptionsLabel = new System.Windows.Forms.Label();
            this._matchCaseCheckBox = new System.Windows.Forms.CheckBox();
            this._wholeWordCheckBox = new System.Windows.Forms.CheckBox();
            this._searchScopesLabel = new System.Windows.Forms.Label();
            this._titleCheckBox = new System.Windows.Forms.CheckBox();
            this._keywordsCheckBox = new System.Windows.Forms.CheckBox();
            this._commentsCheckBox = new System.Windows.Forms.CheckBox();
            this._contentCheckBox = new System.Windows.Forms.CheckBox();
            this._contentSizeLabel = new System.Windows.Forms.Label();
            this._allSizesRadioButton = new System.Windows.Forms.RadioButton();
            this._mediumSizeRadioButton = new System.Windows.Forms.RadioButton();
            this._largeSizeRadioButton = new System.Windows.Forms.RadioButton();
            this._mediumSizeLabel = new System.Windows.Forms.Label();
            this._mediumSizeTextBox = new System.Windows.Forms.TextBox();
            this._highlightColorLabel = new System.Windows.Forms.Label();
            this._highlightColorTextBox = new System.Windows.Forms.TextBox();
            this._tagsGroupBox = new System.Windows.Forms.GroupBox();
            this._scriptTagCheckBox = new System.Windows.Forms.CheckBox();
            this._objectTagCheckBox = new System.Windows.Forms.CheckBox();
            this._noscriptTagCheckBox = new System.Windows.Forms.CheckBox();
            this._embedTagCheckBox = new System.Windows.Forms.CheckBox();
            this._iframeTagCheckBox = new System.Windows.Forms.CheckBox();
            this._frameTagCheckBox = new System.Windows.Forms.CheckBox();
            this._framesetTagCheckBox = new System.Windows.Forms.CheckBox();
            this._linkTagCheckBox = new System.Windows.Forms.CheckBox();
            this._styleTagCheckBox = new System.Windows.Forms.CheckBox();
            this._metaTagCheckBox = new System.Windows.Forms.CheckBox();
            this._paramTagCheckBox = new System.Windows.Forms.CheckBox();
            this._doctypeTagCheckBox = new System.Windows.Forms.CheckBox();
            this._attributesGroupBox = new System.Windows.Forms.GroupBox();
            this._styleAttrCheckBox = new System.Windows.Forms.CheckBox();
            this._idAttrCheckBox = new System.Windows.Forms.CheckBox();
            this._classAttrCheckBox = new System.Windows.Forms.CheckBox();
            this._onloadAttrCheckBox = new System.Windows.Forms.CheckBox();
            this._onclickAttrCheckBox = new System.Windows.Forms.CheckBox();
            this._onscrollAttrCheckBox = new System.Windows.Forms.CheckBox();
            this._onmouseoutAttrCheckBox = new System.Windows.Forms.CheckBox();
            this._onmouseoverAttrCheckBox = new System.Windows.Forms.CheckBox();
            this._onmouseupAttrCheckBox = new System.Windows.Forms.CheckBox();
            this._onmousedownAttrCheckBox = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this._attachmentSizeRequiredFieldValidator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._attachmentSizeRegularExpressionValidator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._mediumSizeRequiredFieldValidator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._mediumSizeRegularExpressionValidator)).BeginInit();
            this.SuspendLayout();
            // 
            // _optionsTreeView
            // 
            this._optionsTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this._optionsTreeView.HideSelection = false;
            this._optionsTreeView.HotTracking = true;
            this._optionsTreeView.ImageList = this._optionIconsImageList;
            this._optionsTreeView.Name = "_optionsTreeView";
            this._optionsTreeView.TabIndex = 0;
            this._optionsTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this._optionsTreeView_AfterSelect);
            this._optionsTreeView.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this._optionsTreeView_BeforeSelect);
            // 
            // _optionIconsImageList
            // 
            this._optionIconsImageList.ImageSize = new System.Drawing.Size(16, 16);
            this._optionIconsImageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // _treePanel
            // 
            this._treePanel.Controls.Add(this._optionsTreeView);
            this._treePanel.Dock = System.Windows.Forms.DockStyle.Left;
            this._treePanel.DockPadding.Left = 8;
            this._treePanel.DockPadding.Top = 14;
            this._treePanel.Name = "_treePanel";
            this._treePanel.Size = new System.Drawing.Size(200, 473);
            this._treePanel.TabIndex = 7;
            // 
            // _settingsPanel
            // 
            this._settingsPanel.Controls.Add(this._htmlPanel);
            this._settingsPanel.Controls.Add(this._searchPanel);
            this._settingsPanel.Controls.Add(this._libraryPanel);
            this._settingsPanel.Controls.Add(this._emailPanel);
            this._settingsPanel.Controls.Add(this._languagePanel);
            this._settingsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._settingsPanel.DockPadding.Left = 10;
            this._settingsPanel.DockPadding.Top = 14;
            this._settingsPanel.Name = "_settingsPanel";
            this._settingsPanel.TabIndex = 6;
            // 
            // _languagePanel
            // 
            this._languagePanel.Controls.Add(this._resetButton);
            this._languagePanel.Controls.Add(this._noteLabel);
            this._languagePanel.Controls.Add(this._splashTopMostCheckBox);
            this._languagePanel.Controls.Add(this._xpRadioButton);
            this._languagePanel.Controls.Add(this._traditionalRadioButton);
            this._languagePanel.Controls.Add(this._visualStyleLabel);
            this._languagePanel.Controls.Add(this._languageComboBox);
            this._languagePanel.Controls.Add(this._languageLabel);
            this._languagePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._languagePanel.Name = "_languagePanel";
            // 
            // _emailPanel
            // 
            this._emailPanel.Controls.Add(this._bodyTextBox);
            this._emailPanel.Controls.Add(this._bodyLabel);
            this._emailPanel.Controls.Add(this._subjectTextBox);
            this._emailPanel.Controls.Add(this._subjectLabel);
            this._emailPanel.Controls.Add(this._attachmentRemindCheckBox);
            this._emailPanel.Controls.Add(this._attachmentSizeTextBox);
            this._emailPanel.Controls.Add(this._attachmentSizeLabel);
            this._emailPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._emailPanel.Name = "_emailPanel";
            // 
            // _libraryPanel
            // 
            this._libraryPanel.Controls.Add(this._sortDirectionComboBox);
            this._libraryPanel.Controls.Add(this._sortTypeComboBox);
            this._libraryPanel.Controls.Add(this._sortByLabel);
            this._libraryPanel.Controls.Add(this._recycleBinNameTextBox);
            this._libraryPanel.Controls.Add(this._recycleBinNameLabel);
            this._libraryPanel.Controls.Add(this._newFolderNameTextBox);
            this._libraryPanel.Controls.Add(this._newFolderNameLabel);
            this._libraryPanel.Controls.Add(this._newArticleNameTextBox);
            this._libraryPanel.Controls.Add(this._newArticleNameLabel);
            this._libraryPanel.Controls.Add(this._selectArchiveRootPathButton);
            this._libraryPanel.Controls.Add(this._archiveRootPathTextBox);
            this._libraryPanel.Controls.Add(this._archiveRootPathLabel);
            this._libraryPanel.Controls.Add(this._latestOpenedFolderCheckBox);
            this._libraryPanel.Controls.Add(this._selectDefaultLibraryButton);
            this._libraryPanel.Controls.Add(this._defaultLibraryTextBox);
            this._libraryPanel.Controls.Add(this._defaultLibraryLabel);
            this._libraryPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._libraryPanel.Name = "_libraryPanel";
            // 
            // _searchPanel
            // 
            this._searchPanel.Controls.Add(this._highlightColorTextBox);
            this._searchPanel.Controls.Add(this._highlightColorLabel);
            this._searchPanel.Controls.Add(this._mediumSizeTextBox);
            this._searchPanel.Controls.Add(this._mediumSizeLabel);
            this._searchPanel.Controls.Add(this._largeSizeRadioButton);
            this._searchPanel.Controls.Add(this._mediumSizeRadioButton);
            this._searchPanel.Controls.Add(this._allSizesRadioButton);
            this._searchPanel.Controls.Add(this._contentSizeLabel);
            this._searchPanel.Controls.Add(this._contentCheckBox);
            this._searchPanel.Controls.Add(this._commentsCheckBox);
            this._searchPanel.Controls.Add(this._keywordsCheckBox);
            this._searchPanel.Controls.Add(this._titleCheckBox);
            this._searchPanel.Controls.Add(this._searchScopesLabel);
            this._searchPanel.Controls.Add(this._wholeWordCheckBox);
            this._searchPanel.Controls.Add(this._matchCaseCheckBox);
            this._searchPanel.Controls.Add(this._searchOptionsLabel);
            this._searchPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._searchPanel.Name = "_searchPanel";
            // 
            // _htmlPanel
            // 
            this._htmlPanel.Controls.Add(this._attributesGroupBox);
            this._htmlPanel.Controls.Add(this._tagsGroupBox);
            this._htmlPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._htmlPanel.Name = "_htmlPanel";
            // 
            // _separatorLabel
            // 
            this._separatorLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this._separatorLabel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._separatorLabel.Name = "_separatorLabel";
            this._separatorLabel.Size = new System.Drawing.Size(529, 2);
            // 
            // _optionsPanel
            // 
            this._optionsPanel.Controls.Add(this._settingsPanel);
            this._optionsPanel.Controls.Add(this._separatorLabel);
            this._optionsPanel.Controls.Add(this._treePanel);
            this._optionsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._optionsPanel.Name = "_optionsPanel";
            this._optionsPanel.TabIndex = 8;
            // 
            // _okButton
            // 
            this._okButton.Location = new System.Drawing.Point(484, 12);
            this._okButton.Name = "_okButton";
            this._okButton.Size = new System.Drawing.Size(110, 28);
            this._okButton.TabIndex = 1;
            this._okButton.Text = "OK";
            this._okButton.Click += new System.EventHandler(this._okButton_Click);
            // 
            // _cancelButton
            // 
            this._cancelButton.CausesValidation = false;
            this._cancelButton.Location = new System.Drawing.Point(603, 12);
            this._cancelButton.Name = "_cancelButton";
            this._cancelButton.Size = new System.Drawing.Size(110, 28);
            this._cancelButton.TabIndex = 2;
            this._cancelButton.Text = "Cancel";
            this._cancelButton.Click += new System.EventHandler(this._cancelButton_Click);
            // 
            // _buttonsPanel
            // 
            this._buttonsPanel.CausesValidation = false;
            this._buttonsPanel.Controls.Add(this._okButton);
            this._buttonsPanel.Controls.Add(this._cancelButton);
            this._buttonsPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._buttonsPanel.Name = "_buttonsPanel";
            this._buttonsPanel.Size = new System.Drawing.Size(729, 55);
            this._buttonsPanel.TabIndex = 7;
            // 
            // _attachmentSizeRequiredFieldValidator
            // 
            this._attachmentSizeRequiredFieldValidator.ControlToValidate = this._attachmentSizeTextBox;
            this._attachmentSizeRequiredFieldValidator.ErrorMessage = "The size must be a whole number above zero.";
            this._attachmentSizeRequiredFieldValidator.Icon = ((System.Drawing.Icon)(resources.GetObject("_attachmentSizeRequiredFieldValidator.Icon")));
            this._attachmentSizeRequiredFieldValidator.IconAlignment = System.Windows.Forms.ErrorIconAlignment.MiddleRight;
            // 
            // _attachmentSizeRegularExpressionValidator
            // 
            this._attachmentSizeRegularExpressionValidator.ControlToValidate = this._attachmentSizeTextBox;
            this._attachmentSizeRegularExpressionValidator.ErrorMessage = "The size must be a whole number above zero.";
            this._attachmentSizeRegularExpressionValidator.Icon = ((System.Drawing.Icon)(resources.GetObject("_attachmentSizeRegularExpressionValidator.Icon")));
            this._attachmentSizeRegularExpressionValidator.IconAlignment = System.Windows.Forms.ErrorIconAlignment.MiddleRight;
            this._attachmentSizeRegularExpressionValidator.ValidationExpression = "^[1-9][0-9]*$";
            // 
            // _mediumSizeRequiredFieldValidator
            // 
            this._mediumSizeRequiredFieldValidator.ControlToValidate = this._mediumSizeTextBox;
            this._mediumSizeRequiredFieldValidator.ErrorMessage = "The size must be a whole number above zero.";
            this._mediumSizeRequiredFieldValidator.Icon = ((System.Drawing.Icon)(resources.GetObject("_mediumSizeRequiredFieldValidator.Icon")));
            this._mediumSizeRequiredFieldValidator.IconAlignment = System.Windows.Forms.ErrorIconAlignment.MiddleRight;
            // 
            // _mediumSizeRegularExpressionValidator
            // 
            this._mediumSizeRegularExpressionValidator.ControlToValidate = this._mediumSizeTextBox;
            this._mediumSizeRegularExpressionValidator.ErrorMessage = "The size must be a whole number above zero.";
            this._mediumSizeRegularExpressionValidator.Icon = ((System.Drawing.Icon)(resources.GetObject("_mediumSizeRegularExpressionValidator.Icon")));
            this._mediumSizeRegularExpressionValidator.IconAlignment = System.Windows.Forms.ErrorIconAlignment.MiddleRight;
            this._mediumSizeRegularExpressionValidator.ValidationExpression = "^[1-9][0-9]*$";
            // 
            // _languageLabel
            // 
            this._languageLabel.Location = new System.Drawing.Point(5, 11);
            this._languageLabel.Name = "_languageLabel";
            this._languageLabel.Size = new System.Drawing.Size(440, 20);
            this._languageLabel.TabIndex = 0;
            this._languageLabel.Text = "Language";
            // 
            // _languageComboBox
            // 
            this._languageComboBox.Location = new System.Drawing.Point(5, 32);
            this._languageComboBox.Name = "_languageComboBox";
            this._languageComboBox.Size = new System.Drawing.Size(500, 21);
            this._languageComboBox.TabIndex = 1;
            this._languageComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // _visualStyleLabel
            // 
            this._visualStyleLabel.Location = new System.Drawing.Point(5, 80);
            this._visualStyleLabel.Name = "_visualStyleLabel";
            this._visualStyleLabel.Size = new System.Drawing.Size(440, 20);
            this._visualStyleLabel.TabIndex = 2;
            this._visualStyleLabel.Text = "Windows Visual Style";
            // 
            // _traditionalRadioButton
            // 
            this._traditionalRadioButton.Location = new System.Drawing.Point(8, 100);
            this._traditionalRadioButton.Name = "_traditionalRadioButton";
            this._traditionalRadioButton.Size = new System.Drawing.Size(300, 21);
            this._traditionalRadioButton.TabIndex = 3;
            this._traditionalRadioButton.Text = "Traditional Windows";
            // 
            // _xpRadioButton
            // 
            this._xpRadioButton.Location = new System.Drawing.Point(8, 124);
            this._xpRadioButton.Name = "_xpRadioButton";
            this._xpRadioButton.Size = new System.Drawing.Size(300, 21);
            this._xpRadioButton.TabIndex = 4;
            this._xpRadioButton.Text = "Windows XP";
            // 
            // _splashTopMostCheckBox
            // 
            this._splashTopMostCheckBox.Location = new System.Drawing.Point(5, 170);
            this._splashTopMostCheckBox.Name = "_splashTopMostCheckBox";
            this._splashTopMostCheckBox.Size = new System.Drawing.Size(440, 21);
            this._splashTopMostCheckBox.TabIndex = 5;
            this._splashTopMostCheckBox.Text = "Keep the splash screen on top";
            // 
            // _noteLabel
            // 
            this._noteLabel.Location = new System.Drawing.Point(5, 368);
            this._noteLabel.Name = "_noteLabel";
            this._noteLabel.Size = new System.Drawing.Size(379, 55);
            this._noteLabel.TabIndex = 6;
            this._noteLabel.Text = "Changes to language settings do not take effect until the program is restarted.";
            // 
            // _resetButton
            // 
            this._resetButton.Location = new System.Drawing.Point(393, 368);
            this._resetButton.Name = "_resetButton";
            this._resetButton.Size = new System.Drawing.Size(110, 28);
            this._resetButton.TabIndex = 7;
            this._resetButton.Text = "Reset";
            this._resetButton.Click += new System.EventHandler(this._resetButton_Click);
            // 
            // _attachmentSizeLabel
            // 
            this._attachmentSizeLabel.Location = new System.Drawing.Point(5, 11);
            this._attachmentSizeLabel.Name = "_attachmentSizeLabel";
            this._attachmentSizeLabel.Size = new System.Drawing.Size(440, 20);
            this._attachmentSizeLabel.TabIndex = 8;
            this._attachmentSizeLabel.Text = "Attachment size limit (MB):";
            // 
            // _attachmentSizeTextBox
            // 
            this._attachmentSizeTextBox.Location = new System.Drawing.Point(5, 32);
            this._attachmentSizeTextBox.Name = "_attachmentSizeTextBox";
            this._attachmentSizeTextBox.Size = new System.Drawing.Size(100, 20);
            this._attachmentSizeTextBox.TabIndex = 9;
            // 
            // _attachmentRemindCheckBox
            // 
            this._attachmentRemindCheckBox.Location = new System.Drawing.Point(5, 60);
            this._attachmentRemindCheckBox.Name = "_attachmentRemindCheckBox";
            this._attachmentRemindCheckBox.Size = new System.Drawing.Size(440, 21);
            this._attachmentRemindCheckBox.TabIndex = 10;
            this._attachmentRemindCheckBox.Text = "Remind me when an attachment is over the limit";
            // 
            // _subjectLabel
            // 
            this._subjectLabel.Location = new System.Drawing.Point(5, 96);
            this._subjectLabel.Name = "_subjectLabel";
            this._subjectLabel.Size = new System.Drawing.Size(440, 20);
            this._subjectLabel.TabIndex = 11;
            this._subjectLabel.Text = "Default subject:";
            // 
            // _subjectTextBox
            // 
            this._subjectTextBox.Location = new System.Drawing.Point(5, 117);
            this._subjectTextBox.Name = "_subjectTextBox";
            this._subjectTextBox.Size = new System.Drawing.Size(500, 20);
            this._subjectTextBox.TabIndex = 12;
            // 
            // _bodyLabel
            // 
            this._bodyLabel.Location = new System.Drawing.Point(5, 150);
            this._bodyLabel.Name = "_bodyLabel";
            this._bodyLabel.Size = new System.Drawing.Size(440, 20);
            this._bodyLabel.TabIndex = 13;
            this._bodyLabel.Text = "Default body:";
            // 
            // _bodyTextBox
            // 
            this._bodyTextBox.Location = new System.Drawing.Point(5, 171);
            this._bodyTextBox.Name = "_bodyTextBox";
            this._bodyTextBox.Size = new System.Drawing.Size(500, 150);
            this._bodyTextBox.TabIndex = 14;
            this._bodyTextBox.Multiline = true;
            this._bodyTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            // 
            // _defaultLibraryLabel
            // 
            this._defaultLibraryLabel.Location = new System.Drawing.Point(5, 11);
            this._defaultLibraryLabel.Name = "_defaultLibraryLabel";
            this._defaultLibraryLabel.Size = new System.Drawing.Size(440, 20);
            this._defaultLibraryLabel.TabIndex = 15;
            this._defaultLibraryLabel.Text = "Default library:";
            // 
            // _defaultLibraryTextBox
            // 
            this._defaultLibraryTextBox.Location = new System.Drawing.Point(5, 32);
            this._defaultLibraryTextBox.Name = "_defaultLibraryTextBox";
            this._defaultLibraryTextBox.Size = new System.Drawing.Size(457, 20);
            this._defaultLibraryTextBox.TabIndex = 16;
            // 
            // _selectDefaultLibraryButton
            // 
            this._selectDefaultLibraryButton.Location = new System.Drawing.Point(466, 32);
            this._selectDefaultLibraryButton.Name = "_selectDefaultLibraryButton";
            this._selectDefaultLibraryButton.Size = new System.Drawing.Size(38, 25);
            this._selectDefaultLibraryButton.TabIndex = 17;
            this._selectDefaultLibraryButton.Text = "...";
            this._selectDefaultLibraryButton.Click += new System.EventHandler(this._selectDefaultLibraryButton_Click);
            // 
            // _latestOpenedFolderCheckBox
            // 
            this._latestOpenedFolderCheckBox.Location = new System.Drawing.Point(5, 60);
            this._latestOpenedFolderCheckBox.Name = "_latestOpenedFolderCheckBox";
            this._latestOpenedFolderCheckBox.Size = new System.Drawing.Size(440, 21);
            this._latestOpenedFolderCheckBox.TabIndex = 18;
            this._latestOpenedFolderCheckBox.Text = "Open the latest opened folder";
            // 
            // _archiveRootPathLabel
            // 
            this._archiveRootPathLabel.Location = new System.Drawing.Point(5, 96);
            this._archiveRootPathLabel.Name = "_archiveRootPathLabel";
            this._archiveRootPathLabel.Size = new System.Drawing.Size(440, 20);
            this._archiveRootPathLabel.TabIndex = 19;
            this._archiveRootPathLabel.Text = "Default backup folder:";
            // 
            // _archiveRootPathTextBox
            // 
            this._archiveRootPathTextBox.Location = new System.Drawing.Point(5, 117);
            this._archiveRootPathTextBox.Name = "_archiveRootPathTextBox";
            this._archiveRootPathTextBox.Size = new System.Drawing.Size(457, 20);
            this._archiveRootPathTextBox.TabIndex = 20;
            // 
            // _selectArchiveRootPathButton
            // 
            this._selectArchiveRootPathButton.Location = new System.Drawing.Point(466, 117);
            this._selectArchiveRootPathButton.Name = "_selectArchiveRootPathButton";
            this._selectArchiveRootPathButton.Size = new System.Drawing.Size(38, 25);
            this._selectArchiveRootPathButton.TabIndex = 21;
            this._selectArchiveRootPathButton.Text = "...";
            this._selectArchiveRootPathButton.Click += new System.EventHandler(this._selectArchiveRootPathButton_Click);
            // 
            // _newArticleNameLabel
            // 
            this._newArticleNameLabel.Location = new System.Drawing.Point(5, 156);
            this._newArticleNameLabel.Name = "_newArticleNameLabel";
            this._newArticleNameLabel.Size = new System.Drawing.Size(160, 20);
            this._newArticleNameLabel.TabIndex = 22;
            this._newArticleNameLabel.Text = "New article name:";
            // 
            // _newArticleNameTextBox
            // 
            this._newArticleNameTextBox.Location = new System.Drawing.Point(170, 154);
            this._newArticleNameTextBox.Name = "_newArticleNameTextBox";
            this._newArticleNameTextBox.Size = new System.Drawing.Size(200, 20);
            this._newArticleNameTextBox.TabIndex = 23;
            // 
            // _newFolderNameLabel
            // 
            this._newFolderNameLabel.Location = new System.Drawing.Point(5, 186);
            this._newFolderNameLabel.Name = "_newFolderNameLabel";
            this._newFolderNameLabel.Size = new System.Drawing.Size(160, 20);
            this._newFolderNameLabel.TabIndex = 24;
            this._newFolderNameLabel.Text = "New folder name:";
            // 
            // _newFolderNameTextBox
            // 
            this._newFolderNameTextBox.Location = new System.Drawing.Point(170, 184);
            this._newFolderNameTextBox.Name = "_newFolderNameTextBox";
            this._newFolderNameTextBox.Size = new System.Drawing.Size(200, 20);
            this._newFolderNameTextBox.TabIndex = 25;
            // 
            // _recycleBinNameLabel
            // 
            this._recycleBinNameLabel.Location = new System.Drawing.Point(5, 216);
            this._recycleBinNameLabel.Name = "_recycleBinNameLabel";
            this._recycleBinNameLabel.Size = new System.Drawing.Size(160, 20);
            this._recycleBinNameLabel.TabIndex = 26;
            this._recycleBinNameLabel.Text = "Recycle bin name:";
            // 
            // _recycleBinNameTextBox
            // 
            this._recycleBinNameTextBox.Location = new System.Drawing.Point(170, 214);
            this._recycleBinNameTextBox.Name = "_recycleBinNameTextBox";
            this._recycleBinNameTextBox.Size = new System.Drawing.Size(200, 20);
            this._recycleBinNameTextBox.TabIndex = 27;
            // 
            // _sortByLabel
            // 
            this._sortByLabel.Location = new System.Drawing.Point(5, 256);
            this._sortByLabel.Name = "_sortByLabel";
            this._sortByLabel.Size = new System.Drawing.Size(160, 20);
            this._sortByLabel.TabIndex = 28;
            this._sortByLabel.Text = "Sort by:";
            // 
            // _sortTypeComboBox
            // 
            this._sortTypeComboBox.Location = new System.Drawing.Point(170, 254);
            this._sortTypeComboBox.Name = "_sortTypeComboBox";
            this._sortTypeComboBox.Size = new System.Drawing.Size(160, 21);
            this._sortTypeComboBox.TabIndex = 29;
            this._sortTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // _sortDirectionComboBox
            // 
            this._sortDirectionComboBox.Location = new System.Drawing.Point(340, 254);
            this._sortDirectionComboBox.Name = "_sortDirectionComboBox";
            this._sortDirectionComboBox.Size = new System.Drawing.Size(160, 21);
            this._sortDirectionComboBox.TabIndex = 30;
            this._sortDirectionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // _searchOptionsLabel
            // 
            this._searchOptionsLabel.Location = new System.Drawing.Point(5, 11);
            this._searchOptionsLabel.Name = "_searchOptionsLabel";
            this._searchOptionsLabel.Size = new System.Drawing.Size(440, 20);
            this._searchOptionsLabel.TabIndex = 31;
            this._searchOptionsLabel.Text = "Search options";
            // 
            // _matchCaseCheckBox
            // 
            this._matchCaseCheckBox.Location = new System.Drawing.Point(8, 32);
            this._matchCaseCheckBox.Name = "_matchCaseCheckBox";
            this._matchCaseCheckBox.Size = new System.Drawing.Size(240, 21);
            this._matchCaseCheckBox.TabIndex = 32;
            this._matchCaseCheckBox.Text = "Match case";
            // 
            // _wholeWordCheckBox
            // 
            this._wholeWordCheckBox.Location = new System.Drawing.Point(256, 32);
            this._wholeWordCheckBox.Name = "_wholeWordCheckBox";
            this._wholeWordCheckBox.Size = new System.Drawing.Size(240, 21);
            this._wholeWordCheckBox.TabIndex = 33;
            this._wholeWordCheckBox.Text = "Match whole word";
            // 
            // _searchScopesLabel
            // 
            this._searchScopesLabel.Location = new System.Drawing.Point(5, 66);
            this._searchScopesLabel.Name = "_searchScopesLabel";
            this._searchScopesLabel.Size = new System.Drawing.Size(440, 20);
            this._searchScopesLabel.TabIndex = 34;
            this._searchScopesLabel.Text = "Look in";
            // 
            // _titleCheckBox
            // 
            this._titleCheckBox.Location = new System.Drawing.Point(8, 87);
            this._titleCheckBox.Name = "_titleCheckBox";
            this._titleCheckBox.Size = new System.Drawing.Size(120, 21);
            this._titleCheckBox.TabIndex = 35;
            this._titleCheckBox.Text = "Title";
            // 
            // _keywordsCheckBox
            // 
            this._keywordsCheckBox.Location = new System.Drawing.Point(132, 87);
            this._keywordsCheckBox.Name = "_keywordsCheckBox";
            this._keywordsCheckBox.Size = new System.Drawing.Size(120, 21);
            this._keywordsCheckBox.TabIndex = 36;
            this._keywordsCheckBox.Text = "Keywords";
            // 
            // _commentsCheckBox
            // 
            this._commentsCheckBox.Location = new System.Drawing.Point(256, 87);
            this._commentsCheckBox.Name = "_commentsCheckBox";
            this._commentsCheckBox.Size = new System.Drawing.Size(120, 21);
            this._commentsCheckBox.TabIndex = 37;
            this._commentsCheckBox.Text = "Comments";
            // 
            // _contentCheckBox
            // 
            this._contentCheckBox.Location = new System.Drawing.Point(380, 87);
            this._contentCheckBox.Name = "_contentCheckBox";
            this._contentCheckBox.Size = new System.Drawing.Size(120, 21);
            this._contentCheckBox.TabIndex = 38;
            this._contentCheckBox.Text = "Content";
            // 
            // _contentSizeLabel
            // 
            this._contentSizeLabel.Location = new System.Drawing.Point(5, 121);
            this._contentSizeLabel.Name = "_contentSizeLabel";
            this._contentSizeLabel.Size = new System.Drawing.Size(440, 20);
            this._contentSizeLabel.TabIndex = 39;
            this._contentSizeLabel.Text = "Content size";
            // 
            // _allSizesRadioButton
            // 
            this._allSizesRadioButton.Location = new System.Drawing.Point(8, 142);
            this._allSizesRadioButton.Name = "_allSizesRadioButton";
            this._allSizesRadioButton.Size = new System.Drawing.Size(160, 21);
            this._allSizesRadioButton.TabIndex = 40;
            this._allSizesRadioButton.Text = "All sizes";
            // 
            // _mediumSizeRadioButton
            // 
            this._mediumSizeRadioButton.Location = new System.Drawing.Point(172, 142);
            this._mediumSizeRadioButton.Name = "_mediumSizeRadioButton";
            this._mediumSizeRadioButton.Size = new System.Drawing.Size(160, 21);
            this._mediumSizeRadioButton.TabIndex = 41;
            this._mediumSizeRadioButton.Text = "Medium";
            // 
            // _largeSizeRadioButton
            // 
            this._largeSizeRadioButton.Location = new System.Drawing.Point(336, 142);
            this._largeSizeRadioButton.Name = "_largeSizeRadioButton";
            this._largeSizeRadioButton.Size = new System.Drawing.Size(160, 21);
            this._largeSizeRadioButton.TabIndex = 42;
            this._largeSizeRadioButton.Text = "Large";
            // 
            // _mediumSizeLabel
            // 
            this._mediumSizeLabel.Location = new System.Drawing.Point(5, 180);
            this._mediumSizeLabel.Name = "_mediumSizeLabel";
            this._mediumSizeLabel.Size = new System.Drawing.Size(240, 20);
            this._mediumSizeLabel.TabIndex = 43;
            this._mediumSizeLabel.Text = "Medium size limit (KB):";
            // 
            // _mediumSizeTextBox
            // 
            this._mediumSizeTextBox.Location = new System.Drawing.Point(250, 178);
            this._mediumSizeTextBox.Name = "_mediumSizeTextBox";
            this._mediumSizeTextBox.Size = new System.Drawing.Size(100, 20);
            this._mediumSizeTextBox.TabIndex = 44;
            // 
            // _highlightColorLabel
            // 
            this._highlightColorLabel.Location = new System.Drawing.Point(5, 210);
            this._highlightColorLabel.Name = "_highlightColorLabel";
            this._highlightColorLabel.Size = new System.Drawing.Size(240, 20);
            this._highlightColorLabel.TabIndex = 45;
            this._highlightColorLabel.Text = "Highlight color:";
            // 
            // _highlightColorTextBox
            // 
            this._highlightColorTextBox.Location = new System.Drawing.Point(250, 208);
            this._highlightColorTextBox.Name = "_highlightColorTextBox";
            this._highlightColorTextBox.Size = new System.Drawing.Size(100, 20);
            this._highlightColorTextBox.TabIndex = 46;
            // 
            // _tagsGroupBox
            // 
            this._tagsGroupBox.Controls.Add(this._doctypeTagCheckBox);
            this._tagsGroupBox.Controls.Add(this._paramTagCheckBox);
            this._tagsGroupBox.Controls.Add(this._metaTagCheckBox);
            this._tagsGroupBox.Controls.Add(this._styleTagCheckBox);
            this._tagsGroupBox.Controls.Add(this._linkTagCheckBox);
            this._tagsGroupBox.Controls.Add(this._framesetTagCheckBox);
            this._tagsGroupBox.Controls.Add(this._frameTagCheckBox);
            this._tagsGroupBox.Controls.Add(this._iframeTagCheckBox);
            this._tagsGroupBox.Controls.Add(this._embedTagCheckBox);
            this._tagsGroupBox.Controls.Add(this._noscriptTagCheckBox);
            this._tagsGroupBox.Controls.Add(this._objectTagCheckBox);
            this._tagsGroupBox.Controls.Add(this._scriptTagCheckBox);
            this._tagsGroupBox.Location = new System.Drawing.Point(5, 11);
            this._tagsGroupBox.Name = "_tagsGroupBox";
            this._tagsGroupBox.Size = new System.Drawing.Size(499, 150);
            this._tagsGroupBox.TabIndex = 47;
            this._tagsGroupBox.TabStop = false;
            this._tagsGroupBox.Text = "Remove these tags";
            // 
            // _scriptTagCheckBox
            // 
            this._scriptTagCheckBox.Location = new System.Drawing.Point(12, 22);
            this._scriptTagCheckBox.Name = "_scriptTagCheckBox";
            this._scriptTagCheckBox.Size = new System.Drawing.Size(115, 21);
            this._scriptTagCheckBox.TabIndex = 48;
            this._scriptTagCheckBox.Text = "<script>";
            // 
            // _objectTagCheckBox
            // 
            this._objectTagCheckBox.Location = new System.Drawing.Point(132, 22);
            this._objectTagCheckBox.Name = "_objectTagCheckBox";
            this._objectTagCheckBox.Size = new System.Drawing.Size(115, 21);
            this._objectTagCheckBox.TabIndex = 49;
            this._objectTagCheckBox.Text = "<object>";
            // 
            // _noscriptTagCheckBox
            // 
            this._noscriptTagCheckBox.Location = new System.Drawing.Point(252, 22);
            this._noscriptTagCheckBox.Name = "_noscriptTagCheckBox";
            this._noscriptTagCheckBox.Size = new System.Drawing.Size(115, 21);
            this._noscriptTagCheckBox.TabIndex = 50;
            this._noscriptTagCheckBox.Text = "<noscript>";
            // 
            // _embedTagCheckBox
            // 
            this._embedTagCheckBox.Location = new System.Drawing.Point(372, 22);
            this._embedTagCheckBox.Name = "_embedTagCheckBox";
            this._embedTagCheckBox.Size = new System.Drawing.Size(115, 21);
            this._embedTagCheckBox.TabIndex = 51;
            this._embedTagCheckBox.Text = "<embed>";
            // 
            // _iframeTagCheckBox
            // 
            this._iframeTagCheckBox.Location = new System.Drawing.Point(12, 62);
            this._iframeTagCheckBox.Name = "_iframeTagCheckBox";
            this._iframeTagCheckBox.Size = new System.Drawing.Size(115, 21);
            this._iframeTagCheckBox.TabIndex = 52;
            this._iframeTagCheckBox.Text = "<iframe>";
            // 
            // _frameTagCheckBox
            // 
            this._frameTagCheckBox.Location = new System.Drawing.Point(132, 62);
            this._frameTagCheckBox.Name = "_frameTagCheckBox";
            this._frameTagCheckBox.Size = new System.Drawing.Size(115, 21);
            this._frameTagCheckBox.TabIndex = 53;
            this._frameTagCheckBox.Text = "<frame>";
            // 
            // _framesetTagCheckBox
            // 
            this._framesetTagCheckBox.Location = new System.Drawing.Point(252, 62);
            this._framesetTagCheckBox.Name = "_framesetTagCheckBox";
            this._framesetTagCheckBox.Size = new System.Drawing.Size(115, 21);
            this._framesetTagCheckBox.TabIndex = 54;
            this._framesetTagCheckBox.Text = "<frameset>";
            // 
            // _linkTagCheckBox
            // 
            this._linkTagCheckBox.Location = new System.Drawing.Point(372, 62);
            this._linkTagCheckBox.Name = "_linkTagCheckBox";
            this._linkTagCheckBox.Size = new System.Drawing.Size(115, 21);
            this._linkTagCheckBox.TabIndex = 55;
            this._linkTagCheckBox.Text = "<link>";
            // 
            // _styleTagCheckBox
            // 
            this._styleTagCheckBox.Location = new System.Drawing.Point(12, 102);
            this._styleTagCheckBox.Name = "_styleTagCheckBox";
            this._styleTagCheckBox.Size = new System.Drawing.Size(115, 21);
            this._styleTagCheckBox.TabIndex = 56;
            this._styleTagCheckBox.Text = "<style>";
            // 
            // _metaTagCheckBox
            // 
            this._metaTagCheckBox.Location = new System.Drawing.Point(132, 102);
            this._metaTagCheckBox.Name = "_metaTagCheckBox";
            this._metaTagCheckBox.Size = new System.Drawing.Size(115, 21);
            this._metaTagCheckBox.TabIndex = 57;
            this._metaTagCheckBox.Text = "<meta>";
            // 
            // _paramTagCheckBox
            // 
            this._paramTagCheckBox.Location = new System.Drawing.Point(252, 102);
            this._paramTagCheckBox.Name = "_paramTagCheckBox";
            this._paramTagCheckBox.Size = new System.Drawing.Size(115, 21);
            this._paramTagCheckBox.TabIndex = 58;
            this._paramTagCheckBox.Text = "<param>";
            // 
            // _doctypeTagCheckBox
            // 
            this._doctypeTagCheckBox.Location = new System.Drawing.Point(372, 102);
            this._doctypeTagCheckBox.Name = "_doctypeTagCheckBox";
            this._doctypeTagCheckBox.Size = new System.Drawing.Size(115, 21);
            this._doctypeTagCheckBox.TabIndex = 59;
            this._doctypeTagCheckBox.Text = "<doctype>";
            // 
            // _attributesGroupBox
            // 
            this._attributesGroupBox.Controls.Add(this._onmousedownAttrCheckBox);
            this._attributesGroupBox.Controls.Add(this._onmouseupAttrCheckBox);
            this._attributesGroupBox.Controls.Add(this._onmouseoverAttrCheckBox);
            this._attributesGroupBox.Controls.Add(this._onmouseoutAttrCheckBox);
            this._attributesGroupBox.Controls.Add(this._onscrollAttrCheckBox);
            this._attributesGroupBox.Controls.Add(this._onclickAttrCheckBox);
            this._attributesGroupBox.Controls.Add(this._onloadAttrCheckBox);
            this._attributesGroupBox.Controls.Add(this._classAttrCheckBox);
            this._attributesGroupBox.Controls.Add(this._idAttrCheckBox);
            this._attributesGroupBox.Controls.Add(this._styleAttrCheckBox);
            this._attributesGroupBox.Location = new System.Drawing.Point(5, 171);
            this._attributesGroupBox.Name = "_attributesGroupBox";
            this._attributesGroupBox.Size = new System.Drawing.Size(499, 150);
            this._attributesGroupBox.TabIndex = 60;
            this._attributesGroupBox.TabStop = false;
            this._attributesGroupBox.Text = "Remove these attributes";
            // 
            // _styleAttrCheckBox
            // 
            this._styleAttrCheckBox.Location = new System.Drawing.Point(12, 22);
            this._styleAttrCheckBox.Name = "_styleAttrCheckBox";
            this._styleAttrCheckBox.Size = new System.Drawing.Size(115, 21);
            this._styleAttrCheckBox.TabIndex = 61;
            this._styleAttrCheckBox.Text = "style";
            // 
            // _idAttrCheckBox
            // 
            this._idAttrCheckBox.Location = new System.Drawing.Point(132, 22);
            this._idAttrCheckBox.Name = "_idAttrCheckBox";
            this._idAttrCheckBox.Size = new System.Drawing.Size(115, 21);
            this._idAttrCheckBox.TabIndex = 62;
            this._idAttrCheckBox.Text = "id";
            // 
            // _classAttrCheckBox
            // 
            this._classAttrCheckBox.Location = new System.Drawing.Point(252, 22);
            this._classAttrCheckBox.Name = "_classAttrCheckBox";
            this._classAttrCheckBox.Size = new System.Drawing.Size(115, 21);
            this._classAttrCheckBox.TabIndex = 63;
            this._classAttrCheckBox.Text = "class";
            // 
            // _onloadAttrCheckBox
            // 
            this._onloadAttrCheckBox.Location = new System.Drawing.Point(372, 22);
            this._onloadAttrCheckBox.Name = "_onloadAttrCheckBox";
            this._onloadAttrCheckBox.Size = new System.Drawing.Size(115, 21);
            this._onloadAttrCheckBox.TabIndex = 64;
            this._onloadAttrCheckBox.Text = "onload";
            // 
            // _onclickAttrCheckBox
            // 
            this._onclickAttrCheckBox.Location = new System.Drawing.Point(12, 62);
            this._onclickAttrCheckBox.Name = "_onclickAttrCheckBox";
            this._onclickAttrCheckBox.Size = new System.Drawing.Size(115, 21);
            this._onclickAttrCheckBox.TabIndex = 65;
            this._onclickAttrCheckBox.Text = "onclick";
            // 
            // _onscrollAttrCheckBox
            // 
            this._onscrollAttrCheckBox.Location = new System.Drawing.Point(132, 62);
            this._onscrollAttrCheckBox.Name = "_onscrollAttrCheckBox";
            this._onscrollAttrCheckBox.Size = new System.Drawing.Size(115, 21);
            this._onscrollAttrCheckBox.TabIndex = 66;
            this._onscrollAttrCheckBox.Text = "onscroll";
            // 
            // _onmouseoutAttrCheckBox
            // 
            this._onmouseoutAttrCheckBox.Location = new System.Drawing.Point(252, 62);
            this._onmouseoutAttrCheckBox.Name = "_onmouseoutAttrCheckBox";
            this._onmouseoutAttrCheckBox.Size = new System.Drawing.Size(115, 21);
            this._onmouseoutAttrCheckBox.TabIndex = 67;
            this._onmouseoutAttrCheckBox.Text = "onmouseout";
            // 
            // _onmouseoverAttrCheckBox
            // 
            this._onmouseoverAttrCheckBox.Location = new System.Drawing.Point(372, 62);
            this._onmouseoverAttrCheckBox.Name = "_onmouseoverAttrCheckBox";
            this._onmouseoverAttrCheckBox.Size = new System.Drawing.Size(115, 21);
            this._onmouseoverAttrCheckBox.TabIndex = 68;
            this._onmouseoverAttrCheckBox.Text = "onmouseover";
            // 
            // _onmouseupAttrCheckBox
            // 
            this._onmouseupAttrCheckBox.Location = new System.Drawing.Point(12, 102);
            this._onmouseupAttrCheckBox.Name = "_onmouseupAttrCheckBox";
            this._onmouseupAttrCheckBox.Size = new System.Drawing.Size(115, 21);
            this._onmouseupAttrCheckBox.TabIndex = 69;
            this._onmouseupAttrCheckBox.Text = "onmouseup";
            // 
            // _onmousedownAttrCheckBox
            // 
            this._onmousedownAttrCheckBox.Location = new System.Drawing.Point(132, 102);
            this._onmousedownAttrCheckBox.Name = "_onmousedownAttrCheckBox";
            this._onmousedownAttrCheckBox.Size = new System.Drawing.Size(115, 21);
            this._onmousedownAttrCheckBox.TabIndex = 70;
            this._onmousedownAttrCheckBox.Text = "onmousedown";
            // 
            // OptionsDialog
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(8, 18);
            this.ClientSize = new System.Drawing.Size(729, 528);
            this.Controls.Add(this._optionsPanel);
            this.Controls.Add(this._buttonsPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "OptionsDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Options";
            ((System.ComponentModel.ISupportInitialize)(this._attachmentSizeRequiredFieldValidator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._attachmentSizeRegularExpressionValidator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._mediumSizeRequiredFieldValidator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._mediumSizeRegularExpressionValidator)).EndInit();
            this.ResumeLayout(false);
        }


        #region Navigator

        private void CreateOptionNavigator()
        {
            // Index 0 and 1 are the unselected and selected folder of a category, 2 is a page.
            this._optionIconsImageList.Images.Add(NetNotesConfigurationSettings.ResourceManager.GetObject("Image.FolderUnselected") as Image);
            this._optionIconsImageList.Images.Add(NetNotesConfigurationSettings.ResourceManager.GetObject("Image.FolderSelected") as Image);
            this._optionIconsImageList.Images.Add(NetNotesConfigurationSettings.ResourceManager.GetObject("Image.OptionSettings") as Image);

            // The Tag of a page node is the panel name that ShowPanel and BeforeSelect switch on.
            this._languageNode = new TreeNode(NetNotesConfigurationSettings.ResourceManager.GetString("Label.OptionLanguage"), 2, 2);
            // These page tag strings must match the case labels in the constructor, ShowPanel and
            // BeforeSelect, so a renamed tag has to be changed in each of them.
            this._languageNode.Tag = "Language";
            this._emailNode = new TreeNode(NetNotesConfigurationSettings.ResourceManager.GetString("Label.OptionEmail"), 2, 2);
            this._emailNode.Tag = "Email";
            // A category node receives its page nodes as children here. Selecting it sends a tag
            // that ShowPanel does not know, and leaving it is never blocked because BeforeSelect
            // checks no category tag.
            this._environmentNode = new TreeNode(NetNotesConfigurationSettings.ResourceManager.GetString("Label.OptionEnvironment"), 0, 1,
                new TreeNode[] { this._languageNode, this._emailNode });
            this._environmentNode.Tag = "Environment";

            this._libraryNode = new TreeNode(NetNotesConfigurationSettings.ResourceManager.GetString("Label.OptionLibrary"), 2, 2);
            this._libraryNode.Tag = "Library";
            this._searchNode = new TreeNode(NetNotesConfigurationSettings.ResourceManager.GetString("Label.OptionSearch"), 2, 2);
            this._searchNode.Tag = "Search";
            this._htmlNode = new TreeNode(NetNotesConfigurationSettings.ResourceManager.GetString("Label.OptionHtml"), 2, 2);
            this._htmlNode.Tag = "Html";
            this._contentNode = new TreeNode(NetNotesConfigurationSettings.ResourceManager.GetString("Label.OptionContent"), 0, 1,
                new TreeNode[] { this._libraryNode, this._searchNode, this._htmlNode });
            this._contentNode.Tag = "Content";

            // Environment is added first, so it heads the tree above Content.
            this._optionsTreeView.Nodes.AddRange(new TreeNode[] { this._environmentNode, this._contentNode });
            // Expanding every node at build time puts all page nodes in view without the user
            // opening a category.
            this._optionsTreeView.ExpandAll();
        }

        #endregion

        #region Settings Panel

        private void HideAllPanels()
        {
            // All pages are docked Fill in the same parent, so exactly one may be visible.
            this._languagePanel.Visible = false;
            this._emailPanel.Visible = false;
            this._libraryPanel.Visible = false;
            this._searchPanel.Visible = false;
            this._htmlPanel.Visible = false;
        }

        private void ShowPanel(string panelName)
        {
            // An unknown name, such as a category's, leaves the area blank.
            this.HideAllPanels();
            // Each case makes its page visible and then fills it. Only one case can match, so at
            // most one populate method runs per call.
            switch (panelName)
            {
                case "Language":
                    this._languagePanel.Visible = true;
                    this.PopulateLanguagePanel();
                    break;
                case "Email":
                    this._emailPanel.Visible = true;
                    this.PopulateEmailPanel();
                    break;
                case "Library":
                    this._libraryPanel.Visible = true;
                    this.PopulateLibraryPanel();
                    break;
                case "Search":
                    this._searchPanel.Visible = true;
                    this.PopulateSearchPanel();
                    break;
                case "Html":
                    this._htmlPanel.Visible = true;
                    this.PopulateHtmlPanel();
                    break;
            }
        }

        // Each page is filled only on its first display, so edits survive moving to another
        // page and back; the flag is also what makes SaveSettings include the page.
        private void PopulateLanguagePanel()
        {
            if (!this._isLanguagePanelLoaded)
            {
                // The culture display names are copied into an ArrayList and sorted with its
                // default comparer. The list therefore shows them in sorted order rather than the
                // dictionary's order.
                ArrayList languages = new ArrayList(NetNotesConfigurationSettings.SupportedCultures.Values);
                languages.Sort();
                this._languageComboBox.Items.AddRange(languages.ToArray());
                // If the stored Language is not among the items, nothing ends up selected.
                // SaveSettings then skips the language because SelectedItem is null.
                this._languageComboBox.SelectedItem = NetNotesOptionSettings.Language;
                // The two radio buttons are set as a pair, so exactly one is checked. Any stored
                // style other than WindowsXP shows as Traditional.
                this._traditionalRadioButton.Checked = (NetNotesOptionSettings.WindowsVisualStyle != WindowsVisualStyle.WindowsXP);
                this._xpRadioButton.Checked = (NetNotesOptionSettings.WindowsVisualStyle == WindowsVisualStyle.WindowsXP);
                // Indicator settings are "Y"/"N" strings, and any value other than "Y" leaves the
                // box unchecked.
                this._splashTopMostCheckBox.Checked = (NetNotesOptionSettings.SplashTopMostIndicator == "Y");
                this._isLanguagePanelLoaded = true;
            }
        }

        private void PopulateEmailPanel()
        {
            if (!this._isEmailPanelLoaded)
            {
                // The number is shown as text so that the size validators can check it when the
                // page is left or OK is pressed.
                this._attachmentSizeTextBox.Text = NetNotesOptionSettings.AttachmentDefaultSize.ToString();
                this._attachmentRemindCheckBox.Checked = (NetNotesOptionSettings.AttachmentRemindIndicator == "Y");
                this._subjectTextBox.Text = NetNotesOptionSettings.Subject;
                this._bodyTextBox.Text = NetNotesOptionSettings.Body;
                this._isEmailPanelLoaded = true;
            }
        }

        private void PopulateLibraryPanel()
        {
            if (!this._isLibraryPanelLoaded)
            {
                this._defaultLibraryTextBox.Text = NetNotesOptionSettings.DefaultLibrary;
                this._latestOpenedFolderCheckBox.Checked = (NetNotesOptionSettings.LatestOpenedFolderIndicator == "Y");
                this._archiveRootPathTextBox.Text = NetNotesOptionSettings.DefaultArchiveRootPath;
                this._newArticleNameTextBox.Text = NetNotesOptionSettings.DefaultNewArticleName;
                this._newFolderNameTextBox.Text = NetNotesOptionSettings.DefaultNewFolderName;
                this._recycleBinNameTextBox.Text = NetNotesOptionSettings.DefaultRecycleBinName;
                // The stored enum values are used directly as indexes into the items added in
                // ApplyCulture, so an enum value of 1 selects the second item. A value outside the
                // item range makes the assignment throw.
                this._sortTypeComboBox.SelectedIndex = (int)NetNotesOptionSettings.DefaultSortType;
                this._sortDirectionComboBox.SelectedIndex = (int)NetNotesOptionSettings.DefaultSortDirection;
                this._isLibraryPanelLoaded = true;
            }
        }

        private void PopulateSearchPanel()
        {
            if (!this._isSearchPanelLoaded)
            {
                // Match options and scopes are bit masks. A box is checked when all of its flag's
                // bits are set, so a mask holding both MatchCase and WholeWord checks both boxes.
                int options = NetNotesOptionSettings.DefaultSearchMatchOptions;
                this._matchCaseCheckBox.Checked = ((options & (int)SearchOptions.MatchCase) == (int)SearchOptions.MatchCase);
                this._wholeWordCheckBox.Checked = ((options & (int)SearchOptions.WholeWord) == (int)SearchOptions.WholeWord);
                int scopes = NetNotesOptionSettings.DefaultSearchScopes;
                this._titleCheckBox.Checked = ((scopes & (int)SearchScopes.Title) == (int)SearchScopes.Title);
                this._keywordsCheckBox.Checked = ((scopes & (int)SearchScopes.Keywords) == (int)SearchScopes.Keywords);
                this._commentsCheckBox.Checked = ((scopes & (int)SearchScopes.Comments) == (int)SearchScopes.Comments);
                this._contentCheckBox.Checked = ((scopes & (int)SearchScopes.Content) == (int)SearchScopes.Content);
                int contentSize = NetNotesOptionSettings.DefaultSearchContentSize;
                // Each radio button tests for equality, so at most one is checked. A stored value
                // that matches none of the three options leaves all three unchecked.
                this._allSizesRadioButton.Checked = (contentSize == (int)ContentSizeOption.AllSizes);
                this._mediumSizeRadioButton.Checked = (contentSize == (int)ContentSizeOption.Medium);
                this._largeSizeRadioButton.Checked = (contentSize == (int)ContentSizeOption.Large);
                this._mediumSizeTextBox.Text = NetNotesOptionSettings.ContentMediumSize.ToString();
                // The highlight color is shown exactly as stored, with no check that it names a
                // color.
                this._highlightColorTextBox.Text = NetNotesOptionSettings.DefaultHighlightColor;
                this._isSearchPanelLoaded = true;
            }
        }

        private void PopulateHtmlPanel()
        {
            if (!this._isHtmlPanelLoaded)
            {
                // Each tag and attribute box maps to one indicator setting, and only "Y" checks
                // it.
                this._scriptTagCheckBox.Checked = (NetNotesOptionSettings.ScriptTagIndicator == "Y");
                this._objectTagCheckBox.Checked = (NetNotesOptionSettings.ObjectTagIndicator == "Y");
                this._noscriptTagCheckBox.Checked = (NetNotesOptionSettings.NoscriptTagIndicator == "Y");
                this._embedTagCheckBox.Checked = (NetNotesOptionSettings.EmbedTagIndicator == "Y");
                this._iframeTagCheckBox.Checked = (NetNotesOptionSettings.IframeTagIndicator == "Y");
                this._frameTagCheckBox.Checked = (NetNotesOptionSettings.FrameTagIndicator == "Y");
                this._framesetTagCheckBox.Checked = (NetNotesOptionSettings.FramesetTagIndicator == "Y");
                this._linkTagCheckBox.Checked = (NetNotesOptionSettings.LinkTagIndicator == "Y");
                this._styleTagCheckBox.Checked = (NetNotesOptionSettings.StyleTagIndicator == "Y");
                this._metaTagCheckBox.Checked = (NetNotesOptionSettings.MetaTagIndicator == "Y");
                this._paramTagCheckBox.Checked = (NetNotesOptionSettings.ParamTagIndicator == "Y");
                this._doctypeTagCheckBox.Checked = (NetNotesOptionSettings.DoctypeTagIndicator == "Y");
                this._styleAttrCheckBox.Checked = (NetNotesOptionSettings.StyleAttrIndicator == "Y");
                this._idAttrCheckBox.Checked = (NetNotesOptionSettings.IdAttrIndicator == "Y");
                this._classAttrCheckBox.Checked = (NetNotesOptionSettings.ClassAttrIndicator == "Y");
                this._onloadAttrCheckBox.Checked = (NetNotesOptionSettings.OnloadAttrIndicator == "Y");
                this._onclickAttrCheckBox.Checked = (NetNotesOptionSettings.OnclickAttrIndicator == "Y");
                this._onscrollAttrCheckBox.Checked = (NetNotesOptionSettings.OnscrollAttrIndicator == "Y");
                this._onmouseoutAttrCheckBox.Checked = (NetNotesOptionSettings.OnmouseoutAttrIndicator == "Y");
                this._onmouseoverAttrCheckBox.Checked = (NetNotesOptionSettings.OnmouseoverAttrIndicator == "Y");
                this._onmouseupAttrCheckBox.Checked = (NetNotesOptionSettings.OnmouseupAttrIndicator == "Y");
                this._onmousedownAttrCheckBox.Checked = (NetNotesOptionSettings.OnmousedownAttrIndicator == "Y");
                this._isHtmlPanelLoaded = true;
            }
        }

        #endregion

        #region Save Settings

        /// <summary>
        /// Saves the pages that were shown; a page never shown has empty controls, and writing
        /// them would overwrite the stored values.
        /// </summary>
        private void SaveSettings()
        {
            // Each block below runs only when its page's loaded flag is set, so a page never
            // opened keeps its stored values.
            if (this._isLanguagePanelLoaded)
            {
                // The null case arises when the stored language matched no item and the user
                // picked none; Language then stays as it was.
                if (this._languageComboBox.SelectedItem != null)
                {
                    NetNotesOptionSettings.Language = this._languageComboBox.SelectedItem.ToString();
                }
                // When the XP button is unchecked, the enum's zero value is stored rather than a
                // named member.
                NetNotesOptionSettings.WindowsVisualStyle = this._xpRadioButton.Checked ? WindowsVisualStyle.WindowsXP : 0;
                // Check box states are written as "Y" or "N", the same form the populate methods
                // read back.
                NetNotesOptionSettings.SplashTopMostIndicator = this._splashTopMostCheckBox.Checked ? "Y" : "N";
            }
            if (this._isEmailPanelLoaded)
            {
                // The conversion relies on the text having passed the required and whole-number
                // checks. These run when the Email page is left, and again in OK while Email is
                // the current page.
                NetNotesOptionSettings.AttachmentDefaultSize = Convert.ToInt32(this._attachmentSizeTextBox.Text);
                NetNotesOptionSettings.AttachmentRemindIndicator = this._attachmentRemindCheckBox.Checked ? "Y" : "N";
                NetNotesOptionSettings.Subject = this._subjectTextBox.Text;
                NetNotesOptionSettings.Body = this._bodyTextBox.Text;
            }
            if (this._isLibraryPanelLoaded)
            {
                // Paths and names are trimmed before they are stored, so "C:\Notes " is saved as
                // "C:\Notes".
                NetNotesOptionSettings.DefaultLibrary = this._defaultLibraryTextBox.Text.Trim();
                NetNotesOptionSettings.LatestOpenedFolderIndicator = this._latestOpenedFolderCheckBox.Checked ? "Y" : "N";
                NetNotesOptionSettings.DefaultArchiveRootPath = this._archiveRootPathTextBox.Text.Trim();
                NetNotesOptionSettings.DefaultNewArticleName = this._newArticleNameTextBox.Text.Trim();
                NetNotesOptionSettings.DefaultNewFolderName = this._newFolderNameTextBox.Text.Trim();
                NetNotesOptionSettings.DefaultRecycleBinName = this._recycleBinNameTextBox.Text.Trim();
                // The combo indexes are cast back to the enums, which reverses the mapping in
                // PopulateLibraryPanel.
                NetNotesOptionSettings.DefaultSortType = (SortType)this._sortTypeComboBox.SelectedIndex;
                NetNotesOptionSettings.DefaultSortDirection = (SortDirection)this._sortDirectionComboBox.SelectedIndex;
            }
            if (this._isSearchPanelLoaded)
            {
                // The masks are rebuilt from None rather than edited, so an unchecked box clears
                // its flag. With only Title and Content checked, the stored scopes are Title |
                // Content.
                int options = (int)SearchOptions.None;
                if (this._matchCaseCheckBox.Checked) options |= (int)SearchOptions.MatchCase;
                if (this._wholeWordCheckBox.Checked) options |= (int)SearchOptions.WholeWord;
                NetNotesOptionSettings.DefaultSearchMatchOptions = options;
                int scopes = (int)SearchScopes.None;
                if (this._titleCheckBox.Checked) scopes |= (int)SearchScopes.Title;
                if (this._keywordsCheckBox.Checked) scopes |= (int)SearchScopes.Keywords;
                if (this._commentsCheckBox.Checked) scopes |= (int)SearchScopes.Comments;
                if (this._contentCheckBox.Checked) scopes |= (int)SearchScopes.Content;
                NetNotesOptionSettings.DefaultSearchScopes = scopes;
                // At most one radio button is checked, so at most one of these writes happens.
                // With none checked, the stored content size stays as it was.
                if (this._allSizesRadioButton.Checked) NetNotesOptionSettings.DefaultSearchContentSize = (int)ContentSizeOption.AllSizes;
                if (this._mediumSizeRadioButton.Checked) NetNotesOptionSettings.DefaultSearchContentSize = (int)ContentSizeOption.Medium;
                if (this._largeSizeRadioButton.Checked) NetNotesOptionSettings.DefaultSearchContentSize = (int)ContentSizeOption.Large;
                // The medium size follows the same rule as the attachment size: its text was
                // checked when the Search page was left, or in OK.
                NetNotesOptionSettings.ContentMediumSize = Convert.ToInt32(this._mediumSizeTextBox.Text);
                NetNotesOptionSettings.DefaultHighlightColor = this._highlightColorTextBox.Text.Trim();
            }
            if (this._isHtmlPanelLoaded)
            {
                // Each check box writes "Y" or "N" back to the indicator it was read from in
                // PopulateHtmlPanel.
                NetNotesOptionSettings.ScriptTagIndicator = this._scriptTagCheckBox.Checked ? "Y" : "N";
                NetNotesOptionSettings.ObjectTagIndicator = this._objectTagCheckBox.Checked ? "Y" : "N";
                NetNotesOptionSettings.NoscriptTagIndicator = this._noscriptTagCheckBox.Checked ? "Y" : "N";
                NetNotesOptionSettings.EmbedTagIndicator = this._embedTagCheckBox.Checked ? "Y" : "N";
                NetNotesOptionSettings.IframeTagIndicator = this._iframeTagCheckBox.Checked ? "Y" : "N";
                NetNotesOptionSettings.FrameTagIndicator = this._frameTagCheckBox.Checked ? "Y" : "N";
                NetNotesOptionSettings.FramesetTagIndicator = this._framesetTagCheckBox.Checked ? "Y" : "N";
                NetNotesOptionSettings.LinkTagIndicator = this._linkTagCheckBox.Checked ? "Y" : "N";
                NetNotesOptionSettings.StyleTagIndicator = this._styleTagCheckBox.Checked ? "Y" : "N";
                NetNotesOptionSettings.MetaTagIndicator = this._metaTagCheckBox.Checked ? "Y" : "N";
                NetNotesOptionSettings.ParamTagIndicator = this._paramTagCheckBox.Checked ? "Y" : "N";
                NetNotesOptionSettings.DoctypeTagIndicator = this._doctypeTagCheckBox.Checked ? "Y" : "N";
                NetNotesOptionSettings.StyleAttrIndicator = this._styleAttrCheckBox.Checked ? "Y" : "N";
                NetNotesOptionSettings.IdAttrIndicator = this._idAttrCheckBox.Checked ? "Y" : "N";
                NetNotesOptionSettings.ClassAttrIndicator = this._classAttrCheckBox.Checked ? "Y" : "N";
                NetNotesOptionSettings.OnloadAttrIndicator = this._onloadAttrCheckBox.Checked ? "Y" : "N";
                NetNotesOptionSettings.OnclickAttrIndicator = this._onclickAttrCheckBox.Checked ? "Y" : "N";
                NetNotesOptionSettings.OnscrollAttrIndicator = this._onscrollAttrCheckBox.Checked ? "Y" : "N";
                NetNotesOptionSettings.OnmouseoutAttrIndicator = this._onmouseoutAttrCheckBox.Checked ? "Y" : "N";
                NetNotesOptionSettings.OnmouseoverAttrIndicator = this._onmouseoverAttrCheckBox.Checked ? "Y" : "N";
                NetNotesOptionSettings.OnmouseupAttrIndicator = this._onmouseupAttrCheckBox.Checked ? "Y" : "N";
                NetNotesOptionSettings.OnmousedownAttrIndicator = this._onmousedownAttrCheckBox.Checked ? "Y" : "N";
            }
        }

        #endregion

        #region UI Event

        /// <summary>
        /// Closes without calling SaveSettings, so edits on every page are dropped and no setting
        /// changes.
        /// </summary>
        private void _cancelButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void _okButton_Click(object sender, EventArgs e)
        {
            // The page being left is validated first, as when another page is selected.
            TreeViewCancelEventArgs args = new TreeViewCancelEventArgs(null, false, TreeViewAction.Unknown);
            // BeforeSelect reads SelectedNode rather than e.Node, so the null node in these
            // arguments is never used. It sets Cancel only when Email or Search is the current
            // page and its size fails.
            this._optionsTreeView_BeforeSelect(this, args);
            // A failed check keeps the dialog open and saves nothing, leaving the user on the page
            // to correct it.
            if (args.Cancel)
            {
                return;
            }
            Cursor.Current = Cursors.WaitCursor;
            this.SaveSettings();
            Cursor.Current = Cursors.Default;
            this.Close();
        }

        private void _resetButton_Click(object sender, EventArgs e)
        {
            // Saves, then closes the dialog and the program and starts it again, so the new
            // language and visual style take effect.
            this._okButton.PerformClick();
            // PerformClick runs _okButton_Click, which has already closed the dialog if its check
            // passed. These lines run whether or not that call saved anything.
            this.Close();
            // Owner is the form that showed this dialog. It must be set, because it is closed here
            // without a null check.
            this.Owner.Close();
            // Starts a new instance of the program from the same executable path.
            System.Diagnostics.Process.Start(Application.ExecutablePath);
        }

        private void _optionsTreeView_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            // SelectedNode is still the page being left; e.Cancel keeps the user on it until its
            // entries pass validation.
            if (this._optionsTreeView.SelectedNode != null && this._optionsTreeView.SelectedNode.Tag != null)
            {
                // Only Email and Search hold numeric boxes, so every other page, and each category
                // node, can always be left.
                switch (this._optionsTreeView.SelectedNode.Tag.ToString())
                {
                    case "Email":
                        e.Cancel = !this.CheckSize(this._attachmentSizeRequiredFieldValidator, this._attachmentSizeRegularExpressionValidator);
                        break;
                    case "Search":
                        e.Cancel = !this.CheckSize(this._mediumSizeRequiredFieldValidator, this._mediumSizeRegularExpressionValidator);
                        break;
                }
            }
        }

        /// <summary>
        /// Stops at the first failure, so an empty box reports only the required validator and the
        /// expression is tested only on non-empty text. For example, "0" passes the first check and
        /// fails the second, while "25" passes both.
        /// </summary>
        private bool CheckSize(RequiredFieldValidator requiredValidator, RegularExpressionValidator expressionValidator)
        {
            requiredValidator.Validate();
            if (!requiredValidator.IsValid)
            {
                return false;
            }
            expressionValidator.Validate();
            return expressionValidator.IsValid;
        }

        private void _optionsTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Every node's Tag is a string, so the cast holds. A category's tag reaches ShowPanel
            // and leaves the page area blank.
            this.ShowPanel((string)e.Node.Tag);
        }

        private void _selectDefaultLibraryButton_Click(object sender, EventArgs e)
        {
            // Both browse buttons share BrowseFolder and differ only in the text box they fill and
            // the title key.
            this._defaultLibraryTextBox.Text = this.BrowseFolder(this._defaultLibraryTextBox.Text.Trim(), "FolderBrowser.SelectLibraryToOpen");
        }

        private void _selectArchiveRootPathButton_Click(object sender, EventArgs e)
        {
            this._archiveRootPathTextBox.Text = this.BrowseFolder(this._archiveRootPathTextBox.Text.Trim(), "FolderBrowser.SelectArchiveRootPath");
        }

        /// <summary>
        /// Lets the user pick a folder, starting at path when it exists, else at the last visited
        /// folder; returns path unchanged when the user cancels.
        /// </summary>
        private string BrowseFolder(string path, string titleKey)
        {
            using (FolderBrowser folderBrowser = new FolderBrowser())
            {
                folderBrowser.Title = NetNotesConfigurationSettings.ResourceManager.GetString(titleKey);
                folderBrowser.NewDialogStyle = false;
                folderBrowser.NoNewFolderButton = true;
                // The typed path becomes the starting folder only when it is non-empty, well
                // formed and an existing directory.
                if (path.Length > 0 && DirectoryManager.IsDirectoryPathValid(path) && DirectoryManager.Exists(path))
                {
                    folderBrowser.InitialPath = path;
                }
                else
                {
                    folderBrowser.InitialPath = NetNotesConfigurationSettings.LastVisitedFolder;
                }
                if (folderBrowser.ShowDialog() == DialogResult.OK)
                {
                    // The chosen folder becomes the last visited folder on every OK, even when it
                    // equals the current value.
                    NetNotesConfigurationSettings.LastVisitedFolder = folderBrowser.SelectedPath;
                    return folderBrowser.SelectedPath;
                }
            }
            // Cancelling returns the path the caller passed, which is already trimmed, so the box
            // loses any outer spaces even when no folder is picked.
            return path;
        }

        #endregion
    }
}
