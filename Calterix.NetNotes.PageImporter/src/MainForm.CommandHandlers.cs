/*
 * Handles commands for the navigator tree, the HTML article editor and the page import options
 * inside the main form. Each command has an Update method and an Execute method: the command
 * manager calls the Update method to set Enabled or Checked, and the Execute method to carry out
 * the action. The Update methods read state shared across the form: _inProgress, tree focus,
 * _currentSelectedNode, and the editor's document, focus and Can* flags. The editor's KeyUp,
 * MouseUp and ReadyStateChanged handlers call UpdateCommandStatus, so these states are refreshed
 * after every keystroke, click or page load. The option checkboxes mirror NetNotesOptionSettings
 * as "Y"/"N" strings: PopulateSettings reads the strings into the boxes, the CheckedChanged
 * handlers write them back, and ConcatRemovalHtmlTags turns the checked tag boxes into a
 * pipe-separated list.
 */
#region using directives

using Calterix.Framework;
using Calterix.Framework.Common;
using Calterix.Framework.Log;
using Calterix.Framework.Licensing;
using Calterix.Framework.IO;
using Calterix.Framework.Html;
using Calterix.Framework.WinForms;
using Calterix.NetNotes.Configuration;

using Calterix.NetNotes.Components;
using System;
using System.Web;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.ComponentModel.Design;

#endregion

namespace Calterix.NetNotes.PageImporter {
	public partial class MainForm : System.Windows.Forms.Form {

		#region Add Folder Command handler methods

		#region private void ExecuteNewFolderCommand(Command cmd)

		/// <summary>
		/// Execute logic to create a new folder.
		/// </summary>
		/// <param name="cmd">Command definition.</param>
		private void ExecuteNewFolderCommand(Command cmd) {
			// These three locals are only used by the read-only branch, which asks the user
			// whether to create a library instead.
			string msg;
			string title;
			DialogResult result;

			// A read-only library never gets a new folder. Instead, Yes clicks the new-library
			// button and No clicks the open-library button. PerformClick raises each button's
			// Click handler, so Yes ends up in ExecuteNewLibraryCommand(null) through
			// _newLibraryButton_Click.
			if ( CurrentLibraryNode.ReadOnly ) {
				
				// The outer resource string is a format template, and its placeholder is filled
				// with the read-only explanation message.
				msg = string.Format(NetNotesConfigurationSettings.ResourceManager.GetString( "Message.RemindCreateLibrary" ), NetNotesConfigurationSettings.ResourceManager.GetString( "Message.NoNewFolderInDemoLib" ) );
				title = NetNotesConfigurationSettings.ResourceManager.GetString( "Message.Confirm" );
				result = MessageBox.Show(this, msg , title, MessageBoxButtons.YesNo, MessageBoxIcon.Question );

				if ( result == DialogResult.Yes ) {
					_newLibraryButton.PerformClick();
				}
				else {
					_openLibraryButton.PerformClick();
				}

				// Returning here leaves the read-only library and the tree untouched, whichever
				// button was clicked.
				return;
			}

			// BeginUpdate is matched by EndUpdate on the success path below; if any step
			// throws, the catch calls EndUpdate and reports the error.
			_navigatorTreeView.BeginUpdate();	
			
			try {

				// Clearing IsLoaded before LoadChildNodes makes the parent load its children
				// again, so the name check on the next line runs against the current set of child
				// folders and articles.
				_currentSelectedNode.IsLoaded = false;
				_currentSelectedNode.LoadChildNodes(false, false, true, false);
				// The result starts from the configured default folder name, and no existing child
				// uses it. How a clash is resolved is decided inside DetermineUnusedNodeName.
				string nodeName = _currentSelectedNode.DetermineUnusedNodeName( NetNotesOptionSettings.DefaultNewFolderName );
				// The folder's key is a fresh GUID string rather than its label, so the folder
				// keeps its identity when the user renames it in the label editor opened below.
				NavigatorTreeNode newFolderNode = new NavigatorTreeNode(Guid.NewGuid().ToString(), NavigatorTreeNodeType.Folder, nodeName);

				// The new node is attached and saved first. Then the parent is re-sorted and
				// saved, so the stored child order already contains the new folder in its sorted
				// place.
				_currentSelectedNode.AddNode(newFolderNode, false, false );
				newFolderNode.Save();
				_currentSelectedNode.Sort();
				_currentSelectedNode.Save();
				
				_currentSelectedNode.Expand();
				// Drawing resumes before the node is selected and label editing starts, so the
				// user sees and edits the new folder in the repainted tree rather than a frozen
				// one.
				_navigatorTreeView.EndUpdate();	
				_navigatorTreeView.SelectedNode = newFolderNode;
				_navigatorTreeView.Focus();

				// The check stops BeginEdit from being called a second time when the label is
				// already being edited.
				if ( ! _navigatorTreeView.SelectedNode.IsEditing ) {
					_navigatorTreeView.SelectedNode.BeginEdit();
				}		
			}

			catch ( Exception exc ) {
				_navigatorTreeView.EndUpdate();
				string msg2 = NetNotesConfigurationSettings.ResourceManager.GetString( "Message.OperationFailed" ); 
				// Any failure in loading, saving or sorting is reported with a generic "operation
				// failed" message together with the exception. A node added before the failure is
				// not removed here.
				ReportError( exc, msg2 ); 
			}
		}

		#endregion private void ExecuteNewFolderCommand(Command cmd)

		#region private void UpdateNewFolderCommand(Command cmd)

