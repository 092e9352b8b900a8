using System;
using System.Runtime.InteropServices;

namespace Calterix.NetNotes.Components
{
	/// <summary>
	/// Storage medium passed to IBindStatusCallback.OnDataAvailable and held in BINDINFO.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct STGMEDIUM
	{
		public uint tymed;
		public IntPtr unionmember;
		public IntPtr pUnkForRelease;
	}
}
