using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace DorraLor.Core.Win32;

public static class UxTheme
{
    [DllImport("uxtheme.dll", EntryPoint = "IsThemeActive")]
    private static extern bool IsThemeActiveInvoker();

    [DllImport("uxtheme.dll", EntryPoint = "OpenThemeData")]
    private static extern IntPtr OpenThemeDataInvoker(HandleRef hWnd, [MarshalAs(UnmanagedType.LPWStr)] String? pszClassList);

    [DllImport("uxtheme.dll", EntryPoint = "CloseThemeData")]
    private static extern int CloseThemeDataInvoker(HandleRef hTheme);

    [DllImport("uxtheme.dll", EntryPoint = "DrawThemeBackground")]
    static extern int DrawThemeBackgroundInvoker(HandleRef hTheme, HandleRef hDC, WindowsContolsParts iPartId, WindowsContolsStates iStateId, ref RECT pRect, ref RECT pClipRect);

    #region Public static Method
    /// <summary>
    /// 	Tests whether visual styles are currently active in the current process.
    /// </summary>
    /// <returns>If Windows XP with a theme active, return value is true. Otherwise, return value is false.</returns>
    public static bool IsThemeActive()
    {
        // On systems without uxtheme.dll the missing library is reported as no active theme.
        try
        {
            return IsThemeActiveInvoker();
        }
        catch (DllNotFoundException)
        {
            return false;
        }
    }

    /// <summary>
    /// Opens the theme data for a window and its associated class.
    /// </summary>
    /// <param name="handle">Window handle to get theme for.</param>
    /// <param name="classList">Pointer to a string that contains a semicolon-separated list of classes.</param>
    /// <returns>The theme data handle, or null if no visual style matches the class list.</returns>
    public static WindowHandle? OpenThemeData(WindowHandle handle, string? classList)
    {
        // A zero handle means no visual style matches the class list, so null is returned instead
        // of a wrapper around zero.
        IntPtr xHandle = OpenThemeDataInvoker(handle.Handle, classList);
        if (xHandle != IntPtr.Zero)
        {
            return new WindowHandle(xHandle);
        }
        return null;
    }
    /// <summary>
    /// Opens the theme data for a window and its associated class.
    /// </summary>
    /// <param name="handle">Window handle to get theme for.</param>
    /// <param name="classList">Pointer to a string that contains a semicolon-separated list of classes.</param>
    /// <returns>The theme data handle, or null if no visual style matches the class list.</returns>
    public static WindowHandle? OpenThemeData(IWin32Window handle, string? classList)  
    {
        return OpenThemeData(new WindowHandle(handle), classList);
    }

    /// <summary>
    /// Closes the theme data handle.
    /// </summary>
    /// <param name="hTheme">Open theme data handle.</param>
    /// <returns>If the function succeeds, it returns S_OK; otherwise, it returns an HRESULT error code.</returns>
    public static int CloseThemeData(WindowHandle hTheme)
    {
        // Every handle returned by OpenThemeData should be closed here once drawing is done.
        return CloseThemeDataInvoker(hTheme.Handle);
    }

    /// <summary>
    /// Draws the background image defined by the visual style for the specified control part.
    /// </summary>
    /// <param name="hTheme">Open theme data handle.</param>
    /// <param name="graphics">Drawing graphics view.</param>
    /// <param name="part">Part number of visual style to draw.</param>
    /// <param name="state">State ID of the part to draw.</param>
    /// <param name="rect">Defines background rectangle.</param>
    /// <param name="clipRect">Optional clipping rectangle.</param>
    /// <returns>If the function succeeds, it returns S_OK; otherwise, it returns an HRESULT error code.</returns>
    public static int DrawThemeBackground(WindowHandle hTheme, Graphics graphics, WindowsContolsParts part, WindowsContolsStates state, Rectangle rect, Rectangle clipRect)
    {
        // Converts to the native rectangle layout expected by the API.
        RECT xRect = (RECT)rect;
        RECT xClipRect = (RECT)clipRect;

        // The device context is locked while borrowed, so the Graphics object must not be used
        // until ReleaseHdc runs, which the finally block guarantees even on failure.
        IntPtr hdc = graphics.GetHdc();
        try
        {
            return DrawThemeBackgroundInvoker(hTheme.Handle, new HandleRef(graphics, hdc), part, state, ref xRect, ref xClipRect);
        }
        finally
        {
            graphics.ReleaseHdc(hdc);
        }
    }
    #endregion
}
