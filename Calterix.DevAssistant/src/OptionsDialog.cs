/*
 * Builds a modal options form with a category tree on the left and a stack of settings panels on
 * the right, and writes the user's choices back to DevAssistantOptionSettings. Each tree node
 * carries a string Tag. After a node is selected, ShowPanel hides every panel, shows the one
 * matching that Tag, and fills it from the stored settings the first time only. A per-panel loaded
 * flag both protects unsaved edits from being refilled and tells SaveSettings which panels to
 * write when OK is pressed. Before the selection moves away from a panel with input, its
 * validators run, and a failure cancels the move. The constructor order matters: controls, then
 * localized text and sizes, then the language map, then the tree, then the requested panel.
 */
#region

using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using Calterix.DevAssistant.Configuration;
using Calterix.Framework.Common;
using Calterix.Framework.IO;
using Calterix.Framework.WinForms;

#endregion

namespace Calterix.DevAssistant
{
    /// <summary>
    /// The form is split into three areas: a 200-pixel tree panel docked on the left, a settings
    /// panel filling the rest, and a 55-pixel button strip docked along the bottom.
    /// </summary>
    public class OptionsDialog : Form
    {
        /// <summary>
        /// Filled by CreateImageList. Tree nodes refer to its images by position: 0 is the closed
        /// folder, 1 the open folder and 2 the arrow.
        /// </summary>
        private ImageList _ilOptionIcons;
        /// <summary>
        /// Holds the language combo box, the two visual-style radio buttons, the restart note and
        /// the reset button.
        /// </summary>
        private Panel _pnLanguage;
        private Label label1;
        private Label label2;
        /// <summary>
        /// No tree node Tag selects this panel in ShowPanel, so it stays hidden once HideAllPanels
        /// has run.
        /// </summary>
        private Panel _pnEmailSetting;
        private ComboBox _cbbLanguage;
        /// <summary>
        /// Saves the current settings, closes this dialog and its owner, and then starts the
        /// executable again.
        /// </summary>
        private Button _resetButton;
        private IContainer components;

        /// <summary>
        /// Each category node is a folder whose child is the leaf that opens a settings panel. The
        /// Tag strings set on these nodes are the keys that ShowPanel and BeforeSelect switch on.
        /// </summary>
        private TreeNode _environmentNode;
        private TreeNode _languageNode;
        private TreeNode _resourceManagerNode;
        private TreeNode _resourceManagerGeneralNode;
        private TreeNode _regexCheckerNode;
        private TreeNode _regexCheckerGeneralNode;
        private TreeNode _thumbnailImageMakerNode;
        private TreeNode _thumbnailImageMakerGeneralNode;
        /// <summary>
        /// Each flag is set the first time its panel is populated and is never cleared. While it is
        /// set, the panel is not filled again, so edits survive switching nodes, and SaveSettings
        /// writes that panel back.
        /// </summary>
        private bool _isLanguagePanelLoaded = false;
        private bool _isResourceManagerGeneralPanelLoaded = false;
        private bool _isRegexCheckerGeneralPanelLoaded = false;
        private bool _is_thumbnailImageMakerGeneralPanelLoaded = false;
        private Panel _buttonsPanel;
        private TreeView _optionsTreeView;
        private Panel _settingsPanel;
        private Panel _optionsPanel;
        private Button _okButton;
        /// <summary>
        /// CausesValidation is false on this button and on its panel, so clicking Cancel does not
        /// run validation on the control that has focus.
        /// </summary>
        private Button _cancelButton;
        private Label _noteLabel;
        private Label _languageLabel;
        private Panel _treePanel;
        private Label label3;
        private Label _visualStyleLabel;
        private Label label7;
        private RadioButton _traditioanlRadioButton;
        private RadioButton _xpRadioButton;
        private Panel _resourceManagerGeneralPanel;
        private Panel _regexCheckerGeneralPanel;
        /// <summary>
        /// Checked by the regular-expression validator below when the user tries to leave the regex
        /// checker panel.
        /// </summary>
        private TextBox _defaultRegexLibraryTextBox;
        private Button _selectDefaultRegexLibButton;
        private Label _defaultRegexLibLabel;
        private OpenFileDialog _selectFileDialog;
        private RegularExpressionValidator _defaultRegexLibRegularExpressionValidator;
        private Panel _ThumbnailImageMakerGeneralPanel;
        private Label _widthLabel;
        private TextBox _widthTextBox;
        private Label _heightLabel;
        private TextBox _heightTextBox;
        /// <summary>
        /// The width and height text boxes each have a required-field validator and a digits-only
        /// validator. CheckThumbnailImageMakerGeneralValidator runs these four in a fixed order.
        /// </summary>
        private RequiredFieldValidator _widthRequiredFieldValidator;
        private RequiredFieldValidator _heightRequiredFieldValidator;
        private RegularExpressionValidator _widthRegularExpressionValidator;
        private RegularExpressionValidator _heightRegularExpressionValidator;
        private GroupBox _dimensionGroupBox;

        /// <summary>
        /// Changes the size.
        /// </summary>
        private void ChangeSize()
        {
            // Button sizes come from configuration and replace the designer's 110 by 28. Reset, OK
            // and Cancel share ButtonHeight and ButtonWidth1, while the browse button gets only a
            // new width and keeps its designer height of 25.
            this._resetButton.Height = DevAssistantConfigurationSettings.ButtonHeight;
            this._resetButton.Width = DevAssistantConfigurationSettings.ButtonWidth1;

            this._selectDefaultRegexLibButton.Width = DevAssistantConfigurationSettings.ButtonWidth2;

            this._okButton.Height = DevAssistantConfigurationSettings.ButtonHeight;
            this._okButton.Width = DevAssistantConfigurationSettings.ButtonWidth1;

            this._cancelButton.Height = DevAssistantConfigurationSettings.ButtonHeight;
            this._cancelButton.Width = DevAssistantConfigurationSettings.ButtonWidth1;
        }

