using System;
using System.Text;
using System.ComponentModel;
using System.DirectoryServices;
using System.Web;
using System.Windows.Forms;
using System.IO;
using Calterix.Framework.Common;
using Calterix.Framework.Resources;
using Calterix.Framework.Licensing;
using Calterix.Framework.Drawing;
using Calterix.Framework.IO;
using Calterix.Framework.Log;
using Calterix.Framework.WinForms;
using Calterix.Framework.AutoUpdate;
using Calterix.Framework.Mail;
using Calterix.NetNotes.Components;
using Calterix.NetNotes.Configuration;

namespace Calterix.NetNotes
{
    /// <summary>
    /// The main form for the Net Notes.
    /// </summary>
    public partial class MainForm : System.Windows.Forms.Form
    {
        #region ExecuteView Commands
        // -------------------------------------------

        /// <summary>
        /// Toggles the view from edit mode to view mode.
        /// </summary>
        /// <param name="cmd">Object that defines the view mode command.</param>
        public void ExecuteViewViewModeCommand(Command cmd)
        {
            if (_articleEditor.IsEditMode)
            {
                string Msg = string.Empty;
                string Title = string.Empty;
                // The format panel is hidden at the start, before any dialog, whatever the later
                // outcome. It is shown again only by ExecuteViewEditModeCommand.
                _formatPanel.Visible = false;
                // With no unsaved changes the editor leaves edit mode without saving and without
                // any prompt.
                if (_articleEditor.IsDirty)
                {
					Cursor.Current = Cursors.WaitCursor;
                    Msg = NetNotesConfigurationSettings.ResourceManager.GetString("Message.ArticleChanged");
                    Title = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Confirm");
                    DialogResult Result = MessageBox.Show(this, Msg, Title,
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (Result == DialogResult.Yes)
                    {
                        try
                        {
							if (NetNotesConfigurationSettings.LicenseManager.DynamicLicense.IsTrial)
							{		
								// The registration menu item is enabled on every trial save
								// attempt, even one that stays under both thresholds.
								EnableRegistrationMenuItem();

								int thresholdValue1 = (int)NetNotesConfigurationSettings.LicenseManager.StaticLicense.ThresholdValue1;
								// The cap keeps the reminder threshold at or below 69 whatever the
								// static license holds, so a license value of 150 still starts
								// reminders at 69 articles.
								if (thresholdValue1 > 69)
								{
									thresholdValue1 = 69;
								}
								int thresholdValue2 = (int)NetNotesConfigurationSettings.LicenseManager.StaticLicense.ThresholdValue2;
								// The hard limit is capped the same way, so a license value of 200
								// still blocks saving at 100 articles.
								if (thresholdValue2 > 100)
								{
									thresholdValue2 = 100;
								}
							
								// The count is taken before anything is written, so the article
								// being saved is judged against the limit before it reaches disk.
								// The result is kept in ShowRemindDlgNum for later reminder
								// dialogs.
								int articleNum = _currentLibraryNode.CountArticleNode(true, thresholdValue2);
								NetNotesConfigurationSettings.ShowRemindDlgNum = articleNum;
								// Reaching the hard limit throws before ShiftToViewMode runs, so
								// nothing is saved and the editor stays in edit mode. The catch
								// block then decides whether the changes are discarded.
								if (articleNum >= thresholdValue2)
								{
									throw new LicenseException(typeof(MainForm), this,
										"This copy of the software is not licenced.");
								}

								// Between the two thresholds the user is only reminded. The save
								// below goes ahead whether the registration dialog is opened or
								// not.
								if (articleNum >= thresholdValue1)
								{
									Msg = string.Format(NetNotesConfigurationSettings.ResourceManager.GetString(
                                        "Message.RemindRegistration"), "\n");
									Title = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Warning");
									Result = MessageBox.Show(this, Msg, Title,
									    MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

									if (Result == DialogResult.Yes)
									{
										using (RegistrationDialog dlgLicenseRegistration = new RegistrationDialog())
										{
											dlgLicenseRegistration.ShowDialog(this);
										}
									}
								}
							}
														
							// A read-only demo library never receives the edits: the editor leaves
							// edit mode with false and the user is warned instead. The trial
							// checks above still run first, so the limit can block even a
							// read-only library.
							if (CurrentLibraryNode.ReadOnly)
							{
								_articleEditor.ShiftToViewMode(_currentSelectedNode, 
                                    false, NetNotesOptionSettings.HtmlTagsToBeRemoved, 
                                    NetNotesOptionSettings.HtmlAttributesToBeRemoved, "CalterixNetNotes");
                                Msg = string.Format("{0}.", 
                                    NetNotesConfigurationSettings.ResourceManager.GetString(
                                    "Message.NoArticleChangeInDemoLib"));
                                Title = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Warning");
                                Result = MessageBox.Show(this, Msg, Title,
									MessageBoxButtons.OK, MessageBoxIcon.Warning);
							}
							else
							{
                                _articleEditor.ShiftToViewMode(_currentSelectedNode, true, 
                                    NetNotesOptionSettings.HtmlTagsToBeRemoved, 
                                    NetNotesOptionSettings.HtmlAttributesToBeRemoved, 
                                    "CalterixNetNotes");
								// After the article is written, its node takes its timestamps from
								// the file on disk, and the parent is saved so the time sort and
								// stored metadata match the file. If no file exists at the path,
								// the node and parent are left untouched.
								if (FileManager.Exists(_currentSelectedNode.Path))
                                {
									FileInfo fileInfo = new FileInfo(_currentSelectedNode.Path);
									_currentSelectedNode.CreatedDateTime = fileInfo.CreationTime;
                                    _currentSelectedNode.ModifiedDateTime = fileInfo.LastWriteTime;
									((NavigatorTreeNode)_currentSelectedNode.Parent).Save();
								}
							}
                            // The wait cursor is reset on both the success and the failure path,
                            // before any error dialog is shown.
                            Cursor.Current = Cursors.Default;
                        }
                        catch (Exception exc)
                        {
                            Cursor.Current = Cursors.Default;

							// Only license failures get the registration offer. Every other
							// exception is reported as a failed operation, and the editor stays in
							// edit mode.
							if (exc is LicenseException)
							{
								Msg = string.Format(NetNotesConfigurationSettings.ResourceManager.GetString(
									"Message.FunctionalityDisabled"), "\n");
								Title = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Error");
								Result = MessageBox.Show(this, Msg, Title,
									MessageBoxButtons.YesNo, MessageBoxIcon.Error);

								if (Result == DialogResult.Yes)
								{
									using (RegistrationDialog dlgLicenseRegistration = new RegistrationDialog())
									{
										dlgLicenseRegistration.ShowDialog(this);
									}

									// The editor is still in edit mode with unsaved changes at
									// this point, so the whole flow runs again. The license is
									// re-checked after registration, and the user is asked again
									// whether to save.
									ExecuteViewViewModeCommand(null);
								}
								else
								{
									// Declining registration leaves view mode with false, which
									// discards the edits that could not be saved under the trial
									// limit.
									_articleEditor.ShiftToViewMode(_currentSelectedNode, false, 
										NetNotesOptionSettings.HtmlTagsToBeRemoved, 
										NetNotesOptionSettings.HtmlAttributesToBeRemoved, "CalterixNetNotes");
								}							
							}
							else
							{
                            	Msg = NetNotesConfigurationSettings.ResourceManager.GetString("Message.OperationFailed");
								this.ReportError(exc, Msg);
							}
                        }
                    }
                    else
                    {
                        // Answering No to the save prompt discards the edits.
                        _articleEditor.ShiftToViewMode(_currentSelectedNode, false, 
                            NetNotesOptionSettings.HtmlTagsToBeRemoved, 
                            NetNotesOptionSettings.HtmlAttributesToBeRemoved, "CalterixNetNotes");
                    }
                }
                else
                {
                    _articleEditor.ShiftToViewMode(_currentSelectedNode, false, 
                        NetNotesOptionSettings.HtmlTagsToBeRemoved, 
                        NetNotesOptionSettings.HtmlAttributesToBeRemoved, "CalterixNetNotes");
                }

				// The status text is reset to the article name after every exit from edit mode,
				// whether the edits were saved, discarded or blocked. It is raised through Invoke
				// with the form as sender.
				if (statusChangedHandler != null)
				{
					Invoke(statusChangedHandler, new object[] { this,
				   		new StatusChangedEventArgs(_currentSelectedNode.Text) });
				}
			}
		}

        // -------------------------------------------

        /// <summary>
        /// Updates the view mode command. 
        /// </summary>
        /// <param name="cmd">Object that defines the view mode command.</param>
        public void UpdateViewViewModeCommand(Command cmd)
        {
			// The view and edit mode commands are checked from the same flag, so exactly one of
			// them is checked at any time.
			cmd.Checked = !_articleEditor.IsEditMode;
        }
        
        // -------------------------------------------

        /// <summary>
        /// Toggles the view from view mode to edit mode.
        /// </summary>
        /// <param name="cmd">Object that defines the edit mode command.</param>
		public void ExecuteViewEditModeCommand(Command cmd)
		{
			// Entering edit mode does nothing when the editor is already editing, so repeated
			// commands do not rerun ShiftToEditMode.
			if (!_articleEditor.IsEditMode)
			{
			    _formatPanel.Visible = true;
			    _articleEditor.ShiftToEditMode("CalterixNetNotes");
			    string msg = string.Format(NetNotesConfigurationSettings.ResourceManager.GetString(
			        "Message.ArticleInEditMode"), _currentSelectedNode.Text);
			    if (statusChangedHandler != null)
			    {
			        Invoke(statusChangedHandler, new object[] {this, new StatusChangedEventArgs(msg)});
			    }
			}
		}
        
        // -------------------------------------------

        /// <summary>
        /// Updates the edit mode command. 
        /// </summary>
        /// <param name="cmd">Object that defines the edit mode command.</param>
        public void UpdateViewEditModeCommand(Command cmd)
        {
			cmd.Checked = _articleEditor.IsEditMode;
            // Edit mode can be entered only while the navigator's selected node is an article.
            cmd.Enabled = NavigatorSelectedNodeIsArticle();
        }

		// -------------------------------------------

		#region Sort Type A and D Commands
		// -------------------------------------------

		/// <summary>
		/// Executes the view sort by name A command.
		/// </summary>
		/// <param name="cmd">Object that defines the command.</param>
		public void ExecuteViewSortByNameACommand(Command cmd) 
		{
			SortNavigator(SortType.ByName, System.DirectoryServices.SortDirection.Ascending); 
		}

		// -------------------------------------------

		/// <summary>
		/// Updates the view sort by name A command.
		/// </summary>
		/// <param name="cmd">Object that defines the view.</param>
		public void UpdateViewSortByNameACommand(Command cmd)
		{
			// Each sort command is checked only when both the sort type and the direction match,
			// so at most one of the six sort commands shows as checked.
			cmd.Checked = (NavigatorTreeNode.SortType == SortType.ByName 
				&& NavigatorTreeNode.SortDirection == System.DirectoryServices.SortDirection.Ascending);
		}

		// -------------------------------------------

		/// <summary>
		/// Executes the view sort by name D command.
		/// </summary>
		/// <param name="cmd">Object that defines the command.</param>
		public void ExecuteViewSortByNameDCommand(Command cmd) 
		{ 
			SortNavigator(SortType.ByName, System.DirectoryServices.SortDirection.Descending); 
		}

		// -------------------------------------------

		/// <summary>
		/// Updates the view sort by name D command.
		/// </summary>
		/// <param name="cmd">Object that defines the view.</param>
		public void UpdateViewSortByNameDCommand(Command cmd)
		{
			cmd.Checked = (NavigatorTreeNode.SortType == SortType.ByName 
				&& NavigatorTreeNode.SortDirection == System.DirectoryServices.SortDirection.Descending);
		}

		// -------------------------------------------

		/// <summary>
		/// Executes the view sort by time A command.
		/// </summary>
		/// <param name="cmd">Object that defines the command.</param>
		public void ExecuteViewSortByTimeACommand(Command cmd) 
		{ 
			SortNavigator(SortType.ByDateTime, System.DirectoryServices.SortDirection.Ascending); 
		}

		// -------------------------------------------

		/// <summary>
		/// Updates the view sort by time A command.
		/// </summary>
		/// <param name="cmd">Object that defines the view.</param>
		public void UpdateViewSortByTimeACommand(Command cmd)
		{
			cmd.Checked = (NavigatorTreeNode.SortType == SortType.ByDateTime 
				&& NavigatorTreeNode.SortDirection == System.DirectoryServices.SortDirection.Ascending);
		}

		// -------------------------------------------

		/// <summary>
		/// Executes the view sort by time D command.
		/// </summary>
		/// <param name="cmd">Object that defines the command.</param>
		public void ExecuteViewSortByTimeDCommand(Command cmd) 
		{ 
			SortNavigator(SortType.ByDateTime, System.DirectoryServices.SortDirection.Descending); 
		}

		// -------------------------------------------

		/// <summary>
		/// Updates the view sort by time D command.
		/// </summary>
		/// <param name="cmd">Object that defines the view.</param>
		public void UpdateViewSortByTimeDCommand(Command cmd)
		{
			cmd.Checked = (NavigatorTreeNode.SortType == SortType.ByDateTime 
				&& NavigatorTreeNode.SortDirection == System.DirectoryServices.SortDirection.Descending);
		}

		// -------------------------------------------

		/// <summary>
		/// Executes the view sort by rating A command.
		/// </summary>
		/// <param name="cmd">Object that defines the command.</param>
		public void ExecuteViewSortByRatingACommand(Command cmd) 
		{ 
			SortNavigator(SortType.ByRating, System.DirectoryServices.SortDirection.Ascending); 
		}

		// -------------------------------------------

		/// <summary>
		/// Updates the view sort by rating A command.
		/// </summary>
		/// <param name="cmd">Object that defines the view.</param>
		public void UpdateViewSortByRatingACommand(Command cmd)
		{
			cmd.Checked = (NavigatorTreeNode.SortType == SortType.ByRating 
				&& NavigatorTreeNode.SortDirection == System.DirectoryServices.SortDirection.Ascending);
		}

		// -------------------------------------------

		/// <summary>
		/// Executes the view sort by rating D command.
		/// </summary>
		/// <param name="cmd">Object that defines the command.</param>
		public void ExecuteViewSortByRatingDCommand(Command cmd) 
		{ 
			SortNavigator(SortType.ByRating, System.DirectoryServices.SortDirection.Descending); 
		}

		// -------------------------------------------

		/// <summary>
		/// Updates the view sort by rating D command.
		/// </summary>
		/// <param name="cmd">Object that defines the view.</param>
		public void UpdateViewSortByRatingDCommand(Command cmd)
		{
			cmd.Checked = (NavigatorTreeNode.SortType == SortType.ByRating 
				&& NavigatorTreeNode.SortDirection == System.DirectoryServices.SortDirection.Descending);
		}
		
		#endregion

		#endregion
    }
}
