/*
 * Copies the urlmon BINDINFO layout field by field in sequential order, so GetBindInfo can fill it
 * by reference across COM.
 */
using System;
using System.Runtime.InteropServices;

namespace Calterix.NetNotes.Components
{
	/// <summary>
	/// Bind information filled in by IBindStatusCallback.GetBindInfo.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct BINDINFO
	{
		public uint cbSize;
		public IntPtr szExtraInfo;
		public STGMEDIUM stgmedData;
		public uint grfBindInfoF;
		public uint dwBindVerb;
		public IntPtr szCustomVerb;
		public uint cbstgmedData;
		public uint dwOptions;
		public uint dwOptionsFlags;
		public uint dwCodePage;
		/// <summary>
		/// These three fields take the place of an inline SECURITY_ATTRIBUTES.
		/// </summary>
		public uint securityAttributesLength;
		public IntPtr securityDescriptor;
		public int inheritHandle;
		public Guid iid;
		public IntPtr pUnk;
		public uint dwReserved;
	}
}