		/// <summary>
		/// Creating a folder needs the form to be idle, the tree focused, and a selection that is
		/// not an article, not the recycle bin and not inside it. The other helpers return false
		/// when nothing is selected, so NavigatorSelectedNodeIsNotWrong is the only check here that
		/// also requires a selection.
		/// </summary>
		private void UpdateNewFolderCommand(Command cmd) {
			cmd.Enabled = ! _inProgress 
				&& _navigatorTreeView.Focused 
				&& ! NavigatorSelectedNodeIsArticle() 
				&& ! NavigatorSelectedNodeIsRecycleBin() 
				&& ! NavigatorSelectedNodeIsInRecycleBin() 
				&& NavigatorSelectedNodeIsNotWrong();			
		}			

		#endregion private void UpdateNewFolderCommand(Command cmd)

		#endregion Add Folder Command handler methods

		#region Content Rename Command handler methods

		#region public void ExecuteContentRenameCommand(Command cmd)

		/// <summary>
		/// Start editing the label of the selected node.
		/// </summary>
		/// <param name="cmd">Command instance.</param>
		public void ExecuteContentRenameCommand(Command cmd) {
			// With no selection this does nothing. Otherwise the selected node's label switches
			// into in-place editing.
			if ( _navigatorTreeView.SelectedNode != null ) {
				_navigatorTreeView.SelectedNode.BeginEdit();
			}
		}

		#endregion public void ExecuteContentRenameCommand(Command cmd)

		#region public void UpdateContentRenameCommand(Command cmd)

		/// <summary>
		/// Update the status of the rename command.
		/// </summary>
		/// <param name="cmd">Command instance.</param>
		public void UpdateContentRenameCommand(Command cmd) {
			// Unlike the other tree commands, this check ignores tree focus. With no selection,
			// NavigatorSelectedNodeIsArticle returns false, so the command stays enabled and
			// Execute simply does nothing.
			cmd.Enabled = ! _inProgress && ! NavigatorSelectedNodeIsArticle();
		}

		#endregion public void UpdateContentRenameCommand(Command cmd)

		#endregion Content Rename Command handler methods

		#region Deletion Command handler methods

		#region public void ExecuteDeleteContentsCommand(Command cmd)

