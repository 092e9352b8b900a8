/*
 * Lets managed code abort, pause, resume or reprioritize a urlmon download and read its bind
 * result.
 */
using System;
using System.Runtime.InteropServices;

namespace Calterix.NetNotes.Components
{
	/// <summary>
	/// The urlmon binding handed to IBindStatusCallback.OnStartBinding.
	/// </summary>
	[ComImport, Guid("79eac9c0-baf9-11ce-8c82-00aa004ba90b"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IBinding
	{
		/// <summary>
		/// Keep this order, since COM calls these methods by vtable slot, after the three IUnknown
		/// ones.
		/// </summary>
		void Abort();
		void Suspend();
		void Resume();
		void SetPriority(int nPriority);
		void GetPriority(out int pnPriority);
		void GetBindResult(out Guid pclsidProtocol, out uint pdwResult, out IntPtr pszResult, IntPtr pdwReserved);
	}
}
