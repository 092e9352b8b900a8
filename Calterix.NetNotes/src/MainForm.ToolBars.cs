/*
 * Sets the tooltip text on this form's toolbar buttons and fills three of its image lists, looking
 * up every string and image by key in the shared NetNotesConfigurationSettings.ResourceManager.
 * AddToolBarTips works apart from the images and only assigns text to button fields that already
 * exist, so the buttons must be created before it runs. PopulateImgeList runs the three image-list
 * fillers. Each filler appends images in a fixed order, so an image's position in its list comes
 * from the order of the Add calls and not from its key. Nothing here keeps state of its own beyond
 * the controls it updates.
 */
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Text;
using System.Resources;

using Calterix.NetNotes.Configuration;

namespace Calterix.NetNotes 
{
	public partial class MainForm : System.Windows.Forms.Form
	{
		#region Class methods

		/// <summary>
		/// Gives each button a tooltip by looking up a "ToolTip." key. GetString without a culture
		/// argument uses the current UI culture, so the text follows that culture at the time of
		/// the call. A key with no entry makes GetString return null, which leaves that button
		/// without tooltip text instead of failing. An entry that exists but is not a string makes
		/// GetString throw, and the assignments after it are then skipped. Every button field used
		/// here must be non-null when this runs, or the method stops part way.
		/// </summary>
		private void AddToolBarTips()
		{
			/* File */

			this.btnFileNewArticle.ToolTipText				= NetNotesConfigurationSettings.ResourceManager.GetString("ToolTip.NewArticle");
			// Keys are matched exactly, case included, so a renamed resource entry leaves its
			// button without tooltip text rather than raising an error.
			this.btnFileNewFolder.ToolTipText				= NetNotesConfigurationSettings.ResourceManager.GetString("ToolTip.NewFolder");
			this.btnFileNewLibrary.ToolTipText				= NetNotesConfigurationSettings.ResourceManager.GetString("ToolTip.NewLibrary");

			this._openLibraryToolBarButton.ToolTipText		= NetNotesConfigurationSettings.ResourceManager.GetString("ToolTip.OpenLibrary");

			this._saveToolBarButton.ToolTipText				= NetNotesConfigurationSettings.ResourceManager.GetString("ToolTip.Save");

			this._previewToolBarButton.ToolTipText			= NetNotesConfigurationSettings.ResourceManager.GetString("ToolTip.Preview");
			this._printToolBarButton.ToolTipText			= NetNotesConfigurationSettings.ResourceManager.GetString("ToolTip.Print");

			this._exitToolBarButton.ToolTipText				= NetNotesConfigurationSettings.ResourceManager.GetString("ToolTip.Exit");

			/* Edit */

			this._cutToolBarButton.ToolTipText				= NetNotesConfigurationSettings.ResourceManager.GetString("ToolTip.Cut");
			this._copyToolBarButton.ToolTipText				= NetNotesConfigurationSettings.ResourceManager.GetString("ToolTip.Copy");
			this._pasteToolBarButton.ToolTipText			= NetNotesConfigurationSettings.ResourceManager.GetString("ToolTip.Paste");

			this._undoToolBarButton.ToolTipText				= NetNotesConfigurationSettings.ResourceManager.GetString("ToolTip.Undo");
			this._redoToolBarButton.ToolTipText				= NetNotesConfigurationSettings.ResourceManager.GetString("ToolTip.Redo");

			this._findToolBarButton.ToolTipText				= NetNotesConfigurationSettings.ResourceManager.GetString("ToolTip.Find");

			this._deleteToolBarButton.ToolTipText			= NetNotesConfigurationSettings.ResourceManager.GetString("ToolTip.Delete");

			/* View */

			this._expandToolBarButton.ToolTipText			= NetNotesConfigurationSettings.ResourceManager.GetString("ToolTip.Expand");
			// These two buttons share their key names with the Expand and Collapse images, which
			// sit at indices 16 and 17 of the main toolbar image list.
			this._collapseToolBarButton.ToolTipText			= NetNotesConfigurationSettings.ResourceManager.GetString("ToolTip.Collapse");

			this._refreshToolBarButton.ToolTipText			= NetNotesConfigurationSettings.ResourceManager.GetString("ToolTip.Refresh");

			/* Tools */

			this._emailToolBarButton.ToolTipText			= NetNotesConfigurationSettings.ResourceManager.GetString("ToolTip.Email");

			this._addKeywordsToolBarButton.ToolTipText 		= NetNotesConfigurationSettings.ResourceManager.GetString("ToolTip.AddKeywords");
			this._assignRatingToolBarButton.ToolTipText		= NetNotesConfigurationSettings.ResourceManager.GetString("ToolTip.AssignRating");
			// This key is spelled "AddToFavourites", while the image key in
			// PopulateMainToolBarImageList is "Image.Favorites". The two lookups are independent,
			// so each spelling has to match its own resource entry.
			this._addToFavoritesToolBarButton.ToolTipText	= NetNotesConfigurationSettings.ResourceManager.GetString("ToolTip.AddToFavourites");

			this._propertyToolBarButton.ToolTipText			= NetNotesConfigurationSettings.ResourceManager.GetString("ToolTip.Property");

			// No image key named BackupLibrary appears in PopulateMainToolBarImageList. Tooltip
			// text and icons are set separately, so a button can get one without the other.
			this._backupLibraryToolBarButton.ToolTipText	= NetNotesConfigurationSettings.ResourceManager.GetString("ToolTip.BackupLibrary");
			this._mergeLibraryToolBarButton.ToolTipText		= NetNotesConfigurationSettings.ResourceManager.GetString("ToolTip.MergeLibrary");

			this._optionSettingsToolBarButton.ToolTipText	= NetNotesConfigurationSettings.ResourceManager.GetString("ToolTip.Options");

			/* Window */

			this._navigatorToolBarButton.ToolTipText		= NetNotesConfigurationSettings.ResourceManager.GetString("ToolTip.Navigator");
			this._searchResultsToolBarButton.ToolTipText	= NetNotesConfigurationSettings.ResourceManager.GetString("ToolTip.SearchResults");

			this._viewModeToolBarButton.ToolTipText			= NetNotesConfigurationSettings.ResourceManager.GetString("ToolTip.ViewMode");
			this._editModeToolBarButton.ToolTipText			= NetNotesConfigurationSettings.ResourceManager.GetString("ToolTip.EditMode");

			/* Format */

			this._boldToolBarButton.ToolTipText				= NetNotesConfigurationSettings.ResourceManager.GetString("ToolTip.Bold");
			this._italicToolBarButton.ToolTipText			= NetNotesConfigurationSettings.ResourceManager.GetString("ToolTip.Italic");
			this._underlineToolBarButton.ToolTipText		= NetNotesConfigurationSettings.ResourceManager.GetString("ToolTip.Underline");

			this._alignLeftToolBarButton.ToolTipText		= NetNotesConfigurationSettings.ResourceManager.GetString("ToolTip.AlignLeft");
			this._alignCenterToolBarButton.ToolTipText		= NetNotesConfigurationSettings.ResourceManager.GetString("ToolTip.AlignCenter");
			this._alignRightToolBarButton.ToolTipText		= NetNotesConfigurationSettings.ResourceManager.GetString("ToolTip.AlignRight");

			this._bulletToolBarButton.ToolTipText			= NetNotesConfigurationSettings.ResourceManager.GetString("ToolTip.Bullets");
			this._numberingToolBarButton.ToolTipText		= NetNotesConfigurationSettings.ResourceManager.GetString("ToolTip.Numbering");

			/* Font Color */

			this._btnFormatForeColorBlack.ToolTipText		= NetNotesConfigurationSettings.ResourceManager.GetString("ToolTip.FontColorBlack");
			// The sixteen foreground colour buttons follow the same colour order as the ForeColor
			// images in PopulateFormatToolBarImageList. A colour added here needs its own
			// "ToolTip.FontColor" entry, and a matching image if it has an icon.
			this._btnFormatForeColorBlue.ToolTipText		= NetNotesConfigurationSettings.ResourceManager.GetString("ToolTip.FontColorBlue");
			this._btnFormatForeColorBrightGreen.ToolTipText	= NetNotesConfigurationSettings.ResourceManager.GetString("ToolTip.FontColorBrightGreen");
			this._btnFormatForeColorDarkBlue.ToolTipText	= NetNotesConfigurationSettings.ResourceManager.GetString("ToolTip.FontColorDarkBlue");
			this._btnFormatForeColorDarkRed.ToolTipText		= NetNotesConfigurationSettings.ResourceManager.GetString("ToolTip.FontColorDarkRed");
			this._btnFormatForeColorDarkYellow.ToolTipText	= NetNotesConfigurationSettings.ResourceManager.GetString("ToolTip.FontColorDarkYellow");
			this._btnFormatForeColorGray.ToolTipText		= NetNotesConfigurationSettings.ResourceManager.GetString("ToolTip.FontColorGray");
			this._btnFormatForeColorGreen.ToolTipText		= NetNotesConfigurationSettings.ResourceManager.GetString("ToolTip.FontColorGreen");
			this._btnFormatForeColorLightGray.ToolTipText	= NetNotesConfigurationSettings.ResourceManager.GetString("ToolTip.FontColorLightGray");
			this._btnFormatForeColorPink.ToolTipText		= NetNotesConfigurationSettings.ResourceManager.GetString("ToolTip.FontColorPink");
			this._btnFormatForeColorRed.ToolTipText			= NetNotesConfigurationSettings.ResourceManager.GetString("ToolTip.FontColorRed");
			this._btnFormatForeColorTeal.ToolTipText		= NetNotesConfigurationSettings.ResourceManager.GetString("ToolTip.FontColorTeal");
			this._btnFormatForeColorTurquoise.ToolTipText	= NetNotesConfigurationSettings.ResourceManager.GetString("ToolTip.FontColorTurquoise");
			this._btnFormatForeColorViolet.ToolTipText		= NetNotesConfigurationSettings.ResourceManager.GetString("ToolTip.FontColorViolet");
			this._btnFormatForeColorWhite.ToolTipText		= NetNotesConfigurationSettings.ResourceManager.GetString("ToolTip.FontColorWhite");
			this._btnFormatForeColorYellow.ToolTipText		= NetNotesConfigurationSettings.ResourceManager.GetString("ToolTip.FontColorYellow");

			/* Back Color */

			this._btnFormatBackColorBlack.ToolTipText		= NetNotesConfigurationSettings.ResourceManager.GetString("ToolTip.BackColorBlack");
			// Background colour buttons use the "ToolTip.BackColor" prefix. The foreground
			// tooltips use "ToolTip.FontColor", while their image keys use "Image.ForeColor", so
			// each prefix has to be kept as it stands.
			this._btnFormatBackColorBlue.ToolTipText		= NetNotesConfigurationSettings.ResourceManager.GetString("ToolTip.BackColorBlue");
			this._btnFormatBackColorBrightGreen.ToolTipText	= NetNotesConfigurationSettings.ResourceManager.GetString("ToolTip.BackColorBrightGreen");
			this._btnFormatBackColorDarkBlue.ToolTipText	= NetNotesConfigurationSettings.ResourceManager.GetString("ToolTip.BackColorDarkBlue");
			this._btnFormatBackColorDarkRed.ToolTipText		= NetNotesConfigurationSettings.ResourceManager.GetString("ToolTip.BackColorDarkRed");
			this._btnFormatBackColorDarkYellow.ToolTipText	= NetNotesConfigurationSettings.ResourceManager.GetString("ToolTip.BackColorDarkYellow");
			this._btnFormatBackColorGray.ToolTipText		= NetNotesConfigurationSettings.ResourceManager.GetString("ToolTip.BackColorGray");
			this._btnFormatBackColorGreen.ToolTipText		= NetNotesConfigurationSettings.ResourceManager.GetString("ToolTip.BackColorGreen");
			this._btnFormatBackColorLightGray.ToolTipText	= NetNotesConfigurationSettings.ResourceManager.GetString("ToolTip.BackColorLightGray");
			this._btnFormatBackColorPink.ToolTipText		= NetNotesConfigurationSettings.ResourceManager.GetString("ToolTip.BackColorPink");
			this._btnFormatBackColorRed.ToolTipText			= NetNotesConfigurationSettings.ResourceManager.GetString("ToolTip.BackColorRed");
			this._btnFormatBackColorTeal.ToolTipText		= NetNotesConfigurationSettings.ResourceManager.GetString("ToolTip.BackColorTeal");
			this._btnFormatBackColorTurquoise.ToolTipText	= NetNotesConfigurationSettings.ResourceManager.GetString("ToolTip.BackColorTurquoise");
			this._btnFormatBackColorViolet.ToolTipText		= NetNotesConfigurationSettings.ResourceManager.GetString("ToolTip.BackColorViolet");
			this._btnFormatBackColorWhite.ToolTipText		= NetNotesConfigurationSettings.ResourceManager.GetString("ToolTip.BackColorWhite");
			this._btnFormatBackColorYellow.ToolTipText		= NetNotesConfigurationSettings.ResourceManager.GetString("ToolTip.BackColorYellow");
		}

