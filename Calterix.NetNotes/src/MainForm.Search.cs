/*
 * Implements the main form's File and Edit menu commands and the Search tab that finds articles
 * under a chosen node. Each command comes as a pair: an Execute handler that performs the action
 * and ignores its Command argument, so it may be called with null, and an Update handler that sets
 * the command's Enabled flag from the editor and navigator state. Saving first applies the
 * trial-licence article limits, then either writes the article or, for a read-only library, throws
 * the edits away. A search starts from the Search button on the UI thread and runs Search or
 * SearchInResults on a worker thread, which marshal every status and control change back through
 * Invoke. _inProgress, _searchThread and the results list are shared between these paths.
 */
using System;
using System.IO;
using System.Text;
using System.Drawing;
using System.Threading;
using System.Collections;
using System.ComponentModel;
using Calterix.Framework.Html;
using Calterix.Framework.Mail;
using Calterix.Framework.Common;
using Calterix.Framework.Resources;
using Calterix.Framework.Licensing;
using Calterix.Framework.AutoUpdate;
using Calterix.Framework.WinForms;
using Calterix.Framework.IO;
using Calterix.NetNotes.Components;
using Calterix.NetNotes.Configuration;
using System.Windows.Forms;

namespace Calterix.NetNotes {
	public partial class MainForm : System.Windows.Forms.Form {
        #region File manu

