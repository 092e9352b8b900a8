/*
 * A find-and-replace dialog that searches the rows of a ListView passed in by the caller. Each row
 * matches on its text or, when its Tag is a string, on that value. Find Next, Replace and Replace
 * All share one window of row indexes and one option set, and the text boxes, check boxes and
 * direction buttons reset these whenever they change. Replace edits the row a previous find left
 * selected, checks the new name against the owning MainForm for duplicates, then moves to the next
 * match. Replace All repeats that until no match remains, and the owner must be a MainForm for
 * Replace to work.
 */
using System;
using System.Drawing;
using System.Security;
using System.Text;
using System.Text.RegularExpressions;
using System.ComponentModel;
using System.Windows.Forms;

using Calterix.Framework.IO;
using Calterix.Framework.Log;
using Calterix.DevAssistant.Configuration;

namespace Calterix.DevAssistant
{
	/// <summary>
	/// Summary description for ReplacementDialog.
	/// </summary>
	public class ReplacementDialog : System.Windows.Forms.Form
	{
		private System.ComponentModel.Container components;

		#region Declaration of Variables

		private System.Windows.Forms.TextBox       _txtOldValue;
		private System.Windows.Forms.TextBox       _txtNewValue;

		private System.Windows.Forms.Button        _btnClose;
		private System.Windows.Forms.Button        _btnReplaceAll;
		private System.Windows.Forms.Button        _btnReplace;
		private System.Windows.Forms.Button        _btnFindNext;

		private System.Windows.Forms.CheckBox      _wholeWordCheckBox;
		private System.Windows.Forms.CheckBox      _matchCaseCheckBox;

		private System.Windows.Forms.RadioButton   _upRadioButton;
		private System.Windows.Forms.RadioButton   _downRadioButton;

		private System.Windows.Forms.Label         _findWhatLabel;
		private System.Windows.Forms.Label         _replaceWithLabel;

		private System.Windows.Forms.GroupBox      _serachOptionsGroupBox;
		private System.Windows.Forms.GroupBox      _directionGroupBox;

		/// <summary>
		/// Counts the matches found since the last reset; a count of zero makes FindNext report
		/// that nothing matched, rather than that the search has finished.
		/// </summary>
		private int                                _matchCount;
		/// <summary>
		/// _searchStart and _searchEndIndex bound, inclusively, the rows not yet searched: a
		/// forward find raises the start past each match and a reverse find lowers the end below
		/// it.
		/// </summary>
		private int                                _searchStart;
		private int                                _searchEndIndex;

		private string                             _findWhat;
		private string                             _replaceWith;

		/// <summary>
		/// Reuses the RichTextBoxFinds flags MatchCase, WholeWord and Reverse as this dialog's own
		/// option set; it starts with no flags.
		/// </summary>
		private RichTextBoxFinds                   _searchOption;

		private ListView                           _resourceDetailListView;
		#endregion

		public ReplacementDialog (ListView resourceDetailListView)
		{
			InitializeComponent();
			ApplyCulture();
			ChangeSize();

			_resourceDetailListView = resourceDetailListView;

			_searchStart    = 0;
			_matchCount     = 0;
			// The window starts as the whole list; with no rows it is 0..-1, which FindNext treats
			// as empty.
			_searchEndIndex = _resourceDetailListView.Items.Count-1;
		}

		#region Change Size
		private void ChangeSize()
		{
			_btnReplace.Height         = DevAssistantConfigurationSettings.ButtonHeight;
			_btnReplaceAll.Height      = DevAssistantConfigurationSettings.ButtonHeight;
			_btnFindNext.Height        = DevAssistantConfigurationSettings.ButtonHeight;
			_btnClose.Height           = DevAssistantConfigurationSettings.ButtonHeight;
		}
		#endregion

