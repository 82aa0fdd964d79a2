/*
 * Defines fixed binary layouts that the interop marshaller uses to map native memory or file bytes
 * onto managed values, field by field in declaration order. Measurements groups three blocks of
 * doubles into one 128-byte record. Opt_Header, Profile_Header and Lst_Record use one-byte
 * packing, so every field starts right after the previous one with no alignment gaps. Reordering,
 * adding or resizing any field shifts the offsets of every field after it, so the declarations
 * must stay in step with the data they read or write.
 */
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using DorraLor.Core.FPPro;
namespace DorraLor.FPPro.Opt
{
    /// <summary>
    /// Nests the three structs by value in this order, so PuntaAlta covers bytes 0 to 47,
    /// PuntaBassa bytes 48 to 95 and Others bytes 96 to 127, for 128 bytes in all.
    /// </summary>
    [StructLayoutAttribute(LayoutKind.Sequential)]
    public struct Measurements
    {
        /// Campo PuntaAlta
        public PuntaAlta PuntaAlta;

        /// Campo PuntaBassa
        public PuntaBassa PuntaBassa;

        /// Campo Others
        public Others Others;
    }

    /// <summary>
    /// Holds four doubles, so it is 32 bytes with default packing and no padding: IngombroMax at
    /// offset 0, DimenAlettaInterna at 8, Camera at 16 and AlettaEsterna at 24.
    /// </summary>
    [StructLayoutAttribute(LayoutKind.Sequential)]
    public struct Others
    {

        /// Campo double
        public double IngombroMax;

        /// Campo double
        public double DimenAlettaInterna;

        /// Campo double
        public double Camera;

        /// Campo double
        public double AlettaEsterna;
    }

    /// <summary>
    /// Holds six doubles, 48 bytes. The four width fields run from AlettaInterna to AlettaEsterna,
    /// the reverse of PuntaBassa, so the two structs cannot be swapped or cast into each other
    /// without mixing their values.
    /// </summary>
    [StructLayoutAttribute(LayoutKind.Sequential)]
    public struct PuntaAlta
    {

        /// Campo double
        public double AlettaInterna;

        /// Campo double
        public double CameraInterna;

        /// Campo double
        public double CameraEsterna;

        /// Campo double
        public double AlettaEsterna;

        /// Campo double
        public double AngTsx;

        /// Campo double
        public double AngDsx;
    }

    /// <summary>
    /// Has the same six doubles as PuntaAlta, 48 bytes, but the first four come in the opposite
    /// order, starting with AlettaEsterna at offset 0 and ending with AlettaInterna at offset 24.
    /// </summary>
    [StructLayoutAttribute(LayoutKind.Sequential)]
    public struct PuntaBassa
    {

        /// Campo double
        public double AlettaEsterna;

        /// Campo double
        public double CameraEsterna;

        /// Campo double
        public double CameraInterna;

        /// Campo double
        public double AlettaInterna;

        /// Campo double
        public double AngTsx;

        /// Campo double
        public double AngDsx;
    }

    /// <summary>
    /// Seven ByValArray fields of 10 bytes each, so the header is 70 bytes, with PercScrap at
    /// offset 60. The fields are kept as raw bytes and are not decoded as text, so callers must
    /// turn them into numbers or strings themselves.
    /// </summary>
    [StructLayoutAttribute(LayoutKind.Sequential, Pack = 1)]
    public struct Opt_Header
    {

        /// Campo char[10]
        [MarshalAsAttribute(UnmanagedType.ByValArray, SizeConst = 10)]
        public byte[] FrontWaste;

        /// Campo char[10]
        [MarshalAsAttribute(UnmanagedType.ByValArray, SizeConst = 10)]
        public byte[] EndWaste;

        /// Campo char[10]
        [MarshalAsAttribute(UnmanagedType.ByValArray, SizeConst = 10)]
        public byte[] PositioningWaste;

        /// Campo char[10]
        [MarshalAsAttribute(UnmanagedType.ByValArray, SizeConst = 10)]
        public byte[] BladeWaste;

        /// Campo char[10]
        [MarshalAsAttribute(UnmanagedType.ByValArray, SizeConst = 10)]
        public byte[] PercUsed;

        /// Campo char[10]
        [MarshalAsAttribute(UnmanagedType.ByValArray, SizeConst = 10)]
        public byte[] PercReusable;

        /// Campo char[10]
        [MarshalAsAttribute(UnmanagedType.ByValArray, SizeConst = 10)]
        public byte[] PercScrap;
    }

    /// <summary>
    /// Serie and Code are ByValTStr with the default ANSI character set, so each takes 10 bytes.
    /// Only 9 characters survive when a string is written back, because the marshaller keeps room
    /// for the terminating null. The Colors_DB_Record fields sit inline, so the offset of BarLength
    /// and of every later field depends on that struct's size. Multibar, MBType, BarsNumber and
    /// RecordsNumber are 2-byte integers with no padding around them.
    /// </summary>
    [StructLayoutAttribute(LayoutKind.Sequential, Pack = 1)]
    public struct Profile_Header
    {

        /// Campo char[10]
        [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = 10)]
        public string Serie;

