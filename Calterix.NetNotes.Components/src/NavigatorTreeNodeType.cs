namespace Calterix.NetNotes.Components
{
	/// <summary>
	/// The four kinds of node in a library tree. The name is written to the data and favourites
	/// files, so the names must not change.
	/// </summary>
	public enum NavigatorTreeNodeType
	{
		Library,
		Folder,
		Article,
		RecycleBin
	}
}
