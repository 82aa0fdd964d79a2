/*
 * Managed copy of the shell folder-browse parameter structure; field order must match the native
 * layout, and the title is marshalled as a pointer to a platform-width string.
 */
using System;
using System.Runtime.InteropServices;

namespace DorraLor.Core.Win32
{
    public struct BROWSEINFO
    {
        public IntPtr hwndOwner;
        public IntPtr pidlRoot;
        public IntPtr pszDisplayName;
        [MarshalAs(UnmanagedType.LPTStr)]
        public string lpszTitle;
        public uint ulFlags;
        public IntPtr lpfn;
        public int lParam;
        public IntPtr iImage;
    }
}
