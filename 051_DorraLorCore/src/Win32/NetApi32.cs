namespace DorraLor.Core.Win32;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;

public static class NetApi32
{
    private const int NERR_Success = 0;
    /// <summary>
    /// -1 asks the API to allocate a buffer large enough for all entries in a single call.
    /// </summary>
    private const int MAX_PREFERRED_LENGTH = -1;
    private const int ERROR_MORE_DATA = 234; // Win32 error code: more entries available
    private const int SV_LEVEL_100 = 100;    // Level for SERVER_INFO_100
    private const int SV_LEVEL_101 = 101;    // Level for SERVER_INFO_101

    [DllImport("Netapi32", EntryPoint = "NetServerEnum", CharSet = CharSet.Auto)]
    private static extern int NetServerEnumInvoker(
        [MarshalAs(UnmanagedType.LPWStr)] string? servername,      // local computer if null
        int level,                                                 // requested info level
        out IntPtr bufptr,                                         // receives pointer to buffer
        int prefmaxlen,
        out int entriesread,
        out int totalentries,
        SV_INFO_TYPES servertype,
        [MarshalAs(UnmanagedType.LPWStr)] string? domain,          // optional domain name
        out int resumehandle
    );

    [DllImport("Netapi32", EntryPoint = "NetApiBufferFree", SetLastError = true)]
    private static extern int NetApiBufferFreeInvoker(IntPtr buffer);

    public static SERVER_INFO_100[] NetServer100Enum(SV_INFO_TYPES info)
    {
        IntPtr xBuf = IntPtr.Zero;
        List<SERVER_INFO_100> xResults = new List<SERVER_INFO_100>();

        int xStructSize = Marshal.SizeOf(typeof(SERVER_INFO_100));
        int xEntriesRead = 0, xTotalEntries = 0, xResumeHandle = 0;

        try
        {
            // The info argument is passed on as the server type filter.
            int res = NetServerEnumInvoker(
                null, // localhost
                SV_LEVEL_100,
                out xBuf,
                MAX_PREFERRED_LENGTH,
                out xEntriesRead,
                out xTotalEntries,
                info, // filter types
                null,   // all domains
                out xResumeHandle
            );

            if (res != 0)
                throw new Win32Exception(res);

            // Iterates over the count written to xEntriesRead, and each entry is read at a fixed
            // xStructSize offset from the start of the buffer.
            for (int i = 0; i < xEntriesRead; i++)
            {
                IntPtr itemPtr = new IntPtr(xBuf.ToInt64() + i * xStructSize);
                SERVER_INFO_100 xInfo = (SERVER_INFO_100)Marshal.PtrToStructure(itemPtr, typeof(SERVER_INFO_100))!;
                xResults.Add(xInfo);
            }

            return xResults.ToArray();
        }
        finally
        {
            // The buffer is allocated by the API and must be released with NetApiBufferFree, also
            // when the call or marshalling throws.
            if (xBuf != IntPtr.Zero)
                NetApiBufferFreeInvoker(xBuf);
        }
    }
}
