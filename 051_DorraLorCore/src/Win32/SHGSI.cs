/*
 * Flags for requesting stock shell icon information. Three names are zero, so OR-ing them changes
 * nothing, and they act as defaults.
 */
using System;
namespace DorraLor.Core.Win32
{
    [Flags()]
    public enum SHGSI : int
    {
        SHGSI_DEFAULT = 0,
        SHGSI_ICONLOCATION = 0,
        SHGSI_LARGEICON = 0,
        SHGSI_SMALLICON = 0x000000001,
        SHGSI_SHELLICONSIZE = 0x000000004,
        SHGSI_ICON = 0x000000100,
        SHGSI_SYSICONINDEX = 0x000004000,
        SHGSI_LINKOVERLAY = 0x000008000,
        SHGSI_SELECTED = 0x000010000
    }
}