		/// <summary>
		/// Delete the selected article or folder, moving it to the recycle bin unless it is already there.
		/// </summary>
		/// <param name="cmd">Command instance.</param>
		public void ExecuteDeleteContentsCommand(Command cmd) {
			// Both strings start empty because every branch below assigns them before use.
			string msg = "";
			string title = "";

			if ( _navigatorTreeView.SelectedNode != null ) {

				// Read-only libraries refuse deletion with a warning. The text depends on whether
				// the current node is an article or a folder, and nothing is asked or changed.
				if ( CurrentLibraryNode.ReadOnly ) {
					
					if ( _currentSelectedNode.IsArticle ) {
						msg = NetNotesConfigurationSettings.ResourceManager.GetString( "Message.NoArticleDeletionInDemoLib" ); 
					}
					else {
						msg = NetNotesConfigurationSettings.ResourceManager.GetString( "Message.NoFolderDeletionInDemoLib" ); 
					}

					title = NetNotesConfigurationSettings.ResourceManager.GetString( "Message.Warning" );
					MessageBox.Show(this, msg, title, MessageBoxButtons.OK, MessageBoxIcon.Warning);																										
					return;
				}									

				NavigatorTreeNode thisNode = _navigatorTreeView.SelectedNode as NavigatorTreeNode;

				// The confirmation text names the kind of item being deleted, article or folder.
				if ( thisNode.IsArticle ) {
					msg = NetNotesConfigurationSettings.ResourceManager.GetString( "Message.DeleteArticle" );  
				}
				else {
					msg = NetNotesConfigurationSettings.ResourceManager.GetString( "Message.DeleteFolder" );  
				}

				title = NetNotesConfigurationSettings.ResourceManager.GetString( "Message.Confirm" );

				DialogResult result = MessageBox.Show(this, msg, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

				// Only Yes goes on. No leaves the tree and the library unchanged.
				if ( result == DialogResult.Yes ) {

					// The wait cursor covers the move or removal, which can touch storage, and is
					// reset to the default afterwards.
					Cursor.Current = Cursors.WaitCursor;
					NavigatorTreeNode parentNode = thisNode.Parent as NavigatorTreeNode;
					
					// Deletion has two stages. Deleting an item outside the recycle bin moves it
					// into its own library's bin. Deleting an item that is already in the bin
					// removes it from its parent node.
					if ( ! thisNode.IsInRecycleBin ) {
						NavigatorTreeNode recyBinNode = thisNode.LibraryNode.GetRecycleBinNode();    
						NavigatorTreeNode.MoveNode( thisNode, recyBinNode, false );
					}
					else {
						parentNode.RemoveChild( thisNode );
					}

					Cursor.Current = Cursors.Default;
				}
			}
		}

		#endregion public void ExecuteDeleteContentsCommand(Command cmd)

		#region public void UpdateDeleteContentsCommand(Command cmd)

		/// <summary>
		/// Update the status of the delete command.
		/// </summary>
		/// <param name="cmd">Command instance.</param>
		public void UpdateDeleteContentsCommand(Command cmd) {

			// Deletion is enabled while idle with the tree focused, unless the selection is the
			// recycle bin or the library root. Both negated helpers return false for an empty
			// selection, so an empty selection alone does not disable the command.
			cmd.Enabled = ! _inProgress 
				&& _navigatorTreeView.Focused  
				&& ! NavigatorSelectedNodeIsRecycleBin() 
				&& ! NavigatorSelectedNodeIsLibrary();


			// As a side effect of the status refresh, the recycle bin icon follows its child
			// count: image 7 when it has no child nodes and image 5 otherwise. Both the normal and
			// selected indices are set, so the icon does not change when the bin is selected.
			if ( _currentLibraryNode != null ) {
				NavigatorTreeNode recyBinNode = _currentLibraryNode.GetRecycleBinNode();  
				if ( recyBinNode != null ) {
					if ( recyBinNode.Nodes.Count == 0 ) {
						recyBinNode.ImageIndex = 7; 
						recyBinNode.SelectedImageIndex = 7; 
					}
					else {
						recyBinNode.ImageIndex = 5; 
						recyBinNode.SelectedImageIndex = 5; 
					}
				}
			}
			
		}

		#endregion public void UpdateDeleteContentsCommand(Command cmd)

		#endregion Deletion Command handler methods

		#region Similar Commands handler methods

		#region public void ExecuteExpandFolderCommand(Command cmd)

		/// <summary>
		/// Execute expand folder command.
		/// </summary>
		/// <param name="cmd">Command instance.</param>
		public void ExecuteExpandFolderCommand(Command cmd) {
			// Children are loaded before ExpandAll so there are tree nodes to expand. BeginUpdate
			// and EndUpdate keep the tree from redrawing at every step, and without a selection
			// nothing happens.
			NavigatorTreeNode thisNode = _navigatorTreeView.SelectedNode as NavigatorTreeNode;		
			if ( thisNode != null ) {
				_navigatorTreeView.BeginUpdate();
				thisNode.LoadChildNodes(true, false, true, false);
				thisNode.ExpandAll();
				_navigatorTreeView.EndUpdate();
			}
		}

		#endregion public void ExecuteExpandFolderCommand(Command cmd)

		#region public void UpdateExpandFolderCommand(Command cmd)

		/// <summary>
		/// Expand is enabled whenever the tree is focused and the selection is not an article, even
		/// while _inProgress is set.
		/// </summary>
		public void UpdateExpandFolderCommand(Command cmd) {
			cmd.Enabled = _navigatorTreeView.Focused && ! NavigatorSelectedNodeIsArticle();							
		}

		#endregion public void UpdateExpandFolderCommand(Command cmd)		

		#region public void ExecuteCollapseFolderCommand(Command cmd)

		/// <summary>
		/// Execute collapse command.
		/// </summary>
		/// <param name="cmd">Command instance.</param>
		public void ExecuteCollapseFolderCommand(Command cmd) {
			// Collapsing acts only on the selected node. Drawing is suspended around it the same
			// way as for expand.
			NavigatorTreeNode thisNode = _navigatorTreeView.SelectedNode as NavigatorTreeNode;		
			if ( thisNode != null ) {
				_navigatorTreeView.BeginUpdate();
				thisNode.Collapse();
				_navigatorTreeView.EndUpdate();
			}
		}

		#endregion public void ExecuteCollapseFolderCommand(Command cmd)

		#region public void UpdateCollapseFolderCommand(Command cmd)

		public void UpdateCollapseFolderCommand(Command cmd) {
			// These are the same conditions as for expand: tree focus and a selection that is not
			// an article.
			cmd.Enabled = _navigatorTreeView.Focused && ! NavigatorSelectedNodeIsArticle();		
		}

		#endregion public void UpdateCollapseFolderCommand(Command cmd)		

		#region public void ExecuteCutCommand(Command cmd)

		/// <summary>
		/// Execute cut command.
		/// </summary>
		/// <param name="cmd">Command instance.</param>
		public void ExecuteCutCommand(Command cmd) {		
			// Cut, copy and paste go straight to the editor. Their Update methods decide whether
			// the command can run.
			_articleEditor.Cut();				
		}

		#endregion public void ExecuteCutCommand(Command cmd)

		#region public void UpdateCutCommand(Command cmd)

		public void UpdateCutCommand(Command cmd) {
			// Document is checked before HtmlDocument4 is queried. Otherwise the command is
			// enabled only while focus is inside the HTML document and the editor reports that a
			// cut is possible.
			if ( _articleEditor.Document != null ) {
				cmd.Enabled = _articleEditor.HtmlDocument4.hasFocus() && _articleEditor.CanCut;	
			}
			else {
				cmd.Enabled = false;
			}
		}

		#endregion public void UpdateCutCommand(Command cmd)

		#region public void ExecuteCopyCommand(Command cmd)

		/// <summary>
		/// Execute copy command.
		/// </summary>
		/// <param name="cmd">Command instance.</param>
		public void ExecuteCopyCommand(Command cmd) {
			_articleEditor.Copy();				
		}

		#endregion public void ExecuteCopyCommand(Command cmd)

		#region public void UpdateCopyCommand(Command cmd)

		public void UpdateCopyCommand(Command cmd) {
			if ( _articleEditor.Document != null ) {
				// This is the same focus and capability gate as cut, using CanCopy.
				cmd.Enabled = _articleEditor.HtmlDocument4.hasFocus() && _articleEditor.CanCopy;	
			}
			else {
				cmd.Enabled = false;
			}
		}

		#endregion public void UpdateCopyCommand(Command cmd)

		#region public void ExecutePasteCommand(Command cmd)

		/// <summary>
		/// Execute paste command.
		/// </summary>
		/// <param name="cmd">Command instance.</param>
		public void ExecutePasteCommand(Command cmd) {
			_articleEditor.Paste();				
		}

		#endregion public void ExecutePasteCommand(Command cmd)

		#region public void UpdatePasteCommand(Command cmd)

		public void UpdatePasteCommand(Command cmd) {
			if ( _articleEditor.Document != null ) {
				// This is the same focus and capability gate as cut, using CanPaste.
				cmd.Enabled = _articleEditor.HtmlDocument4.hasFocus() && _articleEditor.CanPaste;	
			}
			else {
				cmd.Enabled = false;
			}
		}

		#endregion public void UpdatePasteCommand(Command cmd)

		#region public void ExecuteUndoCommand(Command cmd)

		/// <summary>
		/// Execute undo command.
		/// </summary>
		/// <param name="cmd">Command instance.</param>
		public void ExecuteUndoCommand(Command cmd) {
			_articleEditor.Undo();				
		}

		#endregion public void ExecuteUndoCommand(Command cmd)

		#region public void UpdateUndoCommand(Command cmd)

		public void UpdateUndoCommand(Command cmd) {
			// Undo and redo depend only on the editor's CanUndo and CanRedo. They check neither
			// focus nor whether a document is loaded.
			cmd.Enabled = _articleEditor.CanUndo;
		}

		#endregion public void UpdateUndoCommand(Command cmd)

		#region public void ExecuteRedoCommand(Command cmd)

		/// <summary>
		/// Execute redo command.
		/// </summary>
		/// <param name="cmd">Command instance.</param>
		public void ExecuteRedoCommand(Command cmd) {
			_articleEditor.Redo();				
		}

		#endregion public void ExecuteRedoCommand(Command cmd)

		#region public void UpdateRedoCommand(Command cmd)

		public void UpdateRedoCommand(Command cmd) {
			cmd.Enabled = _articleEditor.CanRedo;
		}

		#endregion public void UpdateRedoCommand(Command cmd)

		#region public void ExecuteAddKeywordsCommand(Command cmd)

		/// <summary>
		/// Execute add keywords command.
		/// </summary>
		/// <param name="cmd">Command instance.</param>
		public void ExecuteAddKeywordsCommand(Command cmd) {

			string msg = "";
			string title = "";

			// The selected editor text becomes a keyword and is appended to the keywords box with
			// ";" as the separator. For example, with "html" already in the box, selecting "dom"
			// gives "html;dom", and with an empty box it gives "dom".
			if ( _articleEditor.HtmlDocument2.GetSelection() != null ) {
				IHTMLTxtRange range = (IHTMLTxtRange) _articleEditor.HtmlDocument2.GetSelection().createRange();
						
				// A missing range or an empty selection shows the same "select a keyword" warning
				// as a missing selection.
				if ( range != null && range.text != null && range.text.Length > 0) {	
					
					// The limit counts characters: a 100-character selection is accepted, and a
					// 101-character one is rejected with a warning that leaves the box unchanged.
					if ( range.text.Length > 100 ) {
						msg = NetNotesConfigurationSettings.ResourceManager.GetString( "Message.KeywordTooLong" ); 
						title = NetNotesConfigurationSettings.ResourceManager.GetString( "Message.Warning" );
						MessageBox.Show(this, msg , title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return;
					}

					string content = range.text;

					// A separator is added only between entries, so the box never starts with ";".
					if ( _keywordsTextBox.Text.Length > 0 ) {
						_keywordsTextBox.Text += ";" + content;
					}
					else {
						_keywordsTextBox.Text += content;
					}
				}
				else {
					msg = NetNotesConfigurationSettings.ResourceManager.GetString( "Message.SelectKeyword" ); 
					title = NetNotesConfigurationSettings.ResourceManager.GetString( "Message.Warning" );
					MessageBox.Show(this, msg , title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
			}
			else {
				msg = NetNotesConfigurationSettings.ResourceManager.GetString( "Message.SelectKeyword" ); 
				title = NetNotesConfigurationSettings.ResourceManager.GetString( "Message.Warning" );
				MessageBox.Show(this, msg , title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}

		}

		#endregion public void ExecuteAddKeywordsCommand(Command cmd)

		#region private void UpdateAddKeywordsCommand(Command cmd)

		/// <summary>
		/// The command starts disabled and is turned on only when the form is idle, the editor is
		/// in edit mode with a focused document, and the selection gives a non-empty text range.
		/// </summary>
		private void UpdateAddKeywordsCommand(Command cmd) {
			
			cmd.Enabled = false;


			// The conditions short-circuit, so HtmlDocument4 and the selection are only queried
			// after Document is known to be non-null.
			if ( ! _inProgress 
				&& _articleEditor.IsEditMode 
				&& _articleEditor.Document != null 
				&& _articleEditor.HtmlDocument4.hasFocus() 
				&& _articleEditor.HtmlDocument2.GetSelection() != null ) {
				try {
					IHTMLTxtRange range = _articleEditor.HtmlDocument2.GetSelection().createRange() as IHTMLTxtRange;
				
					if ( range != null && range.text != null && range.text.Length > 0) {	
						cmd.Enabled = true;
					}
				}
				catch {
					// Any exception while building the range or reading its text leaves the
					// command disabled instead of breaking the status refresh.
					cmd.Enabled = false;
				}
			}
		}

		#endregion private void UpdateAddKeywordsCommand(Command cmd)

		#region public void ExecuteSelectAttachmentsCommand(Command cmd)

		/// <summary>
		/// Execute select attachments command.
		/// </summary>
		/// <param name="cmd">Command instance.</param>
		public void ExecuteSelectAttachmentsCommand(Command cmd) {

		    // Each execution flips the attachment panel's visibility. The Update method then
		    // reports it through Checked, so the command shows as checked while the panel is
		    // visible.
		    if ( _attachmentPanel.Visible ) {
				_attachmentPanel.Visible = false;
			}
			else {
				_attachmentPanel.Visible = true;	
			}
		}

		#endregion public void ExecuteSelectAttachmentsCommand(Command cmd)

		#region private void UpdateSelectAttachmentsCommand(Command cmd)

		private void UpdateSelectAttachmentsCommand(Command cmd) {
			cmd.Checked = _attachmentPanel.Visible;
		}

		#endregion private void UpdateSelectAttachmentsCommand(Command cmd)

		#endregion Similar Commands handler methods

		#region private void PopulateSettings()

		/// <summary>
		/// Populate user configuration settings.
		/// </summary>
		private void PopulateSettings() {

			// Each box is checked only when its stored indicator is exactly "Y". Any other value,
			// such as "N", "y", an empty string or null, leaves the box unchecked.
			_scriptTagCheckBox.Checked = 
				( NetNotesOptionSettings.ScriptTagIndicator == "Y" );

			_linkTagCheckBox.Checked = 
				( NetNotesOptionSettings.LinkTagIndicator == "Y" );

			_objectTagCheckBox.Checked = 
				( NetNotesOptionSettings.ObjectTagIndicator == "Y" );

			_noscriptTagCheckBox.Checked = 
				( NetNotesOptionSettings.NoscriptTagIndicator == "Y" );

			_embedTagCheckBox.Checked = 
				( NetNotesOptionSettings.EmbedTagIndicator == "Y" );

			_framesetTagCheckBox.Checked = 
				( NetNotesOptionSettings.FramesetTagIndicator == "Y" );

			_frameTagCheckBox.Checked = 
				( NetNotesOptionSettings.FrameTagIndicator == "Y" );
	
			_iframeTagCheckBox.Checked = 
				( NetNotesOptionSettings.IframeTagIndicator == "Y" );
				
			_styleTagCheckBox.Checked = 
				( NetNotesOptionSettings.StyleTagIndicator == "Y" );
				
			_metaTagCheckBox.Checked = 
				( NetNotesOptionSettings.MetaTagIndicator == "Y" );										
			
			_paramTagCheckBox.Checked = 
				( NetNotesOptionSettings.ParamTagIndicator == "Y" );																	
			
			_doctypeTagCheckBox.Checked = 
				( NetNotesOptionSettings.DoctypeTagIndicator == "Y" );					

			_classAttrCheckBox.Checked = 
				( NetNotesOptionSettings.ClassAttrIndicator == "Y" );
				
			_idAttrCheckBox.Checked = 
				( NetNotesOptionSettings.IdAttrIndicator == "Y" );

			_styleAttrCheckBox.Checked = 
				( NetNotesOptionSettings.StyleAttrIndicator == "Y" );

			_onloadAttrCheckBox.Checked = 
				( NetNotesOptionSettings.OnloadAttrIndicator == "Y" );
				
			_onmouseoutAttrCheckBox.Checked = 
				( NetNotesOptionSettings.OnmouseoutAttrIndicator == "Y" );
				
			_onmouseoverAttrCheckBox.Checked = 
				( NetNotesOptionSettings.OnmouseoverAttrIndicator == "Y" );
				
			_onmousedownAttrCheckBox.Checked = 
				( NetNotesOptionSettings.OnmousedownAttrIndicator == "Y" );
				
			_onmouseupAttrCheckBox.Checked = 
				( NetNotesOptionSettings.OnmouseupAttrIndicator == "Y" );
				
			_onclickAttrCheckBox.Checked = 
				( NetNotesOptionSettings.OnclickAttrIndicator == "Y" );

			_onscrollAttrCheckBox.Checked = 
				( NetNotesOptionSettings.OnscrollAttrIndicator == "Y" );

			// This covers the attachment list option as well as the tag and attribute removal
			// options, using the same "Y" test.
			_showAttachmentsListCheckBox.Checked =
				( NetNotesOptionSettings.ShowAttachmentsListIndicator == "Y" );	
			
		}				

		#endregion private void PopulateSettings()

		#region private void PopulateLinkListView()

		private void PopulateLinkListView() {
			// The list is always emptied first. It is refilled only once the editor reports
			// "complete" and has a document, so a page that is still loading shows an empty list.
			_linkListView.Items.Clear();
			if ( _articleEditor.ReadyState == "complete" && _articleEditor.Document != null ) {
			    foreach ( IHTMLElement element in _articleEditor.HtmlDocument2.GetLinks() ) {
					try {
						if ( element is IHTMLAnchorElement ) {
							IHTMLAnchorElement ele = element as IHTMLAnchorElement;
							// The href is URL-decoded first and HTML-decoded second. For example,
							// "%26amp%3B" becomes "&amp;" and then "&".
							string url = HttpUtility.HtmlDecode(HttpUtility.UrlDecode( ele.href ));
							// A link is kept only when its decoded URL is non-empty, contains no
							// "mailto:" in all-lowercase or all-uppercase form, and does not end
							// with "/", and its text is non-empty. For example, "a/b.html" with
							// text "Docs" is listed, while "a/b/" is skipped.
							if ( url != null && url.Length > 0 && url.IndexOf( "mailto:" ) < 0 
										&& url.IndexOf( "MAILTO:" ) < 0 && url.LastIndexOf( "/" ) != url.Length - 1 
										&& element.innerText != null && element.innerText != String.Empty && element.innerText.Length > 0  ) {
								ListViewItem item = new ListViewItem( element.innerText );
								// The item keeps the anchor element in Tag. It shows the link text
								// in the first column and the decoded URL in the second.
								// UseItemStyleForSubItems is false, so the WhiteSmoke background
								// applies to the item without being forced onto the URL cell.
								item.Tag = ele;
								item.UseItemStyleForSubItems = false;
								item.BackColor = Color.WhiteSmoke;
								item.SubItems.Add( url ); 
								_linkListView.Items.Add( item );
							}
						}
					}
					catch {}
				}			
			}
		}

		#endregion private void PopulateLinkListView()

		#region private void InitializeLinkListView()

		private void InitializeLinkListView() {
			// Clear removes both columns and items. The two columns then split the list's current
			// width one third and two thirds with integer division, so a width of 300 gives 100
			// and 200, and a width of 100 gives 33 and 66.
			_linkListView.Clear();
			_linkListView.Columns.Add( NetNotesConfigurationSettings.ResourceManager.GetString( "Label.LinkName" ), _linkListView.Width / 3, HorizontalAlignment.Left );
			_linkListView.Columns.Add( NetNotesConfigurationSettings.ResourceManager.GetString( "Label.LinkUrl" ), _linkListView.Width * 2 / 3, HorizontalAlignment.Left );
		}

		#endregion private void InitializeLinkListView() 

		#region Private utility functions

		#region private bool NavigatorSelectedNodeIsArticle()

		/// <summary>
		/// All of these helpers read _currentSelectedNode. Every one returns false when nothing is
		/// selected, so a negated helper in an Update method does not block a command just because
		/// there is no selection.
		/// </summary>
		private bool NavigatorSelectedNodeIsArticle() {
			bool selected = false;

			selected = _currentSelectedNode != null && _currentSelectedNode.IsArticle;
		
			return selected;
		}

		#endregion private bool NavigatorSelectedNodeIsArticle()

		#region private bool NavigatorSelectedNodeIsNotWrong()

		/// <summary>
		/// This helper requires a selection, so it doubles as a non-null check in
		/// UpdateNewFolderCommand.
		/// </summary>
		private bool NavigatorSelectedNodeIsNotWrong() {
			bool selected = false;

			selected = _currentSelectedNode != null && ! _currentSelectedNode.IsWrong;
		
			return selected;
		}

		#endregion private bool NavigatorSelectedNodeIsNotWrong()

		#region private bool NavigatorSelectedNodeIsLibrary()

		private bool NavigatorSelectedNodeIsLibrary() {
			bool selected = false;

			selected = _currentSelectedNode != null && _currentSelectedNode.IsLibrary;
		
			return selected;
		}

		#endregion private bool NavigatorSelectedNodeIsLibrary()

		#region private bool NavigatorSelectedNodeIsRecycleBin()

		private bool NavigatorSelectedNodeIsRecycleBin() {
			bool selected = false;

			selected = _currentSelectedNode != null && _currentSelectedNode.IsRecyleBin;
		
			return selected;
		}

		#endregion private bool NavigatorSelectedNodeIsRecycleBin()

		#region private bool NavigatorSelectedNodeIsInRecycleBin()

		private bool NavigatorSelectedNodeIsInRecycleBin() {
			bool selected = false;

			selected = _currentSelectedNode != null && _currentSelectedNode.IsInRecycleBin;
		
			return selected;
		}

		#endregion private bool NavigatorSelectedNodeIsInRecycleBin()

		#region private bool NavigatorSelectedNodeIsNotNull()

		private bool NavigatorSelectedNodeIsNotNull() {
			bool selected = false;

			selected = _currentSelectedNode != null;
		
			return selected;
		}

		#endregion private bool NavigatorSelectedNodeIsNotNull()

		#endregion Private utility functions

		#region Event handler methods

		#region private void _articleEditor_KeyUp(object sender, KeyEventArgs e) 

		private void _articleEditor_KeyUp(object sender, KeyEventArgs e) {				
			// Refreshing after each key release keeps cut, copy, paste, undo and keyword states in
			// step with the editor's current selection.
			_commandManager.UpdateCommandStatus();
		}				

		#endregion private void _articleEditor_KeyUp(object sender, KeyEventArgs e) 

		#region private void _articleEditor_MouseUp(object sender, MouseEventArgs e) 

		private void _articleEditor_MouseUp(object sender, MouseEventArgs e) {				
			// A mouse release can change the selection just as a key can, so command states are
			// refreshed here too.
			_commandManager.UpdateCommandStatus();
		}				

		#endregion private void _articleEditor_MouseUp(object sender, MouseEventArgs e) 

		#region private void _articleEditor_ReadyStateChanged( object sender, ReadyStateChangedEventArgs e )

		private void _articleEditor_ReadyStateChanged( object sender, ReadyStateChangedEventArgs e ) {
			
			// Only the final "complete" state matters. In edit mode, command states are refreshed.
			// Otherwise focus goes back to the tree. In both cases the link list is rebuilt for
			// the newly loaded page.
			if ( e.ReadyState == "complete" ) {
			
				if ( _articleEditor.IsEditMode ) {
					_commandManager.UpdateCommandStatus();						
				}else{
					_navigatorTreeView.Focus();	
				}


				PopulateLinkListView();

			}			
		}	

		#endregion private void _articleEditor_ReadyStateChanged( object sender, ReadyStateChangedEventArgs e )

		#region private void _newLibraryButton_Click(object sender, System.EventArgs e)

		private void _newLibraryButton_Click(object sender, System.EventArgs e) {
			// No Command object is passed because the button calls the handler directly rather
			// than through the command manager.
			ExecuteNewLibraryCommand(null);
		}

		#endregion private void _newLibraryButton_Click(object sender, System.EventArgs e)

		#region private void _navigatorTreeView_KeyUp(object sender, KeyEventArgs e)

		private void _navigatorTreeView_KeyUp(object sender, KeyEventArgs e) {
			// The Delete key goes through the same confirm-and-delete path as the delete command,
			// except on the library and recycle bin nodes, which cannot be deleted.
			if ( e.KeyCode == Keys.Delete ) {
				NavigatorTreeNode thisNode = _navigatorTreeView.SelectedNode as NavigatorTreeNode;

				if ( thisNode != null && ! thisNode.IsRecyleBin && ! thisNode.IsLibrary ) {
					// The registered command object is passed to match the handler signature, but
					// ExecuteDeleteContentsCommand does not read it, so the confirmation and the
					// read-only check still apply.
					ExecuteDeleteContentsCommand( _commandManager.Commands[ "DeleteContentsCommand" ] );
				}
			}
		}

		#endregion private void _navigatorTreeView_KeyUp(object sender, KeyEventArgs e)

		#region private void _titleTextBox_DoubleClick(object sender, EventArgs e)

		private void _titleTextBox_DoubleClick(object sender, EventArgs e) {
			// A double-click selects the whole title rather than just the word under the cursor.
			_titleTextBox.SelectAll();
		}

		#endregion private void _titleTextBox_DoubleClick(object sender, EventArgs e)

		#region html tag related checkbox checkedchanged event

		/// <summary>
		/// Each tag handler writes "Y" when its box is checked and "N" otherwise, which is the
		/// reverse of the mapping in PopulateSettings.
		/// </summary>
		private void _scriptTagCheckBox_CheckedChanged(object sender, System.EventArgs e) {
			if ( _scriptTagCheckBox.Checked ) {
				NetNotesOptionSettings.ScriptTagIndicator = "Y";
			}
			else {
				NetNotesOptionSettings.ScriptTagIndicator = "N";
			}
		}

		private void _linkTagCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			if ( _linkTagCheckBox.Checked ) {
				NetNotesOptionSettings.LinkTagIndicator = "Y";
			}
			else {
				NetNotesOptionSettings.LinkTagIndicator = "N";
			}
		}

		private void _objectTagCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			if ( _objectTagCheckBox.Checked ) {
				NetNotesOptionSettings.ObjectTagIndicator = "Y";
			}
			else {
				NetNotesOptionSettings.ObjectTagIndicator = "N";
			}
		}

		private void _styleTagCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			if ( _styleTagCheckBox.Checked ) {
				NetNotesOptionSettings.StyleTagIndicator = "Y";
			}
			else {
				NetNotesOptionSettings.StyleTagIndicator = "N";
			}
		}

		private void _noscriptTagCheckBox_CheckedChanged(object sender, System.EventArgs e) {
			if ( _noscriptTagCheckBox.Checked ) {
				NetNotesOptionSettings.NoscriptTagIndicator = "Y";
			}
			else {
				NetNotesOptionSettings.NoscriptTagIndicator = "N";
			}
		}

		private void _metaTagcheckBox_CheckedChanged(object sender, System.EventArgs e) {
			if ( _metaTagCheckBox.Checked ) {
				NetNotesOptionSettings.MetaTagIndicator = "Y";
			}
			else {
				NetNotesOptionSettings.MetaTagIndicator = "N";
			}
		}

		private void _embedTagCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			if ( _embedTagCheckBox.Checked ) {
				NetNotesOptionSettings.EmbedTagIndicator = "Y";
			}
			else {
				NetNotesOptionSettings.EmbedTagIndicator = "N";
			}
		}

		private void _paramTagCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			if ( _paramTagCheckBox.Checked ) {
				NetNotesOptionSettings.ParamTagIndicator = "Y";
			}
			else {
				NetNotesOptionSettings.ParamTagIndicator = "N";
			}
		}

