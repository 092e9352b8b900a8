namespace Calterix.NetNotes.Components
{
	/// <summary>
	/// Status codes passed to IBindStatusCallback.OnProgress.
	/// </summary>
	public enum BINDSTATUS : uint
	{
		BINDSTATUS_FINDINGRESOURCE = 1,
		BINDSTATUS_CONNECTING = 2,
		BINDSTATUS_BEGINDOWNLOADDATA = 4,
		BINDSTATUS_DOWNLOADINGDATA = 5,
		BINDSTATUS_ENDDOWNLOADDATA = 6,
		BINDSTATUS_CACHEFILENAMEAVAILABLE = 14
	}
}
