/*
 * Declares urlmon's IUnknown-based callback. Calls arrive by vtable slot, so the methods must keep
 * exactly this order.
 */
using System;
using System.Runtime.InteropServices;

namespace Calterix.NetNotes.Components
{
	/// <summary>
	/// The urlmon bind status callback, through which a download reports its progress.
	/// </summary>
	[ComImport, Guid("79eac9c1-baf9-11ce-8c82-00aa004ba90b"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IBindStatusCallback
	{
		void OnStartBinding(uint dwReserved, [MarshalAs(UnmanagedType.Interface)] IBinding pib);
		void GetPriority(out int pnPriority);
		void OnLowResource(uint reserved);
		/// <summary>
		/// Passes the BINDSTATUS code together with the status text, marshalled as a UTF-16 string.
		/// </summary>
		void OnProgress(uint ulProgress, uint ulProgressMax, BINDSTATUS ulStatusCode, [MarshalAs(UnmanagedType.LPWStr)] string szStatusText);
		void OnStopBinding(uint hresult, [MarshalAs(UnmanagedType.LPWStr)] string szError);
		/// <summary>
		/// Returns the bind flags and fills the caller's BINDINFO in place.
		/// </summary>
		void GetBindInfo(out BINDF grfBINDF, ref BINDINFO pbindinfo);
		void OnDataAvailable(uint grfBSCF, uint dwSize, ref FORMATETC pformatetc, ref STGMEDIUM pstgmed);
		void OnObjectAvailable(ref Guid riid, [MarshalAs(UnmanagedType.IUnknown)] object punk);
	}
}
