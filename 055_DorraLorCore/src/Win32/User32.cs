using System;
using System.Runtime.InteropServices;

namespace DorraLor.Core.Win32
{
	/// <summary>
	/// Provides tools for calling native methods from user32 library.
	/// </summary>
	public static class User32
	{
		#region Native methods

		/// <summary>
		/// The native call returns zero on failure or timeout, which is what the wrapper below
		/// turns into an exception.
		/// </summary>
		[DllImport("User32.dll", EntryPoint = "SendMessageTimeout", CharSet = CharSet.Auto, SetLastError = true)]
		static extern Int32 SendMessageTimeoutInvoker([In] HandleRef hWnd, [In] UInt32 msg, [In] UIntPtr wParam, [In] IntPtr lParam, UInt32 flags, UInt32 timeout, out UIntPtr result);

		[DllImport("User32.dll", EntryPoint = "PostMessage", CharSet = CharSet.Auto, SetLastError = true)]
		static extern bool PostMessageInvoker([In] HandleRef hWnd, UInt32 msg, UIntPtr wParam, IntPtr lParam);

		/// <summary>
		/// SendMessage has no failure signal of its own, so its result is returned as is and
		/// nothing is thrown.
		/// </summary>
		[DllImport("User32.dll", EntryPoint = "SendMessage", CharSet = CharSet.Auto)]
		static extern Int32 SendMessageInvoker([In] HandleRef hWnd, [In] UInt32 msg, [In] UIntPtr wParam, [In] IntPtr lParam);

		[DllImport("User32.dll", EntryPoint = "DestroyIcon", CharSet = CharSet.Auto, SetLastError = true)]
		static extern bool DestroyIconInvoker([In] HandleRef hIcon);

		/// <summary>
		/// The result is only returned; the system can refuse foreground changes without any error
		/// code.
		/// </summary>
		[DllImport("User32.dll", EntryPoint = "SetForegroundWindow", CharSet = CharSet.Auto)]
		static extern bool SetForegroundWindowInvoker([In] HandleRef hWnd);

		[DllImport("User32.dll", EntryPoint = "MoveWindow", CharSet = CharSet.Auto, SetLastError = true)]
		static extern bool MoveWindowInvoker([In] HandleRef hWnd, Int32 X, Int32 Y, Int32 nWidth, Int32 nHeight, Boolean bRepaint);

		/// <summary>
		/// The return value is the thread ID and zero means failure; the process ID is written
		/// through the out parameter.
		/// </summary>
		[DllImport("User32.dll", EntryPoint = "GetWindowThreadProcessId", CharSet = CharSet.Auto)]
		static extern UInt32 GetWindowThreadProcessIdInvoker([In] HandleRef hWnd, out uint lpdwProcessId);

		/// <summary>
		/// The result reports the previous visibility, not success, so it is never turned into an
		/// exception.
		/// </summary>
		[DllImport("user32.dll", EntryPoint = "ShowWindow", CharSet = CharSet.Auto)]
		static extern bool ShowWindowInvoker(HandleRef hWnd, ShowWindowFlags nCmdShow);

		[DllImport("user32.dll", EntryPoint = "SetWindowPos", CharSet = CharSet.Auto, SetLastError = true)]
		static extern bool SetWindowPosInvoker(HandleRef hWnd, HandleRef hWndInsertAfter, Int32 X, Int32 Y, Int32 cx, Int32 cy, SetWindowPosFlags uFlags);

		#endregion

