/*
 * Mirrors shell structures for item identifier lists and for the folder-browse dialog, plus flags
 * that control how a timed message send waits.
 */
using System;
using System.Runtime.InteropServices;
namespace DorraLor.Core.Win32
{
  [StructLayout(LayoutKind.Sequential)]
  public struct SHITEMID
  {
    /// <summary>
    /// cb is the identifier's size in bytes, including cb itself.
    /// </summary>
    public UInt16 cb;
    [MarshalAs(UnmanagedType.LPArray, SizeConst=0)]
    public byte[] abID;
  }
  [StructLayout(LayoutKind.Sequential)]
  public struct ITEMIDLIST
  {
    public SHITEMID mkid;
  }
  [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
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
  [Flags()]
  public enum SendMessageTimeoutFlags : uint
  {
    /// <summary>
    /// SMTO_NORMAL is zero, so it adds nothing when combined with other flags.
    /// </summary>
    SMTO_NORMAL = 0x0,
    SMTO_BLOCK = 0x1,
    SMTO_ABORTIFHUNG = 0x2,
    SMTO_NOTIMEOUTIFNOTHUNG = 0x8
  }
}