		private void _iframeTagCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			if ( _iframeTagCheckBox.Checked ) {
				NetNotesOptionSettings.IframeTagIndicator = "Y";
			}
			else {
				NetNotesOptionSettings.IframeTagIndicator = "N";
			}
		}

		private void _doctypeTagCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			if ( _doctypeTagCheckBox.Checked ) {
				NetNotesOptionSettings.DoctypeTagIndicator = "Y";
			}
			else {
				NetNotesOptionSettings.DoctypeTagIndicator = "N";
			}
		}

		private void _frameTagCheckBox_CheckedChanged(object sender, System.EventArgs e) {
			if ( _frameTagCheckBox.Checked ) {
				NetNotesOptionSettings.FrameTagIndicator = "Y";
			}
			else {
				NetNotesOptionSettings.FrameTagIndicator = "N";
			}
		}

		private void _framesetTageCheckBox_CheckedChanged(object sender, System.EventArgs e) {
			if ( _framesetTagCheckBox.Checked ) {
				NetNotesOptionSettings.FramesetTagIndicator = "Y";
			}
			else {
				NetNotesOptionSettings.FramesetTagIndicator = "N";
			}
		}

		#endregion html tag related checkbox checkedchanged event

		#region tag attribute related checkbox checkedchanged handler

		#region private void _onloadAttrCheckBox_CheckedChanged(object sender, System.EventArgs e)

		/// <summary>
		/// The attribute handlers follow the same "Y"/"N" pattern, each writing its own indicator.
		/// </summary>
		private void _onloadAttrCheckBox_CheckedChanged(object sender, System.EventArgs e) {
			if ( _onloadAttrCheckBox.Checked ) {
				NetNotesOptionSettings.OnloadAttrIndicator = "Y";
			}
			else {
				NetNotesOptionSettings.OnloadAttrIndicator = "N";
			}
		}

		#endregion private void _onloadAttrCheckBox_CheckedChanged(object sender, System.EventArgs e)

		#region private void _idAttrCheckBox_CheckedChanged(object sender, System.EventArgs e)

		private void _idAttrCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			if ( _idAttrCheckBox.Checked ) {
				NetNotesOptionSettings.IdAttrIndicator = "Y";
			}
			else {
				NetNotesOptionSettings.IdAttrIndicator = "N";
			}
		}

		#endregion private void _idAttrCheckBox_CheckedChanged(object sender, System.EventArgs e)

		#region private void _classAttrCheckBox_CheckedChanged(object sender, System.EventArgs e)

		private void _classAttrCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			if ( _classAttrCheckBox.Checked ) {
				NetNotesOptionSettings.ClassAttrIndicator = "Y";
			}
			else {
				NetNotesOptionSettings.ClassAttrIndicator = "N";
			}
		}

		#endregion private void _classAttrCheckBox_CheckedChanged(object sender, System.EventArgs e)

		#region private void _styleAttrCheckBox_CheckedChanged(object sender, System.EventArgs e)

		private void _styleAttrCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			if ( _styleAttrCheckBox.Checked ) {
				NetNotesOptionSettings.StyleAttrIndicator = "Y";
			}
			else {
				NetNotesOptionSettings.StyleAttrIndicator = "N";
			}
		}

		#endregion private void _styleAttrCheckBox_CheckedChanged(object sender, System.EventArgs e)

		#region private void _onmouseoutAttrCheckBox_CheckedChanged(object sender, System.EventArgs e)

		private void _onmouseoutAttrCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			if ( _onmouseoutAttrCheckBox.Checked ) {
				NetNotesOptionSettings.OnmouseoutAttrIndicator = "Y";
			}
			else {
				NetNotesOptionSettings.OnmouseoutAttrIndicator = "N";
			}
		}

		#endregion private void _onmouseoutAttrCheckBox_CheckedChanged(object sender, System.EventArgs e)

		#region private void _onmouseoverAttrCheckBox_CheckedChanged(object sender, System.EventArgs e)

		private void _onmouseoverAttrCheckBox_CheckedChanged(object sender, System.EventArgs e) {
			if ( _onmouseoverAttrCheckBox.Checked ) {
				NetNotesOptionSettings.OnmouseoverAttrIndicator = "Y";
			}
			else {
				NetNotesOptionSettings.OnmouseoverAttrIndicator = "N";
			}
		}

		#endregion private void _onmouseoverAttrCheckBox_CheckedChanged(object sender, System.EventArgs e)

		#endregion tag attribute related checkbox checkedchanged handler

		#endregion Event handler methods

		#region private string ConcatRemovalHtmlTags()

		/// <summary>
		/// concatenate selected html tag to be removed upon loading of the article. 
		/// The strings are separated by "|" suitable for use of regular expression for batch
		/// replacement of multiple matches.
		/// </summary>
		/// <returns>a string representing concatenated tags to be removed.</returns>
		private string ConcatRemovalHtmlTags() {

			// Each checked tag box appends "|" plus the tag name, in the fixed order of the checks
			// below rather than the order of the boxes on screen.
			StringBuilder builder = new StringBuilder();
			
			if ( _scriptTagCheckBox.Checked ) {
				builder.Append( "|script" );
			}
		
			if ( _objectTagCheckBox.Checked ) {
				builder.Append( "|object" );
			}

			if ( _noscriptTagCheckBox.Checked ) {
				builder.Append( "|noscript" );
			}

			if ( _embedTagCheckBox.Checked ) {
				builder.Append( "|embed" );
			}

			if ( _iframeTagCheckBox.Checked ) {
				builder.Append( "|iframe" );
			}

			if ( _frameTagCheckBox.Checked ) {
				builder.Append( "|frame" );
			}

			if ( _framesetTagCheckBox.Checked ) {
				builder.Append( "|frameset" );
			}
		
			if ( _linkTagCheckBox.Checked ) {
				builder.Append( "|link" );
			}
			
			if ( _styleTagCheckBox.Checked ) {
				builder.Append( "|style" );
			}

			if ( _metaTagCheckBox.Checked ) {
				builder.Append( "|meta" );
			}

			if ( _paramTagCheckBox.Checked ) {
				builder.Append( "|param" );
			}
			
			if ( _doctypeTagCheckBox.Checked ) {
				builder.Append( "|doctype" );
			}

			string openTags = String.Empty;

			// When at least one box is checked, the leading "|" is removed. For example, with
			// script and iframe checked, "|script|iframe" becomes "script|iframe". With none
			// checked, String.Empty is returned.
			if ( builder.Length > 0 ) {
				builder.Remove(0, 1);
				openTags = builder.ToString();
			}

			return openTags;
		}

		#endregion private string ConcatRemovalHtmlTags()
	}
}
