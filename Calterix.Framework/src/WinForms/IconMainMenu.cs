using System;
using System.Windows.Forms;

namespace Calterix.Framework.WinForms
{
	/// <summary>
	/// A main menu whose IconMenuItems draw their icons from IconImageList.
	/// </summary>
	public class IconMainMenu : MainMenu
	{
		private ImageList _iconImageList;

		public ImageList IconImageList
		{
			get { return _iconImageList; }
			set { _iconImageList = value; }
		}
	}
}
