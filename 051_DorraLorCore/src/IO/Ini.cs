/*
 * Reads and writes string and numeric values in one INI file through the Kernel32 profile
 * wrappers, passing the stored file name on every call. Numbers are stored as text and parsed back
 * when read.
 */
namespace DorraLor.Core.IO;

using System;
using DorraLor.Core.Win32;

/// <summary>
/// Classe che semplifica l'accesso ai metodi per la manipolazione dei file INI
/// </summary>
public class Ini
{
    #region Private Properties
    private readonly string _name;

    public string Name
    {
        get
        {
            return _name;
        }
    }
    #endregion
    #region Public Method - Ctor
    /// <summary>
    /// Costruttore del tipo Ini
    /// </summary>
    /// <param name="ini">Nome del file .ini da utilizzare</param>
    public Ini(string ini)
    {
        _name = ini;
    }
    #endregion

    #region Public Method - GetString
    public string GetString(string section, string key, string defaultValue)
    {
        return Kernel32.GetPrivateProfileString(section, key, defaultValue, _name);
    }

    public string GetString(string section, string key)
    {
        return GetString(section, key, String.Empty);
    }
    #endregion
    #region Public Method - SetString
    /// <summary>
    /// Returns true when the underlying Win32 write reports a nonzero result.
    /// </summary>
    public bool SetString(string section, string key, string value)
    {
        return Kernel32.SetPrivateProfileString(section, key, value, _name);
    }
    #endregion

    #region Public Method - GetInt
    /// <summary>
    /// The default goes to the API as text, so a missing key returns defaultValue; stored text that
    /// does not parse or overflows Int32 returns 0 rather than defaultValue.
    /// </summary>
    public int GetInt(string section, string key, int defaultValue)
    {
        try
        {
            return Int32.Parse(Kernel32.GetPrivateProfileString(section, key, defaultValue.ToString(), _name));
        }
        catch
        {
            return 0;
        }
    }

    public int GetInt(string section, string key)
    {
        return GetInt(section, key, 0);
    }
    #endregion
    #region Public Method - SetInt
    public bool SetInt(string section, string key, int value)
    {
        return Kernel32.SetPrivateProfileString(section, key, value.ToString(), _name);
    }
    #endregion

    #region Public Method - GetUInt
    /// <summary>
    /// As GetInt, but negative or non-numeric stored text also gives 0.
    /// </summary>
    public uint GetUInt(string section, string key, uint defaultValue)
    {
        try
        {
            return UInt32.Parse(Kernel32.GetPrivateProfileString(section, key, defaultValue.ToString(), _name));
        }
        catch
        {
            return 0;
        }
    }

    public uint GetUInt(string section, string key)
    {
        return GetUInt(section, key, 0);
    }
    #endregion
    #region Public Method - SetUInt
    public bool SetUInt(string section, string key, uint value)
    {
        return Kernel32.SetPrivateProfileString(section, key, value.ToString(), _name);
    }
    #endregion
}