        /// <summary>
        /// Applies the culture.
        /// </summary>
        private void ApplyCulture()
        {
            // Replaces the designer's English text with strings from the configured resource
            // manager. This needs the controls that InitializeComponent creates, so it runs after
            // that call.
            this.Text = DevAssistantConfigurationSettings.ResourceManager.GetString(
                    "FormTitle.OptionsDialog");
            this._languageLabel.Text = DevAssistantConfigurationSettings.ResourceManager.GetString(
                    "Label.Language");
            this._visualStyleLabel.Text = DevAssistantConfigurationSettings.ResourceManager.GetString(
                    "Label.VisualStyle");
            this._traditioanlRadioButton.Text = DevAssistantConfigurationSettings.ResourceManager.GetString(
                    "RadioButton.Traditional");
            this._xpRadioButton.Text = DevAssistantConfigurationSettings.ResourceManager.GetString(
                    "RadioButton.XP");
            this._noteLabel.Text = DevAssistantConfigurationSettings.ResourceManager.GetString(
                    "Label.RestartNote");
            this._resetButton.Text = DevAssistantConfigurationSettings.ResourceManager.GetString(
                    "Button.Reset");
            this._okButton.Text = DevAssistantConfigurationSettings.ResourceManager.GetString(
                    "Button.OK");
            this._cancelButton.Text = DevAssistantConfigurationSettings.ResourceManager.GetString(
                    "Button.Cancel");
            this._defaultRegexLibLabel.Text = DevAssistantConfigurationSettings.ResourceManager.GetString(
                    "Label.DefaultRegexLib");
            // The validator error message is localized along with the labels, so any failure it
            // reports appears in the chosen language.
            this._defaultRegexLibRegularExpressionValidator.ErrorMessage = DevAssistantConfigurationSettings.ResourceManager.GetString(
                    "Message.DefaultRegexLibInvalid");
            // Accepts an optional "X:\", "\\" or "/" prefix, then names separated by "\" or "/". No name
            // may contain \ / : * ? " | < >. A folder part may be "." or "..", but it must not
            // otherwise start or end with a dot or a space. For example, "C:\lib\my.regexlib" and
            // "lib\my.regexlib" match, while "C:/lib/x" and "lib.\x" do not. The pattern needs at
            // least one character, so it does not match an empty string.
            this._defaultRegexLibRegularExpressionValidator.ValidationExpression = @"^(([a-zA-Z]:|\\)\\|/)?(((\.)|(\.\.)|([^\\/:\*\?\u0022\|<>\. ](([^\\/:\*\?\u0022\|<>\. ])|([^\\/:\*\?\u0022\|<>]*[^\\/:\*\?\u0022\|<>\. ]))?))[\\/])*[^\\/:\*\?\u0022\|<>\. ](([^\\/:\*\?\u0022\|<>\. ])|([^\\/:\*\?\u0022\|<>]*[^\\/:\*\?\u0022\|<>\. ]))?$";
            this._dimensionGroupBox.Text = DevAssistantConfigurationSettings.ResourceManager.GetString(
                    "GroupBox.ThumbnailDefaultDimension");
            this._widthLabel.Text = DevAssistantConfigurationSettings.ResourceManager.GetString(
                    "Label.WidthWithColon");
            this._heightLabel.Text = DevAssistantConfigurationSettings.ResourceManager.GetString(
                    "Label.HeightWithColon");
            this._widthRequiredFieldValidator.ErrorMessage = DevAssistantConfigurationSettings.ResourceManager.GetString(
                    "Message.DefaultThumbnailImageWidthRequired");
            this._heightRequiredFieldValidator.ErrorMessage = DevAssistantConfigurationSettings.ResourceManager.GetString(
                    "Message.DefaultThumbnailImageHeightRequired");
            this._widthRegularExpressionValidator.ErrorMessage = DevAssistantConfigurationSettings.ResourceManager.GetString(
                    "Message.DefaultThumbnailImageWidthInvalid");
            // Replaces the designer's pattern with one that matches the same strings: a digit from
            // 1 to 9 followed by any number of further digits. For example, "128" and "1" match,
            // while "0", "012", "-5" and "12px" do not.
            this._widthRegularExpressionValidator.ValidationExpression = @"^([1-9])\d{0,}$";
            this._heightRegularExpressionValidator.ErrorMessage = DevAssistantConfigurationSettings.ResourceManager.GetString(
                    "Message.DefaultThumbnailImageHeightInvalid");
            this._heightRegularExpressionValidator.ValidationExpression = @"^([1-9])\d{0,}$";
        }

        /// <summary>
        /// Maps each supported culture value to its localized display name. PopulateLanguagePanel
        /// looks up a name by culture value, and SaveLanguageSetting turns the chosen name back
        /// into a culture value.
        /// </summary>
        SortedList _supportedLanguages = new SortedList();

        public void PopulateLanguageComboBox()
        {
            // Only the values of SupportedCultures are used. They are sorted alphabetically, and
            // that sorted order is the order in which items are added to the combo box.
            SortedList supportedCultures = DevAssistantConfigurationSettings.SupportedCultures;
            ArrayList values = new ArrayList();
            values.AddRange(supportedCultures.Values);
            values.Sort();
            // Clears the map before refilling it. SortedList.Add throws on a duplicate key, so a
            // second call without this would fail on the first language.
            this._supportedLanguages.Clear();

            foreach (string language in values)
            {
                // Builds the resource name from the value with its spaces removed. For example,
                // "Traditional Chinese" is looked up as "ComboBox.TraditionalChinese".
                string key = language.Replace(" ", "");
                string value = DevAssistantConfigurationSettings.ResourceManager.GetString(
                    string.Format("ComboBox.{0}", key));
                this._cbbLanguage.Items.Add(value);
                // The culture value becomes the key and the localized name the value. Display
                // names must be unique as well, because SaveLanguageSetting finds the key by
                // searching the values.
                this._supportedLanguages.Add(language, value);
            }
        }

        /// <summary>
        /// toShowPanelName picks the panel that opens first. "Language", "ResourceManagerGeneral"
        /// and "RegexCheckerGeneral" are recognized, and any other string leaves every panel hidden
        /// with no node selected.
        /// </summary>
        public OptionsDialog(string toShowPanelName)
        {
            this.InitializeComponent();

            this.ApplyCulture();

            this.ChangeSize();
            // This must run before the switch below, because PopulateLanguagePanel reads
            // _supportedLanguages to choose the combo box text.
            this.PopulateLanguageComboBox();

            // The nodes must exist before a node is assigned to SelectedNode. HideAllPanels then
            // clears the designer's visibility, so at most one panel shows.
            this.CreateOptionNavigator();
            this.HideAllPanels();
            switch (toShowPanelName)
            {
                case "Language":
                    this._pnLanguage.Visible = true;
                    // The panel is filled here directly. The loaded flag makes any later ShowPanel
                    // call for the same node harmless.
                    this.PopulateLanguagePanel();
                    this._optionsTreeView.SelectedNode = this._languageNode;
                    break;
                case "ResourceManagerGeneral":
                    this._resourceManagerGeneralPanel.Visible = true;
                    this.PopulateResourceManagerGeneralPanel();
                    this._optionsTreeView.SelectedNode = this._resourceManagerGeneralNode;
                    break;
                case "RegexCheckerGeneral":
                    this._regexCheckerGeneralPanel.Visible = true;
                    this.PopulateRegexCheckerGeneralPanel();
                    this._optionsTreeView.SelectedNode = this._regexCheckerGeneralNode;
                    break;
            }
        }
        
