/*
 * Checks ColorManager's conversion between colours and "#RRGGBB" text, and its stepping from one
 * highlight colour to the next.
 */
using System;
using System.Drawing;
using Calterix.Framework.Drawing;
using Xunit;

namespace Calterix.Tests
{
	public class ColorManagerTests
	{
		[Fact]
		public void ColoursRoundTripAsHexTextAndBadTextThrows()
		{
			// "#FF8000" is red 255, green 128, blue 0. The same digits without the leading "#"
			// must throw FormatException.
			Color color = ColorManager.StringToColor("#FF8000");
			Assert.Equal(Color.FromArgb(255, 128, 0).ToArgb(), color.ToArgb());
			Assert.Equal("#FF8000", ColorManager.ColorToString(color));
			Assert.Throws<FormatException>(() => ColorManager.StringToColor("FF8000"));
		}

		[Fact]
		public void EachSearchTermGetsTheNextDistinctColour()
		{
			// As the search highlighting walks from one term to the next, starting at the default magenta.
			string first = "#FF00FF";
			// Starting from magenta #FF00FF, one step gives red #FF0000 and a second step gives
			// yellow #FFFF00.
			string second = ColorManager.ColorToString(ColorManager.GetNeighborhoodColor(first));
			string third = ColorManager.ColorToString(ColorManager.GetNeighborhoodColor(second));
			Assert.Equal("#FF0000", second);
			Assert.Equal("#FFFF00", third);
		}
	}
}
