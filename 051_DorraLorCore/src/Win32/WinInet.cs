/*
 * Reports whether the system considers itself connected to the internet, passing the API's
 * connection flags back through an optional out parameter.
 */
using System.Runtime.InteropServices;

namespace DorraLor.Core.Win32;

/// <summary>
/// Classe che implementa i metodi di WinInet
/// </summary>
public static class WinInet
{
    #region Private Static method
    [DllImport("wininet.dll", EntryPoint = "InternetGetConnectedState", CharSet = CharSet.Auto, ExactSpelling = false)]
    private static extern bool InternetGetConnectedStateInvoker(out InternetConnectionState lpdwFlags, int dwReserved);
    #endregion
    #region Public Static method
    public static bool InternetGetConnectedState(out InternetConnectionState state)
    {
        // The reserved argument must be 0.
        return InternetGetConnectedStateInvoker(out state, 0);
    }

    /// <summary>
    /// Discards the connection flags and returns only the connected result.
    /// </summary>
    public static bool InternetGetConnectedState()
    {
        InternetConnectionState state = InternetConnectionState.None;
        return InternetGetConnectedState(out state);
    }
    #endregion
}
