/*
 * Wraps NetServerEnum at level 100: NetServer100Enum asks the network API for workstation and
 * server entries in one native buffer, copies each fixed-size record into a managed array, and
 * frees that buffer in a finally block whether the call succeeded or failed.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace DorraLor.Core.Win32
{
	/// <summary>
	/// Provides tools for calling native methods for Network API.
	/// </summary>
	public static class NetApi32
	{
		private const int NERR_Success = 0;
		/// <summary>
		/// Passing -1 lets the API allocate a buffer large enough for all entries in one call.
		/// </summary>
		private const int MAX_PREFERRED_LENGTH = -1;
		private const int ERROR_MORE_DATA = 234;
		private const int SV_LEVEL_100 = 100;
		private const int SV_LEVEL_101 = 101;

		#region Native methods

		[DllImport("Netapi32", EntryPoint = "NetServerEnum", CharSet = CharSet.Auto)]
		static extern int NetServerEnumInvoker(
		   [MarshalAs(UnmanagedType.LPWStr)] string servername,
		   int level,
		   out IntPtr bufptr,
		   int prefmaxlen,
		   out int entriesread,
		   out int totalentries,
		   SV_INFO_TYPES servertype,
		   [MarshalAs(UnmanagedType.LPWStr)] string domain,
		   out int resumehandle
		   );

		[DllImport("Netapi32", EntryPoint = "NetApiBufferFree", SetLastError = true)]
		static extern int NetApiBufferFreeInvoker(
			IntPtr buffer
			);

		#endregion

		public static SERVER_INFO_100[] NetServer100Enum(SV_INFO_TYPES info)
		{
			IntPtr bufPtr = IntPtr.Zero;
			List<SERVER_INFO_100> items = new List<SERVER_INFO_100>();

			try
			{
				// Gets structure offset
				int structSize = Marshal.SizeOf(typeof(SERVER_INFO_100));

				// Calls network api function
				int entriesRead;
				int totalEntries;
				int resumeHandle;
				// Null server and domain names query the local computer and its primary domain.
				int invokeResult = NetServerEnumInvoker(null, SV_LEVEL_100, out bufPtr, MAX_PREFERRED_LENGTH,
					out entriesRead, out totalEntries, SV_INFO_TYPES.SV_TYPE_WORKSTATION |
					SV_INFO_TYPES.SV_TYPE_SERVER, null, out resumeHandle);
				if (invokeResult != NERR_Success)
				{
					// The buffer pointer may already be set here; the finally block still frees
					// it.
					throw new System.ComponentModel.Win32Exception(invokeResult);
				}

				// Rebuilt structure collection
				for (int index = 0; index < entriesRead; index++)
				{
					// Maps a structure on the native memory
					IntPtr nextPtr = new IntPtr(bufPtr.ToInt64() + (index * (long)structSize));
					// Entries are contiguous: if structSize were 16, entry 2 would be read at
					// bufPtr + 32.
					SERVER_INFO_100 structData = (SERVER_INFO_100)Marshal.PtrToStructure(nextPtr, typeof(SERVER_INFO_100));
					items.Add(structData);
				}

				// Returns the curated array
				return items.ToArray();
			}
			finally
			{
				// Frees native memory
				if (bufPtr != IntPtr.Zero)
				{
					// Runs even when the enumeration or the copy loop throws; its result code is
					// ignored.
					NetApiBufferFreeInvoker(bufPtr);
				}
			}
		}
	}
}
