using System;

namespace Calterix.Framework.Html
{
	/// <summary>
	/// The character encoding an editor writes a document in, and the byte order mark written
	/// before it (NONE: none).
	/// </summary>
	public enum EncodingType
	{
		NONE,
		UTF8,
		UNICODE_UTF8
	}
}
