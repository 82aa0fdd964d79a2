/*
 * Managed shapes of a shell item identifier list: one entry made of a byte count and identifier
 * bytes.
 */
using System.Runtime.InteropServices;

namespace DorraLor.Core.Win32
{
    public struct ITEMIDLIST
    {
        public SHITEMID mkid;
    }

    public struct SHITEMID
    {
        public ushort cb;
        [MarshalAs(UnmanagedType.LPArray)]
        public byte[] abID;
    }
}
