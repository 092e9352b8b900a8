/*
 * Shows the properties of one navigator tree node in a dialog and writes the user's edits back to
 * that node. The constructor snapshots the node's name, address, keywords, comments and rating.
 * OnLoad fills the controls from the node and starts a background thread that counts the node's
 * contents. Each count callback is moved onto the UI thread, where it adds to the running totals
 * and refreshes the size and contains text. On OK, each edited value is compared with its
 * snapshot, and only changed values are written to the node, which is then marked Changed. Cancel
 * and closing stop the counting thread.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Calterix.Framework.WinForms;
using Calterix.Framework.IO;

namespace Calterix.NetNotes
{
	public class PropertyDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.PictureBox _ptbIcon;
		private Calterix.Framework.WinForms.RequiredFieldValidator _nameRequiredFieldValidator;
		private Calterix.Framework.WinForms.RegularExpressionValidator _nameRegularExpressionValidator;
		/// <summary>
		/// The numeric rating at open. It restores the node after the rating dialog, not to detect
		/// changes; OK compares _oldRatingInStrng instead.
		/// </summary>
		private int _oldRating = 0;
		private System.Windows.Forms.TextBox _containTextBox;
		private System.Windows.Forms.Label _keyWordsLabel;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage _generalTabPage;
		private System.Windows.Forms.TabPage _summaryTabPage;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel _pageSummaryPanel;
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
		private System.Windows.Forms.TextBox _keywordsTextBox;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox _ratingTextBox;
		private System.Windows.Forms.Button _changeRateButton;
		private Calterix.Framework.WinForms.CustomValidator _nameCustomValidator;
		private System.Windows.Forms.PictureBox _browserUrlPictureBox;
		/// <summary>
		/// True for folders, libraries and every other non-article node. Count callbacks use it to
		/// decide whether they may write into _containTextBox.
		/// </summary>
		private bool _isNotArticle = false;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private Components.NavigatorTreeNode _node = null;
		/// <summary>
		/// Besides driving the OK comparison, these snapshots are written back to the node after
		/// the rating dialog closes.
		/// </summary>
		private string _oldName = "";
		private string _oldKeywords = "";
		private string _oldComments = "";
		private string _oldUrl = "";
		/// <summary>
		/// The rating text shown at load, either the number or the no-rating label. OK treats the
		/// rating as edited only when the box differs from this text.
		/// </summary>
		private string _oldRatingInStrng = "";
		/// <summary>
		/// Running totals kept across count callbacks. They are only updated on the UI thread,
		/// inside UpdateSizeAndContainsText.
		/// </summary>
		private int _pageCount = 0;
		/// <summary>
		/// Starts at -1, so the first folder callback brings it to zero.
		/// </summary>
		private int _FolderCount = -1;
		private long _sizeInByte = 0;
		/// <summary>
		/// Filled in OnLoad before the counting thread starts, and read by every count callback.
		/// </summary>
		private string _kbLabel = string.Empty;
		private string _mbLabel = string.Empty;
		private string _foldSummary = string.Empty;
		private Timer _timer = new Timer();
		/// <summary>
		/// The worker thread that runs CountNode. _inProgress is true only while that method runs,
		/// which AbortCountThread checks before aborting.
		/// </summary>
		private System.Threading.Thread _countThread = null;
		private bool _inProgress = false;

		/// <summary>
		/// Initializes a new instance of the <see cref="PropertyDialog"></see> class.
		/// </summary>
		/// <param name="node"></param>
		public PropertyDialog(Components.NavigatorTreeNode node)
		{
			// The old values are captured before the controls exist. The OK handler uses them to
			// decide which fields were changed.
			_node = node;
			_oldName = node.Text;
			_oldUrl = node.Uri;
			_oldKeywords = node.Keywords;
			_oldComments  = node.Comments;
			_oldRating = node.Rating;
			_isNotArticle = node.IsArticle ? false:true;
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// These three calls come after InitializeComponent because they use the controls it
			// creates. ApplyCulture replaces the designer's fixed English texts with resource
			// strings.
			PopulateRegularExpression();
			ApplyCulture();
			ChangeSize();
		}

		/// <summary>
		/// Populate regular expression.
		/// </summary>
		private void PopulateRegularExpression()
		{
			// A name must not start or end with a dot or a space, and may not contain \ / : * ? "
			// | < >. A single character is allowed. For example "notes.txt" passes, while ".notes"
			// and "notes " fail.
			_nameRegularExpressionValidator.ValidationExpression = @"^[^\\/:\*\?\""\|<>\. ](([^\\/:\*\?\""\|<>\. ])|([^\\/:\*\?\""\|<>]*[^\\/:\*\?\""\|<>\. ]))?$";
		}

		/// <summary>
		/// Cahnge dialog and button size.
		/// </summary>
		private void ChangeSize()
		{
			// The configured height and width override the designer's 110 by 28 size, and both
			// buttons get the same values.
			_okButton.Height = Configuration.NetNotesConfigurationSettings.ButtonHeight;
			_okButton.Width = Configuration.NetNotesConfigurationSettings.ButtonWidth1;
			_cancelButton.Height = Configuration.NetNotesConfigurationSettings.ButtonHeight;
			_cancelButton.Width = Configuration.NetNotesConfigurationSettings.ButtonWidth1;
		}

		/// <summary>
		/// Apply culture.
		/// </summary>
		private void ApplyCulture()
		{
			// Every text and image here comes from the configuration's ResourceManager.
			// _containsLabel is set later in PopulateProperty, because its text depends on the
			// node kind.
			this.Text = Configuration.NetNotesConfigurationSettings.ResourceManager.GetString("FormTitle.PropertyDialog");
			this._browserUrlPictureBox.Image = (System.Drawing.Image)Configuration.NetNotesConfigurationSettings.ResourceManager.GetObject("Image.BrowseUrl");
			this._typeLabel.Text = Configuration.NetNotesConfigurationSettings.ResourceManager.GetString("Label.NodeType");
			this._locationLabel.Text = Configuration.NetNotesConfigurationSettings.ResourceManager.GetString("Label.LocationColon");
			this._sizeLabel.Text = Configuration.NetNotesConfigurationSettings.ResourceManager.GetString("Label.Size");
			this._createdTimeLabel.Text = Configuration.NetNotesConfigurationSettings.ResourceManager.GetString("Label.Created");
			this._modifiedTimeLabel.Text = Configuration.NetNotesConfigurationSettings.ResourceManager.GetString("Label.Modified");
			this._keyWordsLabel.Text = Configuration.NetNotesConfigurationSettings.ResourceManager.GetString("Label.Keywords");
			this._commentsLabel.Text = Configuration.NetNotesConfigurationSettings.ResourceManager.GetString("Label.Comments");
			this._generalTabPage.Text = Configuration.NetNotesConfigurationSettings.ResourceManager.GetString("TabName.General");
			this._summaryTabPage.Text = Configuration.NetNotesConfigurationSettings.ResourceManager.GetString("TabName.Summary");

			this._okButton.Text = Configuration.NetNotesConfigurationSettings.ResourceManager.GetString("Button.OK");
			this._cancelButton.Text = Configuration.NetNotesConfigurationSettings.ResourceManager.GetString("Button.Cancel");
			this._nameRequiredFieldValidator.ErrorMessage = Configuration.NetNotesConfigurationSettings.ResourceManager.GetString("Message.NameRequired");
			// The resource format string receives the invalid-name text as {0} and a newline as
			// each of {1} to {3}.
			this._nameRegularExpressionValidator.ErrorMessage = string.Format(Configuration.NetNotesConfigurationSettings.ResourceManager.GetString("Message.InvalidContentName"),
				Configuration.NetNotesConfigurationSettings.ResourceManager.GetString("Message.NameInvalid"),
				"\n",
				"\n",
				"\n"
				);
			this._nameCustomValidator.ErrorMessage = Configuration.NetNotesConfigurationSettings.ResourceManager.GetString("Message.DuplicatedName");
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void OnClosing(CancelEventArgs e)
		{
			// Stops the counting thread, so it does not keep posting updates to a form that is
			// closing.
			AbortCountThread();
		}

		/// <summary>
		/// Windows XP Style for Button.
		/// </summary>
		private void ChangeToXPStyleForButtonBase()
		{
			// Both the major version above 4 and the minor version above 0 are required. For
			// example 5.1 qualifies and 6.0 does not. The setting and a manifest file next to the
			// executable must also be present.
			if (Environment.OSVersion.Version.Major > 4   &&
				Environment.OSVersion.Version.Minor > 0   &&
				Configuration.NetNotesOptionSettings.WindowsVisualStyle == WindowsVisualStyle.WindowsXP &&
				FileManager.Exists(Application.ExecutablePath + ".manifest"))
			{
				// The form's direct children are panels, so the buttons inside them are only
				// reached through the recursive call.
				for (int i = 0; i < Controls.Count; i++)
				{
					if (Controls[i] is ButtonBase)
						((ButtonBase)Controls[i]).FlatStyle = FlatStyle.System;
					RecursivelyFormatForWinXP(Controls[i]);
				}
			}
		}

		/// <summary>
		/// Recursion GroupBox for Windows XP Style.
		/// </summary>
		/// <param name="control"></param>
		private void RecursivelyFormatForWinXP(Control control)
		{
			// Walks the control tree depth first, setting every ButtonBase at any depth to the
			// system flat style.
			for (int i = 0; i < control.Controls.Count; i++)
			{
				if (control.Controls[i] is ButtonBase)
					((ButtonBase)control.Controls[i]).FlatStyle = FlatStyle.System;
				if (control.Controls.Count > 0)
					RecursivelyFormatForWinXP(control.Controls[i]);
			}
		}

		protected override void OnLoad(EventArgs e)
		{
			// Calling the base method first raises the Load event before this dialog's own setup
			// runs.
			base.OnLoad(e);
			ChangeToXPStyleForButtonBase();
			// Kept 2 pixels high, so these labels show as separator lines.
			this.label1.Height = 2;
			this.label6.Height = 2;
			// Fills every field from the node. The rating and other texts shown here are what the
			// OK handler later compares against.
			PopulateProperty(_node);

			// With a null or empty address, the browse icon is hidden, because its click handler
			// opens _node.Uri.
			if (_node.Uri == null || _node.Uri.Length == 0)
			{
				_browserUrlPictureBox.Visible = false;
			}

			// A read-only library can still show its properties, but nothing can be saved.
			if (_node.LibraryNode.ReadOnly)
				this._okButton.Enabled = false;

			// Initial focus goes to Cancel, which has CausesValidation false, rather than to the
			// name box that the three validators watch.
			this._cancelButton.Select();

			_kbLabel = Configuration.NetNotesConfigurationSettings.ResourceManager.GetString("Label.KB");
			_mbLabel = Configuration.NetNotesConfigurationSettings.ResourceManager.GetString("Label.MB");
			_foldSummary = Configuration.NetNotesConfigurationSettings.ResourceManager.GetString("Message.FolderSummary");

			// The handler reads the KB, MB and summary strings above, and overwrites the text set
			// by PopulateProperty. So both must be ready before the thread starts.
			_countThread = new System.Threading.Thread(new System.Threading.ThreadStart(CountNode));
			_countThread.Start();
		}

		private void CountNode()
		{
			try
			{
				// Set on the worker thread itself. It is therefore still false if AbortCountThread
				// runs before the thread has started.
				_inProgress = true;
				// Each counted node calls back UpdateSizeAndContainsText on this thread. Owner is
				// cast to MainForm, so the dialog must be shown with a MainForm owner.
				_node.WireNodeCountingEventHandler(new EventHandler(UpdateSizeAndContainsText));
				((MainForm)this.Owner).NavigatorTreeView.BeginUpdate();
				try
				{
					// Runs entirely on the background thread. Each node it reaches raises the
					// wired callback with that node as sender.
					_node.CountNode();
				}
				finally
				{
					((MainForm)this.Owner).NavigatorTreeView.EndUpdate();
				}
			}
			catch {}
			finally{
				// Cleared in finally, even when the count throws or is aborted, so
				// AbortCountThread never touches a thread that has already finished.
				_inProgress = false;
			}
		}

		/// <summary>
		/// Called once per counted node. The first call comes from the worker thread, so it reposts
		/// itself to the UI thread with BeginInvoke and returns at once, without waiting. The
		/// totals and labels are therefore only touched on the UI thread.
		/// </summary>
		private void UpdateSizeAndContainsText(object sender, EventArgs e)
		{
			if (this.InvokeRequired)
			{
				this.BeginInvoke(new EventHandler(UpdateSizeAndContainsText), new object[] { sender, e });
				return;
			}
			Components.NavigatorTreeNode node = sender as Components.NavigatorTreeNode;
			// Articles add to the page count and the byte size, while other nodes add only to the
			// folder count. For example, a folder holding two articles of 512 and 1024 bytes gives
			// a page count of 2 and 1536 bytes, shown as 1.50 KB.
			if (node.IsArticle)
			{
				_pageCount++;
				_sizeInByte += node.CalcSize();
			}
			else
				_FolderCount++;

			// Sizes under 1024 KB are shown in KB and larger ones in MB. For example 1536 bytes
			// shows as 1.50 KB, and 2,097,152 bytes is 2048 KB, which is past the limit, so it
			// shows as 2.00 MB.
			double countSize = _sizeInByte / 1024.0;
			double _countSizeMB = _sizeInByte / (1024.0 * 1024.0);

			if (countSize < 1024.0)
				_sizeValueLabel.Text = string.Format("{0} {1}", countSize.ToString("n" ), _kbLabel);
			else
				_sizeValueLabel.Text = string.Format("{0} {1}", _countSizeMB.ToString("n"), _mbLabel);

			// For an article, this box holds the editable source address, so the running count
			// must only write to it for folders.
			if (this._isNotArticle) 
			{
				// The folder summary format receives the folder count as {0} and the page count as
				// {1}. The text is rewritten on every callback, so it shows the running count.
				_containTextBox.Text = string.Format(_foldSummary, _FolderCount.ToString(), _pageCount.ToString());
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Disposes designer components only on an explicit Dispose, then lets the base form
			// release its handle.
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
			this._keyWordsLabel = new System.Windows.Forms.Label();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this._generalTabPage = new System.Windows.Forms.TabPage();
			this._browserUrlPictureBox = new System.Windows.Forms.PictureBox();
			this._createdTimeLabel = new System.Windows.Forms.Label();
			this._typeValueLabel = new System.Windows.Forms.Label();
			this._summaryTabPage = new System.Windows.Forms.TabPage();
			this._commentPanel = new System.Windows.Forms.Panel();
			this._commentsLabel = new System.Windows.Forms.Label();
			this._commentsTextBox = new System.Windows.Forms.TextBox();
			this._pageSummaryPanel = new System.Windows.Forms.Panel();
			this._changeRateButton = new System.Windows.Forms.Button();
			this._ratingTextBox = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this._keywordsTextBox = new System.Windows.Forms.TextBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.panel2 = new System.Windows.Forms.Panel();
			this._nameCustomValidator = new Calterix.Framework.WinForms.CustomValidator();
			((System.ComponentModel.ISupportInitialize)(this._nameRequiredFieldValidator)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._nameRegularExpressionValidator)).BeginInit();
			this.tabControl1.SuspendLayout();
			this._generalTabPage.SuspendLayout();
			this._summaryTabPage.SuspendLayout();
			this._commentPanel.SuspendLayout();
			this._pageSummaryPanel.SuspendLayout();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._nameCustomValidator)).BeginInit();
			this.SuspendLayout();
			// 
			// _ptbIcon
			// 
			this._ptbIcon.Location = new System.Drawing.Point(16, 16);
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
			this._sizeValueLabel.Location = new System.Drawing.Point(120, 115);
			this._sizeValueLabel.Name = "_sizeValueLabel";
			this._sizeValueLabel.Size = new System.Drawing.Size(376, 20);
			this._sizeValueLabel.TabIndex = 13;
			// 
			// _containsLabel
			// 
			this._containsLabel.Location = new System.Drawing.Point(5, 140);
			this._containsLabel.Name = "_containsLabel";
			this._containsLabel.Size = new System.Drawing.Size(107, 21);
			this._containsLabel.TabIndex = 14;
			this._containsLabel.Text = "Contains:";
			// 
			// _okButton
			// 
			this._okButton.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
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
			this._cancelButton.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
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
			// _keyWordsLabel
			// 
			this._keyWordsLabel.Location = new System.Drawing.Point(5, 9);
			this._keyWordsLabel.Name = "_keyWordsLabel";
			this._keyWordsLabel.Size = new System.Drawing.Size(99, 22);
			this._keyWordsLabel.TabIndex = 20;
			this._keyWordsLabel.Text = "Keywords:";
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.AddRange(new System.Windows.Forms.Control[] {
            this._generalTabPage,
            this._summaryTabPage});
			this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl1.Location = new System.Drawing.Point(14, 9);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(518, 269);
			this.tabControl1.TabIndex = 22;
			// 
			// _generalTabPage
			// 
			this._generalTabPage.Controls.AddRange(new System.Windows.Forms.Control[] {
            this._browserUrlPictureBox,
            this._createdTimeLabel,
            this._createdTimeValueLabel,
            this._modifiedTimeLabel,
            this.label1,
            this._ptbIcon,
            this._typeLabel,
            this._nameTextBox,
            this._modifiedTimeValueLabel,
            this._sizeValueLabel,
            this._typeValueLabel,
            this._sizeLabel,
            this._locationTextBox,
            this._locationLabel,
            this._containsLabel,
            this.label6,
            this._containTextBox});
			this._generalTabPage.Location = new System.Drawing.Point(4, 22);
			this._generalTabPage.Name = "_generalTabPage";
			this._generalTabPage.Size = new System.Drawing.Size(510, 243);
			this._generalTabPage.TabIndex = 0;
			this._generalTabPage.Text = "General";
			// 
			// _browserUrlPictureBox
			// 
			this._browserUrlPictureBox.Cursor = System.Windows.Forms.Cursors.Hand;
			this._browserUrlPictureBox.Location = new System.Drawing.Point(94, 141);
			this._browserUrlPictureBox.Name = "_browserUrlPictureBox";
			this._browserUrlPictureBox.Size = new System.Drawing.Size(20, 20);
			this._browserUrlPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this._browserUrlPictureBox.TabIndex = 20;
			this._browserUrlPictureBox.TabStop = false;
			this._browserUrlPictureBox.Click += new System.EventHandler(this._browserUrlPictureBox_Click);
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
			this._summaryTabPage.Controls.AddRange(new System.Windows.Forms.Control[] {
            this._commentPanel,
            this._pageSummaryPanel});
			this._summaryTabPage.Location = new System.Drawing.Point(4, 22);
			this._summaryTabPage.Name = "_summaryTabPage";
			this._summaryTabPage.Size = new System.Drawing.Size(510, 243);
			this._summaryTabPage.TabIndex = 1;
			this._summaryTabPage.Text = "Summary";
			// 
			// _commentPanel
			// 
			this._commentPanel.Controls.AddRange(new System.Windows.Forms.Control[] {
            this._commentsLabel,
            this._commentsTextBox});
			this._commentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this._commentPanel.Location = new System.Drawing.Point(0, 72);
			this._commentPanel.Name = "_commentPanel";
			this._commentPanel.Size = new System.Drawing.Size(510, 171);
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
			// _pageSummaryPanel
			// 
			this._pageSummaryPanel.Controls.AddRange(new System.Windows.Forms.Control[] {
            this._changeRateButton,
            this._ratingTextBox,
            this.label2,
            this._keyWordsLabel,
            this._keywordsTextBox});
			this._pageSummaryPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this._pageSummaryPanel.Location = new System.Drawing.Point(0, 0);
			this._pageSummaryPanel.Name = "_pageSummaryPanel";
			this._pageSummaryPanel.Size = new System.Drawing.Size(510, 72);
			this._pageSummaryPanel.TabIndex = 22;
			// 
			// _changeRateButton
			// 
			this._changeRateButton.Location = new System.Drawing.Point(288, 39);
			this._changeRateButton.Name = "_changeRateButton";
			this._changeRateButton.Size = new System.Drawing.Size(208, 28);
			this._changeRateButton.TabIndex = 24;
			this._changeRateButton.Text = "Change Rating";
			this._changeRateButton.Click += new System.EventHandler(this._changeRateButton_Click);
			// 
			// _ratingTextBox
			// 
			this._ratingTextBox.BackColor = System.Drawing.SystemColors.Control;
			this._ratingTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this._ratingTextBox.Location = new System.Drawing.Point(112, 44);
			this._ratingTextBox.Name = "_ratingTextBox";
			this._ratingTextBox.Size = new System.Drawing.Size(112, 13);
			this._ratingTextBox.TabIndex = 23;
			this._ratingTextBox.Text = "";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(5, 42);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(99, 22);
			this.label2.TabIndex = 22;
			this.label2.Text = "Rating";
			// 
			// _keywordsTextBox
			// 
			this._keywordsTextBox.Location = new System.Drawing.Point(112, 8);
			this._keywordsTextBox.Name = "_keywordsTextBox";
			this._keywordsTextBox.Size = new System.Drawing.Size(384, 20);
			this._keywordsTextBox.TabIndex = 21;
			this._keywordsTextBox.Text = "";
			// 
			// panel1
			// 
			this.panel1.CausesValidation = false;
			this.panel1.Controls.AddRange(new System.Windows.Forms.Control[] {
            this._cancelButton,
            this._okButton});
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.DockPadding.All = 2;
			this.panel1.Location = new System.Drawing.Point(0, 285);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(546, 53);
			this.panel1.TabIndex = 23;
			// 
			// panel2
			// 
			this.panel2.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.tabControl1});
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
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.panel2,
            this.panel1});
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
			this._pageSummaryPanel.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this._nameCustomValidator)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Populate property of node.
		/// </summary>
		/// <param name="node"></param>
		private void PopulateProperty(Components.NavigatorTreeNode node)
		{
			// The icon is chosen first from the node type, and the same type's ToString becomes
			// the type text.
			PopulateImage(node.Type);
			this._nameTextBox.Text = node.Text;
			this._typeValueLabel.Text = node.Type.ToString();
			this._locationTextBox.Text = node.Path;
			if (node.IsArticle)
			{
				// For an article, the contains box becomes an editable address field, with a white
				// background and a border. The keywords and rating panel is shown as well.
				this._containsLabel.Text = Configuration.NetNotesConfigurationSettings.ResourceManager.GetString("Label.FromUrl");
				this._containTextBox.Text = node.Uri;
				this._containTextBox.ReadOnly = false;
				this._containTextBox.BackColor = System.Drawing.Color.White;
				this._containTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
				this._pageSummaryPanel.Visible = true;
				this._keywordsTextBox.Text = node.Keywords;
				// A rating of 0 or less shows the no-rating label. If the user leaves it as is,
				// the OK handler sees no change.
				if (node.Rating > 0) 
				{
					this._oldRatingInStrng = node.Rating.ToString();
				}
				else
				{
					this._oldRatingInStrng = Configuration.NetNotesConfigurationSettings.ResourceManager.GetString("Label.NoRating");
				}
				this._ratingTextBox.Text = this._oldRatingInStrng;
			}
			else
			{
				// For folders and other nodes, the box stays read-only and borderless, and is
				// later filled by the count callbacks. The keywords and rating panel is hidden.
				this._containsLabel.Text = Configuration.NetNotesConfigurationSettings.ResourceManager.GetString("Label.Contains");
				this._containTextBox.ReadOnly = true;
				this._containTextBox.BackColor = System.Drawing.SystemColors.Control;
				this._containTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
				this._pageSummaryPanel.Visible = false;
			}
			// The date format is fixed. In .NET, "/" and ":" are replaced with the current
			// culture's date and time separators.
			this._commentsTextBox.Text = node.Comments;
			this._createdTimeValueLabel.Text = node.CreatedDateTime.ToString("yyyy/MM/dd HH:mm:ss");
			// Only articles show a modified time.
			this._modifiedTimeLabel.Visible = false;
			this._modifiedTimeValueLabel.Visible = false;
			if  (node.IsArticle)
			{
				this._modifiedTimeLabel.Visible = true;
				this._modifiedTimeValueLabel.Visible = true;
				this._modifiedTimeValueLabel.Text = node.ModifiedDateTime.ToString("yyyy/MM/dd HH:mm:ss");
			}
		}

		/// <summary>
		/// Populate image.
		/// </summary>
		/// <param name="type"></param>
		private void PopulateImage(Calterix.NetNotes.Components.NavigatorTreeNodeType type)
		{
			// Any other node type leaves the icon empty.
			switch(type)
			{
				case Components.NavigatorTreeNodeType.Article:
					this._ptbIcon.Image = (Image)Configuration.NetNotesConfigurationSettings.ResourceManager.GetObject("Image.PageProperty");
					break;
				case Components.NavigatorTreeNodeType.Folder:
					this._ptbIcon.Image = (Image)Configuration.NetNotesConfigurationSettings.ResourceManager.GetObject("Image.FolderProperty");
					break;
				case Components.NavigatorTreeNodeType.Library:
					this._ptbIcon.Image = (Image)Configuration.NetNotesConfigurationSettings.ResourceManager.GetObject("Image.LibraryProperty");
					break;
				case Components.NavigatorTreeNodeType.RecycleBin:
					this._ptbIcon.Image = (Image)Configuration.NetNotesConfigurationSettings.ResourceManager.GetObject("Image.RecycleBinProperty");
					break;
			}
		}

		/// <summary>
		/// Click OK handler.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void _btnOK_Click(object sender, System.EventArgs e)
		{
			// The name is taken untrimmed, as the validators saw it.
			string newName = this._nameTextBox.Text;
			
			// The comparison ignores case, so a change that only alters case is not stored as a
			// rename. The validator uses the same rule.
			if (string.Compare(_oldName, newName, true) != 0)
			{
				// The node's Text itself is not changed here. The new name goes into NewName and
				// the Changed flag for code outside this dialog to act on.
				_node.NewName = newName;
				_node.Changed = true;
			}

			// Folders and other non-article nodes can only change their name and comments.
			if (_node.IsArticle) 
			{
				// The keywords comparison is case-sensitive, unlike the name and address
				// comparisons, and uses the trimmed box text.
				if (_oldKeywords != this._keywordsTextBox.Text.Trim()) 
				{
					_node.Changed = true;
					_node.Keywords =  this._keywordsTextBox.Text.Trim();
				}

				// The address comparison also ignores case, so an edit that only changes case is
				// not saved.
				if (string.Compare(_oldUrl, this._containTextBox.Text.Trim(), true) != 0) 
				{
					_node.Changed = true;
					_node.Uri = this._containTextBox.Text.Trim();
				}
				if (_oldComments != this._commentsTextBox.Text.Trim())
				{
					_node.Changed = true;
					_node.Comments = this._commentsTextBox.Text.Trim();
				} 
				// Compared against the text shown at load, which is either the number or the
				// no-rating label.
				if (_oldRatingInStrng != this._ratingTextBox.Text.Trim())
				{
					// For example, typing "4" stores rating 4 and marks the node changed. Typing
					// "abc" raises a FormatException, which is caught, leaving the rating and
					// Changed as they were.
					try
					{
						_node.Rating = Convert.ToInt16(this._ratingTextBox.Text.Trim());
						_node.Changed = true;
					}
					catch (FormatException)
					{
					}
				}
			} 
			else if (_oldComments != this._commentsTextBox.Text.Trim())
			{
				_node.Changed = true;
				_node.Comments = this._commentsTextBox.Text.Trim();
			}
			// Closing runs OnClosing, which stops the counting thread if it is still running.
			this.Close();
		}

		private void AbortCountThread()
		{
			// Called from both Cancel and OnClosing. After the first call the field is null, so
			// the second call does nothing. Join waits until the aborted thread has ended.
			if (_inProgress == true && _countThread != null)
			{
				_countThread.Abort();
				_countThread.Join();
				_countThread = null;
			}
		}

		/// <summary>
		/// Click "Cancel" handler.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void _cancelButton_Click(object sender, System.EventArgs e)
		{
			AbortCountThread();
			this.Close();
		}

		/// <summary>
		/// Opens the rating dialog on the current node, passing the trimmed keywords and comments
		/// from the boxes. That dialog writes its results into _node.
		/// </summary>
		private void _changeRateButton_Click(object sender, EventArgs e)
		{
			using (AssignRatingDialog dlg = new AssignRatingDialog(this._node, this._keywordsTextBox.Text.Trim(), this._commentsTextBox.Text.Trim()))
			{
				DialogResult diaRe = dlg.ShowDialog(this);
				if (diaRe == DialogResult.OK)
				{
					// AssignRatingDialog writes its results into _node. They are copied into the
					// text boxes here, and a rating of 0 leaves the shown rating unchanged.
					if (_node.Rating != 0) 
					{
						if (_node.Rating.ToString() != this._ratingTextBox.Text.Trim())
						{
							this._ratingTextBox.Text =  _node.Rating.ToString();
						}
					}
					if (_node.Keywords != this._keywordsTextBox.Text.Trim())
					{
						this._keywordsTextBox.Text = _node.Keywords;
					}
					if (_node.Comments != this._commentsTextBox.Text.Trim())
					{
						this._commentsTextBox.Text = _node.Comments;
					}				
				}
				//recovery oldvalue
				_node.Keywords = _oldKeywords;
				// The node is put back to its snapshot whatever the dialog result. Edits made in
				// the rating dialog therefore reach the node only through the boxes, when OK is
				// pressed.
				_node.Comments = _oldComments;
				_node.Rating =  _oldRating;				
			}
		}

		private void _nameCustomValidator_Validating(object sender, CustomValidator.ValidationCancelEventArgs e)
		{
			try
			{
				// The name starts as valid, so an unchanged name, or one that differs only in
				// case, is never reported as a duplicate.
				e.Valid = true;
				// Only a real rename is checked, and only among the siblings under the parent. A
				// node with no parent always passes.
				if (string.Compare(_oldName, this._nameTextBox.Text, true) != 0)
				{
					Components.NavigatorTreeNode _parentNode = this._node.Parent as Components.NavigatorTreeNode;
					// For example, renaming "Notes" to "Ideas" fails when a sibling named "Ideas"
					// already exists under the same parent.
					if (_parentNode != null && _parentNode.FindNodeByName(this._nameTextBox.Text, false) != null)
					{
						e.Valid = false;
					}
				}
			}
			catch
			{
				// Any failure during the lookup blocks the name.
				e.Valid = false;
			}
			
		}

		private void _browserUrlPictureBox_Click(object sender, System.EventArgs e)
		{
			string message = string.Empty;
			string msgTitle = string.Empty;
			
			try
			{
				// Opens the stored address, not the text being edited in the box.
				System.Diagnostics.Process.Start(this._node.Uri);
			}
			catch (System.ComponentModel.Win32Exception ex)
			{
				// Only this error code gets the no-browser message. Other Win32 errors are dropped
				// without a message.
				if(ex.ErrorCode == -2147467259) 
				{
					// The message and title come from resources, and the box is owned by this
					// dialog.
					message = Configuration.NetNotesConfigurationSettings.ResourceManager.GetString("Message.NoBrowser");
					msgTitle = Configuration.NetNotesConfigurationSettings.ResourceManager.GetString("Message.Error");
					System.Windows.Forms.MessageBox.Show(
						this,
						message,
						msgTitle, 
						System.Windows.Forms.MessageBoxButtons.OK,
						System.Windows.Forms.MessageBoxIcon.Error);
				}
			}
			catch (System.Exception ex)
			{
				// Any other failure is logged through the configured log manager, then reported as
				// a website that cannot be visited. Win32Exception is caught in the earlier block,
				// so it never reaches here.
				Configuration.NetNotesConfigurationSettings.LogManager.Publish(ex);
				message = Configuration.NetNotesConfigurationSettings.ResourceManager.GetString("Message.CannotVisitWebsite");
				msgTitle = Configuration.NetNotesConfigurationSettings.ResourceManager.GetString("Message.Error");
				System.Windows.Forms.MessageBox.Show(
					this,
					message,
					msgTitle, 
					System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Error);
			}
		}
	}
}
