/*
 * Backs the main form's navigator, search and favorites panes and its background auto-update.
 * Favorites are kept per library: each library gets one root in the favorites tree, filled from an
 * XML file in the library folder and written back after changes. The file's name and layout depend
 * on a version string. Favorites are matched to navigator articles by Guid and to libraries by
 * path, ignoring case. The updater runs on its own thread, and its events are marshaled to the UI
 * thread before any dialog or status text is shown.
 */
#region References

using System;
using System.Collections.Specialized;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using System.Xml;

using Calterix.Framework.AutoUpdate;
using Calterix.Framework.Common;
using Calterix.Framework.Resources;
using Calterix.Framework.IO;

using Calterix.NetNotes.Components;
using Calterix.NetNotes.Configuration;

#endregion

namespace Calterix.NetNotes
{
	public partial class MainForm : Form
	{
		/// <summary>
		/// Every predicate from here on returns false when no navigator node is selected, so
		/// callers need no separate null check.
		/// </summary>
		private bool NavigatorSelectedNodeIsLibrary()
		{
			bool ret = false;
			if (_currentSelectedNode != null)
			{
				if (_currentSelectedNode.IsLibrary)
				{
					ret = true;
				}
			}
			return ret;
		}

		/// <summary>
		/// Tests the node's IsRecyleBin flag, while the next method tests IsInRecycleBin.
		/// </summary>
		private bool NavigatorSelectedNodeIsRecycleBin()
		{
			bool ret = false;
			if (_currentSelectedNode != null)
			{
				if (_currentSelectedNode.IsRecyleBin)
				{
					ret = true;
				}
			}
			return ret;
		}

		private bool NavigatorSelectedNodeIsInRecycleBin()
		{
			bool ret = false;
			if (_currentSelectedNode != null)
			{
				if (_currentSelectedNode.IsInRecycleBin)
				{
					ret = true;
				}
			}
			return ret;
		}

		/// <summary>
		/// Unlike its neighbours, this reads _currentLibraryNode rather than the selected node.
		/// </summary>
		private bool NavigatorLibraryNodeIsNotNull()
		{
			bool ret = false;
			if (_currentLibraryNode != null)
			{
				ret = true;
			}
			return ret ;
		}

		private bool NavigatorSelectedNodeIsNotNull()
		{
			bool ret = false;
			if (_currentSelectedNode != null)
			{
				ret = true;
			}
			return ret;
		}

		/// <summary>
		/// Returns false both with no selection and when the selection is flagged IsWrong, so one
		/// call tests for a usable selection.
		/// </summary>
		private bool NavigatorSelectedNodeIsNotWrong()
		{
			bool ret = false;
			if (_currentSelectedNode != null)
			{
				if (! _currentSelectedNode.IsWrong)
				{
					ret = true;
				}
			}
			return ret;
		}

		/// <summary>
		/// _currentLibraryNode is used without a check, so a library must be current before this is
		/// called.
		/// </summary>
		private void InitializeLibraryFileSystemWatcher()
		{
			_libraryFileSystemWatcher.Path = _currentLibraryNode.LibraryNode.LibraryRootPath;
		}

