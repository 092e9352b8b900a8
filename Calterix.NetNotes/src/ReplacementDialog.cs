/*
 * Collects a search string, a replacement string, match-case and whole-word flags and an up/down
 * direction, and passes them straight to the owning ArticleEditor's Find and Replace methods on
 * each button click. Construction builds the controls, then swaps in localized captions and
 * configured button heights. Loading then may switch buttons to system drawing, disables the
 * action buttons and selects Down. The TextChanged handlers keep Find Next enabled only for
 * non-blank search text, and the replace buttons only when both fields are non-blank. A shared
 * match counter, reset whenever the search text or direction changes, decides which message a
 * failed Find Next shows.
 */
#region Using directives

using System;
using System.Text;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using Calterix.NetNotes.Configuration;
using Calterix.NetNotes.Components;
using Calterix.Framework.IO;
#endregion

namespace Calterix.NetNotes
{
    /// <summary>
    /// Find-and-replace dialog bound to one ArticleEditor; all searching and replacing is done by
    /// that editor, this form only gathers options and reports when nothing more is found.
    /// </summary>
    public class ReplacementDialog : System.Windows.Forms.Form
    {
        #region Private Variables

        private System.Windows.Forms.TextBox _txtOldValue;
        /// <summary>
        /// The editor that performs every find and replace; it is stored without a null check and
        /// each action button handler calls into it.
        /// </summary>
        private ArticleEditor _opener;
        /// <summary>
        /// Successful Find Next results since the last reset; incremented only in
        /// _btnFindNext_Click and set back to 0 by a search-text change or by either direction
        /// button's CheckedChanged.
        /// </summary>
        private int count = 0;
        private System.Windows.Forms.TextBox _txtNewValue;
        private System.Windows.Forms.Button _btnClose;
        private System.Windows.Forms.Button _btnReplaceAll;
        private System.Windows.Forms.Button _btnReplace;
        private System.Windows.Forms.Button _btnFindNext;
        private System.Windows.Forms.CheckBox _wholeWordCheckBox;
        private System.Windows.Forms.CheckBox _matchCaseCheckBox;
        private System.Windows.Forms.RadioButton _upRadioButton;
        private System.Windows.Forms.RadioButton _downRadioButton;
        private System.Windows.Forms.Label _findWhatLabel;
        private System.Windows.Forms.Label _replaceWithLabel;
        private System.Windows.Forms.GroupBox _serachOptionsGroupBox;
        private System.Windows.Forms.GroupBox _directionGroupBox;
       
        /// <summary>
        /// InitializeComponent never assigns this container, so it stays null and the check in
        /// Dispose skips it.
        /// </summary>
        private System.ComponentModel.Container components = null;

        #endregion Private Variables

        #region Construction

        /// <summary>
        /// The opener is only stored here; nothing in the constructor calls it, so the editor is
        /// first used on a button click.
        /// </summary>
        public ReplacementDialog(ArticleEditor opener)
        {
            _opener = opener;
            InitializeComponent();
            // Runs after InitializeComponent because the controls must exist; it overwrites the
            // designer's default captions with localized ones.
            ApplyCulture();
            // Button heights come from configuration and replace the designer's 28 pixels.
            ChangeSize();
        }

        #endregion Construction

        #region Private Methods

        /// <summary>
        /// Only heights change and the locations stay at the designer's 8, 45, 82 and 118 pixels,
        /// so a height above 36 makes buttons overlap; with 40, Replace spans 8 to 48 and covers
        /// the top of Replace All at 45.
        /// </summary>
        private void ChangeSize()
        {
            _btnReplace.Height = NetNotesConfigurationSettings.ButtonHeight;
            _btnReplaceAll.Height = NetNotesConfigurationSettings.ButtonHeight;
            _btnFindNext.Height = NetNotesConfigurationSettings.ButtonHeight;
            _btnClose.Height = NetNotesConfigurationSettings.ButtonHeight;
        }

