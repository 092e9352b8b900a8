/*
 * Runs the navigator tree and page capture for the main form. Expanding or selecting a folder
 * loads its child nodes on demand. The _nodeCollapsed flag, set by BeforeCollapse, stops
 * AfterSelect from re-expanding a node that a collapse has just selected. Editing a folder label
 * checks it, then calls RenameNode to move the folder on disk. Saving a page works out the target
 * folder and checks the title, may replace a sibling article with the same name, and applies the
 * trial article limits. It then adds a placeholder article node and starts a background thread
 * running SavePage.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Xsl;

using Calterix.Framework;
using Calterix.Framework.Html;
using Calterix.Framework.IO;
using Calterix.Framework.Log;
using Calterix.Framework.WinForms;
using Calterix.NetNotes.Components;
using Calterix.NetNotes.Configuration;

using Button=System.Windows.Forms.Button;
using CheckBox=System.Windows.Forms.CheckBox;
using CheckedListBox=System.Windows.Forms.CheckedListBox;
using File=System.IO.File;
using GroupBox=System.Windows.Forms.GroupBox;
using TabPage=System.Windows.Forms.TabPage;
using TextBox=System.Windows.Forms.TextBox;

namespace Calterix.NetNotes.PageImporter {
	/// <summary>
	/// Summary description for MainForm.
	/// </summary>
	public partial class MainForm : Form {

		#region private methods

		/// <summary>
		/// Renames a folder-like node by changing its Text, which changes its Path, and then moving
		/// the directory. It returns true only for non-article nodes; an article node gets false
		/// and is not changed. The trial check runs first for every node and may throw
		/// LicenseException, which AfterLabelEdit catches.
		/// </summary>
		public bool RenameNode(string newName, NavigatorTreeNode node) {
			bool result = false;
			DialogResult existResult = DialogResult.No;
			string hintText = "";
			string captionText ="";
			// Both limits are capped before use. With ThresholdValue1 = 80 and ThresholdValue2 =
			// 150 they become 69 and 100. A count of 100 or more throws; a count from 69 to 99
			// shows a reminder, and the rename goes on whichever answer is given.
			if (NetNotesConfigurationSettings.LicenseManager.DynamicLicense.IsTrial) {
				int trialThreshold = (int)NetNotesConfigurationSettings.LicenseManager.StaticLicense.ThresholdValue1;
				if (trialThreshold > 69) trialThreshold = 69;
				int trialLimit = (int)NetNotesConfigurationSettings.LicenseManager.StaticLicense.ThresholdValue2;
				if (trialLimit > 100) trialLimit = 100;
				int totalArticleNum = _currentLibraryNode.CountArticleNode(true, trialLimit);
				// The count is stored even when it is below the threshold, so the shared reminder
				// number always matches the latest check.
				NetNotesConfigurationSettings.ShowRemindDlgNum = totalArticleNum;
				if (totalArticleNum >= trialLimit) {
					throw new LicenseException(typeof(MainForm), this, "This copy of the software is not licenced.");
				}
				else if (totalArticleNum >= trialThreshold) {
					hintText = string.Format(
						NetNotesConfigurationSettings.ResourceManager.GetString("Message.RemindRegistration"),
						"\n");
					captionText = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Warning");
					existResult = MessageBox.Show(this, hintText, captionText,
						MessageBoxButtons.YesNo,
						MessageBoxIcon.Warning);

					if (existResult == DialogResult.Yes) {
						using(RegistrationDialog registrationDialog = new RegistrationDialog()) { registrationDialog.ShowDialog(); }
					}
				}
			}

			if (!node.IsArticle) {
				//make the node loaded
				((NavigatorTreeNode)node).LoadChildNodes(false, false, false, false);

				// The old path must be read before Text changes, because Path is computed from the
				// node's text and reads differently straight afterwards.
				string oldName = node.Text;
				string oldFolderPath = node.Path;
				node.Text = newName;
				string newFolderPath = node.Path;

				// If the old folder does not exist on disk, no move is attempted and the node
				// simply keeps its new name.
				if (Directory.Exists(oldFolderPath)) {
					try {
						Directory.Move(oldFolderPath, newFolderPath);
					}
					catch {
						// Restores the old label so the tree does not show a name with no folder
						// behind it, then rethrows to the caller.
						node.Text = oldName;
						throw;
					}
				}

				// The created and modified times are taken from the renamed directory, so they
				// follow what is on disk after the move.
				if (DirectoryManager.Exists(newFolderPath)) {
					DirectoryInfo info = new DirectoryInfo(newFolderPath);
					node.CreatedDateTime = info.CreationTime;
					node.ModifiedDateTime = info.LastWriteTime;
				}

				// The parent is saved before the node itself, so the parent's record of this child
				// reflects the new name.
				if (node.Parent != null) {
					(node.Parent as NavigatorTreeNode).Save();
				}

				((NavigatorTreeNode)node).Save();

				//save to recent opened libray if required
				if (((NavigatorTreeNode)node).IsLibrary) {
					NetNotesConfigurationSettings.PersisentRecentOpenedLibrary(((NavigatorTreeNode)node).Path);
				}

				if (((NavigatorTreeNode)node).IsRecyleBin) {
					// Renaming the recycle bin also changes the default bin name that
					// CreateLibrary uses for new libraries.
					NetNotesOptionSettings.DefaultRecycleBinName = newName;
				}

				result = true;

				// The parent is marked unsorted because the new name may change where the node
				// belongs among its siblings.
				if (result && node.Parent != null) {
					(node.Parent as NavigatorTreeNode).IsSorted = false;
				}
			}
			return result;
		}

		/// <summary>
		/// Deletes an article file together with the sibling directory named after the file without
		/// its extension. For example, with a backslash separator, "C:\lib\note.htm" gives path
		/// "C:\lib\" and fileName "note", so "C:\lib\note" is deleted recursively and then the
		/// file. The last "." must come after the last separator, otherwise the computed Substring
		/// length is negative and Substring throws.
		/// </summary>
		private void DeleteFileCascade(string fileNamewithPath) {
			string path = fileNamewithPath.Substring(0,
				fileNamewithPath.LastIndexOf(DirectoryManager.DirectorySeparatorChar) + 1);

			string fileName = fileNamewithPath.Substring(
				fileNamewithPath.LastIndexOf(DirectoryManager.DirectorySeparatorChar) + 1,
				fileNamewithPath.LastIndexOf(".")
				- fileNamewithPath.LastIndexOf(DirectoryManager.DirectorySeparatorChar)
				- 1);
			
			if (Directory.Exists(path + fileName))
				Directory.Delete(path + fileName, true);

			File.Delete(fileNamewithPath);
		}

		#endregion

		#region events

		#region navigation tree view
		/// <summary>
		/// Loads a folder's children just before it expands, so the plus sign leads to real
		/// content.
		/// </summary>
		private void _navigatorTreeView_BeforeExpand(object sender, TreeViewCancelEventArgs e) {
			NavigatorTreeNode node = (NavigatorTreeNode)e.Node;
			if (node != null && !(node.IsArticle)) {
				_navigatorTreeView.BeginUpdate();
				try {
					// Loading sits between BeginUpdate and EndUpdate so the tree repaints once. A
					// load error is swallowed in the catch after EndUpdate, and the node still
					// expands.
					node.LoadChildNodes(false, false, true, false);
					_navigatorTreeView.EndUpdate();
				}
				catch {
					_navigatorTreeView.EndUpdate();
				}
			}
		}



		/// <summary>
		/// A right click selects the node under the pointer and then shows the navigator menu at
		/// that point. The MouseEventArgs coordinates are already relative to the tree.
		/// </summary>
		private void _navigatorTreeView_MouseUp(object sender, MouseEventArgs e) {
			//show right popup menu
			Point point = new Point(e.X, e.Y);
			_navigatorTreeView.PointToClient(point);
			NavigatorTreeNode node = _navigatorTreeView.GetNodeAt(point) as NavigatorTreeNode;
			if((e.Button == MouseButtons.Right) && (node != null) ) {
				_navigatorTreeView.SelectedNode = (TreeNode)node;

				// The menu is attached only while it is shown and detached right after, so the
				// tree holds no menu between clicks.
				_navigatorTreeView.ContextMenu = (ContextMenu)_navigatorContextMenu;
				_navigatorTreeView.ContextMenu.Show(_navigatorTreeView, point);
				_navigatorTreeView.ContextMenu = null;
			}
		}

		/// <summary>
		/// Handles the end of an inline label edit. A null Label means the edit produced no new
		/// text, and nothing is done. Only folders can be renamed; library, recycle bin and article
		/// nodes are refused with a message, and the edit is cancelled.
		/// </summary>
		private void _navigatorTreeView_AfterLabelEdit(object sender, NodeLabelEditEventArgs e) {

			NavigatorTreeNode expectedNode = e.Node as NavigatorTreeNode;
			bool licenseReminded = false;
			string hintText = "";
			string captionText ="";
			if (e.Label != null) {
				if (expectedNode.IsFolder) {
					// Folder renames are refused in a read-only library.
					if (this.CurrentLibraryNode.ReadOnly) {
						//not allowed!!
						hintText = NetNotesConfigurationSettings.ResourceManager.GetString("Message.NoFolderRenameInDemoLib");
						captionText = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Warning");
						MessageBox.Show(this, hintText, captionText,
							MessageBoxButtons.OK,
							MessageBoxIcon.Warning);

						e.CancelEdit = true;
					}
					else {
						// The wait cursor and BeginUpdate are undone on both the success path and
						// the catch path.
						Cursor.Current = Cursors.WaitCursor;
						_navigatorTreeView.BeginUpdate();
						try {
							//check if the node name is already exist
							NavigatorTreeNode parentNode = expectedNode.Parent as NavigatorTreeNode;
							// A duplicate name among the siblings raises
							// NavigatorTreeNodeException, which the catch turns into the
							// duplicated-name message.
							if (parentNode != null
								&& parentNode.FindNodeByName(e.Label, false) != null) {
								throw new NavigatorTreeNodeException("A node having the same name is founded: " + e.Label);
							}

							if (!expectedNode.IsArticle) {
								//check if the node name is valid
								DirectoryManager.ValidateDirectoryName(e.Label);
								// The empty-label check comes after name validation, so an empty
								// label is reported as an invalid folder name.
								if (e.Label.Length == 0) throw new InvalidDirectoryNameException("Empty folder name");
							}
							else {
								//check if the node name is valid
								FileManager.ValidateFileName(e.Label);
								if (e.Label.Length == 0) throw new InvalidFileNameException("Empty article name");
							}

							// RenameNode's return value is ignored here; its failures come back as
							// exceptions handled below.
							RenameNode(e.Label, e.Node as NavigatorTreeNode);
							_navigatorTreeView.EndUpdate();
							Cursor.Current = Cursors.Default;
							_descStatusBarPanel.Text = expectedNode.RelativePath;
							_commandManager.UpdateCommandStatus();
						}
						catch (Exception ex) {
							_navigatorTreeView.EndUpdate();
							NetNotesConfigurationSettings.LogManager.Publish(ex);
							Cursor.Current = Cursors.Default;
							captionText = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Error");

							if (ex is NavigatorTreeNodeException) hintText = NetNotesConfigurationSettings.ResourceManager.GetString("Message.DuplicatedName");

							if (ex is InvalidFileNameException) hintText = string.Format(
								NetNotesConfigurationSettings.ResourceManager.GetString("Message.InvalidContentName"),
								NetNotesConfigurationSettings.ResourceManager.GetString("Message.InvalidArticleName"),
								"\n\n",
								"\n",
								"\n");

							if (ex is InvalidDirectoryNameException) hintText = string.Format(
								NetNotesConfigurationSettings.ResourceManager.GetString("Message.InvalidContentName"),
								NetNotesConfigurationSettings.ResourceManager.GetString("Message.InvalidFolderName"),
								"\n\n",
								"\n",
								"\n");

							if (ex is LicenseException) hintText = string.Format(
								NetNotesConfigurationSettings.ResourceManager.GetString("Message.FunctionalityDisabled"),
								"\n");

							if (hintText.Length > 0) {
								// For a license failure, answering Yes opens registration and then
								// runs this handler again with the same arguments. licenseReminded
								// stops the edit from being restarted afterwards.
								if (ex is LicenseException) {
									DialogResult existResult = MessageBox.Show(this, hintText, captionText,
										MessageBoxButtons.YesNo,
										MessageBoxIcon.Error);

									licenseReminded = true;
									if(existResult == DialogResult.Yes){
										using(RegistrationDialog registrationDialog = new RegistrationDialog()) { registrationDialog.ShowDialog();}

										//retry after the registration dialog
										_navigatorTreeView_AfterLabelEdit(sender, e);
									}
								}
								else {
									MessageBox.Show(this, hintText, captionText,
										MessageBoxButtons.OK,
										MessageBoxIcon.Error);
								}
							}

							// Cancelling puts the node's label back to the text it had before the
							// edit.
							e.CancelEdit = true;
						}
					}
				}
				else {
					// Ends the edit on these node types before the refusal message is shown.
					expectedNode.EndEdit(true);//truely end edit

					switch (expectedNode.Type) {
						case NavigatorTreeNodeType.Library :
							hintText = NetNotesConfigurationSettings.ResourceManager.GetString("Message.LibraryNameCanNotBeChanged");
							break;
						case NavigatorTreeNodeType.RecycleBin :
							hintText = NetNotesConfigurationSettings.ResourceManager.GetString("Message.RecycleBinNameCanNotBeChanged");
							break;
						case NavigatorTreeNodeType.Article :
							hintText = NetNotesConfigurationSettings.ResourceManager.GetString("Message.ArticleNameCanNotBeChanged");
							break;
					}

					captionText = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Error");
					MessageBox.Show(this, hintText, captionText,
						MessageBoxButtons.OK,
						MessageBoxIcon.Error);
					e.CancelEdit = true;
				}
			}

			
			// After a failed folder rename the node goes back into edit mode so the user can
			// correct the name. This is skipped after a license prompt, when the node is already
			// editing, or when the library is read-only. Since CancelEdit stays false on success,
			// a successful rename never restarts editing.
			if(e.CancelEdit && expectedNode.IsFolder && !licenseReminded && !expectedNode.IsEditing && !this.CurrentLibraryNode.ReadOnly){
				expectedNode.BeginEdit();
			}
		}

		/// <summary>
		/// Records the selected node and its library, and for folders loads and expands the
		/// children. If a collapse caused this selection, loading is skipped and the flag is
		/// cleared, so the node stays collapsed.
		/// </summary>
		private void _navigatorTreeView_AfterSelect(object sender, TreeViewEventArgs e) {
			NavigatorTreeNode node = (NavigatorTreeNode)e.Node;
			if (node != null) {
				_currentSelectedNode = node;
				_currentLibraryNode = node.LibraryNode;
				if (!node.IsArticle) {
					if (!_nodeCollapsed) {
						_navigatorTreeView.BeginUpdate();
						try {
							try {
								// A node flagged IsWrong is marked unloaded, so LoadChildNodes
								// reads it again.
								if (node.IsWrong) node.IsLoaded = false;

								// Children load in both branches; Expand is called only when the
								// node is not already expanded.
								if (!_navigatorTreeView.SelectedNode.IsExpanded) {
									node.LoadChildNodes(false, false, true, false);
									node.Expand();
								}
								else
									node.LoadChildNodes(false, false, true, false);
							}
							catch (Exception wrongFolderEx) {
								_navigatorTreeView.EndUpdate();
								string hintText = string.Format(NetNotesConfigurationSettings.ResourceManager.GetString("Message.FolderLoadWrong"),
									"\n");

								string captionText = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Error");
								DialogResult existResult = MessageBox.Show(this, hintText, captionText,
									MessageBoxButtons.YesNo,
									MessageBoxIcon.Error);

								if(existResult == DialogResult.Yes){
									ReportError(wrongFolderEx, string.Empty);
								}

								if (node.Parent != null) _navigatorTreeView.SelectedNode = node.Parent;
							}
						}
						finally {
							_navigatorTreeView.EndUpdate();
						}
					}
					else
						_nodeCollapsed = false;

					_descStatusBarPanel.Text = node.RelativePath;
				}
				else {
					_descStatusBarPanel.Text = string.Empty;
				}
			}
			// Command states are refreshed even when no node came with the event.
			_commandManager.UpdateCommandStatus();
		}

		/// <summary>
		/// Set before the collapse so that an AfterSelect fired during the collapse does not expand
		/// the node again.
		/// </summary>
		private void _navigatorTreeView_BeforeCollapse(object sender, TreeViewCancelEventArgs e) {
			_nodeCollapsed = true;
		}

		private void _navigatorTreeView_AfterCollapse(object sender, TreeViewEventArgs e) {
			_nodeCollapsed = false;
		}

		private void _navigatorTreeView_GotFocus(object sender, EventArgs e) {
			_commandManager.UpdateCommandStatus();
		}

		#endregion

		#region navigator

		/// <summary>
		/// The width is stored in the options only when it actually changed, which avoids writes on
		/// other size changes.
		/// </summary>
		private void Navigator_SizeChanged(object sender, EventArgs e) {
			if (_navigatorWidth != _navigatorBarView.Width) {
				_navigatorWidth = _navigatorBarView.Width;
				NetNotesOptionSettings.NavigatorWidth = _navigatorBarView.Width;
			}
		}

		#endregion

		#region open aritcle
		private void _openLibraryButton_Click(object sender, EventArgs e) {
			ExecuteOpenLibraryCommand(null);
		}

		#endregion

		#region Capture New Article
		/// <summary>
		/// Stops a running capture: it aborts the thread, waits at most ThreadTimeout2 for it to
		/// finish, and drops the reference. It does nothing unless a capture is in progress and a
		/// thread exists.
		/// </summary>
		private void AbortDownloadThread() {
			if (_inProgress && _downloadThread != null) {
				_descStatusBarPanel.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Cancelling");
				_downloadThread.Abort();
				_downloadThread.Join(NetNotesConstants.ThreadTimeout2);
				_downloadThread = null;
			}
		}

		/// <summary>
		/// During a capture, closing needs confirmation; answering No leaves the capture running
		/// and the form open. With no capture running, the form closes at once.
		/// </summary>
		private void _cancelButton_Click(object sender, EventArgs e) {
			if (_inProgress) {
				DialogResult existResult = DialogResult.No;
				string hintText = "";
				string captionText = "";

				hintText = NetNotesConfigurationSettings.ResourceManager.GetString("Message.CancelArticleCapture");
				captionText = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Confirm");
				existResult = MessageBox.Show(
					this,
					hintText, 
					captionText, 
					MessageBoxButtons.YesNo, 
					MessageBoxIcon.Question);
				if (existResult == DialogResult.Yes) {
					AbortDownloadThread();
					this.Close();
				}
			}
			else {
				this.Close();
			}
		}

		/// <summary>
		/// Starts capturing the current page into the selected folder. With no library, the
		/// open-library command runs instead. In a read-only library the user is sent to create a
		/// new library (Yes) or open another one (No). If an article is selected, its parent folder
		/// becomes the target.
		/// </summary>
		private void _saveButton_Click(object sender, EventArgs e) {
			DialogResult existResult = DialogResult.No;
			string hintText = "";
			string captionText = "";

			if (_currentLibraryNode == null) {
				_openLibraryButton.PerformClick();
				return;
			}

			if (this.CurrentLibraryNode.ReadOnly) {
				hintText = string.Format(NetNotesConfigurationSettings.ResourceManager.GetString("Message.RemindCreateLibrary"),	
					NetNotesConfigurationSettings.ResourceManager.GetString("Message.NoSaveArticleInDemoLib"));
				captionText = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Confirm");

				existResult = MessageBox.Show(this,
					hintText, captionText,
					MessageBoxButtons.YesNo,
					MessageBoxIcon.Question);

				if(existResult == DialogResult.Yes){
					_newLibraryButton.PerformClick();
				}
				else {
					_openLibraryButton.PerformClick();
				}
				return;
			}

			NavigatorTreeNode node = _navigatorTreeView.SelectedNode as NavigatorTreeNode;
			if (node != null) {
				Cursor.Current = Cursors.WaitCursor;
				if (node.IsArticle) {
					_navigatorTreeView.SelectedNode = node.Parent;
					node = node.Parent as NavigatorTreeNode;
				}
				try {
					string title = string.Empty;
					// The trimmed title is what gets validated, checked for duplicates and turned
					// into the node name.
					if (_titleTextBox.Text.Trim() != null) title = _titleTextBox.Text.Trim();

					// An InvalidFileNameException from validation reaches the catch below, which
					// shows the invalid article name message and selects the title text.
					FileManager.ValidateFilePath(title);

					if (title.Length == 0) {
						Cursor.Current = Cursors.Default;
						hintText = NetNotesConfigurationSettings.ResourceManager.GetString("Message.EmptyArticleName");
						captionText = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Error");
						MessageBox.Show(this, 
							hintText, captionText,
							MessageBoxButtons.OK, 
							MessageBoxIcon.Error);
						_titleTextBox.Focus();
						_titleTextBox.SelectAll();
					}
					else {
						//------------------------------------------------------------
						// determin if there has an article at the same level   
						//------------------------------------------------------------
						NavigatorTreeNode existArticleNode = node.FindNodeByName(title, false);
						// Despite its name, this flag means "go on saving": it is true when there
						// is no duplicate or when the user agreed to replace it.
						bool exist = true;
						if (existArticleNode != null) {
							hintText = string.Format(NetNotesConfigurationSettings.ResourceManager.GetString("Message.DuplicateArticleName"), 
								"\n");
							captionText = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Warning");
							existResult = MessageBox.Show(this, 
								hintText, captionText,
								MessageBoxButtons.YesNo, 
								MessageBoxIcon.Warning);
							if (existResult == DialogResult.No) {
								Cursor.Current = Cursors.Default;
								_titleTextBox.Focus();
								_titleTextBox.SelectAll();
								exist = false;
							}
							else {
								// Replacing removes the old article from the recent list and from
								// the folder node before the new node is added.
								NetNotesConfigurationSettings.RemoveRecentOpenedArticle(_currentLibraryNode.Path,
									existArticleNode.RelativePath);
								_navigatorTreeView.BeginUpdate();
								try {
									node.RemoveChild(existArticleNode);
									_navigatorTreeView.EndUpdate();
								}
								catch (Exception waitThrownEx) {
									_navigatorTreeView.EndUpdate();
									throw waitThrownEx;
								}
								exist = true;
							}
						}
						if (exist) {
							//--------------------------------------------
							// check if this is a valid operation for trial version
							//--------------------------------------------
							if (NetNotesConfigurationSettings.LicenseManager.DynamicLicense.IsTrial) {
								// Same trial rule as in RenameNode. The count is taken after any
								// replaced article was removed.
								int trialThreshold = (int)NetNotesConfigurationSettings.LicenseManager.StaticLicense.ThresholdValue1;
								if (trialThreshold > 69) trialThreshold = 69;
								int trialLimit = (int)NetNotesConfigurationSettings.LicenseManager.StaticLicense.ThresholdValue2;
								if (trialLimit > 100) trialLimit = 100;

								int totalArticleNum = _currentLibraryNode.CountArticleNode(true, trialLimit);
								NetNotesConfigurationSettings.ShowRemindDlgNum = totalArticleNum;
								if (totalArticleNum >= trialLimit) {
									throw new LicenseException(typeof(MainForm), this, "This copy of the software is not licenced.");
								}
								else if (totalArticleNum >= trialThreshold) {
									hintText = string.Format(
										NetNotesConfigurationSettings.ResourceManager.GetString("Message.RemindRegistration"),
										"\n");
									captionText = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Warning");
									existResult = MessageBox.Show(this, hintText, captionText,
										MessageBoxButtons.YesNo,
										MessageBoxIcon.Warning);

									if (existResult == DialogResult.Yes) {
										using (RegistrationDialog registrationDialog = new RegistrationDialog()) {
											registrationDialog.ShowDialog();
										}
									}
								}
							}
							//-------------------------------------------
							// add to the container folder
							//-------------------------------------------
							_navigatorTreeView.BeginUpdate();
							try {
								// Marking the folder unloaded forces LoadChildNodes to read its
								// children again before the new name is chosen.
								node.IsLoaded = false;
								node.LoadChildNodes(false, false, false, false);
							}
							catch (Exception ex) {
								throw ex;
							}
							finally {
								_navigatorTreeView.EndUpdate();
							}
							_navigatorTreeView.BeginUpdate();
							// The name comes from DetermineUnusedNodeName called with the title.
							// The placeholder node gets a new GUID as its key, plus the keywords
							// and address from the form.
							string autoGenName = node.DetermineUnusedNodeName(title);
							// create a fake file for html article file
							_newAritcleNode = new NavigatorTreeNode(System.Guid.NewGuid().ToString(),
								NavigatorTreeNodeType.Article, autoGenName);
							_newAritcleNode.Keywords = _keywordsTextBox.Text.Trim();
							_newAritcleNode.Uri = _addressTextBox.Text.Trim();
							// _newAritcleNode is set before the thread starts, and the SavePage
							// thread reads it.
							node.AddNode(_newAritcleNode, false, false);
							_navigatorTreeView.EndUpdate();

							Cursor.Current = Cursors.Default;
							// Save, cancel and the library buttons are disabled before Start, so
							// no second save or close can begin while the thread runs.
							_downloadThread = new Thread(new ThreadStart(SavePage));

							_newLibraryButton.Enabled = false;
							_openLibraryButton.Enabled = false;
							_saveButton.Enabled = false;
							_cancelButton.Enabled = false;

							_downloadThread.Start();
						}
					}
				}
				catch (Exception ex) {
					Cursor.Current = Cursors.Default;
					
					if (ex is InvalidFileNameException) {
						hintText = string.Format(
							NetNotesConfigurationSettings.ResourceManager.GetString("Message.InvalidContentName"),
							NetNotesConfigurationSettings.ResourceManager.GetString("Message.InvalidArticleName"),
							"\n\n",
							"\n",
							"\n");
						captionText = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Error");
						MessageBox.Show(this, hintText, captionText, 
							MessageBoxButtons.OK, 
							MessageBoxIcon.Error);
						_titleTextBox.Focus();
						_titleTextBox.SelectAll();
					}
					else if (ex is LicenseException) {
						hintText = string.Format(
							NetNotesConfigurationSettings.ResourceManager.GetString("Message.FunctionalityDisabled"),
							"\n");
						captionText = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Error");
						DialogResult result = MessageBox.Show(this, hintText, captionText,
							MessageBoxButtons.YesNo,
							MessageBoxIcon.Error);
						// After registering, the save is retried only if the license now reports
						// as paid.
						if(result == DialogResult.Yes){
							using(RegistrationDialog registrationDialog = new RegistrationDialog()) { registrationDialog.ShowDialog();}

							//retry after user registered
							if(NetNotesConfigurationSettings.LicenseManager.DynamicLicense.IsPaid){
								_saveButton.PerformClick();
							}
						}
					}
					else {
						// Any other failure shows a general save-failed message.
						hintText = NetNotesConfigurationSettings.ResourceManager.GetString("Message.SaveArticleFailed");
						captionText = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Error");
						MessageBox.Show(this, hintText, captionText,
							MessageBoxButtons.OK,
							MessageBoxIcon.Error);
					}
				}
			}
			else {
				hintText = NetNotesConfigurationSettings.ResourceManager.GetString("Message.SelectFolder");
				captionText = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Warning");
				MessageBox.Show(this, hintText, captionText,
					MessageBoxButtons.OK, 
					MessageBoxIcon.Warning);
			}
		}

		/// <summary>
		/// Pressing Enter in the title box triggers Save, and Handled stops the key from being
		/// processed further.
		/// </summary>
		private void _titleTextBox_KeyDown(object sender, KeyEventArgs e) {
			if (e.KeyCode == Keys.Enter) {
				_saveButton.PerformClick();
				e.Handled = true;
			}
		}
		#endregion

		#endregion

		#region public methods

		/// <summary>
		/// Adds a new library root to the tree unless a root with the same path is already shown.
		/// The path check ignores case, and a match returns quietly without doing anything. The
		/// path is joined by plain concatenation, so "D:\Notes\" + "Work" gives "D:\Notes\Work",
		/// and the root path needs its trailing separator.
		/// </summary>
		public void CreateLibrary(string libraryRootPath, string libraryName) {
			bool existed = false;
			string newLibraryPath = libraryRootPath + libraryName;
			foreach (NavigatorTreeNode node in _navigatorTreeView.Nodes) {
				if (string.Compare(node.LibraryNode.Path, newLibraryPath, true) == 0) {
					existed = true;
					break;
				}
			}

			if (!existed) {
				NavigatorTreeNode libraryNode = new NavigatorTreeNode(
					System.Guid.NewGuid().ToString(), NavigatorTreeNodeType.Library, libraryName);
				NavigatorTreeNode bin = new NavigatorTreeNode(System.Guid.NewGuid().ToString(),
					NavigatorTreeNodeType.RecycleBin, NetNotesOptionSettings.DefaultRecycleBinName);
				// Every new library starts with a recycle bin child named after the current
				// default bin name.
				libraryNode.AddNode(bin, false, false);
				libraryNode.LibraryRootPath = libraryRootPath;

				_navigatorTreeView.BeginUpdate();
				_navigatorTreeView.Nodes.Add(libraryNode);
				_navigatorTreeView.EndUpdate();
				// The new library becomes current before the saves, so the trial count below
				// measures this library.
				_currentLibraryNode = libraryNode;
				// The library is saved before its bin, and the bin's children are loaded
				// afterwards.
				libraryNode.Save();
				bin.Save();
				bin.LoadChildNodes(false, false, true, false);
				//save the recent opened library
				NetNotesConfigurationSettings.PersisentRecentOpenedLibrary(newLibraryPath);

				//--------------------------------------------------
				// update data dependancy of trial version
				//--------------------------------------------------
				if (NetNotesConfigurationSettings.LicenseManager.StaticLicense.IsTrial) {
					if (this.CurrentLibraryNode != null) {
						int totalArticleNum = CurrentLibraryNode.CountArticleNode(true, 
							(int)NetNotesConfigurationSettings.LicenseManager.StaticLicense.ThresholdValue2);
						NetNotesConfigurationSettings.ShowRemindDlgNum = totalArticleNum;
					}
				}
				else {
					NetNotesConfigurationSettings.ShowRemindDlgNum = 0;
				}

				_commandManager.UpdateCommandStatus();
			}
		}

		#endregion
	}
}
