/*
 * Sets the captions of the main menu and of the navigator, editor, favourites and search-result
 * context menus from resource strings keyed "MenuItem.*" in the current language. Every statement
 * reads one string from NetNotesConfigurationSettings.ResourceManager and assigns it to one item's
 * Text, so the order of the statements does not matter. Running the method again after a language
 * change relabels the same items in place. Many keys are shared: a command offered both in the
 * main menu and in a context menu takes its caption from one key, so changing that key's text
 * changes every place that shows it.
 */
using System;
using System.Windows.Forms;
using Calterix.NetNotes.Configuration;

namespace Calterix.NetNotes
{
	public partial class MainForm : Form
	{
		/// <summary>
		/// Gives the main menu and the context menus their texts in the current language;
		/// PopulateLanguage calls it before the toolbar tips. The attachment and article-source
		/// items of the editor context menu are named when that menu opens.
		/// </summary>
		private void PopuldateMenuItems()
		{
			// The File menu comes first: its top item, the New submenu with its three entries,
			// then opening, closing, saving, printing, the two recent-item lists and Exit.
			_fileMainMenuItem.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.File");
			_newMenuItem.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.New");
			// The entries under New use the short keys "Article", "Folder" and "Library", because
			// the parent New item already supplies the verb; the context menus, which have no such
			// parent, use "NewArticle" and "NewFolder" below.
			_newArticleMainMenuItem.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.Article");
			_newFolderMainMenuItem.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.Folder");
			_newLibraryMainMenuItem.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.Library");
			_openLibraryMainMenuItem.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.OpenLibrary");
			_closeLibraryMainMenuItem.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.CloseLibrary");
			_saveMainMenuItem.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.Save");
			_saveAsMainMenuItem.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.SaveAs");
			_saveAsLibraryMainMenuItem.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.SaveAsLibrary");
			_printPreviewMainMenuItem.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.PrintPreview");
			_printMainMenuItem.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.Print");
			_recentArticlesMainMenuItem.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.RecentArticles");
			_recentLibrariesMainMenuItem.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.RecentLibraries");
			_exitMainMenuItem.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.Exit");
			// The Edit menu covers clipboard, undo and redo, find and replace, and the library
			// commands that also appear in the navigator's context menu.
			_editMainMenuItem.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.Edit");
			_undoMainMenuItem.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.Undo");
			_redoMainMenuItem.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.Redo");
			_cutMainMenuItem.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.Cut");
			_copyMainMenuItem.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.Copy");
			_pasteMainMenuItem.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.Paste");
			_selectAllMainMenuItem.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.SelectAll");
			_findMainMenuItem.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.Find");
			_replaceMainMenuItem.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.Replace");
			_contentMainMenuItem.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.Content");
			_deleteMainMenuItem.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.Delete");
			_renameMainMenuItem.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.Rename");
			_refreshMainMenuItem.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.Refresh");
			_expandMainMenuItem.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.Expand");
			_collapseMainMenuItem.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.Collapse");
			_addToFavoritesMainMenuItem.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.AddToFavorites");
			// The zip-and-email item's caption comes from the "EmailToFriends" key, and so do its
			// context-menu twins further down; the field name and the key differ, so search by the
			// key when changing the wording.
			_zipAndEmailMainMenuItem.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.EmailToFriends");
			_addKeywordsMainMenuItem.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.AddKeywords");
			_assignRatingMainMenuItem.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.AssignRating");
			_propertyMainMenuItem.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.Property");
			// The View menu holds the pane toggles (toolbar, navigator, search results, status
			// bar), the view and edit modes, and the Sort By submenu.
			_viewMainMenuItem.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.View");
			_toolBarMainMenuItem.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.ToolBar");
			_navigatorMainMenuItem.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.Navigator");
			_searchResultsMainMenuItem.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.SearchResults");
			_statusBarMainMenuItem.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.StatusBar");
			_viewModeMainMenuItem.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.ViewMode");
			_editModeMainMenuItem.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.EditMode");
			_sortByMainMenuItem.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.SortBy");
			// Each of the three sort criteria has its own Ascending and Descending children, and
			// all six reuse the same two keys. Renaming one key therefore changes the wording
			// under every criterion.
			_sortByNameMainMenuItem.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.Name");
			_sortByNameAMainMenuItem.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.Ascending");
			_sortByNameDMainMenuItem.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.Descending");
			// Sorting by time is captioned with the "Modified" key, not a key named after time.
			_sortByTimeMainMenuItem.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.Modified");
			_sortByTimeAMainMenuItem.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.Ascending");
			_sortByTimeDMainMenuItem.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.Descending");
			_sortByRatingMainMenuItem.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.Rating");
			_sortByRatingAMainMenuItem.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.Ascending");
			_sortByRatingDMainMenuItem.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.Descending");
			// The Tools menu holds backup, merge, emptying the recycle bin and options; the
			// empty-recycle-bin key is shared with the navigator's context menu.
			_toolsMainMenuItem.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.Tools");
			_backupLibraryMainMenuItem.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.BackupLibrary");
			_mergeLibrariesMainMenuItem.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.MergeLibraries");
			_emptyRecycleBinMainMenuItem.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.EmptyRecycleBin");
			_optionsMainMenuItem.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.Options");
			// The Help menu; the registration and About items use keys that carry the full product
			// name.
			_helpMainMenuItem.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.Help");
			_contentsAndIndexMainMenuItem.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.ContentsAndIndex");
			_onlineSupportMainMenuItem.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.OnlineSupport");
			_sendFeedbackMainMenuItem.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.SendFeedback");
			_registrationMainMenuItem.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.RegisterCalterixNetNotes");
			_aboutMainMenuItem.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.AboutCalterixNetNotes");
			// The navigator's context menu starts here. Its entries reuse the main-menu keys
			// except for the two New entries, whose longer keys stand alone without a parent item.
			_newArticleContextMenuItem.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.NewArticle");
			_newFolderContextMenuItem.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.NewFolder");
			_findContextMenuItem.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.Find");
			_replaceContextMenuItem.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.Replace");
			_deleteContextMenuItem.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.Delete");
			_renameContextMenuItem.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.Rename");
			_refreshContextMenuItem.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.Refresh");
			_expandContextMenuItem.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.Expand");
			_collapseContextMenuItem.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.Collapse");
			// The add-to-favourites item of each context menu (navigator, editor, search results)
			// reads the same "AddToFavorites" key as the main menu.
			_addToFavoritesContentCtxMenuItem.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.AddToFavorites");
			_zipAndEmailContextMenuItem.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.EmailToFriends");
			// The navigator's rating item uses the same "AssignRating" key as the main menu and
			// editor items.
			_assignRatingNavCtxMenuItem.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.AssignRating");
			_emptyRecycleBinContextMenuItem.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.EmptyRecycleBin");
			_propertyContextMenuItem.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.Property");
			// The editor's context menu starts here; it repeats clipboard, find, favourites,
			// email, keyword, rating, refresh, save, print and property commands under their
			// main-menu keys.
			_cutEditorContextMenuItem.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.Cut");
			_CopyEditorContextMenuItem.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.Copy");
			_pasteEditorContextMenuItem.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.Paste");
			_findEditorContextMenuItem.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.Find");
			_selectAllEditorContextMenuItem.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.SelectAll");
			_addToFavoritesEditorCtxMenuItem.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.AddToFavorites");
			_zipAndEmailEditorContextMenuItem.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.EmailToFriends");
			_addKeywordsEditorCtxMenuItem.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.AddKeywords");
			_assignRatingEditorCtxMenuItem.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.AssignRating");
			_refreshEditorContextMenuItem.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.Refresh");
			_saveEditorContextMenuItem.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.Save");
			_printEditorContextMenuItem.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.Print");
			_propertyEditorContextMenuItem.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.Property");
			// The favourites pane's only item reuses the generic "Delete" key.
			_deleteFavoritesCtxMenuItem.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.Delete");
			// The search-results pane's context menu; "EmptySearchResults" is the one key here
			// that no other menu uses.
			_addToFavoritesSearchResultCtxMenuItem.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.AddToFavorites");
			_emptySearchResultCtxMenuItem.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.EmptySearchResults");
		}
	}
}