		/// <summary>
		/// Fills all three image lists. Each filler only appends, so calling this a second time
		/// adds a second copy of every image after the first. Earlier indices stay the same, but
		/// each list's count doubles. If a cast fails part way, the lists keep the images added
		/// before the failure and the later fillers do not run.
		/// </summary>
		private void PopulateImgeList()
		{
			// The three lists are separate, so the order of these calls affects no index. Only the
			// order of Add calls inside each method matters.
			this.PopulateMainToolBarImageList();
			this.PopulateFormatToolBarImageList();
			this.PopulateNavigatorImageList();
		}

		/// <summary>
		/// Appends 39 images to the main toolbar list in call order, from NewArticle at 0 and Save
		/// at 4 through Exit at 7 to NetNotes16 at 38. GetObject returns an object, so each result
		/// is cast to Image. An entry stored as another type throws InvalidCastException and stops
		/// the rest of the list from loading.
		/// </summary>
		private void PopulateMainToolBarImageList()
		{
			// This first image gets index 0 only if the list is still empty. Any images already in
			// the list, such as those from an earlier call, would push every index in this method
			// up by their count.
			this._mainToolBarImageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.NewArticle"));
			this._mainToolBarImageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.NewFolder"));
			this._mainToolBarImageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.NewLibrary"));
			this._mainToolBarImageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.OpenLibrary"));
			this._mainToolBarImageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.Save"));
			this._mainToolBarImageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.Preview"));
			this._mainToolBarImageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.Print"));
			this._mainToolBarImageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.Exit"));
			this._mainToolBarImageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.Cut"));
			this._mainToolBarImageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.Copy"));
			this._mainToolBarImageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.Paste"));
			this._mainToolBarImageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.Undo"));
			this._mainToolBarImageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.Redo"));
			this._mainToolBarImageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.Find"));
			this._mainToolBarImageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.Delete"));
			// Refresh is at 15, ahead of Expand at 16 and Collapse at 17. That differs from the
			// order of the View section in AddToolBarTips, so read indices from this list and not
			// from the tooltip order.
			this._mainToolBarImageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.Refresh"));
			this._mainToolBarImageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.Expand"));
			this._mainToolBarImageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.Collapse"));
			this._mainToolBarImageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.Email"));
			this._mainToolBarImageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.ZipBmp"));
			this._mainToolBarImageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.Key"));
			this._mainToolBarImageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.Rating"));
			this._mainToolBarImageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.Favorites"));
			this._mainToolBarImageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.Property"));
			this._mainToolBarImageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.MergeLibrary"));
			this._mainToolBarImageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.OptionSettings"));
			this._mainToolBarImageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.ViewNavigator"));
			this._mainToolBarImageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.ViewSearchResults"));
			this._mainToolBarImageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.ViewMode"));
			this._mainToolBarImageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.EditMode"));
			// Inserting an image anywhere but the end shifts every later index by one. For
			// example, a new entry placed before PageProperty would move PageProperty from 30 to
			// 31 and NetNotes16 from 38 to 39. Appending after NetNotes16 leaves all existing
			// indices unchanged.
			this._mainToolBarImageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.PageProperty"));
			this._mainToolBarImageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.LibraryProperty"));
			// Help at 32 and OnlineSupport at 33 have no ToolTip key in AddToolBarTips, so this
			// list and the tooltip list cannot be matched up by position.
			this._mainToolBarImageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.Help"));
			this._mainToolBarImageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.OnlineSupport"));
			this._mainToolBarImageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.AttachmentLink"));
			this._mainToolBarImageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.EmptyRecycleBin"));
			this._mainToolBarImageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.Attachment"));
			this._mainToolBarImageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.ArticleSourceEditor"));
			this._mainToolBarImageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.NetNotes16"));
		}

