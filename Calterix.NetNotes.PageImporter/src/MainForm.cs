/*
 * Builds a page-import window: the constructor takes clipboard text as HTML, strips the tags and
 * attributes chosen for removal, and resolves image and link URLs against a base address taken
 * from the first command-line argument. It then puts the result and an optional title from the
 * second argument into the editor. OnLoad opens a library into the navigator tree: first the most
 * recently opened one, then the default one, then whatever the open-library button leads to. It
 * then restores the last folder selection and offers backup and upgrade for an older library.
 * InitNavigator adds each library path to the tree once and keeps its recycle bin in line with the
 * options. LoadFavorites and SaveFavorites read and write a library's contents XML in three
 * layouts keyed by version string.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Calterix.Framework.Html;
using System.IO;
using System.Threading;
using Calterix.NetNotes.Components;
using Calterix.NetNotes.Configuration;
using Calterix.Framework.WinForms;
using Calterix.Framework.Resources;
using Calterix.Framework.IO;
using System.Web;
using Calterix.Framework.Common;
using System.Xml;

namespace Calterix.NetNotes.PageImporter
{
	public partial class MainForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.TextBox _titleTextBox;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ImageList _navigatorImageList;
		private Calterix.Framework.WinForms.IconContextMenu _navigatorContextMenu;
		private System.Windows.Forms.TreeView _navigatorTreeView;
		private Calterix.Framework.WinForms.IconMenuItem menuItem2;
		private Calterix.Framework.WinForms.IconMenuItem _newFolderMenuItem;
		private Calterix.Framework.WinForms.IconMenuItem _expandMenuItem;
		private Calterix.Framework.WinForms.IconMenuItem _deleteMenuItem;
		private Calterix.Framework.WinForms.IconMenuItem _renameMenuItem;
		private System.Windows.Forms.Button _openLibraryButton;
		/// <summary>
		/// Width given to the navigator bar view in OnLoad. It is applied before the SizeChanged
		/// handler is attached, so that first resize does not reach Navigator_SizeChanged.
		/// </summary>
		private int _navigatorWidth;
		private System.Windows.Forms.TextBox _addressTextBox;
		private System.Windows.Forms.TextBox _keywordsTextBox;
		private System.Windows.Forms.Panel _InputPanel;
		private System.Windows.Forms.Panel _ButtonsPanel;
		private System.Windows.Forms.ToolBar _commandsToolBar;
		private System.Windows.Forms.ImageList _commandsImageList;
		private System.Windows.Forms.ToolBarButton _undoToolBarButton;
		private System.Windows.Forms.ToolBarButton _redoToolBarButton;
		private System.Windows.Forms.ToolBarButton _cutToolBarButton;
		private System.Windows.Forms.ToolBarButton _copyToolBarButton;
		private System.Windows.Forms.ToolBarButton _pasteToolBarButton;
		private System.Windows.Forms.ToolBarButton toolBarButton2;
		private System.Windows.Forms.ToolBarButton _addKeywordsToolBarButton;
		private System.Windows.Forms.ToolBarButton toolBarButton3;
		private System.Windows.Forms.ToolBarButton _newFolderToolBarButton;
		private System.Windows.Forms.ToolBarButton _deleteToolBarButton;
		private System.Windows.Forms.ToolBarButton _expandToolBarButton;
		private System.Windows.Forms.ToolBarButton toolBarButton4;
		private System.Windows.Forms.Button _cancelButton;
		private System.Windows.Forms.Button _saveButton;
		private System.Windows.Forms.ToolBarButton _collapseToolBarButton;
		private Calterix.Framework.WinForms.IconMenuItem _collapseContextMenuItem;
		private Calterix.Framework.WinForms.IconMenuItem menuItem3;
		private System.Windows.Forms.ToolBarButton _openLibraryToolBarButton;
		private System.Windows.Forms.ToolBarButton _newLibraryToolBarButton;
		private System.Windows.Forms.ToolBarButton toolBarButton1;
		private System.Windows.Forms.Button _newLibraryButton;
		private System.Windows.Forms.Label _pageUrlLabel;
		private System.Windows.Forms.Label _keywordsLabel;
		private Calterix.Framework.WinForms.BarView _navigatorBarView;
		private Calterix.Framework.WinForms.Bar _libraryBar;
		private Calterix.Framework.WinForms.Bar _settingBar;
		private System.Windows.Forms.Panel _settingsPanel;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.CheckBox _scriptTagCheckBox;
		private System.Windows.Forms.CheckBox _objectTagCheckBox;
		private System.Windows.Forms.CheckBox _frameTagCheckBox;
		private System.Windows.Forms.CheckBox _noscriptTagCheckBox;
		private System.Windows.Forms.CheckBox _embedTagCheckBox;
		private System.Windows.Forms.CheckBox _linkTagCheckBox;
		private System.Windows.Forms.CheckBox _framesetTagCheckBox;
		private System.Windows.Forms.CheckBox _metaTagCheckBox;
		private System.Windows.Forms.CheckBox _paramTagCheckBox;
		private System.Windows.Forms.CheckBox _styleTagCheckBox;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.CheckBox _styleAttrCheckBox;
		private System.Windows.Forms.CheckBox _classAttrCheckBox;
		private System.Windows.Forms.CheckBox _onloadAttrCheckBox;
		private System.Windows.Forms.Label _htmlTagsLabel;
		private System.Windows.Forms.Label _htmlAttributesLabel;
		private System.Windows.Forms.CheckBox _idAttrCheckBox;
		private System.Windows.Forms.CheckBox _doctypeTagCheckBox;
		private System.Windows.Forms.CheckBox _iframeTagCheckBox;
		private System.Windows.Forms.Splitter _theSplitter;
		private System.Windows.Forms.Panel _editorPanel;
		private System.Windows.Forms.Panel _attachmentPanel;
		private System.Windows.Forms.ListView _linkListView;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.Label _downloadAttachmentLabel;
		private System.Windows.Forms.CheckBox _onmouseoverAttrCheckBox;
		private System.Windows.Forms.CheckBox _onmouseoutAttrCheckBox;
		private System.Windows.Forms.ToolBarButton _selectAttachmentToolBarButton;
		private System.Windows.Forms.ToolTip _theToolTip;
		private System.Windows.Forms.Panel panel5;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.Button _refreshAttachmentsListButton;
		private System.Windows.Forms.Panel panel6;
		private System.Windows.Forms.CheckBox _showAttachmentsListCheckBox;
		private System.Windows.Forms.Label _articleNameLabel;
		private System.Windows.Forms.StatusBar _theStatusBar;
		private System.Windows.Forms.StatusBarPanel _descStatusBarPanel;
		private Calterix.NetNotes.Components.ArticleEditor _articleEditor;
		private System.Windows.Forms.Panel _articleEditorPanel;
		private System.Windows.Forms.ToolBarButton toolBarButton5;
		private System.Windows.Forms.Panel panel7;
		private System.Windows.Forms.StatusBarPanel statusBarPanel1;
		private System.Windows.Forms.StatusBarPanel _progressStatusBarPanel;
		/// <summary>
		/// Library node most recently added by InitNavigator; null until a library opens. OnLoad
		/// uses null here to decide whether to fall back to the open-library button, and it skips
		/// folder restore, read-only marking and the upgrade prompt while it is null.
		/// </summary>
		private NavigatorTreeNode _currentLibraryNode = null;
		private CommandManager _commandManager = null;
		/// <summary>
		/// Read in OnLoad to pick the status text: a selected non-article node shows its relative
		/// path.
		/// </summary>
		private NavigatorTreeNode _currentSelectedNode = null;
		private bool _nodeCollapsed = false;
		private Thread _downloadThread = null;
		private StatusBarPanel _emptyStatusBarPanel;
		/// <summary>
		/// While true, OnClosing asks for confirmation before the window may close.
		/// </summary>
		private bool _inProgress = false;
		private NavigatorTreeNode _newAritcleNode = null;
		private int _linkListViewSortColumn = 0;
		/// <summary>
		/// Absolute page address parsed from the first command-line argument. It is the base for
		/// resolving img and a URLs and the text of the address box; null when the argument is
		/// missing or not absolute.
		/// </summary>
		private Uri _baseUri = null;
		private int _progress = 0;
		private int _progressMax = 100;
		private System.Windows.Forms.CheckBox _onmouseupAttrCheckBox;
		private System.Windows.Forms.CheckBox _onmousedownAttrCheckBox;
		private System.Windows.Forms.CheckBox _onclickAttrCheckBox;
		private System.Windows.Forms.CheckBox _onscrollAttrCheckBox;

		/// <summary>
		/// Windows Forms and the clipboard calls made in the constructor need the single-threaded
		/// apartment this attribute sets on the entry thread.
		/// </summary>
		[ STAThread ]
		static void Main() 
		{
			Application.Run( new MainForm() );
		}



		/// <summary>
		/// The culture is applied before ApplyCulture so that resource strings load in the chosen
		/// language. PopulateSettings runs before the clipboard HTML is cleaned further down.
		/// </summary>
		public MainForm()
		{
			InitializeComponent();

			// Set the UI to the specific language/culture
			NetNotesConfigurationSettings.ApplyCulture( NetNotesConfigurationSettings.CurrentCultureForAPI );
			// Check the currect settings
			CheckSettings();
			// initialize the library image list
			PopulateNavigatorImageList();
			// initialize the commands image list
			PopulateCommandsImageList();
			// Show the res_mgr string
			ApplyCulture();
			ChangeSize();
			CreateCommands();
			PopulateSettings();

			// The attachment list panel starts shown or hidden to match the checkbox's current
			// state.
			_attachmentPanel.Visible = _showAttachmentsListCheckBox.Checked;
			InitializeLinkListView();
			string [] args = Environment.GetCommandLineArgs();

			// The page address comes only from the first command-line argument; index 0 of
			// GetCommandLineArgs is the program path. With no argument, or one that is not an
			// absolute URI, the page address stays empty and links are left as they are.
			if ( args.Length > 1 )
			{
				Uri.TryCreate( args[1], UriKind.Absolute, out _baseUri );
			}

            // Data from active document
			string clipboardData = string.Empty;
			// Only the plain-text clipboard format is read; that text is then parsed as HTML
			// markup, so copied text without tags becomes a document with text only.
			System.Windows.Forms.IDataObject iData = System.Windows.Forms.Clipboard.GetDataObject();
			if ( iData.GetDataPresent(System.Windows.Forms.DataFormats.Text) ) 
			{
				clipboardData = (string)iData.GetData(System.Windows.Forms.DataFormats.Text);
			}
			// convert null to empty string
			if ( clipboardData == null || clipboardData.Length == 0 )
			{
				clipboardData = string.Empty;
			}

			Calterix.Framework.Html.HtmlDocument	doc = new Calterix.Framework.Html.HtmlDocument();
			doc.LoadHtml( clipboardData );

			// Cleaning happens before URL rewriting, so removed elements and attributes are never
			// resolved.
			doc.CleanHtml( ConcatRemovalHtmlTags(), ConcatRemovalHtmlAttributes() );

			//
			// Find all 'img' node and convert the relative url to absolute url
			//

			HtmlNodeCollection imgNodeCol = doc.DocumentNode.SelectNodes( "//img | //input[@type='image']" );
			// A null collection is treated as no matching nodes.
			if ( imgNodeCol != null )
			{
				foreach ( HtmlNode imgNode in imgNodeCol )
				{
					// A failure on one node leaves that node's attribute as it was and moves on to
					// the next node. This includes a null _baseUri, which the Uri constructor
					// rejects.
					try 
					{
						string		originalSrcPath = imgNode.GetAttributeValue( "src", "" );
						// Relative paths resolve against the base: src "img/a.png" with a base
						// path of "/docs/page.html" becomes "/docs/img/a.png", and "../b.png"
						// becomes "/b.png". An src that is already absolute keeps its own address.
						Uri			absoluteImgUri = new Uri( _baseUri, originalSrcPath );
						imgNode.SetAttributeValue( "src", absoluteImgUri.ToString() );
					} 
					catch
					{
					}
				}
			}

			//
			// Find all 'a' node and convert the relative url to absolute url
			//
			HtmlNodeCollection aNodeCol = doc.DocumentNode.SelectNodes( "//a" );
			if ( aNodeCol != null )
			{
				foreach ( HtmlNode	aNode in aNodeCol )
				{
					try 
					{
						// Resolution works as for images: href "#top" keeps the base page and adds
						// the fragment, and "sub/x.html" replaces the base's last path segment.
						string		originalHrefPath = aNode.GetAttributeValue( "href", "" );
						Uri			absoluteUri = new Uri( _baseUri, originalHrefPath );
						aNode.SetAttributeValue( "href", absoluteUri.ToString() );
					} 
					catch
					{
					} 
				}
			}

			// display the info
			if ( args.Length == 3 && args[2] != null )
			{
				this._titleTextBox.Text = args[2].ToString().Trim();
			}
			// Shows the normalized form of the parsed address, or nothing when none was parsed.
			this._addressTextBox.Text = _baseUri != null ? _baseUri.ToString() : string.Empty;

			// The editor gets the whole document after cleaning and URL rewriting.
			this._articleEditor.LoadText( doc.DocumentNode.OuterHtml );

			this._navigatorTreeView.GotFocus += new EventHandler( _navigatorTreeView_GotFocus );
		}

		public NavigatorTreeNode CurrentLibraryNode
		{
			get
			{
				return _currentLibraryNode;
			}
		}

		/// <summary>
		/// Only runs while a capture is in progress. Yes aborts the download thread and lets the
		/// close go ahead; No cancels the close. When nothing is in progress the close is not
		/// intercepted.
		/// </summary>
		protected override void OnClosing(CancelEventArgs e)
		{
			if ( _inProgress )
			{
				DialogResult result = DialogResult.None;

				string message = "";
				string caption = "";
				message = NetNotesConfigurationSettings.ResourceManager.GetString( "Message.CancelArticleCapture" );
				caption = NetNotesConfigurationSettings.ResourceManager.GetString( "Message.Confirm" );

				result = MessageBox.Show( this, message, caption, 
					MessageBoxButtons.YesNo, MessageBoxIcon.Question );

				if ( result == DialogResult.Yes )
				{
					AbortDownloadThread();
					return;
				}
				else
				{
					e.Cancel = true;
				}
			}
		}

		/// <summary>
		/// The check requires an OS major version above 4 and minor above 0, the visual-style
		/// option set to the XP style, and a manifest file beside the executable. Only then does
		/// every button-derived control get FlatStyle.System, so the operating system draws it with
		/// the visual styles the manifest enables.
		/// </summary>
		private void ChangeToXPStyleForButtonBase()
		{
			if ( Environment.OSVersion.Version.Major > 4 
				&& Environment.OSVersion.Version.Minor > 0 
				&& NetNotesOptionSettings.WindowsVisualStyle == WindowsVisualStyle.WindowsXP
				&& FileManager.Exists( Application.ExecutablePath + ".manifest" ) )
			{
				for ( int i = 0; i < this.Controls.Count; i++ )
				{
					if ( this.Controls[ i ] is ButtonBase )
					{
						( (ButtonBase)(this.Controls[ i ]) ).FlatStyle = FlatStyle.System;
					}
					RecursivelyFormatForWinXP( this.Controls[ i ] );
				}
			}
		}

		/// <summary>
		/// Walks the whole control tree depth-first and switches every ButtonBase at any depth to
		/// system drawing.
		/// </summary>
		private void RecursivelyFormatForWinXP( Control control )
		{
			for ( int i = 0; i < control.Controls.Count; i++ )
			{
				if ( control.Controls[ i ] is ButtonBase )
				{
					( (ButtonBase)(control.Controls[ i ]) ).FlatStyle = FlatStyle.System;
				}
				if ( control.Controls.Count > 0 )
				{
					RecursivelyFormatForWinXP( control.Controls[ i ] );
				}
			}
		}

		/// <summary>
		/// Base OnLoad runs first, and the button styling is changed before any library is loaded.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad (e);
			ChangeToXPStyleForButtonBase();

			// The wait cursor stays until the navigator, folder selection and command states are
			// set, and is reset further down.
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

			_navigatorBarView.Size = new Size( _navigatorWidth, _navigatorBarView.Size.Height );

			bool	navigatorInitedWithLatestLibrary = false;

			string libraryName = NetNotesConfigurationSettings.LatestOpenedLibrary;
			if ( libraryName != null && libraryName.Length > 0 )
			{
				try 
				{
					InitNavigator( libraryName );
					navigatorInitedWithLatestLibrary = true;
				} 
				catch
				{
					navigatorInitedWithLatestLibrary = false;
					// The library in registry is an invalid one,
					// so remove it from the LatestOpenedLibraries.
					NetNotesConfigurationSettings.RemoveRecentOpenedLibrary( libraryName );
				}
			}
			// The library in registry cannot be valid library.
			if ( ! navigatorInitedWithLatestLibrary )
			{
				// If the recent library could not be opened, the default library option is tried.
				// On success it is recorded as recently opened; on failure the option is cleared
				// and the path is dropped from the recent list, so the next start does not try it
				// again.
				libraryName = NetNotesOptionSettings.DefaultLibrary;
				if ( libraryName != null && libraryName.Length > 0 )
				{
					try 
					{
						InitNavigator( libraryName );
						NetNotesConfigurationSettings.PersisentRecentOpenedLibrary( libraryName );
					} 
					catch
					{
						NetNotesOptionSettings.DefaultLibrary = string.Empty;
						NetNotesConfigurationSettings.RemoveRecentOpenedLibrary( libraryName );
					}
				}
			}

			// If the library has not initialized yet, raise the _OpenLibaryButton.Click event
			if ( _currentLibraryNode == null )
			{
				// Raises the button's Click handler so the user can pick a library.
				// _currentLibraryNode can still be null afterwards, and every later step checks
				// for that.
				_openLibraryButton.PerformClick();
			}

			// Try to make it focus on the folder which was focusing on last named open

			if ( _currentLibraryNode != null )
			{
				// The saved folder is stored per library path. A path equal to the library's own
				// path, ignoring case, selects the library node itself; otherwise the node is
				// looked up by path.
				string folderPath = NetNotesConfigurationSettings.GetLatestOpenedFolder( _currentLibraryNode.Path );
				if ( folderPath != null && folderPath.Length > 0 )
				{
					NavigatorTreeNode tempNode = null;

					if ( string.Compare( _currentLibraryNode.Path, folderPath, true ) == 0 )
					{
						tempNode = _currentLibraryNode;
					}
					else
					{
						tempNode = _currentLibraryNode.FindNodeByPathW( folderPath, true );
					}

					if ( tempNode != null ) 
					{
						try 
						{
							// Child-loading errors are ignored here; IsWrong then decides whether
							// the node may be selected.
							tempNode.LoadChildNodes( false, false, true, false );
						} 
						catch
						{
						}

						// Make it focused
						if ( ! tempNode.IsWrong )
						{
							_navigatorTreeView.SelectedNode = tempNode;
						}
					}
				}
			}

			if ( _currentSelectedNode != null && ! _currentSelectedNode.IsArticle )
			{
				_descStatusBarPanel.Text = _currentSelectedNode.RelativePath;
			}
			else
			{
				_descStatusBarPanel.Text = NetNotesConfigurationSettings.ResourceManager.GetString( "Message.Ready" );
			}

			// Called after selection and status are settled, so the command enabled states reflect
			// the restored node.
			this._commandManager.UpdateCommandStatus();

			// Attached only after the width set above, so that initial sizing does not fire the
			// handler.
			_navigatorBarView.SizeChanged += new EventHandler( Navigator_SizeChanged );

			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

			// The "MyNotes" folder beside the calling assembly. For a location
			// "C:\App\Importer.exe", LastIndexOf plus one keeps "C:\App\", which gives
			// "C:\App\MyNotes". A library at that path, matched ignoring case, is made read-only.
			string defaultContainerPath = System.Reflection.Assembly.GetCallingAssembly().Location;
			string containerPath = defaultContainerPath.Substring( 0, defaultContainerPath.LastIndexOf( DirectoryManager.DirectorySeparatorChar ) + 1 ) + "MyNotes";

			if ( _currentLibraryNode != null && string.Compare( CurrentLibraryNode.Path, containerPath, true ) == 0 )
			{
				CurrentLibraryNode.ReadOnly = true;
			}

			// Versions are compared as strings ignoring case; a negative result means the
			// library's version sorts before the current one, and it triggers the upgrade path.
			if ( _currentLibraryNode != null && string.Compare( _currentLibraryNode.LibraryVersion, NetNotesConfigurationSettings.CurrentLibraryVersion, true ) < 0 )
			{
				// The two line-break strings fill the format placeholders in the resource message.
				string message = string.Format( NetNotesConfigurationSettings.ResourceManager.GetString( "Message.LibraryVersionObsoleted" ), "\n\n", "\n" );
				string caption = NetNotesConfigurationSettings.ResourceManager.GetString( "Message.LibraryUpgrade" );

				DialogResult result = MessageBox.Show( this, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Information );
				if ( result == DialogResult.OK )
				{
					// A backup is offered before the upgrade dialog, and the library node is
					// collapsed between the two. Each dialog is disposed in a finally block even
					// if showing it throws.
					BackupLibraryDialog backupDlg = new BackupLibraryDialog( this.CurrentLibraryNode );
					try
					{
						backupDlg.ShowDialog( this );
					}
					finally
					{
						if ( backupDlg != null )
						{
							backupDlg.Dispose();
						}
					}

					CurrentLibraryNode.Collapse();

					UpgradeLibraryDialog upgradeLibraryDlg = new UpgradeLibraryDialog( this.CurrentLibraryNode, "Importer" );
					try
					{
						upgradeLibraryDlg.ShowDialog( this );
					}
					finally
					{
						if ( upgradeLibraryDlg != null )
						{
							upgradeLibraryDlg.Dispose();
						}
					}
				}
			}
		}

		/// <summary>
		/// Adds a library only when no top-level tree node already has a library path equal to
		/// libraryName, ignoring case. When one exists, nothing changes, including
		/// _currentLibraryNode. Failures leave tree updating ended and are rethrown, so the callers
		/// in OnLoad can fall back to another library.
		/// </summary>
		public void InitNavigator( string libraryName )
		{
			try 
			{
				bool	libraryNodeInNavigator = false;

				foreach ( NavigatorTreeNode node in _navigatorTreeView.Nodes )
				{
					if ( string.Compare( node.LibraryNode.Path, libraryName, true ) == 0 )
					{
						libraryNodeInNavigator = true;
						break;
					}
				}

				bool addNewLib = false;

				if ( ! libraryNodeInNavigator ) // has not been in the navigator means a new library
				{
					addNewLib = true;
				}

				if ( addNewLib )
				{
					_navigatorTreeView.BeginUpdate();

					_currentLibraryNode = new NavigatorTreeNode( libraryName );
					_navigatorTreeView.Nodes.Add( _currentLibraryNode );

                    // For compatibility for the upgradling libraries and old libraries where the DefaultForder has not been created yet,
                    // a RecycleBin node will be added to library node here if it doesn't exist.
                	NavigatorTreeNode recycleBin = _currentLibraryNode.GetRecycleBinNode();

                	string realName = NetNotesOptionSettings.DefaultRecycleBinName;

                	if ( recycleBin == null )
                	{
                		// A missing recycle bin is created under a fresh GUID with the name set in
                		// the options. Both the library and the new node are saved so the change
                		// persists.
                		recycleBin = new NavigatorTreeNode( Guid.NewGuid().ToString(), NavigatorTreeNodeType.RecycleBin, realName );
                		_currentLibraryNode.AddNode( recycleBin, false, false );

                		_currentLibraryNode.Save();
                		recycleBin.Save();
                	}
                	else if ( recycleBin.Text != realName ) // It means the option setting has changed
                	{
                		// Path is read before and after the rename because it follows the node
                		// text. A bin named "Old" with the option set to "Trash" moves the folder
                		// from ".../Old" to ".../Trash" after both nodes are saved.
                		string source = recycleBin.Path;
                		recycleBin.Text = realName;
                		string target = recycleBin.Path;

						_currentLibraryNode.Save();
						recycleBin.Save();

						DirectoryManager.Move( source, target );
                	}

                	try 
                	{
                		// added recyclebin node, default forder node
                		recycleBin.LoadChildNodes( false, false, true, false );
                	} 
                	catch
                	{
                	}

					// The new library becomes the selected node and is expanded.
					_navigatorTreeView.SelectedNode = _currentLibraryNode;
					_currentLibraryNode.Expand();

                    string defaultContainerPath = System.Reflection.Assembly.GetCallingAssembly().Location;
                    string containerPath = defaultContainerPath.Substring( 0, defaultContainerPath.LastIndexOf( DirectoryManager.DirectorySeparatorChar ) + 1 ) + "MyNotes";

                    // Same read-only rule for the "MyNotes" folder beside the assembly as in
                    // OnLoad.
                    if ( _currentLibraryNode != null && string.Compare( _currentLibraryNode.Path, containerPath, true ) == 0 )
                    {
                        _currentLibraryNode.ReadOnly = true;
                    }

					// Under a trial license, articles are counted up to the license's threshold
					// value and the count is stored in ShowRemindDlgNum; otherwise that value is
					// reset to 0.
					if ( NetNotesConfigurationSettings.LicenseManager.StaticLicense.IsTrial )
					{
						// calc the articles' num 
						if ( _currentLibraryNode != null )
						{
							int articleCounts = _currentLibraryNode.CountArticleNode( true, (int)NetNotesConfigurationSettings.LicenseManager.StaticLicense.ThresholdValue2 );
							NetNotesConfigurationSettings.ShowRemindDlgNum = articleCounts;
						}
					}
					else
					{
						NetNotesConfigurationSettings.ShowRemindDlgNum = 0;
					}

					_navigatorTreeView.EndUpdate();
				}
			} 
			catch ( Exception ex )
			{
                // Ends the BeginUpdate above so the tree does not stay frozen when an exception
                // escapes.
                _navigatorTreeView.EndUpdate();

				throw ex;
			}
		}

		/// <summary>
		/// Builds a library node that is not attached to the tree. The name is the last path
		/// segment and the root path is everything up to and including the last separator, so
		/// "D:\Libs\Work" gives name "Work" and root "D:\Libs\". Items are read from the library's
		/// contents file. A null path returns null. Any exception caught by the outer handler
		/// returns the node with whatever children were added before it.
		/// </summary>
		public NavigatorTreeNode LoadFavorites( string libraryVersion, string libraryPath )
		{
			NavigatorTreeNode libNode = null;

			if ( libraryPath != null )
			{
				libNode = new NavigatorTreeNode( Guid.NewGuid().ToString(), NavigatorTreeNodeType.Library, libraryPath.Substring( libraryPath.LastIndexOf( DirectoryManager.DirectorySeparatorChar ) + 1 ) );
				libNode.LibraryVersion = libraryVersion;

				libNode.LibraryRootPath = libraryPath.Substring( 0, libraryPath.LastIndexOf( DirectoryManager.DirectorySeparatorChar ) + 1 );

				try 
				{
					string favoriteFile;

					// The argument picks which file to open: versions 4.1, 4.0 and unrecognised
					// versions use the contents schema file, and 3.0 uses the favorites schema
					// file.
					switch ( libraryVersion )
					{
                        case NSConstants.LibraryVersion.Version_4_1:
						case NSConstants.LibraryVersion.Version_4_0:
							favoriteFile = libraryPath + DirectoryManager.DirectorySeparatorChar + NSConstants.FileName.ContentsSchema;
							break;

						case NSConstants.LibraryVersion.Version_3_0:
							favoriteFile = libraryPath + DirectoryManager.DirectorySeparatorChar + NSNewConstants.FileName.FavoritesSchema;
							break;

						default:
							favoriteFile = libraryPath + DirectoryManager.DirectorySeparatorChar + NSConstants.FileName.ContentsSchema;
							break;
					}

					if ( File.Exists( favoriteFile ) )
					{
						XmlDocument	doc = new XmlDocument();
						doc.Load( favoriteFile );

						XmlNode		netnotesNode = doc.SelectSingleNode( "/netnotes" );
						if ( netnotesNode == null )
						{
							throw new NavigatorTreeNodeException( "Wrong contents schema format found: " + favoriteFile );
						}
						string version = netnotesNode.Attributes["version"].Value;
						if ( version == null )
						{
							throw new NavigatorTreeNodeException( "Wrong contents schema format found: " + favoriteFile );
						}

						// From here the layout is chosen by the version attribute stored in the
						// file, not by the libraryVersion argument.
						switch ( version )
						{
                            case NSConstants.LibraryVersion.Version_4_1:
                                {
                                    // In the 4.1 layout, noteitem elements sit directly under the
                                    // root element.
                                    XmlNodeList		fxmlNodeList = netnotesNode.SelectNodes( "noteitem" );
                                    foreach ( XmlNode xmlNode in fxmlNodeList )
                                    {
                                        try 
                                        {
                                            // An item with no guid or name element throws inside
                                            // the per-item try and is skipped; the remaining items
                                            // still load.
                                            string guid = xmlNode.SelectSingleNode( "guid" ).InnerText;
                                            string name = xmlNode.SelectSingleNode( "name" ).InnerText;

                                            NavigatorTreeNode childNode = new NavigatorTreeNode( guid, NavigatorTreeNodeType.Article, name );
                                            libNode.AddNode( childNode, false, false );
                                        } 
                                        catch
                                        {
                                        }
                                    }
                                }
                                break;

							case NSConstants.LibraryVersion.Version_4_0:
								{
									// In the 4.0 layout, items sit under a noteitems element,
									// which must be present.
									XmlNode		noteItemsNode = doc.SelectSingleNode( "/netnotes/noteitems" );
									if ( noteItemsNode == null )
									{
										throw new NavigatorTreeNodeException( "Wrong contents schema format found: " + favoriteFile );
									}
									XmlNodeList		noteItems = noteItemsNode.SelectNodes( "noteitem" );
									foreach ( XmlNode xmlNode in noteItems )
									{
										try 
										{
											string guid = xmlNode.SelectSingleNode( "guid" ).InnerText;
											string name = xmlNode.SelectSingleNode( "name" ).InnerText;

											NavigatorTreeNode childNode = new NavigatorTreeNode( guid, NavigatorTreeNodeType.Article, name );
											libNode.AddNode( childNode, false, false );
										} 
										catch
										{
										}
									}
								}
								break;

							case NSConstants.LibraryVersion.Version_3_0:
								{
									// In the 3.0 layout, article elements sit under a favorites
									// element, which must be present.
									XmlNode		favoritesNode = doc.SelectSingleNode( "/netnotes/favorites" );
									if ( favoritesNode == null )
									{
										throw new NavigatorTreeNodeException( "Wrong contents schema format found: " + favoriteFile );
									}
									XmlNodeList		articles = favoritesNode.SelectNodes( "article" );
									foreach ( XmlNode articleNode in articles )
									{
										try 
										{
											string guid = articleNode.SelectSingleNode( "guid" ).InnerText;
											string name = articleNode.SelectSingleNode( "name" ).InnerText;

											NavigatorTreeNode child = new NavigatorTreeNode( guid, NavigatorTreeNodeType.Article, name );
											libNode.AddNode( child, false, false );
										} 
										catch
										{
										}
									}
								}
								break;

							default:
								throw new Exception( "Unsupported library verison found:" + libraryVersion );
						}
					}
					else
					{
						throw new FileNotFoundException( "The favorites file not found: " + favoriteFile );
					}
				} 
				catch ( Exception )
				{
				}
			}
			return libNode;
		}

		public void CreateRecentOpenedLibrariesMenuItem()
		{
		}


		/// <summary>
		/// Writes the library node's direct children, whatever their type, as the contents file in
		/// the given version's layout. The file goes inside the library folder and replaces any
		/// existing one. An unknown version throws before anything is saved.
		/// </summary>
		private void SaveFavorites( string libraryVersion, NavigatorTreeNode libNode )
		{
			XmlDocument doc = new XmlDocument();
			doc.AppendChild( doc.CreateElement( "netnotes" ) );

			XmlElement rootNode = doc.DocumentElement;
			rootNode.SetAttribute( "version", libraryVersion );
            switch ( libraryVersion )
            {
                case NSConstants.LibraryVersion.Version_4_1:
                    {
                        foreach ( NavigatorTreeNode childNode in libNode.Nodes )
                        {
                            XmlElement noteItemNode = doc.CreateElement( "noteitem" );

                            // Version 4.1 writes type, name and guid as child elements of each
                            // noteitem.
                            XmlElement	typeNode = doc.CreateElement( "type" );
                            XmlText     newNodeValue = doc.CreateTextNode( childNode.Type.ToString() );
                            typeNode.AppendChild( newNodeValue );
                            noteItemNode.AppendChild( typeNode );

                            XmlElement	nameNode = doc.CreateElement( "name" );
                            XmlText     nameNodeValue = doc.CreateTextNode( childNode.Text );
                            nameNode.AppendChild( nameNodeValue );
                            noteItemNode.AppendChild( nameNode );

                            XmlElement	guidNode = doc.CreateElement( "guid" );
                            XmlText     guidValue = doc.CreateTextNode( childNode.Guid );
                            guidNode.AppendChild( guidValue );
                            noteItemNode.AppendChild( guidNode );

                            rootNode.AppendChild( noteItemNode );
                        }

                        string favoritesPath = libNode.Path + DirectoryManager.DirectorySeparatorChar + NSConstants.FileName.ContentsSchema;
                        doc.Save( favoritesPath );
                    }
                    break;

                case NSConstants.LibraryVersion.Version_4_0:
                    {
                        XmlElement noteItemsNode = doc.CreateElement( NSConstants.ContentsSchemaElements.NoteItems );
                        rootNode.AppendChild( noteItemsNode );

                        foreach ( NavigatorTreeNode childNode in libNode.Nodes )
                        {
                            XmlElement newNode = doc.CreateElement( NSConstants.ContentsSchemaElements.NoteItem );
                            // Version 4.0 writes the type as an attribute; element names come from
                            // the schema constants.
                            newNode.SetAttribute( NSConstants.ContentsSchemaAttributes.Type, childNode.Type.ToString() );

                            XmlElement	nameNode = doc.CreateElement( NSConstants.ContentsSchemaElements.Name );
                            XmlText     nameNodeValue = doc.CreateTextNode( childNode.Text );
                            nameNode.AppendChild( nameNodeValue );
                            newNode.AppendChild( nameNode );

                            XmlElement	guidNode = doc.CreateElement( NSConstants.ContentsSchemaElements.Guid );
                            XmlText     guidValue = doc.CreateTextNode( childNode.Guid );
                            guidNode.AppendChild( guidValue );
                            newNode.AppendChild( guidNode );

                            noteItemsNode.AppendChild( newNode );
                        }

                        string fxmlPath = libNode.Path + DirectoryManager.DirectorySeparatorChar + NSConstants.FileName.ContentsSchema;
                        doc.Save( fxmlPath );
                    }
                    break;

                case NSConstants.LibraryVersion.Version_3_0:
                    {
                        // Version 3.0 stores only name and guid for each item, with no type.
                        XmlElement favoritesNode = doc.CreateElement( NSNewConstants.Favorites.Favorites );
                        rootNode.AppendChild( favoritesNode );

                        foreach ( NavigatorTreeNode childNode in libNode.Nodes )
                        {
                            XmlElement newNode = doc.CreateElement( NSNewConstants.Favorites.Article );

                            XmlElement	nameNode = doc.CreateElement( NSNewConstants.Favorites.Name );
                            XmlText     nameNodeValue = doc.CreateTextNode( childNode.Text );
                            nameNode.AppendChild( nameNodeValue );
                            newNode.AppendChild( nameNode );

                            XmlElement	guidNode = doc.CreateElement( NSNewConstants.Favorites.Guid );
                            XmlText     guidValue = doc.CreateTextNode( childNode.Guid );
                            guidNode.AppendChild( guidValue );
                            newNode.AppendChild( guidNode );

                            favoritesNode.AppendChild( newNode );
                        }


                        string fxmlPath = libNode.Path + DirectoryManager.DirectorySeparatorChar + NSNewConstants.FileName.FavoritesSchema;
                        doc.Save( fxmlPath );
                    }
                    break;

                default:
                    throw new Exception( "Unsupported library version found: " + libraryVersion );

            }
		}

		/// <summary>
		/// Always writes in the current library version's layout, whatever layout the file had
		/// before.
		/// </summary>
		private void SaveFavorites( NavigatorTreeNode libNode )
		{
			this.SaveFavorites( NetNotesConfigurationSettings.CurrentLibraryVersion, libNode );
		}

		public void UpgradeFavorite( string libPath )
		{
		}

		/// <summary>
		/// Rewrites the library's contents file in the current version's layout; a null node is
		/// ignored.
		/// </summary>
		public void UpgradeFavorite( NavigatorTreeNode favoriteNode )
		{
			if ( favoriteNode != null )
			{
				this.SaveFavorites( favoriteNode );
			}
		}

		/// <summary>
		/// Disposes the designer component container only on explicit disposal, then lets the base
		/// form release its own resources.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}



	}
}
