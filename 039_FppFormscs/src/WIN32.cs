/*
 * Declares user32 functions for sending or posting window messages and for reading a window's
 * client rectangle.
 */
using System;
using System.Runtime.InteropServices;
using DorraLor.Core.Win32;

namespace FppForms_cs
{
    class WIN32
    {
		/// <summary>
		/// SendMessage waits until the target window has handled the message; PostMessage only
		/// queues it.
		/// </summary>
		[DllImport("user32.dll", EntryPoint = "SendMessage")]
		public static extern IntPtr SendMessage(IntPtr hwnd, uint wMsg, int wParam, IntPtr lParam);

		[DllImport("user32.dll", EntryPoint = "PostMessage")]
		public static extern IntPtr PostMessage(IntPtr hwnd, uint wMsg, int wParam, IntPtr lParam);

		[DllImport("user32.dll", EntryPoint = "GetClientRect")]
		public static extern bool GetClientRect(IntPtr hWnd, out RECT lpRect);
	}
}
