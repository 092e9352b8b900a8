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

		// urlmon.dll is missing on these machines: the stand-in in stubs/Urlmon does the download.
			public static UInt32 URLDownloadToFile(
			IntPtr pCaller,
			string szURL,
			string szFileName,
			UInt32 dwReserved,
			IBindStatusCallback lpfnCB ) { return UrlmonStandIn.URLDownloadToFile(pCaller, szURL, szFileName, dwReserved, lpfnCB); }

		// The cache file's name is written into szFileName, so it is a buffer, not a string.
			public static UInt32 URLDownloadToCacheFile(
			IntPtr pCaller,
			string szURL,
			System.Text.StringBuilder szFileName,
			UInt32 dwBufLength,
			UInt32 dwReserved,
			IBindStatusCallback lpfnCB ) { return UrlmonStandIn.URLDownloadToCacheFile(pCaller, szURL, szFileName, dwBufLength, dwReserved, lpfnCB); }

		#endregion

		private Win32ApiHelper()
		{
		}
	}
}
