/*
 * Builds a "|"-separated list of HTML attribute names from the attribute checkboxes, and marks
 * editor links that match checked rows of the link list by naming them. It also handles errors,
 * form events and persisted options. UpdateProgressInStatusBar stores _progress and _progressMax
 * and refreshes the status bar. _theStatusBar_DrawItem then reads those fields to paint the
 * progress panel. Column clicks keep the sort column in _linkListViewSortColumn between clicks.
 * Each attribute checkbox handler saves its state as "Y" or "N" in NetNotesOptionSettings.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Text;
using System.Web;
using Calterix.Framework.IO;
using Calterix.Framework.Resources;
using Calterix.Framework.Log;
using Calterix.Framework.Common;
using Calterix.Framework.Html;
using Calterix.Framework.WinForms;
using Calterix.NetNotes.Configuration;
using Calterix.NetNotes.Components;

namespace Calterix.NetNotes.PageImporter
{
	public partial class MainForm : System.Windows.Forms.Form
	{
    /// <summary>
    /// Names are added in the fixed order of the checks below, each with a leading "|". With onload
    /// and style checked, the builder holds "|onload|style", which becomes "onload|style". With
    /// nothing checked, the result is string.Empty.
    /// </summary>
    private string ConcatRemovalHtmlAttributes()
    {
      System.Text.StringBuilder sb = new System.Text.StringBuilder();

      if (_onloadAttrCheckBox.Checked == true)
      {
        sb.Append("|onload");
      }

      if (_classAttrCheckBox.Checked == true)
      {
        sb.Append("|class");
      }

      if (_idAttrCheckBox.Checked == true)
      {
        sb.Append("|id");
      }

      if (_styleAttrCheckBox.Checked == true)
      {
        sb.Append("|style");
      }

      if (_onmouseoutAttrCheckBox.Checked == true)
      {
        sb.Append("|onmouseout");
      }

      if (_onmouseoverAttrCheckBox.Checked == true)
      {
        sb.Append("|onmouseover");
      }

      if (_onmouseupAttrCheckBox.Checked == true)
      {
        sb.Append("|onmouseup");
      }

      if (_onmousedownAttrCheckBox.Checked == true)
      {
        sb.Append("|onmousedown");
      }

      if (_onclickAttrCheckBox.Checked == true)
      {
        sb.Append("|onclick");
      }

      if (_onscrollAttrCheckBox.Checked == true)
      {
        sb.Append("|onscroll");
      }

      string attrString = string.Empty;
      if (sb.Length > 0)
      {
        // Dropping the first character removes the leading "|" of the first name, so separators
        // stay only between names.
        sb.Remove(0, 1);

        attrString = sb.ToString();
      }

      return attrString;
    }

    private void MarkSelectedAttachments()
    {
      foreach (IHTMLElement element in ((WinHtmlEditor) _articleEditor).HtmlDocument2.GetLinks())
      {
        if (element is IHTMLAnchorElement)
        {
          IHTMLAnchorElement anchor = element as IHTMLAnchorElement;
          // The href is URL-decoded and then HTML-decoded before AttachmentIsCheked compares it
          // with the list rows.
          string decodedHref = HttpUtility.HtmlDecode(HttpUtility.UrlDecode(anchor.href));
          // Anchors with null or empty text are skipped, because a match needs both the link text
          // and the URL.
          if (element.innerText != null && element.innerText.Length > 0 &&
            this.AttachmentIsCheked(element.innerText, decodedHref))
          {
            // The "CalterixNetNotes-" name prefix is what marks a link as a chosen attachment. A
            // new Guid is made on each call, so running this again gives an already marked anchor
            // a different name.
            anchor.put_name(string.Concat("CalterixNetNotes-", Guid.NewGuid().ToString()));
          }
        }
      }
    }

    /// <summary>
    /// Only checked rows are searched. A row matches when its Text equals linkName and its second
    /// column (SubItems[1]) equals linkUrl, both compared case-insensitively. The loop stops at the
    /// first match.
    /// </summary>
    private bool AttachmentIsCheked(string linkName, string linkUrl)
    {
      bool isAttachamentIsCheked = false;
      foreach (ListViewItem item in _linkListView.CheckedItems)
      {
        if (String.Compare(linkName, item.Text, true) == 0 &&
          String.Compare(linkUrl, item.SubItems[1].Text, true) == 0)
        {
          isAttachamentIsCheked = true;
          break;
        }
      }

      return isAttachamentIsCheked;
    }

    /// <summary>
    /// The exception is logged in every case. With no message, the detail dialog opens directly.
    /// With a message, a Yes/No error box is shown, and only Yes opens the detail dialog.
    /// </summary>
    private void ReportError(System.Exception exception, string message)
    {
      NetNotesConfigurationSettings.LogManager.Publish(exception);

      DialogResult result = DialogResult.Yes;
      if (message != null && message.Length > 0)
      {
        string Caption = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Error");
        result = MessageBox.Show(this, message, Caption, MessageBoxButtons.YesNo, MessageBoxIcon.Error);
      }

      if (result == DialogResult.Yes)
      {
        using (ErrorDetailDialog dialog = new ErrorDetailDialog(exception))
        {
          dialog.ShowDialog(this);
        }
      }
    }
    
    private void _refreshAttachmentsListButton_Click(object sender, System.EventArgs e)
    {
      // The wait cursor is shown while the link list is rebuilt, then reset to the default.
      Cursor.Current = Cursors.WaitCursor;
      this.PopulateLinkListView();
      Cursor.Current = Cursors.Default;
    }
    
    private void _showAttachmentsListCheckBox_CheckedChanged(object sender, System.EventArgs e)
    {
      if (_showAttachmentsListCheckBox.Checked == true)
      {
        // The option is stored as "Y" or "N" rather than as a bool.
        NetNotesOptionSettings.ShowAttachmentsListIndicator = "Y";
      }
      else
      {
        NetNotesOptionSettings.ShowAttachmentsListIndicator = "N";
      }

      // The panel's visibility follows the checkbox, and UpdateCommandStatus then re-evaluates the
      // command states.
      _attachmentPanel.Visible = _showAttachmentsListCheckBox.Checked;
      this._commandManager.UpdateCommandStatus();
    }

    public void UpdateStatusBar(object sender, StatusChangedEventArgs e)
    {
      this._descStatusBarPanel.Text = e.Message;
    }
    
    public void UpdateProgressInStatusBar(object sender, ArticleEditorStatusChangedEventArgs e)
    {
      // Updates with ProgressMax 0 are ignored, so the bar keeps its last values. Refresh repaints
      // the bar, and the progress panel is drawn by _theStatusBar_DrawItem.
      if (e.ProgressMax != 0)
      {
        _progress = e.Progress;
        _progressMax = e.ProgressMax;
        _theStatusBar.Refresh();
      }

      return;
    }
    
    private void _linkListView_ColumnClick(object sender, ColumnClickEventArgs e)
    {
      // Clicking a new column starts an ascending sort. Clicking the same column again toggles
      // between ascending and descending.
      if (e.Column != _linkListViewSortColumn)
      {
        _linkListViewSortColumn = e.Column;
        _linkListView.Sorting = SortOrder.Ascending;
      }
      else
      {
        if (_linkListView.Sorting == SortOrder.Ascending)
        {
          _linkListView.Sorting = SortOrder.Descending;
        }
        else
        {
          _linkListView.Sorting = SortOrder.Ascending;
        }
      }

      // Sort runs with whatever comparer is set at this point. The comparer for the clicked column
      // and order is assigned on the next line.
      _linkListView.Sort();

      _linkListView.ListViewItemSorter = new ListViewItemComparer(e.Column, _linkListView.Sorting);
    }

    private void _theStatusBar_DrawItem(object sender, System.Windows.Forms.StatusBarDrawItemEventArgs sbdevent)
    {
      if (sbdevent.Panel == this._progressStatusBarPanel)
      {
        int progress = 100;
        // A maximum of zero or less draws an empty bar and avoids dividing by zero.
        if (_progressMax <= 0)
        {
          progress = 0;
        }
        else
        {
          // Multiplying before the integer division keeps precision. For example, 30 of 120 gives
          // 3000 / 120 = 25, so the bar fills a quarter of the panel width.
          progress = 100 * _progress / _progressMax;
        }
        Rectangle rectangle = sbdevent.Bounds;
        rectangle.Width = sbdevent.Bounds.Width * progress / 100;
        sbdevent.Graphics.FillRectangle(Brushes.DarkBlue, rectangle);
      }

      return;
    }

    private void SaveHtmlDialog_Resize(object sender, System.EventArgs e)
    {
      // The panels split the form width in the ratio 3/4, 3/16 and the rest. A form 800 wide gives
      // 600, 150 and 50, and the last panel absorbs any rounding remainder.
      this._descStatusBarPanel.Width = this.Width * 3 / 4;
      this._progressStatusBarPanel.Width = this.Width * 3 / 16;
      this._emptyStatusBarPanel.Width = this.Width -  this._descStatusBarPanel.Width - this._progressStatusBarPanel.Width;
    }

    private void _onmouseupAttrCheckBox_CheckedChanged(object sender, System.EventArgs e)
    {
      // Saved like the other attribute options, as "Y" or "N".
      if (_onmouseupAttrCheckBox.Checked == true)
      {
        NetNotesOptionSettings.OnmouseupAttrIndicator = "Y";
      }
      else
      {
        NetNotesOptionSettings.OnmouseupAttrIndicator = "N";
      }
    }

    private void _onmousedownAttrCheckBox_CheckedChanged(object sender, System.EventArgs e)
    {
      if (_onmousedownAttrCheckBox.Checked == true)
      {
        NetNotesOptionSettings.OnmousedownAttrIndicator = "Y";
      }
      else
      {
        NetNotesOptionSettings.OnmousedownAttrIndicator = "N";
      }
    }

    private void _onclickAttrCheckBox_CheckedChanged(object sender, System.EventArgs e)
    {
      if (_onclickAttrCheckBox.Checked == true)
      {
        NetNotesOptionSettings.OnclickAttrIndicator = "Y";
      }
      else
      {
        NetNotesOptionSettings.OnclickAttrIndicator = "N";
      }
    }

    private void _onscrollAttrCheckBox_CheckedChanged(object sender, System.EventArgs e)
    {
      if (_onscrollAttrCheckBox.Checked == true)
      {
        NetNotesOptionSettings.OnscrollAttrIndicator = "Y";
      }
      else
      {
        NetNotesOptionSettings.OnscrollAttrIndicator = "N";
      }
    }
	}
}
