/*
 * Mirrors Windows networking types: flags describing how the machine reaches the internet,
 * server-type bits used to filter server enumeration, and the level-100 server record. The flag
 * enums are uint-backed so the top bit, 0x80000000, and the all-bits value fit without overflow.
 */
using System;
using System.Runtime.InteropServices;
namespace DorraLor.Core.Win32
{
  [Flags()]
  public enum InternetConnectionState : uint
  {
    /// <summary>
    /// None is zero, so a result of 0 carries no connection flag.
    /// </summary>
    None = 0,
    Modem = 1,
    Lan = 2,
    Proxy = 4,
    ModemBusy = 8,
    Ras = 0x10,
    Offline = 0x20,
    Configured = 0x40
  }
  [Flags()]
  public enum SV_INFO_TYPES : uint
  {
    SV_TYPE_WORKSTATION = 0x00000001,
    SV_TYPE_SERVER = 0x00000002,
    SV_TYPE_SQLSERVER = 0x00000004,
    SV_TYPE_DOMAIN_CTRL = 0x00000008,
    SV_TYPE_DOMAIN_BAKCTRL = 0x00000010,
    SV_TYPE_TIME_SOURCE = 0x00000020,
    SV_TYPE_AFP = 0x00000040,
    SV_TYPE_NOVELL = 0x00000080,
    SV_TYPE_DOMAIN_MEMBER = 0x00000100,
    SV_TYPE_PRINTQ_SERVER = 0x00000200,
    SV_TYPE_DIALIN_SERVER = 0x00000400,
    SV_TYPE_XENIX_SERVER = 0x00000800,
    /// <summary>
    /// SV_TYPE_SERVER_UNIX shares 0x800 with SV_TYPE_XENIX_SERVER, so converting 0x800 to text may
    /// yield either name.
    /// </summary>
    SV_TYPE_SERVER_UNIX = 0x00000800,
    SV_TYPE_NT = 0x00001000,
    SV_TYPE_WFW = 0x00002000,
    SV_TYPE_SERVER_MFPN = 0x00004000,
    SV_TYPE_SERVER_NT = 0x00008000,
    SV_TYPE_POTENTIAL_BROWSER = 0x00010000,
    SV_TYPE_BACKUP_BROWSER = 0x00020000,
    SV_TYPE_MASTER_BROWSER = 0x00040000,
    SV_TYPE_DOMAIN_MASTER = 0x00080000,
    SV_TYPE_SERVER_OSF = 0x00100000,
    SV_TYPE_SERVER_VMS = 0x00200000,
    SV_TYPE_WINDOWS = 0x00400000,
    SV_TYPE_DFS = 0x00800000,
    SV_TYPE_CLUSTER_NT = 0x01000000,
    SV_TYPE_TERMINALSERVER = 0x02000000,
    SV_TYPE_CLUSTER_VS_NT = 0x04000000,
    SV_TYPE_DCE = 0x10000000,
    SV_TYPE_ALTERNATE_XPORT = 0x20000000,
    SV_TYPE_LOCAL_LIST_ONLY = 0x40000000,
    SV_TYPE_DOMAIN_ENUM = 0x80000000,
    /// <summary>
    /// All 32 bits are set, so any server type matches this filter.
    /// </summary>
    SV_TYPE_ALL = 0xFFFFFFFF
  }
  /// <summary>
  /// CharSet.Unicode with LPWStr makes sv100_name marshal from a wide-character string pointer.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
  public struct SERVER_INFO_100
  {
    public int sv100_platform_id;
    [MarshalAs(UnmanagedType.LPWStr)]
    public string sv100_name;
  }
}