        /// <summary>
        /// Saves the article being edited. Under a trial licence it first counts articles against
        /// two thresholds, warning at one and blocking at the other. A read-only library never gets
        /// the edit: the file is reloaded from disk and a new or another library is offered.
        /// Otherwise the editor writes the node and the node's dates are refreshed from the file. A
        /// LicenseException thrown by the limit check is caught below and can lead to registration
        /// and a second save attempt.
        /// </summary>
        public void ExecuteFileSaveCommand( Command cmd ) {
            DialogResult dlgRes = DialogResult.None;
            string message = string.Empty;
            string caption = string.Empty;

            // The wait cursor is reset to Default on both the success and the catch paths, so
            // every exit from this method restores the cursor.
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                if (NetNotesConfigurationSettings.LicenseManager.DynamicLicense.IsTrial)
                {
                    EnableRegistrationMenuItem();

                    #region Message for trial version

                    // Both thresholds come from the static licence and are capped here, so a
                    // licence value cannot raise them above 69 and 100. For example,
                    // ThresholdValue1 = 80 and ThresholdValue2 = 150 become 69 and 100. With 70
                    // articles the reminder is shown, and with 100 or more the save is refused.
                    int remindArticleNum = (int)NetNotesConfigurationSettings.LicenseManager.StaticLicense.ThresholdValue1;
                    if (remindArticleNum > 69) { remindArticleNum = 69; }
                    int maxArticleNum = (int)NetNotesConfigurationSettings.LicenseManager.StaticLicense.ThresholdValue2;
                    if (maxArticleNum > 100) { maxArticleNum = 100; }

                    // The counted number is also stored in ShowRemindDlgNum, so other code that
                    // reads that setting sees the count from the latest save attempt.
                    int currentArticleNum = _currentLibraryNode.CountArticleNode( true, maxArticleNum );
                    NetNotesConfigurationSettings.ShowRemindDlgNum = currentArticleNum;
                    // The limit check comes before the reminder check, so a count at or above the
                    // maximum always fails and never only warns. The exception jumps straight to
                    // the catch block, which means nothing is saved for this attempt.
                    if ( currentArticleNum >= maxArticleNum )
                    {
                        throw new LicenseException(typeof(MainForm), this, "This copy of the software is not licenced.");
                    }
                    else if ( currentArticleNum >= remindArticleNum )
                    {
                        // The resource string is formatted with a newline as argument {0}, so the
                        // text can be split over lines without embedding a line break in the
                        // resource.
                        message = string.Format( NetNotesConfigurationSettings.ResourceManager.GetString( "Message.RemindRegistration" ), "\n" );
                        caption = NetNotesConfigurationSettings.ResourceManager.GetString( "Message.Warning" );

                        dlgRes = MessageBox.Show( this,
                            message,
                            caption,
                            MessageBoxButtons.YesNo,
                            MessageBoxIcon.Warning );
                        // Choosing No only closes the warning, and the save then continues
                        // normally below.
                        if ( dlgRes == DialogResult.Yes )
                        {
                            using ( RegistrationDialog regDlg = new RegistrationDialog() )
                            {
                                regDlg.ShowDialog( this );
                            }
                        }
                    }

                    #endregion               

                }

                if (CurrentLibraryNode.ReadOnly)
                {
                    #region Discard the change in a read-only library and offer a new or another library

                    // Reloading from the article's path replaces the editor contents with the copy
                    // on disk, which discards the unsaved change before the user is asked
                    // anything.
                    string filepath = _currentSelectedNode.Path;

                    _articleEditor.LoadHtmlFile(filepath, "CalterixNetNotes");

                    message = string.Format(NetNotesConfigurationSettings.ResourceManager.GetString("Message.RemindCreateLibrary"),
                       NetNotesConfigurationSettings.ResourceManager.GetString("Message.NoArticleChangeInDemoLib"));
                    caption = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Confirm");

                    dlgRes = MessageBox.Show(this, message, caption,
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    // Yes goes to creating a new library and No to opening another one. Both
                    // commands are called with null because their Execute handlers do not use the
                    // Command argument.
                    if(dlgRes == DialogResult.Yes)
                    {
                        ExecuteFileNewLibraryCommand(null);
                    }
                    else
                    {
                        ExecuteFileOpenLibraryCommand(null);
                    }

                    #endregion
                }
                else
                {
                    #region Save the change

                    string filepath = _currentSelectedNode.Path;

                    // The configured lists of HTML tags and attributes are passed to the editor's
                    // Save together with the node, so the stripping happens as part of writing the
                    // article.
                    _articleEditor.Save(_currentSelectedNode, false,
                        NetNotesOptionSettings.HtmlTagsToBeRemoved,
                        NetNotesOptionSettings.HtmlAttributesToBeRemoved,
                        "CalterixNetNotes");

                    // The dates are copied from the file system only when the file really exists
                    // after the save. The parent navigator node is saved after the child's dates
                    // are updated, so it sees the new values.
                    if (FileManager.Exists(filepath))
                    {
                        FileInfo fileInfo = new FileInfo(filepath);
                        _currentSelectedNode.CreatedDateTime = fileInfo.CreationTime;
                        _currentSelectedNode.ModifiedDateTime = fileInfo.LastWriteTime;
                        ((NavigatorTreeNode)_currentSelectedNode.Parent).Save();
                    }

                    #endregion
                }
                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                Cursor.Current = Cursors.Default;
                // Only the licence limit leads to the registration offer; every other failure is
                // reported through ReportError with the generic operation-failed text.
                if (ex is LicenseException)
                {
                    message = string.Format(string.Format(NetNotesConfigurationSettings.ResourceManager.GetString("Message.FunctionalityDisabled"),
                         "\n"), "\n");
                    caption = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Error");

                    dlgRes = MessageBox.Show(this,
                        message,
                        caption,
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Error);

                    // After the registration dialog closes, the whole save is run again from the
                    // start. If the licence is still a trial and the count is still at or above
                    // the limit, the same exception and prompt come back.
                    if (dlgRes == DialogResult.Yes)
                    {
                        using (RegistrationDialog regDlg = new RegistrationDialog())
                        {
                            regDlg.ShowDialog(this);
                        }

                        ExecuteFileSaveCommand(null);
                    }
                    else
                    {
                        // Declining registration reloads the article from disk, so the edit that
                        // could not be saved is dropped from the editor.
                        string filepath = _currentSelectedNode.Path;
                        _articleEditor.LoadHtmlFile(filepath, "CalterixNetNotes");
                    }
                }
                else
                {
                    message = NetNotesConfigurationSettings.ResourceManager.GetString("Message.OperationFailed");
                    this.ReportError(ex, message);
                }
            }
        }

        /// <summary>
        /// Save stays enabled exactly while the editor reports unsaved changes, and it is disabled
        /// again as soon as IsDirty clears.
        /// </summary>
        public void UpdateFileSaveCommand( Command cmd ) {
            bool isDirty = _articleEditor.IsDirty;
            cmd.Enabled = isDirty;
        }

        /// <summary>
        /// Any pending edit is discarded and the navigator bar is switched to its first page (index
        /// 0) before the dialog opens for the currently selected node.
        /// </summary>
        public void ExecuteSaveAsNewArticleCommand( Command cmd )
        {
            _articleEditor.DiscardChange();
            _navigatorBarView.SelectedIndex = 0;
            using ( SaveAsNewArticleDialog saveAsNewArticleDlg = new SaveAsNewArticleDialog( _currentSelectedNode ) )
            {
                saveAsNewArticleDlg.ShowDialog( this );
            }
        }

