/*
 * Registers the main form's content commands with the command manager from the configuration
 * settings, and handles running and enabling the ones whose handlers are shown. Each command pairs
 * an Execute handler, run from any menu item or toolbar button attached to it, with an Update
 * handler that sets cmd.Enabled. That flag depends on the navigator selection, the active
 * navigator bar tab, control focus and the editor's mode. The handlers share form state: the
 * navigator tree with _currentSelectedNode and _currentLibraryNode, the favorites tree, the
 * article editor, and statusChangedHandler, which sets the status text. Deleting moves a node into
 * its library's recycle bin, and deletes it for good only when it is already there. Emailing
 * either zips the node and attaches it or sends its link, and each of these two paths can hand
 * over to the other, depending on what the user answers.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using System.Web;
using System.Windows.Forms;

using System.Xml.XPath;
using System.Xml.Xsl;

using Calterix.Framework;
using Calterix.Framework.Common;
using Calterix.Framework.Resources;
using Calterix.Framework.Drawing;
using Calterix.Framework.Log;
using Calterix.Framework.WinForms;

namespace Calterix.NetNotes
{
	using Calterix.Framework.AutoUpdate;
	using Calterix.Framework.Html;
	using Calterix.Framework.IO;
	using Calterix.Framework.Licensing;
	using Calterix.Framework.Mail;
	using Calterix.NetNotes.Components;
	using Calterix.NetNotes.Configuration;

	public partial class MainForm : Form
	{
		/// <summary>
		/// Runs only while a search is in progress and a thread reference is held; once the field
		/// is cleared, a further click does nothing.
		/// </summary>
		private void			_stopButton_Click(object sender, System.EventArgs e)
		{
			if(_inProgress && _searchThread != null)
			{
				// 首先调用Abort通知线程_searchThread_DoWork应该终止，该
				// 方在_searchThread_DoWork被立即处理，
				// 然后在下面调用Join方法以等待该线程能被真正终止
				// 需注意：
				//			1. 调用Abort通知线程终止是，线程并不能立刻被终
				//				止，它只是接收到ThreadAbortException中断异
				//				常。Abort方法可请参考其帮助文档。
				//			2. 如果不加调用Join方法等待，MainForm会认为线程
				//				已终止而已经终止，显示执行结果，但其实并非如
				//				此。
				_searchThread.Abort();
				// 一般专家推荐Join的调用应有一个有效的参数，表示Join应等待
				// 的最长时间。
				_searchThread.Join(NetNotesConstants.ThreadTimeout1);

				// 可见把该变量置为null，前提必须_searchThread.Join调用成功返回
				_searchThread = null;
			}
		}

		public	void			ExecuteEditReplaceCommand(Framework.WinForms.Command cmd)
		{
			// The dialog receives the article editor itself and is shown modally over this form.
			ReplacementDialog	d = new ReplacementDialog(_articleEditor);
			d.ShowDialog(this);
		}

		public	void			UpdateEditReplaceCommand(Framework.WinForms.Command cmd)
		{
			// Replace is offered only while the article editor is in edit mode.
			cmd.Enabled = _articleEditor.IsEditMode;
		}

		/// <summary>
		/// Each command is first added under its name with its execute and update handlers, and
		/// then looked up by that same name to attach its invokers, so each Add must come before
		/// the matching indexer lookup.
		/// </summary>
		private	void			CreateContentCommands()
		{
			Configuration.NetNotesConfigurationSettings.CommandManager.Commands.Add(new Framework.WinForms.Command("ContentRename", new Framework.WinForms.Command.CommandExecutionEventHandler(ExecuteContentRenameCommand), new Framework.WinForms.Command.CommandStatusUpdatedEventHandler(UpdateContentRenameCommand)));
			Configuration.NetNotesConfigurationSettings.CommandManager.Commands["ContentRename"].Invokers.Add(_renameMainMenuItem, _renameContextMenuItem);

			Configuration.NetNotesConfigurationSettings.CommandManager.Commands.Add(new Framework.WinForms.Command("ContentDelete", new Framework.WinForms.Command.CommandExecutionEventHandler(ExecuteContentDeleteCommand), new Framework.WinForms.Command.CommandStatusUpdatedEventHandler(UpdateContentDeleteCommand)));
			// Delete is also attached to the favorites context menu, so
			// ExecuteContentDeleteCommand has to handle both the contents tree and the favorites
			// tree; it chooses between them by navigator bar tab.
			Configuration.NetNotesConfigurationSettings.CommandManager.Commands["ContentDelete"].Invokers.Add(_deleteMainMenuItem, _deleteContextMenuItem, _deleteFavoritesCtxMenuItem, _deleteToolBarButton);

			Configuration.NetNotesConfigurationSettings.CommandManager.Commands.Add(new Framework.WinForms.Command("ContentExpand", new Framework.WinForms.Command.CommandExecutionEventHandler(ExecuteContentExpandCommand), new Framework.WinForms.Command.CommandStatusUpdatedEventHandler(UpdateContentExpandCommand)));
			Configuration.NetNotesConfigurationSettings.CommandManager.Commands["ContentExpand"].Invokers.Add(_expandMainMenuItem, _expandContextMenuItem, _expandToolBarButton);

			Configuration.NetNotesConfigurationSettings.CommandManager.Commands.Add(new Framework.WinForms.Command("ContentCollapse", new Framework.WinForms.Command.CommandExecutionEventHandler(ExecuteContentCollapseCommand), new Framework.WinForms.Command.CommandStatusUpdatedEventHandler(UpdateContentCollapseCommand)));
			Configuration.NetNotesConfigurationSettings.CommandManager.Commands["ContentCollapse"].Invokers.Add(_collapseContextMenuItem, _collapseMainMenuItem, _collapseToolBarButton);

			Configuration.NetNotesConfigurationSettings.CommandManager.Commands.Add(new Framework.WinForms.Command("ContentRefresh", new Framework.WinForms.Command.CommandExecutionEventHandler(ExecuteContentRefreshCommand), new Framework.WinForms.Command.CommandStatusUpdatedEventHandler(UpdateContentRefreshCommand)));
			Configuration.NetNotesConfigurationSettings.CommandManager.Commands["ContentRefresh"].Invokers.Add(_refreshMainMenuItem, _refreshContextMenuItem, _refreshToolBarButton, _refreshEditorContextMenuItem);

			Configuration.NetNotesConfigurationSettings.CommandManager.Commands.Add(new Framework.WinForms.Command("AddToFavorites", new Framework.WinForms.Command.CommandExecutionEventHandler(ExecuteAddToFavoritesCommand), new Framework.WinForms.Command.CommandStatusUpdatedEventHandler(UpdateAddToFavoritesCommand)));
			// Five invokers, spread over the main menu, the toolbar and the contents, editor and
			// search-result context menus, all run the same handler pair.
			Configuration.NetNotesConfigurationSettings.CommandManager.Commands["AddToFavorites"].Invokers.Add(_addToFavoritesMainMenuItem, _addToFavoritesToolBarButton, _addToFavoritesContentCtxMenuItem, _addToFavoritesEditorCtxMenuItem, _addToFavoritesSearchResultCtxMenuItem);

			Configuration.NetNotesConfigurationSettings.CommandManager.Commands.Add(new Framework.WinForms.Command("EmailToFriends", new Framework.WinForms.Command.CommandExecutionEventHandler(ExecuteEmailToFriendsCommand), new Framework.WinForms.Command.CommandStatusUpdatedEventHandler(UpdateEmailToFriendsCommand)));
			Configuration.NetNotesConfigurationSettings.CommandManager.Commands["EmailToFriends"].Invokers.Add(_zipAndEmailMainMenuItem, _zipAndEmailContextMenuItem, _emailToolBarButton, _zipAndEmailEditorContextMenuItem);

			Configuration.NetNotesConfigurationSettings.CommandManager.Commands.Add(new Framework.WinForms.Command("AddKeyWords", new Framework.WinForms.Command.CommandExecutionEventHandler(ExecuteAddKeyWordsCommand), new Framework.WinForms.Command.CommandStatusUpdatedEventHandler(UpdateAddKeyWordsCommand)));
			Configuration.NetNotesConfigurationSettings.CommandManager.Commands["AddKeyWords"].Invokers.Add(_addKeywordsMainMenuItem, _addKeywordsToolBarButton, _addKeywordsEditorCtxMenuItem);

			Configuration.NetNotesConfigurationSettings.CommandManager.Commands.Add(new Framework.WinForms.Command("AssignRating", new Framework.WinForms.Command.CommandExecutionEventHandler(ExecuteAssignRatingCommand), new Framework.WinForms.Command.CommandStatusUpdatedEventHandler(UpdateAssignRatingCommand)));
			Configuration.NetNotesConfigurationSettings.CommandManager.Commands["AssignRating"].Invokers.Add(_assignRatingMainMenuItem, _assignRatingToolBarButton, _assignRatingNavCtxMenuItem, _assignRatingEditorCtxMenuItem);

			Configuration.NetNotesConfigurationSettings.CommandManager.Commands.Add(new Framework.WinForms.Command("Property", new Framework.WinForms.Command.CommandExecutionEventHandler(ExecutePropertiesCommand), new Framework.WinForms.Command.CommandStatusUpdatedEventHandler(UpdatePropertiesCommand)));
			Configuration.NetNotesConfigurationSettings.CommandManager.Commands["Property"].Invokers.Add(_propertyMainMenuItem, _propertyContextMenuItem, _propertyToolBarButton, _propertyEditorContextMenuItem);

			Configuration.NetNotesConfigurationSettings.CommandManager.Commands.Add(new Framework.WinForms.Command("SaveAttachmentAs", new Framework.WinForms.Command.CommandExecutionEventHandler(ExecuteSaveAttachmentAsCommand), new Framework.WinForms.Command.CommandStatusUpdatedEventHandler(UpdateSaveAttachmentAsCommand)));
			// The attachment commands have only an editor context menu invoker each.
			Configuration.NetNotesConfigurationSettings.CommandManager.Commands["SaveAttachmentAs"].Invokers.Add(_saveAttachmentEditorContextMenuItem);

			Configuration.NetNotesConfigurationSettings.CommandManager.Commands.Add(new Framework.WinForms.Command("EditAttachmentLink", new Framework.WinForms.Command.CommandExecutionEventHandler(ExecuteEditAttachmentLinkCommand), new Framework.WinForms.Command.CommandStatusUpdatedEventHandler(UpdateEditAttachmentLinkCommand)));
			Configuration.NetNotesConfigurationSettings.CommandManager.Commands["EditAttachmentLink"].Invokers.Add(_editAttachmentLinkEditorContextMenuItem);
		}

		public	void			ExecuteContentRenameCommand(Framework.WinForms.Command cmd)
		{
			// With no selected node nothing happens; otherwise the node's label switches to
			// in-place editing.
			if(_trvNavigator.SelectedNode != null)
			{
				_trvNavigator.SelectedNode.BeginEdit();
			}
		}

		public	void			UpdateContentRenameCommand(Framework.WinForms.Command cmd)
		{
			// Rename needs a selected node that also passes NavigatorSelectedNodeIsNotWrong.
			cmd.Enabled = NavigatorSelectedNodeIsNotNull() && NavigatorSelectedNodeIsNotWrong();
		}

		public void	ExecuteContentDeleteCommand(Framework.WinForms.Command cmd)
		{
			// Tab 0 acts on the contents tree and tab 2 on the favorites tree; any other index
			// leaves the switch without doing anything.
			switch(_navigatorBarView.SelectedIndex)
			{
				// ResourceCenter「内容」资源栏被选中
				case 0:
				{
					if(NavigatorSelectedNodeIsNotNull() == true)
					{
						// These two strings are reused by the read-only warning, the confirmation
						// and the failure message below.
						string	messageOfDeletion = string.Empty;
						string	messageBoxTitle = string.Empty;

						// In a read-only library deletion is refused outright: a warning that
						// names an article or a folder is shown, and the method returns before any
						// confirmation or tree change.
						if(_currentLibraryNode.ReadOnly == true)
						{
							if(_currentSelectedNode.IsArticle == true)		// 文章
							{
								messageOfDeletion = Configuration.NetNotesConfigurationSettings.ResourceManager.GetString("Message.NoArticleDeletionInDemoLib");
							}
							else											// 文件夹
							{
								messageOfDeletion = Configuration.NetNotesConfigurationSettings.ResourceManager.GetString("Message.NoFolderDeletionInDemoLib");
							}

							messageBoxTitle = Configuration.NetNotesConfigurationSettings.ResourceManager.GetString("Message.Warning");
							
							MessageBox.Show(this, messageOfDeletion, messageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);

							return;
						}
						else
						{
							if(_currentSelectedNode.IsArticle == true)		// 文章
							{
								messageOfDeletion = Configuration.NetNotesConfigurationSettings.ResourceManager.GetString("Message.DeleteArticle");
							}
							else											// 文件夹
							{
								messageOfDeletion = Configuration.NetNotesConfigurationSettings.ResourceManager.GetString("Message.DeleteFolder");
							}

							messageBoxTitle = Configuration.NetNotesConfigurationSettings.ResourceManager.GetString("Message.Confirm");

							// Any answer other than Yes leaves the tree, the editor and the recent
							// list untouched.
							DialogResult result = MessageBox.Show(this, messageOfDeletion, messageBoxTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

							if(result == DialogResult.Yes)
							{
								// The parent folder is read just below, before the node is moved
								// or removed, so the later selection check compares against the
								// folder the node came from.
								Cursor.Current = Cursors.WaitCursor;

								// parentFolderNode指被删除节点的父亲节点
								NavigatorTreeNode parentFolderNode = _currentSelectedNode.Parent as NavigatorTreeNode;

								// For an article, unsaved editor changes are discarded and the
								// article is dropped from the recent-opened list, both in the
								// settings and in the menu, keyed by the library path and the
								// node's relative path.
								if(_currentSelectedNode.IsArticle == true)
								{
									_articleEditor.DiscardChange();

									Configuration.NetNotesConfigurationSettings.RemoveRecentOpenedArticle(_currentLibraryNode.Path, _currentSelectedNode.RelativePath);

									RemoveRecentOpenedArticlesMenuItem(_currentLibraryNode.Path, _currentSelectedNode.RelativePath);
								}

								// Redraw is suspended here, and both the success path and the
								// catch path call EndUpdate, so the tree is never left frozen
								// after an exception.
								_trvNavigator.BeginUpdate();

								try
								{
									// The first delete is soft: a node outside the recycle bin is
									// moved into it. Deleting a node that is already in the bin
									// removes it from its parent.
									if(_currentSelectedNode.IsInRecycleBin == false)
									{
										// The Guid is captured before the move so that the moved
										// node can be found again inside the recycle bin.
										string nodeGuid = _currentSelectedNode.Guid;

										// recycleBinFolderNode：「回收站」节点

										NavigatorTreeNode recycleBinFolderNode = _currentLibraryNode.GetRecycleBinNode();

										NavigatorTreeNode.MoveNode(_currentSelectedNode, recycleBinFolderNode, false);

										// The node found by Guid under the bin is the one passed
										// to SynchronizeFavorites.
										NavigatorTreeNode favoritesNode = recycleBinFolderNode.FindNodeByGuid(nodeGuid, false);

										SynchronizeFavorites(favoritesNode);

									}
									else
									{
										// Favorites are cleaned up while the node is still
										// attached to its parent, before RemoveChild runs.
										RemoveFavoriteBeforeEmptyRecycleBin(_currentSelectedNode);

										parentFolderNode.RemoveChild(_currentSelectedNode);
									}

									// 如果执行Remove方法后，作为父亲节点的文件夹还被选中，则更新开始页

									if(_trvNavigator.SelectedNode == parentFolderNode)
									{
										// When the parent folder ends up selected, the status text
										// is rebuilt from the folder summary format. For example,
										// a parent left with 2 folders and 5 articles fills {0}
										// with "2" and {1} with "5".
										string	messageOfSummary = Configuration.NetNotesConfigurationSettings.ResourceManager.GetString("Message.FolderSummary");
										string	countOfFolderNode = parentFolderNode.CountFolderNode(false).ToString();
										string	countOfArticleNode = parentFolderNode.CountArticleNode(false).ToString();

										messageOfDeletion = string.Format(messageOfSummary, countOfFolderNode, countOfArticleNode);

										// Invoke runs statusChangedHandler on the form's UI thread
										// and waits for it to finish, with the parent folder as
										// sender.
										this.Invoke(statusChangedHandler, new object[] {parentFolderNode, new StatusChangedEventArgs(messageOfDeletion)});
									}

									_trvNavigator.EndUpdate();

									Cursor.Current = Cursors.Default;
								}
								catch(Exception ex)
								{
									_trvNavigator.EndUpdate();

									Cursor.Current = Cursors.Default;

									// On any exception, redraw and the cursor are restored first,
									// and then the operation-failed message is reported together
									// with the exception through ReportError.
									messageOfDeletion = Configuration.NetNotesConfigurationSettings.ResourceManager.GetString("Message.OperationFailed");
									
									this.ReportError(ex, messageOfDeletion);
								}
							}
						}
					}
					break;
				}

				// 「收藏」资源栏被选中
				case 2:
				{
					// On the favorites tab only articles can be removed. With a folder or no
					// selection nothing changes, though the wait cursor is still shown and reset.
					Cursor.Current = Cursors.WaitCursor;

					if(_favoritesTreeView.SelectedNode != null && ((NavigatorTreeNode)_favoritesTreeView.SelectedNode).IsArticle == true)
					{
						// The favorite is removed through the library node it belongs to, and then
						// that library's favorites are saved with SaveFavorites.
						NavigatorTreeNode nodeOfLibrary = ((NavigatorTreeNode)_favoritesTreeView.SelectedNode).LibraryNode;
						nodeOfLibrary.RemoveNode(_favoritesTreeView.SelectedNode as NavigatorTreeNode, false);

						SaveFavorites(nodeOfLibrary);
					}

					Cursor.Current = Cursors.Default;
					break;
				}
			}
		}

		public void	UpdateContentDeleteCommand(Framework.WinForms.Command cmd)
		{
			// Enabled when one tab-specific group holds and all the shared conditions hold. The
			// contents tab needs no edit in progress and a selected node that is neither the
			// recycle bin nor a library. The favorites tab needs a non-empty tree with an article
			// selected; the cast there runs only after the null check, because && short-circuits.
			// In both cases the search navigator must be hidden, the results list unfocused and an
			// editor document loaded. The command is also off while the editor document has focus
			// in edit mode.
			cmd.Enabled = (
                (_navigatorBarView.SelectedIndex == 0 &&                                                    // 「内容」资源栏被选中
                 !_isEditing &&                                                                             // 此时内容区和文章区均不处于编辑状态，如果文章编辑区处于编辑状态，就不允许删除文章（果此时也删除则可能导致无法预料的行为）
                 NavigatorSelectedNodeIsNotNull() &&                                                        // 内容区至少有一个节点是被选中的
                 !NavigatorSelectedNodeIsRecycleBin() && !NavigatorSelectedNodeIsLibrary())

						||																					// 或者
				
                (_navigatorBarView.SelectedIndex == 2 &&                                                    // 「收藏」资源栏被选中
                 _favoritesTreeView.Nodes.Count > 0 &&
                 _favoritesTreeView.SelectedNode != null && ((NavigatorTreeNode)_favoritesTreeView.SelectedNode).IsArticle == true)
			   ) &&
			   !IsSearchNavigatorVisible &&
			   !_searchResultsListView.Focused &&
			   _articleEditor.Document != null &&
			   (!_articleEditor.HtmlDocument4.hasFocus() || !_articleEditor.IsEditMode);
		}

		public void	ExecuteContentExpandCommand(Framework.WinForms.Command cmd)
		{
			if(NavigatorSelectedNodeIsNotNull() == true)
			{
				// The status text is set to the expanding message before the work starts and to
				// the ready message when it ends; both are sent through statusChangedHandler on
				// the UI thread.
				this.Invoke(statusChangedHandler, new object[] {CurrentSelectedNode, new StatusChangedEventArgs(Configuration.NetNotesConfigurationSettings.ResourceManager.GetString("Message.Expanding"))});

				_trvNavigator.BeginUpdate();
				Cursor.Current = Cursors.WaitCursor;
				// Child nodes are loaded before ExpandAll, so the expansion also reaches nodes
				// that this call adds; redraw stays suspended and the wait cursor stays up until
				// both steps are done.
				_currentSelectedNode.LoadChildNodes(true, false, true, false);
                _currentSelectedNode.ExpandAll();
				Cursor.Current = Cursors.Default;
				_trvNavigator.EndUpdate();

				this.Invoke(statusChangedHandler, new object[] {CurrentSelectedNode, new StatusChangedEventArgs(Configuration.NetNotesConfigurationSettings.ResourceManager.GetString("Message.Ready"))});
			}
		}

		public void	UpdateContentExpandCommand(Framework.WinForms.Command cmd)
		{
            // Expand and collapse share the same rule: a non-article node is selected, the
            // contents navigator is visible and the search results list does not have focus.
            cmd.Enabled = NavigatorSelectedNodeIsNotNull() && !NavigatorSelectedNodeIsArticle() && IsContentsNavigatorVisible && !_searchResultsListView.Focused;
		}

		public void	ExecuteContentCollapseCommand(Framework.WinForms.Command cmd)
		{
			if(NavigatorSelectedNodeIsNotNull() == true)
			{
				this.Invoke(statusChangedHandler, new object[] {CurrentSelectedNode, new StatusChangedEventArgs(Configuration.NetNotesConfigurationSettings.ResourceManager.GetString("Message.Collapsing"))});

				_trvNavigator.BeginUpdate();
				// Collapsing loads nothing, so unlike expand it shows no wait cursor.
				_currentSelectedNode.Collapse();
				_trvNavigator.EndUpdate();

				this.Invoke(statusChangedHandler, new object[] {CurrentSelectedNode, new StatusChangedEventArgs(Configuration.NetNotesConfigurationSettings.ResourceManager.GetString("Message.Ready"))});
			}
		}

		public void	UpdateContentCollapseCommand(Framework.WinForms.Command cmd)
		{
            cmd.Enabled = NavigatorSelectedNodeIsNotNull() && !NavigatorSelectedNodeIsArticle() && IsContentsNavigatorVisible && !_searchResultsListView.Focused;
        }

		public void ExecuteContentRefreshCommand(Framework.WinForms.Command cmd)
		{
			// The selected node is reloaded, and every search result is then discarded, whatever
			// node it came from.
			RefreshNode(_currentSelectedNode);
            _searchResultsListView.Items.Clear();
        }

		public void UpdateContentRefreshCommand(Framework.WinForms.Command cmd)
		{
            // Refresh needs only a selected node and an unfocused search results list; articles
            // can be refreshed as well.
            cmd.Enabled = NavigatorSelectedNodeIsNotNull() && !_searchResultsListView.Focused;
		}


		public	void	EmailToFriends(bool sendArticleIfself)
		{
			if(NavigatorSelectedNodeIsNotNull() == true)
			{
				// true sends the node's content as a zipped attachment; false sends its link
				// instead.
				if(sendArticleIfself == true)
				{
					EmailArticleItself();
				}
				else
				{
					EmailArticleLink();
				}
			}
		}

		public	void	EmailArticleItself()
		{
			if(NavigatorSelectedNodeIsNotNull() == true)
			{
				// CalcSize returns bytes, which are converted to MB by dividing by 1024 × 1024.
				// For example, 5,242,880 bytes gives 5.0.
				long	sizeOfFileFolder = CurrentSelectedNode.CalcSize();
				double	sizeOfFileFolderInMB = sizeOfFileFolder / (1024.0 * 1024.0);

				String	message = string.Empty;
				String	msgBoxTitle = string.Empty;
				DialogResult	remindResult = DialogResult.None;

				bool	emailIt = true;
				// The size warning appears only when AttachmentRemindIndicator is exactly "Y" and
				// the size is strictly greater than AttachmentDefaultSize; otherwise emailIt stays
				// true and the node is sent as it is.
				if(NetNotesOptionSettings.AttachmentRemindIndicator == "Y" && sizeOfFileFolderInMB > NetNotesOptionSettings.AttachmentDefaultSize)					// 如果需要提醒并且文章或文件夹的尺寸超过默认值
				{
					if(CurrentSelectedNode.IsArticle == true)
					{
						// Convert.ToInt32 rounds the size to the nearest whole MB for the message,
						// with halves going to the even number, so 2.5 shows as 2 and 3.5 as 4.
						message = string.Format(Configuration.NetNotesConfigurationSettings.ResourceManager.GetString("Message.AttachmentArticleTooBig"), Convert.ToInt32(sizeOfFileFolderInMB), NetNotesOptionSettings.AttachmentDefaultSize);
						msgBoxTitle = Configuration.NetNotesConfigurationSettings.ResourceManager.GetString("Message.Warning");
						remindResult =MessageBox.Show(this, message, msgBoxTitle, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);

						// For an article, Yes sends the link instead of the file, Cancel stops,
						// and No sends the attachment anyway.
						if(remindResult == DialogResult.Yes)											// Email时：作为超级链接
						{
							emailIt = false;

							EmailArticleLink();
						}
						else if(remindResult == DialogResult.Cancel)									// 取消Email
						{
							emailIt = false;
						}
						else																			// 按了「否」按钮：作为附件Email
						{
							emailIt = true;
						}
					}
					else
					{
						message = string.Format(Configuration.NetNotesConfigurationSettings.ResourceManager.GetString("Message.AttachmentFolderTooBig"), Convert.ToInt32(sizeOfFileFolderInMB), NetNotesOptionSettings.AttachmentDefaultSize);
						msgBoxTitle = Configuration.NetNotesConfigurationSettings.ResourceManager.GetString("Message.Warning");
						// A folder gets only Yes or No, and it cannot fall back to a link: Yes
						// sends the zip, and anything else stops.
						remindResult = MessageBox.Show(this, message, msgBoxTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

						if(remindResult != DialogResult.Yes)
						{
							emailIt = false;
						}
					}
				}

				if(emailIt == true)
				{
					// 发送的是文件夹的话，先要压缩为一个zip文件
					string	zipFileFullPath = string.Empty;

					try
					{
						Cursor = Cursors.WaitCursor;

						// The zip is named after the node's display text and placed in the current
						// directory. For example, a node "Notes" with C:\Work as current directory
						// gives C:\Work\Notes.zip, so two nodes with the same text use the same
						// file.
						zipFileFullPath = DirectoryManager.GetCurrentDirectory() + DirectoryManager.DirectorySeparatorChar + CurrentSelectedNode.Text + ".zip";
						CurrentSelectedNode.ZipTo(zipFileFullPath);

						// Subject and body come from the option settings; the zip is the only
						// attachment.
						MapiEmailer	emailer = new MapiEmailer();
						emailer.Subject = NetNotesOptionSettings.Subject;
						emailer.Body = NetNotesOptionSettings.Body;

						emailer.Attach(zipFileFullPath);

						emailer.Send();

						// The temporary zip is deleted after a successful send, and the catch
						// block deletes it as well.
						FileManager.Delete(zipFileFullPath);

						Cursor = Cursors.Default;
					}
					catch
					{
						// Any exception from zipping or sending ends here and shows the generic
						// send-failed message, without the exception's details.
						Cursor = Cursors.Default;
						
						FileManager.Delete(zipFileFullPath);

						message = Configuration.NetNotesConfigurationSettings.ResourceManager.GetString("Message.SendEmailFailed");
						msgBoxTitle = Configuration.NetNotesConfigurationSettings.ResourceManager.GetString("Message.Error");
						MessageBox.Show(this, message, msgBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}
			}
		}

		public	void	EmailArticleLink()
		{
			if(NavigatorSelectedNodeIsNotNull() == true)
			{
				// A link can be sent only when the Uri is non-empty and, after lower-casing, does
				// not start with "file:". Otherwise the user is asked whether to send the article
				// itself.
				string	strMsg = string.Empty;
				string	title = string.Empty;
				DialogResult	result = DialogResult.None;

				// 如果没有设置链接或链接是本地的file://形式
				if(CurrentSelectedNode.Uri.Length == 0 || CurrentSelectedNode.Uri.ToLower().IndexOf("file:") == 0)
				{
					strMsg = Configuration.NetNotesConfigurationSettings.ResourceManager.GetString("Message.ArticleLinkNotInternetUrl");
					title = Configuration.NetNotesConfigurationSettings.ResourceManager.GetString("Message.Information");
					result = MessageBox.Show(this, strMsg, title, MessageBoxButtons.YesNo, MessageBoxIcon.Information);

					if(result == DialogResult.Yes)
					{
						// EmailArticleItself may in turn offer the link again for a large article,
						// so the two methods can call each other, each step driven by a dialog
						// answer.
						EmailArticleItself();

						return;
					}
				}
				else
				{
					try
					{
                        MapiEmailer	emailer = new MapiEmailer();
                        // The subject carries the URI in a fixed format, the body comes from the
                        // options, and nothing is attached.
                        emailer.Subject = string.Format("Article link: {0}", CurrentSelectedNode.Uri);
                        emailer.Body = NetNotesOptionSettings.Body;
                        emailer.Send();

                        Cursor = Cursors.Default;
					}
					catch
					{
						Cursor = Cursors.Default;
						
						strMsg = Configuration.NetNotesConfigurationSettings.ResourceManager.GetString("Message.SendEmailFailed");
						title = Configuration.NetNotesConfigurationSettings.ResourceManager.GetString("Message.Error");
						MessageBox.Show(this, strMsg, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}
			}
		}

		public	void	ExecuteEmailToFriendsCommand(Framework.WinForms.Command cmd)
		{
			if(NavigatorSelectedNodeIsNotNull() == true)
			{
				// Articles go through EmailArticleDialog, which the using block disposes after it
				// closes. Folders go straight to the zip-attachment path, including its size
				// warning.
				if(CurrentSelectedNode.IsArticle == true)
				{
					using (EmailArticleDialog dlg = new EmailArticleDialog(CurrentSelectedNode))
					{
						dlg.ShowDialog(this);
					}
				}
				else
				{
					EmailToFriends(true);
				}
			}
		}

		public	void	UpdateEmailToFriendsCommand(Framework.WinForms.Command cmd)
		{
            // Email needs a selected node that passes NavigatorSelectedNodeIsNotWrong while the
            // search results list does not have focus.
            cmd.Enabled = NavigatorSelectedNodeIsNotNull() && !_searchResultsListView.Focused && NavigatorSelectedNodeIsNotWrong();
        }

        /// <summary>
        /// Appends the text selected in the article editor to the selected node's keywords, and
        /// then calls Save on that node's parent.
        /// </summary>
        public void ExecuteAddKeyWordsCommand(Framework.WinForms.Command cmd)
        {
            string message = string.Empty;
            string messageBoxTitle = string.Empty;

            if (_articleEditor.HtmlDocument2.GetSelection() != null)
            {
                IHTMLTxtRange txtRange = (IHTMLTxtRange)_articleEditor.HtmlDocument2.GetSelection().createRange();

                if (txtRange != null && txtRange.text != null && txtRange.text.Length > 0)
                {
                    // A selection longer than 100 characters is rejected with a warning, and the
                    // keywords are left unchanged.
                    if (txtRange.text.Length > 100)
                    {
                        message = Configuration.NetNotesConfigurationSettings.ResourceManager.GetString("Message.KeywordTooLong");
                        messageBoxTitle = Configuration.NetNotesConfigurationSettings.ResourceManager.GetString("Message.Warning");

                        MessageBox.Show(this, message, messageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        return;
                    }
                    else
                    {
                        string strSelText = txtRange.text;

                        // Keywords are separated by ";". For example, existing "alpha" plus a
                        // selected "beta" gives "alpha;beta", while an empty list gives just
                        // "beta".
                        if (_currentSelectedNode.Keywords.Length > 0)
                        {
                            _currentSelectedNode.Keywords = _currentSelectedNode.Keywords + ";" + strSelText;
                        }
                        else
                        {
                            _currentSelectedNode.Keywords = _currentSelectedNode.Keywords + strSelText;
                        }

                        ((NavigatorTreeNode)(_currentSelectedNode.Parent)).Save();		// 保存父节点
                    }
                }
                else
                {
                    // A selection object with no text gets the same select-a-keyword warning as
                    // having no selection at all.
                    message = Configuration.NetNotesConfigurationSettings.ResourceManager.GetString("Message.SelectKeyword");
                    messageBoxTitle = Configuration.NetNotesConfigurationSettings.ResourceManager.GetString("Message.Warning");

                    MessageBox.Show(this, message, messageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            else
            {
                message = Configuration.NetNotesConfigurationSettings.ResourceManager.GetString("Message.SelectKeyword");
                messageBoxTitle = Configuration.NetNotesConfigurationSettings.ResourceManager.GetString("Message.Warning");

                MessageBox.Show(this, message, messageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void UpdateAddKeyWordsCommand(Framework.WinForms.Command cmd)
		{
			// The command starts disabled, and only a focused editor document with a non-empty
			// text selection turns it on.
			cmd.Enabled = false;

			if(_articleEditor.HtmlDocument4 != null && _articleEditor.HtmlDocument4.hasFocus() == true && _articleEditor.HtmlDocument2.GetSelection() != null)
			{
				try
				{
					IHTMLTxtRange txtRange = (IHTMLTxtRange)_articleEditor.HtmlDocument2.GetSelection().createRange();

					if(txtRange != null && txtRange.text != null && txtRange.text.Length > 0)
					{
						cmd.Enabled = true;
					}
                }
				catch
				{
					// Any exception while building the text range leaves the command disabled
					// instead of letting the status update fail.
					cmd.Enabled = false;
				}
			}
		}

	}
}
