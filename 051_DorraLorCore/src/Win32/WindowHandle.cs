using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace DorraLor.Core.Win32;

/// <summary>
/// Classe contenente le costanti per l'utilizzo delle variabili di handle delle finestre
/// </summary>
public class WindowHandle
{
    /// <summary>Send the message to all top-level (root) windows including windows with the WS_POPUP style.</summary>
    public const int HWND_BROADCAST = 0xffff;
    /// <summary>Place the window at the top of the Z order.</summary>
    public const int HWND_TOP = 0;
    /// <summary>Place the window at the bottom of the Z order.</summary>
    /// <remarks>If the hWnd parameter identifies a topmost window, the window loses its topmost status and is placed at the bottom of all other windows.</remarks>
    public const int HWND_BOTTOM = 1;
    /// <summary>Place the window above all non-topmost windows.</summary>
    /// <remarks>The window maintains its topmost position even when it is deactivated.</remarks>
    public const int HWND_TOPMOST = -1;
    /// <summary>Place the window above all non-topmost windows (that is, behind all topmost windows).</summary>
    /// <remarks>This flag has no effect if the window is already a non-topmost window.</remarks>
    public const int HWND_NOTOPMOST = -2;
    /// <summary>Parent handle used to create a message-only window.</summary>
    public const int HWND_MESSAGE = -3;
    /// <summary>
    /// Send the message to all top-level (root) windows including windows with the WS_POPUP style.
    /// </summary>
    public static WindowHandle BROADCAST => new WindowHandle(HWND_BROADCAST);
    /// <summary>
    /// Place the window at the top of the Z order.
    /// </summary>
    public static WindowHandle TOP => new WindowHandle(HWND_TOP);
    /// <summary>
    /// Place the window at the bottom of the Z order.
    /// </summary>
    public static WindowHandle BOTTOM => new WindowHandle(HWND_BOTTOM);
    /// <summary>
    /// Place the window above all non-topmost windows. The window maintains its topmost position even when it is deactivated.
    /// </summary>
    public static WindowHandle TOPMOST => new WindowHandle(HWND_TOPMOST);
    /// <summary>
    /// Place the window above all non-topmost windows (that is, behind all topmost windows). This flag has no effect if the window is already a non-topmost window.
    /// </summary>
    public static WindowHandle NOTOPMOST => new WindowHandle(HWND_NOTOPMOST);
    /// <summary>
    /// Parent handle used to create a message-only window.
    /// </summary>
    public static WindowHandle MESSAGE => new WindowHandle(HWND_MESSAGE);

    /// <summary>
    /// HandleRef keeps the owner object alive during a native call so the handle stays valid until
    /// the call returns.
    /// </summary>
    private readonly HandleRef _handle = default;
    /// <summary>
    /// Handle della finestra
    /// </summary>
    public HandleRef Handle => _handle;

    /// <summary>
    /// Wraps a numeric handle; the predefined values above (e.g. HWND_TOPMOST = -1) are special
    /// markers understood by window APIs rather than real windows.
    /// </summary>
    public WindowHandle(int handle)
    {
        // The wrapper itself is the owner, since a raw number has no managed object behind it.
        _handle = new HandleRef(this, new System.IntPtr(handle));
    }

    public WindowHandle(System.IntPtr handle)
    {
        _handle = new HandleRef(this, handle);
    }

    public WindowHandle(object owner, System.IntPtr handle)
    {
        _handle = new HandleRef(owner, handle);
    }

    public WindowHandle(IWin32Window handle)
    {
        // The window object is kept as owner so it cannot be collected while its handle is in use.
        _handle = new HandleRef(handle, handle.Handle);
    }
}
