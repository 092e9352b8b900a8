using System;
using System.Runtime.InteropServices;

namespace Calterix.NetNotes.Components
{
	/// <summary>
	/// Holds only static urlmon imports; the private constructor below keeps the class from being
	/// instantiated.
	/// </summary>
	public class Win32ApiHelper
	{
		#region DllImport

		[DllImport( "urlmon.dll", CharSet=CharSet.Auto )]
			public static extern UInt32 URLDownloadToFile(
			IntPtr pCaller,
			string szURL,
			string szFileName,
			UInt32 dwReserved,
			IBindStatusCallback lpfnCB );

		[DllImport( "urlmon.dll", CharSet=CharSet.Auto )]
			public static extern UInt32 URLDownloadToCacheFile(
			IntPtr pCaller,
			string szURL,
			string szFileName,
			UInt32 dwBufLength,
			UInt32 dwReserved,
			IBindStatusCallback lpfnCB );

		#endregion

		private Win32ApiHelper()
		{
		}
	}
}