		/// <summary>
		/// Sends the specified message to a window or windows.
		/// </summary>
		/// <param name="handle">The window whose window procedure is to receive the message.</param>
		/// <param name="message">The message to be sent.</param>
		/// <param name="flags">The options that control how this function behaves.</param>
		/// <param name="timeout">The timeout period for sending a message to the
		/// specified window.</param>
		/// <returns>The result of the message processing, specified by the message
		/// being sent.</returns>
		public static uint SendMessageTimeout(WindowHandle handle, WindowMessage message, SendMessageTimeoutFlags flags, uint timeout)
		{
			UIntPtr retVal = UIntPtr.Zero;
			// With a zero result the last Win32 error tells a timeout from other failures; the
			// reply value is only meaningful on success.
			if (SendMessageTimeoutInvoker(handle.Handle, message.Message, message.WParamPtr, message.LParamPtr, (UInt32)flags, timeout, out retVal) == 0)
				throw new System.ComponentModel.Win32Exception(Marshal.GetLastWin32Error());
			// The reply is truncated to 32 bits.
			return retVal.ToUInt32();
		}

		/// <summary>
		/// Sends the specified message to a window or windows.
		/// </summary>
		/// <param name="handle">The window whose window procedure is to receive the message.</param>
		/// <param name="message">The message to be sent.</param>
		/// <param name="flags">The options that control how this function behaves.</param>
		/// <param name="timeout">The timeout period for sending a message to the
		/// specified window.</param>
		/// <returns>The result of the message processing, specified by the message
		/// being sent.</returns>
		public static uint SendMessageTimeout(System.Windows.Forms.IWin32Window handle, WindowMessage message, SendMessageTimeoutFlags flags, uint timeout)
		{
			return SendMessageTimeout(new WindowHandle(handle), message, flags, timeout);
		}

		/// <summary>
		/// Posts the specified message to a window or windows.<br/>
		/// This function returns without waiting for the thread to process the message.
		/// </summary>
		/// <param name="handle">The window whose window procedure is to receive the message.</param>
		/// <param name="message">The message to be sent.</param>
		public static void PostMessage(WindowHandle handle, WindowMessage message)
		{
			// PostMessage returns as soon as the message is queued, so a successful call does not
			// mean the window handled it.
			if (!PostMessageInvoker(handle.Handle, message.Message, message.WParamPtr, message.LParamPtr)) throw new System.ComponentModel.Win32Exception(Marshal.GetLastWin32Error());
		}

		/// <summary>
		/// Posts the specified message to a window or windows.<br/>
		/// This function returns without waiting for the thread to process the message.
		/// </summary>
		/// <param name="handle">The window whose window procedure is to receive the message.</param>
		/// <param name="message">The message to be sent.</param>
		public static void PostMessage(System.Windows.Forms.IWin32Window handle, WindowMessage message)
		{
			PostMessage(new WindowHandle(handle), message);
		}

		/// <summary>
		/// Sends the specified message to a window or windows.<br/>
		/// The system calls the window procedure of the specified window and does not
		/// return until the window procedure has processed the message.
		/// </summary>
		/// <param name="handle">The window whose window procedure is to receive the message.</param>
		/// <param name="message">The message to be sent.</param>
		public static int SendMessage(WindowHandle handle, WindowMessage message)
		{
			// The message result is truncated to 32 bits by the declared return type.
			return SendMessageInvoker(handle.Handle, message.Message, message.WParamPtr, message.LParamPtr);
		}

		/// <summary>
		/// Sends the specified message to a window or windows.<br/>
		/// The system calls the window procedure of the specified window and does not
		/// return until the window procedure has processed the message.
		/// </summary>
		/// <param name="handle">The window whose window procedure is to receive the message.</param>
		/// <param name="message">The message to be sent.</param>
		public static int SendMessage(System.Windows.Forms.IWin32Window handle, WindowMessage message)
		{
			return SendMessage(new WindowHandle(handle), message);
		}

		/// <summary>
		/// Brings the thread that created the specified window into the foreground
		/// and activates the window.
		/// </summary>
		/// <param name="handle">The window handle.</param>
		/// <returns>If the window was brought to the foreground, the return value
		/// is <b>true</b>. If the window was not brought to the foreground,
		/// the return value is <b>false</b>.
		/// </returns>
		public static bool SetForegroundWindow(WindowHandle handle)
		{
			return SetForegroundWindowInvoker(handle.Handle);
		}

