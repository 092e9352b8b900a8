using System;
using System.Drawing;
using System.Globalization;

namespace Calterix.Framework.Drawing
{
	/// <summary>
	/// Converts colours to and from "#RRGGBB" text, and finds a neighbouring colour for
	/// highlighting one search term after another.
	/// </summary>
	public sealed class ColorManager
	{
		private const float HueStep = 60f;

		private ColorManager()
		{
		}

		/// <summary>
		/// Parses "#RRGGBB"; throws when the text is not of that form.
		/// </summary>
		public static Color StringToColor(string color)
		{
			if (color == null || color.Length != 7 || color[0] != '#')
			{
				throw new FormatException("A colour must be written as #RRGGBB: " + color);
			}
			int rgb = int.Parse(color.Substring(1), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
			return Color.FromArgb((rgb >> 16) & 0xFF, (rgb >> 8) & 0xFF, rgb & 0xFF);
		}

		public static string ColorToString(Color color)
		{
			return string.Format("#{0:X2}{1:X2}{2:X2}", color.R, color.G, color.B);
		}

		/// <summary>
		/// Returns the colour of the same saturation and brightness whose hue lies one step
		/// (60 degrees) further round the colour wheel.
		/// </summary>
		public static Color GetNeighborhoodColor(string color)
		{
			Color current = StringToColor(color);
			float hue = (current.GetHue() + HueStep) % 360f;
			float saturation = current.GetSaturation();
			float brightness = current.GetBrightness();
			return FromHsl(hue, saturation, brightness);
		}

		private static Color FromHsl(float hue, float saturation, float lightness)
		{
			float chroma = (1f - Math.Abs(2f * lightness - 1f)) * saturation;
			float x = chroma * (1f - Math.Abs((hue / 60f) % 2f - 1f));
			float m = lightness - chroma / 2f;
			float r = 0f, g = 0f, b = 0f;
			switch ((int)(hue / 60f))
			{
				case 0: r = chroma; g = x; break;
				case 1: r = x; g = chroma; break;
				case 2: g = chroma; b = x; break;
				case 3: g = x; b = chroma; break;
				case 4: r = x; b = chroma; break;
				default: r = chroma; b = x; break;
			}
			return Color.FromArgb(ToByte(r + m), ToByte(g + m), ToByte(b + m));
		}

		private static int ToByte(float value)
		{
			return Math.Max(0, Math.Min(255, (int)Math.Round(value * 255f)));
		}
	}
}
