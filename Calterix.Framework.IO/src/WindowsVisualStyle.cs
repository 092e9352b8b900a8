using System;

namespace Calterix.Framework.IO
{
	/// <summary>
	/// Values of the stored "Windows visual style" option: 1 draws controls in the Windows XP style.
	/// </summary>
	public sealed class WindowsVisualStyle
	{
		public const int WindowsXP = 1;

		private WindowsVisualStyle()
		{
		}
	}
}