		#region Apply Culture
		private void ApplyCulture()
		{
			this.Text                       = DevAssistantConfigurationSettings.ResourceManager.GetString("FormTitle.ReplacementDialog");
			_findWhatLabel.Text             = DevAssistantConfigurationSettings.ResourceManager.GetString("Label.LookFor");
			_replaceWithLabel.Text          = DevAssistantConfigurationSettings.ResourceManager.GetString("Label.ReplaceWith");
			_serachOptionsGroupBox.Text     = DevAssistantConfigurationSettings.ResourceManager.GetString("GroupBox.SearchOptions");
			_matchCaseCheckBox.Text         = DevAssistantConfigurationSettings.ResourceManager.GetString("CheckBox.MatchCase");
			_wholeWordCheckBox.Text         = DevAssistantConfigurationSettings.ResourceManager.GetString("CheckBox.MatchWholeWord");
			_directionGroupBox.Text         = DevAssistantConfigurationSettings.ResourceManager.GetString("GroupBox.Direction");
			_upRadioButton.Text             = DevAssistantConfigurationSettings.ResourceManager.GetString("RadioButton.Up");
			_downRadioButton.Text           = DevAssistantConfigurationSettings.ResourceManager.GetString("RadioButton.Down");
			_btnReplace.Text                = DevAssistantConfigurationSettings.ResourceManager.GetString("Button.Replace");
			_btnReplaceAll.Text             = DevAssistantConfigurationSettings.ResourceManager.GetString("Button.ReplaceAll");
			_btnFindNext.Text               = DevAssistantConfigurationSettings.ResourceManager.GetString("Button.FindNext");
			_btnClose.Text                  = DevAssistantConfigurationSettings.ResourceManager.GetString("Button.Close");
		}

		private void ChangeToXPStyleForButtonBase()
		{
			// Buttons are restyled only when the OS major version is above 4 and the minor above
			// 0, the visual style option equals 1 and a manifest file sits beside the executable.
			if(Environment.OSVersion.Version.Major > 4 && 
				Environment.OSVersion.Version.Minor > 0 &&
				DevAssistantOptionSettings.WindowsVisualStyle == 1 &&
				FileManager.Exists(Application.ExecutablePath + ".manifest"))
			{
				// Top-level buttons are restyled here; the recursive call reaches buttons nested
				// inside containers such as the group boxes.
				for(int count = 0;count<this.Controls.Count;count++)
				{
					if(this.Controls[count] is ButtonBase)
					{
						((ButtonBase) this.Controls[count]).FlatStyle =  FlatStyle.System;
					}

					RecursivelyFormatForWinXP(this.Controls[count]);
				}
			}
		}

		/// <summary>
		/// Walks the control tree depth first, setting every ButtonBase at any depth to the system
		/// flat style.
		/// </summary>
		private void RecursivelyFormatForWinXP(Control control)
		{
			for(int count = 0;count<control.Controls.Count;count++)
			{
				if(control.Controls[count] is ButtonBase)
				{
					((ButtonBase) control.Controls[count]).FlatStyle =  FlatStyle.System;
				}
				
				if(control.Controls.Count>0)
				{
					RecursivelyFormatForWinXP(control.Controls[count]);
				}				
			}
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			// We need to do this after the form is fully loaded otherwise it will not work.
			ChangeToXPStyleForButtonBase();

			// All action buttons stay disabled until the find text is non-blank; checking Down
			// raises CheckedChanged, so Direction_Click clears the Reverse flag and resets the
			// search window before first use.
			_btnFindNext.Enabled = false;
			_btnReplace.Enabled  = false;
			_btnReplaceAll.Enabled = false;
			_downRadioButton.Checked = true;		
		}

		#endregion