		/// <summary>
		/// Brings the thread that created the specified window into the foreground
		/// and activates the window.
		/// </summary>
		/// <param name="handle">The window handle.</param>
		/// <returns>If the window was brought to the foreground, the return value
		/// is <b>true</b>. If the window was not brought to the foreground,
		/// the return value is <b>false</b>.
		/// </returns>
		public static bool SetForegroundWindow(System.Windows.Forms.IWin32Window handle)
		{
			return SetForegroundWindow(new WindowHandle(handle));
		}

		/// <summary>
		/// Retrieves the identifier of the thread that created the specified window
		/// and, optionally, the identifier of the process that created the window.
		/// </summary>
		/// <param name="handle">The window handle.</param>
		/// <param name="process">Contains the identifier of the process.</param>
		/// <returns>Returns the identifier of the thread that created the window if the
		/// function succeeds, zero if the function fails.</returns>
		public static uint GetWindowThreadProcessId(WindowHandle handle, out uint process)
		{
			return GetWindowThreadProcessIdInvoker(handle.Handle, out process);
		}

		/// <summary>
		/// Retrieves the identifier of the thread that created the specified window
		/// and, optionally, the identifier of the process that created the window.
		/// </summary>
		/// <param name="handle">The window handle.</param>
		/// <param name="process">Contains the identifier of the process.</param>
		/// <returns>Returns the identifier of the thread that created the window if the
		/// function succeeds, zero if the function fails.</returns>
		public static uint GetWindowThreadProcessId(System.Windows.Forms.IWin32Window handle, out uint process)
		{
			return GetWindowThreadProcessId(new WindowHandle(handle), out process);
		}

		/// <summary>
		/// Sets the specified window's show state.
		/// </summary>
		/// <param name="handle">The window handle.</param>
		/// <param name="flags">Controls how the window is to be shown.</param>
		/// <returns>If the window was previously visible, the return value is
		/// <b>true</b>. If the window was previously hidden, the return value
		/// is <b>false</b>.</returns>
		public static bool ShowWindow(WindowHandle handle, ShowWindowFlags flags)
		{
			return ShowWindowInvoker(handle.Handle, flags);
		}

		/// <summary>
		/// Sets the specified window's show state.
		/// </summary>
		/// <param name="handle">The window handle.</param>
		/// <param name="flags">Controls how the window is to be shown.</param>
		/// <returns>If the window was previously visible, the return value is
		/// <b>true</b>. If the window was previously hidden, the return value
		/// is <b>false</b>.</returns>
		public static bool ShowWindow(System.Windows.Forms.IWin32Window handle, ShowWindowFlags flags)
		{
			return ShowWindow(new WindowHandle(handle), flags);
		}

		/// <summary>
		/// Sets the specified window's show state to <b>SW_SHOW</b>.
		/// </summary>
		/// <param name="handle">The window handle.</param>
		/// <returns>If the window was previously visible, the return value is
		/// <b>true</b>. If the window was previously hidden, the return value
		/// is <b>false</b>.</returns>
		public static bool ShowWindow(WindowHandle handle)
		{
			// The single-argument overloads always use SW_SHOW.
			return ShowWindow(handle, ShowWindowFlags.SW_SHOW);
		}

		/// <summary>
		/// Sets the specified window's show state to <b>SW_SHOW</b>.
		/// </summary>
		/// <param name="handle">The window handle.</param>
		/// <returns>If the window was previously visible, the return value is
		/// <b>true</b>. If the window was previously hidden, the return value
		/// is <b>false</b>.</returns>
		public static bool ShowWindow(System.Windows.Forms.IWin32Window handle)
		{
			return ShowWindow(new WindowHandle(handle));
		}

		/// <summary>
		/// Destroys an icon and frees any memory the icon occupied.
		/// </summary>
		/// <param name="handle">A handle to the icon to be destroyed. The icon must not
		/// be in use.</param>
		public static void DestroyIcon(WindowHandle handle)
		{
			// The handle must refer to an icon that is no longer shown anywhere.
			if (!DestroyIconInvoker(handle.Handle)) throw new System.ComponentModel.Win32Exception(Marshal.GetLastWin32Error());
		}

