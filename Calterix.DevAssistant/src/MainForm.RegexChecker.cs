/*
 * Drives the regex checker pane of the main form and the form's auto-updater. The text boxes and
 * tree view handlers compare the edited definition and description with the selected regex node,
 * set the modified flags and call UpdateCommandStatus so command states follow them. Before
 * selection leaves a node, pending edits are committed, and a definition is committed only if
 * building a Regex from it succeeds. The auto-updater runs its Start method on a separate thread.
 * Its events are handed to the UI thread through Invoke or BeginInvoke, and closing the form stops
 * the updater and joins that thread.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using System.Windows.Forms;

using Calterix.Framework.AutoUpdate;
using Calterix.Framework.Common;
using Calterix.Framework.IO;
using Calterix.Framework.Mail;
using Calterix.Framework.Resources;
using Calterix.Framework.WinForms;
using Calterix.DevAssistant.Components;
using Calterix.DevAssistant.Configuration;

namespace Calterix.DevAssistant
{
	/// <summary>
	/// Summary description for Main Form.
	/// </summary>
	public partial class MainForm : System.Windows.Forms.Form
	{
		#region Event Handlers

		private void _TargetRichTextBox_TextChanged(object sender, System.EventArgs e)
		{
			// Any change to the target text makes earlier search results stale, so they are
			// cleared first.
			this._matchResultRichTextBox.Text = string.Empty;

			// Whitespace-only target text counts as empty, which disables both Search and Clear.
			if (this._TargetRichTextBox.Text.Trim() == string.Empty)
			{
				this._searchButton.Enabled = false;
				this._clearExpessionButton2.Enabled = false;
				return;
			}

			this._searchButton.Enabled = true;
			this._clearExpessionButton2.Enabled = true;
		}

		private void _newFolderRegexToolBarCtxMenuItem_Click(object sender, System.EventArgs e)
		{
			// The three new-item handlers mark the chosen kind on the shared toolbar button by
			// image index: 0 for a regular expression, 1 for a folder, 2 for a library. Each also
			// sets the matching tooltip.
			this._newRegexToolBarButton.ImageIndex = 1;
			this._newRegexToolBarButton.ToolTipText = DevAssistantConfigurationSettings.ResourceManager.GetString("ToolTip.NewFolderRegex");
		}

		private void _newRegexRegexToolBarCtxMenuItem_Click(object sender, System.EventArgs e)
		{
			this._newRegexToolBarButton.ImageIndex = 0;
			this._newRegexToolBarButton.ToolTipText = DevAssistantConfigurationSettings.ResourceManager.GetString("ToolTip.NewRegexRegex");
		}

		private void _newLibraryRegexToolBarCtxMenuItem_Click(object sender, System.EventArgs e)
		{
			this._newRegexToolBarButton.ImageIndex = 2;
			this._newRegexToolBarButton.ToolTipText = DevAssistantConfigurationSettings.ResourceManager.GetString("ToolTip.NewLibraryRegex");
		}
		#endregion	
			
		#region Regex Checker Support

		private void ApplyCultureForRegexChecker()
		{
			// Sets the localized text of every regex checker menu item, context menu item, label,
			// tab and button from the resource manager. The two Clear buttons share one resource
			// key.
			this._fileRegexMainMenuItem.Text = DevAssistantConfigurationSettings.ResourceManager.GetString("MenuItem.File");			

			this._newRegexMainMenuItem.Text = DevAssistantConfigurationSettings.ResourceManager.GetString("MenuItem.New");
			this._newRegexRegexMainMenuItem.Text = DevAssistantConfigurationSettings.ResourceManager.GetString("MenuItem.RegularExpression");
			this._newFolderRegexMainMenuItem.Text = DevAssistantConfigurationSettings.ResourceManager.GetString("MenuItem.RegexFolder");
			
			this._newLibraryRegexMainMenuItem.Text = DevAssistantConfigurationSettings.ResourceManager.GetString("MenuItem.RegexLibrary");			
			
			this._openRegexMainMenuItem.Text = DevAssistantConfigurationSettings.ResourceManager.GetString("MenuItem.OpenRegex");			
			this._saveRegexMainMenuItem.Text = DevAssistantConfigurationSettings.ResourceManager.GetString("MenuItem.Save"); 
			this._exitRegexMainMenuItem.Text = DevAssistantConfigurationSettings.ResourceManager.GetString("MenuItem.Exit"); 

			this._editRegexMainMenuItem.Text = DevAssistantConfigurationSettings.ResourceManager.GetString("MenuItem.Edit");
			this._deleteRegexMainMenuItem.Text = DevAssistantConfigurationSettings.ResourceManager.GetString("MenuItem.Delete");
			this._findRegexMainMenuItem.Text = DevAssistantConfigurationSettings.ResourceManager.GetString("MenuItem.Find");

			this._toolsRegexMainMenuItem.Text = DevAssistantConfigurationSettings.ResourceManager.GetString("MenuItem.Tools");
			this._guidGeneratorRegexMainMenuItem.Text = DevAssistantConfigurationSettings.ResourceManager.GetString("MenuItem.GUIDGenerator");
			this._rsaKeyGeneratorRegexMainMenuItem.Text = DevAssistantConfigurationSettings.ResourceManager.GetString("MenuItem.RSAKeyGenerator");	
			this._optionsRegexMainMenuItem.Text = DevAssistantConfigurationSettings.ResourceManager.GetString("MenuItem.Options");
			
			this._helpRegexMainMenuItem.Text = DevAssistantConfigurationSettings.ResourceManager.GetString("MenuItem.Help");  
			this._contentsAndIndexRegexMainMenuItem.Text = DevAssistantConfigurationSettings.ResourceManager.GetString("MenuItem.ContentsAndIndex");  
			this._onlineSupportRegexMainMenuItem.Text = DevAssistantConfigurationSettings.ResourceManager.GetString("MenuItem.OnlineSupport");  
			this._sendFeedbackRegexMainMenuItem.Text = DevAssistantConfigurationSettings.ResourceManager.GetString("MenuItem.SendFeedback");  
			this._aboutRegexMainMenuItem.Text = DevAssistantConfigurationSettings.ResourceManager.GetString("MenuItem.AboutDevAssistant");  

			this._newRegexRegexNavigatorCtxMenuItem.Text = DevAssistantConfigurationSettings.ResourceManager.GetString("MenuItem.NewRegularExpression");				
			this._newFolderRegexNavigatorCtxMenuItem.Text = DevAssistantConfigurationSettings.ResourceManager.GetString("MenuItem.NewRegexFolder");			
			this._newLibraryRegexNavigatorCtxMenuItem.Text = DevAssistantConfigurationSettings.ResourceManager.GetString("MenuItem.NewRegexLibrary");
			
			this._openRegexNavigatorCtxMenuItem.Text = DevAssistantConfigurationSettings.ResourceManager.GetString("MenuItem.OpenRegex");	
			this._DeleteRegexNavigatorCtxMenuItem.Text = DevAssistantConfigurationSettings.ResourceManager.GetString("MenuItem.Delete"); 

			this._definiationLabel.Text = DevAssistantConfigurationSettings.ResourceManager.GetString("Label.RegexDefinition");
			this._validateRegexDefinitionButton.Text = DevAssistantConfigurationSettings.ResourceManager.GetString("Button.Validate");

			this._descriptionLabel.Text = DevAssistantConfigurationSettings.ResourceManager.GetString("Label.RegexDescription");	

			this._trueOrFalseTestTabPage.Text = DevAssistantConfigurationSettings.ResourceManager.GetString("TabPage.TrueOrFalseTest");
			this._searchTestTabPage.Text = DevAssistantConfigurationSettings.ResourceManager.GetString("TabPage.SearchTest");

			this._toBeValdatedExpressionLabel.Text = DevAssistantConfigurationSettings.ResourceManager.GetString("Label.RegexTestQuestion1");
			this._validationResultLabel.Text = DevAssistantConfigurationSettings.ResourceManager.GetString("Label.RegexValidationResult");

			this._regexSearchQuestionLabel.Text = DevAssistantConfigurationSettings.ResourceManager.GetString("Label.RegexTestQuestion2");
			this._searchResultLabel.Text = DevAssistantConfigurationSettings.ResourceManager.GetString("Label.RegexSearchResults");

			this._regexTrueOrFalseTestButton.Text = DevAssistantConfigurationSettings.ResourceManager.GetString("Button.Test");
			this._clearExpessionButton.Text = DevAssistantConfigurationSettings.ResourceManager.GetString("Button.Clear");

			this._searchButton.Text = DevAssistantConfigurationSettings.ResourceManager.GetString("Button.Search");
			this._clearExpessionButton2.Text = DevAssistantConfigurationSettings.ResourceManager.GetString("Button.Clear");

			// Runs last, so the toolbar tooltips are back to their defaults after a culture
			// change.
			this.PopulateRegexToolBarTips();
		}

		private void PopulateRegexToolBarTips()
		{
			// The new-item button always gets the regex tooltip here, whatever image index the
			// new-item handlers last gave it.
			this._newRegexToolBarButton.ToolTipText = DevAssistantConfigurationSettings.ResourceManager.GetString("ToolTip.NewRegexRegex");	
			this._openRegexToolBarButton.ToolTipText = DevAssistantConfigurationSettings.ResourceManager.GetString("ToolTip.OpenRegexLibrary");
			this._saveRegexToolBarButton.ToolTipText = DevAssistantConfigurationSettings.ResourceManager.GetString("ToolTip.Save");
			this._exitRegexToolBarButton.ToolTipText = DevAssistantConfigurationSettings.ResourceManager.GetString("ToolTip.Exit");
			this._deleteRegexToolBarButton.ToolTipText = DevAssistantConfigurationSettings.ResourceManager.GetString("ToolTip.Delete");
			this._optionsRegexToolBarButton.ToolTipText = DevAssistantConfigurationSettings.ResourceManager.GetString("ToolTip.Options");		
		}

		private void _regexNavigatorTreeView_AfterLabelEdit(object sender, System.Windows.Forms.NodeLabelEditEventArgs e)
		{
			// A null Label means the edit ended with no new text, so that case, an empty label and
			// an unchanged name all leave the node untouched. _selectedRegexNode is read with no
			// null check.
			if ((e.Label != null) && (e.Label != String.Empty) && (e.Label != this._selectedRegexNode.Text))
			{
				this._RegexModified = true;
				this._selectedRegexNode.ModifiedDateTime = DateTime.Now;
				DevAssistantConfigurationSettings.CommandManager.UpdateCommandStatus();
			}
		}

		private void _regexDefinitionTextBox_TextChanged(object sender, System.EventArgs e)
		{						
			// The comparison uses trimmed text, so the flag tracks whether the box differs from
			// the stored definition. Typing back to the original text, or adding only surrounding
			// spaces, clears it again.
			if (this._selectedRegexNode.RegexDefinition != this._regexDefinitionTextBox.Text.Trim())
			{
				this._RegexDefinitionModified = true;				
			}
			else
			{
				this._RegexDefinitionModified = false;
			}

			DevAssistantConfigurationSettings.CommandManager.UpdateCommandStatus();
		}

		private void _regexDescriptionTextBox_TextChanged(object sender, System.EventArgs e)
		{
			// Works the same way as the definition check, using the stored description and the
			// description box.
			if (this._selectedRegexNode.RegexDescription != this._regexDescriptionTextBox.Text.Trim())
			{
				this._RegexDescriptionModified = true;
			}
			else
			{
				this._RegexDescriptionModified = false;
			}

			DevAssistantConfigurationSettings.CommandManager.UpdateCommandStatus();
		}

		private void _regexNavigatorTreeView_BeforeSelect(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
		{			
			// Commits pending edits before the selection moves away. Folder and library nodes, and
			// the state with no selection yet, are skipped.
			if ((this._selectedRegexNode != null) && (this._selectedRegexNode.IsRegularExpression))
			{
				if (this._selectedRegexNode.RegexDefinition != this._regexDefinitionTextBox.Text.Trim() || 
					this._selectedRegexNode.RegexDescription != this._regexDescriptionTextBox.Text.Trim())
				{
					bool success = true;

					// Only a changed definition is validated. An unchanged definition with a
					// changed description goes straight to the commit below.
					if (this._selectedRegexNode.RegexDefinition != this._regexDefinitionTextBox.Text.Trim())
					{	
						try
						{
							// The Regex is built only so that its constructor rejects bad syntax.
							// For example, "a(" throws, the node keeps its old definition, and the
							// dialog below is shown.
							System.Text.RegularExpressions.Regex validationRegex = 
								new System.Text.RegularExpressions.Regex(this._regexDefinitionTextBox.Text.Trim()); 

							this._selectedRegexNode.RegexDefinition = this._regexDefinitionTextBox.Text.Trim();

							this._RegexModified = true;
						}
						catch (Exception ex)
						{		
							// The resource format gets two blank-line separators around the
							// parser's error message.
							string message = string.Format(DevAssistantConfigurationSettings.ResourceManager.GetString("Message.InvalidRegexDefinitionRC"),
								"\n\n",
								ex.Message,
								"\n\n");

							string title = DevAssistantConfigurationSettings.ResourceManager.GetString("Message.Error");
          			
							DialogResult dr = MessageBox.Show(this, message, title, MessageBoxButtons.RetryCancel, MessageBoxIcon.Error);

							// Retry keeps the user on this node. Cancel leaves success true, so
							// the move goes ahead, the invalid definition is dropped and the node
							// keeps its old one.
							if (dr == DialogResult.Retry)
							{
								success = false;
							}
						}	
					}

					if (success)
					{
						// The description is committed even when the definition was just rejected
						// and the user chose Cancel.
						if (this._selectedRegexNode.RegexDescription != this._regexDescriptionTextBox.Text.Trim())
						{
							this._selectedRegexNode.RegexDescription = this._regexDescriptionTextBox.Text.Trim();

							this._RegexModified = true;
						}

						// The timestamp is set whenever this branch commits, even if the
						// definition was rejected and only the description changed.
						this._selectedRegexNode.ModifiedDateTime = DateTime.Now;
						DevAssistantConfigurationSettings.CommandManager.UpdateCommandStatus();
					}
					else
					{						
						// Cancelling the event keeps the old node selected, and focus returns to
						// the definition box for correction.
						e.Cancel = true;

						this._regexDefinitionTextBox.Focus();
						this._regexDefinitionTextBox.Select();
					}
				}
			}
		}

		private void _regexNavigatorTreeView_BeforeCollapse(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
		{
			// The flag is set here and cleared in AfterCollapse, so it is true only while a
			// collapse is under way.
			this._regexNodeIsToCollapse = true;
		}

		private void _regexNavigatorTreeView_AfterCollapse(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			this._regexNodeIsToCollapse = false;
		}

		private void _validateRegexDefinitionButton_Click(object sender, System.EventArgs e)
		{
			string message = string.Empty;
			string title = string.Empty;

			try
			{
				// Uses the same syntax check as selection change, but commits nothing and sets no
				// modified flag. It only reports the result.
				System.Text.RegularExpressions.Regex validationRegex = 
					new System.Text.RegularExpressions.Regex(this._regexDefinitionTextBox.Text.Trim()); 

				message = DevAssistantConfigurationSettings.ResourceManager.GetString("Message.validRegexDefinition");
				title = DevAssistantConfigurationSettings.ResourceManager.GetString("Message.Information");

				MessageBox.Show(this, message, title, MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			catch (Exception ex)
			{																			
				// On failure, the parser message is inserted into the localized text after a
				// blank-line separator.
				message = String.Format(DevAssistantConfigurationSettings.ResourceManager.GetString("Message.InvalidRegexDefinition"), 
					"\n\n",
					ex.Message);

				title = DevAssistantConfigurationSettings.ResourceManager.GetString("Message.Error");
          			
				MessageBox.Show(this, message, title, MessageBoxButtons.OK, MessageBoxIcon.Error);

				// Focus goes back to the definition box so the user can correct the pattern at
				// once.
				this._regexDefinitionTextBox.Focus();
				this._regexDefinitionTextBox.Select();
			}
		}
		#endregion

		#region Application States

		private void _resourceDetailListView_BeforeLabelEdit(object sender, System.Windows.Forms.LabelEditEventArgs e)
		{
			// _isEditing is set when a label edit or text box focus begins, and nothing here
			// resets it. These handlers only raise it and refresh command status.
			this._isEditing = true;
			DevAssistantConfigurationSettings.CommandManager.UpdateCommandStatus();
		}

		private void _resourceNavigatorTreeView_BeforeLabelEdit(object sender, System.Windows.Forms.NodeLabelEditEventArgs e)
		{
			this._isEditing = true;
			DevAssistantConfigurationSettings.CommandManager.UpdateCommandStatus();
		}

		private void _stringResourceTextBox_GotFocus(object sender, System.EventArgs e)
		{
			this._isEditing = true;
			DevAssistantConfigurationSettings.CommandManager.UpdateCommandStatus();
		}

		private void MainForm_Resize(object sender, System.EventArgs e)
		{
			// The status bar is matched to the form width and split 4:5 to 1:5 with integer
			// division. A width of 1003 gives 4012 / 5 = 802 and 1003 / 5 = 200, so the panels may
			// fall a pixel or so short of the full width.
			this._theStatusBar.Width = this.Width;

			this._activityStatusBarPanel.Width = this._theStatusBar.Width * 4 / 5;
			this._progressSatusBarPanel.Width = this._theStatusBar.Width / 5;
		}

		#endregion
		
		#region Auto Updater
		
		// I'm going to use a delegate to call the UI.		
		private delegate void MarshalEventDelegate(object sender, UpdaterActionEventArgs e);

		private void InitializeAutoUpdater()
			{			
			// Closed is hooked first, so the updater thread started below is always stopped and
			// joined when the form closes.
			Closed += new EventHandler(MainForm_Closed);

			// Four updater events are subscribed. Their handlers below pass work to the UI thread,
			// because the updater runs on the thread started below rather than on the UI thread.
			_autoUpdater = new ApplicationUpdateManager();				
			_autoUpdater.UpdateAvailable += new UpdaterActionEventHandler(_autoUpdater_UpdateAvailable);
			_autoUpdater.DownloadStarted += new UpdaterActionEventHandler(_autoUpdater_DownloadStarted);
			_autoUpdater.DownloadCompleted += new UpdaterActionEventHandler(_autoUpdater_DownloadCompleted);
			_autoUpdater.FilesValidated += new UpdaterActionEventHandler(_autoUpdater_FilesValidated);

			// Create the thread and bootstrap our ApplicationUpdater.
			_autoUpdaterThread = new Thread(new ThreadStart(_autoUpdater.Start));
			// Start runs on a foreground thread. StopApplicationUpdater is what ends it.
			_autoUpdaterThread.Start();
			}

		private void UpdateAvailableHandler(object sender, UpdaterActionEventArgs e)
			{
			Version version = new Version(Application.ProductVersion);

			string currentVersion = String.Format("{0}.{1}", 
				version.Major.ToString(), 
				version.Minor.ToString());

			DialogResult dr = System.Windows.Forms.DialogResult.None;

			string caption = DevAssistantConfigurationSettings.ResourceManager.GetString("Message.UpdateAvailable");

			string message = string.Format(DevAssistantConfigurationSettings.ResourceManager.GetString("Message.UpdateReminder"),
			currentVersion,
			e.ServerInformation.AvailableVersion,
			Environment.NewLine);
			          			
			dr = MessageBox.Show(this, message, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Information); 

			// Yes opens the download page. No stops the updater only for the application named in
			// the event.
			if (DialogResult.Yes == dr)
			{
				OpenWebPage(e.ServerInformation.DownloadUrl);		
			}
			else
			{				
				_autoUpdater.Stop(e.ApplicationName);		
			}
			}

		private void OpenWebPage(string url)
		{
			string message = "";
			string caption = "";

			try
			{
				// Process.Start hands the URL to the shell, which opens it with the registered
				// handler.
				System.Diagnostics.Process.Start(url);
			}
			catch (System.ComponentModel.Win32Exception win32Exception)
			{
				// Only a Win32Exception with this one error code shows the no-browser message. Any
				// other Win32Exception is caught here and ignored, because the general catch below
				// never sees it.
				if (win32Exception.ErrorCode == -2147467259)
				{
					message = DevAssistantConfigurationSettings.ResourceManager.GetString("Message.NoBrowser");
					caption = DevAssistantConfigurationSettings.ResourceManager.GetString("Message.Error");
          			
					MessageBox.Show(this, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
			catch (Exception exc)
			{
				// Other failures are logged before the user is told the site could not be opened.
				DevAssistantConfigurationSettings.LogManager.Publish(exc);

				message = DevAssistantConfigurationSettings.ResourceManager.GetString("Message.CannotVisitWebsite");
				caption = DevAssistantConfigurationSettings.ResourceManager.GetString("Message.Error");
          			
				MessageBox.Show(this, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			}
		
		private void _autoUpdater_UpdateAvailable(object sender, UpdaterActionEventArgs e)
		{
			// Records the application name, then uses Invoke to block the updater thread until the
			// user has answered the dialog.
			_applicationName = e.ApplicationName;
			MarshalEventDelegate unused = new MarshalEventDelegate(this.UpdateAvailableHandler);
			object[] parm = new object[2] {sender, e};
			this.Invoke(unused, parm);
		}

		private void _autoUpdater_DownloadStarted(object sender, UpdaterActionEventArgs e)
		{
			// Status text goes through _statusChangedHandler on the UI thread. Invoke holds the
			// updater thread until the handler returns.
			this.Invoke(this._statusChangedHandler, new object[]{sender, new StatusChangedEventArgs(DevAssistantConfigurationSettings.ResourceManager.GetString("Message.StartingDownloadUpgrade"))});
		}	
	
		private void _autoUpdater_DownloadCompleted(object sender, UpdaterActionEventArgs e)
		{
			this.Invoke(this._statusChangedHandler, new object[]{sender, new StatusChangedEventArgs(DevAssistantConfigurationSettings.ResourceManager.GetString("Message.UpgradeDownloadCompleted"))});
		}
			
		private void UpdateFilesValidatedHandler(object sender, UpdaterActionEventArgs e)
			{
			// Yes starts the external updater with the executable path and the temporary download
			// directory, both URL-encoded so that paths with spaces stay single arguments. No
			// deletes that directory.
			DialogResult dr = System.Windows.Forms.DialogResult.None;
			
			string caption = DevAssistantConfigurationSettings.ResourceManager.GetString("Message.Confirm");
			string message = DevAssistantConfigurationSettings.ResourceManager.GetString("Message.RestartNewVersionReminder");

			dr = MessageBox.Show(this, message, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question); 

			if (DialogResult.Yes == dr)
			{			
				// The updater executable is found under the application base directory, using the
				// appSettings key exactly as spelled.
				string updater = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, System.Configuration.ConfigurationSettings.AppSettings["ApplicatuionUpdater"]);

				// Close runs first and, through MainForm_Closed, stops the updater and joins its
				// thread before the external updater starts.
				Close();
				System.Diagnostics.Process.Start(updater, String.Format("{0} {1}",
					HttpUtility.UrlEncode(Application.ExecutablePath),
					HttpUtility.UrlEncode(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, _autoUpdater.UpdaterConfiguration[e.ApplicationName].Client.TempDir))));
			}
			else
			{
				try
				{
					// Deletes the downloaded files recursively. Any failure is ignored, so
					// declining always returns quietly.
					DirectoryManager.Delete(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, _autoUpdater.UpdaterConfiguration[e.ApplicationName].Client.TempDir), true);
				}
				catch
				{
				}
			}
			}		

		private void _autoUpdater_FilesValidated(object sender, UpdaterActionEventArgs e)
		{
			// BeginInvoke lets the updater thread continue, so the Join reached through Close in
			// the handler does not wait on a thread that is itself waiting for this handler.
			MarshalEventDelegate unused = new MarshalEventDelegate(this.UpdateFilesValidatedHandler);
			object[] parm = new object[2] {sender, e};
			this.BeginInvoke(unused, parm);
		}
		
		private void MainForm_Closed(object sender, EventArgs e)
			{
			// Runs whenever the form closes, whatever the reason, so the updater thread is wound
			// down each time.
			StopApplicationUpdater();
			}

		private void StopApplicationUpdater()
			{
			// Stop is called with no application name here, unlike the single-application stop in
			// UpdateAvailableHandler.
			_autoUpdater.Stop();

			if (_autoUpdaterThread != null)
				{
				// Waits up to 6000 ms for Start to return. If it has not, Interrupt breaks the
				// thread out of any wait, sleep or join, and the field is cleared so a second call
				// skips the join.
				bool success = _autoUpdaterThread.Join(6000);

				if (!success)
					{
					_autoUpdaterThread.Interrupt();
					}
            		
				_autoUpdaterThread = null;
				}
			}

		#endregion
	}	
}