        /// <summary>
        /// Releases the unmanaged resources used by the <see cref="T:System.Windows.Forms.Form"/> and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                // The image list was created with components as its container, so disposing
                // components also disposes it.
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Changes to XP style for button base.
        /// </summary>
        private void ChangeToXPStyleForButtonBase()
        {
            // All four conditions must hold. For example, OS version 5.1 passes the version
            // checks, while 5.0 and 6.0 fail on the minor-version test. The XP visual style must
            // also be chosen, and a ".manifest" file must sit next to the executable.
            if (Environment.OSVersion.Version.Major > 4 &&
                Environment.OSVersion.Version.Minor > 0 &&
                DevAssistantOptionSettings.WindowsVisualStyle == WindowsVisualStyle.WindowsXP &&
                FileManager.Exists(Application.ExecutablePath + ".manifest"))
            {
                // Only direct children of the form are checked here. Everything nested inside them
                // is handled by the recursive call.
                for (int index = 0; index < this.Controls.Count; index++)
                {
                    if (this.Controls[index] is ButtonBase)
                    {
                        ((ButtonBase) this.Controls[index]).FlatStyle = FlatStyle.System;
                    }
                    // Recurses into every top-level control, whether or not it is a button.
                    this.RecursivelyFormatForWinXP(this.Controls[index]);
                }
            }
        }

        /// <summary>
        /// Recursives the format for win XP.
        /// </summary>
        /// <param name="control">The control.</param>
        private void RecursivelyFormatForWinXP(Control control)
        {
            // Walks the control tree depth first through panels and group boxes. Radio buttons
            // derive from ButtonBase, so the visual-style radio buttons also get FlatStyle.System
            // along with the push buttons.
            for (int index = 0; index < control.Controls.Count; index++)
            {
                if (control.Controls[index] is ButtonBase)
                {
                    ((ButtonBase)control.Controls[index]).FlatStyle = FlatStyle.System;
                }
                if (control.Controls.Count > 0)
                {
                    this.RecursivelyFormatForWinXP(control.Controls[index]);
                }
            }
        }

