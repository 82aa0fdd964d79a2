/*
 * Starts the program as a separate mono process and expects that, with no key present, it shows
 * only its error box and exits with code 0. It polls the X server's window tree for the error box
 * by title, then closes the box the way a window manager would. The nested X11 class walks windows
 * with XQueryTree and XFetchName, and closes one by sending WM_PROTOCOLS/WM_DELETE_WINDOW. Each
 * X11 call opens and closes its own display connection.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using Xunit;

namespace Enterprise.Tests.FPQuality
{
    /// <summary>
    /// The program as started: without a dongle key (the stand-in never has one) it shows the
    /// hardlock message and ends. It runs as its own process, so that it finds its translations
    /// beside it; its windows are looked at and closed through the X server the tests run on.
    /// </summary>
    public class StartupTests
    {
        [Fact]
        public void WithoutTheKeyTheProgramShowsTheHardlockMessageAndEnds()
        {
            string folder = AppDomain.CurrentDomain.BaseDirectory;
            // The exe path is quoted, so a folder with spaces stays one argument. Running in the
            // test output folder lets the program find its files beside it.
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + Path.Combine(folder, "DorraLor.FPQuality.exe") + "\"")
            {
                UseShellExecute = false,
                WorkingDirectory = folder
            };
            using (Process program = Process.Start(start))
            {
                try
                {
                    IntPtr box = IntPtr.Zero;
                    List<string> titles = new List<string>();
                    // The loop polls every 100 ms, 300 times, for up to 30 seconds. It stops early
                    // once the box is found or the process has ended.
                    for (int i = 0; i < 300 && box == IntPtr.Zero && !program.HasExited; i++)
                    {
                        Thread.Sleep(100);
                        // The titles list gathers every window name seen across all the polls, not
                        // just the last scan.
                        box = X11.FindWindow("FP Quality - Error", titles);
                    }
                    // The error box of the startup check is up, and the main window never opened.
                    Assert.NotEqual(IntPtr.Zero, box);
                    // The main window's title must never have appeared in any scan.
                    Assert.DoesNotContain("FP Quality", titles);

                    X11.Close(box);
                    // Closing the box should end the program within 20 seconds.
                    Assert.True(program.WaitForExit(20000));
                    Assert.Equal(0, program.ExitCode);
                }
                finally
                {
                    // Kills the program if an assertion failed before it exited, so no process is
                    // left running.
                    if (!program.HasExited)
                        program.Kill();
                }
            }
        }

        /// <summary>The few Xlib calls that list the windows by title and ask one to close.</summary>
        private static class X11
        {
            [DllImport("libX11.so.6")] private static extern IntPtr XOpenDisplay(IntPtr name);
            [DllImport("libX11.so.6")] private static extern int XCloseDisplay(IntPtr display);
            [DllImport("libX11.so.6")] private static extern IntPtr XDefaultRootWindow(IntPtr display);
            [DllImport("libX11.so.6")] private static extern int XQueryTree(IntPtr display, IntPtr window, out IntPtr root, out IntPtr parent, out IntPtr children, out int count);
            [DllImport("libX11.so.6")] private static extern int XFetchName(IntPtr display, IntPtr window, out IntPtr name);
            [DllImport("libX11.so.6")] private static extern int XFree(IntPtr data);
            [DllImport("libX11.so.6")] private static extern IntPtr XInternAtom(IntPtr display, string name, bool onlyIfExists);
            [DllImport("libX11.so.6")] private static extern int XSendEvent(IntPtr display, IntPtr window, bool propagate, IntPtr mask, ref XClientMessageEvent e);
            [DllImport("libX11.so.6")] private static extern int XFlush(IntPtr display);

            /// <summary>
            /// type, send_event and format are ints, but each is followed by a pointer-aligned
            /// field, so the first seven fields fill seven long-sized slots. l0 to l4 add five
            /// slots and p0 to p11 add twelve, giving 24 in all.
            /// </summary>
            [StructLayout(LayoutKind.Sequential)]
            private struct XClientMessageEvent
            {
                public int type;
                public IntPtr serial;
                public int send_event;
                public IntPtr display;
                public IntPtr window;
                public IntPtr message_type;
                public int format;
                public IntPtr l0, l1, l2, l3, l4;
                // XEvent is 24 longs long.
                public IntPtr p0, p1, p2, p3, p4, p5, p6, p7, p8, p9, p10, p11;
            }

            public static IntPtr FindWindow(string title, List<string> titles)
            {
                // A zero pointer means no X server could be reached, and the assertion fails the
                // test.
                IntPtr display = XOpenDisplay(IntPtr.Zero);
                Assert.NotEqual(IntPtr.Zero, display);
                try
                {
                    return Find(display, XDefaultRootWindow(display), title, titles);
                }
                finally
                {
                    XCloseDisplay(display);
                }
            }

            /// <summary>
            /// Searches depth-first from the given window. It checks the window's own name, then
            /// recurses into each child, and returns the first window whose name equals the title,
            /// or zero.
            /// </summary>
            private static IntPtr Find(IntPtr display, IntPtr window, string title, List<string> titles)
            {
                IntPtr name;
                // XFetchName returns nonzero on success. The name is copied to a managed string
                // before XFree releases it.
                if (XFetchName(display, window, out name) != 0 && name != IntPtr.Zero)
                {
                    string text = Marshal.PtrToStringAnsi(name);
                    XFree(name);
                    titles.Add(text);
                    if (text == title)
                        return window;
                }
                IntPtr root, parent, children;
                int count;
                // If XQueryTree fails, that subtree is skipped as not found.
                if (XQueryTree(display, window, out root, out parent, out children, out count) == 0)
                    return IntPtr.Zero;
                try
                {
                    for (int i = 0; i < count; i++)
                    {
                        // The children come back as an array of window ids, each the size of a
                        // pointer, so entry i is at offset i times IntPtr.Size.
                        IntPtr found = Find(display, Marshal.ReadIntPtr(children, i * IntPtr.Size), title, titles);
                        if (found != IntPtr.Zero)
                            return found;
                    }
                }
                finally
                {
                    // The children array is freed even when a match returns early from inside the
                    // loop.
                    if (children != IntPtr.Zero)
                        XFree(children);
                }
                return IntPtr.Zero;
            }

            /// <summary>Asks the window to close, as a window manager's close button does.</summary>
            public static void Close(IntPtr window)
            {
                IntPtr display = XOpenDisplay(IntPtr.Zero);
                try
                {
                    // Format 32 makes the data longs, and l0 carries the WM_DELETE_WINDOW atom.
                    XClientMessageEvent e = new XClientMessageEvent
                    {
                        type = 33, // ClientMessage
                        display = display,
                        window = window,
                        message_type = XInternAtom(display, "WM_PROTOCOLS", false),
                        format = 32,
                        l0 = XInternAtom(display, "WM_DELETE_WINDOW", false)
                    };
                    // With propagate false and an empty mask, Xlib delivers the event to the
                    // client that created the window.
                    XSendEvent(display, window, false, IntPtr.Zero, ref e);
                    // XFlush sends the event before the display connection is closed.
                    XFlush(display);
                }
                finally
                {
                    XCloseDisplay(display);
                }
            }
        }
    }
}