		/// <summary>
		/// An article node that is already selected is reloaded in the editor; otherwise it is only
		/// selected in the navigator. Any other node has its children loaded again and is then
		/// expanded and shown.
		/// </summary>
		private void RefreshNode(NavigatorTreeNode node)
		{
			if (node.IsArticle)
			{
				// The navigator must have a selected node here, because its Guid is read without a
				// null check.
				if (((NavigatorTreeNode)_trvNavigator.SelectedNode).Guid == node.Guid)
				{
					_articleEditor.LoadHtmlFile(node.Path, "CalterixNetNotes");
				}
				else
				{
					_trvNavigator.SelectedNode = node;
				}
			}
			else
			{
				_trvNavigator.BeginUpdate();
				try
				{
					// IsLoaded is cleared and the node is collapsed before its children are loaded
					// again.
					node.IsLoaded = false;
					node.Collapse();
					node.LoadChildNodes(false, false, true, false);
					node.Expand();
					ShowNode(node);
					// EndUpdate runs here on success and in the catch on failure, so redrawing
					// always resumes before any error is reported.
					_trvNavigator.EndUpdate();

					// A library's recycle bin node is reloaded as well, and any failure there is
					// ignored so the library refresh still succeeds.
					if (node.IsLibrary)
					{
						NavigatorTreeNode recycleBinNode = node.GetRecycleBinNode();
						try
						{
							recycleBinNode.LoadChildNodes(false, false, true, false);
						}
						catch 
						{
						}
					}
				}
				catch (Exception ex)
				{
					_trvNavigator.EndUpdate();

					string errorHeading = NetNotesConfigurationSettings.ResourceManager.GetString("Message.OperationFailed");
					this.ReportError(
						ex,
						errorHeading
						);
				}
			}
		}

		private void _navigatorBarView_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (_navigatorBarView.SelectedIndex == 1)
			{
				// Shows the results panel and selects the text in the look-for box, so typing
				// replaces the previous query.
				PrepareSearchTabPage();
				if (! _searchResultPanel.Visible)
				{
					_searchResultPanel.Visible = true;
				}

				_lookForTextBox.Focus();
				_lookForTextBox.SelectAll();
			}

			// On tab 2, the favorite whose Guid matches the navigator selection is selected. On
			// every other tab, the favorites selection is cleared.
			if (_navigatorBarView.SelectedIndex == 2)
			{
				// Point to favorite node
				foreach (NavigatorTreeNode favoriteLibNode in _favoritesTreeView.Nodes)
				{
					foreach (NavigatorTreeNode favoriteArticleNode in favoriteLibNode.Nodes)
					{
						// Nothing is pointed to when no navigator node is selected. The break leaves
						// only the inner loop, so the outer loop goes on through the other libraries.
						if (_currentSelectedNode != null && favoriteArticleNode.Guid == _currentSelectedNode.Guid)
						{
							_favoritesTreeView.SelectedNode = favoriteArticleNode;
							break;
						}
					}
				}
			}
			else
			{
				_favoritesTreeView.SelectedNode = null;
			}

			// Command states are refreshed after every tab change, whichever tab is chosen.
			NetNotesConfigurationSettings.CommandManager.UpdateCommandStatus();
		}

		/// <summary>
		/// A click on a new column sorts it ascending, and another click on the same column toggles
		/// the order. Example: clicking column 2 twice gives ascending, then descending.
		/// </summary>
		private void _searchResultsListView_ColumnClick(object sender, ColumnClickEventArgs e)
		{
			if (e.Column != _searchResultSortColumn)
			{
				_searchResultSortColumn = e.Column;
				_searchResultsListView.Sorting = SortOrder.Ascending;
			}
			else
			{
				if (_searchResultsListView.Sorting == SortOrder.Ascending)
				{
					_searchResultsListView.Sorting = SortOrder.Descending;
				}
				else
				{
                    _searchResultsListView.Sorting = SortOrder.Ascending;
				}
			}

			_searchResultsListView.Sort();
			// A new comparer is built each time from the clicked column and the order just chosen.
			_searchResultsListView.ListViewItemSorter = new ListViewItemComparer(e.Column, _searchResultsListView.Sorting);
		}

		private void _searchResultsListView_MouseUp(object sender, MouseEventArgs e)
		{
			NetNotesConfigurationSettings.CommandManager.UpdateCommandStatus();

			// Only a right click with at least one selected item shows a menu. The menu is
			// attached just for the Show call and detached afterwards, so the list has no standing
			// context menu.
			if (_searchResultsListView.Items.Count > 0 && _searchResultsListView.SelectedItems.Count > 0)
			{
				NetNotesConfigurationSettings.CommandManager.UpdateCommandStatus();

				if ((int)e.Button == (int)MouseButtons.Right)
				{
					Point pointToClient = new Point(e.X, e.Y);
					_searchResultsListView.ContextMenu = _searchResultsContextMenu;
					_searchResultsListView.ContextMenu.Show(_searchResultsListView, pointToClient);
					_searchResultsListView.ContextMenu = null;
				}
			}
		}

