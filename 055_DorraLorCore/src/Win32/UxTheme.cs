using System;
using System.Runtime.InteropServices;
using System.Drawing;

namespace DorraLor.Core.Win32
{
	/// <summary>
	/// Provides tools for calling native methods for UxTheme library.
	/// </summary>
	public static class UxTheme
	{
		#region Native methods

		/// <summary>
		/// IsThemeActive is declared without SetLastError, so failures here cannot be read back
		/// through GetLastWin32Error.
		/// </summary>
		[DllImport("uxtheme.dll", EntryPoint = "IsThemeActive")]
		private static extern bool IsThemeActiveInvoker();

		[DllImport("uxtheme.dll", EntryPoint = "OpenThemeData")]
		private static extern IntPtr OpenThemeDataInvoker(HandleRef hWnd, [MarshalAs(UnmanagedType.LPWStr)] string pszClassList);

		[DllImport("uxtheme.dll", EntryPoint = "CloseThemeData")]
		private static extern int CloseThemeDataInvoker(HandleRef hTheme);

		[DllImport("uxtheme.dll", EntryPoint = "DrawThemeBackground")]
		private static extern int DrawThemeBackgroundInvoker(HandleRef hTheme, HandleRef hDC, WindowsContolsParts iPartId, WindowsContolsStates iStateId, ref RECT pRect, ref RECT pClipRect);

		#endregion

		/// <summary>
		/// Determines whether an app is themed.
		/// </summary>
		/// <returns><b>True</b> if there is a currently active theme; otherwise
		/// <b>false</b>.</returns>
		public static bool IsThemeActive()
		{
			// Systems without uxtheme.dll are treated as unthemed instead of failing.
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
		/// <param name="handle">The window handle.</param>
		/// <param name="classList">A string that contains a system theme class.</param>
		/// <returns>The theme handle, or <b>null</b> if no theme data is available.</returns>
		public static WindowHandle OpenThemeData(WindowHandle handle, string classList)
		{
			// A zero handle means the window has no theme data for the class list, which callers
			// receive as null.
			IntPtr theme = OpenThemeDataInvoker(handle.Handle, classList);
			if (theme != IntPtr.Zero)
				return new WindowHandle(theme);
			return null;
		}

		/// <summary>
		/// Opens the theme data for a window and its associated class.
		/// </summary>
		/// <param name="handle">The window handle.</param>
		/// <param name="classList">A string that contains a system theme class.</param>
		/// <returns>The theme handle, or <b>null</b> if no theme data is available.</returns>
		public static WindowHandle OpenThemeData(System.Windows.Forms.IWin32Window handle, string classList)
		{
			return OpenThemeData(new WindowHandle(handle), classList);
		}

		/// <summary>
		/// Closes (frees) the specified theme data handle.
		/// </summary>
		/// <param name="hTheme">The handle of the theme data to close.</param>
		/// <returns>A function returns S_OK if it succeeds; otherwise, it returns an HRESULT
		/// error code.</returns>
		public static int CloseThemeData(WindowHandle hTheme)
		{
			return CloseThemeDataInvoker(hTheme.Handle);
		}

		/// <summary>
		/// Draws the background image defined by the visual style for the specified control part.
		/// </summary>
		/// <param name="hTheme">The model data (opaque) of the loaded visual style class.</param>
		/// <param name="graphics">The window or device context.</param>
		/// <param name="part">The part ID that defines the shape or structure of the part.</param>
		/// <param name="state">The state ID that defines the appearance of the part.</param>
		/// <param name="rect">The rectangle in which the background is drawn.</param>
		/// <param name="clipRect">The clipping rectangle, used to prevent the background
		/// from being drawn outside the clipping area.</param>
		/// <returns>S_OK if it succeeds; otherwise, an HRESULT error code.</returns>
		public static int DrawThemeBackground(WindowHandle hTheme, Graphics graphics, WindowsContolsParts part, WindowsContolsStates state, Rectangle rect, Rectangle clipRect)
		{
			// The implicit conversions turn the managed rectangles into native RECT values passed
			// by reference.
			RECT m_rect = rect;
			RECT m_clipRect = clipRect;
			// The device context is borrowed from Graphics and must be released before the
			// Graphics object is used again.
			IntPtr dc = graphics.GetHdc();
			try
			{
				// The HandleRef keeps the Graphics object alive until the native call returns.
				return DrawThemeBackgroundInvoker(hTheme.Handle, new HandleRef(graphics, dc), part, state, ref m_rect, ref m_clipRect);
			}
			finally
			{
				graphics.ReleaseHdc(dc);
			}
		}
	}
}