		/// <summary>
		/// Changes the position and dimensions of the specified window.
		/// </summary>
		/// <param name="handle">The window handle.</param>
		/// <param name="x">The new position of the left side of the window.</param>
		/// <param name="y">The new position of the top of the window.</param>
		/// <param name="width">The new width of the window.</param>
		/// <param name="height">The new height of the window.</param>
		/// <param name="repaint">If true, the window is repainted after the move
		/// operation. If false, there is no repainting of the window after
		/// the move operation.</param>
		public static void MoveWindow(WindowHandle handle, int x, int y, int width, int height, bool repaint)
		{
			// A failed move raises a Win32Exception carrying the error code captured through
			// SetLastError.
			if (!MoveWindowInvoker(handle.Handle, x, y, width, height, repaint)) throw new System.ComponentModel.Win32Exception(Marshal.GetLastWin32Error());
		}

		/// <summary>
		/// Changes the position and dimensions of the specified window.
		/// </summary>
		/// <param name="handle">The window handle.</param>
		/// <param name="x">The new position of the left side of the window.</param>
		/// <param name="y">The new position of the top of the window.</param>
		/// <param name="width">The new width of the window.</param>
		/// <param name="height">The new height of the window.</param>
		/// <param name="repaint">If true, the window is repainted after the move
		/// operation. If false, there is no repainting of the window after
		/// the move operation.</param>
		public static void MoveWindow(System.Windows.Forms.IWin32Window handle, int x, int y, int width, int height, bool repaint)
		{
			MoveWindow(new WindowHandle(handle), x, y, width, height, repaint);
		}

		/// <summary>
		/// Changes the size, position, and Z order of a child, pop-up, or top-level window.<br/>
		/// These windows are ordered according to their appearance on the screen. The topmost
		/// window receives the highest rank and is the first window in the Z order.
		/// </summary>
		/// <param name="handle">The window to position in Z order.</param>
		/// <param name="reference">A referece Window parameter to position in Z order. Use
		/// one of the predefined reference.</param>
		/// <param name="x">The x-coordinate of the client area of the window.</param>
		/// <param name="y">The y-coordinate of the client area of the window.</param>
		/// <param name="width">The width of the client area of the window.</param>
		/// <param name="height">The height of the client area of the window.</param>
		/// <param name="flags">The window sizing and positioning flags.</param>
		public static void SetWindowPos(WindowHandle handle, WindowHandle reference, int x, int y, int width, int height, SetWindowPosFlags flags)
		{
			// The reference handle goes into the Z-order slot and is ignored by the system when
			// the flags say not to change Z order.
			if (!SetWindowPosInvoker(handle.Handle, reference.Handle, x, y, width, height, flags)) throw new System.ComponentModel.Win32Exception(Marshal.GetLastWin32Error());
		}

		/// <summary>
		/// Changes the size, position, and Z order of a child, pop-up, or top-level window.<br/>
		/// These windows are ordered according to their appearance on the screen. The topmost
		/// window receives the highest rank and is the first window in the Z order.
		/// </summary>
		/// <param name="handle">The window to position in Z order.</param>
		/// <param name="reference">A referece Window parameter to position in Z order. Use
		/// one of the predefined reference.</param>
		/// <param name="x">The x-coordinate of the client area of the window.</param>
		/// <param name="y">The y-coordinate of the client area of the window.</param>
		/// <param name="width">The width of the client area of the window.</param>
		/// <param name="height">The height of the client area of the window.</param>
		/// <param name="flags">The window sizing and positioning flags.</param>
		public static void SetWindowPos(System.Windows.Forms.IWin32Window handle, WindowHandle reference, int x, int y, int width, int height, SetWindowPosFlags flags)
		{
			// Only the moved window is converted from IWin32Window; the reference must already be
			// a WindowHandle.
			SetWindowPos(new WindowHandle(handle), reference, x, y, width, height, flags);
		}
	}
}
