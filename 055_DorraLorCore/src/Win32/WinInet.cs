using System.Runtime.InteropServices;

namespace DorraLor.Core.Win32
{
    /// <summary>
    /// Provides access to the unmanaged WinInet Library.
    /// </summary>
    /// <remarks></remarks>
    public static class WinInet
    {
        /// <summary>
        /// The state is marshalled straight into the enum, so its values must match the WinInet
        /// flag bits.
        /// </summary>
        [DllImport("wininet.dll", CharSet = CharSet.Auto, EntryPoint= "InternetGetConnectedState")]
        private static extern bool InternetGetConnectedStateInvoker(out InternetConnectionState lpdwFlags, int dwReserved);

        /// <summary>
        /// Retrieves the connected state of the local system.
        /// </summary>
        /// <param name="state">When this method returns, contains one or more of the Connection values.</param>
        /// <returns>true if a connection is active; false otherwise.</returns>
        /// <remarks></remarks>
        public static bool InternetGetConnectedState(out InternetConnectionState state)
        {
            // The reserved argument must be 0.
            return InternetGetConnectedStateInvoker(out state, 0);
        }

        /// <summary>
        /// Retrieves the connected state of the local system.
        /// </summary>
        /// <returns>true if a connection is active; false otherwise.</returns>
        /// <remarks></remarks>
        public static bool InternetGetConnectedState()
        {
            // The flags are thrown away; only the connected result is returned.
            InternetConnectionState state = InternetConnectionState.None;
            return InternetGetConnectedState(out state);
        }


    }
}
