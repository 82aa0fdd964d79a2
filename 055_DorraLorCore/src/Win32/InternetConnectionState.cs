/*
 * Bit flags for the internet connection state; several can be set at once, and zero means none.
 */
using System;

namespace DorraLor.Core.Win32
{
    [Flags]
    public enum InternetConnectionState : uint
    {
        None = 0u,
        Modem = 1u,
        Lan = 2u,
        Proxy = 4u,
        ModemBusy = 8u,
        Ras = 16u,
        Offline = 32u,
        Configured = 64u,
    }
}
