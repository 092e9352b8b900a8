/*
 * A fixed-size dialog that edits the rating (1 to 5), keywords and comments of a
 * NavigatorTreeNode. A constructor fills the text boxes, either from the node or from strings the
 * caller passes in, then sets localized text and button sizes. OnLoad checks the radio button that
 * matches the node's rating and seeds _rating from it. The CheckedChanged handlers keep _rating in
 * step with the user's choice. OK writes back each value that differs from the node's and closes
 * the dialog, while Cancel closes it without touching the node.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Resources;
using System.Text;
using Calterix.Framework.IO;
using Calterix.Framework.WinForms;
using Calterix.NetNotes.Configuration;
using Calterix.NetNotes.Components;

namespace Calterix.NetNotes
{
	/// <summary>
	/// Summary description for AssignRatingDialog.
	/// </summary>
	public class AssignRatingDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button _okButton;
		private System.Windows.Forms.Button _cancelButton;
		private Calterix.NetNotes.Components.NavigatorTreeNode _node;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label _poorLabel;
        private System.Windows.Forms.Label _outstandingLabel;
        private System.Windows.Forms.RadioButton _no4RadioButton;
        private System.Windows.Forms.RadioButton _no1RadioButton;
        private System.Windows.Forms.RadioButton _no2RadioButton;
        private System.Windows.Forms.RadioButton _no3RadioButton;
        private System.Windows.Forms.Label _ratingLabel;
        private System.Windows.Forms.Label _keywordsLabel;
        private System.Windows.Forms.TextBox _keywordsTextBox;
        private System.Windows.Forms.Label _commentsLabel;
        private System.Windows.Forms.TextBox _commentsTextBox;
		private System.Windows.Forms.RadioButton _no5RadioButton;
		/// <summary>
		/// Pending rating, written to the node only by OK. If the node's rating is outside 1 to 5,
		/// no button gets checked and this keeps that value, so OK leaves the node's rating as it
		/// was unless the user picks one.
		/// </summary>
		private int _rating;
		private System.ComponentModel.Container components = null;

		public AssignRatingDialog(Calterix.NetNotes.Components.NavigatorTreeNode node)
		{
			InitializeComponent();

			_node = node;

			_keywordsTextBox.Text = _node.Keywords; 
			_commentsTextBox.Text = _node.Comments; 

			ApplyCulture();
            ChangeSize();
        }

        /// <summary>
        /// Used when keywords and comments are still being edited in another dialog. The rating
        /// still comes from the node, in OnLoad.
        /// </summary>
        public AssignRatingDialog(Calterix.NetNotes.Components.NavigatorTreeNode node, String tempKeywordsFromPropertyDialog, String tempCommentsFromPropertyDialog)
        {
            InitializeComponent();

            _node = node;

            _keywordsTextBox.Text = tempKeywordsFromPropertyDialog;
            _commentsTextBox.Text = tempCommentsFromPropertyDialog;

            ApplyCulture();
            ChangeSize();
        }

        private void ApplyCulture()
        {
            // Replaces the English designer text with resource strings, so labels and buttons
            // follow the configured culture.
            Text = NetNotesConfigurationSettings.ResourceManager.GetString("FormTitle.AssignRatingDialog");
            _ratingLabel.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Label.QualityRating");
            _poorLabel.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Label.Poor");
            _outstandingLabel.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Label.Outstanding");
            _keywordsLabel.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Label.Keywords");
            _commentsLabel.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Label.Comments");
            _okButton.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Button.OK");
            _cancelButton.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Button.Cancel");
        }

        private void ChangeSize()
        {
            // Overrides the designer's 110 by 28 button size with configured dimensions.
            _okButton.Height = NetNotesConfigurationSettings.ButtonHeight;
            _okButton.Width = NetNotesConfigurationSettings.ButtonWidth1;

            _cancelButton.Height = NetNotesConfigurationSettings.ButtonHeight;
            _cancelButton.Width = NetNotesConfigurationSettings.ButtonWidth1;
        }

        private void ChangeToXPStyleForButtonBase()
        {
            // Restyles only when the major OS version is above 4, the minor version is above 0,
            // the visual style option is 1, and a manifest file exists beside the executable. For
            // example, version 5.1 passes and 6.0 does not.
            if (Environment.OSVersion.Version.Major > 4 && Environment.OSVersion.Version.Minor > 0 && NetNotesOptionSettings.WindowsVisualStyle == 1 && FileManager.Exists(Application.ExecutablePath + ".manifest"))
            {
                for (int i = 0; i < Controls.Count; i++)
                {
                    // FlatStyle.System hands button drawing to the operating system, so its visual
                    // styles apply.
                    if (Controls[i] is ButtonBase)
                    {
                        ((ButtonBase)Controls[i]).FlatStyle = FlatStyle.System;
                    }

                    // Recursion reaches nested buttons, such as the radio buttons inside
                    // groupBox1, which are also ButtonBase.
                    RecursivelyFormatForWinXP(Controls[i]);
                }
            }
        }

        private void RecursivelyFormatForWinXP(Control control)
        {
            for (int i = 0; i < control.Controls.Count; i++)
            {
                if (control.Controls[i] is ButtonBase)
                {
                    ((ButtonBase)control.Controls[i]).FlatStyle = FlatStyle.System;
                }

                // This checks the parent's count, so every child is visited. A child with no
                // children returns at once because its loop runs zero times.
                if (control.Controls.Count > 0)
                {
                    RecursivelyFormatForWinXP(control.Controls[i]);
                }
            }
        }

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad (e);

            // Runs after base.OnLoad, once every control exists.
            ChangeToXPStyleForButtonBase();

			// Setting Checked raises that button's CheckedChanged, which already assigns _rating.
			switch (_node.Rating)
			{
				case 1:
					_no1RadioButton.Checked = true;
					break;
				case 2:
					_no2RadioButton.Checked = true;
					break;
				case 3:
					_no3RadioButton.Checked = true;
					break;
				case 4:
					_no4RadioButton.Checked = true;
					break;
				case 5:
					_no5RadioButton.Checked = true;
					break;
				default:
					break;
			}

			// Also covers ratings outside 1 to 5, for which no handler ran.
			_rating = _node.Rating;

			// For a read-only library, OK is disabled, so the only way to close the dialog leaves
			// the node unchanged.
			if (_node.LibraryNode.ReadOnly)
			{
				_okButton.Enabled = false;
			}
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// components stays null unless designer-created components are added to it.
				if (components != null) 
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
            this._poorLabel = new System.Windows.Forms.Label();
            this._outstandingLabel = new System.Windows.Forms.Label();
            this._no4RadioButton = new System.Windows.Forms.RadioButton();
            this._no1RadioButton = new System.Windows.Forms.RadioButton();
            this._no2RadioButton = new System.Windows.Forms.RadioButton();
            this._no3RadioButton = new System.Windows.Forms.RadioButton();
            this._no5RadioButton = new System.Windows.Forms.RadioButton();
            this._okButton = new System.Windows.Forms.Button();
            this._cancelButton = new System.Windows.Forms.Button();
            this._ratingLabel = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this._keywordsLabel = new System.Windows.Forms.Label();
            this._keywordsTextBox = new System.Windows.Forms.TextBox();
            this._commentsLabel = new System.Windows.Forms.Label();
            this._commentsTextBox = new System.Windows.Forms.TextBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // _poorLabel
            // 
            this._poorLabel.Location = new System.Drawing.Point(8, 28);
            this._poorLabel.Name = "_poorLabel";
            this._poorLabel.Size = new System.Drawing.Size(64, 23);
            this._poorLabel.TabIndex = 0;
            this._poorLabel.Text = "Poor";
            // 
            // _outstandingLabel
            // 
            this._outstandingLabel.Location = new System.Drawing.Point(307, 28);
            this._outstandingLabel.Name = "_outstandingLabel";
            this._outstandingLabel.Size = new System.Drawing.Size(125, 23);
            this._outstandingLabel.TabIndex = 1;
            this._outstandingLabel.Text = "Outstanding";
            // 
            // _no4RadioButton
            // 
            this._no4RadioButton.Location = new System.Drawing.Point(211, 26);
            this._no4RadioButton.Name = "_no4RadioButton";
            this._no4RadioButton.Size = new System.Drawing.Size(40, 24);
            this._no4RadioButton.TabIndex = 2;
            this._no4RadioButton.Text = "4";
            this._no4RadioButton.CheckedChanged += new System.EventHandler(this._no4RadioButton_CheckedChanged);
            // 
            // _no1RadioButton
            // 
            this._no1RadioButton.Location = new System.Drawing.Point(67, 26);
            this._no1RadioButton.Name = "_no1RadioButton";
            this._no1RadioButton.Size = new System.Drawing.Size(40, 24);
            this._no1RadioButton.TabIndex = 3;
            this._no1RadioButton.Text = "1";
            this._no1RadioButton.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this._no1RadioButton.CheckedChanged += new System.EventHandler(this._no1RadioButton_CheckedChanged);
            // 
            // _no2RadioButton
            // 
            this._no2RadioButton.Location = new System.Drawing.Point(115, 26);
            this._no2RadioButton.Name = "_no2RadioButton";
            this._no2RadioButton.Size = new System.Drawing.Size(40, 24);
            this._no2RadioButton.TabIndex = 4;
            this._no2RadioButton.Text = "2";
            this._no2RadioButton.CheckedChanged += new System.EventHandler(this._no2RadioButton_CheckedChanged);
            // 
            // _no3RadioButton
            // 
            this._no3RadioButton.Location = new System.Drawing.Point(163, 26);
            this._no3RadioButton.Name = "_no3RadioButton";
            this._no3RadioButton.Size = new System.Drawing.Size(40, 24);
            this._no3RadioButton.TabIndex = 5;
            this._no3RadioButton.Text = "3";
            this._no3RadioButton.CheckedChanged += new System.EventHandler(this._no3RadioButton_CheckedChanged);
            // 
            // _no5RadioButton
            // 
            this._no5RadioButton.Location = new System.Drawing.Point(259, 26);
            this._no5RadioButton.Name = "_no5RadioButton";
            this._no5RadioButton.Size = new System.Drawing.Size(40, 24);
            this._no5RadioButton.TabIndex = 6;
            this._no5RadioButton.Text = "5";
            this._no5RadioButton.CheckedChanged += new System.EventHandler(this._no5RadioButton_CheckedChanged);
            // 
            // _okButton
            // 
            this._okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this._okButton.Location = new System.Drawing.Point(224, 306);
            this._okButton.Name = "_okButton";
            this._okButton.Size = new System.Drawing.Size(110, 28);
            this._okButton.TabIndex = 10;
            this._okButton.Text = "OK";
            this._okButton.Click += new System.EventHandler(this._okButton_Click);
            // 
            // _cancelButton
            // 
            this._cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._cancelButton.Location = new System.Drawing.Point(344, 306);
            this._cancelButton.Name = "_cancelButton";
            this._cancelButton.Size = new System.Drawing.Size(110, 28);
            this._cancelButton.TabIndex = 11;
            this._cancelButton.Text = "Cancel";
            this._cancelButton.Click += new System.EventHandler(this._cancelButton_Click);
            // 
            // _ratingLabel
            // 
            this._ratingLabel.Location = new System.Drawing.Point(16, 11);
            this._ratingLabel.Name = "_ratingLabel";
            this._ratingLabel.Size = new System.Drawing.Size(435, 23);
            this._ratingLabel.TabIndex = 12;
            this._ratingLabel.Text = "How would you rate the quality of this content?";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this._outstandingLabel);
            this.groupBox1.Controls.Add(this._no1RadioButton);
            this.groupBox1.Controls.Add(this._no3RadioButton);
            this.groupBox1.Controls.Add(this._no4RadioButton);
            this.groupBox1.Controls.Add(this._no5RadioButton);
            this.groupBox1.Controls.Add(this._poorLabel);
            this.groupBox1.Controls.Add(this._no2RadioButton);
            this.groupBox1.Location = new System.Drawing.Point(16, 30);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(438, 62);
            this.groupBox1.TabIndex = 13;
            this.groupBox1.TabStop = false;
            // 
            // _keywordsLabel
            // 
            this._keywordsLabel.Location = new System.Drawing.Point(16, 101);
            this._keywordsLabel.Name = "_keywordsLabel";
            this._keywordsLabel.Size = new System.Drawing.Size(139, 23);
            this._keywordsLabel.TabIndex = 14;
            this._keywordsLabel.Text = "Keywords:";
            // 
            // _keywordsTextBox
            // 
            this._keywordsTextBox.Location = new System.Drawing.Point(16, 125);
            this._keywordsTextBox.Name = "_keywordsTextBox";
            this._keywordsTextBox.Size = new System.Drawing.Size(437, 20);
            this._keywordsTextBox.TabIndex = 15;
            this._keywordsTextBox.Text = "";
            // 
            // _commentsLabel
            // 
            this._commentsLabel.Location = new System.Drawing.Point(16, 165);
            this._commentsLabel.Name = "_commentsLabel";
            this._commentsLabel.Size = new System.Drawing.Size(163, 23);
            this._commentsLabel.TabIndex = 16;
            this._commentsLabel.Text = "Comments:";
            // 
            // _commentsTextBox
            // 
            this._commentsTextBox.Location = new System.Drawing.Point(16, 189);
            this._commentsTextBox.Multiline = true;
            this._commentsTextBox.Name = "_commentsTextBox";
            this._commentsTextBox.Size = new System.Drawing.Size(437, 104);
            this._commentsTextBox.TabIndex = 17;
            this._commentsTextBox.Text = "";
            // 
            // AssignRatingDialog
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(8, 18);
            this.ClientSize = new System.Drawing.Size(469, 347);
            this.Controls.Add(this._commentsTextBox);
            this.Controls.Add(this._keywordsTextBox);
            this.Controls.Add(this._commentsLabel);
            this.Controls.Add(this._keywordsLabel);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this._ratingLabel);
            this.Controls.Add(this._cancelButton);
            this.Controls.Add(this._okButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "AssignRatingDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Assign Rating";
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

		private void _okButton_Click(object sender, System.EventArgs e)
		{
			// Each setter is called only when its value differs, so unchanged fields are not
			// reassigned.
			if (_rating != _node.Rating)
			{
				_node.Rating = _rating;
			}

            if (_keywordsTextBox.Text != _node.Keywords)
			{
				_node.Keywords = _keywordsTextBox.Text;
			}

            if (_commentsTextBox.Text != _node.Comments)
			{
                _node.Comments = _commentsTextBox.Text;
			}

			// The button's DialogResult is OK, so the caller sees OK after this close.
			Close();
		}

		/// <summary>
		/// Cancel operation.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void _cancelButton_Click(object sender, System.EventArgs e)
		{
			// Pending rating and text edits are discarded and the node keeps its values.
			this.Close();
		}

		/// <summary>
		/// Radio button click event.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void _no1RadioButton_CheckedChanged(object sender, System.EventArgs e)
		{
			// CheckedChanged fires on both checking and unchecking. The guard ignores the uncheck
			// event from the previously selected button.
			if (_no1RadioButton.Checked == true)
			{
				_rating = 1;
			}
		}

		/// <summary>
		/// Radio button click event.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void _no2RadioButton_CheckedChanged(object sender, System.EventArgs e)
		{
			// Same pattern as the first button, mapping this button to 2.
			if (_no2RadioButton.Checked == true)
			{
				_rating = 2;
			}
		}

		/// <summary>
		/// Radio button click event.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void _no3RadioButton_CheckedChanged(object sender, System.EventArgs e)
		{
			// Maps this button to 3, ignoring its uncheck event.
			if (_no3RadioButton.Checked == true)
			{
				_rating = 3;
			}
		}

		/// <summary>
		/// Radio button click event.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void _no4RadioButton_CheckedChanged(object sender, System.EventArgs e)
		{
			// Maps this button to 4, ignoring its uncheck event.
			if (_no4RadioButton.Checked == true)
			{
				_rating = 4;
			}
		}

		/// <summary>
		/// Radio button click event.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void _no5RadioButton_CheckedChanged(object sender, System.EventArgs e)
		{
			// Maps this button to 5, the top of the scale next to the Outstanding label.
			if (_no5RadioButton.Checked == true)
			{
				_rating = 5;
			}
		}
	}
}
