/*
 * Provides a resizable window for viewing and editing the raw HTML of one article file. Its menus,
 * toolbar and context menu are routed through a CommandManager, whose named commands each pair an
 * execute handler with an optional status handler. The constructor loads the file into the rich
 * text box, and OnLoad records an MD5 hash of that text as the clean baseline. Text changes and
 * mouse-ups ask the command manager to refresh command states, and the Save status handler
 * recomputes the current hash, so Save is enabled only while the two hashes differ. Save parses
 * the text as HTML, copies external images into the article's attachment folder, rewrites their
 * src and name, drops attachments no longer referenced, writes the file and resets the baseline.
 * The Find and About windows are built in code on demand, and the Find window shares its search
 * position and options with this form through fields.
 */
using System;
using System.IO;
using System.Text;
using System.Drawing;
using System.Diagnostics;
using System.Resources;
using System.Security.Cryptography;
using System.Web;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using Calterix.Framework.Html;
using Calterix.Framework.WinForms;
using Calterix.Framework.IO;
using Calterix.NetNotes.Components;
using Calterix.NetNotes.Configuration;

namespace Calterix.NetNotes {
	
	public class MaintainArticleSourceDialog : System.Windows.Forms.Form {

		/// <summary>
		/// Container that owns the image list and tooltip created in InitializeComponent; Dispose
		/// releases it.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Created in the constructor before the editor text is assigned, because the editor's
		/// TextChanged and MouseUp handlers call UpdateCommandStatus on it.
		/// </summary>
		private CommandManager _commandManager = null;
		
		private System.Windows.Forms.ToolBarButton _saveToolBarButton;
		private System.Windows.Forms.ToolBar toolBar1;
		private System.Windows.Forms.ToolBarButton toolBarButton1;
		private System.Windows.Forms.ToolBarButton _undoToolBarButton;
		private System.Windows.Forms.ToolBarButton _redoToolBarButton;
		private System.Windows.Forms.ImageList _mainToolBarImageList;
		/// <summary>
		/// Path of the article file taken from the node at construction; Save writes the serialized
		/// HTML back to this path.
		/// </summary>
		private string _articlePath;
		private System.Windows.Forms.ToolBarButton _cutToolBarButton;
		private System.Windows.Forms.ToolBarButton _copyToolBarButton;
		private System.Windows.Forms.ToolBarButton _pasteToolBarButton;
		private System.Windows.Forms.ToolBarButton toolBarButton2;
		private System.Windows.Forms.ToolBarButton toolBarButton3;
		private Calterix.Framework.WinForms.IconMenuItem menuItem7;
		private Calterix.Framework.WinForms.IconMenuItem menuItem8;
		private Calterix.Framework.WinForms.IconMenuItem menuItem13;
		private Calterix.Framework.WinForms.IconMenuItem _fontMainMenuItem;
		private Calterix.Framework.WinForms.IconMenuItem _exitMainMenuItem;
		private Calterix.Framework.WinForms.IconMenuItem _saveMainMenuItem;
		private System.Windows.Forms.ToolBarButton _exitToolBarButton;
		private Calterix.Framework.WinForms.IconMenuItem _undoMainMenuItem;
		private Calterix.Framework.WinForms.IconMenuItem _redoMainMenuItem;
		private Calterix.Framework.WinForms.IconMenuItem _cutMainMenuItem;
		private Calterix.Framework.WinForms.IconMenuItem _copyMainMenuItem;
		private Calterix.Framework.WinForms.IconMenuItem _pasteMainMenuItem;
		private Calterix.Framework.WinForms.IconMenuItem _selectAllMainMenuItem;
		private Calterix.Framework.WinForms.IconMenuItem _searchMainMenuItem;
		private System.Windows.Forms.ToolBarButton _searchToolBarButton;
		private Calterix.Framework.WinForms.IconMenuItem _wrapMainMenuItem;
		private Calterix.Framework.WinForms.IconMenuItem _aboutMainMenuItem;
		private Calterix.Framework.WinForms.RichTextBoxEx _articleRichTextBox;
		private Calterix.Framework.WinForms.IconMenuItem _fileMainMenuItem;
		private Calterix.Framework.WinForms.IconMenuItem _editMainMenuItem;
		private Calterix.Framework.WinForms.IconMenuItem _formatMainMenuItem;
		private Calterix.Framework.WinForms.IconMenuItem _helpMainMenuItem;
		private System.Windows.Forms.ToolTip toolTip1;
		private Calterix.Framework.WinForms.IconMenuItem _undoContextMenuItem;
		private Calterix.Framework.WinForms.IconMenuItem _redoContextMenuItem;
		private Calterix.Framework.WinForms.IconMenuItem menuItem3;
		private Calterix.Framework.WinForms.IconMenuItem _cutContextMenuItem;
		private Calterix.Framework.WinForms.IconMenuItem _copyContextMenuItem;
		private Calterix.Framework.WinForms.IconMenuItem menuItem9;
		private Calterix.Framework.WinForms.IconMenuItem _selectAllContextMenuItem;
		private Calterix.Framework.WinForms.IconMenuItem menuItem11;
		private Calterix.Framework.WinForms.IconMenuItem _searchContextMenuItem;
		private Calterix.Framework.WinForms.IconMenuItem menuItem14;
		private Calterix.Framework.WinForms.IconMenuItem _pasteContextMenuItem;
		private Calterix.Framework.WinForms.IconMenuItem _saveContextMenuItem;
		private Calterix.Framework.WinForms.IconMainMenu _theMainMenu;
		private Calterix.Framework.WinForms.IconContextMenu _theContextMenu;

		/// <summary>
		/// Fingerprints editor text for change detection only. The same instance is shared by
		/// OnLoad, UpdateFileSaveCommand and Save, and all three hash the UTF-8 bytes of the text,
		/// so their results are comparable.
		/// </summary>
		private MD5 _articleHashServiceProvider = new MD5CryptoServiceProvider();
		/// <summary>
		/// Baseline hash of the text as last loaded or saved, as a Base64 string; set in OnLoad and
		/// after a successful Save.
		/// </summary>
		private string _origArticleHash = String.Empty;
		/// <summary>
		/// Hash of the current editor text, recomputed on each Save status refresh and after a
		/// successful Save; IsDirty compares it with the baseline.
		/// </summary>
		private string _newArticleHash = String.Empty;
		/// <summary>
		/// The article's tree node. Save reads its Text, AttachmentPath and Parent, and adds and
		/// removes entries in its Attachments.
		/// </summary>
		private NavigatorTreeNode _articleNode = null;
		
		#region Construction

