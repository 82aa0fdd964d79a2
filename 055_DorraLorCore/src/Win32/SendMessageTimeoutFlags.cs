/*
 * Bit flags for timed message sending; SMTO_NORMAL is zero and adds no option.
 */
using System;

namespace DorraLor.Core.Win32
{
    [Flags]
    public enum SendMessageTimeoutFlags : uint
    {
        SMTO_NORMAL = 0u,
        SMTO_BLOCK = 1u,
        SMTO_ABORTIFHUNG = 2u,
        SMTO_NOTIMEOUTIFNOTHUNG = 8u,
    }
}
