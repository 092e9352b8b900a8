/*
 * Builds two drop-down menus for the main form's toolbars and keeps the button shown in a toolbar
 * slot in step with the user's choice. In the new-item menu, three items share one click handler
 * that puts the matching drop-down button into slot 0 of the main toolbar. In the text-color menu,
 * sixteen items share one handler that stores the item's position as the default text color
 * setting and puts the matching button into a fixed slot of the format toolbar. One numbering ties
 * it all together: item Index, IconIndex, image-list order and the switch cases must list the
 * entries in the same order. CreateFormatForeColorContextMenu sets that slot and then calls
 * ShowForeColorButton, which shows the button for the saved color.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Calterix.Framework.WinForms;
using Calterix.NetNotes.Configuration;

namespace Calterix.NetNotes
{
	public partial class MainForm : System.Windows.Forms.Form
	{
		#region Create File Context Menu
		/// <summary>
		/// Creates the three new-item menu entries and their shared drop-down menu, attaches that
		/// menu to the three new-item toolbar buttons, and puts one of those buttons into slot 0 of
		/// the main toolbar.
		/// </summary>
		private void CreateFileNewContextMenu()
		{
			Bitmap bitmap1 = new Bitmap((Image) NetNotesConfigurationSettings.ResourceManager.GetObject("Image.NewArticle"));
			Bitmap bitmap2 = new Bitmap((Image) NetNotesConfigurationSettings.ResourceManager.GetObject("Image.NewFolder"));
			Bitmap bitmap3 = new Bitmap((Image) NetNotesConfigurationSettings.ResourceManager.GetObject("Image.NewLibrary"));

			// Index 0 is the value the shared click handler switches on to choose
			// btnFileNewArticle. IconIndex 0 selects the first image added to tmpImageList below,
			// so the two numbers and the image order have to agree.
			_imnuNewArticle = new IconMenuItem();
			_imnuNewArticle.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.NewArticleContext");
			_imnuNewArticle.Shortcut = Shortcut.CtrlShiftA;
			_imnuNewArticle.IconIndex = 0;
			_imnuNewArticle.Index = 0;

			// Index 1 maps to btnFileNewFolder in the click handler, and IconIndex 1 maps to the
			// second image in tmpImageList.
			_imnuNewFolder = new IconMenuItem();
			_imnuNewFolder.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.NewFolderContext");
			_imnuNewFolder.Shortcut = Shortcut.CtrlShiftF;
			_imnuNewFolder.IconIndex = 1;
			_imnuNewFolder.Index = 1;

			// Index 2 maps to btnFileNewLibrary in the click handler, and IconIndex 2 maps to the
			// third image in tmpImageList.
			_imnuNewLibrary = new IconMenuItem();
			_imnuNewLibrary.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.NewLibraryContext");
			_imnuNewLibrary.Shortcut = Shortcut.CtrlShiftL;
			_imnuNewLibrary.IconIndex = 2;
			_imnuNewLibrary.Index = 2;

			// All three items go to one handler, which tells them apart only by Index. A new item
			// therefore needs both a distinct Index and a matching case in _imnuFileNew_Click.
			_imnuNewArticle.Click +=new EventHandler(_imnuFileNew_Click);
			_imnuNewFolder.Click +=new EventHandler(_imnuFileNew_Click);
			_imnuNewLibrary.Click +=new EventHandler(_imnuFileNew_Click);

			// Holds the menu icons at 16x16 pixels, with Silver pixels drawn as transparent. The
			// order of Add calls must follow IconIndex: article at 0, folder at 1, library at 2.
			ImageList tmpImageList = new ImageList();
			tmpImageList.ColorDepth = ColorDepth.Depth16Bit;
			tmpImageList.ImageSize = new Size(16,16);
			tmpImageList.TransparentColor = System.Drawing.Color.Silver;
			tmpImageList.Images.Add((Image) NetNotesConfigurationSettings.ResourceManager.GetObject("Image.NewArticle"));
			tmpImageList.Images.Add((Image) NetNotesConfigurationSettings.ResourceManager.GetObject("Image.NewFolder"));
			tmpImageList.Images.Add((Image) NetNotesConfigurationSettings.ResourceManager.GetObject("Image.NewLibrary"));

			// A single context menu is shared by all three toolbar buttons, so the drop-down
			// offers the same three choices whichever button is in the slot.
			_ctxMnuFileNew = new IconContextMenu();
			_ctxMnuFileNew.IconImageList = tmpImageList;
			_ctxMnuFileNew.MenuItems.AddRange(new MenuItem[] { _imnuNewArticle, _imnuNewFolder, _imnuNewLibrary});

			// ToolBarButton.ImageIndex indexes the image list of the toolbar that hosts the
			// button, not tmpImageList, so 0 to 2 here refer to that toolbar's images.
			btnFileNewArticle.ImageIndex = 0;
			btnFileNewArticle.DropDownMenu = _ctxMnuFileNew;
			btnFileNewArticle.Style = ToolBarButtonStyle.DropDownButton;

			btnFileNewFolder.ImageIndex = 1;
			btnFileNewFolder.DropDownMenu = _ctxMnuFileNew;
			btnFileNewFolder.Style = ToolBarButtonStyle.DropDownButton;

			btnFileNewLibrary.ImageIndex = 2;
			btnFileNewLibrary.DropDownMenu = _ctxMnuFileNew;
			btnFileNewLibrary.Style = ToolBarButtonStyle.DropDownButton;

			// The slot shows the button of the first enabled item. A MenuItem is enabled by
			// default, and nothing between its creation and this check disables it, so as the code
			// stands the article button is the one placed.
			if (_imnuNewArticle.Enabled == true) { _mainToolBar.Buttons[0] = btnFileNewArticle; }
			else if (_imnuNewFolder.Enabled == true) { _mainToolBar.Buttons[0] = btnFileNewFolder; }
			else { _mainToolBar.Buttons[0] = btnFileNewLibrary; }
		}

		/// <summary>
		/// Shared click handler for the three new-item entries. It replaces the button in slot 0 of
		/// the main toolbar, so the toolbar keeps showing the kind of item that was chosen last.
		/// The sender has to be an IconMenuItem; for any other sender the cast yields null and
		/// reading Index throws.
		/// </summary>
		private void _imnuFileNew_Click(object sender, EventArgs e)
		{
			IconMenuItem imnu = sender as IconMenuItem;
			// Index is the item's position in the menu. It follows the AddRange order: article 0,
			// folder 1, library 2. Any other value matches no case, and slot 0 is left unchanged.
			switch(imnu.Index)
			{
				case 0: _mainToolBar.Buttons[0] = btnFileNewArticle; break;
				case 1: _mainToolBar.Buttons[0] = btnFileNewFolder; break;
				case 2: _mainToolBar.Buttons[0] = btnFileNewLibrary; break;
			}
		}
		#endregion
		
		#region Create Format - ForeColor Context Menu
		/// <summary>
		/// Creates the sixteen text-color entries and their shared drop-down menu, configures the
		/// sixteen color toolbar buttons, fixes the format-toolbar slot they occupy, and then shows
		/// the button for the saved default color.
		/// </summary>
		private void CreateFormatForeColorContextMenu()
		{
			// Index and IconIndex both run from 0 to 15 in the order listed here. Index is the
			// number stored as DefaultTextColor, so reordering these entries would change which
			// color an already saved setting selects.
			_mnuFormatForeColorBlack = new IconMenuItem();
			_mnuFormatForeColorBlack.Text =	NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.Black");
			_mnuFormatForeColorBlack.IconIndex = 0;
			_mnuFormatForeColorBlack.Index = 0;

			_mnuFormatForeColorBlue = new IconMenuItem();
			_mnuFormatForeColorBlue.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.Blue");
			_mnuFormatForeColorBlue.IconIndex = 1;
			_mnuFormatForeColorBlue.Index = 1;

			_mnuFormatForeColorBrightGreen = new IconMenuItem();
			_mnuFormatForeColorBrightGreen.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.BrightGreen");
			_mnuFormatForeColorBrightGreen.IconIndex = 2;
			_mnuFormatForeColorBrightGreen.Index = 2;

			_mnuFormatForeColorDarkBlue = new IconMenuItem();
			_mnuFormatForeColorDarkBlue.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.DarkBlue");
			_mnuFormatForeColorDarkBlue.IconIndex = 3;
			_mnuFormatForeColorDarkBlue.Index = 3;

			_mnuFormatForeColorDarkRed = new IconMenuItem();
			_mnuFormatForeColorDarkRed.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.DarkRed");
			_mnuFormatForeColorDarkRed.IconIndex = 4;
			_mnuFormatForeColorDarkRed.Index = 4;

			_mnuFormatForeColorDarkYellow = new IconMenuItem();
			_mnuFormatForeColorDarkYellow.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.DarkYellow");
			_mnuFormatForeColorDarkYellow.IconIndex = 5;
			_mnuFormatForeColorDarkYellow.Index = 5;

			_mnuFormatForeColorGray = new IconMenuItem();
			_mnuFormatForeColorGray.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.Gray");
			_mnuFormatForeColorGray.IconIndex = 6;
			_mnuFormatForeColorGray.Index = 6;
			
			_mnuFormatForeColorGreen = new IconMenuItem();
			_mnuFormatForeColorGreen.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.Green");
			_mnuFormatForeColorGreen.IconIndex = 7;
			_mnuFormatForeColorGreen.Index = 7;

			_mnuFormatForeColorLightGray = new IconMenuItem();
			_mnuFormatForeColorLightGray.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.LightGray");
			_mnuFormatForeColorLightGray.IconIndex = 8;
			_mnuFormatForeColorLightGray.Index = 8;
			
			_mnuFormatForeColorPink = new IconMenuItem();
			_mnuFormatForeColorPink.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.Pink");
			_mnuFormatForeColorPink.IconIndex = 9;
			_mnuFormatForeColorPink.Index = 9;

			_mnuFormatForeColorRed = new IconMenuItem();
			_mnuFormatForeColorRed.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.Red");
			_mnuFormatForeColorRed.IconIndex = 10;
			_mnuFormatForeColorRed.Index = 10;
			
			_mnuFormatForeColorTeal = new IconMenuItem();
			_mnuFormatForeColorTeal.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.Teal");
			_mnuFormatForeColorTeal.IconIndex = 11;
			_mnuFormatForeColorTeal.Index = 11;

			_mnuFormatForeColorTurquoise = new IconMenuItem();
			_mnuFormatForeColorTurquoise.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.Turquoise");
			_mnuFormatForeColorTurquoise.IconIndex = 12;
			_mnuFormatForeColorTurquoise.Index = 12;
			
			_mnuFormatForeColorViolet = new IconMenuItem();
			_mnuFormatForeColorViolet.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.Violet");
			_mnuFormatForeColorViolet.IconIndex = 13;
			_mnuFormatForeColorViolet.Index = 13;
			
			_mnuFormatForeColorWhite = new IconMenuItem();
			_mnuFormatForeColorWhite.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.White");
			_mnuFormatForeColorWhite.IconIndex = 14;
			_mnuFormatForeColorWhite.Index = 14;

			_mnuFormatForeColorYellow = new IconMenuItem();
			_mnuFormatForeColorYellow.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.Yellow");
			_mnuFormatForeColorYellow.IconIndex = 15;
			_mnuFormatForeColorYellow.Index = 15;

			// Every color entry goes to one handler, which identifies the color only by the item's
			// Index.
			_mnuFormatForeColorBlack.Click +=new EventHandler(_mnuFormatForeColor_Click);
			_mnuFormatForeColorBlue.Click +=new EventHandler(_mnuFormatForeColor_Click);
			_mnuFormatForeColorBrightGreen.Click +=new EventHandler(_mnuFormatForeColor_Click);
			_mnuFormatForeColorDarkBlue.Click +=new EventHandler(_mnuFormatForeColor_Click);
			_mnuFormatForeColorDarkRed.Click +=new EventHandler(_mnuFormatForeColor_Click);
			_mnuFormatForeColorDarkYellow.Click +=new EventHandler(_mnuFormatForeColor_Click);
			_mnuFormatForeColorGray.Click +=new EventHandler(_mnuFormatForeColor_Click);
			_mnuFormatForeColorGreen.Click +=new EventHandler(_mnuFormatForeColor_Click);
			_mnuFormatForeColorLightGray.Click +=new EventHandler(_mnuFormatForeColor_Click);
			_mnuFormatForeColorPink.Click +=new EventHandler(_mnuFormatForeColor_Click);
			_mnuFormatForeColorRed.Click +=new EventHandler(_mnuFormatForeColor_Click);
			_mnuFormatForeColorTeal.Click +=new EventHandler(_mnuFormatForeColor_Click);
			_mnuFormatForeColorTurquoise.Click +=new EventHandler(_mnuFormatForeColor_Click);
			_mnuFormatForeColorViolet.Click +=new EventHandler(_mnuFormatForeColor_Click);
			_mnuFormatForeColorWhite.Click +=new EventHandler(_mnuFormatForeColor_Click);
			_mnuFormatForeColorYellow.Click +=new EventHandler(_mnuFormatForeColor_Click);

			// Icons are added in IconIndex order, 0 for black through 15 for yellow. An insertion
			// here shifts every later icon unless the IconIndex values are renumbered to match.
			ImageList tmpImageList = new ImageList();
			tmpImageList.ColorDepth = ColorDepth.Depth16Bit;
			tmpImageList.ImageSize = new Size(16,16);
			tmpImageList.TransparentColor = System.Drawing.Color.Silver;
			tmpImageList.Images.Add((Image) NetNotesConfigurationSettings.ResourceManager.GetObject("Image.ColorBlack"));
			tmpImageList.Images.Add((Image) NetNotesConfigurationSettings.ResourceManager.GetObject("Image.ColorBlue"));
			tmpImageList.Images.Add((Image) NetNotesConfigurationSettings.ResourceManager.GetObject("Image.ColorBrightGreen"));
			tmpImageList.Images.Add((Image) NetNotesConfigurationSettings.ResourceManager.GetObject("Image.ColorDarkBlue"));
			tmpImageList.Images.Add((Image) NetNotesConfigurationSettings.ResourceManager.GetObject("Image.ColorDarkRed"));
			tmpImageList.Images.Add((Image) NetNotesConfigurationSettings.ResourceManager.GetObject("Image.ColorDarkYellow"));
			tmpImageList.Images.Add((Image) NetNotesConfigurationSettings.ResourceManager.GetObject("Image.ColorGray"));
			tmpImageList.Images.Add((Image) NetNotesConfigurationSettings.ResourceManager.GetObject("Image.ColorGreen"));
			tmpImageList.Images.Add((Image) NetNotesConfigurationSettings.ResourceManager.GetObject("Image.ColorLightGray"));
			tmpImageList.Images.Add((Image) NetNotesConfigurationSettings.ResourceManager.GetObject("Image.ColorPink"));
			tmpImageList.Images.Add((Image) NetNotesConfigurationSettings.ResourceManager.GetObject("Image.ColorRed"));
			tmpImageList.Images.Add((Image) NetNotesConfigurationSettings.ResourceManager.GetObject("Image.ColorTeal"));
			tmpImageList.Images.Add((Image) NetNotesConfigurationSettings.ResourceManager.GetObject("Image.ColorTurquoise"));
			tmpImageList.Images.Add((Image) NetNotesConfigurationSettings.ResourceManager.GetObject("Image.ColorViolet"));
			tmpImageList.Images.Add((Image) NetNotesConfigurationSettings.ResourceManager.GetObject("Image.ColorWhite"));
			tmpImageList.Images.Add((Image) NetNotesConfigurationSettings.ResourceManager.GetObject("Image.ColorYellow"));

			_mnuCtxFormatForeColor = new IconContextMenu();
			_mnuCtxFormatForeColor.IconImageList = tmpImageList;
			// The AddRange order sets each item's position in the menu, and that position is what
			// the click handler reads as Index. It must stay the same order as the IconIndex
			// values and the switch cases.
			_mnuCtxFormatForeColor.MenuItems.AddRange(new MenuItem[] { _mnuFormatForeColorBlack, _mnuFormatForeColorBlue, _mnuFormatForeColorBrightGreen, _mnuFormatForeColorDarkBlue, _mnuFormatForeColorDarkRed, _mnuFormatForeColorDarkYellow, _mnuFormatForeColorGray, _mnuFormatForeColorGreen, _mnuFormatForeColorLightGray, _mnuFormatForeColorPink, _mnuFormatForeColorRed, _mnuFormatForeColorTeal, _mnuFormatForeColorTurquoise, _mnuFormatForeColorViolet, _mnuFormatForeColorWhite, _mnuFormatForeColorYellow});

			// These button images are the color number plus 8 in the format toolbar's image list.
			// For example, Blue (color 1) uses image 9 and Yellow (color 15) uses image 23. The
			// sixteen color images must therefore sit in positions 8 to 23 of that list, in the
			// same order.
			_btnFormatForeColorBlack.ImageIndex = 8;
			_btnFormatForeColorBlack.DropDownMenu = _mnuCtxFormatForeColor;
			_btnFormatForeColorBlack.Style = ToolBarButtonStyle.DropDownButton;

			_btnFormatForeColorBlue.ImageIndex = 9;
			_btnFormatForeColorBlue.DropDownMenu = _mnuCtxFormatForeColor;
			_btnFormatForeColorBlue.Style = ToolBarButtonStyle.DropDownButton;

			_btnFormatForeColorBrightGreen.ImageIndex = 10;
			_btnFormatForeColorBrightGreen.DropDownMenu = _mnuCtxFormatForeColor;
			_btnFormatForeColorBrightGreen.Style = ToolBarButtonStyle.DropDownButton;

			_btnFormatForeColorDarkBlue.ImageIndex = 11;
			_btnFormatForeColorDarkBlue.DropDownMenu = _mnuCtxFormatForeColor;
			_btnFormatForeColorDarkBlue.Style = ToolBarButtonStyle.DropDownButton;

			_btnFormatForeColorDarkRed.ImageIndex = 12;
			_btnFormatForeColorDarkRed.DropDownMenu = _mnuCtxFormatForeColor;
			_btnFormatForeColorDarkRed.Style = ToolBarButtonStyle.DropDownButton;

			_btnFormatForeColorDarkYellow.ImageIndex = 13;
			_btnFormatForeColorDarkYellow.DropDownMenu = _mnuCtxFormatForeColor;
			_btnFormatForeColorDarkYellow.Style = ToolBarButtonStyle.DropDownButton;

			_btnFormatForeColorGray.ImageIndex = 14;
			_btnFormatForeColorGray.DropDownMenu = _mnuCtxFormatForeColor;
			_btnFormatForeColorGray.Style = ToolBarButtonStyle.DropDownButton;

			_btnFormatForeColorGreen.ImageIndex = 15;
			_btnFormatForeColorGreen.DropDownMenu = _mnuCtxFormatForeColor;
			_btnFormatForeColorGreen.Style = ToolBarButtonStyle.DropDownButton;

			_btnFormatForeColorLightGray.ImageIndex = 16;
			_btnFormatForeColorLightGray.DropDownMenu = _mnuCtxFormatForeColor;
			_btnFormatForeColorLightGray.Style = ToolBarButtonStyle.DropDownButton;

			_btnFormatForeColorPink.ImageIndex = 17;
			_btnFormatForeColorPink.DropDownMenu = _mnuCtxFormatForeColor;
			_btnFormatForeColorPink.Style = ToolBarButtonStyle.DropDownButton;

			_btnFormatForeColorRed.ImageIndex = 18;
			_btnFormatForeColorRed.DropDownMenu = _mnuCtxFormatForeColor;
			_btnFormatForeColorRed.Style = ToolBarButtonStyle.DropDownButton;

			_btnFormatForeColorTeal.ImageIndex = 19;
			_btnFormatForeColorTeal.DropDownMenu = _mnuCtxFormatForeColor;
			_btnFormatForeColorTeal.Style = ToolBarButtonStyle.DropDownButton;

			_btnFormatForeColorTurquoise.ImageIndex = 20;
			_btnFormatForeColorTurquoise.DropDownMenu = _mnuCtxFormatForeColor;
			_btnFormatForeColorTurquoise.Style = ToolBarButtonStyle.DropDownButton;

			_btnFormatForeColorViolet.ImageIndex = 21;
			_btnFormatForeColorViolet.DropDownMenu = _mnuCtxFormatForeColor;
			_btnFormatForeColorViolet.Style = ToolBarButtonStyle.DropDownButton;

			_btnFormatForeColorWhite.ImageIndex = 22;
			_btnFormatForeColorWhite.DropDownMenu = _mnuCtxFormatForeColor;
			_btnFormatForeColorWhite.Style = ToolBarButtonStyle.DropDownButton;

			_btnFormatForeColorYellow.ImageIndex = 23;
			_btnFormatForeColorYellow.DropDownMenu = _mnuCtxFormatForeColor;
			_btnFormatForeColorYellow.Style = ToolBarButtonStyle.DropDownButton;

			// ShowForeColorButton writes to Buttons[_positionOfForeColorToolButton], so this must
			// be assigned before the call. The format toolbar needs at least 13 buttons for
			// position 12 to be valid.
			_positionOfForeColorToolButton = 12;
			ShowForeColorButton();
		}

		/// <summary>
		/// Puts the button for the stored default text color into the color slot of the format
		/// toolbar. It relies on _positionOfForeColorToolButton and the sixteen color buttons being
		/// set up, so it belongs after CreateFormatForeColorContextMenu. A stored value outside 0
		/// to 15 matches no case, and the slot keeps whatever button it had.
		/// </summary>
		public void ShowForeColorButton()
		{
			int myCurrentForeColor = NetNotesOptionSettings.DefaultTextColor;
			// The stored number maps to a button by the same order as the menu. For example, a
			// setting of 10 places _btnFormatForeColorRed at position 12.
			switch(myCurrentForeColor)
			{
				case 0: { _formatToolBar.Buttons[_positionOfForeColorToolButton] = _btnFormatForeColorBlack; break; }
				case 1: { _formatToolBar.Buttons[_positionOfForeColorToolButton] = _btnFormatForeColorBlue; break; }
				case 2: { _formatToolBar.Buttons[_positionOfForeColorToolButton] = _btnFormatForeColorBrightGreen; break; }
				case 3: { _formatToolBar.Buttons[_positionOfForeColorToolButton] = _btnFormatForeColorDarkBlue; break; }
				case 4: { _formatToolBar.Buttons[_positionOfForeColorToolButton] = _btnFormatForeColorDarkRed; break; }
				case 5: { _formatToolBar.Buttons[_positionOfForeColorToolButton] = _btnFormatForeColorDarkYellow; break; }
				case 6: { _formatToolBar.Buttons[_positionOfForeColorToolButton] = _btnFormatForeColorGray; break; }
				case 7: { _formatToolBar.Buttons[_positionOfForeColorToolButton] = _btnFormatForeColorGreen; break; }
				case 8: { _formatToolBar.Buttons[_positionOfForeColorToolButton] = _btnFormatForeColorLightGray; break; }
				case 9: { _formatToolBar.Buttons[_positionOfForeColorToolButton] = _btnFormatForeColorPink; break; }
				case 10: { _formatToolBar.Buttons[_positionOfForeColorToolButton] = _btnFormatForeColorRed; break; }
				case 11: { _formatToolBar.Buttons[_positionOfForeColorToolButton] = _btnFormatForeColorTeal; break; }
				case 12: { _formatToolBar.Buttons[_positionOfForeColorToolButton] = _btnFormatForeColorTurquoise; break; }
				case 13: { _formatToolBar.Buttons[_positionOfForeColorToolButton] = _btnFormatForeColorViolet; break; }
				case 14: { _formatToolBar.Buttons[_positionOfForeColorToolButton] = _btnFormatForeColorWhite; break; }
				case 15: { _formatToolBar.Buttons[_positionOfForeColorToolButton] = _btnFormatForeColorYellow; break; }
			}
		}

		/// <summary>
		/// Click handler for every color entry. It persists the chosen color and then swaps the
		/// visible toolbar button to match. The sender must be an IconMenuItem; for any other
		/// sender the cast gives null and the Index read throws.
		/// </summary>
		private void _mnuFormatForeColor_Click(object sender, EventArgs e)
		{
			IconMenuItem imnu = sender as IconMenuItem;
			// The stored value is the menu position, the same number ShowForeColorButton reads. A
			// later call to that method therefore shows the same button this handler places.
			NetNotesOptionSettings.DefaultTextColor = imnu.Index;			// save new setting for ForeColor

			// Repeats the number-to-button mapping of ShowForeColorButton case for case. The two
			// switches have to be kept identical, or the button shown after a click will differ
			// from the one shown when the setting is restored.
			switch(imnu.Index)
			{
				case 0: _formatToolBar.Buttons[_positionOfForeColorToolButton] = _btnFormatForeColorBlack; break;
				case 1: _formatToolBar.Buttons[_positionOfForeColorToolButton] = _btnFormatForeColorBlue; break;
				case 2: _formatToolBar.Buttons[_positionOfForeColorToolButton] = _btnFormatForeColorBrightGreen; break;
				case 3: _formatToolBar.Buttons[_positionOfForeColorToolButton] = _btnFormatForeColorDarkBlue; break;
				case 4: _formatToolBar.Buttons[_positionOfForeColorToolButton] = _btnFormatForeColorDarkRed; break;
				case 5: _formatToolBar.Buttons[_positionOfForeColorToolButton] = _btnFormatForeColorDarkYellow; break;
				case 6: _formatToolBar.Buttons[_positionOfForeColorToolButton] = _btnFormatForeColorGray; break;
				case 7: _formatToolBar.Buttons[_positionOfForeColorToolButton] = _btnFormatForeColorGreen; break;
				case 8: _formatToolBar.Buttons[_positionOfForeColorToolButton] = _btnFormatForeColorLightGray; break;
				case 9: _formatToolBar.Buttons[_positionOfForeColorToolButton] = _btnFormatForeColorPink; break;
				case 10: _formatToolBar.Buttons[_positionOfForeColorToolButton] = _btnFormatForeColorRed; break;
				case 11: _formatToolBar.Buttons[_positionOfForeColorToolButton] = _btnFormatForeColorTeal; break;
				case 12: _formatToolBar.Buttons[_positionOfForeColorToolButton] = _btnFormatForeColorTurquoise; break;
				case 13: _formatToolBar.Buttons[_positionOfForeColorToolButton] = _btnFormatForeColorViolet; break;
				case 14: _formatToolBar.Buttons[_positionOfForeColorToolButton] = _btnFormatForeColorWhite; break;
				case 15: _formatToolBar.Buttons[_positionOfForeColorToolButton] = _btnFormatForeColorYellow; break;
			}
		}
		#endregion
	}
}
