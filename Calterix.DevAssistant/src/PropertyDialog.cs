/*
 * Shows and edits the properties of a resource tree node in a tabbed dialog. The constructor
 * records the node's name as a baseline and builds the controls, then sets the name pattern, the
 * localized texts and the button sizes. OnLoad styles the buttons, loads the size unit labels and
 * fills the fields from the node and from the file whose path is in the node's Tag. Three
 * validators guard the name box: one requires a value, one checks a pattern, and one checks
 * case-insensitively for a duplicate among sibling nodes. OK writes the comments back and asks the
 * owning MainForm to rename the node or save history, and closing the form also clicks Cancel.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Security.Permissions;
using Calterix.Framework.IO;
using Calterix.Framework.WinForms;
using Calterix.DevAssistant.Components;
using Calterix.DevAssistant.Configuration;

namespace Calterix.DevAssistant
{
	/// <summary>
	/// Dialog showing the properties of a resource node.
	/// </summary>
	public class PropertyDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.PictureBox _ptbIcon;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// The node being shown; the OK handler writes its Comments, and the duplicate check reads
		/// its Parent and TreeView.
		/// </summary>
		private TreeNode			_node = null;

		private Framework.WinForms.RequiredFieldValidator _nameRequiredFieldValidator;
		private Framework.WinForms.RegularExpressionValidator _nameRegularExpressionValidator;
		private string				_oldName = "";
		private string				_oldKeywords = "";
		/// <summary>
		/// Set while the fields are filled; OK compares it with the edited comments to decide
		/// whether to ask the owner to save history.
		/// </summary>
		private string				_oldComments = "";
		private string				_oldUrl = "";
		private string				_oldRatingInStrng = "";
		private int					_oldRating = 0;
		private int					_pageCount = 0;
		private int					_FolderCount = -1;
		/// <summary>
		/// Byte length of the file at the node's Tag path, from which the displayed KB or MB value
		/// is derived.
		/// </summary>
		private long				_sizeInByte = 0;
		private System.Windows.Forms.TextBox _containTextBox;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage _generalTabPage;
		private System.Windows.Forms.TabPage _summaryTabPage;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel _commentPanel;
		private System.Windows.Forms.Button _cancelButton;
		private System.Windows.Forms.TextBox _commentsTextBox;
		private System.Windows.Forms.Label _typeLabel;
		private System.Windows.Forms.Label _locationLabel;
		private System.Windows.Forms.Label _sizeLabel;
		private System.Windows.Forms.Label _containsLabel;
		private System.Windows.Forms.Button _okButton;
		private System.Windows.Forms.Label _commentsLabel;
		private System.Windows.Forms.Label _modifiedTimeLabel;
		private System.Windows.Forms.TextBox _nameTextBox;
		private System.Windows.Forms.Label _createdTimeValueLabel;
		private System.Windows.Forms.Label _modifiedTimeValueLabel;
		private System.Windows.Forms.Label _sizeValueLabel;
		private System.Windows.Forms.TextBox _locationTextBox;
		private System.Windows.Forms.Label _createdTimeLabel;
		private System.Windows.Forms.Label _typeValueLabel;
		private Calterix.Framework.WinForms.CustomValidator _nameCustomValidator;
		/// <summary>
		/// Unit suffixes appended to the size text, loaded in OnLoad.
		/// </summary>
		private string				_kbLabel = string.Empty;
		private string				_mbLabel = string.Empty;

		/// <summary>
		/// Read only by the cancel handler, which aborts it when _inProgress is true.
		/// </summary>
		private System.Threading.Thread		_countThread = null;
		private bool				_inProgress = false;
		private bool				_isNotArticle = false;
		private string				_foldSummary = string.Empty;
		private System.Windows.Forms.Timer	_timer = new System.Windows.Forms.Timer();
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="node"> Node </param>
		public PropertyDialog(TreeNode node)
		{
			// node must not be null, because the next statement reads its Text.
			_node = node as TreeNode;
			// The name at open time is the baseline for both the rename decision and the duplicate
			// check.
			_oldName = _node.Text;
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Must follow InitializeComponent, which creates the validators and controls that
			// these calls configure; before it they are null.
			PopulateRegularExpression();
			// Replaces the designer's fixed texts and validator messages with localized ones.
			ApplyCulture();
			// Replaces the designer's 110 by 28 button size with sizes taken from configuration.
			ChangeSize();
		}

		private void PopulateRegularExpression()
		{
			// A name may not contain \ / : * ? " | < >, and may not start or end with a dot or a
			// space. A single character is allowed if it is neither. For example, "a.b" and "my
			// file" pass, while ".a", "a." and " a" fail.
			_nameRegularExpressionValidator.ValidationExpression = "^[^\\\\/:\\*\\?\\u0022\\|<>\\. ](([^\\\\/:\\*\\?\\u0022\\|<>\\. ])|([^\\\\/:\\*\\?\\u0022\\|<>]*[^\\\\/:\\*\\?\\u0022\\|<>\\. ]))?$";
		}

		/// <summary>
		/// Both buttons get the same height and the same width, so they stay matched whatever the
		/// configured values are.
		/// </summary>
		private void ChangeSize()
		{
			this._okButton.Height = DevAssistantConfigurationSettings.ButtonHeight;
			this._cancelButton.Height = DevAssistantConfigurationSettings.ButtonHeight;

			this._okButton.Width = DevAssistantConfigurationSettings.ButtonWidth1;
			this._cancelButton.Width = DevAssistantConfigurationSettings.ButtonWidth1;
		}

		private void ApplyCulture()
		{
			this.Text = DevAssistantConfigurationSettings.ResourceManager.GetString("FormTitle.PropertyDialog");

			this._typeLabel.Text = DevAssistantConfigurationSettings.ResourceManager.GetString("Label.NodeType");
			this._locationLabel.Text = DevAssistantConfigurationSettings.ResourceManager.GetString("Label.LocationColon");
			this._sizeLabel.Text = DevAssistantConfigurationSettings.ResourceManager.GetString("Label.Size");
			this._createdTimeLabel.Text = DevAssistantConfigurationSettings.ResourceManager.GetString("Label.Created");
			this._modifiedTimeLabel.Text = DevAssistantConfigurationSettings.ResourceManager.GetString("Label.Modified");
			this._commentsLabel.Text = DevAssistantConfigurationSettings.ResourceManager.GetString("Label.Comments");
			
			this._generalTabPage.Text = DevAssistantConfigurationSettings.ResourceManager.GetString("TabName.General");
			this._summaryTabPage.Text = DevAssistantConfigurationSettings.ResourceManager.GetString("TabName.Summary");
			
			this._okButton.Text = DevAssistantConfigurationSettings.ResourceManager.GetString("Button.OK");
			this._cancelButton.Text = DevAssistantConfigurationSettings.ResourceManager.GetString("Button.Cancel");

			this._nameRequiredFieldValidator.ErrorMessage = DevAssistantConfigurationSettings.ResourceManager.GetString("Message.NameRequired");
			// The NameInvalid text fills {0} and line breaks fill {1} to {3} of the
			// InvalidContentName format.
			this._nameRegularExpressionValidator.ErrorMessage = string.Format(DevAssistantConfigurationSettings.ResourceManager.GetString("Message.InvalidContentName"), DevAssistantConfigurationSettings.ResourceManager.GetString("Message.NameInvalid"), "\n", "\n", "\n");
			// The duplicate-name message shown when _nameCustomValidator_Validating sets Valid to
			// false.
			this._nameCustomValidator.ErrorMessage = DevAssistantConfigurationSettings.ResourceManager.GetString("Message.DuplicatedName");
		}

		protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
		{
			// Every close goes through the cancel handler, so a running count thread is aborted.
			_cancelButton.PerformClick();
		}

		private void ChangeToXPStyleForButtonBase()
		{
			// Only versions with major above 4 and minor above 0 qualify. For example, 5.1 passes,
			// while 5.0 and 6.0 do not.
			if ((System.Environment.OSVersion.Version.Major > 4) && (System.Environment.OSVersion.Version.Minor > 0))
			{
				// Requires the XP style option and a manifest file next to the executable.
				if (DevAssistantOptionSettings.WindowsVisualStyle ==  WindowsVisualStyle.WindowsXP && FileManager.Exists(Application.ExecutablePath + ".manifest"))
				{
					// Top-level buttons are styled in this loop, and each control is then passed
					// down so that its children are styled too.
					for (int i = 0; i < this.Controls.Count; i = i + 1)
					{
						if (this.Controls[i] is ButtonBase)
						{
							(this.Controls[i] as ButtonBase).FlatStyle = FlatStyle.System;
						}
						// Buttons nested in panels and tab pages are reached only through this
						// recursion.
						RecursivelyFormatForWinXP(this.Controls[i]);
					}
				}
			}
		}

		/// <summary>
		/// Walks the tree depth-first: each child that is a ButtonBase gets the system flat style,
		/// and then that child's own children are visited, so buttons at any depth are reached.
		/// </summary>
		private void RecursivelyFormatForWinXP(Control control)
		{
			for (int i = 0; i < control.Controls.Count; i = i + 1)
			{
				if(control.Controls[i] is ButtonBase)
				{
					(control.Controls[i] as ButtonBase).FlatStyle = FlatStyle.System;
				}
				if (control.Controls.Count > 0)
				{
					RecursivelyFormatForWinXP(control.Controls[i]);
				}
			}
		}

		/// <summary>
		/// OnLoad
		/// </summary>
		/// <param name="e"></param>
		protected override void OnLoad(System.EventArgs e)
		{
			// The base call comes first, so Load handlers run before the fields are filled.
			base.OnLoad (e);
			// Change to XP Style
			ChangeToXPStyleForButtonBase();

			// Change metric
			label1.Height = 2;
			// Keeps the Fixed3D labels as thin separator lines.
			label6.Height = 2;

			// Get label strings
			_kbLabel = DevAssistantConfigurationSettings.ResourceManager.GetString("Label.KB");
			// These must be loaded before PopulateProperty, which uses them for the size text.
			_mbLabel = DevAssistantConfigurationSettings.ResourceManager.GetString("Label.MB");

			// Populate the property dialog
			this.PopulateProperty(_node);
			// Initial focus goes to Cancel rather than the name box.
			_cancelButton.Select();
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The container is disposed only on an explicit dispose; the base call runs in both
			// cases.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PropertyDialog));
			this._ptbIcon = new System.Windows.Forms.PictureBox();
			this._nameTextBox = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this._typeLabel = new System.Windows.Forms.Label();
			this._locationLabel = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this._createdTimeValueLabel = new System.Windows.Forms.Label();
			this._modifiedTimeLabel = new System.Windows.Forms.Label();
			this._modifiedTimeValueLabel = new System.Windows.Forms.Label();
			this._sizeLabel = new System.Windows.Forms.Label();
			this._sizeValueLabel = new System.Windows.Forms.Label();
			this._containsLabel = new System.Windows.Forms.Label();
			this._okButton = new System.Windows.Forms.Button();
			this._locationTextBox = new System.Windows.Forms.TextBox();
			this._cancelButton = new System.Windows.Forms.Button();
			this._nameRequiredFieldValidator = new Calterix.Framework.WinForms.RequiredFieldValidator();
			this._nameRegularExpressionValidator = new Calterix.Framework.WinForms.RegularExpressionValidator();
			this._containTextBox = new System.Windows.Forms.TextBox();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this._generalTabPage = new System.Windows.Forms.TabPage();
			this._createdTimeLabel = new System.Windows.Forms.Label();
			this._typeValueLabel = new System.Windows.Forms.Label();
			this._summaryTabPage = new System.Windows.Forms.TabPage();
			this._commentPanel = new System.Windows.Forms.Panel();
			this._commentsLabel = new System.Windows.Forms.Label();
			this._commentsTextBox = new System.Windows.Forms.TextBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.panel2 = new System.Windows.Forms.Panel();
			this._nameCustomValidator = new Calterix.Framework.WinForms.CustomValidator();
			((System.ComponentModel.ISupportInitialize)(this._nameRequiredFieldValidator)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._nameRegularExpressionValidator)).BeginInit();
			this.tabControl1.SuspendLayout();
			this._generalTabPage.SuspendLayout();
			this._summaryTabPage.SuspendLayout();
			this._commentPanel.SuspendLayout();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._nameCustomValidator)).BeginInit();
			this.SuspendLayout();
			// 
			// _ptbIcon
			// 
			this._ptbIcon.Location = new System.Drawing.Point(16, 17);
			this._ptbIcon.Name = "_ptbIcon";
			this._ptbIcon.Size = new System.Drawing.Size(24, 25);
			this._ptbIcon.TabIndex = 0;
			this._ptbIcon.TabStop = false;
			// 
			// _nameTextBox
			// 
			this._nameTextBox.Location = new System.Drawing.Point(56, 16);
			this._nameTextBox.Name = "_nameTextBox";
			this._nameTextBox.Size = new System.Drawing.Size(443, 20);
			this._nameTextBox.TabIndex = 1;
			this._nameTextBox.Text = "";
			// 
			// label1
			// 
			this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label1.Location = new System.Drawing.Point(5, 56);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(496, 2);
			this.label1.TabIndex = 2;
			this.label1.Text = "label1";
			// 
			// _typeLabel
			// 
			this._typeLabel.Location = new System.Drawing.Point(5, 65);
			this._typeLabel.Name = "_typeLabel";
			this._typeLabel.Size = new System.Drawing.Size(107, 22);
			this._typeLabel.TabIndex = 3;
			this._typeLabel.Text = "Type:";
			// 
			// _locationLabel
			// 
			this._locationLabel.Location = new System.Drawing.Point(5, 91);
			this._locationLabel.Name = "_locationLabel";
			this._locationLabel.Size = new System.Drawing.Size(107, 22);
			this._locationLabel.TabIndex = 5;
			this._locationLabel.Text = "Location:";
			// 
			// label6
			// 
			this.label6.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label6.Location = new System.Drawing.Point(5, 170);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(496, 2);
			this.label6.TabIndex = 7;
			this.label6.Text = "label6";
			// 
			// _createdTimeValueLabel
			// 
			this._createdTimeValueLabel.Location = new System.Drawing.Point(120, 184);
			this._createdTimeValueLabel.Name = "_createdTimeValueLabel";
			this._createdTimeValueLabel.Size = new System.Drawing.Size(376, 22);
			this._createdTimeValueLabel.TabIndex = 9;
			// 
			// _modifiedTimeLabel
			// 
			this._modifiedTimeLabel.Location = new System.Drawing.Point(5, 209);
			this._modifiedTimeLabel.Name = "_modifiedTimeLabel";
			this._modifiedTimeLabel.Size = new System.Drawing.Size(107, 21);
			this._modifiedTimeLabel.TabIndex = 10;
			this._modifiedTimeLabel.Text = "Modified:";
			// 
			// _modifiedTimeValueLabel
			// 
			this._modifiedTimeValueLabel.Location = new System.Drawing.Point(120, 209);
			this._modifiedTimeValueLabel.Name = "_modifiedTimeValueLabel";
			this._modifiedTimeValueLabel.Size = new System.Drawing.Size(376, 21);
			this._modifiedTimeValueLabel.TabIndex = 11;
			// 
			// _sizeLabel
			// 
			this._sizeLabel.Location = new System.Drawing.Point(5, 115);
			this._sizeLabel.Name = "_sizeLabel";
			this._sizeLabel.Size = new System.Drawing.Size(107, 20);
			this._sizeLabel.TabIndex = 12;
			this._sizeLabel.Text = "Size:";
			// 
			// _sizeValueLabel
			// 
			this._sizeValueLabel.Location = new System.Drawing.Point(120, 114);
			this._sizeValueLabel.Name = "_sizeValueLabel";
			this._sizeValueLabel.Size = new System.Drawing.Size(376, 20);
			this._sizeValueLabel.TabIndex = 13;
			// 
			// _containsLabel
			// 
			this._containsLabel.Location = new System.Drawing.Point(5, 139);
			this._containsLabel.Name = "_containsLabel";
			this._containsLabel.Size = new System.Drawing.Size(107, 21);
			this._containsLabel.TabIndex = 14;
			this._containsLabel.Text = "Contains:";
			// 
			// _okButton
			// 
			this._okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this._okButton.Location = new System.Drawing.Point(302, 11);
			this._okButton.Name = "_okButton";
			this._okButton.Size = new System.Drawing.Size(110, 28);
			this._okButton.TabIndex = 16;
			this._okButton.Text = "OK";
			this._okButton.Click += new System.EventHandler(this._btnOK_Click);
			// 
			// _locationTextBox
			// 
			this._locationTextBox.BackColor = System.Drawing.SystemColors.Control;
			this._locationTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this._locationTextBox.Location = new System.Drawing.Point(120, 91);
			this._locationTextBox.Name = "_locationTextBox";
			this._locationTextBox.Size = new System.Drawing.Size(376, 13);
			this._locationTextBox.TabIndex = 17;
			this._locationTextBox.TabStop = false;
			this._locationTextBox.Text = "";
			// 
			// _cancelButton
			// 
			this._cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this._cancelButton.CausesValidation = false;
			this._cancelButton.Location = new System.Drawing.Point(421, 11);
			this._cancelButton.Name = "_cancelButton";
			this._cancelButton.Size = new System.Drawing.Size(110, 28);
			this._cancelButton.TabIndex = 18;
			this._cancelButton.Text = "Cancel";
			this._cancelButton.Click += new System.EventHandler(this._cancelButton_Click);
			// 
			// _nameRequiredFieldValidator
			// 
			this._nameRequiredFieldValidator.ControlToValidate = this._nameTextBox;
			this._nameRequiredFieldValidator.ErrorMessage = "The name is required.";
			this._nameRequiredFieldValidator.Icon = ((System.Drawing.Icon)(resources.GetObject("_nameRequiredFieldValidator.Icon")));
			this._nameRequiredFieldValidator.IconAlignment = System.Windows.Forms.ErrorIconAlignment.MiddleLeft;
			// 
			// _nameRegularExpressionValidator
			// 
			this._nameRegularExpressionValidator.ControlToValidate = this._nameTextBox;
			this._nameRegularExpressionValidator.ErrorMessage = "The name is invalid.";
			this._nameRegularExpressionValidator.Icon = ((System.Drawing.Icon)(resources.GetObject("_nameRegularExpressionValidator.Icon")));
			this._nameRegularExpressionValidator.IconAlignment = System.Windows.Forms.ErrorIconAlignment.MiddleLeft;
			// 
			// _containTextBox
			// 
			this._containTextBox.BackColor = System.Drawing.SystemColors.Control;
			this._containTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this._containTextBox.Location = new System.Drawing.Point(120, 139);
			this._containTextBox.Name = "_containTextBox";
			this._containTextBox.Size = new System.Drawing.Size(376, 13);
			this._containTextBox.TabIndex = 19;
			this._containTextBox.Text = "";
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this._generalTabPage);
			this.tabControl1.Controls.Add(this._summaryTabPage);
			this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl1.Location = new System.Drawing.Point(14, 9);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(518, 269);
			this.tabControl1.TabIndex = 22;
			// 
			// _generalTabPage
			// 
			this._generalTabPage.Controls.Add(this._createdTimeLabel);
			this._generalTabPage.Controls.Add(this._createdTimeValueLabel);
			this._generalTabPage.Controls.Add(this._modifiedTimeLabel);
			this._generalTabPage.Controls.Add(this.label1);
			this._generalTabPage.Controls.Add(this._ptbIcon);
			this._generalTabPage.Controls.Add(this._typeLabel);
			this._generalTabPage.Controls.Add(this._nameTextBox);
			this._generalTabPage.Controls.Add(this._modifiedTimeValueLabel);
			this._generalTabPage.Controls.Add(this._sizeValueLabel);
			this._generalTabPage.Controls.Add(this._typeValueLabel);
			this._generalTabPage.Controls.Add(this._sizeLabel);
			this._generalTabPage.Controls.Add(this._locationTextBox);
			this._generalTabPage.Controls.Add(this._locationLabel);
			this._generalTabPage.Controls.Add(this._containsLabel);
			this._generalTabPage.Controls.Add(this.label6);
			this._generalTabPage.Controls.Add(this._containTextBox);
			this._generalTabPage.Location = new System.Drawing.Point(4, 22);
			this._generalTabPage.Name = "_generalTabPage";
			this._generalTabPage.Size = new System.Drawing.Size(510, 243);
			this._generalTabPage.TabIndex = 0;
			this._generalTabPage.Text = "General";
			// 
			// _createdTimeLabel
			// 
			this._createdTimeLabel.Location = new System.Drawing.Point(5, 184);
			this._createdTimeLabel.Name = "_createdTimeLabel";
			this._createdTimeLabel.Size = new System.Drawing.Size(107, 22);
			this._createdTimeLabel.TabIndex = 8;
			this._createdTimeLabel.Text = "Created:";
			// 
			// _typeValueLabel
			// 
			this._typeValueLabel.Location = new System.Drawing.Point(120, 65);
			this._typeValueLabel.Name = "_typeValueLabel";
			this._typeValueLabel.Size = new System.Drawing.Size(376, 22);
			this._typeValueLabel.TabIndex = 4;
			// 
			// _summaryTabPage
			// 
			this._summaryTabPage.Controls.Add(this._commentPanel);
			this._summaryTabPage.Location = new System.Drawing.Point(4, 22);
			this._summaryTabPage.Name = "_summaryTabPage";
			this._summaryTabPage.Size = new System.Drawing.Size(510, 243);
			this._summaryTabPage.TabIndex = 1;
			this._summaryTabPage.Text = "Summary";
			// 
			// _commentPanel
			// 
			this._commentPanel.Controls.Add(this._commentsLabel);
			this._commentPanel.Controls.Add(this._commentsTextBox);
			this._commentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this._commentPanel.Location = new System.Drawing.Point(0, 0);
			this._commentPanel.Name = "_commentPanel";
			this._commentPanel.Size = new System.Drawing.Size(510, 243);
			this._commentPanel.TabIndex = 25;
			// 
			// _commentsLabel
			// 
			this._commentsLabel.Location = new System.Drawing.Point(5, 9);
			this._commentsLabel.Name = "_commentsLabel";
			this._commentsLabel.Size = new System.Drawing.Size(99, 23);
			this._commentsLabel.TabIndex = 23;
			this._commentsLabel.Text = "Comments:";
			// 
			// _commentsTextBox
			// 
			this._commentsTextBox.Location = new System.Drawing.Point(112, 9);
			this._commentsTextBox.Multiline = true;
			this._commentsTextBox.Name = "_commentsTextBox";
			this._commentsTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this._commentsTextBox.Size = new System.Drawing.Size(384, 117);
			this._commentsTextBox.TabIndex = 24;
			this._commentsTextBox.Text = "";
			// 
			// panel1
			// 
			this.panel1.CausesValidation = false;
			this.panel1.Controls.Add(this._cancelButton);
			this.panel1.Controls.Add(this._okButton);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.DockPadding.All = 2;
			this.panel1.Location = new System.Drawing.Point(0, 285);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(546, 53);
			this.panel1.TabIndex = 23;
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.tabControl1);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.DockPadding.Bottom = 7;
			this.panel2.DockPadding.Left = 14;
			this.panel2.DockPadding.Right = 14;
			this.panel2.DockPadding.Top = 9;
			this.panel2.Location = new System.Drawing.Point(0, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(546, 285);
			this.panel2.TabIndex = 24;
			// 
			// _nameCustomValidator
			// 
			this._nameCustomValidator.ControlToValidate = this._nameTextBox;
			this._nameCustomValidator.ErrorMessage = "The name is duplicate";
			this._nameCustomValidator.Icon = ((System.Drawing.Icon)(resources.GetObject("_nameCustomValidator.Icon")));
			this._nameCustomValidator.IconAlignment = System.Windows.Forms.ErrorIconAlignment.MiddleLeft;
			this._nameCustomValidator.Validating += new Calterix.Framework.WinForms.CustomValidator.ValidatingEventHandler(this._nameCustomValidator_Validating);
			// 
			// PropertyDialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(8, 18);
			this.ClientSize = new System.Drawing.Size(546, 338);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "PropertyDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Property";
			((System.ComponentModel.ISupportInitialize)(this._nameRequiredFieldValidator)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._nameRegularExpressionValidator)).EndInit();
			this.tabControl1.ResumeLayout(false);
			this._generalTabPage.ResumeLayout(false);
			this._summaryTabPage.ResumeLayout(false);
			this._commentPanel.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this._nameCustomValidator)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		/// <summary>
		/// Populate the dialog
		/// </summary>
		/// <param name="node">
		/// Node
		/// </param>
		private void PopulateProperty(TreeNode node)
		{
			// Only resource nodes fill the fields; any other node leaves them at their designer
			// values.
			if (_node as ResourceTreeNode != null)
			{
				// Called only after the node is known to be a ResourceTreeNode, although the
				// callee checks this again.
				this.PopulateResourceProperty();
			}
		}

		/// <summary>
		/// Populate the Resource specific properties
		/// </summary>
		private void PopulateResourceProperty()
		{
			if (_node as ResourceTreeNode != null)
			{
				ResourceTreeNode rtn = _node as ResourceTreeNode;
				// Picks the icon by node type; the "as Image" cast yields a null image when the
				// resource is not an Image.
				switch(rtn.Type)
				{
					// Other node types leave the icon empty.
					case ResourceTreeNodeType.NeutralResource:
						this._ptbIcon.Image = DevAssistantConfigurationSettings.ResourceManager.GetObject("Image.NeutralResource") as Image;
						break;
					case ResourceTreeNodeType.LanguageSpecificResource:
						this._ptbIcon.Image = DevAssistantConfigurationSettings.ResourceManager.GetObject("Image.LanguageSpecific") as Image;
						break;
				}
				this._nameTextBox.Text = rtn.Text;
				// The enum member name is shown as it is, without localization.
				this._typeValueLabel.Text = rtn.Type.ToString();
				// Tag must hold the file path. FileInfo.Length throws if that file does not exist.
				this._locationTextBox.Text = rtn.Tag.ToString();
				System.IO.FileInfo fi = new System.IO.FileInfo(rtn.Tag.ToString());
				_sizeInByte = fi.Length;
				// Get the size in K
				double inK = _sizeInByte / 1024.0;
				// Computed in both cases, but used only when the size is 1024 KB or more; for
				// example, 1048576 bytes gives inK 1024, so "1.00" MB is shown.
				double inM = _sizeInByte / (1024.0 * 1024.0);
				// Below 1024 KB the size shows in KB, otherwise in MB, with "n" giving two
				// decimals. For example, 512000 bytes shows "500.00" KB, and 2097152 bytes shows
				// "2.00" MB.
				if (inK < 1024)
				{
					_sizeValueLabel.Text = string.Format("{0} {1}", (inK).ToString("n"), _kbLabel);
				}
				else
				{
					_sizeValueLabel.Text = string.Format("{0} {1}", inM.ToString("n"), _mbLabel);
				}

				// The Contains caption is localized here rather than in ApplyCulture, so it is set
				// only for resource nodes.
				this._containsLabel.Text = DevAssistantConfigurationSettings.ResourceManager.GetString("Label.Contains");
				// Read-only, borderless and in the control colour, the text box looks like a label
				// but its text can still be selected.
				this._containTextBox.ReadOnly = true;
				this._containTextBox.BackColor = SystemColors.Control;
				this._containTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
				this._containsLabel.Visible = true;
				this._containTextBox.Visible = true;
				
				// Only counts above one use the plural message, so 0 and 1 both use
				// ResourceSummary1.
				if (rtn.ItemsCount > 1)
				{
					// The item count fills {0} of the summary format.
					this._containTextBox.Text = string.Format(DevAssistantConfigurationSettings.ResourceManager.GetString("Message.ResourceSummary2"), rtn.ItemsCount);
				}
				else
				{
					this._containTextBox.Text = string.Format(DevAssistantConfigurationSettings.ResourceManager.GetString("Message.ResourceSummary1"), rtn.ItemsCount);
				}
				
				// Both times use the default ToString of the current culture.
				this._createdTimeValueLabel.Text = fi.CreationTime.ToString();
				this._modifiedTimeValueLabel.Text = fi.LastWriteTime.ToString();
				// The chained assignment stores the comments as the baseline and shows them, so an
				// untouched dialog counts as unchanged.
				this._commentsTextBox.Text = _oldComments = rtn.Comments;
			}
		}

		/// <summary>
		/// Comments are stored on the node before either owner call. Because of the else, a rename
		/// combined with a comment change makes only the rename call. A case-only change, such as
		/// "Res" to "RES", triggers no rename.
		/// </summary>
		private void _btnOK_Click(object sender, System.EventArgs e)
		{
			(_node as ResourceTreeNode).Comments = this._commentsTextBox.Text;
			// Rename only when the name differs ignoring case, matching the duplicate check. This
			// requires the dialog's Owner to be a MainForm.
			if (string.Compare(_oldName,_nameTextBox.Text, true) != 0)
			{
				(Owner as MainForm).RenameCurrentSelectedResourceNode(this._nameTextBox.Text);
			}
			else if (_oldComments != this._commentsTextBox.Text)
			{
				(Owner as MainForm).SaveResourceHistory();
			}
			// Closing raises OnClosing, which also clicks Cancel.
			this.Close();
		}

		/// <summary>
		/// Cancel and its panel have CausesValidation off, so moving focus to Cancel from the name
		/// box does not run the name validators.
		/// </summary>
		private void _cancelButton_Click(object sender, System.EventArgs e)
		{
			// When no count is in progress, this handler only closes the form.
			if (_inProgress)
			{
				if(_countThread != null)
				{
					// Aborts only while a count is in progress and a thread exists.
					_countThread.Abort();
				}
			}
			this.Close();
		}

		private void _nameCustomValidator_Validating(object sender, Calterix.Framework.WinForms.CustomValidator.ValidationCancelEventArgs e)
		{
			try
			{
				// Valid starts true, so an unchanged name, or a node without a resource parent and
				// outside a tree, passes.
				e.Valid = true;
				// Compares ignoring case, so an unchanged name or a case-only change always
				// passes. The node itself then never matches as its own duplicate.
				if(string.Compare(_oldName, this._nameTextBox.Text, true) != 0)
				{
					// Siblings come from the parent resource node. When the parent is null or not
					// a ResourceTreeNode, the top-level nodes of the tree are checked instead.
					ResourceTreeNode trn = _node.Parent as ResourceTreeNode;
					if (trn != null)
					{
						// The foreach casts each child to ResourceTreeNode; a child of another
						// type throws, and the catch below then marks the name invalid.
						foreach(ResourceTreeNode node in trn.Nodes)
						{
							if (string.Compare(node.Text, this._nameTextBox.Text, true) == 0)
							{
								// The first case-insensitive match is enough, so the loop stops
								// there.
								e.Valid = false;
								break;
							}
						}
					}
					else if(_node.TreeView != null)
					{
						// These are the tree's top-level nodes only, used when the node has no
						// resource parent.
						foreach(ResourceTreeNode node in _node.TreeView.Nodes)
						{
							if (string.Compare(node.Text, this._nameTextBox.Text, true) == 0)
							{
								e.Valid = false;
								break;
							}
						}
					}
				}
			}
			catch
			{
				// Any exception during the check makes the name fail rather than pass.
				e.Valid = false;
			}
		}
	}
}
