using System;
using System.Runtime.InteropServices;

namespace Calterix.NetNotes.Components
{
	/// <summary>
	/// Clipboard format description passed to IBindStatusCallback.OnDataAvailable.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct FORMATETC
	{
		public ushort cfFormat;
		public IntPtr ptd;
		public uint dwAspect;
		public int lindex;
		public uint tymed;
	}
}