        /// <summary>
        /// Save-as-new-article is enabled only when the navigator selection is an article.
        /// </summary>
        public void UpdateSaveAsNewArticleCommand( Command cmd ) {
            cmd.Enabled = NavigatorSelectedNodeIsArticle();
        }

        public void ExecuteFileSaveAsLibraryCommand( Command cmd ) {
           // SaveLatestOpenedFolder is called before the dialog is created, so it runs whether or
           // not the user completes the dialog.
           SaveLatestOpenedFolder();

            using ( SaveAsLibraryDialog saveLibraryDlg = new SaveAsLibraryDialog( _currentSelectedNode ) )
            {
                saveLibraryDlg.ShowDialog( this );
            }
        }

        public void UpdateFileSaveAsLibraryCommand( Command cmd ) {
            // Saving as a library is enabled only for a selection that is not an article, not the
            // recycle bin and not anything inside it, and only while the navigator bar shows page
            // 0. Every other combination disables it.
            if (!NavigatorSelectedNodeIsArticle() &&
                !NavigatorSelectedNodeIsRecycleBin() &&
                !NavigatorSelectedNodeIsInRecycleBin() &&
                _navigatorBarView.SelectedIndex == 0)
            {
                cmd.Enabled = true;
            }
            else
            {
                cmd.Enabled = false;
            }
        }

        private void ExecuteFilePrintPreviewCommand(Command cmd ) {
            // The first argument true asks the editor for a preview, while ExecuteFilePrintCommand
            // below passes false to print directly.
            _articleEditor.Print( true, string.Empty );
        }

        private void UpdateFilePrintPreviewCommand(Command cmd ) {
            // Both print commands need an article selection and the matching editor capability,
            // CanPrintPreview here and CanPrint below.
            cmd.Enabled = NavigatorSelectedNodeIsArticle() && _articleEditor.CanPrintPreview;
        }

        private void ExecuteFilePrintCommand(Command cmd ) {
            _articleEditor.Print( false );
        }

        private void UpdateFilePrintCommand(Command cmd ) {
            cmd.Enabled = NavigatorSelectedNodeIsArticle() && _articleEditor.CanPrint;
        }

        private void ExecuteFileExitCommand(Command cmd ) {
            // Exit simply closes the form, so any handling of unsaved work happens in the form's
            // closing path.
            Close();
        }

        #endregion

        #region Edit menu

