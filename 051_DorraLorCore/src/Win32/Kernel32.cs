/*
 * Declares the Win32 profile and CopyFileEx entry points and wraps the profile calls in overloads.
 * The read overloads allocate a StringBuilder buffer and return its text, and the write wrapper
 * turns the integer result into a bool.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace DorraLor.Core.Win32;

public static class Kernel32
{
    #region Private método di Accesso ai metodi ini API di Windows

    /// <summary>
    /// Kept private; callers use SetPrivateProfileString, which reports nonzero as success.
    /// </summary>
    [DllImport("kernel32")]
    private static extern int WritePrivateProfileString(string section,
       string key,
       string val,
       string filePath);
        
    [DllImport("kernel32")]
    public static extern int GetPrivateProfileString(string section,
       string key,
       string def,
       StringBuilder retVal,
       int size,
       string filePath);

    [DllImport("kernel32")]
    public static extern uint GetPrivateProfileInt(string section,
        string key,
        int def,
        string filePath);
    #endregion

    #region Public methods - PrivateProfile
    [DllImport("kernel32.dll", EntryPoint = "CopyFileEx", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern bool CopyFileEx(string lpExistingFileName,
        string lpNewFileName,
        CopyProgressRoutine lpProgressRoutine,
        IntPtr lpData,
        ref bool pbCancel,
        CopyFileFlags dwCopyFlags);

    public static bool SetPrivateProfileString(string section,
        string key,
        string val,
        string filePath)
    {
        return WritePrivateProfileString(section, key, val, filePath) != 0;
    }

    public static string GetPrivateProfileString(string section,
        string key,
        string filePath)
    {
        // Reads into a 512-character buffer with an empty default.
        return GetPrivateProfileString(section, key, 512, String.Empty, filePath);
    }

    public static string GetPrivateProfileString(string section,
        string key,
        int sizeValue,
        string filePath)
    {
        return GetPrivateProfileString(section, key, sizeValue, String.Empty, filePath);
    }

    public static string GetPrivateProfileString(string section,
        string key,
        string defaultValue,
        string filePath)
    {
        // The buffer is at least 512 characters or as long as the default, e.g. a 600-character
        // default gets a 600-character buffer.
        return GetPrivateProfileString(section, key, Math.Max(512, defaultValue.Length), defaultValue, filePath);
    }

    public static string GetPrivateProfileString(string section,
        string key,
        int sizeValue,
        string defaultValue,
        string filePath)
    {
        // The buffer capacity is passed as the size limit, and the API's return count is ignored;
        // ToString returns whatever was written.
        StringBuilder xRetVal = new StringBuilder(sizeValue);
        GetPrivateProfileString(section, key, defaultValue, xRetVal, xRetVal.Capacity, filePath);
        return xRetVal.ToString();
    }

    public static uint GetPrivateProfileInt(string section,
        string key,
        string filePath)
    {
        // A missing key reads as 0.
        return GetPrivateProfileInt(section, key, 0, filePath);
    }
    #endregion
}
