/*
 * Holds a window message number with its wParam and lParam, stored pointer-sized and also exposed
 * as 32-bit values, plus a few message constants and preset instances.
 */
namespace DorraLor.Core.Win32;

using System;

#pragma warning disable CA1815 // Override equals and operator equals on value types
public class WindowMessage
{
    public const int WM_USER = 0x0400;

    public const uint WM_SETTINGCHANGE = 0x001A;
    public const uint BCM_FIRST = 0x1600;
    /// <summary>
    /// 0x1600 + 0x000C gives 0x160C.
    /// </summary>
    public const uint BCM_SETSHIELD = (BCM_FIRST + 0x000C);
    /// <summary>
    /// 0x0400 + 57 gives 0x0439.
    /// </summary>
    public const uint EM_FORMATRANGE = (WM_USER + 57);

    private readonly uint _message;
    private UIntPtr _wParam = UIntPtr.Zero;
    private IntPtr _lParam = IntPtr.Zero;

    public static WindowMessage WMI_WM_SETTINGCHANGE => new WindowMessage(WM_SETTINGCHANGE);
    /// <summary>
    /// Built with wParam 0 and lParam 1; each access creates a new instance.
    /// </summary>
    public static WindowMessage WMI_BCM_SETSHIELD => new WindowMessage(BCM_SETSHIELD, 0U, 1);

    public uint Message => _message;
    public uint WParam
    {
        // UIntPtr.ToUInt32 throws OverflowException if the stored value does not fit 32 bits.
        get => _wParam.ToUInt32();
        set => _wParam = (UIntPtr)value;
    }
    public int LParam
    {
        // IntPtr.ToInt32 throws OverflowException on a 64-bit process when the stored value is
        // outside Int32 range.
        get => ((IntPtr)_lParam).ToInt32();
        set => _lParam = (IntPtr)value;
    }
    public UIntPtr WParamPtr
    {
        get => _wParam;
        set => _wParam = value;
    }
    public IntPtr LParamPtr
    {
        get => _lParam;
        set => _lParam = value;
    }

    public WindowMessage(uint message)
        : this(message, (UIntPtr)0U, (IntPtr)0)
    {
    }

    public WindowMessage(uint message, uint wParam, int lParam)
        : this(message, (UIntPtr)wParam, (IntPtr)lParam)
    {
    }

    public WindowMessage(uint message, UIntPtr wParam, IntPtr lParam)
    {
        _message = message;
        _wParam = wParam;
        _lParam = lParam;
    }
}
#pragma warning restore CA1815 // Override equals and operator equals on value types