        /// <summary>
        /// Creates the edit commands and attaches their invokers.
        /// </summary>
        private void CreateEditCommands()
        {
            #region EditCut

            // Each command is first added under a name together with its execute and status-update
            // handlers. It is then looked up by that same name to attach its menu items, toolbar
            // buttons and context-menu items. The Add must run before the lookup, and the two
            // strings must match exactly.
            NetNotesConfigurationSettings.CommandManager.Commands.Add(new Command("EditCut",
                new Command.CommandExecutionEventHandler(ExecuteEditCutCommand),
                new Command.CommandStatusUpdatedEventHandler(UpdateEditCutCommand)));

            NetNotesConfigurationSettings.CommandManager.Commands["EditCut"].Invokers.Add(_cutMainMenuItem, _cutToolBarButton, _cutEditorContextMenuItem);

            #endregion

            #region EditCopy

            NetNotesConfigurationSettings.CommandManager.Commands.Add(new Command("EditCopy",
                new Command.CommandExecutionEventHandler(ExecuteEditCopyCommand),
                new Command.CommandStatusUpdatedEventHandler(UpdateEditCopyCommand)));

            NetNotesConfigurationSettings.CommandManager.Commands["EditCopy"].Invokers.Add(_copyMainMenuItem, _copyToolBarButton, _CopyEditorContextMenuItem);

            #endregion

            #region EditPaste

            NetNotesConfigurationSettings.CommandManager.Commands.Add(new Command("EditPaste",
                new Command.CommandExecutionEventHandler(ExecuteEditPasteCommand),
                new Command.CommandStatusUpdatedEventHandler(UpdateEditPasteCommand)));

            NetNotesConfigurationSettings.CommandManager.Commands["EditPaste"].Invokers.Add(_pasteMainMenuItem, _pasteToolBarButton, _pasteEditorContextMenuItem);

            #endregion

            #region EditSelectAll

            NetNotesConfigurationSettings.CommandManager.Commands.Add(new Command("EditSelectAll",
                new Command.CommandExecutionEventHandler(ExecuteEditSelectAllCommand),
                new Command.CommandStatusUpdatedEventHandler(UpdateEditSelectAllCommand)));

            NetNotesConfigurationSettings.CommandManager.Commands["EditSelectAll"].Invokers.Add(_selectAllMainMenuItem, _selectAllEditorContextMenuItem);

            #endregion

            #region EditUndo

            NetNotesConfigurationSettings.CommandManager.Commands.Add(new Command("EditUndo",
                new Command.CommandExecutionEventHandler(ExecuteEditUndoCommand),
                new Command.CommandStatusUpdatedEventHandler(UpdateEditUndoCommand)));

            NetNotesConfigurationSettings.CommandManager.Commands["EditUndo"].Invokers.Add(_undoMainMenuItem, _undoToolBarButton);

            #endregion

            #region EditRedo

            NetNotesConfigurationSettings.CommandManager.Commands.Add(new Command("EditRedo",
                new Command.CommandExecutionEventHandler(ExecuteEditRedoCommand),
                new Command.CommandStatusUpdatedEventHandler(UpdateEditRedoCommand)));

            NetNotesConfigurationSettings.CommandManager.Commands["EditRedo"].Invokers.Add(_redoMainMenuItem, _redoToolBarButton);

            #endregion

            #region EditFind

            NetNotesConfigurationSettings.CommandManager.Commands.Add(new Command("EditFind",
                new Command.CommandExecutionEventHandler(ExecuteEditFindCommand),
                new Command.CommandStatusUpdatedEventHandler(UpdateEditFindCommand)));

            // Find has the most invokers (main menu, toolbar, navigator context menu and editor
            // context menu), so all four share the one enabled state that UpdateEditFindCommand
            // sets.
            NetNotesConfigurationSettings.CommandManager.Commands["EditFind"].Invokers.Add(_findMainMenuItem, _findToolBarButton, _findContextMenuItem, _findEditorContextMenuItem);

            #endregion

            #region EditReplace

            NetNotesConfigurationSettings.CommandManager.Commands.Add(new Command("EditReplace",
                new Command.CommandExecutionEventHandler(ExecuteEditReplaceCommand),
                new Command.CommandStatusUpdatedEventHandler(UpdateEditReplaceCommand)));

            NetNotesConfigurationSettings.CommandManager.Commands["EditReplace"].Invokers.Add(_replaceMainMenuItem, _replaceContextMenuItem);

            #endregion

        }

        public void ExecuteEditCutCommand(Command cmd)
        {
            _articleEditor.Cut();
        }

        public void UpdateEditCutCommand(Command cmd)
        {
            // Cut, undo and redo follow the editor's own flags alone, with no check on the
            // navigator selection.
            cmd.Enabled = _articleEditor.CanCut;
        }

        public void ExecuteEditCopyCommand(Command cmd)
        {
            _articleEditor.Copy();
        }

        public void UpdateEditCopyCommand(Command cmd)
        {
            // Copy also depends on the selected node being an article, so it stays disabled while
            // no node is selected.
            cmd.Enabled = _articleEditor.CanCopy && _currentSelectedNode != null && _currentSelectedNode.IsArticle;
        }

        public void ExecuteEditPasteCommand(Command cmd)
        {
            _articleEditor.Paste();
        }

        public void UpdateEditPasteCommand(Command cmd)
        {
            // Paste also requires the editor's HTML document to have focus, so it stays disabled
            // while focus is elsewhere, such as in the navigator tree.
            cmd.Enabled = _articleEditor.CanPaste && _articleEditor.HtmlDocument4.hasFocus();
        }

        public void ExecuteEditSelectAllCommand(Command cmd)
        {
            _articleEditor.SelectAll();
        }

        public void UpdateEditSelectAllCommand(Command cmd)
        {
            // Select All requires both an article selection and the editor's CanSelectAll flag.
            cmd.Enabled = NavigatorSelectedNodeIsArticle() && _articleEditor.CanSelectAll;
        }

        public void ExecuteEditUndoCommand(Command cmd)
        {
            _articleEditor.Undo();
        }

        public void UpdateEditUndoCommand(Command cmd)
        {
            cmd.Enabled = _articleEditor.CanUndo;
        }

