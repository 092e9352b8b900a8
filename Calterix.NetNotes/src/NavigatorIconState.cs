namespace Calterix.NetNotes
{
	/// <summary>
	/// Image indices of the navigator image list (see PopulateNavigatorImageList): the
	/// recycle bin shows RecycleBin (5) while it holds nodes and EmptyRecycleBinW (7) when empty.
	/// </summary>
	public enum NavigatorIconState
	{
		RecycleBinFull = 5,
		RecycleBinEmpty = 7
	}
}