		protected override void Dispose( bool disposing )
		{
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
			this._btnFindNext.Click += new System.EventHandler(this._findNextButton_Click);
			// 
			// _wholeWordCheckBox
			// 
			this._wholeWordCheckBox.Location = new System.Drawing.Point(8, 40);
			this._wholeWordCheckBox.Name = "_wholeWordCheckBox";
			this._wholeWordCheckBox.Size = new System.Drawing.Size(216, 23);
			this._wholeWordCheckBox.TabIndex = 5;
			this._wholeWordCheckBox.Text = "Match whole word only";
			this._wholeWordCheckBox.CheckedChanged += new System.EventHandler(this._wholeWordCheckBox_CheckedChanged);
			// 
			// _matchCaseCheckBox
			// 
			this._matchCaseCheckBox.Location = new System.Drawing.Point(8, 17);
			this._matchCaseCheckBox.Name = "_matchCaseCheckBox";
			this._matchCaseCheckBox.Size = new System.Drawing.Size(168, 24);
			this._matchCaseCheckBox.TabIndex = 4;
			this._matchCaseCheckBox.Text = "Match case";
			this._matchCaseCheckBox.CheckedChanged += new System.EventHandler(this._matchCaseCheckBox_CheckedChanged);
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
			this._downRadioButton.Tag = "Down";
			this._downRadioButton.Text = "Down";
			this._downRadioButton.CheckedChanged += new System.EventHandler(this.Direction_Click);
			// 
			// _upRadioButton
			// 
			this._upRadioButton.Location = new System.Drawing.Point(8, 17);
			this._upRadioButton.Name = "_upRadioButton";
			this._upRadioButton.Size = new System.Drawing.Size(67, 24);
			this._upRadioButton.TabIndex = 0;
			this._upRadioButton.Tag = "Up";
			this._upRadioButton.Text = "Up";
			this._upRadioButton.CheckedChanged += new System.EventHandler(this.Direction_Click);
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
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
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

		private void _btnClose_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		#region Replace All
		/// <summary>
		/// Each Replace call ends with FindNext, which selects the next match; the loop stops once
		/// FindNext returns -1, after its information message has been shown.
		/// </summary>
		private void _btnReplaceAll_Click(object sender, System.EventArgs e)
		{
			while(Replace()>=0);
			
			DevAssistantConfigurationSettings.CommandManager.UpdateCommandStatus();
		}
		#endregion

		#region private RegexOptions DetermineRegexOptions()
		private RegexOptions DetermineRegexOptions() 
		{
			RegexOptions regexOptions = RegexOptions.None;

			// .Compiled must be set if you want to maximize perf
			regexOptions = RegexOptions.Compiled;

			if(!_matchCaseCheckBox.Checked)
			{
				regexOptions |= RegexOptions.IgnoreCase;
			}

			return regexOptions;
		}
		#endregion

		#region FindNextInCurrentResourceFile
		/// <summary>
		/// Escapes the find text so it matches literally and wraps it for whole-word search. It
		/// then scans one row at a time from searchStart toward the end, or toward row 0 in
		/// reverse, and returns the first row whose text or string Tag matches, or -1. The caller
		/// must pass a valid start row, since that row is read before any bounds check.
		/// </summary>
		private int FindNextInCurrentResourceFile(string findWhat, int searchStart, RichTextBoxFinds searchOption)
		{
			int current   = searchStart;
			bool success  = false;
			int matchPos  = -1;
			ListViewItem item = null;
			Regex regex       = null;
			RegexOptions options = RegexOptions.Compiled;

			findWhat = Regex.Escape(findWhat);

			// Example: "Name" becomes (^|\W+)Name(\W+|$), which matches "First Name" but not
			// "Names", because a word character follows.
			if((searchOption & RichTextBoxFinds.WholeWord) == RichTextBoxFinds.WholeWord)
				findWhat = @"(^|\W+)" + findWhat + @"(\W+|$)";

			if((searchOption & RichTextBoxFinds.MatchCase) != RichTextBoxFinds.MatchCase)
				options |= RegexOptions.IgnoreCase;

			regex = new Regex(findWhat, options);

			do
			{
				item = (ListViewItem)_resourceDetailListView.Items[current];
				Match match = regex.Match(item.Text);
				success = match.Success;

				// If we do not find from the text, we try to look 
				// for the text from the value column which is ListViewItem.Tag;
				if(!success && item.Tag is string)
				{
					match   = regex.Match(item.Tag.ToString());
					success = match.Success;
				}

				if(success)
					matchPos = current;

				// The index moves after the match test, so the loop condition checks the next row,
				// while a success ends the loop with matchPos already set.
				if((searchOption & RichTextBoxFinds.Reverse) == RichTextBoxFinds.Reverse)
					current--;
				else
					current++;
			}
			while(current>=0 && current<_resourceDetailListView.Items.Count && !success);

			return matchPos;
		}
		#endregion

		#region _findNextButton_Click
		private void _findNextButton_Click(object sender, System.EventArgs eArgs)
		{
			FindNext();
		}
		#endregion

		#region FindNext
		/// <summary>
		/// Searches the remaining window in the chosen direction, then selects the match, scrolls
		/// to it and shrinks the window past it. When nothing is found it shows a message and
		/// returns -1, which also ends Replace All.
		/// </summary>
		private int FindNext()
		{
			int searchStart  = _searchStart;
			int matchPostion = -1;

			// A reverse search starts at the bottom of the window, a forward search at its top.
			if((_searchOption & RichTextBoxFinds.Reverse) == RichTextBoxFinds.Reverse)
			{
				searchStart = _searchEndIndex;			
			}

			// Skips the search when the window or the find text is empty, which also keeps the
			// scan from indexing into an empty list.
			if(_searchStart>=0 && _findWhat.Length>0 && _searchEndIndex >= _searchStart)
			{
				matchPostion = FindNextInCurrentResourceFile(_findWhat, searchStart, _searchOption);
			}

			if(matchPostion>=0)
			{
				_matchCount++;
				_resourceDetailListView.SelectedItems.Clear();
				_resourceDetailListView.Items[matchPostion].Selected = true;
				_resourceDetailListView.Focus();
				_resourceDetailListView.EnsureVisible(matchPostion);

				// Example with five rows searching forward: a match at row 2 sets the start to 3,
				// so the next find begins at row 3; searching up, a match at row 2 sets the end to
				// 1.
				if((_searchOption & RichTextBoxFinds.Reverse) == RichTextBoxFinds.Reverse)
				{
					_searchEndIndex = matchPostion - 1;
				}
				else
				{
					_searchStart = matchPostion + 1;
				}
			}
			else
			{
				string message = string.Empty;

				if(_matchCount == 0)
				{
					message = DevAssistantConfigurationSettings.ResourceManager.GetString("Message.NoMatchFoundInResourceFile");
				}
				else
				{
					message = DevAssistantConfigurationSettings.ResourceManager.GetString("Message.FinishSearchingInResourceFile");
				}

				string title = DevAssistantConfigurationSettings.ResourceManager.GetString("Message.Information");
				MessageBox.Show(this,message,title, MessageBoxButtons.OK,MessageBoxIcon.Information);
			}

			return matchPostion;
		}
		#endregion

		private void _txtOldValue_TextChanged(object sender, System.EventArgs e)
		{
			// A new find text restarts the match count and the search over the whole list.
			_matchCount = 0;
			_searchStart     = 0;
			_searchEndIndex  = _resourceDetailListView.Items.Count-1;

			// Find Next needs only the find text; Replace and Replace All also need non-blank
			// replacement text, and both values are stored trimmed.
			if(_txtOldValue.Text.Trim() != String.Empty)
			{
				_btnFindNext.Enabled = true;
				_findWhat = _txtOldValue.Text.Trim();

				if(_txtNewValue.Text.Trim() != String.Empty)
				{
					_replaceWith = _txtNewValue.Text.Trim();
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
				_btnReplace.Enabled  = false;
				_btnReplaceAll.Enabled = false;
			}
		}

		private void _btnReplace_Click(object sender, System.EventArgs e)
		{
			Replace();
		}

		/// <summary>
		/// Works on the first selected row, which FindNext leaves selected, applying the escaped
		/// find text to the name and, when the Tag holds a string, to the value column; whole-word
		/// matching is not applied here. The replacement text goes through Regex.Replace, so $
		/// sequences in it act as substitutions. Whatever happens to the row, it ends by calling
		/// FindNext and returns that result.
		/// </summary>
		private int Replace()
		{
			string message = string.Empty;
			string title   = string.Empty;

			if(_resourceDetailListView.SelectedItems.Count>0)
			{
				ListViewItem item = _resourceDetailListView.SelectedItems[0];

				string oldTextInNameColumn  = item.Text;
				string oldTextInValueColumn = (string) item.SubItems[1].Text;

				Regex regex       = null;
				RegexOptions options = RegexOptions.Compiled;

				if((_searchOption & RichTextBoxFinds.MatchCase) != RichTextBoxFinds.MatchCase)
					options |= RegexOptions.IgnoreCase;

				regex = new Regex(Regex.Escape(_findWhat), options);
				string newTextInNameColumn = regex.Replace(oldTextInNameColumn, _replaceWith);

				// First check whether there is any duplicated names.
				if((string.Compare(newTextInNameColumn, oldTextInNameColumn, true) != 0) && 
					(string.Compare(((MainForm) this.Owner).DetermineUnusedResourceName(newTextInNameColumn), newTextInNameColumn, true) != 0))
				{
					message = string.Format(DevAssistantConfigurationSettings.ResourceManager.GetString("Message.ResourceDuplicated"),newTextInNameColumn);
					title   = DevAssistantConfigurationSettings.ResourceManager.GetString("Message.Error");
					MessageBox.Show(this,message,title, MessageBoxButtons.OK,MessageBoxIcon.Error);
				}
				else
				{
					item.Text = newTextInNameColumn;
					if(item.Tag is string)
					{
						// The Tag is kept equal to the value column so that later searches see the
						// replaced value.
						item.SubItems[1].Text = regex.Replace(oldTextInValueColumn, _replaceWith);
						item.Tag  = item.SubItems[1].Text;
					}

					// Only a real change marks the owner's resources as modified and re-runs its
					// selection handler for the list.
					if((item.Text      != oldTextInNameColumn) || 
						item.SubItems[1].Text  != oldTextInValueColumn)
					{
						((MainForm) this.Owner).StringResourceModified = true;
						((MainForm) this.Owner)._resourceDetailListView_SelectedIndexChanged(_resourceDetailListView, new EventArgs());
					}
					else
					{
						// Nothing changed, so the owner's modified flag keeps its current value.
					}

					DevAssistantConfigurationSettings.CommandManager.UpdateCommandStatus();
				}
			}

			return FindNext();
		}

		/// <summary>
		/// Changing direction resets the search window to the whole list and clears the selection,
		/// but keeps the match count; the radio button's Tag, not its text, picks the direction.
		/// </summary>
		private void Direction_Click(object sender, System.EventArgs eArgs)
		{
			_searchStart     = 0;
			_searchEndIndex  = _resourceDetailListView.Items.Count-1;
			_resourceDetailListView.SelectedItems.Clear();

			if(((RadioButton) sender).Tag.ToString() == "Up")
			{
				_searchOption |= RichTextBoxFinds.Reverse;
			}
			else
			{
				_searchOption &= ~RichTextBoxFinds.Reverse;
			}
		}

		/// <summary>
		/// The replace buttons are enabled only while both text boxes hold non-blank text.
		/// </summary>
		private void _txtNewValue_TextChanged(object sender, System.EventArgs e)
		{
			if(_txtOldValue.Text.Trim() != String.Empty && _txtNewValue.Text.Trim() != String.Empty)
			{
				_replaceWith = _txtNewValue.Text.Trim();
				_btnReplace.Enabled = true;
				_btnReplaceAll.Enabled = true;
			}
			else
			{
				_btnReplace.Enabled = false;
				_btnReplaceAll.Enabled = false;
			}
		}

		/// <summary>
		/// Toggling this option resets the window and the match count, and clears the selection so
		/// Replace has no stale row to edit.
		/// </summary>
		private void _matchCaseCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			_searchStart     = 0;
			_matchCount      = 0;
			_searchEndIndex  = _resourceDetailListView.Items.Count-1;
			_resourceDetailListView.SelectedItems.Clear();

			if(((CheckBox) sender).Checked)
			{
				_searchOption |= RichTextBoxFinds.MatchCase;
			}
			else
			{
				_searchOption &= ~RichTextBoxFinds.MatchCase;
			}
		}

		/// <summary>
		/// The same reset as for match case, toggling the WholeWord flag instead.
		/// </summary>
		private void _wholeWordCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			_searchStart     = 0;
			_matchCount      = 0;
			_searchEndIndex  = _resourceDetailListView.Items.Count-1;
			_resourceDetailListView.SelectedItems.Clear();

			if(((CheckBox) sender).Checked)
			{
				_searchOption |= RichTextBoxFinds.WholeWord;
			}
			else
			{
				_searchOption &= ~RichTextBoxFinds.WholeWord;
			}
		}
	}
}