        public void ExecuteEditRedoCommand(Command cmd)
        {
            _articleEditor.Redo();
        }

        public void UpdateEditRedoCommand(Command cmd)
        {
            cmd.Enabled = _articleEditor.CanRedo;
        }

        public void ExecuteEditFindCommand(Command cmd)
        {
            // With nothing selected, Find does nothing. UpdateEditFindCommand disables the command
            // in that same case.
            if (NavigatorSelectedNodeIsNotNull())
            {
                // An article opens the editor's own find dialog. Any other node switches the
                // navigator bar to its second page (index 1) instead.
                if (_currentSelectedNode.IsArticle)
                {
                    _articleEditor.ShowFindDialog();
                }
                else
                {
                    _navigatorBarView.SelectedIndex = 1;
                }
            }
        }

        public void UpdateEditFindCommand(Command cmd)
        {
            cmd.Enabled = NavigatorSelectedNodeIsNotNull();
        }

        #endregion

        #region Search TabPage

        /// <summary>
        /// Refreshes the Search tab controls, but only when no search is running or no search
        /// thread has ever been created. With no node to look in, every input is disabled;
        /// otherwise the inputs are enabled, the search button follows the text, Stop is disabled,
        /// and search-in-results is enabled only if earlier results remain.
        /// </summary>
        private void PrepareSearchTabPage() {
            if(!_inProgress || _searchThread == null)
            {
                InitializeSearchCriteria();

                if (_lookInNode == null)
                {
                    _lookInTreeComboBox.Enabled = false;
                    _searchButton.Enabled = false;
                    _lookForTextBox.Enabled = false;
                }
                else
                {
                    _lookInTreeComboBox.Enabled = true;
                    _lookForTextBox.Enabled = true;

                    // Only trimmed text counts here, so a query made entirely of spaces keeps the
                    // Search button disabled.
                    if (_lookForTextBox.Text.Trim().Length == 0)
                    {
                        _searchButton.Enabled = false;
                    }
                    else
                    {
                        _searchButton.Enabled = true;
                    }

                    _stopButton.Enabled = false;

                    if (_searchResultsListView.Items.Count > 0)
                    {
                        _searchInResultsCheckBox.Enabled = true;
                    }
                    else
                    {
                        _searchInResultsCheckBox.Enabled = false;
                    }
                }
            }
        }

        /// <summary>
        /// Validates the query and then starts the search on a worker thread. At least one scope
        /// box must be ticked and the trimmed text must not be empty; otherwise an error is shown
        /// and no thread starts.
        /// </summary>
        private void _searchButton_Click(object sender, System.EventArgs e) {
            SearchScopes selectedSearchScopes = SearchScopes.None;
            string message = string.Empty;
            string caption = string.Empty;

            #region Get search scope

            // The scopes are OR-ed together as flags, so ticking Title and Keywords gives Title |
            // Keywords. Only when every box is clear does the value stay None and the search get
            // rejected.
            if (_contentCheckBox.Checked)
            {
                selectedSearchScopes |= SearchScopes.Content;
            }

            if (_titleCheckBox.Checked)
            {
                selectedSearchScopes |= SearchScopes.Title;
            }

            if (_keywordsCheckBox.Checked)
            {
                selectedSearchScopes |= SearchScopes.Keywords;
            }

            if (_commentsCheckBox.Checked)
            {
                selectedSearchScopes |= SearchScopes.Comments;
            }

            if (selectedSearchScopes == SearchScopes.None)
            {
                message = NetNotesConfigurationSettings.ResourceManager.GetString("Message.NoSearchScope");
                caption = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Error");

                MessageBox.Show(
                    this,
                    message,
                    caption,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);

                return;
            }

            #endregion

            if (_lookForTextBox.Text.Trim().Length == 0)
            {
                message = NetNotesConfigurationSettings.ResourceManager.GetString("Message.NoSearchWord");
                caption = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Error");

                MessageBox.Show(this, message, caption,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);

                _lookForTextBox.Focus();
                _lookForTextBox.SelectAll();
            }
            else
            {
                // The keywords are saved and the Search and Stop buttons are swapped before the
                // thread starts, so a second click cannot start a parallel search.
                _lookForTextBox.SaveKeywords();

                _searchButton.Enabled = false;
                _stopButton.Enabled = true;


                // A fresh search clears the previous results and turns off search-in-results. When
                // search-in-results is ticked, the current list is kept and filtered instead.
                if (!_searchInResultsCheckBox.Checked)
                {
                    _searchResultsListView.Items.Clear();
                    _searchInResultsCheckBox.Checked = false;
                    _searchInResultsCheckBox.Enabled = false;

                    //Load all nodes recursively
                    this.Invoke(statusChangedHandler, new object[]{
                                                                      this,
                                                                      new StatusChangedEventArgs(NetNotesConfigurationSettings.ResourceManager.GetString( "Message.Loading" ))});

                    try
                    {
                        // The tree under the look-in node is loaded here on the UI thread before
                        // the worker starts. A load failure shows a Yes/No prompt, where Yes also
                        // reports the details. The search thread is still created and started
                        // after that prompt.
                        _lookInNode.LoadChildNodes(true, false, true, false);
                    }
                    catch (Exception ex)
                    {
                        message = string.Format(NetNotesConfigurationSettings.ResourceManager.GetString("Message.FolderLoadWrong"),
                            "\n");
                        caption = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Error");

                        DialogResult dlgRes = MessageBox.Show(this, message, caption,
                            MessageBoxButtons.YesNo, MessageBoxIcon.Error);

                        if (dlgRes == DialogResult.Yes)
                        {
                            this.ReportError(ex, string.Empty);
                        }
                    }


                    // Search and SearchInResults both run on the new thread and talk to the form
                    // only through Invoke.
                    _searchThread = new Thread(new ThreadStart(Search));  
                }
                else
                {
                    _searchThread = new Thread(new ThreadStart(SearchInResults));  
                }

                _searchThread.Start();
            }

        }

