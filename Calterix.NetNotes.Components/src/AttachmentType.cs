namespace Calterix.NetNotes.Components
{
	/// <summary>
	/// Kind of an article attachment: an image shown in the article, a link kept as a link, or a
	/// file copied into the article's attachment folder.
	/// </summary>
	public enum AttachmentType
	{
		Image,
		Link,
		File
	}
}
