/*
 * Share kinds as flags; IPC's value 3 equals Printer combined with Device.
 */
using System;

namespace renvavan.dblayer.utility
{
    [Flags]
    public enum ShareType
    {
        Disk = 0,
        Printer = 1,
        Device = 2,
        IPC = 3,
        Special = int.MinValue
    }
}