		/// <summary>
		/// Opens the first selected result. A search whose stop button is enabled is stopped first,
		/// and after the article is shown the navigator bar returns to tab 0.
		/// </summary>
		private void _searchResultsListView_DoubleClick(object sender, EventArgs e)
		{
			if (_searchResultsListView.SelectedItems.Count > 0)
			{
				if (_stopButton.Enabled)
				{
					_stopButton.PerformClick();
				}

				NavigatorTreeNode node = _searchResultsListView.SelectedItems[0].Tag as NavigatorTreeNode;
				if (node != null)
				{
					// Every capture of every stored match is added, so a word found three times
					// appears three times. With no matches the collection stays empty.
					StringCollection findWhat = new StringCollection();
					if (node.MatchesForFind.Count > 0)
					{
						foreach (Match m in node.MatchesForFind)
						{
							foreach (Capture c in m.Captures)
							{
								findWhat.Add(c.Value);
							}
						}
					}

					// The flags combine bitwise: both boxes checked gives MatchCase | WholeWord,
					// neither gives None. The result is passed on as an int.
					SearchOptions searchOpts = SearchOptions.None ;
					if (_matchCaseCheckBox.Checked)
					{
						searchOpts |= SearchOptions.MatchCase;
					}
					if (_wholeWordCheckBox.Checked)
					{
						searchOpts |= SearchOptions.WholeWord;
					}
					ShowFoundArticle(node, findWhat, (int)searchOpts );

					if (_navigatorBarView.SelectedIndex != 0)
					{
						_navigatorBarView.SelectedIndex = 0;
					}
				}
			}
		}

