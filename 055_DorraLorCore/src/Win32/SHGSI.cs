/*
 * Flags for shell stock-icon lookup; DEFAULT, ICONLOCATION and LARGEICON all equal zero, so they
 * cannot be told apart.
 */
using System;

namespace DorraLor.Core.Win32
{
    [Flags]
    public enum SHGSI : int
    {
        SHGSI_DEFAULT = 0,
        SHGSI_ICONLOCATION = 0,
        SHGSI_LARGEICON = 0,
        SHGSI_SMALLICON = 1,
        SHGSI_SHELLICONSIZE = 4,
        SHGSI_ICON = 256,
        SHGSI_SYSICONINDEX = 16384,
        SHGSI_LINKOVERLAY = 32768,
        SHGSI_SELECTED = 65536,
    }
}
