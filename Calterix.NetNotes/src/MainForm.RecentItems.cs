/*
 * Opens note libraries into the navigator tree and keeps the recent-libraries and recent-articles
 * menus in step with lists stored in NetNotesConfigurationSettings. InitNavigator is the main
 * entry point. OpenDemoLibrary and the recent-library click handler call it, then store the path
 * and rebuild the libraries menu. InitNavigator itself resets the search criteria and rebuilds the
 * look-in tree at its end. Saving a dirty article, on close or through
 * SaveChangesToCurrentArticle, first runs a trial article-count check that can show a reminder or
 * raise a LicenseException, which is caught and turned into a registration prompt.
 * _currentLibraryNode, set by InitNavigator, is the library most of these methods act on.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.IO.IsolatedStorage;
using System.Resources;
using System.Text;
using System.Web;
using System.Windows.Forms;

using Calterix.Framework.AutoUpdate;
using Calterix.Framework.Common;
using Calterix.Framework.Drawing;
using Calterix.Framework.Html;
using Calterix.Framework.IO;
using Calterix.Framework.Licensing;
using Calterix.Framework.Resources;
using Calterix.Framework.Log;
using Calterix.Framework.Mail;
using Calterix.Framework.WinForms;

using Calterix.NetNotes.Components;
using Calterix.NetNotes.Configuration;

namespace Calterix.NetNotes
{
	public partial class MainForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Copies the stored default search options onto the search controls. Each check masks the
		/// stored value and requires all of the flag's bits to be set, so a stored value holding
		/// MatchCase but not WholeWord ticks only the match-case box.
		/// </summary>
		private void InitializeSearchCriteria()
		{
			// search in
			SearchOptions searchMatchOptions = (SearchOptions)NetNotesOptionSettings.DefaultSearchMatchOptions;
			_matchCaseCheckBox.Checked = (((int)searchMatchOptions & (int)SearchOptions.MatchCase) == (int)SearchOptions.MatchCase);
			_wholeWordCheckBox.Checked = (((int)searchMatchOptions & (int)SearchOptions.WholeWord) == (int)SearchOptions.WholeWord);
      
			SearchScopes searchScopes = (SearchScopes)NetNotesOptionSettings.DefaultSearchScopes;
			_contentCheckBox.Checked = (((int)searchScopes & (int)SearchScopes.Content) == (int)SearchScopes.Content);
			_titleCheckBox.Checked = (((int)searchScopes & (int)SearchScopes.Title) == (int)SearchScopes.Title);
			_keywordsCheckBox.Checked = (((int)searchScopes & (int)SearchScopes.Keywords) == (int)SearchScopes.Keywords);
			_commentsCheckBox.Checked = (((int)searchScopes & (int)SearchScopes.Comments) == (int)SearchScopes.Comments);
      
			// A stored value equal to one of the three sizes checks exactly that radio button; any
			// other value leaves all three unchecked.
			ContentSizeOption searchContentSize = (ContentSizeOption)NetNotesOptionSettings.DefaultSearchContentSize;
			_allSizesRadioButton.Checked = (searchContentSize == ContentSizeOption.AllSizes);
			_mediumSizeRadioButton.Checked = (searchContentSize == ContentSizeOption.Medium);
			_largeSizeRadioButton.Checked = (searchContentSize == ContentSizeOption.Large);
		}

		/// <summary>
		/// Fills the look-in drop-down with clones of the navigator's library nodes, so expanding
		/// or selecting in the drop-down does not change the navigator tree itself. Nothing happens
		/// until a library has been opened.
		/// </summary>
		private void InitializeLookInTreeComboBox()
		{
			if(_currentLibraryNode != null)
			{
				_lookInTreeComboBox.TreeDropDown.Nodes.Clear();
				foreach(NavigatorTreeNode node in _trvNavigator.Nodes)
				{
					NavigatorTreeNode nodeClone = NavigatorTreeNode.CloneNode(node);

					_lookInTreeComboBox.TreeDropDown.Nodes.Add(nodeClone);
					nodeClone.LoadChildNodes(false, true, true, false);
				}
				// The first cloned library becomes the default search scope, and its text is shown
				// in the combo.
				_lookInTreeComboBox.TreeDropDown.SelectedNode = _lookInTreeComboBox.TreeDropDown.Nodes[0];
				_lookInTreeComboBox.Value = _lookInTreeComboBox.TreeDropDown.SelectedNode.Text;

				// Maps the selected clone back to the real navigator node by comparing paths
				// without regard to case. The find event handlers for status updates and results
				// are wired on that real node, which becomes _lookInNode.
				foreach(NavigatorTreeNode node in _trvNavigator.Nodes)
				{
					if(string.Compare(((NavigatorTreeNode)_lookInTreeComboBox.TreeDropDown.SelectedNode).Path, node.Path, true) == 0)
					{
						_lookInNode = node;
						_lookInNode.WireFindEventHandlers(new NodeFindingEventHander(UpdateStatusBar), new EventHandler(AddSearchResult));
					}
				}
				// Drops results left over from an earlier search.
				_searchResultsListView.Items.Clear();
			}
		}
     
		/// <param name="e"></param>
		protected override void OnClosing(CancelEventArgs e)
		{
			// Runs three closing steps in order: stop a running search, offer to save a dirty
			// article, then confirm closing while an update is downloading. A failed save or a No
			// to the update question sets e.Cancel and keeps the form open.
			string message = string.Empty;
			string title = string.Empty;
			DialogResult dialogResult = DialogResult.None;
      
			// search thread
			if (_inProgress && _searchThread != null)
			{
				// stop the search thread.
				_searchThread.Abort();
       
				// wait for up to 6 seconds for the thread to abort.
				_searchThread.Join(NetNotesConstants.ThreadTimeout1); 
       
				// Clearing the reference stops a later close from trying to abort the same thread
				// again.
				_searchThread = null;
			}

			// article
			if(_articleEditor.IsDirty)
			{
				NavigatorTreeNode node = _trvNavigator.SelectedNode as NavigatorTreeNode;

				// The prompt appears only when the editor is also in edit mode; being dirty alone
				// is not enough.
				if(_articleEditor.IsEditMode && _articleEditor.IsDirty)
				{
					// Save or not save changes
					message = NetNotesConfigurationSettings.ResourceManager.GetString("Message.ArticleChanged");
					title = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Confirm");
					dialogResult = MessageBox.Show(this, message, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

					if (dialogResult == DialogResult.Yes)
					{
						try
						{
							// Trial check run before saving. SaveChangesToCurrentArticle repeats
							// the same steps.
							if (NetNotesConfigurationSettings.LicenseManager.DynamicLicense.IsTrial)
							{
								EnableRegistrationMenuItem();

								// The reminder threshold is capped at 69 and the disable threshold
								// at 100. With stored values 80 and 150, the reminder starts at 69
								// articles and saving stops at 100.
								int startRemindArticleIndex = (int)NetNotesConfigurationSettings.LicenseManager.StaticLicense.ThresholdValue1;
								if(startRemindArticleIndex > 69)
								{
									startRemindArticleIndex = 69;
								}

								int disableRemindArticleIndex = (int)NetNotesConfigurationSettings.LicenseManager.StaticLicense.ThresholdValue2;
								if(disableRemindArticleIndex > 100)
								{
									disableRemindArticleIndex = 100;
								}

								// The disable threshold is passed as the second argument to
								// CountArticleNode, and the result is stored in ShowRemindDlgNum.
								int articleCount = _currentLibraryNode.CountArticleNode(true, disableRemindArticleIndex);
								NetNotesConfigurationSettings.ShowRemindDlgNum = articleCount;
								
								// With thresholds 69 and 100, a count of 75 shows the reminder and
								// then saves. A count of 100 throws, which skips the save and
								// lands in the catch below.
								if (articleCount >= disableRemindArticleIndex)
								{
									throw new LicenseException(typeof(MainForm), this, "This copy of the software is not licenced.");
								}
								else if(articleCount >= startRemindArticleIndex)
								{
									message = string.Format(NetNotesConfigurationSettings.ResourceManager.GetString("Message.RemindRegistration"), "\n");
									title =  NetNotesConfigurationSettings.ResourceManager.GetString("Message.Warning");
									dialogResult = MessageBox.Show(this, message, title, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
              
									if (dialogResult == DialogResult.Yes)
									{
										using(RegistrationDialog registrationDialog = new RegistrationDialog())
										{
											registrationDialog.ShowDialog(this);
										}
									}
								}    
							}
							
							// A read-only library, such as the demo folder flagged by
							// InitNavigator, is not written. The user only gets a warning, and
							// closing continues.
							if(CurrentLibraryNode.ReadOnly)
							{
								message = string.Format("{0}.", NetNotesConfigurationSettings.ResourceManager.GetString("Message.NoArticleChangeInDemoLib"));
								title =  NetNotesConfigurationSettings.ResourceManager.GetString("Message.Warning");
								dialogResult = MessageBox.Show(this, message, title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
							}
							else
							{
								// The path is read before Save runs. Afterwards the file's
								// creation and write times are copied onto the selected navigator
								// node so the tree shows the saved dates.
								string path = _currentSelectedNode.Path;
								_articleEditor.Save(_currentSelectedNode, false, NetNotesOptionSettings.HtmlTagsToBeRemoved, NetNotesOptionSettings.HtmlAttributesToBeRemoved, "CalterixNetNotes");
								if(FileManager.Exists(path))
								{
									FileInfo fileInfo = new FileInfo(path);
									node.CreatedDateTime = fileInfo.CreationTime;
									node.ModifiedDateTime = fileInfo.LastWriteTime;
								}
							}
						}
						catch (Exception ex)
						{
							// On a license error, choosing Yes opens registration and then runs
							// OnClosing again with the same arguments, so the count check repeats
							// under the new license state. Choosing No lets the close go ahead
							// without saving. Any other failure is reported and cancels the close.
							if(ex is LicenseException)
							{
								message = string.Format(NetNotesConfigurationSettings.ResourceManager.GetString("Message.FunctionalityDisabled"), "\n");
								title =  NetNotesConfigurationSettings.ResourceManager.GetString("Message.Error");
								dialogResult = MessageBox.Show(this, message, title, MessageBoxButtons.YesNo, MessageBoxIcon.Error);
              
								if (dialogResult == DialogResult.Yes)
								{
									using(RegistrationDialog registrationDialog = new RegistrationDialog())
									{
										registrationDialog.ShowDialog(this);
									}

									// call it again
									OnClosing(e);
								}
							}
							else
							{
								message = NetNotesConfigurationSettings.ResourceManager.GetString("Message.OperationFailed");
								this.ReportError(ex, message);
								e.Cancel = true;
							}
						}
					}
				}
			}

			// recent articles/libraries
			SaveLatestOpenedFolder();

			// Asks only when an application name is set and the auto-updater reports a download
			// for it. Answering No cancels the close.
			if(_applicationName != null && _applicationName.Length > 0 && _autoUpdater.IsDownloading(_applicationName))
			{
				message = NetNotesConfigurationSettings.ResourceManager.GetString("Message.UpdateIsDownloading");
				title = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Confirm");
				dialogResult = MessageBox.Show(this, message, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

				if (dialogResult == DialogResult.No)
				{
					e.Cancel = true;
				}
			}
		}
    
		/// <summary>
		/// Opens the MyNotes folder under the current working directory and records it as a recent
		/// library. If opening throws, the path is removed from the recent list instead. The
		/// libraries menu is rebuilt in both cases.
		/// </summary>
		private void OpenDemoLibrary()
		{
			string path = Environment.CurrentDirectory + DirectoryManager.DirectorySeparatorChar + "MyNotes";
			
			try
			{
				InitNavigator(path);
				NetNotesConfigurationSettings.PersisentRecentOpenedLibrary(path);
				CreateRecentOpenedLibrariesMenuItem();
			}
			catch
			{
				NetNotesConfigurationSettings.RemoveRecentOpenedLibrary(path);
				CreateRecentOpenedLibrariesMenuItem();
			}
		}

		/// <param name="libraryName"></param>
		public void InitNavigator(string libraryName)
		{
			// Opens the library only if no navigator root has the same path, ignoring case. When
			// it is already open the tree is left alone, but the read-only flag, favorites, trial
			// count and search panes below are still refreshed for the existing
			// _currentLibraryNode.
			try
			{
				{
					// judge whether the specified path library has been open
					bool opened = false;
					foreach(NavigatorTreeNode libraryNode in _trvNavigator.Nodes)
					{
						if (string.Compare(libraryNode.LibraryNode.Path, libraryName, true) == 0)
						{
							opened = true;
							break;
						}
					}
				
					// library doesn't open
					if(!opened)
					{
						// navigator tree
						_trvNavigator.BeginUpdate();

						// The new root becomes _currentLibraryNode, which later methods use as the
						// active library.
						_currentLibraryNode = new NavigatorTreeNode(libraryName);
						_trvNavigator.Nodes.Add(_currentLibraryNode);

						NavigatorTreeNode recycleBinNode = _currentLibraryNode.GetRecycleBinNode();
						string recycleBinName = NetNotesOptionSettings.DefaultRecycleBinName;
						// Every opened library gets a recycle bin. If none exists, one is created
						// under a new GUID with the default display name, and both the library and
						// the bin are saved so the bin is stored with the library.
						if(recycleBinNode == null)
						{
							recycleBinNode = new NavigatorTreeNode(Guid.NewGuid().ToString(), NavigatorTreeNodeType.RecycleBin, recycleBinName);
							_currentLibraryNode.AddNode(recycleBinNode, false, false);
							_currentLibraryNode.Save();
							recycleBinNode.Save();
						}
						else
						{
							// rename recyle bin if necessary 
							if(recycleBinNode.Text != recycleBinName)
							{
								// Renaming changes the node's Path, so the old path is read before
								// Text is set and the new one after. Both nodes are saved before
								// the directory is moved from the old path to the new one.
								string oldRecycleBinNodePath = recycleBinNode.Path;
							
								recycleBinNode.Text = recycleBinName;
								string newRecycleBinNodePath = recycleBinNode.Path;

								_currentLibraryNode.Save();
								recycleBinNode.Save();
								DirectoryManager.Move(oldRecycleBinNodePath, newRecycleBinNodePath);
							}
						}
						try
						{
							// Errors while loading the bin's children are ignored, so a bad
							// recycle bin does not stop the library from opening.
							recycleBinNode.LoadChildNodes(false, false, true, false);
						}
						catch
						{
						}
                        
						// select current library node
						_trvNavigator.SelectedNode = _currentLibraryNode;
					
						// Ends the BeginUpdate above. The outer catch calls EndUpdate on the error
						// path too, so the tree is not left frozen.
						_trvNavigator.EndUpdate();

						// Loads the library's recent articles from settings and adds them to the
						// menu, first removing entries already listed for this library.
						NetNotesConfigurationSettings.LoadRecentOpenedArticles(_currentLibraryNode.Path);
						PopulateRecentOpenedArticlesMenuItem(_currentLibraryNode.Path, true);

						// start with latest opened folder 
						try
						{
							// start with latest opened folder 
							if(_currentLibraryNode != null && NetNotesOptionSettings.LatestOpenedFolderIndicator == "Y")
							{
								// Restores the last opened folder only when the stored indicator
								// is "Y". Any failure here is ignored, so the library stays
								// selected.
								string latestFolder = NetNotesConfigurationSettings.GetLatestOpenedFolder(_currentLibraryNode.Path);
								if(latestFolder != null && latestFolder.Length > 0)
								{
									NavigatorTreeNode latestOpenedFolderNode = null;
									// When the stored folder is the library root itself, the root
									// node is used directly; otherwise the folder is searched for
									// by path.
									if(string.Compare(_currentLibraryNode.Path, latestFolder, true) == 0)
									{
										latestOpenedFolderNode = _currentLibraryNode;
									}
									else
									{
										latestOpenedFolderNode = _currentLibraryNode.FindNodeByPathW(latestFolder, true);
									}
								
									if(latestOpenedFolderNode != null)
									{
										try
										{
											latestOpenedFolderNode.LoadChildNodes(false, false, true, false);
										}
										catch
										{
										}

										// which is valid
										if(!latestOpenedFolderNode.IsWrong)
										{
											// A node marked IsWrong after loading is not selected.
											// Its parent is selected instead, or the library root
											// stays selected if it has no parent.
											_trvNavigator.SelectedNode = latestOpenedFolderNode;
										}
										// else speaking, it's wrong
										else if(latestOpenedFolderNode.Parent != null)
										{
											_trvNavigator.SelectedNode = latestOpenedFolderNode.Parent;
										}
									}
								}
							}
						}
						catch
						{
						}

						// The file system watcher is set up only when a new library is added.
						InitializeLibraryFileSystemWatcher();
					}
				}
			}
			catch(Exception ex)
			{
				// Restores tree painting and rethrows, so callers such as OpenDemoLibrary and the
				// recent-library click handler can drop the path from the recent list.
				_trvNavigator.EndUpdate();

				throw ex;
			}
		
			// A library whose path matches MyNotes under the application base directory, ignoring
			// case, is marked read-only. This is the flag that blocks saving in OnClosing.
			string demoPath = AppDomain.CurrentDomain.BaseDirectory.ToString() + "MyNotes";
			if(_currentLibraryNode != null && string.Compare(_currentLibraryNode.Path, demoPath, true) == 0)
			{
				_currentLibraryNode.ReadOnly = true;
			}
			
			if(_currentLibraryNode != null)
			{
				LoadFavorites(_currentLibraryNode);
			}

			// count articles for the registration reminder
			if (NetNotesConfigurationSettings.LicenseManager.StaticLicense.IsTrial)
			{
				if(_currentLibraryNode != null)
				{
					// Here the count uses ThresholdValue2 without the cap of 100 applied when
					// saving. Non-trial licenses reset the count to zero.
					int articleCount = _currentLibraryNode.CountArticleNode(true, (int)NetNotesConfigurationSettings.LicenseManager.StaticLicense.ThresholdValue2);
					NetNotesConfigurationSettings.ShowRemindDlgNum = articleCount;
				}
			}
			else
			{
				NetNotesConfigurationSettings.ShowRemindDlgNum = 0;
			}
		
			// Both search panes are reset on every call, so the look-in tree includes the library
			// just opened.
			InitializeSearchCriteria();
			InitializeLookInTreeComboBox();
		}

		/// <param name="libraryPath"></param>
		public void RemoveRecentOpenedArticlesMenuItem(string libraryPath)
		{
			// For each stored article of the library, removes the first menu item whose text
			// matches, ignoring case. The library in Tag is not compared. The break is needed
			// because removing from the collection inside foreach would break the enumeration.
			SortedList articles = NetNotesConfigurationSettings.GetRecentOpenedArticles(libraryPath);
			for(int i=0; i< articles.Count; i++)
			{
				string article = (string)articles.GetByIndex(i);
				if(article != null && article.Length > 0)
				{
					foreach(IconMenuItem menuItem in _recentArticlesMainMenuItem.MenuItems)
					{
						if(string.Compare(article, menuItem.Text, true) == 0)
						{
							_recentArticlesMainMenuItem.MenuItems.Remove(menuItem);
							break;
						}
					}
				}
			}
		}

		/// <param name="libraryPath"></param>
		/// <param name="articleRelativePath"></param>
		public void RemoveRecentOpenedArticlesMenuItem(string libraryPath, string articleRelativePath)
		{
			// Removes at most one menu item, matched on the relative path alone.
			if(articleRelativePath != null && articleRelativePath.Length > 0)
			{
				foreach(IconMenuItem menuItem in _recentArticlesMainMenuItem.MenuItems)
				{
					if(string.Compare(articleRelativePath, menuItem.Text, true) == 0)
					{
						_recentArticlesMainMenuItem.MenuItems.Remove(menuItem);
						break;
					}
				}
			}
		}

		/// <param name="libraryPath"></param>
		public void PopulateRecentOpenedArticlesMenuItem(string libraryPath, bool removeFirst)
		{
			// Items to remove are gathered first and removed after the loop, so the menu
			// collection is not changed while it is being enumerated. A match needs both the
			// article text and the library path in Tag.
			SortedList articles = NetNotesConfigurationSettings.GetRecentOpenedArticles(libraryPath);

			if(removeFirst)
			{
				ArrayList menuItemsToBeRemoved = new ArrayList();
				for(int i=0; i< articles.Count; i++)
				{
					string article = (string)articles.GetByIndex(i);
					if(article != null && article.Length > 0)
					{
						foreach(IconMenuItem menuItem in _recentArticlesMainMenuItem.MenuItems)
						{
							if(string.Compare(article, menuItem.Text, true) == 0 && string.Compare(libraryPath, menuItem.Tag.ToString(), true) == 0)
							{
                                menuItemsToBeRemoved.Add(menuItem);
							}
						}
					}
				}
				foreach(IconMenuItem menuItem in menuItemsToBeRemoved)
				{
					_recentArticlesMainMenuItem.MenuItems.Remove(menuItem);
				}
			}
			
			// The menu holds at most eight entries, and toBeAdded is the number of free slots.
			// Stored articles are inserted at the top from index toBeAdded-1 down to 0. With five
			// items already present, indexes 2, 1 and 0 are inserted, leaving them in order 0, 1,
			// 2 above the old items.
			int toBeAdded = 8 - _recentArticlesMainMenuItem.MenuItems.Count;
			for(int i=toBeAdded-1; i>=0; i--)
			{
				string article = (string)articles.GetByIndex(i);
				if(article != null && article.Length > 0)
				{
					IconMenuItem menuItem = new IconMenuItem();
					menuItem.Text = article;
					menuItem.Tag = libraryPath;
					menuItem.Click += new EventHandler(_recentArticlesMainMenuItem_Click);
					menuItem.IconIndex = 30;
					// Tag keeps the library path, which the click handler uses to find the library
					// again.
					_recentArticlesMainMenuItem.MenuItems.Add(0, menuItem);
				}
			}
		}

		/// <param name="libraryPath"></param>
		public void PopulateRecentOpenedArticlesMenuItem(string libraryPath, string articleRelativePath, bool removeFirst)
		{
			// Moves one article to the top of the menu. Any entry for the same article and library
			// is removed first, so it is not listed twice.
			SortedList articles = NetNotesConfigurationSettings.GetRecentOpenedArticles(libraryPath);

			if(removeFirst)
			{
				ArrayList menuItemsToBeRemoved = new ArrayList();

				if(articleRelativePath != null && articleRelativePath.Length > 0)
				{
					foreach(IconMenuItem menuItem in _recentArticlesMainMenuItem.MenuItems)
					{
						if(string.Compare(articleRelativePath, menuItem.Text, true) == 0 && string.Compare(libraryPath, menuItem.Tag.ToString(), true) == 0)
						{
							menuItemsToBeRemoved.Add(menuItem);
						}
					}
				}
				
				foreach(IconMenuItem menuItem in menuItemsToBeRemoved)
				{
					_recentArticlesMainMenuItem.MenuItems.Remove(menuItem);
				}
			}
			
			int toBeAdded = 8 - _recentArticlesMainMenuItem.MenuItems.Count;
			// A full menu of eight drops its last entry, index 7, to make room. If a duplicate was
			// just removed, the count is seven, toBeAdded is 1 and nothing is dropped.
			if(toBeAdded == 0)
			{
				_recentArticlesMainMenuItem.MenuItems.RemoveAt(7);
			}
			if(articleRelativePath != null && articleRelativePath.Length > 0)
			{
				IconMenuItem menuItem = new IconMenuItem();
				menuItem.Text = articleRelativePath;
				menuItem.Tag = libraryPath;
				menuItem.Click += new EventHandler(_recentArticlesMainMenuItem_Click);
				menuItem.IconIndex = 30;
				_recentArticlesMainMenuItem.MenuItems.Add(0, menuItem);
			}
		}

		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void _recentArticlesMainMenuItem_Click(object sender, EventArgs e)
		{
			// change mouse cursor
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
		
			// convert sender to menu item
			IconMenuItem menuItem = sender as IconMenuItem;
			// Finds the open library whose path matches the item's Tag. The article path is built
			// as that library's root path plus the item text, a relative path.
			if(menuItem != null)
			{
				NavigatorTreeNode libraryNode = null;
				foreach(NavigatorTreeNode node in _trvNavigator.Nodes)
				{
					if(string.Compare(node.Path, menuItem.Tag.ToString(), true) == 0)
					{
						libraryNode = node;
						break;
					}
				}

				if(libraryNode != null)
				{
					string path = libraryNode.LibraryRootPath + menuItem.Text;
					NavigatorTreeNode articleNode = null;
					// A path equal to the library path itself selects _currentLibraryNode instead
					// of searching the tree.
					if(string.Compare(libraryNode.Path, path, true) == 0)
					{
						articleNode = _currentLibraryNode;
					}
					else
					{
						articleNode = libraryNode.FindNodeByPathW(path, true);
					}

					if(articleNode != null)
					{
						_trvNavigator.SelectedNode = articleNode;
					}
					else
					{
						// The article no longer exists, so it is removed from both the stored list
						// and the menu, and the user is told.
						string message = string.Empty;
						string title = string.Empty;
						message = NetNotesConfigurationSettings.ResourceManager.GetString("Message.ArticleNotExist");
						title =  NetNotesConfigurationSettings.ResourceManager.GetString("Message.Error");
						MessageBox.Show(this, message, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                     
						NetNotesConfigurationSettings.RemoveRecentOpenedArticle(libraryNode.Path, menuItem.Text);
						RemoveRecentOpenedArticlesMenuItem(libraryNode.Path, menuItem.Text);
					}

					// switch to navigator bar view regardless of whether node has been selected
					_navigatorBarView.SelectedIndex = 0;

					// change mouse cursor
					System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
				}
			}
		}
    
		/// <summary>
		/// Rebuilds the libraries menu from scratch in stored order. Errors are logged rather than
		/// shown.
		/// </summary>
		public void CreateRecentOpenedLibrariesMenuItem()
		{
			try
			{
				_recentLibrariesMainMenuItem.MenuItems.Clear();
				for(int i=0; i<NetNotesConfigurationSettings.RecentOpenedLibraries.Count; i++)
				{
					string path = (string)NetNotesConfigurationSettings.RecentOpenedLibraries.GetByIndex(i);
					if(path != null && path.Length > 0)
					{
						IconMenuItem menuItem = new IconMenuItem();
						menuItem.Text = path;
						menuItem.IconIndex = 31;
						menuItem.Click += new EventHandler(_recentLibrariesMainMenuItem_Click);
						_recentLibrariesMainMenuItem.MenuItems.Add(menuItem);
					}
				}
			}
			catch(Exception ex)
			{
				NetNotesConfigurationSettings.LogManager.Publish(ex);
			}
		}
    
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void _recentLibrariesMainMenuItem_Click(object sender, EventArgs e)
		{
			// recent articles/libraries
			SaveLatestOpenedFolder();
			
			// SaveLatestOpenedFolder above runs first, so the current library's last folder is
			// stored before another library is opened. The item text is the library path itself.
			MenuItem menuItem = sender as MenuItem;
			if(menuItem != null)
			{
				string path = menuItem.Text;

				try
				{
					System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
           
					// The library is checked before it is opened. Any exception from this block is
					// treated as a missing library: the user is told, and the path is removed from
					// the recent list and the menu.
					NavigatorTreeNode.VerifyLibraryNode(path);
					InitNavigator(path);
					NetNotesConfigurationSettings.PersisentRecentOpenedLibrary(path);
					CreateRecentOpenedLibrariesMenuItem();
           
					_navigatorBarView.SelectedIndex = 0;
					System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
				}
				catch
				{
					System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
					string message = string.Empty;
					string title = string.Empty;
					message = NetNotesConfigurationSettings.ResourceManager.GetString("Message.LibraryNotExist");
					title =  NetNotesConfigurationSettings.ResourceManager.GetString("Message.Error");
					MessageBox.Show(this, message, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
              
					NetNotesConfigurationSettings.RemoveRecentOpenedLibrary(path);
					CreateRecentOpenedLibrariesMenuItem();
				}
			}
		}

		private void _trvNavigator_AfterCollapse(object sender, TreeViewEventArgs e)
		{
			// Clears the flag once a collapse has finished.
			_nodeIsToCollapse = false;
		}

		private void SaveChangesToCurrentArticle()
		{
			string message = string.Empty;
			string title = string.Empty;
			DialogResult dialogResult = DialogResult.None;

			// Saves the selected article only when it is in edit mode and dirty, after the same
			// trial count check used in OnClosing. Unlike OnClosing there is no read-only check
			// here, and it also saves the parent node.
			if(NavigatorSelectedNodeIsArticle() && _articleEditor.IsEditMode && _articleEditor.IsDirty)
			{
				try
				{
					if (NetNotesConfigurationSettings.LicenseManager.DynamicLicense.IsTrial)
					{
						EnableRegistrationMenuItem();

						int startRemindArticleIndex = (int)NetNotesConfigurationSettings.LicenseManager.StaticLicense.ThresholdValue1;
						if(startRemindArticleIndex > 69)
						{
							startRemindArticleIndex = 69;
						}

						int disableRemindArticleIndex = (int)NetNotesConfigurationSettings.LicenseManager.StaticLicense.ThresholdValue2;
						if(disableRemindArticleIndex > 100)
						{
							disableRemindArticleIndex = 100;
						}

						int articleCount = _currentLibraryNode.CountArticleNode(true, disableRemindArticleIndex);
						NetNotesConfigurationSettings.ShowRemindDlgNum = articleCount;
								
						if (articleCount >= disableRemindArticleIndex)
						{
							throw new LicenseException(typeof(MainForm), this, "This copy of the software is not licenced.");
						}
						else if(articleCount >= startRemindArticleIndex)
						{
							message = string.Format(NetNotesConfigurationSettings.ResourceManager.GetString("Message.RemindRegistration"), "\n");
							title =  NetNotesConfigurationSettings.ResourceManager.GetString("Message.Warning");
							dialogResult = MessageBox.Show(this, message, title, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
              
							if (dialogResult == DialogResult.Yes)
							{
								using(RegistrationDialog registrationDialog = new RegistrationDialog())
								{
									registrationDialog.ShowDialog(this);
								}
							}
						}    
					} 
				
					string path = _currentSelectedNode.Path;
					_articleEditor.Save(_currentSelectedNode, false, NetNotesOptionSettings.HtmlTagsToBeRemoved, NetNotesOptionSettings.HtmlAttributesToBeRemoved, "CalterixNetNotes");
					// After the timestamps are copied from the file, the parent node is saved so
					// the stored dates match the file.
					if(FileManager.Exists(path))
					{
						FileInfo fileInfo = new FileInfo(path);
						_currentSelectedNode.CreatedDateTime = fileInfo.CreationTime;
						_currentSelectedNode.ModifiedDateTime = fileInfo.LastWriteTime;

						// parent node
						((NavigatorTreeNode)_currentSelectedNode.Parent).Save();
					}
				}
				catch (Exception ex)
				{
					// After registration the method calls itself, so the count check runs again
					// under the new license. Other errors are reported and not rethrown, and the
					// command status below is refreshed either way.
					if(ex is LicenseException)
					{
						message = string.Format(NetNotesConfigurationSettings.ResourceManager.GetString("Message.FunctionalityDisabled"), "\n");
						title =  NetNotesConfigurationSettings.ResourceManager.GetString("Message.Error");
						dialogResult = MessageBox.Show(this, message, title, MessageBoxButtons.YesNo, MessageBoxIcon.Error);
              
						if (dialogResult == DialogResult.Yes)
						{
							using(RegistrationDialog registrationDialog = new RegistrationDialog())
							{
								registrationDialog.ShowDialog(this);
							}

							// call it again
							SaveChangesToCurrentArticle();
						}
					}
					else
					{
						message = NetNotesConfigurationSettings.ResourceManager.GetString("Message.OperationFailed");
						this.ReportError(ex, message);
					}
				}

				// update command status
				NetNotesConfigurationSettings.CommandManager.UpdateCommandStatus();
			}
		}
	}
}