		/// <summary>
		/// Constructor
		/// </summary>
		public MaintainArticleSourceDialog(NavigatorTreeNode node, bool readOnly)
		{	
			// Must run first, since every following step touches controls that it creates.
			InitializeComponent();
			
			// The bitmap is only needed while the icon handle is made from it, so it is disposed
			// at the end of the using block.
			using(Bitmap bitmap = new Bitmap((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Icon.ArticleSourceEditor"))) {
				this.Icon = Icon.FromHandle(bitmap.GetHicon());
			}
			                			
			#region Culture

			// Replaces the designer's placeholder texts with strings from the resource manager.
			ApplyCulture();
			
			#endregion
	
			#region Components

			// Fills the image list at runtime; the order of the Add calls fixes the image indexes
			// that menu items and toolbar buttons refer to.
			PopulateMainToolBarImgeList();

			#endregion
			
			#region Command Manager
			
			// The manager and its executors must exist before any Create*Commands call adds
			// commands and invokers to it.
			CreateCommandManager();
			CreateFileCommands();
			CreateEditCommands();
			CreateFormatCommands();
			CreateHelpCommands();

			#endregion

			// Read-only mode is shown with a grey background; the cut command additionally checks
			// ReadOnly to stay disabled.
			_articleRichTextBox.ReadOnly = readOnly;
			if(readOnly){
				_articleRichTextBox.BackColor = Color.Gainsboro;
			} else {
				_articleRichTextBox.BackColor = Color.White;
			}
			_articleNode = node;
			_articlePath = node.Path;
			// The localized title format takes the node's display text as its {0} argument.
			this.Text = String.Format(NetNotesConfigurationSettings.ResourceManager.GetString("FormTitle.ArticleSourceEditorDialog"), node.Text);
			string source = String.Empty;
			// File.OpenText detects a byte-order mark, so the UTF-16 file that Save writes with
			// Encoding.Unicode reads back correctly here.
			using(StreamReader sr = File.OpenText(node.Path)) {
				source = sr.ReadToEnd();
			}

			// Assigning very large content can throw (the message key names that case); the catch
			// shows an error and leaves an empty, read-only editor.
			try {
				_articleRichTextBox.Text = source;
			} catch {
				string message = String.Empty;
				string caption = String.Empty;
				message = NetNotesConfigurationSettings.ResourceManager.GetString("Message.ArticleTooBig");
				caption = NetNotesConfigurationSettings.ResourceManager.GetString("Message.Error");
				System.Windows.Forms.MessageBox.Show(this,message,caption,MessageBoxButtons.OK,MessageBoxIcon.Error);
				_articleRichTextBox.Text = String.Empty;
				// Because OnLoad hashes the editor text after the constructor returns, the empty
				// fallback text becomes the baseline, so the window is not considered dirty.
				_articleRichTextBox.ReadOnly = true;
			}
			_articleRichTextBox.Focus();
		}

		/// <summary>
		/// Image indexes produced here are 0 Save, 1 Exit, 2 Cut, 3 Copy, 4 Paste, 5 Find, 6 Undo,
		/// 7 Redo, 8 Font and 9 the editor icon; the IconIndex and ImageIndex values set in
		/// InitializeComponent rely on this order.
		/// </summary>
		private void PopulateMainToolBarImgeList() {
			this._mainToolBarImageList.Images.Add(
				(Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.Save"));
			this._mainToolBarImageList.Images.Add(
				(Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.Exit"));
			this._mainToolBarImageList.Images.Add(
				(Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.Cut"));
			this._mainToolBarImageList.Images.Add(
				(Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.Copy"));
			this._mainToolBarImageList.Images.Add(
				(Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.Paste"));
			this._mainToolBarImageList.Images.Add(
				(Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.Find"));
			this._mainToolBarImageList.Images.Add(
				(Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.Undo"));
			this._mainToolBarImageList.Images.Add(
				(Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.Redo"));
			this._mainToolBarImageList.Images.Add(
				(Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.Font"));
			this._mainToolBarImageList.Images.Add(
				(Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.ArticleSourceEditor"));
		}

		/// <summary>
		/// Apply culture
		/// </summary>
		private void ApplyCulture() {
			#region MainMenu

			// Menu texts come from resource keys; the context menu below reuses the same keys so
			// both menus show identical captions.
			_fileMainMenuItem.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.File");
			_saveMainMenuItem.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.Save");
			_exitMainMenuItem.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.Exit");
			_editMainMenuItem.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.Edit");
			_undoMainMenuItem.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.Undo");
			_redoMainMenuItem.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.Redo");
			_cutMainMenuItem.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.Cut");
			_copyMainMenuItem.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.Copy");
			_pasteMainMenuItem.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.Paste");
			_selectAllMainMenuItem.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.SelectAll");
			_searchMainMenuItem.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.Find");
			_formatMainMenuItem.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.Format");
			_wrapMainMenuItem.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.WrapWord");
			_fontMainMenuItem.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.Font");
			_helpMainMenuItem.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.Help");
			_aboutMainMenuItem.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.AboutArticleSourceEditor");

			#endregion

			#region ContextMenu

			// The context menu separators keep their designer text, since a "-" caption is what
			// turns a menu item into a separator line.
			_undoContextMenuItem.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.Undo");
			_redoContextMenuItem.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.Redo");
			_cutContextMenuItem.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.Cut");
			_copyContextMenuItem.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.Copy");
			_pasteContextMenuItem.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.Paste");
			_selectAllContextMenuItem.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.SelectAll");
			_searchContextMenuItem.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.Find");
			_saveContextMenuItem.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.Save");

			#endregion

			#region ToolBar

			// Toolbar buttons show images only, so localization sets just their tooltips.
			_saveToolBarButton.ToolTipText = NetNotesConfigurationSettings.ResourceManager.GetString("ToolTip.Save");			
			_exitToolBarButton.ToolTipText = NetNotesConfigurationSettings.ResourceManager.GetString("ToolTip.Exit");			
			_cutToolBarButton.ToolTipText = NetNotesConfigurationSettings.ResourceManager.GetString("ToolTip.Cut");			
			_copyToolBarButton.ToolTipText = NetNotesConfigurationSettings.ResourceManager.GetString("ToolTip.Copy");			
			_pasteToolBarButton.ToolTipText = NetNotesConfigurationSettings.ResourceManager.GetString("ToolTip.Paste");			
			_undoToolBarButton.ToolTipText = NetNotesConfigurationSettings.ResourceManager.GetString("ToolTip.Undo");			
			_redoToolBarButton.ToolTipText = NetNotesConfigurationSettings.ResourceManager.GetString("ToolTip.Redo");			
			_searchToolBarButton.ToolTipText = NetNotesConfigurationSettings.ResourceManager.GetString("ToolTip.Find");

			#endregion
		}

		#endregion
		
		#region Command Manager

		/// <summary>
		/// Instantiate Command Manager and register Command Executors
		/// </summary>
		private void CreateCommandManager(){
			// Executors are registered under type-name strings that match the invoker types added
			// later, IconMenuItem for menu entries and ToolBarButton for toolbar buttons.
			_commandManager = new CommandManager();
			// Register CommandExecutors
			_commandManager.RegisterCommandExecutor
				("Calterix.Framework.WinForms.IconMenuItem", new MenuCommandExecutor());
			_commandManager.RegisterCommandExecutor
				("System.Windows.Forms.ToolBarButton", new ToolBarCommandExecutor());
		}

		#endregion

		#region File Commands

		private void CreateFileCommands(){
			
			// Save
			_commandManager.Commands.Add(new Command("FileSave",
				new Command.CommandExecutionEventHandler(this.ExecuteFileSaveCommand),
				new Command.CommandStatusUpdatedEventHandler(this.UpdateFileSaveCommand)));
			// The main menu item, toolbar button and context menu item all invoke the same
			// FileSave command.
			_commandManager.Commands["FileSave"].Invokers.Add(_saveMainMenuItem, _saveToolBarButton, _saveContextMenuItem);
			
			// Exit
			_commandManager.Commands.Add(new Command("FileExit",
				new Command.CommandExecutionEventHandler(this.ExecuteFileExitCommand),
				null));
			// FileExit is registered with a null status handler, so no handler here ever disables
			// it.
			_commandManager.Commands["FileExit"].Invokers.Add(_exitMainMenuItem, _exitToolBarButton);

		}

		/// <summary>
		/// Command entry point for saving; OnClosing calls Save directly instead of going through
		/// the command.
		/// </summary>
		public void ExecuteFileSaveCommand(Command cmd){
			this.Save();
		}

		/// <summary>
		/// Rewrites the editor's HTML so that every external image becomes a local attachment,
		/// prunes attachments that are no longer referenced, and then writes the file. What lands
		/// on disk is the re-serialized HTML document, not the raw editor text.
		/// </summary>
		private void Save() {
			Calterix.Framework.Html.HtmlDocument html = new Calterix.Framework.Html.HtmlDocument();
			html.LoadHtml(_articleRichTextBox.Text);
			
			// The article's display text becomes the folder prefix in rewritten image sources, for
			// example "MyArticle/photo.jpg".
			string articleName = _articleNode.Text;
			string attachmentPath = _articleNode.AttachmentPath;

			// create attachment directory if not exists
			DirectoryManager.Create(attachmentPath, false);
			
			// Collects the name attributes of every attachment still referenced by the document;
			// any attachment missing from this list is deleted below.
			ArrayList attachmentNameArray = new ArrayList();
			// Matches both img elements and image-type input elements. SelectNodes returns null
			// when nothing matches, hence the null check.
			HtmlNodeCollection imgNodes = html.DocumentNode.SelectNodes("//img | //input[@type='image']");
			if(imgNodes != null) {
				foreach(HtmlNode img in imgNodes) {
					string imgName = img.GetAttributeValue("name","");
					string imgSrc = img.GetAttributeValue("src","");
					// An image whose name attribute carries the marker is already a managed
					// attachment; its src is left alone and its name is recorded as still
					// referenced.
					if(imgName != null && imgName.IndexOf("CalterixNetNotes") >= 0) {
						attachmentNameArray.Add(imgName);
					} else {
						// URLDownloadToCacheFile writes the cache file's path into this buffer.
						System.Text.StringBuilder lpszFileNameBuffer = new System.Text.StringBuilder(1024);
						// The first download goes to the URL cache only to obtain a usable file
						// name. A result of 0 is treated as success; on any other result the
						// element is left unchanged and is not recorded.
						int ret = (int)Win32ApiHelper.URLDownloadToCacheFile(
							IntPtr.Zero,imgSrc,lpszFileNameBuffer,(uint)lpszFileNameBuffer.Capacity,0,null);
						if(ret == 0) {
							// Trailing NULs from the fixed buffer are trimmed, slashes are
							// normalized, and the text after the last separator is kept, e.g.
							// "C:/cache/abc/photo.jpg" becomes "photo.jpg".
							string lpszFileName = lpszFileNameBuffer.ToString().TrimEnd('\0');
							lpszFileName = lpszFileName.Replace("/",DirectoryManager.DirectorySeparatorChar);
							string imgFilename = lpszFileName.Substring(lpszFileName.LastIndexOf(DirectoryManager.DirectorySeparatorChar)+1);

							try {
								// ValidateFilePath is expected to throw for names it cannot
								// accept, which sends control to the GUID fallback below.
								FileManager.ValidateFilePath(imgFilename);

							} catch {

								// The file name contains invalid characters, 
								// which Internet Explorer handles it. NetNotes
								// does not recognize the characters and throws 
								// an exception. Therefore, we need to handle
								// this kind of characters here.
								string element = String.Empty;
								// Keeps the extension from the last dot: "a|b.png" becomes
								// "<guid>.png". A name with no dot, or whose only dot is at index
								// 0 such as ".png", gets a bare GUID.
								if(imgFilename != null && imgFilename.Length > 0 && imgFilename.LastIndexOf(".") > 0){
									element = imgFilename.Substring(imgFilename.LastIndexOf("."));
								}
								imgFilename = System.Guid.NewGuid().ToString()+element;															
							}
							try {
								// Decodes URL escapes and then HTML entities, so "my%20pic.png"
								// becomes "my pic.png". The decoded form is used only when it is
								// still a plain file name; otherwise the encoded name is kept.
								string decodedFilename = HttpUtility.HtmlDecode(HttpUtility.UrlDecode(imgFilename));
								if(IsPlainFileName(decodedFilename)) {
									imgFilename = decodedFilename;
								}
								// Prevents overwriting an existing attachment with the same name;
								// the folder path passed in already ends with a separator.
								imgFilename = DetermineUnusedName(attachmentPath+DirectoryManager.DirectorySeparatorChar,imgFilename);
								// The second download writes to the final attachment path. Success
								// is judged by the existence check that follows, not by this
								// call's return value.
								Win32ApiHelper.URLDownloadToFile(IntPtr.Zero,imgSrc,attachmentPath+DirectoryManager.DirectorySeparatorChar+imgFilename,0,null);
								
								if(FileManager.Exists(attachmentPath+DirectoryManager.DirectorySeparatorChar+imgFilename)) {
									// The new src is relative, in the form articleName/fileName,
									// with a forward slash regardless of platform separator.
									string newImgSource = articleName+"/" + imgFilename;
									img.SetAttributeValue("src",newImgSource);
									// The marked name lets later saves recognise this image as a
									// managed attachment and skip downloading it again.
									string newImgName = "CalterixNetNotes-" + System.Guid.NewGuid().ToString();
									img.SetAttributeValue("name",newImgName);						
									Attachment imgAttachment = new Attachment();
									imgAttachment.AttachmentType = AttachmentType.Image;
									imgAttachment.Name = newImgName;
									imgAttachment.Uri = newImgSource;
									// Records the attachment on the node and marks it as still
									// referenced, so the pruning pass below keeps it.
									_articleNode.Attachments.Add(imgAttachment);
									attachmentNameArray.Add(imgAttachment.Name);
								}
							} catch (Exception){

								// If an exception occurred but the file was still written, the
								// image is registered exactly as on the normal path; otherwise the
								// element keeps its original src.
								if(FileManager.Exists(attachmentPath+DirectoryManager.DirectorySeparatorChar+imgFilename)) {
									string newImgSource = articleName + "/" + imgFilename;
									img.SetAttributeValue("src",newImgSource);
									string newImgName = "CalterixNetNotes-" + System.Guid.NewGuid().ToString();
									img.SetAttributeValue("name",newImgName);						
									Attachment imgAttachment = new Attachment();
									imgAttachment.AttachmentType = AttachmentType.Image;
									imgAttachment.Name = newImgName;
									imgAttachment.Uri = newImgSource;
									_articleNode.Attachments.Add(imgAttachment);
									attachmentNameArray.Add(imgAttachment.Name);
								}
								
							
							}
						} 
					}
				}
			}
			
			// Anchors carrying the marker in their name also count as referenced attachments, so
			// their files survive pruning.
			HtmlNodeCollection anchorNodes = html.DocumentNode.SelectNodes("//a");
			if(anchorNodes != null) {
				foreach(HtmlNode anchor in anchorNodes) {
					string anchorName = anchor.GetAttributeValue("name","");
					if(anchorName != null && anchorName.IndexOf("CalterixNetNotes") >= 0) {
						attachmentNameArray.Add(anchorName);
					}
				}
			}

			ArrayList orgFilenameArray = new ArrayList();
			ArrayList orgAttachementArray = new ArrayList();
			
			// Unreferenced attachments are gathered first and removed in a second loop, so
			// Attachments is not modified while it is being enumerated.
			foreach(Attachment attachment in _articleNode.Attachments) {
				if(!attachmentNameArray.Contains(attachment.Name)) {
					orgAttachementArray.Add(attachment);
				}
			}
			
			// The node's parent must be a NavigatorTreeNode; otherwise node is null and the Path
			// access below throws before anything is written.
			NavigatorTreeNode node = this._articleNode.Parent as NavigatorTreeNode;
			
			// Attachment URIs are relative to the parent folder. For example, parent path
			// "D:\Notes\Folder" with URI "Article/img.png" gives
			// "D:\Notes\Folder\Article\img.png".
			string path = String.Format(@"{0}\",node.Path);
			foreach(Attachment attachment in orgAttachementArray) {
				orgFilenameArray.Add(path + attachment.Uri.Replace("/",DirectoryManager.DirectorySeparatorChar));
				// The attachment is removed from the node here, while its file is deleted in the
				// batch call after the loop.
				_articleNode.Attachments.Remove(attachment);
			}
			
			// delete non-exist attachments
			FileManager.Delete(orgFilenameArray);
			
			// clean up the attachment directory if necessary
			if(DirectoryManager.GetFiles(attachmentPath,false).Length == 0) {
				// Once no files remain, the whole attachment folder is removed, including the
				// folder created at the start of this method when nothing was attached.
				DirectoryManager.Delete(attachmentPath,true);
			}
			
			try {
				// Encoding.Unicode writes UTF-16 little-endian with a byte-order mark; the parent
				// node is saved next so its attachment list matches the file.
				html.Save(_articlePath,Encoding.Unicode);
				((NavigatorTreeNode)this._articleNode.Parent).Save();
				// Puts the re-serialized HTML back in the editor so that it shows exactly what was
				// written; this assignment raises TextChanged.
				_articleRichTextBox.Text = html.DocumentNode.OuterHtml;
				// The hash is taken from the same OuterHtml now in the editor, and both the
				// current and baseline hashes are set to it, so IsDirty becomes false.
				byte[] htmlHashArray = _articleHashServiceProvider.ComputeHash(
					Encoding.UTF8.GetBytes(html.DocumentNode.OuterHtml));
				this._newArticleHash = Convert.ToBase64String(htmlHashArray);
				this._origArticleHash = this._newArticleHash;
			} catch (Exception exception) {
				// On failure the error is logged and shown and the hashes are left untouched, so
				// IsDirty stays true; OnClosing uses this to cancel the close. In either case the
				// finally block refreshes the owner, which must be a MainForm.
				NetNotesConfigurationSettings.LogManager.Publish(exception);
				MessageBox.Show(this, exception.Message,
					NetNotesConfigurationSettings.ResourceManager.GetString("Message.Error"),
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			} finally {
				((MainForm)this.Owner).ExecuteContentRefreshCommand(null);
			}

		}

		/// <summary>
		/// Accepts only a non-empty single file name. Decoding "..%2Fx" yields "../x", which is
		/// rejected because '/' is an invalid file-name character, and "." or ".." are rejected
		/// outright.
		/// </summary>
		private static bool IsPlainFileName(string name) {
			return name != null && name.Length > 0 && name != "." && name != ".."
				&& name.IndexOfAny(Path.GetInvalidFileNameChars()) < 0;
		}

		/// <summary>
		/// Checks only once. If "photo.jpg" exists, the result is "&lt;guid&gt;-photo.jpg", and
		/// that name is returned without a second check. The filePath argument must end with a
		/// separator, because it is concatenated directly with the name.
		/// </summary>
		private string DetermineUnusedName(string filePath, string fileName) {
			string newFileName = fileName;
			if(FileManager.Exists(filePath+newFileName)) {
				newFileName = String.Format("{0}-{1}",System.Guid.NewGuid().ToString(),fileName);
			}
			return newFileName;
		}

		/// <summary>
		/// Runs on each status refresh and rehashes the whole editor text, so the cost grows with
		/// the article's length.
		/// </summary>
		public void UpdateFileSaveCommand(Command cmd)
		{
			byte[] newArticleHashArray = this._articleHashServiceProvider.ComputeHash(System.Text.Encoding.UTF8.GetBytes(_articleRichTextBox.Text));
			this._newArticleHash = Convert.ToBase64String(newArticleHashArray);
			cmd.Enabled =  this.IsDirty;
		}
		
		/// <summary>
		/// Compares the baseline and current Base64 hash strings; any mismatch means the editor
		/// holds unsaved edits.
		/// </summary>
		private bool IsDirty {
			get {
				return string.Compare(_origArticleHash,_newArticleHash,true) == 0 ? false : true;
			}
		}
		
		/// <summary>
		/// Closing goes through OnClosing, which prompts to save when there are unsaved edits.
		/// </summary>
		public void ExecuteFileExitCommand(Command cmd) {
			this.Close();
		}

		#endregion

		#region Edit Commands

		/// <summary>
		/// Registers the edit commands; each command's status handler reads the editor's current
		/// selection, clipboard or undo state.
		/// </summary>
		private void CreateEditCommands() {

			// Cut
			_commandManager.Commands.Add(new Command("EditCut",
				new Command.CommandExecutionEventHandler(this.ExecuteEditCutCommand),
				new Command.CommandStatusUpdatedEventHandler(this.UpdateEditCutCommand)));
			_commandManager.Commands["EditCut"].Invokers.Add(_cutToolBarButton, _cutMainMenuItem, _cutContextMenuItem);

			// Copy
			_commandManager.Commands.Add(new Command("EditCopy",
				new Command.CommandExecutionEventHandler(this.ExecuteEditCopyCommand),
				new Command.CommandStatusUpdatedEventHandler(this.UpdateEditCopyCommand)));
			_commandManager.Commands["EditCopy"].Invokers.Add(_copyToolBarButton, _copyMainMenuItem, _copyContextMenuItem);
			
			// Paste
			_commandManager.Commands.Add(new Command("EditPaste",
				new Command.CommandExecutionEventHandler(this.ExecuteEditPasteCommand),
				new Command.CommandStatusUpdatedEventHandler(this.UpdateEditPasteCommand)));
			_commandManager.Commands["EditPaste"].Invokers.Add(_pasteToolBarButton, _pasteMainMenuItem, _pasteContextMenuItem);
			
			// Select All
			_commandManager.Commands.Add(new Command("EditSelectAll",
				new Command.CommandExecutionEventHandler(this.ExecuteEditSelectAllCommand),
				new Command.CommandStatusUpdatedEventHandler(this.UpdateEditSelectAllCommand)));
			_commandManager.Commands["EditSelectAll"].Invokers.Add(_selectAllMainMenuItem, _selectAllContextMenuItem);
			
			// Undo
			_commandManager.Commands.Add(new Command("EditUndo",
				new Command.CommandExecutionEventHandler(this.ExecuteEditUndoCommand),
				new Command.CommandStatusUpdatedEventHandler(this.UpdateEditUndoCommand)));
			_commandManager.Commands["EditUndo"].Invokers.Add(_undoToolBarButton, _undoMainMenuItem, _undoContextMenuItem);

			// Redo
			_commandManager.Commands.Add(new Command("EditRedo",
				new Command.CommandExecutionEventHandler(this.ExecuteEditRedoCommand),
				new Command.CommandStatusUpdatedEventHandler(this.UpdateEditRedoCommand)));
			_commandManager.Commands["EditRedo"].Invokers.Add(_redoToolBarButton, _redoMainMenuItem, _redoContextMenuItem);

			// Search
			_commandManager.Commands.Add(new Command("EditSearch",
				new Command.CommandExecutionEventHandler(this.ExecuteEditSearchCommand),
				new Command.CommandStatusUpdatedEventHandler(this.UpdateEditSearchCommand)));
			_commandManager.Commands["EditSearch"].Invokers.Add(_searchToolBarButton, _searchMainMenuItem, _searchContextMenuItem);

		}

		public void ExecuteEditCutCommand(Command cmd) {
			_articleRichTextBox.Cut();	
		}

		public void UpdateEditCutCommand(Command cmd) {
			// Cut needs both a selection and an editable editor, because it removes text.
			cmd.Enabled = _articleRichTextBox.SelectedText.Length > 0 && !_articleRichTextBox.ReadOnly ? true : false;	
		}

		public void ExecuteEditCopyCommand(Command cmd) {
			_articleRichTextBox.Copy();	
		}

		public void UpdateEditCopyCommand(Command cmd) {
			// Copy needs only a selection, so it stays available in read-only mode.
			cmd.Enabled = _articleRichTextBox.SelectedText.Length > 0 ? true : false;	
		}

		public void ExecuteEditPasteCommand(Command cmd) {
			_articleRichTextBox.Paste();	
		}

		public void UpdateEditPasteCommand(Command cmd) {
			// Enabled when the clipboard holds data the editor can paste as Unicode text.
			DataFormats.Format dataFormat = DataFormats.GetFormat(DataFormats.UnicodeText);
			cmd.Enabled = _articleRichTextBox.CanPaste(dataFormat);	
		}

		public void ExecuteEditSelectAllCommand(Command cmd) {
			_articleRichTextBox.SelectAll();	
		}

		public void UpdateEditSelectAllCommand(Command cmd) {
			// Select All is enabled at all times, even when the editor is empty or read-only.
			cmd.Enabled = true;	
		}

		public void ExecuteEditUndoCommand(Command cmd) {
			_articleRichTextBox.Undo();	
		}

		public void UpdateEditUndoCommand(Command cmd) {
			// Tracks the editor's own undo buffer, which includes the text reload that Save
			// performs.
			cmd.Enabled = _articleRichTextBox.CanUndo ? true : false;	
		}

		public void ExecuteEditRedoCommand(Command cmd) {
			_articleRichTextBox.Redo();	
		}

		public void UpdateEditRedoCommand(Command cmd) {
			// Mirrors the editor's redo availability.
			cmd.Enabled = _articleRichTextBox.CanRedo ? true : false;	
		}


		#region Search dialog box controls

		/// <summary>
		/// Search state shared by the Find window's handlers. The flags combine MatchCase,
		/// WholeWord and Reverse, and the search covers the range from _searchStart to
		/// _searchEndIndex within the editor text.
		/// </summary>
		private System.Windows.Forms.RichTextBoxFinds _searchOpton = System.Windows.Forms.RichTextBoxFinds.None;
		private int _matchCount = 0;
		private int _searchStart = 0;
		private int _searchEndIndex = 0;
		private string _findWhat=string.Empty;

		/// <summary>
		/// Resets the search range to the whole text and builds a new, modeless Find window on each
		/// call; its controls are local, so all shared state lives in the fields above.
		/// </summary>
		public void ExecuteEditSearchCommand(Command cmd) {
			_searchStart=0;
			_matchCount=0;
			_searchEndIndex=_articleRichTextBox.Text.Length;
			Button _cancelButton=new Button();
			Label _findWhatLabel=new Label();
			TextBox _findWhatTextBox=new TextBox();;
			Button _findNextButton=new Button();
			CheckBox _matchCaseCheckBox=new CheckBox();
			GroupBox _serachOptionsGroupBox=new GroupBox();
			GroupBox _directionOptionsGroupBox=new GroupBox();
			RadioButton _upRadioButton=new RadioButton();;
			RadioButton _downRadioButton=new RadioButton();;
			CheckBox _wholeWordCheckBox=new CheckBox();;
			_cancelButton.Location = new System.Drawing.Point(393, 45);
			_cancelButton.Name = "_cancelButton";
			_cancelButton.Size = new System.Drawing.Size(131, 28);
			_cancelButton.TabIndex = 2;
			// The "Cancel" tag is how _findWhatTextBox_Change tells this button apart when
			// toggling the other buttons.
			_cancelButton.Tag = "Cancel";
			_cancelButton.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Button.Cancel");
			_cancelButton.Click += new System.EventHandler(this._cancelButton_Click);
			//
			// _findWhatLabel
			//
			_findWhatLabel.Location = new System.Drawing.Point(14, 11);
			_findWhatLabel.Name = "_findWhatLabel";
			_findWhatLabel.Size = new System.Drawing.Size(125, 22);
			_findWhatLabel.TabIndex = 6;
			_findWhatLabel.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Label.LookFor");
			//
			// _findWhatTextBox
			//
			_findWhatTextBox.Location = new System.Drawing.Point(145, 8);
			_findWhatTextBox.Name = "_findWhatTextBox";
			_findWhatTextBox.Size = new System.Drawing.Size(240, 25);
			_findWhatTextBox.TabIndex = 0;
			_findWhatTextBox.Text = "";
			// The text box carries the Find Next button in its Tag, so the Enter key handler can
			// click it without holding a field reference.
			_findWhatTextBox.Tag = _findNextButton;
			_findWhatTextBox.TextChanged += new System.EventHandler(this._findWhatTextBox_Change);
			_findWhatTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this._findWhatTextBox_KeyDown);
			//
			// _findNextButton
			//
			_findNextButton.Location = new System.Drawing.Point(393, 8);
			_findNextButton.Name = "_findNextButton";
			_findNextButton.Size = new System.Drawing.Size(131, 28);
			_findNextButton.TabIndex = 1;
			_findNextButton.Tag = "FindNext";
			_findNextButton.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Button.FindNext");
			_findNextButton.Click += new System.EventHandler(this._findNextButton_Click);
			//
			// _matchCaseCheckBox
			//
			_matchCaseCheckBox.Location = new System.Drawing.Point(8, 19);
			_matchCaseCheckBox.Name = "_matchCaseCheckBox";
			_matchCaseCheckBox.Size = new System.Drawing.Size(168, 24);
			_matchCaseCheckBox.TabIndex = 4;
			_matchCaseCheckBox.Text = NetNotesConfigurationSettings.ResourceManager.GetString("CheckBox.MatchCase");
			_matchCaseCheckBox.CheckedChanged += new System.EventHandler(this._matchCaseCheckBox_Click);
			//
			// _serachOptionsGroupBox
			//
			_serachOptionsGroupBox.Controls.Add(_matchCaseCheckBox);
			_serachOptionsGroupBox.Controls.Add(_wholeWordCheckBox);
			_serachOptionsGroupBox.Location = new System.Drawing.Point(14, 42);
			_serachOptionsGroupBox.Name = "_serachOptionsGroupBox";
			_serachOptionsGroupBox.Size = new System.Drawing.Size(235, 72);
			_serachOptionsGroupBox.TabStop = false;
			_serachOptionsGroupBox.TabIndex = 3;
			_serachOptionsGroupBox.Text = NetNotesConfigurationSettings.ResourceManager.GetString("GroupBox.SearchOptions");
			//
			// _directionOptionsGroupBox
			//
			_directionOptionsGroupBox.Controls.Add(_downRadioButton);
			_directionOptionsGroupBox.Controls.Add(_upRadioButton);
			_directionOptionsGroupBox.Location = new System.Drawing.Point(257, 42);
			_directionOptionsGroupBox.Name = "_directionOptionsGroupBox";
			_directionOptionsGroupBox.Size = new System.Drawing.Size(128, 72);
			_directionOptionsGroupBox.TabIndex = 8;
			_directionOptionsGroupBox.TabStop = false;
			_directionOptionsGroupBox.Text = NetNotesConfigurationSettings.ResourceManager.GetString("GroupBox.Direction");
			//
			// _upRadioButton
			//
			_upRadioButton.Location = new System.Drawing.Point(8, 19);
			_upRadioButton.Name = "_upRadioButton";
			_upRadioButton.Size = new System.Drawing.Size(67, 24);
			_upRadioButton.TabIndex = 0;
			// The "Up" tag is what Direction_Click tests to set the Reverse flag; any other tag
			// clears it.
			_upRadioButton.Tag = "Up";
			_upRadioButton.Text = NetNotesConfigurationSettings.ResourceManager.GetString("RadioButton.Up");
			_upRadioButton.Click += new System.EventHandler(this.Direction_Click);
			//
			// _downRadioButton
			//
			_downRadioButton.Location = new System.Drawing.Point(8, 42);
			_downRadioButton.Name = "_downRadioButton";
			_downRadioButton.Size = new System.Drawing.Size(94, 24);
			_downRadioButton.TabIndex = 1;
			_downRadioButton.Text = NetNotesConfigurationSettings.ResourceManager.GetString("RadioButton.Down");
			_downRadioButton.Checked = true;
			_downRadioButton.Tag = "Down";
			_downRadioButton.Click += new System.EventHandler(this.Direction_Click);
			//
			// _wholeWordCheckBox
			//
			_wholeWordCheckBox.Location = new System.Drawing.Point(8, 42);
			_wholeWordCheckBox.Name = "_wholeWordCheckBox";
			_wholeWordCheckBox.Size = new System.Drawing.Size(216, 23);
			_wholeWordCheckBox.TabIndex = 5;
			_wholeWordCheckBox.Text = NetNotesConfigurationSettings.ResourceManager.GetString("CheckBox.MatchWholeWord");
			_wholeWordCheckBox.CheckedChanged += new System.EventHandler(this._wholeWordCheckBox_Click);
			//
			// _findDialog
			//
			Form _findDialog=new Form();
			_findDialog.AutoScaleBaseSize = new System.Drawing.Size(8, 18);
			_findDialog.ClientSize = new System.Drawing.Size(540, 130);
			_findDialog.Text = NetNotesConfigurationSettings.ResourceManager.GetString("FormTitle.SearchDialog");
			_findDialog.MaximizeBox = false;
			_findDialog.MinimizeBox = false;
			_findDialog.FormBorderStyle = FormBorderStyle.FixedDialog;
			// The search box starts empty, so Find Next starts disabled until text is typed.
			if (_findWhatTextBox.Text.Trim().Length==0) _findNextButton.Enabled=false;
			_findDialog.Controls.AddRange(new Control[]{
														_directionOptionsGroupBox,
														_serachOptionsGroupBox,
														_findNextButton,
														_findWhatTextBox,
														_findWhatLabel,
														_cancelButton});
			// Gives the window's buttons, check boxes and radio buttons the system flat style when
			// the visual-style conditions hold.
			this.ChangeToXPStyleForButtonBase(_findDialog);
			_findDialog.ShowInTaskbar=false;
			_findDialog.TopMost=false;
			_findDialog.Owner=this;
			// Show is modeless, so the article can be edited while the window is open;
			// _findNextButton_Click therefore clamps its range to the current text length. As an
			// owned form, the window stays above this editor.
			_findDialog.Show();
		}

		/// <summary>
		/// Finds the next match in the current range. Forward example: text "abcabc", term "bc",
		/// range 0 to 6. The first click finds 1 and moves the start to 3, the second finds 4 and
		/// moves the start to 6, and the third finds nothing and reports that searching finished,
		/// because two matches were counted.
		/// </summary>
		private void _findNextButton_Click(object sender, System.EventArgs eArgs){
			// The text may have shrunk since the range was set, so the end and then the start are
			// clamped to keep Find's arguments valid.
			if (_searchEndIndex > _articleRichTextBox.Text.Length) _searchEndIndex = _articleRichTextBox.Text.Length;
			if (_searchStart > _searchEndIndex) _searchStart = _searchEndIndex;
			int pos = _searchStart;
			if (_searchStart>=0 && _findWhat.Length>0 && _searchEndIndex>=_searchStart) {
				pos = _articleRichTextBox.Find(_findWhat,_searchStart,_searchEndIndex,_searchOpton);
			}
			if (pos >= 0){
				_matchCount++;
				_articleRichTextBox.Focus();
				// In reverse mode the end of the range moves to the match, so the next search
				// looks only before it; in forward mode the start moves just past the match.
				if ((_searchOpton & System.Windows.Forms.RichTextBoxFinds.Reverse) == System.Windows.Forms.RichTextBoxFinds.Reverse) {
					_searchEndIndex=pos;					
				} else {
					pos+=_findWhat.Length;
					_searchStart=pos;					
				}
			}	else {
				string message=string.Empty;
				// A search that ends with no match at all reports that nothing was found; after
				// one or more matches it reports that the end has been reached.
				if (_matchCount==0){
					message=NetNotesConfigurationSettings.ResourceManager.GetString("Message.NoMatchFound");
				}	else {
					message=NetNotesConfigurationSettings.ResourceManager.GetString("Message.FinishSearching");
				}
				string caption=NetNotesConfigurationSettings.ResourceManager.GetString("Message.Information");
				MessageBox.Show(this, message, caption, 
					MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		/// <summary>
		/// The button sits directly on its window, so its Parent is the form that gets closed.
		/// </summary>
		private void _cancelButton_Click(object sender, System.EventArgs eArgs){
			((Form)((Control)sender).Parent).Close();		
		}
		
		/// <summary>
		/// Toggles only the MatchCase flag; the current search position is kept.
		/// </summary>
		private void _matchCaseCheckBox_Click(object sender, System.EventArgs eArgs){
			if (((CheckBox)sender).Checked) {
				_searchOpton |= RichTextBoxFinds.MatchCase;
			}	else {
				_searchOpton &=~ RichTextBoxFinds.MatchCase;
			}
		}

		/// <summary>
		/// Toggles only the WholeWord flag, keeping the search position, as with match case.
		/// </summary>
		private void _wholeWordCheckBox_Click(object sender, System.EventArgs eArgs){
			if (((CheckBox)sender).Checked) {
				_searchOpton |= RichTextBoxFinds.WholeWord;
			}	else {
				_searchOpton &=~ RichTextBoxFinds.WholeWord;
			}
		}

		/// <summary>
		/// A new search term restarts from the beginning with a zero match count, and enables every
		/// button except the one tagged "Cancel" only while the term is non-empty.
		/// </summary>
		private void _findWhatTextBox_Change(object sender, System.EventArgs eArgs){
			_searchStart=0;
			_matchCount=0;
			_searchEndIndex=_articleRichTextBox.Text.Length;
			_findWhat=((TextBox)sender).Text;
			Form form=(Form)((Control)sender).Parent;
			for (int i=0;i<form.Controls.Count;i++) {
				if (form.Controls[i] is Button && ((Button)form.Controls[i]).Tag.ToString() != "Cancel") {
					form.Controls[i].Enabled=((TextBox)sender).Text.Length>0;
				}
			}
			form=null;
		}

		/// <summary>
		/// Enter acts as a click on Find Next; marking the key handled stops the text box from
		/// processing it further.
		/// </summary>
		private void _findWhatTextBox_KeyDown(object sender, KeyEventArgs e){
			if(e.KeyCode == Keys.Enter) {
				((Button)((TextBox)sender).Tag).PerformClick();
				((Button)((TextBox)sender).Tag).Select();
				e.Handled=true;
			}
		}

		/// <summary>
		/// Changing direction restarts over the whole text and sets or clears only the Reverse
		/// flag, leaving the other options as they are.
		/// </summary>
		private void Direction_Click(object sender, System.EventArgs eArgs){
			_searchStart=0;
			_searchEndIndex=_articleRichTextBox.Text.Length;
			if (((RadioButton)sender).Tag.ToString() == "Up") {
				_searchOpton |= RichTextBoxFinds.Reverse;
			} else {
				_searchOpton &=~ RichTextBoxFinds.Reverse;
			}
		}
		
		#endregion

 		/// <summary>
 		/// Search stays enabled even on an empty or read-only article; finding has no effect on the
 		/// text.
 		/// </summary>
 		public void UpdateEditSearchCommand(Command cmd) {
			cmd.Enabled = true;
		}
		
		public void ExecuteEditReplaceCommand(Command cmd) {

		}

		public void UpdateEditReplaceCommand(Command cmd) {
			cmd.Enabled = !_articleRichTextBox.ReadOnly ? true : false;
		}

		#endregion

		#region Format Commands

		/// <summary>
		/// Format commands are reached only from the main menu.
		/// </summary>
		private void CreateFormatCommands() {
			
			// Wrap
			_commandManager.Commands.Add(new Command("FormatWrap",
				new Command.CommandExecutionEventHandler(this.ExecuteFormatWrapCommand),
				new Command.CommandStatusUpdatedEventHandler(this.UpdateFormatWrapCommand)));
			_commandManager.Commands["FormatWrap"].Invokers.Add(_wrapMainMenuItem);
			
			// Font
			_commandManager.Commands.Add(new Command("FormatFont",
				new Command.CommandExecutionEventHandler(this.ExecuteFormatFontCommand),
				null));
			_commandManager.Commands["FormatFont"].Invokers.Add(_fontMainMenuItem);

		}

		/// <summary>
		/// Flips line wrapping; the status handler below reflects the new state as the menu item's
		/// check mark.
		/// </summary>
		public void ExecuteFormatWrapCommand(Command cmd) {
			if (_articleRichTextBox.WordWrap) {
				_articleRichTextBox.WordWrap = false;
			} else {
				_articleRichTextBox.WordWrap = true;
			}
		}

		public void UpdateFormatWrapCommand(Command cmd) {
			// Shows a check mark on the Wrap menu item while lines are wrapped.
			cmd.Checked = _articleRichTextBox.WordWrap;
		}

		/// <summary>
		/// Changes only how the editor displays the text; font and colour are applied on OK and are
		/// not saved into the article.
		/// </summary>
		public void ExecuteFormatFontCommand(Command cmd) {
			FontDialog fontDialog = new FontDialog();
			fontDialog.Font = _articleRichTextBox.Font;
			fontDialog.ShowColor = false;
			fontDialog.ShowEffects = false;
			fontDialog.Color = _articleRichTextBox.ForeColor;
			DialogResult result = fontDialog.ShowDialog();
			if (result == DialogResult.OK) {
  				_articleRichTextBox.Font = fontDialog.Font;				
  				_articleRichTextBox.ForeColor = fontDialog.Color;
			}	
		}

		#endregion
		
		#region Help Commands

		private void CreateHelpCommands() {
		
			// About
			_commandManager.Commands.Add(new Command("HelpAbout",
				new Command.CommandExecutionEventHandler(this.ExecuteHelpAboutCommand),
				null));
			_commandManager.Commands["HelpAbout"].Invokers.Add(_aboutMainMenuItem);

		}

		/// <summary>
		/// Builds and shows a modal About window in code; nothing is kept after it closes.
		/// </summary>
		public void ExecuteHelpAboutCommand(Command cmd) {
			
			Button _okButton=new Button();
			LinkLabel _websiteLinkLabel=new LinkLabel();
			Label _nameLabel=new Label();
			Label _copyrightLabel=new Label();
			Label _versionLabel=new Label();
			Label _versionTextBox=new Label();
			PictureBox pictureBox=new PictureBox();

			// Setting a DialogResult makes the button close the modal window, and the click
			// handler also closes its parent form.
			_okButton.DialogResult = DialogResult.OK;
			_okButton.FlatStyle = FlatStyle.System;
			_okButton.Location = new Point(400, 108);
			_okButton.Name = "_okButton";
			_okButton.Size = new Size(110, 28);
			_okButton.TabIndex = 0;
			_okButton.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Button.OK");
			_okButton.Click += new EventHandler(this._aboutOkButton_Click);
			//
			// _websiteLinkLabel
			//
			_websiteLinkLabel.Location = new Point(64, 112);
			_websiteLinkLabel.Name = "_websiteLinkLabel";
			_websiteLinkLabel.Size = new System.Drawing.Size(192, 22);
			_websiteLinkLabel.TabIndex = 2;
			_websiteLinkLabel.TabStop = true;
			_websiteLinkLabel.Text = @"www.netnotes.example";
			// Clicking the link opens the site in the default browser through
			// _aboutWebsiteLinkLabel_LinkClicked.
			_websiteLinkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(this._aboutWebsiteLinkLabel_LinkClicked);
			//
			// _nameLabel
			//
			_nameLabel.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
			_nameLabel.Location = new Point(65, 15);
			_nameLabel.Name = "_nameLabel";
			_nameLabel.Size = new Size(431, 33);
			_nameLabel.TabIndex = 4;
			_nameLabel.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Label.ArticleSourceEditor");
			//
			// _copyrightLabel
			//
			_copyrightLabel.Location = new Point(65, 83);
			_copyrightLabel.Name = "_copyrightLabel";
			_copyrightLabel.Size = new Size(387, 22);
			_copyrightLabel.TabIndex = 10;
			_copyrightLabel.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Label.Copyright");
			//
			// _versionLabel
			//
			_versionLabel.Location = new Point(65, 46);
			_versionLabel.Name = "_versionLabel";
			_versionLabel.Size = new Size(63, 21);
			_versionLabel.TabIndex = 11;
			_versionLabel.Text = NetNotesConfigurationSettings.ResourceManager.GetString("Label.Version");
			//
			// _versionTextBox
			//
			_versionTextBox.Location = new Point(128, 46);
			_versionTextBox.Name = "_versionTextBox";
			_versionTextBox.Size = new Size(152, 21);
			_versionTextBox.TabIndex = 15;
			_versionTextBox.Text = "1.0";
			//
			// pictureBox1
			//
			pictureBox.BackColor = SystemColors.Control;
			pictureBox.Location = new Point(5, 13);
			pictureBox.Name = "pictureBox1";
			pictureBox.Size = new Size(48, 48);
			pictureBox.SizeMode = PictureBoxSizeMode.CenterImage;
			pictureBox.TabIndex = 16;
			pictureBox.TabStop = false;
			// Uses the same resource as this window's icon.
			pictureBox.Image=(Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Icon.ArticleSourceEditor");
			//
			// AboutDialog
			//
			Form aboutDialog=new Form();
			aboutDialog.AutoScaleBaseSize = new Size(7, 17);
			aboutDialog.ClientSize = new Size(521, 145);
			aboutDialog.Controls.AddRange(new Control[]{
														pictureBox,
														_versionTextBox,
														_versionLabel,
														_copyrightLabel,
														_nameLabel,
														_websiteLinkLabel,
														_okButton});
			aboutDialog.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
			aboutDialog.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			aboutDialog.MaximizeBox = false;
			aboutDialog.MinimizeBox = false;
			aboutDialog.Name = "AboutArticleSourceEditorDialog";
			aboutDialog.ShowInTaskbar = false;
			aboutDialog.SizeGripStyle = SizeGripStyle.Hide;
			aboutDialog.StartPosition = FormStartPosition.CenterParent;
			aboutDialog.Text = NetNotesConfigurationSettings.ResourceManager.GetString("FormTitle.AboutArticleSourceEditorDialog");
			// Modal with this form as owner, centered over it because of CenterParent.
			aboutDialog.ShowDialog(this);

		}

		private void _aboutOkButton_Click(object sender, System.EventArgs e){
			((Form)((Control)sender).Parent).Close();			
		}

		/// <summary>
		/// Opens the site through the shell. A Win32Exception with the one tested code shows a
		/// no-browser message, any other Win32Exception is caught with no message, and all other
		/// exceptions are logged and reported.
		/// </summary>
		private void _aboutWebsiteLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
			string message=string.Empty;
			string caption=string.Empty;
			try {
				System.Diagnostics.Process.Start("http://www.netnotes.example");				
			} catch (Win32Exception win32Exception) {
				if  (win32Exception.ErrorCode == -2147467259) {
					message=NetNotesConfigurationSettings.ResourceManager.GetString("Message.NoBrowser");
					caption=NetNotesConfigurationSettings.ResourceManager.GetString("Message.Error");
					MessageBox.Show(this, message, caption, 
						MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			} catch (Exception exception) {
				NetNotesConfigurationSettings.LogManager.Publish(exception);
				message=NetNotesConfigurationSettings.ResourceManager.GetString("Message.CannotVisitWebsite");
				caption=NetNotesConfigurationSettings.ResourceManager.GetString("Message.Error");
				MessageBox.Show(this, message, caption, 
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		#endregion
		
		#region Apply Windows XP styles to dialog controls
		
		/// <summary>
		/// Applies the system flat style to every ButtonBase in the control tree, but only when the
		/// OS version passes the check (5.1, for example, does), the visual-style option is 1, and
		/// a manifest file sits next to the executable.
		/// </summary>
		private void ChangeToXPStyleForButtonBase(Control control){

			if (Environment.OSVersion.Version.Major > 4 
				&& Environment.OSVersion.Version.Minor > 0 
				&& NetNotesOptionSettings.WindowsVisualStyle == 1
				&& FileManager.Exists(Application.ExecutablePath+".manifest")) {
				for (int i=0;i<control.Controls.Count;i++){
					if (control.Controls[i] is ButtonBase) {
						((ButtonBase)control.Controls[i]).FlatStyle=FlatStyle.System;
					}
					this.RecursivelyFormatForWinXP(control.Controls[i]);
				}
			}
		}

		/// <summary>
		/// Walks every nested child so that buttons inside group boxes, such as the Find window's
		/// check boxes and radio buttons, are also restyled.
		/// </summary>
		private void RecursivelyFormatForWinXP(Control control){
			for (int i=0;i<control.Controls.Count;i++){
				if (control.Controls[i] is ButtonBase) {
					((ButtonBase)control.Controls[i]).FlatStyle=FlatStyle.System;
				}
				if (control.Controls.Count > 0){
					this.RecursivelyFormatForWinXP(control.Controls[i]);
				}
			}
		}

		#endregion
		
		#region Events

		/// <summary>
		/// Runs after the constructor has loaded the text, so the baseline hash matches exactly
		/// what the editor shows.
		/// </summary>
		protected override void OnLoad(EventArgs e) {
			base.OnLoad(e);
			this.ChangeToXPStyleForButtonBase(this);
			// The toolbar button size is set again at load time, to the same 16 by 16 that the
			// designer uses.
			this.toolBar1.ButtonSize=new System.Drawing.Size(16,16);
			// Taking the baseline before the status refresh makes IsDirty false, so Save starts
			// disabled.
			byte[] origArticleHashArray = this._articleHashServiceProvider.ComputeHash(System.Text.Encoding.UTF8.GetBytes(this._articleRichTextBox.Text));
			this._origArticleHash = Convert.ToBase64String(origArticleHashArray);
			// Sets the first enabled and checked states for all commands before the user interacts
			// with the form.
			this._commandManager.UpdateCommandStatus();
		}

		/// <summary>
		/// IsDirty relies on the current hash refreshed by the last status update; if nothing
		/// changed since load or the last save, the window closes without prompting.
		/// </summary>
		protected override void OnClosing(CancelEventArgs e) {
			// Yes saves before the form closes, and No discards the edits. The close is
			// cancelled only when the save fails.
			if (this.IsDirty){
				string message=String.Empty;
				string caption=String.Empty;
				message=NetNotesConfigurationSettings.ResourceManager.GetString("Message.ArticleChanged");
				caption=NetNotesConfigurationSettings.ResourceManager.GetString("Message.Confirm");
				DialogResult result=MessageBox.Show(this, message, caption, 
					MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				if (result==DialogResult.Yes) {
					this.Save();
					if (this.IsDirty) {
						e.Cancel = true;
					}
				}
			}
		}

		#endregion
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {

			// Only managed components are released on an explicit dispose; the base form then
			// disposes its controls.
			if( disposing ) {
				if( components != null ) {
					components.Dispose();
				}
			}

			base.Dispose( disposing );
		}
		
		#region Windows Form Designer generated code
	
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this._articleRichTextBox = new Calterix.Framework.WinForms.RichTextBoxEx();
			this._theContextMenu = new Calterix.Framework.WinForms.IconContextMenu();
			this._undoContextMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._redoContextMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this.menuItem3 = new Calterix.Framework.WinForms.IconMenuItem();
			this._cutContextMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._copyContextMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._pasteContextMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this.menuItem9 = new Calterix.Framework.WinForms.IconMenuItem();
			this._selectAllContextMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this.menuItem11 = new Calterix.Framework.WinForms.IconMenuItem();
			this._searchContextMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this.menuItem14 = new Calterix.Framework.WinForms.IconMenuItem();
			this._saveContextMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this.toolBar1 = new System.Windows.Forms.ToolBar();
			this._saveToolBarButton = new System.Windows.Forms.ToolBarButton();
			this._exitToolBarButton = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton1 = new System.Windows.Forms.ToolBarButton();
			this._cutToolBarButton = new System.Windows.Forms.ToolBarButton();
			this._copyToolBarButton = new System.Windows.Forms.ToolBarButton();
			this._pasteToolBarButton = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton2 = new System.Windows.Forms.ToolBarButton();
			this._searchToolBarButton = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton3 = new System.Windows.Forms.ToolBarButton();
			this._undoToolBarButton = new System.Windows.Forms.ToolBarButton();
			this._redoToolBarButton = new System.Windows.Forms.ToolBarButton();
			this._mainToolBarImageList = new System.Windows.Forms.ImageList(this.components);
			this._theMainMenu = new Calterix.Framework.WinForms.IconMainMenu();
			this._fileMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._saveMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this.menuItem8 = new Calterix.Framework.WinForms.IconMenuItem();
			this._exitMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._editMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._undoMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._redoMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this.menuItem7 = new Calterix.Framework.WinForms.IconMenuItem();
			this._cutMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._copyMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._pasteMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._selectAllMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this.menuItem13 = new Calterix.Framework.WinForms.IconMenuItem();
			this._searchMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._formatMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._wrapMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._fontMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._aboutMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this._helpMainMenuItem = new Calterix.Framework.WinForms.IconMenuItem();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.SuspendLayout();
			// 
			// _articleRichTextBox
			// 
			this._articleRichTextBox.ContextMenu = this._theContextMenu;
			this._articleRichTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this._articleRichTextBox.Font = new System.Drawing.Font("Lucida Console", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this._articleRichTextBox.Location = new System.Drawing.Point(0, 25);
			this._articleRichTextBox.Name = "_articleRichTextBox";
			this._articleRichTextBox.Size = new System.Drawing.Size(792, 596);
			this._articleRichTextBox.TabIndex = 1;
			this._articleRichTextBox.Text = "";
			this._articleRichTextBox.WordWrap = false;
			this._articleRichTextBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this._articleRichTextBox_MouseUp);
			this._articleRichTextBox.TextChanged += new System.EventHandler(this._articleRichTextBox_TextChanged);
			// 
			// _theContextMenu
			// 
			this._theContextMenu.IconImageList = this._mainToolBarImageList;
			this._theContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							this._undoContextMenuItem,
																							this._redoContextMenuItem,
																							this.menuItem3,
																							this._cutContextMenuItem,
																							this._copyContextMenuItem,
																							this._pasteContextMenuItem,
																							this.menuItem9,
																							this._selectAllContextMenuItem,
																							this.menuItem11,
																							this._searchContextMenuItem,
																							this.menuItem14,
																							this._saveContextMenuItem});
			// 
			// _undoContextMenuItem
			// 
			this._undoContextMenuItem.IconIndex = 6;
			this._undoContextMenuItem.Index = 0;
			this._undoContextMenuItem.OwnerDraw = true;
			this._undoContextMenuItem.Text = "Undo";
			// 
			// _redoContextMenuItem
			// 
			this._redoContextMenuItem.IconIndex = 7;
			this._redoContextMenuItem.Index = 1;
			this._redoContextMenuItem.OwnerDraw = true;
			this._redoContextMenuItem.Text = "Redo";
			// 
			// menuItem3
			// 
			this.menuItem3.IconIndex = -1;
			this.menuItem3.Index = 2;
			this.menuItem3.OwnerDraw = true;
			this.menuItem3.Text = "-";
			// 
			// _cutContextMenuItem
			// 
			this._cutContextMenuItem.IconIndex = 2;
			this._cutContextMenuItem.Index = 3;
			this._cutContextMenuItem.OwnerDraw = true;
			this._cutContextMenuItem.Text = "Cut";
			// 
			// _copyContextMenuItem
			// 
			this._copyContextMenuItem.IconIndex = 3;
			this._copyContextMenuItem.Index = 4;
			this._copyContextMenuItem.OwnerDraw = true;
			this._copyContextMenuItem.Text = "Copy";
			// 
			// _pasteContextMenuItem
			// 
			this._pasteContextMenuItem.IconIndex = 4;
			this._pasteContextMenuItem.Index = 5;
			this._pasteContextMenuItem.OwnerDraw = true;
			this._pasteContextMenuItem.Text = "Paste";
			// 
			// menuItem9
			// 
			this.menuItem9.IconIndex = -1;
			this.menuItem9.Index = 6;
			this.menuItem9.OwnerDraw = true;
			this.menuItem9.Text = "-";
			// 
			// _selectAllContextMenuItem
			// 
			this._selectAllContextMenuItem.IconIndex = -1;
			this._selectAllContextMenuItem.Index = 7;
			this._selectAllContextMenuItem.OwnerDraw = true;
			this._selectAllContextMenuItem.Text = "Select All";
			// 
			// menuItem11
			// 
			this.menuItem11.IconIndex = -1;
			this.menuItem11.Index = 8;
			this.menuItem11.OwnerDraw = true;
			this.menuItem11.Text = "-";
			// 
			// _searchContextMenuItem
			// 
			this._searchContextMenuItem.IconIndex = 5;
			this._searchContextMenuItem.Index = 9;
			this._searchContextMenuItem.OwnerDraw = true;
			this._searchContextMenuItem.Text = "Search...";
			// 
			// menuItem14
			// 
			this.menuItem14.IconIndex = -1;
			this.menuItem14.Index = 10;
			this.menuItem14.OwnerDraw = true;
			this.menuItem14.Text = "-";
			// 
			// _saveContextMenuItem
			// 
			this._saveContextMenuItem.IconIndex = 0;
			this._saveContextMenuItem.Index = 11;
			this._saveContextMenuItem.OwnerDraw = true;
			this._saveContextMenuItem.Text = "Save";
			// 
			// toolBar1
			// 
			this.toolBar1.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																						this._saveToolBarButton,
																						this._exitToolBarButton,
																						this.toolBarButton1,
																						this._cutToolBarButton,
																						this._copyToolBarButton,
																						this._pasteToolBarButton,
																						this.toolBarButton2,
																						this._searchToolBarButton,
																						this.toolBarButton3,
																						this._undoToolBarButton,
																						this._redoToolBarButton});
			this.toolBar1.ButtonSize = new System.Drawing.Size(16, 16);
			this.toolBar1.DropDownArrows = true;
			this.toolBar1.ImageList = this._mainToolBarImageList;
			this.toolBar1.Name = "toolBar1";
			this.toolBar1.ShowToolTips = true;
			this.toolBar1.Size = new System.Drawing.Size(792, 25);
			this.toolBar1.TabIndex = 2;
			// 
			// _saveToolBarButton
			// 
			this._saveToolBarButton.ImageIndex = 0;
			// 
			// _exitToolBarButton
			// 
			this._exitToolBarButton.ImageIndex = 1;
			// 
			// toolBarButton1
			// 
			this.toolBarButton1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// _cutToolBarButton
			// 
			this._cutToolBarButton.ImageIndex = 2;
			// 
			// _copyToolBarButton
			// 
			this._copyToolBarButton.ImageIndex = 3;
			// 
			// _pasteToolBarButton
			// 
			this._pasteToolBarButton.ImageIndex = 4;
			// 
			// toolBarButton2
			// 
			this.toolBarButton2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// _searchToolBarButton
			// 
			this._searchToolBarButton.ImageIndex = 5;
			// 
			// toolBarButton3
			// 
			this.toolBarButton3.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// _undoToolBarButton
			// 
			this._undoToolBarButton.ImageIndex = 6;
			// 
			// _redoToolBarButton
			// 
			this._redoToolBarButton.ImageIndex = 7;
			// 
			// _mainToolBarImageList
			// 
			this._mainToolBarImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth16Bit;
			this._mainToolBarImageList.ImageSize = new System.Drawing.Size(16, 16);
			this._mainToolBarImageList.TransparentColor = System.Drawing.Color.Silver;
			// 
			// _theMainMenu
			// 
			this._theMainMenu.IconImageList = this._mainToolBarImageList;
			this._theMainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this._fileMainMenuItem,
																						 this._editMainMenuItem,
																						 this._formatMainMenuItem,
																						 this._helpMainMenuItem});
			// 
			// _fileMainMenuItem
			// 
			this._fileMainMenuItem.IconIndex = -1;
			this._fileMainMenuItem.Index = 0;
			this._fileMainMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							  this._saveMainMenuItem,
																							  this.menuItem8,
																							  this._exitMainMenuItem});
			this._fileMainMenuItem.OwnerDraw = true;
			this._fileMainMenuItem.Text = "&File";
			// 
			// _saveMainMenuItem
			// 
			this._saveMainMenuItem.IconIndex = 0;
			this._saveMainMenuItem.Index = 0;
			this._saveMainMenuItem.OwnerDraw = true;
			this._saveMainMenuItem.Shortcut = System.Windows.Forms.Shortcut.CtrlS;
			this._saveMainMenuItem.Text = "Save";
			// 
			// menuItem8
			// 
			this.menuItem8.IconIndex = -1;
			this.menuItem8.Index = 1;
			this.menuItem8.OwnerDraw = true;
			this.menuItem8.Text = "-";
			// 
			// _exitMainMenuItem
			// 
			this._exitMainMenuItem.IconIndex = 1;
			this._exitMainMenuItem.Index = 2;
			this._exitMainMenuItem.OwnerDraw = true;
			this._exitMainMenuItem.Text = "Exit";
			// 
			// _editMainMenuItem
			// 
			this._editMainMenuItem.IconIndex = -1;
			this._editMainMenuItem.Index = 1;
			this._editMainMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							   this._undoMainMenuItem,
																							   this._redoMainMenuItem,
																							   this.menuItem7,
																							   this._cutMainMenuItem,
																							   this._copyMainMenuItem,
																							   this._pasteMainMenuItem,
																							   this._selectAllMainMenuItem,
																							   this.menuItem13,
																							   this._searchMainMenuItem});
			this._editMainMenuItem.OwnerDraw = true;
			this._editMainMenuItem.Text = "Edit";
			// 
			// _undoMainMenuItem
			// 
			this._undoMainMenuItem.IconIndex = 6;
			this._undoMainMenuItem.Index = 0;
			this._undoMainMenuItem.OwnerDraw = true;
			this._undoMainMenuItem.Shortcut = System.Windows.Forms.Shortcut.CtrlZ;
			this._undoMainMenuItem.Text = "Undo";
			// 
			// _redoMainMenuItem
			// 
			this._redoMainMenuItem.IconIndex = 7;
			this._redoMainMenuItem.Index = 1;
			this._redoMainMenuItem.OwnerDraw = true;
			this._redoMainMenuItem.Shortcut = System.Windows.Forms.Shortcut.CtrlY;
			this._redoMainMenuItem.Text = "Redo";
			// 
			// menuItem7
			// 
			this.menuItem7.IconIndex = -1;
			this.menuItem7.Index = 2;
			this.menuItem7.OwnerDraw = true;
			this.menuItem7.Text = "-";
			// 
			// _cutMainMenuItem
			// 
			this._cutMainMenuItem.IconIndex = 2;
			this._cutMainMenuItem.Index = 3;
			this._cutMainMenuItem.OwnerDraw = true;
			this._cutMainMenuItem.Shortcut = System.Windows.Forms.Shortcut.CtrlX;
			this._cutMainMenuItem.Text = "Cut";
			// 
			// _copyMainMenuItem
			// 
			this._copyMainMenuItem.IconIndex = 3;
			this._copyMainMenuItem.Index = 4;
			this._copyMainMenuItem.OwnerDraw = true;
			this._copyMainMenuItem.Shortcut = System.Windows.Forms.Shortcut.CtrlC;
			this._copyMainMenuItem.Text = "Copy";
			// 
			// _pasteMainMenuItem
			// 
			this._pasteMainMenuItem.IconIndex = 4;
			this._pasteMainMenuItem.Index = 5;
			this._pasteMainMenuItem.OwnerDraw = true;
			this._pasteMainMenuItem.Shortcut = System.Windows.Forms.Shortcut.CtrlV;
			this._pasteMainMenuItem.Text = "Paste";
			// 
			// _selectAllMainMenuItem
			// 
			this._selectAllMainMenuItem.IconIndex = -1;
			this._selectAllMainMenuItem.Index = 6;
			this._selectAllMainMenuItem.OwnerDraw = true;
			this._selectAllMainMenuItem.Shortcut = System.Windows.Forms.Shortcut.CtrlA;
			this._selectAllMainMenuItem.Text = "Select All";
			// 
			// menuItem13
			// 
			this.menuItem13.IconIndex = -1;
			this.menuItem13.Index = 7;
			this.menuItem13.OwnerDraw = true;
			this.menuItem13.Text = "-";
			// 
			// _searchMainMenuItem
			// 
			this._searchMainMenuItem.IconIndex = 5;
			this._searchMainMenuItem.Index = 8;
			this._searchMainMenuItem.OwnerDraw = true;
			this._searchMainMenuItem.Shortcut = System.Windows.Forms.Shortcut.CtrlF;
			this._searchMainMenuItem.Text = "Search...";
			// 
			// _formatMainMenuItem
			// 
			this._formatMainMenuItem.IconIndex = -1;
			this._formatMainMenuItem.Index = 2;
			this._formatMainMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																								 this._wrapMainMenuItem,
																								 this._fontMainMenuItem});
			this._formatMainMenuItem.OwnerDraw = true;
			this._formatMainMenuItem.Text = "Format";
			// 
			// _wrapMainMenuItem
			// 
			this._wrapMainMenuItem.IconIndex = -1;
			this._wrapMainMenuItem.Index = 0;
			this._wrapMainMenuItem.OwnerDraw = true;
			this._wrapMainMenuItem.Shortcut = System.Windows.Forms.Shortcut.CtrlW;
			this._wrapMainMenuItem.Text = "Wrap";
			// 
			// _fontMainMenuItem
			// 
			this._fontMainMenuItem.IconIndex = 8;
			this._fontMainMenuItem.Index = 1;
			this._fontMainMenuItem.OwnerDraw = true;
			this._fontMainMenuItem.Text = "Font...";
			// 
			// _helpMainMenuItem
			// 
			this._helpMainMenuItem.IconIndex = -1;
			this._helpMainMenuItem.Index = 3;
			this._helpMainMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							  this._aboutMainMenuItem});
			this._helpMainMenuItem.OwnerDraw = true;
			this._helpMainMenuItem.Text = "Help";
			// 
			// _aboutMainMenuItem
			// 
			this._aboutMainMenuItem.IconIndex = 9;
			this._aboutMainMenuItem.Index = 0;
			this._aboutMainMenuItem.OwnerDraw = true;
			this._aboutMainMenuItem.Text = "About Article Source Editor...";
			// 
			// MaintainArticleSourceDialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(8, 18);
			this.ClientSize = new System.Drawing.Size(792, 621);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this._articleRichTextBox,
																		  this.toolBar1});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
			this.Menu = this._theMainMenu;
			this.Name = "MaintainArticleSourceDialog";
			this.ShowInTaskbar = false;
			this.MinimizeBox = false;
			this.Text = "Edit Article Source";
			this.ResumeLayout(false);
		}

		#endregion
		
		#region ArticleText Control events

		private void _closeButton_Click(object sender, System.EventArgs e){
			this.Close();
		}

		/// <summary>
		/// A mouse-up can change the selection, which affects the enabled state of Cut and Copy.
		/// </summary>
		private void _articleRichTextBox_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e){
			_commandManager.UpdateCommandStatus();
		}

		/// <summary>
		/// Every edit refreshes command states, which lets the Save status handler recompute the
		/// hash and enable or disable Save.
		/// </summary>
		private void _articleRichTextBox_TextChanged(object sender, System.EventArgs e){
			_commandManager.UpdateCommandStatus();
		}

		#endregion

	}
	
}
