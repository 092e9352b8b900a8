using System;
using System.Globalization;

namespace Calterix.Framework.IO
{
	/// <summary>
	/// Maps between culture names ("en-US") and the language names stored in the settings
	/// ("English"), which are the cultures' English names.
	/// </summary>
	public sealed class CultureHelper
	{
		private CultureHelper()
		{
		}

		/// <summary>
		/// Returns the culture name whose English name is the given language name; the invariant
		/// culture's empty name when none matches.
		/// </summary>
		public static string CultureCode(string languageFullName)
		{
			foreach (CultureInfo culture in CultureInfo.GetCultures(CultureTypes.AllCultures))
			{
				if (string.Compare(culture.EnglishName, languageFullName, true, CultureInfo.InvariantCulture) == 0)
				{
					return culture.Name;
				}
			}
			return CultureInfo.InvariantCulture.Name;
		}

		/// <summary>
		/// Returns the English name of the named culture, e.g. "English" for "en".
		/// </summary>
		public static string CultureFullName(string cultureName)
		{
			return new CultureInfo(cultureName).EnglishName;
		}
	}
}