        /// <summary>
        /// Each caption, including the form title, is looked up by a fixed resource key, and the
        /// returned string replaces the designer's English text.
        /// </summary>
        private void ApplyCulture()
        {
            Text = NetNotesConfigurationSettings.ResourceManager.GetString("FormTitle.ReplacementDialog");

            _findWhatLabel.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Label.LookFor");
            _replaceWithLabel.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Label.ReplaceWith");
            _serachOptionsGroupBox.Text = NetNotesConfigurationSettings.ResourceManager.GetString("GroupBox.SearchOptions");
            _matchCaseCheckBox.Text = NetNotesConfigurationSettings.ResourceManager.GetString("CheckBox.MatchCase");
            _wholeWordCheckBox.Text = NetNotesConfigurationSettings.ResourceManager.GetString("CheckBox.MatchWholeWord");
            _directionGroupBox.Text = NetNotesConfigurationSettings.ResourceManager.GetString("GroupBox.Direction");
            _upRadioButton.Text = NetNotesConfigurationSettings.ResourceManager.GetString("RadioButton.Up");
            _downRadioButton.Text = NetNotesConfigurationSettings.ResourceManager.GetString("RadioButton.Down");
            _btnReplace.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Button.Replace");
            _btnReplaceAll.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Button.ReplaceAll");
            _btnFindNext.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Button.FindNext");
            _btnClose.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Button.Close");
        }

        private void ChangeToXPStyleForButtonBase()
        {
            // Needs Major above 4 and Minor above 0 together, so 5.1 qualifies and 6.0 does not;
            // the visual-style option must be 1 and a manifest must sit next to the executable.
            if (Environment.OSVersion.Version.Major > 4 && Environment.OSVersion.Version.Minor > 0
                && NetNotesOptionSettings.WindowsVisualStyle == 1
                && FileManager.Exists(Application.ExecutablePath + ".manifest") == true)
            {
                // Only the form's direct children are tested here; the four push buttons are
                // direct children, while the group boxes are not ButtonBase and their contents are
                // reached through the recursive call.
                for (int i = 0; i < Controls.Count; i++)
                {
                    // FlatStyle.System lets the operating system draw the control.
                    if (Controls[i] is ButtonBase)
                        ((ButtonBase)Controls[i]).FlatStyle = FlatStyle.System;

                    // Check boxes and radio buttons sit inside group boxes, so nested controls are
                    // styled as well.
                    RecursivelyFormatForWinXP(Controls[i]);
                }
            }
        }

        //Recursive call made to get all nested controls for the parent container
        private void RecursivelyFormatForWinXP(Control control)
        {
            // Depth-first walk over the children of control; a child without children makes the
            // loop run zero times, which ends that branch, so here the walk goes form, group box,
            // then check box or radio button.
            for (int i = 0; i < control.Controls.Count; i++)
            {
                if (control.Controls[i] is ButtonBase)
                    ((ButtonBase)control.Controls[i]).FlatStyle = FlatStyle.System;

                // Recurses into every child, whether or not it is a ButtonBase, so buttons nested
                // in any container are reached.
                if (control.Controls.Count > 0)
                    RecursivelyFormatForWinXP(control.Controls[i]);
            }
        }

        #endregion Private Methods

        #region Overridden Methods

        /// <summary>
        /// Runs when the form is first shown, after the constructor has built and captioned the
        /// controls; base.OnLoad raises the Load event before this dialog's own setup.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            ChangeToXPStyleForButtonBase();
            // No TextChanged has fired for the empty fields yet, so the buttons are disabled here
            // by hand.
            _btnFindNext.Enabled = false;
            _btnReplace.Enabled = false;
            _btnReplaceAll.Enabled = false;

            // Down is the default direction; checking it raises CheckedChanged, which resets
            // count.
            _downRadioButton.Checked = true;
        }

