/*
 * Pairs a server record (platform id plus name) with bit flags that select which kinds of server
 * to list. The flags combine with bitwise OR, and SV_TYPE_ALL sets all 32 bits.
 */
using System;
using System.Runtime.InteropServices;

namespace DorraLor.Core.Win32
{
    public struct SERVER_INFO_100
    {
        public int sv100_platform_id;
        /// <summary>
        /// The native field is a pointer to a null-terminated UTF-16 string rather than inline
        /// characters.
        /// </summary>
        [MarshalAs(UnmanagedType.LPWStr)]
        public string sv100_name;
    }

    [Flags]
    public enum SV_INFO_TYPES : uint
    {
        SV_TYPE_WORKSTATION = 1u,
        SV_TYPE_SERVER = 2u,
        SV_TYPE_SQLSERVER = 4u,
        SV_TYPE_DOMAIN_CTRL = 8u,
        SV_TYPE_DOMAIN_BAKCTRL = 16u,
        SV_TYPE_TIME_SOURCE = 32u,
        SV_TYPE_AFP = 64u,
        SV_TYPE_NOVELL = 128u,
        SV_TYPE_DOMAIN_MEMBER = 256u,
        SV_TYPE_PRINTQ_SERVER = 512u,
        SV_TYPE_DIALIN_SERVER = 1024u,
        SV_TYPE_XENIX_SERVER = 2048u,
        /// <summary>
        /// This shares the value 2048 with SV_TYPE_XENIX_SERVER, so the two names are
        /// interchangeable and ToString may show either.
        /// </summary>
        SV_TYPE_SERVER_UNIX = 2048u,
        SV_TYPE_NT = 4096u,
        SV_TYPE_WFW = 8192u,
        SV_TYPE_SERVER_MFPN = 16384u,
        SV_TYPE_SERVER_NT = 32768u,
        SV_TYPE_POTENTIAL_BROWSER = 65536u,
        SV_TYPE_BACKUP_BROWSER = 131072u,
        SV_TYPE_MASTER_BROWSER = 262144u,
        SV_TYPE_DOMAIN_MASTER = 524288u,
        SV_TYPE_SERVER_OSF = 1048576u,
        SV_TYPE_SERVER_VMS = 2097152u,
        SV_TYPE_WINDOWS = 4194304u,
        SV_TYPE_DFS = 8388608u,
        SV_TYPE_CLUSTER_NT = 16777216u,
        SV_TYPE_TERMINALSERVER = 33554432u,
        SV_TYPE_CLUSTER_VS_NT = 67108864u,
        /// <summary>
        /// The value skips bit 27 (134217728), so no member covers it.
        /// </summary>
        SV_TYPE_DCE = 268435456u,
        SV_TYPE_ALTERNATE_XPORT = 536870912u,
        SV_TYPE_LOCAL_LIST_ONLY = 1073741824u,
        /// <summary>
        /// Bit 31 exceeds int range, which is why the enum uses uint.
        /// </summary>
        SV_TYPE_DOMAIN_ENUM = 2147483648u,
        SV_TYPE_ALL = 4294967295u,
    }
}
