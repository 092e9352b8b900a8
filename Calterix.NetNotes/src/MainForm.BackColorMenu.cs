/*
 * Builds the format toolbar's background-colour drop-down and sets up the font and font-size combo
 * boxes. It also shows a found article in the navigator, opens a library as a new root of the
 * navigator tree, re-sorts every open library, and tests whether the selected node is an article.
 * Three parallel sets of sixteen entries (menu items, swatch images and toolbar buttons) share one
 * colour order, 0 for Black through 15 for Yellow. One index in that order is kept in
 * NetNotesOptionSettings.DefaultBackgroudColor. ShowBackgroundColorButton and
 * _mnuFormatBackColor_Click both turn that index into a button and put it into one slot of
 * _formatToolBar. CreateFormatBackColorContextMenu needs the sixteen _btnFormatBackColor* buttons
 * to exist and the toolbar to have at least fourteen buttons, because it ends by writing into slot
 * 13.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Specialized;
using System.Drawing;
using System.DirectoryServices;
using System.Security.Principal;
using System.Web;
using System.Windows.Forms;
using System.Net.Mail;
using Microsoft.Win32;

using Calterix.NetNotes.Configuration;
using Calterix.NetNotes.Resources;
using Calterix.NetNotes.Components;

using Calterix.Framework.Common;
using Calterix.Framework.IO;
using Calterix.Framework.Html;
using Calterix.Framework.Log;
using Calterix.Framework.Drawing;
using Calterix.Framework.WinForms;
using Calterix.Framework.AutoUpdate;

namespace Calterix.NetNotes
{
	/// <summary>
	/// The main window for the application.
	/// </summary>
	public partial class MainForm : System.Windows.Forms.Form
	{
		#region Background Color Context Menu

		private void CreateFormatBackColorContextMenu()
		{
			this._mnuFormatBackColorBlack = new IconMenuItem();
			this._mnuFormatBackColorBlack.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.Black");
			this._mnuFormatBackColorBlack.IconIndex = 0;
			this._mnuFormatBackColorBlack.Index = 0;

			this._mnuFormatBackColorBlue = new IconMenuItem();
			this._mnuFormatBackColorBlue.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.Blue");
			this._mnuFormatBackColorBlue.IconIndex = 1;
			this._mnuFormatBackColorBlue.Index = 1;

			this._mnuFormatBackColorBrightGreen = new IconMenuItem();
			this._mnuFormatBackColorBrightGreen.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.BrightGreen");
			this._mnuFormatBackColorBrightGreen.IconIndex = 2;
			this._mnuFormatBackColorBrightGreen.Index = 2;

			this._mnuFormatBackColorDarkBlue = new IconMenuItem();
			this._mnuFormatBackColorDarkBlue.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.DarkBlue");
			this._mnuFormatBackColorDarkBlue.IconIndex = 3;
			this._mnuFormatBackColorDarkBlue.Index = 3;

			this._mnuFormatBackColorDarkRed = new IconMenuItem();
			this._mnuFormatBackColorDarkRed.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.DarkRed");
			this._mnuFormatBackColorDarkRed.IconIndex = 4;
			this._mnuFormatBackColorDarkRed.Index = 4;

			this._mnuFormatBackColorDarkYellow = new IconMenuItem();
			this._mnuFormatBackColorDarkYellow.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.DarkYellow");
			this._mnuFormatBackColorDarkYellow.IconIndex = 5;
			this._mnuFormatBackColorDarkYellow.Index = 5;

			this._mnuFormatBackColorGray = new IconMenuItem();
			this._mnuFormatBackColorGray.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.Gray");
			this._mnuFormatBackColorGray.IconIndex = 6;
			this._mnuFormatBackColorGray.Index = 6;

			this._mnuFormatBackColorGreen = new IconMenuItem();
			this._mnuFormatBackColorGreen.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.Green");
			this._mnuFormatBackColorGreen.IconIndex = 7;
			this._mnuFormatBackColorGreen.Index = 7;

			this._mnuFormatBackColorLightGray = new IconMenuItem();
			this._mnuFormatBackColorLightGray.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.LightGray");
			this._mnuFormatBackColorLightGray.IconIndex = 8;
			this._mnuFormatBackColorLightGray.Index = 8;

			this._mnuFormatBackColorPink = new IconMenuItem();
			this._mnuFormatBackColorPink.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.Pink");
			this._mnuFormatBackColorPink.IconIndex = 9;
			this._mnuFormatBackColorPink.Index = 9;

			this._mnuFormatBackColorRed = new IconMenuItem();
			this._mnuFormatBackColorRed.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.Red");
			this._mnuFormatBackColorRed.IconIndex = 10;
			this._mnuFormatBackColorRed.Index = 10;

			this._mnuFormatBackColorTeal = new IconMenuItem();
			this._mnuFormatBackColorTeal.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.Teal");
			this._mnuFormatBackColorTeal.IconIndex = 11;
			this._mnuFormatBackColorTeal.Index = 11;

			this._mnuFormatBackColorTurquoise = new IconMenuItem();
			this._mnuFormatBackColorTurquoise.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.Turquoise");
			this._mnuFormatBackColorTurquoise.IconIndex = 12;
			this._mnuFormatBackColorTurquoise.Index = 12;

			this._mnuFormatBackColorViolet = new IconMenuItem();
			this._mnuFormatBackColorViolet.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.Violet");
			this._mnuFormatBackColorViolet.IconIndex = 13;
			this._mnuFormatBackColorViolet.Index = 13;

			this._mnuFormatBackColorWhite = new IconMenuItem();
			this._mnuFormatBackColorWhite.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.White");
			this._mnuFormatBackColorWhite.IconIndex = 14;
			this._mnuFormatBackColorWhite.Index = 14;

			this._mnuFormatBackColorYellow = new IconMenuItem();
			this._mnuFormatBackColorYellow.Text = NetNotesConfigurationSettings.ResourceManager.GetString("MenuItem.Yellow");
			this._mnuFormatBackColorYellow.IconIndex = 15;
			this._mnuFormatBackColorYellow.Index = 15;

			// All sixteen items share one handler, which tells them apart only by menuItem.Index.
			// A new colour therefore needs a case in both switch statements below, not a new
			// handler.
			this._mnuFormatBackColorBlack.Click += new EventHandler(this._mnuFormatBackColor_Click);
			this._mnuFormatBackColorBlue.Click += new EventHandler(this._mnuFormatBackColor_Click);
			this._mnuFormatBackColorBrightGreen.Click += new EventHandler(this._mnuFormatBackColor_Click);
			this._mnuFormatBackColorDarkBlue.Click += new EventHandler(this._mnuFormatBackColor_Click);
			this._mnuFormatBackColorDarkRed.Click += new EventHandler(this._mnuFormatBackColor_Click);
			this._mnuFormatBackColorDarkYellow.Click += new EventHandler(this._mnuFormatBackColor_Click);
			this._mnuFormatBackColorGray.Click += new EventHandler(this._mnuFormatBackColor_Click);
			this._mnuFormatBackColorGreen.Click += new EventHandler(this._mnuFormatBackColor_Click);
			this._mnuFormatBackColorLightGray.Click += new EventHandler(this._mnuFormatBackColor_Click);
			this._mnuFormatBackColorPink.Click += new EventHandler(this._mnuFormatBackColor_Click);
			this._mnuFormatBackColorRed.Click += new EventHandler(this._mnuFormatBackColor_Click);
			this._mnuFormatBackColorTeal.Click += new EventHandler(this._mnuFormatBackColor_Click);
			this._mnuFormatBackColorTurquoise.Click += new EventHandler(this._mnuFormatBackColor_Click);
			this._mnuFormatBackColorViolet.Click += new EventHandler(this._mnuFormatBackColor_Click);
			this._mnuFormatBackColorWhite.Click += new EventHandler(this._mnuFormatBackColor_Click);
			this._mnuFormatBackColorYellow.Click += new EventHandler(this._mnuFormatBackColor_Click);

			//
			// Initialize ImageList
			//
			ImageList imageList = new ImageList();
			// Pixels in the Silver TransparentColor are drawn transparent, so each 16x16 swatch
			// resource shows only its coloured area in the menu.
			imageList.ColorDepth = ColorDepth.Depth16Bit;
			imageList.ImageSize = new Size(16, 16);
			imageList.TransparentColor = Color.Silver;

			// The Add order alone decides which image sits at which position. Each item's
			// IconIndex (0 to 15) points at the image added in that place. The cast throws
			// InvalidCastException if a resource is not an Image.
			imageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.ColorBlack"));
			imageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.ColorBlue"));
			imageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.ColorBrightGreen"));
			imageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.ColorDarkBlue"));
			imageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.ColorDarkRed"));
			imageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.ColorDarkYellow"));
			imageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.ColorGray"));
			imageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.ColorGreen"));
			imageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.ColorLightGray"));
			imageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.ColorPink"));
			imageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.ColorRed"));
			imageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.ColorTeal"));
			imageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.ColorTurquoise"));
			imageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.ColorViolet"));
			imageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.ColorWhite"));
			imageList.Images.Add((Image)NetNotesConfigurationSettings.ResourceManager.GetObject("Image.ColorYellow"));

			//
			// Initialize context menu
			//
			this._mnuCtxFormatBackColor = new IconContextMenu();
			// The context menu looks up every item's IconIndex in this list, so the list must stay
			// in step with the sixteen IconIndex values set above.
			this._mnuCtxFormatBackColor.IconImageList = imageList;

			// This order sets each item's position in the menu, and the click handler reads that
			// position back as the colour index. Reordering this array changes which button a
			// click shows and which value gets stored.
			this._mnuCtxFormatBackColor.MenuItems.AddRange(
				new IconMenuItem[] {this._mnuFormatBackColorBlack,
									   this._mnuFormatBackColorBlue,
									   this._mnuFormatBackColorBrightGreen,
									   this._mnuFormatBackColorDarkBlue,
									   this._mnuFormatBackColorDarkRed,
									   this._mnuFormatBackColorDarkYellow,
									   this._mnuFormatBackColorGray,
									   this._mnuFormatBackColorGreen,
									   this._mnuFormatBackColorLightGray,
									   this._mnuFormatBackColorPink,
									   this._mnuFormatBackColorRed,
									   this._mnuFormatBackColorTeal,
									   this._mnuFormatBackColorTurquoise,
									   this._mnuFormatBackColorViolet,
									   this._mnuFormatBackColorWhite,
									   this._mnuFormatBackColorYellow
				});

			// ImageIndex 24 to 39 follow the same colour order, offset by 24, into the toolbar's
			// own image list. All sixteen buttons share one drop-down menu, so whichever one is
			// currently on the toolbar opens the same colour list.
			this._btnFormatBackColorBlack.ImageIndex = 24;
			this._btnFormatBackColorBlack.DropDownMenu = this._mnuCtxFormatBackColor;
			this._btnFormatBackColorBlack.Style = ToolBarButtonStyle.DropDownButton;

			this._btnFormatBackColorBlue.ImageIndex = 25;
			this._btnFormatBackColorBlue.DropDownMenu = this._mnuCtxFormatBackColor;
			this._btnFormatBackColorBlue.Style = ToolBarButtonStyle.DropDownButton;

			this._btnFormatBackColorBrightGreen.ImageIndex = 26;
			this._btnFormatBackColorBrightGreen.DropDownMenu = this._mnuCtxFormatBackColor;
			this._btnFormatBackColorBrightGreen.Style = ToolBarButtonStyle.DropDownButton;

			this._btnFormatBackColorDarkBlue.ImageIndex = 27;
			this._btnFormatBackColorDarkBlue.DropDownMenu = this._mnuCtxFormatBackColor;
			this._btnFormatBackColorDarkBlue.Style = ToolBarButtonStyle.DropDownButton;

			this._btnFormatBackColorDarkRed.ImageIndex = 28;
			this._btnFormatBackColorDarkRed.DropDownMenu = this._mnuCtxFormatBackColor;
			this._btnFormatBackColorDarkRed.Style = ToolBarButtonStyle.DropDownButton;

			this._btnFormatBackColorDarkYellow.ImageIndex = 29;
			this._btnFormatBackColorDarkYellow.DropDownMenu = this._mnuCtxFormatBackColor;
			this._btnFormatBackColorDarkYellow.Style = ToolBarButtonStyle.DropDownButton;

			this._btnFormatBackColorGray.ImageIndex = 30;
			this._btnFormatBackColorGray.DropDownMenu = this._mnuCtxFormatBackColor;
			this._btnFormatBackColorGray.Style = ToolBarButtonStyle.DropDownButton;

			this._btnFormatBackColorGreen.ImageIndex = 31;
			this._btnFormatBackColorGreen.DropDownMenu = this._mnuCtxFormatBackColor;
			this._btnFormatBackColorGreen.Style = ToolBarButtonStyle.DropDownButton;

			this._btnFormatBackColorLightGray.ImageIndex = 32;
			this._btnFormatBackColorLightGray.DropDownMenu = this._mnuCtxFormatBackColor;
			this._btnFormatBackColorLightGray.Style = ToolBarButtonStyle.DropDownButton;

			this._btnFormatBackColorPink.ImageIndex = 33;
			this._btnFormatBackColorPink.DropDownMenu = this._mnuCtxFormatBackColor;
			this._btnFormatBackColorPink.Style = ToolBarButtonStyle.DropDownButton;

			this._btnFormatBackColorRed.ImageIndex = 34;
			this._btnFormatBackColorRed.DropDownMenu = this._mnuCtxFormatBackColor;
			this._btnFormatBackColorRed.Style = ToolBarButtonStyle.DropDownButton;

			this._btnFormatBackColorTeal.ImageIndex = 35;
			this._btnFormatBackColorTeal.DropDownMenu = this._mnuCtxFormatBackColor;
			this._btnFormatBackColorTeal.Style = ToolBarButtonStyle.DropDownButton;

			this._btnFormatBackColorTurquoise.ImageIndex = 36;
			this._btnFormatBackColorTurquoise.DropDownMenu = this._mnuCtxFormatBackColor;
			this._btnFormatBackColorTurquoise.Style = ToolBarButtonStyle.DropDownButton;

			this._btnFormatBackColorViolet.ImageIndex = 37;
			this._btnFormatBackColorViolet.DropDownMenu = this._mnuCtxFormatBackColor;
			this._btnFormatBackColorViolet.Style = ToolBarButtonStyle.DropDownButton;

			this._btnFormatBackColorWhite.ImageIndex = 38;
			this._btnFormatBackColorWhite.DropDownMenu = this._mnuCtxFormatBackColor;
			this._btnFormatBackColorWhite.Style = ToolBarButtonStyle.DropDownButton;

			this._btnFormatBackColorYellow.ImageIndex = 39;
			this._btnFormatBackColorYellow.DropDownMenu = this._mnuCtxFormatBackColor;
			this._btnFormatBackColorYellow.Style = ToolBarButtonStyle.DropDownButton;

			// Slot 13 of _formatToolBar.Buttons is the single place where one of the sixteen
			// buttons is shown at a time. If buttons are added or removed before this slot in the
			// toolbar layout, this number must change too.
			this._positionOfBackColorToolButton = 13;

			// Called last, once the menu and all sixteen buttons are configured, so the toolbar
			// starts out showing the button for the stored colour.
			this.ShowBackgroundColorButton();
		}

		/// <summary>
		/// Show the background color button.
		/// </summary>
		public void ShowBackgroundColorButton()
		{
			// The stored value is expected to be 0 to 15 in the colour order above. Any other
			// value matches no case, and slot 13 keeps whatever button it already had.
			int backColor = NetNotesOptionSettings.DefaultBackgroudColor;

			switch (backColor)
			{
				case 0:
					// Assigning through the indexer replaces the button in slot 13 and does not
					// insert a new one. For example, a stored 4 puts _btnFormatBackColorDarkRed
					// into that slot.
					this._formatToolBar.Buttons[this._positionOfBackColorToolButton] = this._btnFormatBackColorBlack;
					break;
				case 1:
					this._formatToolBar.Buttons[this._positionOfBackColorToolButton] = this._btnFormatBackColorBlue;
					break;
				case 2:
					this._formatToolBar.Buttons[this._positionOfBackColorToolButton] = this._btnFormatBackColorBrightGreen;
					break;
				case 3:
					this._formatToolBar.Buttons[this._positionOfBackColorToolButton] = this._btnFormatBackColorDarkBlue;
					break;
				case 4:
					this._formatToolBar.Buttons[this._positionOfBackColorToolButton] = this._btnFormatBackColorDarkRed;
					break;
				case 5:
					this._formatToolBar.Buttons[this._positionOfBackColorToolButton] = this._btnFormatBackColorDarkYellow;
					break;
				case 6:
					this._formatToolBar.Buttons[this._positionOfBackColorToolButton] = this._btnFormatBackColorGray;
					break;
				case 7:
					this._formatToolBar.Buttons[this._positionOfBackColorToolButton] = this._btnFormatBackColorGreen;
					break;
				case 8:
					this._formatToolBar.Buttons[this._positionOfBackColorToolButton] = this._btnFormatBackColorLightGray;
					break;
				case 9:
					this._formatToolBar.Buttons[this._positionOfBackColorToolButton] = this._btnFormatBackColorPink;
					break;
				case 10:
					this._formatToolBar.Buttons[this._positionOfBackColorToolButton] = this._btnFormatBackColorRed;
					break;
				case 11:
					this._formatToolBar.Buttons[this._positionOfBackColorToolButton] = this._btnFormatBackColorTeal;
					break;
				case 12:
					this._formatToolBar.Buttons[this._positionOfBackColorToolButton] = this._btnFormatBackColorTurquoise;
					break;
				case 13:
					this._formatToolBar.Buttons[this._positionOfBackColorToolButton] = this._btnFormatBackColorViolet;
					break;
				case 14:
					this._formatToolBar.Buttons[this._positionOfBackColorToolButton] = this._btnFormatBackColorWhite;
					break;
				case 15:
					this._formatToolBar.Buttons[this._positionOfBackColorToolButton] = this._btnFormatBackColorYellow;
					break;
			}
		}

		private void _mnuFormatBackColor_Click(object sender, System.EventArgs e)
		{
			// Only IconMenuItem senders are expected here. Any other sender makes menuItem null,
			// and reading its Index on the next line then throws NullReferenceException.
			IconMenuItem menuItem = sender as IconMenuItem;
			
			// The chosen index is written before the toolbar is updated, and it is the same
			// setting ShowBackgroundColorButton reads. The choice made here is what that method
			// shows the next time it runs.
			NetNotesOptionSettings.DefaultBackgroudColor = menuItem.Index;

			// Uses the same index-to-button mapping as ShowBackgroundColorButton, and both
			// switches must be changed together. For example, clicking Teal (index 11) stores 11
			// and puts _btnFormatBackColorTeal into slot 13.
			switch (menuItem.Index)
			{
				case 0:
					this._formatToolBar.Buttons[this._positionOfBackColorToolButton] = this._btnFormatBackColorBlack;
					break;
				case 1:
					this._formatToolBar.Buttons[this._positionOfBackColorToolButton] = this._btnFormatBackColorBlue;
					break;
				case 2:
					this._formatToolBar.Buttons[this._positionOfBackColorToolButton] = this._btnFormatBackColorBrightGreen;
					break;
				case 3:
					this._formatToolBar.Buttons[this._positionOfBackColorToolButton] = this._btnFormatBackColorDarkBlue;
					break;
				case 4:
					this._formatToolBar.Buttons[this._positionOfBackColorToolButton] = this._btnFormatBackColorDarkRed;
					break;
				case 5:
					this._formatToolBar.Buttons[this._positionOfBackColorToolButton] = this._btnFormatBackColorDarkYellow;
					break;
				case 6:
					this._formatToolBar.Buttons[this._positionOfBackColorToolButton] = this._btnFormatBackColorGray;
					break;
				case 7:
					this._formatToolBar.Buttons[this._positionOfBackColorToolButton] = this._btnFormatBackColorGreen;
					break;
				case 8:
					this._formatToolBar.Buttons[this._positionOfBackColorToolButton] = this._btnFormatBackColorLightGray;
					break;
				case 9:
					this._formatToolBar.Buttons[this._positionOfBackColorToolButton] = this._btnFormatBackColorPink;
					break;
				case 10:
					this._formatToolBar.Buttons[this._positionOfBackColorToolButton] = this._btnFormatBackColorRed;
					break;
				case 11:
					this._formatToolBar.Buttons[this._positionOfBackColorToolButton] = this._btnFormatBackColorTeal;
					break;
				case 12:
					this._formatToolBar.Buttons[this._positionOfBackColorToolButton] = this._btnFormatBackColorTurquoise;
					break;
				case 13:
					this._formatToolBar.Buttons[this._positionOfBackColorToolButton] = this._btnFormatBackColorViolet;
					break;
				case 14:
					this._formatToolBar.Buttons[this._positionOfBackColorToolButton] = this._btnFormatBackColorWhite;
					break;
				case 15:
					this._formatToolBar.Buttons[this._positionOfBackColorToolButton] = this._btnFormatBackColorYellow;
					break;
			}
		}

		#endregion

		#region Initialize Controls

		/// <summary>
		/// Load fonts to the _fontComboBox.
		/// </summary>
		private void AddFontsToFontComboBox()
		{
			// Times New Roman is set as the starting font.
			this._fontComboBox.Populate(false);
			this._fontComboBox.Text = NetNotesConstants.FontTimesNewRoman;
			this._mainFormToolTip.SetToolTip(this._fontComboBox, NetNotesConfigurationSettings.ResourceManager.GetString("ToolTip.Font"));

			// The handler is attached only after the default Text is set. Any selection change
			// caused by that assignment therefore never reaches ChangeHtmlEditorDocumentFont.
			this._fontComboBox.SelectedIndexChanged += new EventHandler(ChangeHtmlEditorDocumentFont);
		}

		/// <summary>
		/// Change the font of the selection content or the entire document.
		/// </summary>
		private void ChangeHtmlEditorDocumentFont(object sender, System.EventArgs e)
		{
			// The selected item's string form is passed to the editor as the font family name.
			string selectedFontFamily = this._fontComboBox.SelectedItem.ToString();

			// While the editor has no document the font is not applied, but the command status
			// below is still refreshed.
			if(_articleEditor.Document != null)
			{
				_articleEditor.SetSelectionFontName(selectedFontFamily);
			}

			NetNotesConfigurationSettings.CommandManager.UpdateCommandStatus();
		}

		/// <summary>
		/// Load seven types font size to the _fontSizeComboBox.
		/// </summary>
		private void AddFontSizeToFontSizeComboBox()
		{
			// The order of these seven entries matters. ChangeHtmlEditorDocumentFontSize sends
			// SelectedIndex + 1, so the first entry maps to size 1 and the seventh to size 7.
			this._fontSizeComboBox.Items.Add(NetNotesConstants.FontSize1);
			this._fontSizeComboBox.Items.Add(NetNotesConstants.FontSize2);
			this._fontSizeComboBox.Items.Add(NetNotesConstants.FontSize3);
			this._fontSizeComboBox.Items.Add(NetNotesConstants.FontSize4);
			this._fontSizeComboBox.Items.Add(NetNotesConstants.FontSize5);
			this._fontSizeComboBox.Items.Add(NetNotesConstants.FontSize6);
			this._fontSizeComboBox.Items.Add(NetNotesConstants.FontSize7);
			// The third entry is the starting size, which matches index 2 and therefore size 3.
			this._fontSizeComboBox.Text = NetNotesConstants.FontSize3;
			this._mainFormToolTip.SetToolTip(this._fontSizeComboBox, NetNotesConfigurationSettings.ResourceManager.GetString("ToolTip.FontSize"));

			// As with the font box, the handler is attached after the default Text is set, so that
			// assignment does not resize the document.
			this._fontSizeComboBox.SelectedIndexChanged += new EventHandler(ChangeHtmlEditorDocumentFontSize);
		}

		/// <summary>
		/// Change the font size of the selectio content or the entire document.
		/// </summary>
		private void ChangeHtmlEditorDocumentFontSize(object sender, System.EventArgs e)
		{
			if(this._articleEditor.Document != null)
			{
				// The zero-based index is turned into a one-based size. Picking the fourth entry
				// gives SelectedIndex 3 and sends size 4.
				this._articleEditor.SetSelectionFontSize(this._fontSizeComboBox.SelectedIndex + 1);
			}
			
			NetNotesConfigurationSettings.CommandManager.UpdateCommandStatus();
		}

		#endregion

		#region Helper Methods

		/// <summary>
		/// Show the matched articles, and initialize the article editor control.
		/// </summary>
		/// <param name="node">The article node to show.</param>
		/// <param name="findWhatCollection">The find what keys.</param>
		/// <param name="searchOption">The search option selected.</param>
		public void ShowFoundArticle(NavigatorTreeNode node, StringCollection findWhatCollection, int searchOption)
		{
			// The previously selected node is saved before selection moves to the found node. The
			// comparison below needs the old selection, not the new one.
			NavigatorTreeNode selectedNode = this._trvNavigator.SelectedNode as NavigatorTreeNode;
			this._trvNavigator.SelectedNode = node;

			this._findWhatCollection = findWhatCollection;
			// The search keys and option are stored before the check below, so they are already in
			// place if HighlightFoundWords runs.
			this._searchOption			= searchOption;

			// HighlightFoundWords is called here only when the found node has the same Guid as the
			// node that was selected before. If nothing was selected, the old selection was not a
			// NavigatorTreeNode, or the node differs, this method does no highlighting itself.
			if(selectedNode != null && selectedNode.Guid == node.Guid)
			{
				this.HighlightFoundWords();
			}

			NetNotesConfigurationSettings.CommandManager.UpdateCommandStatus();
		}

		/// <summary>
		/// Create library for each opened file.
		/// </summary>
		/// <param name="libraryRootPath">The library root path.</param>
		/// <param name="libraryName">The library name.</param>
		public void CreateLibrary(string libraryRootPath, string libraryName)
		{
			// The library's full path is root and name joined with plain concatenation, with no
			// separator added. libraryRootPath must therefore already end with one, for example
			// root plus "Notes" giving root\Notes.
			bool isAlreadyContainLibrary = false;
			string libraryOpenedPath = libraryRootPath + libraryName; 

			foreach(NavigatorTreeNode node in this._trvNavigator.Nodes)
			{
				// The match ignores case, and every root node of the tree is treated as a
				// NavigatorTreeNode with a LibraryNode. When the path is already open, the method
				// returns without changing the tree, the selection or any settings.
				if(String.Compare(node.LibraryNode.Path, libraryOpenedPath, true) == 0)
				{
					isAlreadyContainLibrary = true;
					break;
				}
			}
			
			// Opening a library builds a root node with a recycle-bin child, adds it to the tree,
			// makes it current and saves both nodes. It then refreshes the search, recent-library
			// and favorites state.
			if(!isAlreadyContainLibrary)
			{
				// Create the root directory
				NavigatorTreeNode libraryNode = new NavigatorTreeNode(
					Guid.NewGuid().ToString(),
					NavigatorTreeNodeType.Library,
					libraryName);

				// Create RecycleBin directory
				NavigatorTreeNode recycleBinFolderNode = new NavigatorTreeNode(
					Guid.NewGuid().ToString(), 
					NavigatorTreeNodeType.RecycleBin, 
					NetNotesOptionSettings.DefaultRecycleBinName);
				// The recycle bin is attached as a child before either node is saved, so both are
				// saved as one parent and child pair.
				libraryNode.AddNode(recycleBinFolderNode, false, false);

				libraryNode.LibraryRootPath = libraryRootPath;
                
				// BeginUpdate and EndUpdate stop the tree from repainting while the new root is
				// added.
				this._trvNavigator.BeginUpdate();
				this._trvNavigator.Nodes.Add(libraryNode);
				this._trvNavigator.EndUpdate();
				
				// Set current library node is the library which is opened now.
				this._currentLibraryNode = libraryNode;

				// Write to the disk
				libraryNode.Save();
				// The library node is saved before its recycle-bin child.
				recycleBinFolderNode.Save();

				// Load recycle bin child nodes.
				recycleBinFolderNode.LoadChildNodes(false, false, true, false);

				// These run after the new root is in the tree and saved, so the search criteria
				// and look-in combo box are rebuilt with it present.
				this.InitializeSearchCriteria();
				this.InitializeLookInTreeComboBox();

				// The full combined path is recorded, not just the name, and the recent-libraries
				// menu is rebuilt straight afterwards from that list.
				NetNotesConfigurationSettings.PersisentRecentOpenedLibrary(libraryOpenedPath);

				// Reset the recent opened libraries menu items.
				this.CreateRecentOpenedLibrariesMenuItem();

				// if trial, count articles against the threshold to remind user to register
				if(NetNotesConfigurationSettings.LicenseManager.StaticLicense.IsTrial)
				{
					// In a trial, the result of CountArticleNode on the newly opened library,
					// given ThresholdValue2, becomes ShowRemindDlgNum. Outside a trial the value
					// is reset to 0.
					if(this.CurrentLibraryNode != null)
					{
						int count = this.CurrentLibraryNode.CountArticleNode(true, 
							(int)NetNotesConfigurationSettings.LicenseManager.StaticLicense.ThresholdValue2);

						NetNotesConfigurationSettings.ShowRemindDlgNum = count;
					}

				}
				else
				{
					NetNotesConfigurationSettings.ShowRemindDlgNum = 0;
				}
				
				// Command status is refreshed once all library, search and recent-list state is
				// updated, and before favorites are loaded.
				NetNotesConfigurationSettings.CommandManager.UpdateCommandStatus();

				// Load favorites
				this.LoadFavorites(this.CurrentLibraryNode);
			}
		}

		/// <summary>
		/// Refreshes the navigator using the specified sort type and sort direction.
		/// </summary>
		/// <param name="sortType">The sort type.</param>
		/// <param name="sortDirection">The sort direction.</param>
		public void SortNavigator(SortType sortType, SortDirection sortDirection)
		{
			// Reset the sort type and sort direction
			NavigatorTreeNode.SortType = sortType;
			// SortType and SortDirection are static, so this one change applies to every
			// NavigatorTreeNode in every open library at once.
			NavigatorTreeNode.SortDirection = sortDirection;

			// One BeginUpdate and EndUpdate pair covers the collapse of every library root and the
			// new selection, so the tree repaints once at the end.
			this._trvNavigator.BeginUpdate();

			// Refresh all open library nodes and retrieve latest information
			foreach(NavigatorTreeNode node in this._trvNavigator.Nodes)
			{
				// Crucial!!! Set all library nodes' IsSortCriteriaChanged is true, 
				// so the nodes are reloaded according to the latest criteria
				node.IsSortCriteriaChanged = true; 

				// Call collapse trigger a queued TreeViewCancelEvent which reloads the library nodes child nodes
				node.Collapse();
			}

			// Make the current library node selected to expand.
			this._trvNavigator.SelectedNode = this._currentLibraryNode;
			// Selection returns to the current library before EndUpdate, so the reloaded tree ends
			// up showing that library.
			this._trvNavigator.EndUpdate();
                
			// Sort favorites
			this.SortFavorites();
		}

		/// <summary>
		/// Whether the selected node in the navigator is an article or not.
		/// </summary>
		/// <returns></returns>
		private bool NavigatorSelectedNodeIsArticle()
		{
			bool isArticle = false;

			// The && stops before IsArticle is read when nothing is selected, so a null selection
			// returns false instead of throwing.
			isArticle = this._currentSelectedNode != null && this._currentSelectedNode.IsArticle;
			
			return isArticle;
		}

		#endregion
	}
}