        /// <summary>
        /// This method is running under a child thread.
        /// </summary>
        private void Search() {
            // Runs on the worker thread. It reads the option and scope boxes, stores them as the
            // new search defaults, and asks the look-in node for matching nodes. In all cases the
            // finally block posts a summary status and restores the buttons on the UI thread.
            this.Invoke(statusChangedHandler, new object[]{
                                                              this,
                                                              new StatusChangedEventArgs(NetNotesConfigurationSettings.ResourceManager.GetString( "Message.BeginSearch" ))});

            // _inProgress is set here on the worker thread, after Start has already returned on
            // the UI thread. PrepareSearchTabPage therefore also tests _searchThread.
            _inProgress = true;
            bool iscanceled = false;

            // nodes starts as an empty list, so the finally block can read its Count even when an
            // exception is thrown before FindNodeBySearchCriteria returns.
            ArrayList nodes = new ArrayList();

            try
            {
                #region Get search critera

                SearchOptions searchOptions = SearchOptions.None;
                if (_matchCaseCheckBox.Checked)
                {
                    searchOptions |= SearchOptions.MatchCase;
                }
                if (_wholeWordCheckBox.Checked)
                {
                    searchOptions |= SearchOptions.WholeWord;
                }

                SearchScopes searchScopes = SearchScopes.None;
                if (_contentCheckBox.Checked)
                {
                    searchScopes |= SearchScopes.Content;
                }
                if (_titleCheckBox.Checked)
                {
                    searchScopes |= SearchScopes.Title;
                }
                if (_keywordsCheckBox.Checked)
                {
                    searchScopes |= SearchScopes.Keywords;
                }
                if (_commentsCheckBox.Checked)
                {
                    searchScopes |= SearchScopes.Comments;
                }

                // Medium wins over Large if both were checked; with neither checked the size
                // filter stays AllSizes.
                ContentSizeOption contentSizeOption = ContentSizeOption.AllSizes;
                if (_mediumSizeRadioButton.Checked)
                {
                    contentSizeOption = ContentSizeOption.Medium;
                }
                else if (_largeSizeRadioButton.Checked)
                {
                    contentSizeOption = ContentSizeOption.Large;
                }

                // The chosen options, scopes and size are written to the settings as integer flag
                // values, so the next session starts with the same choices.
                NetNotesOptionSettings.DefaultSearchMatchOptions = (int)searchOptions;
                NetNotesOptionSettings.DefaultSearchScopes = (int)searchScopes;
                NetNotesOptionSettings.DefaultSearchContentSize = (int)contentSizeOption;

                #endregion

                nodes = _lookInNode.FindNodeBySearchCriteria(
                    _lookForTextBox.Text.Trim(),
                    searchOptions,
                    searchScopes,
                    contentSizeOption);
            }
            catch (Exception ex)
            {
                // Any exception from the search is logged and then reported to the user as a
                // cancelled search.
                NetNotesConfigurationSettings.LogManager.Publish(ex);
                iscanceled = true;
            }
            finally
            {
                _inProgress = false;

                 string message;
                if(iscanceled)
                {
                    message = NetNotesConfigurationSettings.ResourceManager.GetString("Message.SearchCancelled");
                }
                else if (nodes.Count > 1)
                {
                    message = string.Format(NetNotesConfigurationSettings.ResourceManager.GetString("Message.ArticlesFound"),
                        nodes.Count.ToString());
                }
                else
                {
                    message = string.Format(NetNotesConfigurationSettings.ResourceManager.GetString("Message.ArticleFound"),
                        nodes.Count.ToString());
                }

                this.Invoke(statusChangedHandler, new object[]{
                                                                  this,
                                                                  new StatusChangedEventArgs(message)});

                // The control updates are wrapped in a delegate and run through Invoke, because
                // this code runs on the worker thread and the controls belong to the UI thread.
                this.Invoke((MethodInvoker)delegate {
                if (_lookForTextBox.Text.Trim().Length > 0)
                {
                    _searchButton.Enabled = true;
                }
                else
                {
                    _searchButton.Enabled = false;
                }

                _stopButton.Enabled = false;

                _searchButton.Select();


                //Enable search in result option
                if (_searchResultsListView.Items.Count > 0)
                {
                    _searchInResultsCheckBox.Enabled = true;
                }
                else
                {
                    _searchInResultsCheckBox.Enabled = false;
                }
                });

            }

        }

