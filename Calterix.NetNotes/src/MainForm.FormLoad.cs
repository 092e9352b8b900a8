/*
 * Implements the main window's text-formatting, tools and help command handlers, and its startup
 * sequence. Each Execute method acts on the article editor's selection or the current library. The
 * matching Update methods set the command's Checked or Enabled state from the editor or the
 * library. CreateToolsCommands and CreateHelpCommands add named commands to the shared command
 * manager, then look each one up by the same name to attach its menu items and toolbar buttons as
 * invokers. OnLoad lays out the window and tries the last opened library, then the default
 * library, then asks the user to open or create one, with a demo library as the last resort. It
 * then refreshes every command state and offers an upgrade when the loaded library's version
 * string sorts below the current one.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Resources;
using System.Text;
using System.DirectoryServices;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Security.Principal;
using System.Web;
using System.Web.UI.HtmlControls;
using Calterix.Framework.Common;
using Calterix.Framework.Resources;
using Calterix.Framework.AutoUpdate;
using Calterix.Framework.IO;
using Calterix.Framework.Html;
using Calterix.Framework.Drawing;
using Calterix.Framework.WinForms;
using Calterix.Framework.Licensing;
using Calterix.NetNotes.Components;
using Calterix.NetNotes.Configuration;

namespace Calterix.NetNotes
{
    #region CommandHandlers
    public partial class MainForm : Form
    {
        /// <summary>
        /// Uses the command's Tag, turned into a string, as the font family name for the selection.
        /// Nothing happens while the editor has no document loaded.
        /// </summary>
        public void ExecuteFomatCharFontCommand(Command cmd)
        {
            if (_articleEditor.Document != null)
            {
                _articleEditor.SetSelectionFontName(cmd.Tag.ToString()); 
            }
        }
        public void ExecuteFomatFontSizeCommand(Command cmd)
        {
            if (_articleEditor.Document != null)
            {
                // Convert.ToInt32 accepts a numeric Tag or a numeric string. A null Tag yields 0,
                // and non-numeric text throws FormatException.
                int size = Convert.ToInt32(cmd.Tag);
                _articleEditor.SetSelectionFontSize(size);
            }
        }

        public void ExecuteFormatBoldCommand(Command cmd)
        {
            _articleEditor.SetSelectionBold();
        }
        /// <summary>
        /// Status updater: the check mark mirrors the Bold flag of the selection font. When the
        /// editor reports no selection font, the check is cleared so it does not keep the previous
        /// selection's state.
        /// </summary>
        public void UpdateFormatBoldCommand(Command cmd)
        {
            if (_articleEditor.SelectionFont != null)
            {
                cmd.Checked = _articleEditor.SelectionFont.Bold;
            }
            else
            {
                cmd.Checked = false;
            }
        }

        public void ExecuteFormatItalicCommand(Command cmd)
        {
            _articleEditor.SetSelectionItalic();
        }
        /// <summary>
        /// Same pattern as the bold updater, reading the Italic flag instead.
        /// </summary>
        public void UpdateFormatItalicCommand(Command cmd)
        {
            if (_articleEditor.SelectionFont != null)
            {
                cmd.Checked = _articleEditor.SelectionFont.Italic;
            }
            else
            {
                cmd.Checked = false;
            }
        }

        public void ExecuteFormatUnderlineCommand(Command cmd)
        {
            _articleEditor.SetSelectionUnderline();
        }
        /// <summary>
        /// Same pattern as the bold updater, reading the Underline flag instead.
        /// </summary>
        public void UpdateFormatUnderlineCommand(Command cmd)
        {
            if (_articleEditor.SelectionFont != null)
            {
                cmd.Checked = _articleEditor.SelectionFont.Underline;
            }
            else
            {
                cmd.Checked = false;
            }
        }

        public void ExecuteFormatAlignLeftCommand(Command cmd)
        {
            _articleEditor.SelectionAlignment = HorizontalAlignment.Left;
        }
        /// <summary>
        /// Each alignment updater compares against one HorizontalAlignment value, so at most one of
        /// the left, center and right commands is checked at a time.
        /// </summary>
        public void UpdateFormatAlignLeftCommand(Command cmd)
        {
            cmd.Checked = (_articleEditor.SelectionAlignment == HorizontalAlignment.Left);
        }

        public void ExecuteFormatAlignCenterCommand(Command cmd)
        {
            _articleEditor.SelectionAlignment = HorizontalAlignment.Center;
        }
        public void UpdateFormatAlignCenterCommand(Command cmd)
        {
            cmd.Checked = (_articleEditor.SelectionAlignment == HorizontalAlignment.Center);
        }

        public void ExecuteFormatAlignRightCommand(Command cmd)
        {
            _articleEditor.SelectionAlignment = HorizontalAlignment.Right;
        }
        public void UpdateFormatAlignRightCommand(Command cmd)
        {
            cmd.Checked = (_articleEditor.SelectionAlignment == HorizontalAlignment.Right);
        }

        /// <summary>
        /// Flips the bullet state of the selection. This is the same as assigning the negation of
        /// the current SelectionBullets value.
        /// </summary>
        public void ExecuteFormatBulletCommand(Command cmd)
        {
            if (_articleEditor.SelectionBullets)
            {
                _articleEditor.SelectionBullets = false;
            }
            else
            {
                _articleEditor.SelectionBullets = true;
            }
        }
        public void UpdateFormatBulletCommand(Command cmd)
        {
            cmd.Checked = _articleEditor.SelectionBullets;
        }

        /// <summary>
        /// Flips numbering the same way bullets are flipped, using the editor's SelectionNumbering
        /// property.
        /// </summary>
        public void ExecuteFormatNumberingCommand(Command cmd)
        {
            if (_articleEditor.SelectionNumbering)
            {
                _articleEditor.SelectionNumbering = false;
            }
            else
            {
                _articleEditor.SelectionNumbering = true;
            }
        }
        public void UpdateFormatNumberingCommand(Command cmd)
        {
            cmd.Checked = _articleEditor.SelectionNumbering;
        }

        /// <summary>
        /// The Tag must hold a boxed Color. Another type makes the unboxing cast throw
        /// InvalidCastException, and a null Tag throws NullReferenceException.
        /// </summary>
        public void ExecuteFomatForeColorCommand(Command cmd)
        {
            _articleEditor.SelectionForeColor = (Color)cmd.Tag;
        }

        /// <summary>
        /// Same Tag contract as the fore color command, applied to the selection's background
        /// color.
        /// </summary>
        public void ExecuteFomatBackColorCommand(Command cmd)
        {
            _articleEditor.SelectionBackColor = (Color)cmd.Tag;
        }

        /// <summary>
        /// Each command is added first and then fetched back through the indexer by name to attach
        /// invokers. The string in the Command constructor and the one in the indexer must
        /// therefore match. MergeLibraries and Options are created without a status handler.
        /// </summary>
        private void CreateToolsCommands()
        {
            //Command:BackupLibrary
            NetNotesConfigurationSettings.CommandManager.Commands.Add(
                new Command("BackupLibrary",
                new Command.CommandExecutionEventHandler(ExecuteBackupLibraryCommand),
                new Command.CommandStatusUpdatedEventHandler(UpdateBackupLibraryCommand))
                );
            NetNotesConfigurationSettings.CommandManager.Commands["BackupLibrary"].Invokers.Add(
                _backupLibraryMainMenuItem,
                _backupLibraryToolBarButton
                );

            //Command:MergeLibraries
            NetNotesConfigurationSettings.CommandManager.Commands.Add(
               new Command("MergeLibraries",
               new Command.CommandExecutionEventHandler(ExecuteToolsMergeLibrariesCommand))
                );
            NetNotesConfigurationSettings.CommandManager.Commands["MergeLibraries"].Invokers.Add(
                _mergeLibrariesMainMenuItem,
                _mergeLibraryToolBarButton
                );

            //Command:EmptyRecycleBin
            NetNotesConfigurationSettings.CommandManager.Commands.Add(
                new Command("EmptyRecycleBin",
                new Command.CommandExecutionEventHandler(ExecuteToolsEmptyRecycleBinCommand),
                new Command.CommandStatusUpdatedEventHandler(UpdateToolsEmptyRecycleBinCommand))
                );
            NetNotesConfigurationSettings.CommandManager.Commands["EmptyRecycleBin"].Invokers.Add(
                _emptyRecycleBinContextMenuItem,
                _emptyRecycleBinMainMenuItem
                );

            //Command:Options
            NetNotesConfigurationSettings.CommandManager.Commands.Add(
                new Command("Options",
                new Command.CommandExecutionEventHandler(ExecuteToolsOptionsCommand))
                );
            NetNotesConfigurationSettings.CommandManager.Commands["Options"].Invokers.Add(
                _optionsMainMenuItem,
                _optionSettingsToolBarButton
                );
        }
        /// <summary>
        /// Shows the backup dialog modally for the current library node. OnLoad also calls this
        /// with a null command before a library upgrade, so the body must not use cmd.
        /// </summary>
        public void ExecuteBackupLibraryCommand(Command cmd)
        {
            using (BackupLibraryDialog dlg = new BackupLibraryDialog(this.CurrentLibraryNode))
            {
                dlg.ShowDialog(this);
            }
        }
        /// <summary>
        /// The command is enabled only while NavigatorLibraryNodeIsNotNull reports a library node.
        /// </summary>
        private void UpdateBackupLibraryCommand(Command cmd)
        {
            cmd.Enabled = this.NavigatorLibraryNodeIsNotNull();
        }
        public void ExecuteToolsMergeLibrariesCommand(Command cmd)
        {
            using (MergeLibrariesDialog dlg = new MergeLibrariesDialog())
            {
                dlg.ShowDialog(this);
            }
        }
        /// <summary>
        /// Asks for confirmation, then empties the current library's recycle bin and saves the
        /// library.
        /// </summary>
        public void ExecuteToolsEmptyRecycleBinCommand(Command cmd)
        {
            string strMessage = String.Empty;
            string strCapation = string.Empty;
            strMessage = NetNotesConfigurationSettings.ResourceManager.GetString("Message.RecycleBinNeedTobeEmptyed");
            strCapation = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Confirm");
            DialogResult result = MessageBox.Show(this, strMessage, strCapation, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == DialogResult.Yes)
            {
                // The wait cursor stays up through the removal and the save. It is reset on both
                // the success path and the failure path.
                Cursor.Current = Cursors.WaitCursor;
                NavigatorTreeNode recycleBinNode = this.CurrentLibraryNode.GetRecycleBinNode();
                try
                {
                    // Favourites must be cleared before the children are removed.
                    // RemoveFavoriteBeforeEmptyRecycleBin walks the bin's child nodes, and after
                    // RemoveAllChidren there is nothing left to walk.
                    RemoveFavoriteBeforeEmptyRecycleBin(recycleBinNode);
                    recycleBinNode.RemoveAllChidren();
                    this.CurrentLibraryNode.Save();
                    Cursor.Current = Cursors.Default;
                }
                catch (Exception ex)
                {
                    // A failure is reported with a localized message, and execution still
                    // continues to the status refresh below.
                    Cursor.Current = Cursors.Default;
                    strMessage = NetNotesConfigurationSettings.ResourceManager.GetString("Message.OperationFailed");
                    this.ReportError(ex, strMessage);
                }
                // The status bar is refreshed only when the bin is the selected navigator node.
                // The FolderSummary resource is a format string that receives the folder count as
                // {0} and the article count as {1}.
                if (this._trvNavigator.SelectedNode == recycleBinNode)
                {
                    strMessage = NetNotesConfigurationSettings.ResourceManager.GetString("Message.FolderSummary");
                    strMessage = string.Format(strMessage, recycleBinNode.CountFolderNode(false).ToString(), recycleBinNode.CountArticleNode(false).ToString());
                    this.Invoke(this.statusChangedHandler, new object[] { recycleBinNode, new StatusChangedEventArgs(strMessage) });
                }
            }
        }
        /// <summary>
        /// Walks deletedNode depth first. For each article it removes the first top-level favourite
        /// with the same Guid. Folders are never matched themselves; only their descendants are
        /// searched. The break ends the scan after a removal, so at most one favourite per article
        /// is removed and the loop does not continue over a collection it has just changed.
        /// </summary>
        private void RemoveFavoriteBeforeEmptyRecycleBin(NavigatorTreeNode deletedNode)
        {
            if (deletedNode.IsArticle)
            {
                foreach (NavigatorTreeNode favoriteNode in this._favoritesTreeView.Nodes)
                {
                    if (favoriteNode.Guid == deletedNode.Guid)
                    {
                        this._favoritesTreeView.Nodes.Remove(favoriteNode);
                        break;
                    }
                }
            }
            else
            {
                foreach (NavigatorTreeNode childNode in deletedNode.Nodes)
                {
                    RemoveFavoriteBeforeEmptyRecycleBin(childNode);
                }
            }
        }
        /// <summary>
        /// The command is enabled whenever a library is open, even if the bin is empty. As a side
        /// effect, the bin node's normal and selected icons are set to the empty or full image,
        /// based only on its direct child count.
        /// </summary>
        private void UpdateToolsEmptyRecycleBinCommand(Command cmd)
        {
            cmd.Enabled = (this._currentLibraryNode != null);
            if (this._currentLibraryNode != null)
            {
                NavigatorTreeNode recycleBinNode = this._currentLibraryNode.GetRecycleBinNode();
                if (recycleBinNode != null)
                {
                    if (recycleBinNode.Nodes.Count == 0)
                    {
                        recycleBinNode.ImageIndex = (int)NavigatorIconState.RecycleBinEmpty;
                        recycleBinNode.SelectedImageIndex = (int)NavigatorIconState.RecycleBinEmpty;
                    }
                    else
                    {
                        recycleBinNode.ImageIndex = (int)NavigatorIconState.RecycleBinFull;
                        recycleBinNode.SelectedImageIndex = (int)NavigatorIconState.RecycleBinFull;
                    }
                }
            }
        }
        /// <summary>
        /// Opens the options dialog modally, passing "Language" to its constructor.
        /// </summary>
        public void ExecuteToolsOptionsCommand(Command cmd)
        {
            using (OptionsDialog dlg = new OptionsDialog("Language"))
            {
                dlg.ShowDialog(this);
            }
        }
        
        /// <summary>
        /// Registers the five Help commands. Each is bound to a single main-menu item, and none has
        /// a status handler.
        /// </summary>
        private void CreateHelpCommands()
        {
            //Command:HelpContentsAndIndex
            NetNotesConfigurationSettings.CommandManager.Commands.Add(
                new Command("HelpContentsAndIndex",
                new Command.CommandExecutionEventHandler(ExecuteHelpContentsAndIndexCommand))
                );
            NetNotesConfigurationSettings.CommandManager.Commands["HelpContentsAndIndex"].Invokers.Add(
                _contentsAndIndexMainMenuItem
                );
            //Command:HelpOnlineSupport
            NetNotesConfigurationSettings.CommandManager.Commands.Add(
                new Command("HelpOnlineSupport",
                new Command.CommandExecutionEventHandler(ExecuteHelpOnlineSupportCommand))
                );
            NetNotesConfigurationSettings.CommandManager.Commands["HelpOnlineSupport"].Invokers.Add(
                _onlineSupportMainMenuItem
                );
            //Command:HelpSendFeedback
            NetNotesConfigurationSettings.CommandManager.Commands.Add(
                new Command("HelpSendFeedback",
                new Command.CommandExecutionEventHandler(ExecuteHelpSendFeedbackCommand))
                );
            NetNotesConfigurationSettings.CommandManager.Commands["HelpSendFeedback"].Invokers.Add(
                _sendFeedbackMainMenuItem
                );
            //Command:HelpRegistration
            NetNotesConfigurationSettings.CommandManager.Commands.Add(
                new Command("HelpRegistration",
                new Command.CommandExecutionEventHandler(ExecuteHelpRegistrationCommand))
                );
            NetNotesConfigurationSettings.CommandManager.Commands["HelpRegistration"].Invokers.Add(
                _registrationMainMenuItem
                );
            //Command:HelpAbout
            NetNotesConfigurationSettings.CommandManager.Commands.Add(
                new Command("HelpAbout",
                new Command.CommandExecutionEventHandler(ExecuteHelpAboutCommand))
                );
            NetNotesConfigurationSettings.CommandManager.Commands["HelpAbout"].Invokers.Add(
                _aboutMainMenuItem
                );	
        }
        /// <summary>
        /// The help file name comes from the resource manager, so each localized resource set can
        /// name its own file. The file is opened at its table of contents.
        /// </summary>
        public void ExecuteHelpContentsAndIndexCommand(Command cmd)
        {
            string strHelpFile = NetNotesConfigurationSettings.ResourceManager.GetString("HelpFileName");
            System.Windows.Forms.Help.ShowHelp(this, strHelpFile, HelpNavigator.TableOfContents);
        }
        /// <summary>
        /// Opens the support website through Process.Start. A Win32Exception with one particular
        /// error code is reported as no browser being available. Other Win32Exception codes produce
        /// no message. Any other exception is logged and reported as the site being unreachable.
        /// </summary>
        public void ExecuteHelpOnlineSupportCommand(Command cmd)
        {
            string strMessage = string.Empty;
            string strCapation = string.Empty;
            try
            {
                System.Diagnostics.Process.Start("http://www.calterix.example");
            }
            catch (System.ComponentModel.Win32Exception Win32Ex)
            {
                if (Win32Ex.ErrorCode == -2147467259)
                {
                    strMessage = NetNotesConfigurationSettings.ResourceManager.GetString("Message.NoBrowser");
                    strCapation = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Error");
                    MessageBox.Show(this, strMessage, strCapation, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch(Exception Ex)
            {
                NetNotesConfigurationSettings.LogManager.Publish(Ex);
                strMessage = NetNotesConfigurationSettings.ResourceManager.GetString("Message.CannotVisitWebsite");
				strCapation = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Error");
                MessageBox.Show(this, strMessage, strCapation, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        public void ExecuteHelpSendFeedbackCommand(Command cmd)
        {
            string strAppName = NetNotesConfigurationSettings.ResourceManager.GetString("FormTitle.MainForm");
            if (strAppName == null || strAppName.Length == 0)
            {
                strAppName = "Calterix NetNotes";
            }
            Version appVersion = new Version(Application.ProductVersion);
            Framework.Mail.MapiEmailer email= new Framework.Mail.MapiEmailer();
            email.Subject = string.Format("Feedback - {0} {1}.{2}",strAppName, appVersion.Major.ToString(), appVersion.Minor.ToString());
            email.AddRecipient("support@calterix.example", null, false);
            try
            {
                // A send failure is logged and its exception message is shown to the user.
                email.Send();
            }
            catch (Exception sendException)
            {
                NetNotesConfigurationSettings.LogManager.Publish(sendException);
                MessageBox.Show(this, sendException.Message, NetNotesConfigurationSettings.ResourceManager.GetString("Message.Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Checks the license first so the registration menu item's Enabled state matches the
        /// current paid status. That state then decides whether the dialog opens, so a paid license
        /// never shows it.
        /// </summary>
        public void ExecuteHelpRegistrationCommand(Command cmd)
        {
            Cursor.Current = Cursors.WaitCursor;
            if (NetNotesConfigurationSettings.LicenseManager.DynamicLicense.IsPaid)
            {
                this.DisableRegistrationMenuItem();
            }
            else
            {
                this.EnableRegistrationMenuItem();
            }
            Cursor.Current = Cursors.Default;
            if (this._registrationMainMenuItem.Enabled)
            {
                using (RegistrationDialog dlg = new RegistrationDialog())
                {
                    dlg.ShowDialog(this);
                }
                // Checked again after the dialog closes, so a successful registration disables the
                // menu item immediately.
                if (NetNotesConfigurationSettings.LicenseManager.DynamicLicense.IsPaid)
                {
                    this.DisableRegistrationMenuItem();
                }
            }
        }
        public void ExecuteHelpAboutCommand(Command cmd)
        {
            using (AboutDialog dlg = new AboutDialog())
            {
                dlg.ShowDialog(this);
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Standard form disposal: the designer components container is released only on an
        /// explicit dispose, and the base form is disposed in both cases.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets FlatStyle.System on every ButtonBase on the form, at any depth, so the system draws
        /// those buttons. This happens only when the OS version test passes, the user option
        /// selects the XP visual style, and a manifest file exists next to the executable. For
        /// example, app.exe needs app.exe.manifest beside it.
        /// </summary>
        private void ChangeToXPStyleForButtonBase()
        {
            System.Version osVersion = System.Environment.OSVersion.Version;
            if (osVersion.Major > 4 && osVersion.Minor > 0 
                && NetNotesOptionSettings.WindowsVisualStyle == (int)WindowsVisualStyle.WindowsXP 
                && Calterix.Framework.IO.FileManager.Exists(Application.ExecutablePath + ".manifest"))
            {
                for (int i = 0; i < this.Controls.Count; i++)
                {
                    if (this.Controls[i] is ButtonBase)
                    {
                        ((ButtonBase)this.Controls[i]).FlatStyle = FlatStyle.System;
                    }
                    // Top-level controls are handled in this loop, and everything below them is
                    // handled by the recursive helper.
                    RecursivelyFormatForWinXP(this.Controls[i]);
                }
            }
        }
        /// <summary>
        /// Depth-first walk that sets FlatStyle.System on each ButtonBase descendant of the given
        /// control.
        /// </summary>
        private void RecursivelyFormatForWinXP(Control control)
        {
            for (int i = 0; i < control.Controls.Count; i++)
            {
                if (control.Controls[i] is ButtonBase)
                {
                    ((ButtonBase)control.Controls[i]).FlatStyle = FlatStyle.System;
                }
                if (control.Controls.Count > 0)
                {
                    RecursivelyFormatForWinXP(control.Controls[i]);
                }
            }
        }

        /// <summary>
        /// Runs base.OnLoad first so Load subscribers run before the window is maximized and a
        /// library is opened.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            base.OnLoad(e);

            ChangeToXPStyleForButtonBase();

            //maximize main window
            this.WindowState = FormWindowState.Maximized;
            //set the status bar width
            this._descStatusBarPanel.Width = this._theStatusBar.Width;
                
            string strMessage = string.Empty;
            string strCapation = string.Empty;

            _formatPanel.Height = 22 + 6;

            this._mainToolBar.ButtonSize = new Size(16, 16);

            //restore the navigator width
            this._navigatorWidth = NetNotesOptionSettings.NavigatorWidth;
            // The stored navigator width is kept only if it is above 20 and below half the form's
            // current width. Otherwise it is reset to a quarter of that width and saved back. For
            // example, with a 1200-pixel form the valid range is 21 to 599, so a stored 700
            // becomes 300.
            if (this._navigatorWidth <= 20 || this._navigatorWidth >= this.Width / 2)
            {
                NetNotesOptionSettings.NavigatorWidth = this.Width / 4;
                this._navigatorWidth = this.Width / 4;
            }
            this._navigatorBarView.Size = new Size(this._navigatorWidth, this._navigatorBarView.Size.Height);

            //intialize search under directory list view
            InitializeSearchResultsListView();

            //set the status for App.
            this.Invoke(this.statusChangedHandler,
                new object[] { 
                    this,
                    new StatusChangedEventArgs(NetNotesConfigurationSettings.ResourceManager.GetString("Message.Ready"))
                }
            );

            //Open Latest Library
            bool isLatestLibOpened = false;
            // Path of the last opened library. Null or empty means there is none to try.
            string strLibPath = NetNotesConfigurationSettings.LatestOpenedLibrary;
            
            // The recent-libraries menu is built here, and rebuilt after each removal so a path
            // that failed to open disappears from it.
            this.CreateRecentOpenedLibrariesMenuItem();
            if (strLibPath != null && strLibPath.Length > 0)
            {
                // Any exception while opening the last library drops it from the recent list and
                // moves on to the fallback steps.
                try
                {
                    InitNavigator(strLibPath);
                    isLatestLibOpened = true;
                }
                catch (Exception exception)
                {
                    isLatestLibOpened = false;
                    NetNotesConfigurationSettings.RemoveRecentOpenedLibrary(strLibPath);
                    this.CreateRecentOpenedLibrariesMenuItem();
                }
            }

            // The fallback chain starts here. If a last-library path existed but failed, the user
            // is asked whether to try the default library. If there was no last path, res stays
            // Yes, so the default library is tried without asking.
            if (isLatestLibOpened == false)
            {
                DialogResult res = DialogResult.Yes;
                if (strLibPath != null && strLibPath.Length > 0)
                {
                    strMessage = String.Format(NetNotesConfigurationSettings.ResourceManager.GetString("Message.LatestLibraryNotExist"),
                        strLibPath,
                        "\n");
                    strCapation = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Confirm");
                    res = MessageBox.Show(this, strMessage, strCapation, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                }
                if (res == DialogResult.Yes)
                {
                    //Open Default Library
                    strLibPath = NetNotesOptionSettings.DefaultLibrary;
                    // A configured default library is opened and recorded as recent. If it fails,
                    // the DefaultLibrary option is cleared, the path is removed from recent
                    // libraries, a warning is shown, and the open-library dialog follows.
                    if (strLibPath != null && strLibPath.Length > 0)
                    {
                        try
                        {
                            InitNavigator(strLibPath);
                            NetNotesConfigurationSettings.PersisentRecentOpenedLibrary(strLibPath);
                            this.CreateRecentOpenedLibrariesMenuItem();
                        }
                        catch (Exception exception)
                        {
                            NetNotesOptionSettings.DefaultLibrary = string.Empty;
                            NetNotesConfigurationSettings.RemoveRecentOpenedLibrary(strLibPath);
                            this.CreateRecentOpenedLibrariesMenuItem();
                            strMessage = String.Format(NetNotesConfigurationSettings.ResourceManager.GetString("Message.DefaultLibraryNotExist"),
                                strLibPath);
                            strCapation = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Warning");
                            res = MessageBox.Show(this, strMessage, strCapation,
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            this.ExecuteFileOpenLibraryCommand(NetNotesConfigurationSettings.CommandManager.Commands["FileOpenLibrary"]);
                        }
                    }
                    else
                    {
                        // With no default library configured, the user chooses between creating a
                        // new library (Yes) and opening an existing one (No).
                        strMessage = String.Format(NetNotesConfigurationSettings.ResourceManager.GetString("Message.CreateLibrary"),
                            "\n");
                        strCapation = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Confirm");
                        res = MessageBox.Show(this, strMessage, strCapation, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (res == DialogResult.Yes)
                        {
                            this.ExecuteFileNewLibraryCommand(NetNotesConfigurationSettings.CommandManager.Commands["FileNewLibrary"]);
                        }
                        else
                        {
                            this.ExecuteFileOpenLibraryCommand(NetNotesConfigurationSettings.CommandManager.Commands["FileOpenLibrary"]);
                        }
                    }
                }
                else
                {
                    // The user declined to try the default library, so the open-library dialog is
                    // shown.
                    this.ExecuteFileOpenLibraryCommand(NetNotesConfigurationSettings.CommandManager.Commands["FileOpenLibrary"]);
                }
            }

            // Every branch above can end with no library open, for example when a dialog is
            // cancelled or fails. In that case the demo library is opened.
            if (this._currentLibraryNode == null)
            {
                Cursor.Current = Cursors.WaitCursor;
                this.OpenDemoLibrary();
            }

            // Command states are refreshed once the library situation is settled, so Enabled and
            // Checked reflect what actually loaded.
            NetNotesConfigurationSettings.CommandManager.UpdateCommandStatus();

            // Subscribed only after the navigator width was set above, so that initial resize does
            // not run Navigator_SizeChanged.
            this._navigatorBarView.SizeChanged += new System.EventHandler(this.Navigator_SizeChanged);

            Cursor.Current = Cursors.Default;

            // The "MyNotes" folder directly under the application base directory is forced
            // read-only. The comparison ignores case but is otherwise an exact string match of the
            // two paths.
            string myNoteLibPath = System.AppDomain.CurrentDomain.BaseDirectory.ToString() + "MyNotes";
            if (this._currentLibraryNode != null)
            {
                if (string.Compare(this.CurrentLibraryNode.Path, myNoteLibPath, true) == 0)
                {
                    this.CurrentLibraryNode.ReadOnly = true;
                }

                // Library versions are compared as culture-aware, case-insensitive strings, not as
                // numbers. For example, "1.2" against "2.0" compares below zero, so the upgrade
                // prompt appears.
                if (string.Compare(this._currentLibraryNode.LibraryVersion, NetNotesConfigurationSettings.CurrentLibraryVersion, true) < 0)
                {
                    strMessage = String.Format(NetNotesConfigurationSettings.ResourceManager.GetString("Message.LibraryVersionObsoleted"), "\n\n", "\n");
                    strCapation = NetNotesConfigurationSettings.ResourceManager.GetString("Message.LibraryUpgrade");
                    DialogResult res = MessageBox.Show(this, strMessage, strCapation, MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
                    // Upgrade path: the backup dialog runs first, the schema file watcher flag is
                    // cleared and the library node collapsed, then the upgrade dialog is shown
                    // modally and disposed in the finally block.
                    if (res == DialogResult.OK)
                    {
                        this.ExecuteBackupLibraryCommand(null);
                        this._isSchemaFileWatcherEnabled = false;
                        this.CurrentLibraryNode.Collapse();
                        UpgradeLibraryDialog dlgUpgradeLib = new UpgradeLibraryDialog(this.CurrentLibraryNode, "NetNotes");
                        try
                        {
                            dlgUpgradeLib.ShowDialog(this);
                        }
                        finally
                        {
                            if (dlgUpgradeLib != null)
                                ((IDisposable)dlgUpgradeLib).Dispose();
                        }

                        // The schema file watcher flag is set again once the upgrade dialog has
                        // closed.
                        this._isSchemaFileWatcherEnabled = true;
                    }
                }
            }

            // The auto-updater is initialized last, after the library is open and any upgrade is
            // done.
            this.InitializeAutoUpdater();
        }
        /// <summary>
        /// Calls SaveFavorites for each top-level favourite whose Path equals libPath, ignoring
        /// case. Several matching favourites are each saved.
        /// </summary>
        public void UpgradeFavorite(string libPath)
        {
            foreach (NavigatorTreeNode favNode in this._favoritesTreeView.Nodes)
            {
                if (string.Compare(favNode.Path, libPath, true) == 0)
                {
                    this.SaveFavorites(favNode);
                }
            }
        }
        public void UpgradeFavorite(NavigatorTreeNode favoriteNode)
        {
        }
        /// <summary>
        /// Each call adds another set of subscriptions to the look-in drop-down tree. Calling it
        /// twice would make every handler run twice per event.
        /// </summary>
        private void HookupEventsForLookInTreeComboBox()
        {
            _lookInTreeComboBox.TreeDropDown.BeforeCollapse += new TreeViewCancelEventHandler(_lookInComboBox_BeforeCollapse);
            _lookInTreeComboBox.TreeDropDown.AfterCollapse += new TreeViewEventHandler(_lookInComboBox_AfterCollapse);
            _lookInTreeComboBox.TreeDropDown.BeforeExpand += new TreeViewCancelEventHandler(_lookInComboBox_BeforeExpand);
            _lookInTreeComboBox.TreeDropDown.AfterSelect += new TreeViewEventHandler(_lookInComboBox_AfterSelect);
        }
        #endregion
    }
}
