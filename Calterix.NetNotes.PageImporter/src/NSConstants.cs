using System;

namespace Calterix.NetNotes.PageImporter
{
	/// <summary>
	/// Names of the library versions and of the favourites index kept in a 4.x library
	/// ("NetNotes.fxml"; the folder index is a different file).
	/// </summary>
	public sealed class NSConstants
	{
		private NSConstants()
		{
		}

		public sealed class LibraryVersion
		{
			public const string Version_3_0 = "3.0";
			public const string Version_4_0 = "4.0";
			public const string Version_4_1 = "4.1";
		}

		public sealed class FileName
		{
			public const string ContentsSchema = "NetNotes.fxml";
		}

		public sealed class ContentsSchemaElements
		{
			public const string NoteItems = "noteitems";
			public const string NoteItem = "noteitem";
			public const string Name = "name";
			public const string Guid = "guid";
		}

		public sealed class ContentsSchemaAttributes
		{
			public const string Type = "type";
		}
	}

	/// <summary>
	/// Names of the favourites index of a 3.0 library.
	/// </summary>
	public sealed class NSNewConstants
	{
		private NSNewConstants()
		{
		}

		public sealed class FileName
		{
			public const string FavoritesSchema = "Favorites.xml";
		}

		/// <summary>
		/// Element names of the 3.0 favourites index. A field, since one of its names is
		/// "Favorites" too (a class may not hold a member of its own name).
		/// </summary>
		public static readonly FavoritesElements Favorites = new FavoritesElements();

		public sealed class FavoritesElements
		{
			public readonly string Favorites = "favorites";
			public readonly string Article = "article";
			public readonly string Name = "name";
			public readonly string Guid = "guid";
		}
	}
}