        #endregion Overridden Methods

        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // components is released only on an explicit Dispose, not from a finalizer;
            // base.Dispose runs in both cases.
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }


        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this._findWhatLabel = new System.Windows.Forms.Label();
            this._replaceWithLabel = new System.Windows.Forms.Label();
            this._txtOldValue = new System.Windows.Forms.TextBox();
            this._txtNewValue = new System.Windows.Forms.TextBox();
            this._btnClose = new System.Windows.Forms.Button();
            this._btnReplaceAll = new System.Windows.Forms.Button();
            this._btnReplace = new System.Windows.Forms.Button();
            this._btnFindNext = new System.Windows.Forms.Button();
            this._wholeWordCheckBox = new System.Windows.Forms.CheckBox();
            this._matchCaseCheckBox = new System.Windows.Forms.CheckBox();
            this._serachOptionsGroupBox = new System.Windows.Forms.GroupBox();
            this._directionGroupBox = new System.Windows.Forms.GroupBox();
            this._downRadioButton = new System.Windows.Forms.RadioButton();
            this._upRadioButton = new System.Windows.Forms.RadioButton();
            this._serachOptionsGroupBox.SuspendLayout();
            this._directionGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // _findWhatLabel
            // 
            this._findWhatLabel.Location = new System.Drawing.Point(14, 11);
            this._findWhatLabel.Name = "_findWhatLabel";
            this._findWhatLabel.Size = new System.Drawing.Size(125, 22);
            this._findWhatLabel.TabIndex = 0;
            this._findWhatLabel.Text = "Find what:";
            // 
            // _replaceWithLabel
            // 
            this._replaceWithLabel.Location = new System.Drawing.Point(14, 42);
            this._replaceWithLabel.Name = "_replaceWithLabel";
            this._replaceWithLabel.Size = new System.Drawing.Size(125, 22);
            this._replaceWithLabel.TabIndex = 1;
            this._replaceWithLabel.Text = "Replace with:";
            // 
            // _txtOldValue
            // 
            this._txtOldValue.Location = new System.Drawing.Point(145, 8);
            this._txtOldValue.Name = "_txtOldValue";
            this._txtOldValue.Size = new System.Drawing.Size(240, 20);
            this._txtOldValue.TabIndex = 2;
            this._txtOldValue.Text = "";
            this._txtOldValue.TextChanged += new System.EventHandler(this._txtOldValue_TextChanged);
            // 
            // _txtNewValue
            // 
            this._txtNewValue.Location = new System.Drawing.Point(145, 39);
            this._txtNewValue.Name = "_txtNewValue";
            this._txtNewValue.Size = new System.Drawing.Size(240, 20);
            this._txtNewValue.TabIndex = 3;
            this._txtNewValue.Text = "";
            this._txtNewValue.TextChanged += new System.EventHandler(this._txtNewValue_TextChanged);
            // 
            // _btnClose
            // 
            this._btnClose.Location = new System.Drawing.Point(394, 118);
            this._btnClose.Name = "_btnClose";
            this._btnClose.Size = new System.Drawing.Size(131, 28);
            this._btnClose.TabIndex = 7;
            this._btnClose.Text = "Close";
            this._btnClose.Click += new System.EventHandler(this._btnClose_Click);
            // 
            // _btnReplaceAll
            // 
            this._btnReplaceAll.Location = new System.Drawing.Point(394, 45);
            this._btnReplaceAll.Name = "_btnReplaceAll";
            this._btnReplaceAll.Size = new System.Drawing.Size(131, 28);
            this._btnReplaceAll.TabIndex = 5;
            this._btnReplaceAll.Text = "Replace All";
            this._btnReplaceAll.Click += new System.EventHandler(this._btnReplaceAll_Click);
            // 
            // _btnReplace
            // 
            this._btnReplace.Location = new System.Drawing.Point(394, 8);
            this._btnReplace.Name = "_btnReplace";
            this._btnReplace.Size = new System.Drawing.Size(131, 28);
            this._btnReplace.TabIndex = 4;
            this._btnReplace.Text = "Replace";
            this._btnReplace.Click += new System.EventHandler(this._btnReplace_Click);
            // 
            // _btnFindNext
            // 
            this._btnFindNext.Location = new System.Drawing.Point(394, 82);
            this._btnFindNext.Name = "_btnFindNext";
            this._btnFindNext.Size = new System.Drawing.Size(131, 28);
            this._btnFindNext.TabIndex = 6;
            this._btnFindNext.Text = "Find Next";
            this._btnFindNext.Click += new System.EventHandler(this._btnFindNext_Click);
            // 
            // _wholeWordCheckBox
            // 
            this._wholeWordCheckBox.Location = new System.Drawing.Point(8, 40);
            this._wholeWordCheckBox.Name = "_wholeWordCheckBox";
            this._wholeWordCheckBox.Size = new System.Drawing.Size(216, 23);
            this._wholeWordCheckBox.TabIndex = 5;
            this._wholeWordCheckBox.Text = "Match whole word only";
            // 
            // _matchCaseCheckBox
            // 
            this._matchCaseCheckBox.Location = new System.Drawing.Point(8, 17);
            this._matchCaseCheckBox.Name = "_matchCaseCheckBox";
            this._matchCaseCheckBox.Size = new System.Drawing.Size(168, 24);
            this._matchCaseCheckBox.TabIndex = 4;
            this._matchCaseCheckBox.Text = "Match case";
            // 
            // _serachOptionsGroupBox
            // 
            this._serachOptionsGroupBox.Controls.Add(this._matchCaseCheckBox);
            this._serachOptionsGroupBox.Controls.Add(this._wholeWordCheckBox);
            this._serachOptionsGroupBox.Location = new System.Drawing.Point(14, 74);
            this._serachOptionsGroupBox.Name = "_serachOptionsGroupBox";
            this._serachOptionsGroupBox.Size = new System.Drawing.Size(235, 72);
            this._serachOptionsGroupBox.TabIndex = 8;
            this._serachOptionsGroupBox.TabStop = false;
            this._serachOptionsGroupBox.Text = "Search Options";
            // 
            // _directionGroupBox
            // 
            this._directionGroupBox.Controls.Add(this._downRadioButton);
            this._directionGroupBox.Controls.Add(this._upRadioButton);
            this._directionGroupBox.Location = new System.Drawing.Point(257, 74);
            this._directionGroupBox.Name = "_directionGroupBox";
            this._directionGroupBox.Size = new System.Drawing.Size(128, 72);
            this._directionGroupBox.TabIndex = 9;
            this._directionGroupBox.TabStop = false;
            this._directionGroupBox.Text = "Direction";
            // 
            // _downRadioButton
            // 
            this._downRadioButton.Location = new System.Drawing.Point(8, 40);
            this._downRadioButton.Name = "_downRadioButton";
            this._downRadioButton.Size = new System.Drawing.Size(94, 23);
            this._downRadioButton.TabIndex = 1;
            this._downRadioButton.Text = "Down";
            this._downRadioButton.CheckedChanged += new System.EventHandler(this._downRadioButton_CheckedChanged);
            // 
            // _upRadioButton
            // 
            this._upRadioButton.Location = new System.Drawing.Point(8, 17);
            this._upRadioButton.Name = "_upRadioButton";
            this._upRadioButton.Size = new System.Drawing.Size(67, 24);
            this._upRadioButton.TabIndex = 0;
            this._upRadioButton.Text = "Up";
            this._upRadioButton.CheckedChanged += new System.EventHandler(this._upRadioButton_CheckedChanged);
            // 
            // ReplacementDialog
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(8, 18);
            this.ClientSize = new System.Drawing.Size(544, 161);
            this.Controls.Add(this._directionGroupBox);
            this.Controls.Add(this._serachOptionsGroupBox);
            this.Controls.Add(this._btnFindNext);
            this.Controls.Add(this._btnClose);
            this.Controls.Add(this._btnReplaceAll);
            this.Controls.Add(this._btnReplace);
            this.Controls.Add(this._txtNewValue);
            this.Controls.Add(this._txtOldValue);
            this.Controls.Add(this._replaceWithLabel);
            this.Controls.Add(this._findWhatLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "ReplacementDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Replace";
            this._serachOptionsGroupBox.ResumeLayout(false);
            this._directionGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region Event methods

        private void _btnClose_Click(object sender, System.EventArgs e)
        {
            // Close only ends this dialog; text already replaced in the editor stays replaced.
            Close();
        }

        private void _btnReplaceAll_Click(object sender, System.EventArgs e)
        {
            // Repeats single replacements until the editor reports no further match, so the loop
            // ends only when Replace returns false; no count is kept and no message is shown.
            while (_opener.Replace(_txtOldValue.Text, _txtNewValue.Text, _matchCaseCheckBox.Checked, _wholeWordCheckBox.Checked, _upRadioButton.Checked))
            {
                // Empty body: the Replace call in the condition does the work, and the options are
                // read again on every pass.
                ;
            }
            
            // Runs once after the whole batch, so command states reflect the edited article.
            NetNotesConfigurationSettings.CommandManager.UpdateCommandStatus();
        }

        /// <summary>
        /// Builds regex options from the case box alone: unchecked gives Multiline | IgnoreCase,
        /// checked gives Multiline; whole word and direction play no part.
        /// </summary>
        private RegexOptions DetermineRegexOptions()
        {
            RegexOptions option = RegexOptions.None;

            // This assignment replaces None, so the result always contains Multiline.
            option = RegexOptions.Multiline;

            if (!_matchCaseCheckBox.Checked)
            {
                option = option | RegexOptions.IgnoreCase;
            }

            return option;
        }

        private void _btnFindNext_Click(object sender, System.EventArgs e)
        {
            // Passes the raw, untrimmed search text; Trim only governs enabling. The last argument
            // is true only when Up is selected, so Down is sent as false.
            bool result = _opener.Find(_txtOldValue.Text, _matchCaseCheckBox.Checked, _wholeWordCheckBox.Checked, _upRadioButton.Checked);

            if (result)
            {
                // Counts matches found since the search text or direction last changed, so a later
                // miss can tell "never found" from "no more found".
                count++;
            }

            // A miss never changes count, so repeated misses keep showing the same message until a
            // reset or a new match.
            if (!result)
            {
                string message = string.Empty;
                string title = string.Empty;

                // Zero means this search has not matched once; otherwise earlier Find Next clicks
                // already found the matches.
                if (count == 0)
                {
                    // Reached when this search has no hits yet, for example when the first click
                    // after typing new text misses.
                    message = NetNotesConfigurationSettings.ResourceManager.GetString("Message.NoMatchFound");
                }
                else
                {
                    // Example: two hits then a miss leaves count at 2 and lands here.
                    message = NetNotesConfigurationSettings.ResourceManager.GetString("Message.FinishSearching");
                }

                // The same title key is used by the Replace handler's message.
                title = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Information");

                // Passing this as owner keeps the message box modal to this dialog.
                MessageBox.Show(this, message, title, MessageBoxButtons.OK, MessageBoxIcon.Information);

                return;
            }
        }

        private void _txtOldValue_TextChanged(object sender, System.EventArgs e)
        {
            // A new search text starts a fresh search, so the miss message goes back to "no match
            // found".
            count = 0;

            // Whitespace-only text counts as empty, so Find Next stays disabled for it.
            if (_txtOldValue.Text.Trim().Length > 0)
            {
                // Find Next needs only the search text, so it is enabled regardless of the
                // replacement field.
                _btnFindNext.Enabled = true;
                // Replace also needs non-blank replacement text; this must stay the same rule as
                // in _txtNewValue_TextChanged.
                if (_txtNewValue.Text.Trim().Length > 0)
                {
                    _btnReplace.Enabled = true;
                    _btnReplaceAll.Enabled = true;
                }
                else
                {
                    _btnReplace.Enabled = false;
                    _btnReplaceAll.Enabled = false;
                }
            }
            else
            {
                _btnFindNext.Enabled = false;
                _btnReplace.Enabled = false;
                _btnReplaceAll.Enabled = false;
            }
        }

        private void _btnReplace_Click(object sender, System.EventArgs e)
        {
            // Sends the same options as Find Next plus the raw replacement text, one call per
            // click.
            bool result = _opener.Replace(_txtOldValue.Text, _txtNewValue.Text, _matchCaseCheckBox.Checked, _wholeWordCheckBox.Checked, _upRadioButton.Checked);

            // Replace does not update count, so a miss here always reports the finished-search
            // message.
            if (result == false)
            {
                string message = string.Empty;
                string title = string.Empty;

                message = NetNotesConfigurationSettings.ResourceManager.GetString("Message.FinishSearching");
                title = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Information");

                MessageBox.Show(this, message, title, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            // Runs after both outcomes, so command states are refreshed even when nothing was
            // replaced.
            NetNotesConfigurationSettings.CommandManager.UpdateCommandStatus();
        }

        /// <summary>
        /// Switching direction unchecks one button and checks the other, so both handlers fire and
        /// each sets count to 0; after three downward hits, choosing Up means the next miss reports
        /// no match found.
        /// </summary>
        private void _upRadioButton_CheckedChanged(object sender, System.EventArgs e)
        {
            count = 0;
        }

        /// <summary>
        /// Kept identical to the Up handler, so the reset does not depend on which button raised
        /// the change.
        /// </summary>
        private void _downRadioButton_CheckedChanged(object sender, System.EventArgs e)
        {
            count = 0;
        }

        private void _txtNewValue_TextChanged(object sender, System.EventArgs e)
        {
            // Mirrors the rule in _txtOldValue_TextChanged, since either field can change last.
            if (_txtOldValue.Text.Trim().Length > 0 && _txtNewValue.Text.Trim().Length > 0)
            {
                // Find Next is left alone here because its state depends only on the search text.
                _btnReplace.Enabled = true;
                _btnReplaceAll.Enabled = true;
            }
            else
            {
                _btnReplace.Enabled = false;
                _btnReplaceAll.Enabled = false;
            }
        }

        #endregion Event methods
    }
}
