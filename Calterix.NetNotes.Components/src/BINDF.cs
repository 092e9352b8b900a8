using System;

namespace Calterix.NetNotes.Components
{
	/// <summary>
	/// Bind flags returned from IBindStatusCallback.GetBindInfo.
	/// </summary>
	[Flags]
	public enum BINDF : uint
	{
		/// <summary>
		/// The data is wanted as a file in the cache (urlmon's BINDF_NEEDFILE).
		/// </summary>
		BINDF_DOWNLOADTOCACHE = 0x00000040
	}
}