		/// <summary>
		/// Appends 40 images in three blocks: formatting at 0 to 7 (Bold 0 through Numbering 7),
		/// foreground colours at 8 to 23, and background colours at 24 to 39. Both colour blocks
		/// use the same colour order, so a colour's background index is its foreground index plus
		/// 16. Red, for example, is at 18 as a foreground and 34 as a background.
		/// </summary>
		private void PopulateFormatToolBarImageList()
		{
			this._formatToolBarImageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.Bold"));
			this._formatToolBarImageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.Italic"));
			this._formatToolBarImageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.Underline"));
			this._formatToolBarImageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.AlignLeft"));
			this._formatToolBarImageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.AlignCenter"));
			this._formatToolBarImageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.AlignRight"));
			this._formatToolBarImageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.Bullets"));
			this._formatToolBarImageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.Numbering"));
			// The foreground block starts at 8 because the eight formatting images come first. A
			// formatting image added before this line would push all 32 colour images up by one.
			this._formatToolBarImageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.ForeColorBlack"));
			this._formatToolBarImageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.ForeColorBlue"));
			this._formatToolBarImageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.ForeColorBrightGreen"));
			this._formatToolBarImageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.ForeColorDarkBlue"));
			this._formatToolBarImageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.ForeColorDarkRed"));
			this._formatToolBarImageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.ForeColorDarkYellow"));
			this._formatToolBarImageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.ForeColorGray"));
			this._formatToolBarImageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.ForeColorGreen"));
			this._formatToolBarImageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.ForeColorLightGray"));
			this._formatToolBarImageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.ForeColorPink"));
			this._formatToolBarImageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.ForeColorRed"));
			this._formatToolBarImageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.ForeColorTeal"));
			this._formatToolBarImageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.ForeColorTurquoise"));
			this._formatToolBarImageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.ForeColorViolet"));
			this._formatToolBarImageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.ForeColorWhite"));
			this._formatToolBarImageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.ForeColorYellow"));
			// The background block starts at 24, straight after the sixteen foreground images. Its
			// colour order must match the block above for the plus-16 relation to hold.
			this._formatToolBarImageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.BackColorBlack"));
			this._formatToolBarImageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.BackColorBlue"));
			this._formatToolBarImageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.BackColorBrightGreen"));
			this._formatToolBarImageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.BackColorDarkBlue"));
			this._formatToolBarImageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.BackColorDarkRed"));
			this._formatToolBarImageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.BackColorDarkYellow"));
			this._formatToolBarImageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.BackColorGray"));
			this._formatToolBarImageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.BackColorGreen"));
			this._formatToolBarImageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.BackColorLightGray"));
			this._formatToolBarImageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.BackColorPink"));
			this._formatToolBarImageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.BackColorRed"));
			this._formatToolBarImageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.BackColorTeal"));
			this._formatToolBarImageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.BackColorTurquoise"));
			this._formatToolBarImageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.BackColorViolet"));
			this._formatToolBarImageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.BackColorWhite"));
			this._formatToolBarImageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.BackColorYellow"));
		}

		/// <summary>
		/// Appends eight images with indices 0 to 7: Library 0, FolderUnselected 1, FolderSelected
		/// 2, ArticleUnselected 3, ArticleSelected 4, RecycleBin 5, FolderWrong 6 and
		/// EmptyRecycleBinW 7. Each unselected image sits directly before its selected one, so for
		/// folders and articles the selected index is the unselected index plus 1.
		/// </summary>
		private void PopulateNavigatorImageList()
		{
			this._navigatorImageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.Library"));
			this._navigatorImageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.FolderUnselected"));
			this._navigatorImageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.FolderSelected"));
			this._navigatorImageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.ArticleUnselected"));
			this._navigatorImageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.ArticleSelected"));
			this._navigatorImageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.RecycleBin"));
			// These are the last two entries. A new navigator image appended after them keeps
			// indices 0 to 7 as they are, while one inserted earlier shifts every image after it.
			this._navigatorImageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.FolderWrong"));
			this._navigatorImageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.EmptyRecycleBinW"));
		}

		#endregion
	}
}