        /// <summary>
        /// Runs on the worker thread and narrows the existing result list instead of searching the
        /// tree again. Each row's node is kept if the text matches any ticked field and is removed
        /// from the list otherwise. The kept rows are counted for the status message.
        /// </summary>
        private void SearchInResults() {
            this.Invoke(statusChangedHandler, new object[]{
                                                              this,
                                                              new StatusChangedEventArgs(NetNotesConfigurationSettings.ResourceManager.GetString( "Message.SearchInResults" ))});

            _inProgress = true;
            bool iscanceled = false;
            int searchedNodeNum = 0;

            try
            {
                #region Get search critera

                // The checkbox states are read once before the loop, so every row is tested with
                // the same settings.
                bool matchCase = _matchCaseCheckBox.Checked;
                bool wholeWord = _wholeWordCheckBox.Checked;
                bool isContentSelected = _contentCheckBox.Checked;
                bool isTitleSelected = _titleCheckBox.Checked;
                bool isKeywordsSelected = _keywordsCheckBox.Checked;
                bool isCommentsSelected = _commentsCheckBox.Checked;

                #endregion

                // The items are copied on the UI thread and walked from that copy, so removals from
                // the list do not shift the walk and no item is skipped.
                ListViewItem[] items = null;
                this.Invoke((MethodInvoker)delegate {
                    items = new ListViewItem[_searchResultsListView.Items.Count];
                    _searchResultsListView.Items.CopyTo(items, 0);
                });
                for (int i = 0; i < items.Length; i++)
                {
                    ListViewItem item = items[i];
                    NavigatorTreeNode node = item.Tag as NavigatorTreeNode;

                    bool isFound = false;

                    // The fields are tried in the order title, keywords, comments, content, and
                    // each later test runs only while nothing has matched yet.
                    if (isTitleSelected && node.TitleContains(_lookForTextBox.Text.Trim(), matchCase, wholeWord))
                    {
                        isFound = true;
                    }

                    if (!isFound)
                    {
                        if (isKeywordsSelected && node.KeywordsContains(_lookForTextBox.Text.Trim(), matchCase, wholeWord))
                        {
                            isFound = true;
                        }
                    }

                    if (!isFound)
                    {
                        if (isCommentsSelected && node.CommentsContains(_lookForTextBox.Text.Trim(), matchCase, wholeWord))
                        {
                            isFound = true;
                        }
                    }

                    if (!isFound)
                    {
                        // Content is always tested with ContentSizeOption.AllSizes, so the size
                        // radio buttons do not affect search-in-results.
                        if (isContentSelected && node.ContentContains(_lookForTextBox.Text.Trim(), matchCase, wholeWord, ContentSizeOption.AllSizes))
                        {
                            isFound = true;
                        }
                    }

                    if (!isFound)
                    {
                        // Rows are removed one at a time through Invoke on the UI thread. The loop
                        // walks the copied array, so it is not disturbed by these removals. For
                        // example, with 5 rows of which 2 match, 3 are removed and the status
                        // reports ArticlesFound with "2".
                        this.Invoke((MethodInvoker)delegate { _searchResultsListView.Items.Remove(item); });
                    }
                    else
                    {
                        searchedNodeNum++;
                    }
                }

            }
            catch (Exception ex)
            {
                NetNotesConfigurationSettings.LogManager.Publish(ex);
                iscanceled = true;
            }
            finally
            {
                // The finally block runs even after an exception, so Stop is always disabled again
                // and the search-in-results option is updated.
                _inProgress = false;

                this.Invoke((MethodInvoker)delegate {
                if (_lookForTextBox.Text.Trim().Length > 0)
                {
                    _searchButton.Enabled = true;
                }
                else
                {
                    _searchButton.Enabled = true;       //default is search
                }
                _stopButton.Enabled = false;

                #region Update search in results option

                // When filtering leaves no rows, the box is both unchecked and disabled, so the
                // next click on Search runs a full search.
                if (_searchResultsListView.Items.Count <= 0)
                {
                    _searchInResultsCheckBox.Enabled = false;
                    _searchInResultsCheckBox.Checked = false;
                }
                else
                {
                    _searchInResultsCheckBox.Enabled = true;
                }

                #endregion
                });

                string message;
                if (iscanceled)
                {
                    message = NetNotesConfigurationSettings.ResourceManager.GetString("Message.SearchCancelled");
                }
                else if (searchedNodeNum > 1)
                {
                    message = string.Format(NetNotesConfigurationSettings.ResourceManager.GetString("Message.ArticlesFound"),
                        searchedNodeNum.ToString());
                }
                else
                {
                    message = string.Format(NetNotesConfigurationSettings.ResourceManager.GetString("Message.ArticleFound"),
                        searchedNodeNum.ToString());
                }

                this.Invoke(statusChangedHandler, new object[]{
                                                                  this,
                                                                  new StatusChangedEventArgs(message)});
            }
        }