        /// <summary>
        /// Adjusts the label widths to fit their text.
        /// </summary>
        private void AdjustLabelWidth()
        {
            // Resizes the two panel headings to fit their localized text plus 5 pixels. For
            // example, a measured width of 62.4 rounds to 62 and gives a label 67 pixels wide. The
            // Graphics object is disposed afterwards.
            Graphics graphics = this.CreateGraphics();
            this._languageLabel.Width = Convert.ToInt32(
                graphics.MeasureString(this._languageLabel.Text, this._languageLabel.Font).Width) + 5;
            this._visualStyleLabel.Width = Convert.ToInt32(
                graphics.MeasureString(this._visualStyleLabel.Text, this._visualStyleLabel.Font).Width) + 5;
            graphics.Dispose();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Runs in OnLoad rather than in the constructor, so the complete control tree exists
            // and the recursive styling reaches every button.
            this.ChangeToXPStyleForButtonBase();
            this.AdjustLabelWidth();
            // These Fixed3D labels act as separator lines, so a 2-pixel height shows only their
            // etched border.
            this.label2.Height = 2;
            this.label7.Height = 2;
            this.label3.Height = 2;
            // The dialog opens with focus on Cancel, a control that does not trigger validation.
            this._cancelButton.Select();
            this._cancelButton.Focus();
        }
        
        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the content of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(OptionsDialog));
            this._optionsTreeView = new System.Windows.Forms.TreeView();
            this._ilOptionIcons = new System.Windows.Forms.ImageList(this.components);
            this._okButton = new System.Windows.Forms.Button();
            this._cancelButton = new System.Windows.Forms.Button();
            this._pnLanguage = new System.Windows.Forms.Panel();
            this._xpRadioButton = new System.Windows.Forms.RadioButton();
            this._traditioanlRadioButton = new System.Windows.Forms.RadioButton();
            this._visualStyleLabel = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this._languageLabel = new System.Windows.Forms.Label();
            this._resetButton = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this._noteLabel = new System.Windows.Forms.Label();
            this._cbbLanguage = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this._pnEmailSetting = new System.Windows.Forms.Panel();
            this._settingsPanel = new System.Windows.Forms.Panel();
            this._resourceManagerGeneralPanel = new System.Windows.Forms.Panel();
            this._regexCheckerGeneralPanel = new System.Windows.Forms.Panel();
            this._selectDefaultRegexLibButton = new System.Windows.Forms.Button();
            this._defaultRegexLibraryTextBox = new System.Windows.Forms.TextBox();
            this._defaultRegexLibLabel = new System.Windows.Forms.Label();
            this._ThumbnailImageMakerGeneralPanel = new System.Windows.Forms.Panel();
            this._dimensionGroupBox = new System.Windows.Forms.GroupBox();
            this._heightTextBox = new System.Windows.Forms.TextBox();
            this._heightLabel = new System.Windows.Forms.Label();
            this._widthTextBox = new System.Windows.Forms.TextBox();
            this._widthLabel = new System.Windows.Forms.Label();
            this._buttonsPanel = new System.Windows.Forms.Panel();
            this._optionsPanel = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this._treePanel = new System.Windows.Forms.Panel();
            this._selectFileDialog = new System.Windows.Forms.OpenFileDialog();
            this._defaultRegexLibRegularExpressionValidator = new Calterix.Framework.WinForms.RegularExpressionValidator();
            this._widthRequiredFieldValidator = new Calterix.Framework.WinForms.RequiredFieldValidator();
            this._heightRequiredFieldValidator = new Calterix.Framework.WinForms.RequiredFieldValidator();
            this._widthRegularExpressionValidator = new Calterix.Framework.WinForms.RegularExpressionValidator();
            this._heightRegularExpressionValidator = new Calterix.Framework.WinForms.RegularExpressionValidator();
            this._pnLanguage.SuspendLayout();
            this._settingsPanel.SuspendLayout();
            this._regexCheckerGeneralPanel.SuspendLayout();
            this._ThumbnailImageMakerGeneralPanel.SuspendLayout();
            this._dimensionGroupBox.SuspendLayout();
            this._buttonsPanel.SuspendLayout();
            this._optionsPanel.SuspendLayout();
            this._treePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._defaultRegexLibRegularExpressionValidator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._widthRequiredFieldValidator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._heightRequiredFieldValidator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._widthRegularExpressionValidator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._heightRegularExpressionValidator)).BeginInit();
            this.SuspendLayout();
            // 
            // _optionsTreeView
            // 
            this._optionsTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this._optionsTreeView.HideSelection = false;
            this._optionsTreeView.HotTracking = true;
            this._optionsTreeView.ImageList = this._ilOptionIcons;
            this._optionsTreeView.Location = new System.Drawing.Point(8, 14);
            this._optionsTreeView.Name = "_optionsTreeView";
            this._optionsTreeView.Size = new System.Drawing.Size(192, 459);
            this._optionsTreeView.TabIndex = 0;
            this._optionsTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this._optionsTreeView_AfterSelect);
            this._optionsTreeView.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this._optionsTreeView_BeforeSelect);
            // 
            // _ilOptionIcons
            // 
            this._ilOptionIcons.ImageSize = new System.Drawing.Size(16, 16);
            this._ilOptionIcons.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // _okButton
            // 
            this._okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._okButton.Location = new System.Drawing.Point(484, 12);
            this._okButton.Name = "_okButton";
            this._okButton.Size = new System.Drawing.Size(110, 28);
            this._okButton.TabIndex = 1;
            this._okButton.Text = "OK";
            this._okButton.Click += new System.EventHandler(this._okButton_Click);
            // 
            // _cancelButton
            // 
            this._cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._cancelButton.CausesValidation = false;
            this._cancelButton.Location = new System.Drawing.Point(603, 12);
            this._cancelButton.Name = "_cancelButton";
            this._cancelButton.Size = new System.Drawing.Size(110, 28);
            this._cancelButton.TabIndex = 2;
            this._cancelButton.Text = "Cancel";
            this._cancelButton.Click += new System.EventHandler(this._cancelButton_Click);
            // 
            // _pnLanguage
            // 
            this._pnLanguage.Controls.Add(this._xpRadioButton);
            this._pnLanguage.Controls.Add(this._traditioanlRadioButton);
            this._pnLanguage.Controls.Add(this._visualStyleLabel);
            this._pnLanguage.Controls.Add(this.label7);
            this._pnLanguage.Controls.Add(this._languageLabel);
            this._pnLanguage.Controls.Add(this._resetButton);
            this._pnLanguage.Controls.Add(this.label2);
            this._pnLanguage.Controls.Add(this._noteLabel);
            this._pnLanguage.Controls.Add(this._cbbLanguage);
            this._pnLanguage.Controls.Add(this.label1);
            this._pnLanguage.Dock = System.Windows.Forms.DockStyle.Fill;
            this._pnLanguage.Location = new System.Drawing.Point(10, 0);
            this._pnLanguage.Name = "_pnLanguage";
            this._pnLanguage.Size = new System.Drawing.Size(519, 473);
            this._pnLanguage.TabIndex = 4;
            // 
            // _xpRadioButton
            // 
            this._xpRadioButton.Location = new System.Drawing.Point(8, 120);
            this._xpRadioButton.Name = "_xpRadioButton";
            this._xpRadioButton.Size = new System.Drawing.Size(184, 21);
            this._xpRadioButton.TabIndex = 3;
            this._xpRadioButton.Text = "Windows XP";
            // 
            // _traditioanlRadioButton
            // 
            this._traditioanlRadioButton.Location = new System.Drawing.Point(8, 96);
            this._traditioanlRadioButton.Name = "_traditioanlRadioButton";
            this._traditioanlRadioButton.Size = new System.Drawing.Size(224, 21);
            this._traditioanlRadioButton.TabIndex = 2;
            this._traditioanlRadioButton.Text = "Traditional Windows";
            // 
            // _visualStyleLabel
            // 
            this._visualStyleLabel.Location = new System.Drawing.Point(5, 80);
            this._visualStyleLabel.Name = "_visualStyleLabel";
            this._visualStyleLabel.Size = new System.Drawing.Size(187, 20);
            this._visualStyleLabel.TabIndex = 6;
            this._visualStyleLabel.Text = "Windows Visual Style";
            // 
            // label7
            // 
            this.label7.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label7.Location = new System.Drawing.Point(50, 88);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(453, 2);
            this.label7.TabIndex = 7;
            this.label7.Text = "label7";
            // 
            // _languageLabel
            // 
            this._languageLabel.Location = new System.Drawing.Point(5, 11);
            this._languageLabel.Name = "_languageLabel";
            this._languageLabel.Size = new System.Drawing.Size(99, 20);
            this._languageLabel.TabIndex = 0;
            this._languageLabel.Text = "Language";
            // 
            // _resetButton
            // 
            this._resetButton.Location = new System.Drawing.Point(393, 368);
            this._resetButton.Name = "_resetButton";
            this._resetButton.Size = new System.Drawing.Size(110, 28);
            this._resetButton.TabIndex = 4;
            this._resetButton.Text = "Reset";
            this._resetButton.Click += new System.EventHandler(this._resetButton_Click);
            // 
            // label2
            // 
            this.label2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label2.Location = new System.Drawing.Point(50, 19);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(453, 1);
            this.label2.TabIndex = 2;
            this.label2.Text = "label2";
            // 
            // _noteLabel
            // 
            this._noteLabel.Location = new System.Drawing.Point(5, 368);
            this._noteLabel.Name = "_noteLabel";
            this._noteLabel.Size = new System.Drawing.Size(379, 55);
            this._noteLabel.TabIndex = 5;
            this._noteLabel.Text = "Changes to language settings do not take effect until the environment is restarte" +
                "d.";
            // 
            // _cbbLanguage
            // 
            this._cbbLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cbbLanguage.Location = new System.Drawing.Point(5, 32);
            this._cbbLanguage.Name = "_cbbLanguage";
            this._cbbLanguage.Size = new System.Drawing.Size(500, 21);
            this._cbbLanguage.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label1.Location = new System.Drawing.Point(5, 534);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(400, 2);
            this.label1.TabIndex = 5;
            // 
            // _pnEmailSetting
            // 
            this._pnEmailSetting.Dock = System.Windows.Forms.DockStyle.Fill;
            this._pnEmailSetting.Location = new System.Drawing.Point(10, 0);
            this._pnEmailSetting.Name = "_pnEmailSetting";
            this._pnEmailSetting.Size = new System.Drawing.Size(519, 473);
            this._pnEmailSetting.TabIndex = 6;
            // 
            // _settingsPanel
            // 
            this._settingsPanel.Controls.Add(this._regexCheckerGeneralPanel);
            this._settingsPanel.Controls.Add(this._ThumbnailImageMakerGeneralPanel);
            this._settingsPanel.Controls.Add(this._pnEmailSetting);
            this._settingsPanel.Controls.Add(this._pnLanguage);
            this._settingsPanel.Controls.Add(this._resourceManagerGeneralPanel);
            this._settingsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._settingsPanel.DockPadding.Left = 10;
            this._settingsPanel.Location = new System.Drawing.Point(200, 0);
            this._settingsPanel.Name = "_settingsPanel";
            this._settingsPanel.Size = new System.Drawing.Size(529, 473);
            this._settingsPanel.TabIndex = 6;
            // 
            // _resourceManagerGeneralPanel
            // 
            this._resourceManagerGeneralPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._resourceManagerGeneralPanel.Location = new System.Drawing.Point(10, 0);
            this._resourceManagerGeneralPanel.Name = "_resourceManagerGeneralPanel";
            this._resourceManagerGeneralPanel.Size = new System.Drawing.Size(519, 473);
            this._resourceManagerGeneralPanel.TabIndex = 14;
            // 
            // _regexCheckerGeneralPanel
            // 
            this._regexCheckerGeneralPanel.Controls.Add(this._selectDefaultRegexLibButton);
            this._regexCheckerGeneralPanel.Controls.Add(this._defaultRegexLibraryTextBox);
            this._regexCheckerGeneralPanel.Controls.Add(this._defaultRegexLibLabel);
            this._regexCheckerGeneralPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._regexCheckerGeneralPanel.Location = new System.Drawing.Point(10, 0);
            this._regexCheckerGeneralPanel.Name = "_regexCheckerGeneralPanel";
            this._regexCheckerGeneralPanel.Size = new System.Drawing.Size(519, 473);
            this._regexCheckerGeneralPanel.TabIndex = 11;
            // 
            // _selectDefaultRegexLibButton
            // 
            this._selectDefaultRegexLibButton.Location = new System.Drawing.Point(466, 32);
            this._selectDefaultRegexLibButton.Name = "_selectDefaultRegexLibButton";
            this._selectDefaultRegexLibButton.Size = new System.Drawing.Size(38, 25);
            this._selectDefaultRegexLibButton.TabIndex = 2;
            this._selectDefaultRegexLibButton.Text = "...";
            this._selectDefaultRegexLibButton.Click += new System.EventHandler(this._selectDefaultRegexLibButton_Click);
            // 
            // _defaultRegexLibraryTextBox
            // 
            this._defaultRegexLibraryTextBox.Location = new System.Drawing.Point(5, 32);
            this._defaultRegexLibraryTextBox.Name = "_defaultRegexLibraryTextBox";
            this._defaultRegexLibraryTextBox.Size = new System.Drawing.Size(457, 20);
            this._defaultRegexLibraryTextBox.TabIndex = 1;
            this._defaultRegexLibraryTextBox.Text = "";
            // 
            // _defaultRegexLibLabel
            // 
            this._defaultRegexLibLabel.Location = new System.Drawing.Point(5, 11);
            this._defaultRegexLibLabel.Name = "_defaultRegexLibLabel";
            this._defaultRegexLibLabel.Size = new System.Drawing.Size(451, 20);
            this._defaultRegexLibLabel.TabIndex = 0;
            this._defaultRegexLibLabel.Text = "Default Regex Library:";
            // 
            // _ThumbnailImageMakerGeneralPanel
            // 
            this._ThumbnailImageMakerGeneralPanel.Controls.Add(this._dimensionGroupBox);
            this._ThumbnailImageMakerGeneralPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._ThumbnailImageMakerGeneralPanel.Location = new System.Drawing.Point(10, 0);
            this._ThumbnailImageMakerGeneralPanel.Name = "_ThumbnailImageMakerGeneralPanel";
            this._ThumbnailImageMakerGeneralPanel.Size = new System.Drawing.Size(519, 473);
            this._ThumbnailImageMakerGeneralPanel.TabIndex = 11;
            // 
            // _dimensionGroupBox
            // 
            this._dimensionGroupBox.Controls.Add(this._heightTextBox);
            this._dimensionGroupBox.Controls.Add(this._heightLabel);
            this._dimensionGroupBox.Controls.Add(this._widthTextBox);
            this._dimensionGroupBox.Controls.Add(this._widthLabel);
            this._dimensionGroupBox.Location = new System.Drawing.Point(5, 11);
            this._dimensionGroupBox.Name = "_dimensionGroupBox";
            this._dimensionGroupBox.Size = new System.Drawing.Size(499, 57);
            this._dimensionGroupBox.TabIndex = 0;
            this._dimensionGroupBox.TabStop = false;
            this._dimensionGroupBox.Text = "Default thumbnail image dimension";
            // 
            // _heightTextBox
            // 
            this._heightTextBox.Location = new System.Drawing.Point(104, 26);
            this._heightTextBox.Name = "_heightTextBox";
            this._heightTextBox.TabIndex = 3;
            this._heightTextBox.Text = "";
            // 
            // _heightLabel
            // 
            this._heightLabel.Location = new System.Drawing.Point(16, 28);
            this._heightLabel.Name = "_heightLabel";
            this._heightLabel.Size = new System.Drawing.Size(80, 20);
            this._heightLabel.TabIndex = 2;
            this._heightLabel.Text = "Height:";
            // 
            // _widthTextBox
            // 
            this._widthTextBox.Location = new System.Drawing.Point(352, 26);
            this._widthTextBox.Name = "_widthTextBox";
            this._widthTextBox.TabIndex = 1;
            this._widthTextBox.Text = "";
            // 
            // _widthLabel
            // 
            this._widthLabel.Location = new System.Drawing.Point(256, 28);
            this._widthLabel.Name = "_widthLabel";
            this._widthLabel.Size = new System.Drawing.Size(72, 20);
            this._widthLabel.TabIndex = 0;
            this._widthLabel.Text = "Witdth:";
            // 
            // _buttonsPanel
            // 
            this._buttonsPanel.CausesValidation = false;
            this._buttonsPanel.Controls.Add(this._okButton);
            this._buttonsPanel.Controls.Add(this._cancelButton);
            this._buttonsPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._buttonsPanel.Location = new System.Drawing.Point(0, 473);
            this._buttonsPanel.Name = "_buttonsPanel";
            this._buttonsPanel.Size = new System.Drawing.Size(729, 55);
            this._buttonsPanel.TabIndex = 7;
            // 
            // _optionsPanel
            // 
            this._optionsPanel.Controls.Add(this.label3);
            this._optionsPanel.Controls.Add(this._settingsPanel);
            this._optionsPanel.Controls.Add(this._treePanel);
            this._optionsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._optionsPanel.Location = new System.Drawing.Point(0, 0);
            this._optionsPanel.Name = "_optionsPanel";
            this._optionsPanel.Size = new System.Drawing.Size(729, 473);
            this._optionsPanel.TabIndex = 8;
            // 
            // label3
            // 
            this.label3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.label3.Location = new System.Drawing.Point(200, 471);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(529, 2);
            this.label3.TabIndex = 8;
            this.label3.Text = "label3";
            // 
            // _treePanel
            // 
            this._treePanel.Controls.Add(this._optionsTreeView);
            this._treePanel.Dock = System.Windows.Forms.DockStyle.Left;
            this._treePanel.DockPadding.Left = 8;
            this._treePanel.DockPadding.Top = 14;
            this._treePanel.Location = new System.Drawing.Point(0, 0);
            this._treePanel.Name = "_treePanel";
            this._treePanel.Size = new System.Drawing.Size(200, 473);
            this._treePanel.TabIndex = 7;
            // 
            // _defaultRegexLibRegularExpressionValidator
            // 
            this._defaultRegexLibRegularExpressionValidator.ControlToValidate = this._defaultRegexLibraryTextBox;
            this._defaultRegexLibRegularExpressionValidator.ErrorMessage = "The default regex library path is invalid.";
            this._defaultRegexLibRegularExpressionValidator.Icon = ((System.Drawing.Icon)(resources.GetObject("_defaultRegexLibRegularExpressionValidator.Icon")));
            // 
            // _widthRequiredFieldValidator
            // 
            this._widthRequiredFieldValidator.ControlToValidate = this._widthTextBox;
            this._widthRequiredFieldValidator.ErrorMessage = "The default thumbnial image width is required.";
            this._widthRequiredFieldValidator.Icon = ((System.Drawing.Icon)(resources.GetObject("_widthRequiredFieldValidator.Icon")));
            this._widthRequiredFieldValidator.IconAlignment = System.Windows.Forms.ErrorIconAlignment.MiddleLeft;
            // 
            // _heightRequiredFieldValidator
            // 
            this._heightRequiredFieldValidator.ControlToValidate = this._heightTextBox;
            this._heightRequiredFieldValidator.ErrorMessage = "The default thumbnial image height is required.";
            this._heightRequiredFieldValidator.Icon = ((System.Drawing.Icon)(resources.GetObject("_heightRequiredFieldValidator.Icon")));
            this._heightRequiredFieldValidator.IconAlignment = System.Windows.Forms.ErrorIconAlignment.MiddleLeft;
            // 
            // _widthRegularExpressionValidator
            // 
            this._widthRegularExpressionValidator.ControlToValidate = this._widthTextBox;
            this._widthRegularExpressionValidator.ErrorMessage = "The default thumbnial image width is invalid.";
            this._widthRegularExpressionValidator.Icon = ((System.Drawing.Icon)(resources.GetObject("_widthRegularExpressionValidator.Icon")));
            this._widthRegularExpressionValidator.IconAlignment = System.Windows.Forms.ErrorIconAlignment.MiddleLeft;
            this._widthRegularExpressionValidator.ValidationExpression = "^[1-9][0-9]*$";
            // 
            // _heightRegularExpressionValidator
            // 
            this._heightRegularExpressionValidator.ControlToValidate = this._heightTextBox;
            this._heightRegularExpressionValidator.ErrorMessage = "The default thumbnial image height is invalid.";
            this._heightRegularExpressionValidator.Icon = ((System.Drawing.Icon)(resources.GetObject("_heightRegularExpressionValidator.Icon")));
            this._heightRegularExpressionValidator.IconAlignment = System.Windows.Forms.ErrorIconAlignment.MiddleLeft;
            this._heightRegularExpressionValidator.ValidationExpression = "^[1-9][0-9]*$";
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
            this._pnLanguage.ResumeLayout(false);
            this._settingsPanel.ResumeLayout(false);
            this._regexCheckerGeneralPanel.ResumeLayout(false);
            this._ThumbnailImageMakerGeneralPanel.ResumeLayout(false);
            this._dimensionGroupBox.ResumeLayout(false);
            this._buttonsPanel.ResumeLayout(false);
            this._optionsPanel.ResumeLayout(false);
            this._treePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._defaultRegexLibRegularExpressionValidator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._widthRequiredFieldValidator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._heightRequiredFieldValidator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._widthRegularExpressionValidator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._heightRegularExpressionValidator)).EndInit();
            this.ResumeLayout(false);

        }

        #region Navigator

        /// <summary>
        /// Creates the option navigator.
        /// </summary>
        private void CreateOptionNavigator()
        {
            // The images must be in the list before the nodes refer to them by index. Parent nodes
            // use the folder images 0 and 1, and leaves use the arrow, index 2, when selected.
            this.CreateImageList();

            this._languageNode = new TreeNode(
                DevAssistantConfigurationSettings.ResourceManager.GetString("Label.OptionLanguge"),
                3,
                2);
            // This Tag must match a case label in ShowPanel and in the constructor exactly, or
            // selecting the node shows nothing.
            this._languageNode.Tag = "Language";

            this._environmentNode = new TreeNode(
                DevAssistantConfigurationSettings.ResourceManager.GetString("Label.OptionEnvironment"),
                0,
                1,
                new TreeNode[] {this._languageNode});
            this._environmentNode.Tag = "Environment";

            this._resourceManagerGeneralNode = new TreeNode(
                DevAssistantConfigurationSettings.ResourceManager.GetString("Label.OptonGeneral"),
                3,
                2);
            this._resourceManagerGeneralNode.Tag = "ResourceManagerGeneral";

            this._resourceManagerNode = new TreeNode(
                DevAssistantConfigurationSettings.ResourceManager.GetString(
                    "Label.OptionResourceManager"),
                0,
                1,
                new TreeNode[] { this._resourceManagerGeneralNode });
            this._resourceManagerNode.Tag = "ResourceManager";

            // Each category reuses the same localized "General" caption, so only the Tag tells
            // these leaves apart.
            this._regexCheckerGeneralNode = new TreeNode(
                DevAssistantConfigurationSettings.ResourceManager.GetString(
                    "Label.OptonGeneral"),
                3,
                2);
            this._regexCheckerGeneralNode.Tag = "RegexCheckerGeneral";

            this._regexCheckerNode = new TreeNode(
                DevAssistantConfigurationSettings.ResourceManager.GetString(
                    "Label.OptionRegexChecker"),
                0,
                1,
                new TreeNode[] {this._regexCheckerGeneralNode});
            this._regexCheckerNode.Tag = "RegexChecker";

            this._thumbnailImageMakerGeneralNode = new TreeNode(
                DevAssistantConfigurationSettings.ResourceManager.GetString(
                    "Label.OptonGeneral"),
                3,
                2);
            this._thumbnailImageMakerGeneralNode.Tag = "ThumbnailImageMakerGeneral";

            this._thumbnailImageMakerNode = new TreeNode(
                DevAssistantConfigurationSettings.ResourceManager.GetString(
                    "Label.OptionThumbnailImageMaker"),
                0,
                1,
                new TreeNode[] { this._thumbnailImageMakerGeneralNode });
            this._thumbnailImageMakerNode.Tag = "ThumbnailImageMaker";

            // Root order here is the order shown in the tree: environment, regex checker, then
            // thumbnail image maker.
            this._optionsTreeView.Nodes.AddRange(new TreeNode[]
                {
                    this._environmentNode,
                    this._regexCheckerNode,
                    this._thumbnailImageMakerNode,
                    });
        }

        /// <summary>
        /// Creates the image list.
        /// </summary>
        private void CreateImageList()
        {
            // Images are added in a fixed order, because their positions (0, 1, 2) are the indices
            // that the node constructors use.
            this._ilOptionIcons.Images.Add(
                DevAssistantConfigurationSettings.ResourceManager.GetObject(
                    "Image.FolderUnselected") as Image);
            this._ilOptionIcons.Images.Add(
                DevAssistantConfigurationSettings.ResourceManager.GetObject(
                    "Image.FolderSelected") as Image);
            this._ilOptionIcons.Images.Add(
                DevAssistantConfigurationSettings.ResourceManager.GetObject(
                    "Image.ArrowToRight") as Image);
        }

        #endregion

        #region Settings Panel

        /// <summary>
        /// Hides all panels.
        /// </summary>
        private void HideAllPanels()
        {
            // Every panel is docked to fill the same settings area and they overlap, so visibility
            // alone decides which one the user sees.
            this._pnLanguage.Visible = false;
            this._pnEmailSetting.Visible = false;
            this._ThumbnailImageMakerGeneralPanel.Visible = false;
            this._resourceManagerGeneralPanel.Visible = false;
            this._regexCheckerGeneralPanel.Visible = false;
        }

        /// <summary>
        /// Shows the panel.
        /// </summary>
        /// <param name="panelName">Name of the panel.</param>
        private void ShowPanel(string panelName)
        {
            // Hides everything first, so switching nodes never leaves two panels visible. Tags
            // with no case, such as the category folders, leave the area blank.
            this.HideAllPanels();
            switch (panelName)
            {
                case "Language":
                    this._pnLanguage.Visible = true;
                    this.PopulateLanguagePanel();
                    break;
                case "ResourceManagerGeneral":
                    this._resourceManagerGeneralPanel.Visible = true;
                    this.PopulateResourceManagerGeneralPanel();
                    break;
                case "RegexCheckerGeneral":
                    this._regexCheckerGeneralPanel.Visible = true;
                    this.PopulateRegexCheckerGeneralPanel();
                    break;
                case "ThumbnailImageMakerGeneral":
                    this._ThumbnailImageMakerGeneralPanel.Visible = true;
                    this.PopulateThumbnailImageMakerGeneralPanel();
                    break;
            }
        }

        /// <summary>
        /// Populates the language panel.
        /// </summary>
        private void PopulateLanguagePanel()
        {
            // Fills the panel only once, so returning to it keeps what the user has changed but
            // not yet saved.
            if (!this._isLanguagePanelLoaded)
            {
                // The stored language must be a key built by PopulateLanguageComboBox. Otherwise
                // the SortedList indexer returns null and ToString throws. On a DropDownList combo
                // box, setting Text selects the matching item.
                this._cbbLanguage.Text = this._supportedLanguages[DevAssistantOptionSettings.Language].ToString();
                int visualStyle = DevAssistantOptionSettings.WindowsVisualStyle;
                // Any stored style other than WindowsXP checks the traditional option, so exactly
                // one radio button is set.
                this._traditioanlRadioButton.Checked = (visualStyle != WindowsVisualStyle.WindowsXP);
                this._xpRadioButton.Checked = (visualStyle == WindowsVisualStyle.WindowsXP);
                this._isLanguagePanelLoaded = true;
            }
        }

        /// <summary>
        /// Populates the resource manager general panel.
        /// </summary>
        private void PopulateResourceManagerGeneralPanel()
        {
            if (!this._isResourceManagerGeneralPanelLoaded)
            {
                // This panel has no controls to fill, so loading only sets the flag that
                // SaveSettings checks.
                this._isResourceManagerGeneralPanelLoaded = true;
            }
        }

        /// <summary>
        /// Populates the regexLib tool panel.
        /// </summary>
        private void PopulateRegexCheckerGeneralPanel()
        {
            if (!this._isRegexCheckerGeneralPanelLoaded)
            {
                // Shows the stored path as-is. The path validator runs only when the user tries to
                // leave this panel.
                this._defaultRegexLibraryTextBox.Text = DevAssistantOptionSettings.DefaultRegexLibrary;
                this._isRegexCheckerGeneralPanelLoaded = true;
            }
        }

        /// <summary>
        /// Populates the thumbnail image maker general panel.
        /// </summary>
        private void PopulateThumbnailImageMakerGeneralPanel()
        {
            if (!this._is_thumbnailImageMakerGeneralPanelLoaded)
            {
                // The stored integers are shown as text here and are parsed back with
                // Convert.ToInt32 in SaveThumbnailImageMakerGeneral.
                this._widthTextBox.Text = DevAssistantOptionSettings.DefaultThumbnailImageWidth.ToString();
                this._heightTextBox.Text = DevAssistantOptionSettings.DefaultThumbnailImageHeight.ToString();
                this._is_thumbnailImageMakerGeneralPanelLoaded = true;
            }
        }

        #endregion

        #region UI Event

        /// <summary>
        /// Handles the Click event of the _cancelButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void _cancelButton_Click(object sender, EventArgs e)
        {
            // Closes without saving, so edits in every panel are discarded.
            this.Close();
        }

        /// <summary>
        /// Handles the Click event of the _okButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void _okButton_Click(object sender, EventArgs e)
        {
            // A wait cursor is shown while settings are written, and the default cursor is
            // restored before closing.
            Cursor.Current = Cursors.WaitCursor;
            this.SaveSettings();
            Cursor.Current = Cursors.Default;
            this.Close();
        }

        /// <summary>
        /// Saves the settings.
        /// </summary>
        private void SaveSettings()
        {
            //save settings
            if (this._isLanguagePanelLoaded)
            {
                // Only panels the user opened are saved. Panels never shown keep their stored
                // values, because their controls were never filled.
                this.SaveLanguageSetting();
            }
            if (this._isResourceManagerGeneralPanelLoaded)
            {
                this.SaveResourceManagerGeneral();
            }
            if (this._isRegexCheckerGeneralPanelLoaded)
            {
                this.SaveRegexCheckerGeneral();
            }
            if (this._is_thumbnailImageMakerGeneralPanelLoaded)
            {
                this.SaveThumbnailImageMakerGeneral();
            }
        }

        /// <summary>
        /// Saves the language setting.
        /// </summary>
        private void SaveLanguageSetting()
        {
            // Does a reverse lookup: IndexOfValue finds the selected display name and GetKey
            // returns its culture value. If the trimmed text is not among the values, IndexOfValue
            // gives -1 and GetKey throws.
            string lang =
                this._supportedLanguages.GetKey(this._supportedLanguages.IndexOfValue(this._cbbLanguage.Text.Trim()))
                .ToString();
            // Writes the language only when it differs from the stored one.
            if (DevAssistantOptionSettings.Language != lang)
            {
                DevAssistantOptionSettings.Language = lang;
            }

            // Maps the radio buttons to a stored number: 0 when the traditional style is chosen,
            // and the WindowsXP constant otherwise.
            int visualStyle = 0;
            if (this._traditioanlRadioButton.Checked)
            {
                visualStyle = 0;
            }
            else
            {
                visualStyle = WindowsVisualStyle.WindowsXP;
            }
            if (DevAssistantOptionSettings.WindowsVisualStyle != visualStyle)
            {
                DevAssistantOptionSettings.WindowsVisualStyle = visualStyle;
            }
        }

        /// <summary>
        /// Saves the ResourceManager general settings.
        /// </summary>
        private void SaveResourceManagerGeneral()
        {
            
        }

        /// <summary>
        /// Saves the RegexChecker general settings.
        /// </summary>
        private void SaveRegexCheckerGeneral()
        {
            // The comparison ignores case, so a path that differs only in letter case, such as
            // "C:\Lib\a.regexlib" against "c:\lib\a.regexlib", is not written.
            if (String.Compare(DevAssistantOptionSettings.DefaultRegexLibrary, this._defaultRegexLibraryTextBox.Text, true) != 0)
            {
                DevAssistantOptionSettings.DefaultRegexLibrary = this._defaultRegexLibraryTextBox.Text;
            }
        }

        /// <summary>
        /// Saves the thumbnail image maker general settings.
        /// </summary>
        private void SaveThumbnailImageMakerGeneral()
        {
            // Convert.ToInt32 throws for text that is not a whole number or that exceeds
            // Int32.MaxValue (2147483647). A stored value is replaced only when the parsed number
            // differs.
            int width = Convert.ToInt32(this._widthTextBox.Text);
            if (width != DevAssistantOptionSettings.DefaultThumbnailImageWidth)
            {
                DevAssistantOptionSettings.DefaultThumbnailImageWidth = width;
            }
            int height = Convert.ToInt32(this._heightTextBox.Text);
            if (height != DevAssistantOptionSettings.DefaultThumbnailImageHeight)
            {
                DevAssistantOptionSettings.DefaultThumbnailImageHeight = height;
            }
        }

        /// <summary>
        /// Handles the Click event of the _resetButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void _resetButton_Click(object sender, EventArgs e)
        {
            // PerformClick runs the OK handler, which saves and closes this dialog. The owner form
            // is then closed, so the dialog must have an Owner. Starting the executable again lets
            // the restart-only language and style changes take effect.
            this._okButton.PerformClick();
            this.Close();
            this.Owner.Close();
            System.Diagnostics.Process.Start(Application.ExecutablePath);
        }

        /// <summary>
        /// Handles the BeforeSelect event of the _optionsTreeView control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.TreeViewCancelEventArgs"/> instance containing the event data.</param>
        private void _optionsTreeView_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            // Validates the node being left, which is the current SelectedNode, not the target
            // e.Node. On the first selection there is no current node, so nothing is checked.
            if (this._optionsTreeView.SelectedNode != null && this._optionsTreeView.SelectedNode.Tag != null)
            {
                string selectedControlID = this._optionsTreeView.SelectedNode.Tag.ToString();
                switch (selectedControlID)
                {
                    case "Language":
                    // These panels have no validators, so leaving them is always allowed.
                    case "ResourceManagerGeneral":
                        break;
                    case "RegexCheckerGeneral":
                        // Setting Cancel keeps the selection on the invalid panel until its input
                        // passes.
                        e.Cancel = !this.CheckRegexCheckerGeneralValidator();
                        break;
                    case "ThumbnailImageMakerGeneral":
                        e.Cancel = !this.CheckThumbnailImageMakerGeneralValidator();
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Runs the single path validator and returns its IsValid result.
        /// </summary>
        private bool CheckRegexCheckerGeneralValidator()
        {
            bool isValid = true;
            if (isValid)
            {
                this._defaultRegexLibRegularExpressionValidator.Validate();
                isValid = this._defaultRegexLibRegularExpressionValidator.IsValid;
            }
            return isValid;
        }

        /// <summary>
        /// Validators run in the order width required, width format, height required, height
        /// format, and each runs only if every earlier one passed. For example, an empty width
        /// together with the height "abc" reports only the missing width.
        /// </summary>
        private bool CheckThumbnailImageMakerGeneralValidator()
        {
            bool isValid = true;
            if (isValid)
            {
                this._widthRequiredFieldValidator.Validate();
                isValid = this._widthRequiredFieldValidator.IsValid;
            }
            if (isValid)
            {
                this._widthRegularExpressionValidator.Validate();
                isValid = this._widthRegularExpressionValidator.IsValid;
            }
            if (isValid)
            {
                this._heightRequiredFieldValidator.Validate();
                isValid = this._heightRequiredFieldValidator.IsValid;
            }
            if (isValid)
            {
                this._heightRegularExpressionValidator.Validate();
                isValid = this._heightRegularExpressionValidator.IsValid;
            }
            return isValid;
        }

        /// <summary>
        /// Handles the AfterSelect event of the _optionsTreeView control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.TreeViewEventArgs"/> instance containing the event data.</param>
        private void _optionsTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Casts the node Tag to a string and passes it to ShowPanel. Category folders such as
            // "Environment" match no case, so selecting them hides every panel.
            this.ShowPanel((string)e.Node.Tag);
        }

        /// <summary>
        /// Handles the Click event of the _selectDefaultRegexLibButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void _selectDefaultRegexLibButton_Click(object sender, EventArgs e)
        {
            // Limits the picker to single ".regexlib" files. If the dialog is cancelled, the text
            // box keeps its previous path.
            this._selectFileDialog.Filter = "regular expression library (*.regexlib)|*.regexlib";
            this._selectFileDialog.Multiselect = false;
            if (this._selectFileDialog.ShowDialog() == DialogResult.OK)
            {
                this._defaultRegexLibraryTextBox.Text = this._selectFileDialog.FileName;
            }
        }
        #endregion
    }
}