        /// Campo char[10]
        [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = 10)]
        public string Code;

        /// Campo Colors_DB_Record
        [MarshalAsAttribute(UnmanagedType.Struct)]
        public Colors_DB_Record ExternalColor;

        /// Campo Colors_DB_Record
        [MarshalAsAttribute(UnmanagedType.Struct)]
        public Colors_DB_Record InternalColor;

        /// Campo char[10]
        [MarshalAsAttribute(UnmanagedType.ByValArray, SizeConst = 10)]
        public byte[] BarLength;

        /// Campo char[10]
        [MarshalAsAttribute(UnmanagedType.ByValArray, SizeConst = 10)]
        public byte[] ReusableScrap;

        /// Campo short
        [MarshalAsAttribute(UnmanagedType.I2)]
        public short Multibar;

        /// Campo short
        [MarshalAsAttribute(UnmanagedType.I2)]
        public short MBType;

        /// Campo char[10]
        [MarshalAsAttribute(UnmanagedType.ByValArray, SizeConst = 10)]
        public byte[] PercUsed;

        /// Campo char[10]
        [MarshalAsAttribute(UnmanagedType.ByValArray, SizeConst = 10)]
        public byte[] PercReusable;

        /// Campo char[10]
        [MarshalAsAttribute(UnmanagedType.ByValArray, SizeConst = 10)]
        public byte[] PercScrap;

        /// Campo short
        [MarshalAsAttribute(UnmanagedType.I2)]
        public short BarsNumber;

        /// Campo short
        [MarshalAsAttribute(UnmanagedType.I2)]
        public short RecordsNumber;
    }

    /// <summary>
    /// A flat record of fixed-width text slots, 2-byte integers, 4-byte floats and two inline
    /// Colors_DB_Record values. With one-byte packing and ANSI strings, each ByValTStr takes
    /// exactly SizeConst bytes, for example 124 for JobDescription, and keeps at most SizeConst
    /// minus one characters when written. Multiply and AddChecksum map as unsigned 2-byte values,
    /// so raw values from 32768 to 65535 read as positive numbers. SingleCorrections takes 20 bytes
    /// as ten shorts. The trailing dummy slot adds 56 bytes to the end of the record, and its
    /// offset depends on every field declared before it.
    /// </summary>
    [StructLayoutAttribute(LayoutKind.Sequential, Pack = 1)]
    public struct Lst_Record
    {

        /// Campo char[9]
        [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = 9)]
        public string JobName;

        /// Campo char[9]
        [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = 9)]
        public string ExJobName;

        /// Campo short
        [MarshalAsAttribute(UnmanagedType.I2)]
        public short ExJobItem;

        /// Campo char[124]
        [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = 124)]
        public string JobDescription;

        /// Campo char[100]
        [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = 100)]
        public string ExJobDescription;

        /// Campo char[31]
        [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = 31)]
        public string Class;

        /// Campo short
        [MarshalAsAttribute(UnmanagedType.I2)]
        public short ItemNumber;

        /// Campo char[235]
        [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = 235)]
        public string ItemDescription;

        /// Campo char[20]
        [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = 20)]
        public string ItemLabel;

        /// Campo short
        [MarshalAsAttribute(UnmanagedType.U2)]
        public ushort Multiply;

        /// Campo Colors_DB_Record
        [MarshalAsAttribute(UnmanagedType.Struct)]
        public Colors_DB_Record ExternalColor;

        /// Campo Colors_DB_Record
        [MarshalAsAttribute(UnmanagedType.Struct)]
        public Colors_DB_Record InternalColor;

        /// Campo char[20]
        [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = 20)]
        public string Serie;

        /// Campo char[20]
        [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = 20)]
        public string Code;

        /// Campo char[65]
        [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = 65)]
        public string DXFFile;

        /// Campo char[35]
        [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = 35)]
        public string ID;

        /// Campo short
        [MarshalAsAttribute(UnmanagedType.I2)]
        public short ElementType;

        /// Campo char[50]
        [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = 50)]
        public string ELementTypeDescription;

        /// Campo short
        [MarshalAsAttribute(UnmanagedType.I2)]
        public short ValuesNumber;

        /// Campo short
        [MarshalAsAttribute(UnmanagedType.I2)]
        public short Direction;

        /// Campo short
        [MarshalAsAttribute(UnmanagedType.I2)]
        public short AppliedMachinings;

        /// Campo short
        [MarshalAsAttribute(UnmanagedType.I2)]
        public short ProfileMirroring;

        /// Campo float
        [MarshalAsAttribute(UnmanagedType.R4)]
        public float ThicknessSX;

        /// Campo float
        [MarshalAsAttribute(UnmanagedType.R4)]
        public float ThicknessDX;

        /// Campo short
        [MarshalAsAttribute(UnmanagedType.I2)]
        public short ExcludeFromDriverExport;

        /// Campo char[41]
        [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = 41)]
        public string ID_New;

        /// Campo char[128]
        [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string MachineName;

        /// Campo short[10]
        [MarshalAsAttribute(UnmanagedType.ByValArray, SizeConst = 10, ArraySubType = UnmanagedType.I2)]
        public short[] SingleCorrections;

        /// Campo ushort
        [MarshalAsAttribute(UnmanagedType.U2)]
        public ushort AddChecksum;

        /// Campo ushort
        [MarshalAsAttribute(UnmanagedType.U2)]
        public ushort Q3D_uniqueID;

        /// Campo char[20]
        [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = 20)]
        public string TreatmentCode;

        /// Campo char[56]
        [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = 56)]
        public string dummy;
    }
}