        /// <summary>
        /// Builds one result row from a node passed as the sender and ignores a sender that is not
        /// a NavigatorTreeNode. The row holds the node's text, its parent's full path, the
        /// modification time as yyyy/MM/dd HH:mm:ss, and the rating. The node itself is kept in
        /// Tag, which SearchInResults reads back.
        /// </summary>
        private void AddSearchResult(object sender, EventArgs e) {
            NavigatorTreeNode node = sender as NavigatorTreeNode;
            if (node != null)
            {
                ListViewItem item = new ListViewItem(node.Text);
                // Turning off UseItemStyleForSubItems lets each sub-item keep its own style rather
                // than copying the item's colours and font.
                item.UseItemStyleForSubItems = false;
                item.BackColor = Color.WhiteSmoke;
                item.Tag = node;
                // The cast assumes the node has a NavigatorTreeNode parent; a node without a
                // parent would fail on FullPath.
                item.SubItems.Add(((NavigatorTreeNode)node.Parent).FullPath);
                item.SubItems.Add(node.ModifiedDateTime.ToString("yyyy/MM/dd HH:mm:ss"));
                string rating = node.Rating.ToString();
                // A rating below 1 is shown as an empty cell rather than as 0 or a negative
                // number.
                if (node.Rating < 1)
                {
                    rating = string.Empty;
                }
                item.SubItems.Add(rating);
                _searchResultsListView.Items.Add(item);
            }
        }

        private void _lookForTextBox_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Enter runs the search as if the button were clicked. PerformClick raises Click only
            // when the button can be selected, so Enter does nothing while Search is disabled.
            if (e.KeyCode == Keys.Enter)
            {
                _searchButton.PerformClick();
                // Marking the key as handled keeps Enter from being processed again by the text
                // box or the form.
                e.Handled = true;
            }

        }

        private void _lookForTextBox_TextChanged(object sender, EventArgs e)
        {
            // Whitespace-only text counts as empty, which matches the trimmed check the Search
            // button makes before it runs.
            if (_lookForTextBox.Text.Trim().Length == 0)
            {
                _searchButton.Enabled = false;
            }
            else
            {
                _searchButton.Enabled = true;
            }
        }

        #endregion     
    }
}