		/// <summary>
		/// The size buttons only matter for content search. Checking the box enables them and
		/// resets them to the saved default size, while unchecking only disables them and leaves
		/// their checked state.
		/// </summary>
		private void _contentCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			if (_contentCheckBox.Checked)
			{
				_allSizesRadioButton.Enabled = true;
				_mediumSizeRadioButton.Enabled = true;
				_largeSizeRadioButton.Enabled = true;

				ContentSizeOption size = (ContentSizeOption)NetNotesOptionSettings.DefaultSearchContentSize;
				// All three are cleared first so that exactly one ends up checked. Any default
				// other than Medium or Large selects All sizes.
				_allSizesRadioButton.Checked = false;
				_mediumSizeRadioButton.Checked = false;
				_largeSizeRadioButton.Checked = false;
				if (size == ContentSizeOption.Medium)
				{
					_mediumSizeRadioButton.Checked = true;
				}
				else if (size == ContentSizeOption.Large)
				{
					_largeSizeRadioButton.Checked = true;
				}
				else
				{
					_allSizesRadioButton.Checked = true;
				}
			}
			else
			{
				_allSizesRadioButton.Enabled = false;
				_mediumSizeRadioButton.Enabled = false;
				_largeSizeRadioButton.Enabled = false;
			}
		}

		/// <summary>
		/// For an article favorite, finds the open library whose path matches the favorite's
		/// library, ignoring case, and looks the article up there by Guid.
		/// </summary>
		private void _favoritesTreeView_AfterSelect(object sender, TreeViewEventArgs e)
		{
			NavigatorTreeNode node;
			node = _favoritesTreeView.SelectedNode as NavigatorTreeNode;

			if (node != null && node.IsArticle)
			{
				NavigatorTreeNode favLibNode = node.LibraryNode;
				NavigatorTreeNode matchedLibNode = null;
				foreach (NavigatorTreeNode matchedNode in _trvNavigator.Nodes)
				{
					if (String.Compare(matchedNode.Path, node.LibraryNode.Path, true) == 0)
					{
						matchedLibNode = matchedNode;
						break;
					}
				}

				// If no open library matches, nothing is shown and only the command states are
				// refreshed.
				if (matchedLibNode != null)
				{
					NavigatorTreeNode favoriteNode;

					favoriteNode = null;
					_trvNavigator.SelectedNode = null;
					favoriteNode = matchedLibNode.FindNodeByGuid(node.Guid, true);
					if(favoriteNode != null)
					{
						// The article opens with the stored _findWhatCollection and _searchOption.
						ShowFoundArticle(favoriteNode, _findWhatCollection, _searchOption);
					}
					else
					{
						// Delete favorite node
						string messageBoxMessage = string.Empty;
						string messageBoxCaption = string.Empty;
						// The article is gone from its library, so the user is told. The entry is
						// then removed and the library's favorites file is rewritten at once.
						messageBoxMessage = NetNotesConfigurationSettings.ResourceManager.GetString("Message.FavoriteNotExist");
						messageBoxCaption = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Error");
						MessageBox.Show(this, messageBoxMessage, messageBoxCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
						favLibNode.RemoveNode(node, false);
						SaveFavorites( favLibNode );
					}
				}
			}

			NetNotesConfigurationSettings.CommandManager.UpdateCommandStatus();
		}

		private void _favoritesTreeView_MouseUp(object sender, MouseEventArgs e)
		{
			// Mouse event coordinates are already relative to the tree, so point is used directly
			// for both hit testing and placing the menu.
			Point point = new Point(e.X, e.Y);
			_favoritesTreeView.PointToClient(point);
			NavigatorTreeNode selectedTreeNode = _favoritesTreeView.GetNodeAt(point) as NavigatorTreeNode;
			// A right click on a node selects it first, so commands from the favorites menu act on
			// the clicked node.
			if ((int)e.Button == (int)MouseButtons.Right && selectedTreeNode != null)
			{
				_favoritesTreeView.SelectedNode = selectedTreeNode;
				_favoritesTreeView.ContextMenu = _favoritesContextMenu;
				_favoritesTreeView.ContextMenu.Show(_favoritesTreeView, point);
				_favoritesTreeView.ContextMenu = null;
			}
		}

		/// <summary>
		/// Reads a library's favorites at most once. If a root with the same path, ignoring case,
		/// is already in the favorites tree, nothing is read.
		/// </summary>
		private void LoadFavorites(NavigatorTreeNode libNode)
		{
			if (libNode != null)
			{
				NavigatorTreeNode favLibNode = null ;

				foreach (NavigatorTreeNode matchedNode in _favoritesTreeView.Nodes)
				{
					if (String.Compare(matchedNode.Path, libNode.Path, true) == 0)
					{
						favLibNode = matchedNode;
						break;
					}
				}

				if (favLibNode == null)
				{
					// A clone of the library node becomes the favorites root and is added before
					// any reading, so it stays in the tree even if the file cannot be read.
					favLibNode = NavigatorTreeNode.CloneNode(libNode);
					_favoritesTreeView.Nodes.Add(favLibNode);
                    
					// For backward compitable
					try
					{
						string favoritesFilePath;
						// For backward compitable
						switch (favLibNode.LibraryNode.LibraryVersion)
						{
							case "4.1":
							case "4.0":
							default:
								favoritesFilePath = libNode.Path + DirectoryManager.DirectorySeparatorChar + "NetNotes.fxml";
								break;
							case "3.0":
								favoritesFilePath = libNode.Path + DirectoryManager.DirectorySeparatorChar + "Favorites.xml";
								break;
						}
						if (File.Exists(favoritesFilePath))
						{                            
							XmlDocument xmlDoc = new XmlDocument();
							// With no resolver, external DTDs and entities named in the file are
							// not fetched while it loads.
							xmlDoc.XmlResolver = null;
							xmlDoc.Load(favoritesFilePath);

							// The root must be netnotes. Its own version attribute then picks the
							// layout, separately from the library version that chose the file
							// name.
							XmlNode xnRoot = xmlDoc.SelectSingleNode("/netnotes");
							if (xnRoot == null)
							{
								throw new NavigatorTreeNodeException("Wrong contents schema format found: " + favoritesFilePath);
							}

							string libraryVersion ;
							libraryVersion = ((XmlAttribute)xnRoot.Attributes["version"]).Value;
							if (libraryVersion == null)
							{
								throw new NavigatorTreeNodeException("Wrong contents schema format found: " + favoritesFilePath);
							}

							// For backward compitable
							switch (libraryVersion)
							{
								// 4.1 keeps noteitem elements directly under the root, each with
								// guid and name children.
								case "4.1":
									{
										XmlNodeList xmlNodeList = xnRoot.SelectNodes("noteitem");
										foreach (XmlNode xn in xmlNodeList)
										{
											// An item without a guid or name throws here and is
											// skipped, and the remaining items still load.
											try
											{
												string guid = xn.SelectSingleNode("guid").InnerText;
												string name = xn.SelectSingleNode("name").InnerText;
												NavigatorTreeNode node = new NavigatorTreeNode(
													guid,
													NavigatorTreeNodeType.Article,
													name
													);

												favLibNode.AddNode(node, false, false);
											}
											catch
											{
											}
										}
									}
									break;
								case "4.0":
									{
										// 4.0 wraps the noteitem elements in a noteitems element,
										// which must exist.
										XmlNode noteItems = xmlDoc.SelectSingleNode("/netnotes/noteitems");
										if (noteItems == null)
										{
											throw new NavigatorTreeNodeException("Wrong contents schema format found: " + favoritesFilePath);
										}
										XmlNodeList xmlNodeList = noteItems.SelectNodes("noteitem");
										foreach (XmlNode xn in xmlNodeList)
										{
											try
											{
												string guid = xn.SelectSingleNode("guid").InnerText;
												string name = xn.SelectSingleNode("name").InnerText;
												NavigatorTreeNode node = new NavigatorTreeNode(
													guid,
													NavigatorTreeNodeType.Article,
													name
													);

												favLibNode.AddNode(node, false, false);
											}
											catch
											{
											}
										}
									}
									break;
								case "3.0":
									{
										// 3.0 stores article elements inside a favorites element.
										XmlNode favorites = xmlDoc.SelectSingleNode("/netnotes/favorites");
										if (favorites == null)
										{
											throw new NavigatorTreeNodeException("Wrong contents schema format found: " + favoritesFilePath);
										}
										XmlNodeList xmlNodeList = favorites.SelectNodes("article");
										foreach (XmlNode xn in xmlNodeList)
										{
											try
											{
												string guid = xn.SelectSingleNode("guid").InnerText;
												string name = xn.SelectSingleNode("name").InnerText;
												NavigatorTreeNode node = new NavigatorTreeNode(
													guid,
													NavigatorTreeNodeType.Article,
													name
													);

												favLibNode.AddNode(node, false, false);
											}
											catch
											{
											}
										}
									}
									break;
								default:
									throw new Exception("Unsupported library verison found:" + libraryVersion);
							}
						}
						else
						{
							throw new FileNotFoundException("The favorites file not found: " + favoritesFilePath);
						}
					}
					catch (Exception ex)
					{
						// A missing file, bad root or unknown version is only logged. The root
						// keeps whatever items were added before the failure.
						Debug.WriteLine(ex.ToString());
						NetNotesConfigurationSettings.LogManager.Publish(ex);
					}
				}
			}
		}

		public NavigatorTreeNode LoadFavorites(string libraryVersion, string libraryPath)
		{
			return null ;
		}

		private void SortFavorites()
		{
			foreach (NavigatorTreeNode libNode in _favoritesTreeView.Nodes)
			{
				SortFavorites(libNode);
			}
		}

		/// <summary>
		/// A library with no favorites is left unchanged. The first child serves as the IComparer
		/// for all of them.
		/// </summary>
		private void SortFavorites(NavigatorTreeNode libNode)
		{
			if (libNode.Nodes.Count > 0)
			{
				NavigatorTreeNode[] nodes;
				nodes = new NavigatorTreeNode[libNode.Nodes.Count];
				libNode.Nodes.CopyTo(nodes, 0);
				Array.Sort(nodes, libNode.Nodes[0] as NavigatorTreeNode);

				_favoritesTreeView.BeginUpdate();
				// Children are cleared and re-added in sorted order between BeginUpdate and
				// EndUpdate, so the tree redraws only once.
				libNode.Nodes.Clear();
				foreach (NavigatorTreeNode node in nodes)
				{
					libNode.AddNode(node);
				}
				_favoritesTreeView.EndUpdate();
			}
		}

		/// <summary>
		/// Writes one library's favorites in the layout named by libraryVersion, replacing the file
		/// in the library folder. The layouts mirror those LoadFavorites reads, and an unknown
		/// version throws before anything is saved.
		/// </summary>
		private void SaveFavorites(string libraryVersion, NavigatorTreeNode libNode)
		{
			XmlDocument xmlDoc = new XmlDocument();
			xmlDoc.AppendChild(xmlDoc.CreateElement("netnotes"));

			XmlElement xmlRoot = xmlDoc.DocumentElement;
			xmlRoot.SetAttribute("version", libraryVersion);

			// For backward compitable
			switch (libraryVersion)
			{
				case "4.1":
					{
						foreach (NavigatorTreeNode node in libNode.Nodes)
						{
							// In 4.1 each noteitem holds type, name and guid child elements
							// directly under the root.
							XmlElement xmlItem1 = xmlDoc.CreateElement("noteitem");
							XmlElement xmlType = xmlDoc.CreateElement("type");
							XmlText textType = xmlDoc.CreateTextNode(node.Type.ToString());
							xmlType.AppendChild(textType);
							xmlItem1.AppendChild(xmlType);

							XmlElement xmlName = xmlDoc.CreateElement("name");
							textType = xmlDoc.CreateTextNode(node.Text);
							xmlName.AppendChild(textType);
							xmlItem1.AppendChild(xmlName);

							XmlElement xmlGuid = xmlDoc.CreateElement("guid");
							textType = xmlDoc.CreateTextNode(node.Guid);
							xmlGuid.AppendChild(textType);
							xmlItem1.AppendChild(xmlGuid);

							xmlRoot.AppendChild(xmlItem1);
						}
						
						string path = libNode.Path + DirectoryManager.DirectorySeparatorChar + "NetNotes.fxml";
						xmlDoc.Save(path);
					}
					break;
				case "4.0":
					{
						XmlElement xmlItems = xmlDoc.CreateElement("noteitems");
						xmlRoot.AppendChild(xmlItems);

						foreach (NavigatorTreeNode node in libNode.Nodes)
						{
							XmlElement xmlItem1 = xmlDoc.CreateElement("noteitem");

							// In 4.0 the type becomes an attribute, and the items go inside
							// noteitems.
							xmlItem1.SetAttribute("type", node.Type.ToString());

							XmlElement xmlName = xmlDoc.CreateElement("name");
							XmlText textType = xmlDoc.CreateTextNode(node.Text);
							xmlName.AppendChild(textType);
							xmlItem1.AppendChild(xmlName);

							XmlElement xmlGuid = xmlDoc.CreateElement("guid");
							textType = xmlDoc.CreateTextNode(node.Guid);
							xmlGuid.AppendChild(textType);
							xmlItem1.AppendChild(xmlGuid);

							xmlItems.AppendChild(xmlItem1);
						}
						string path = libNode.Path + DirectoryManager.DirectorySeparatorChar + "NetNotes.fxml";
						xmlDoc.Save(path);
					}
					break;
				case "3.0":
					{
						XmlElement xmlFavorites = xmlDoc.CreateElement("favorites");
						xmlRoot.AppendChild(xmlFavorites);

						foreach (NavigatorTreeNode node in libNode.Nodes)
						{
							// In 3.0 articles keep only name and guid and go to Favorites.xml
							// instead of NetNotes.fxml.
							XmlElement xmlArticle = xmlDoc.CreateElement("article");
							XmlElement xmlName = xmlDoc.CreateElement("name");
							XmlText textType = xmlDoc.CreateTextNode(node.Text);
							xmlName.AppendChild(textType);
							xmlArticle.AppendChild(xmlName);

							XmlElement xmlGuid = xmlDoc.CreateElement("guid");
							textType = xmlDoc.CreateTextNode(node.Guid);
							xmlGuid.AppendChild(textType);
							xmlArticle.AppendChild(xmlGuid);

							xmlFavorites.AppendChild(xmlArticle);
						}

						string path = libNode.Path + DirectoryManager.DirectorySeparatorChar + "Favorites.xml";
						xmlDoc.Save(path);
					}
					break;
				default:
					throw new Exception("Unsupported library version found: " + libraryVersion );
			}
		}

		private void SaveFavorites(NavigatorTreeNode libNode)
		{
			// The layout written follows CurrentLibraryVersion from the settings, not the version
			// found when the file was read.
			SaveFavorites(NetNotesConfigurationSettings.CurrentLibraryVersion, libNode);
		}	

		private void _trvNavigator_BeforeLabelEdit(object sender, NodeLabelEditEventArgs e)
		{
			// The editing flag is set before command states are recomputed, so the refresh sees
			// the edit in progress.
			_isEditing = true;
			NetNotesConfigurationSettings.CommandManager.UpdateCommandStatus();
		}

		private void MainForm_Resize(object sender, System.EventArgs e)
		{
			// The status bar and its description panel are both stretched to the form's width on
			// every resize.
			_theStatusBar.Width = this.Width;
			_descStatusBarPanel.Width = this.Width;
		}

		private void _theStatusBar_DrawItem(object sender, StatusBarDrawItemEventArgs sbdevent)
		{
			// Only the description panel is owner-drawn, using the form's font and fore color
			// inside the panel bounds.
			if (sbdevent.Panel == _descStatusBarPanel)
			{
				sbdevent.Graphics.DrawString(
					_descStatusBarPanel.Text, 
					this.Font, 
					new SolidBrush(this.ForeColor), 
					sbdevent.Bounds
					);
			}
		}

		/// <summary>
		/// Stopping the updater is tied to the form's Closed event. The updater's Start runs on a
		/// separate thread, so its four events arrive off the UI thread.
		/// </summary>
		private void InitializeAutoUpdater()
		{
			this.Closed += new EventHandler(MainForm_Closed);

			_autoUpdater = new ApplicationUpdateManager();

			_autoUpdater.UpdateAvailable += new UpdaterActionEventHandler(_autoUpdater_UpdateAvailable);
			_autoUpdater.DownloadStarted += new UpdaterActionEventHandler(_autoUpdater_DownloadStarted);
			_autoUpdater.FilesValidated += new UpdaterActionEventHandler(_autoUpdater_FilesValidated);
			_autoUpdater.DownloadCompleted += new UpdaterActionEventHandler(_autoUpdater_DownloadCompleted);

			_autoUpdaterThread = new Thread(new ThreadStart(_autoUpdater.Start));
			_autoUpdaterThread.Start();
		}

		private void UpdateAvailableHandler(object sender, UpdaterActionEventArgs e)
		{
			Version ver = new Version(Application.ProductVersion);
			string productVersion = String.Format("{0}.{1}.{2}", ver.Major.ToString(), ver.Minor.ToString(), ver.Build.ToString());
			DialogResult result = DialogResult.No;

			string msg = NetNotesConfigurationSettings.ResourceManager.GetString("Message.UpdateAvailable");
			string alert = String.Format(
				NetNotesConfigurationSettings.ResourceManager.GetString("Message.UpdateReminder"), 
				productVersion,
				e.ServerInformation.AvailableVersion,
				Environment.NewLine
				);
			result = MessageBox.Show(
				this, 
				alert,
				msg,
				MessageBoxButtons.YesNo,
				MessageBoxIcon.Information);

			if (DialogResult.No == result)
			{
				_autoUpdater.Stop(e.ApplicationName);
			}
		}

		private void _autoUpdater_UpdateAvailable(object sender, UpdaterActionEventArgs e)
		{
			// The application name is stored before marshaling. Invoke then blocks the updater
			// thread until the user answers.
			_applicationName = e.ApplicationName;
			MarshalEventDelegate deleg = new MarshalEventDelegate(this.UpdateAvailableHandler);
			this.Invoke(deleg, new object[] { sender, e });
		}

		private void _autoUpdater_DownloadStarted(object sender, UpdaterActionEventArgs e)
		{
			// The status text is passed to statusChangedHandler on the UI thread, and Invoke waits
			// until it has run.
			StatusChangedEventHander hStatusChanged = statusChangedHandler;
			this.Invoke(
				hStatusChanged, 
				new object[] { sender, new StatusChangedEventArgs(NetNotesConfigurationSettings.ResourceManager.GetString("Message.StartingDownloadUpgrade")) }
				);
		}

		private void _autoUpdater_DownloadCompleted(object sender, UpdaterActionEventArgs e)
		{
			StatusChangedEventHander hStatusChanged = statusChangedHandler;
			this.Invoke(
				hStatusChanged,
				new object[] { sender, new StatusChangedEventArgs(NetNotesConfigurationSettings.ResourceManager.GetString("Message.UpgradeDownloadCompleted")) }
				);
		}

		/// <summary>
		/// On Yes, the form closes and the updater program named in the app settings is started.
		/// Its two arguments are the executable path and the temp directory, each URL-encoded so
		/// that spaces do not split it.
		/// </summary>
		private void UpdateFilesValidatedHandler(object sender, UpdaterActionEventArgs e)
		{
			DialogResult result = DialogResult.Yes;

			string msg = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Confirm");
			string alert = NetNotesConfigurationSettings.ResourceManager.GetString("Message.RestartNewVersionReminder");
			result = MessageBox.Show(
				this,
				alert,
				msg,
				MessageBoxButtons.YesNo,
				MessageBoxIcon.Question);

			if (DialogResult.Yes == result)
			{
				string path = Path.Combine(
					AppDomain.CurrentDomain.BaseDirectory,
					ConfigurationSettings.AppSettings["ApplicatuionUpdater"]
					);
				this.Close();
				Process.Start(
					path,
					HttpUtility.UrlEncode(Application.ExecutablePath) + " "
					+ HttpUtility.UrlEncode(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, this._autoUpdater.UpdaterConfiguration[e.ApplicationName].Client.TempDir))
					);
			}
			else
			{
				// Remove downloaded files
				try
				{
					DirectoryManager.Delete(Path.Combine(
						AppDomain.CurrentDomain.BaseDirectory,
						this._autoUpdater.UpdaterConfiguration[e.ApplicationName].Client.TempDir), true);
				}
				catch
				{
				}
			}
		}

		private void _autoUpdater_FilesValidated(object sender, UpdaterActionEventArgs e)
		{
			MarshalEventDelegate deleg = new MarshalEventDelegate(this.UpdateFilesValidatedHandler);
			// BeginInvoke does not wait, so the updater thread goes on without waiting for the
			// answer, unlike UpdateAvailable, which uses Invoke.
			this.BeginInvoke(deleg, new object[] { sender, e });
		}

		private void MainForm_Closed(object sender, EventArgs e)
		{
			StopApplicationUpdater();
		}

		/// <summary>
		/// Stop is called first. The thread then gets 60 * 100 = 6000 ms, six seconds, to end
		/// before it is interrupted.
		/// </summary>
		private void StopApplicationUpdater()
		{
			_autoUpdater.Stop();
			if (_autoUpdaterThread != null)
			{
				bool closed = _autoUpdaterThread.Join(60 * 100);
				if (! closed)
				{
					_autoUpdaterThread.Interrupt();
				}
				// The field is cleared in both cases, so a later call only calls Stop again.
				_autoUpdaterThread = null;
			}
		}
	}
}
