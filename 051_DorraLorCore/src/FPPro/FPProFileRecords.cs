/*
 * Describes the binary layout of the job piece files for Marshal-based reading, together with the
 * managed classes the readers fill afterwards. Every packed struct uses sequential layout with
 * one-byte packing, so a field's offset is the plain sum of the sizes before it and the record
 * size is the sum of all of them. In that sum each long_double counts as 10 bytes and each color
 * record as 90. The managed headers mirror the packed ones with double in place of long_double and
 * nest as profile, bar and item lists, while JobItemData gathers the items of each list for one
 * job item.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace DorraLor.Core.FPPro
{
    /// <summary>
    /// Records of the job piece files (OPT/OPA, LST/LSA, FIT) as they lie on disk, byte-packed, and
    /// the managed headers the file readers fill from them. The 10-byte numbers are x87 extended
    /// doubles (long_double), decoded by the file manager.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct long_double
    {
        /// <summary>
        /// SizeConst 10 makes every long_double take exactly 10 bytes inside a record. The array
        /// holds the raw bytes, and no numeric value is exposed here.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
        public byte[] value;
    }

    /// <summary>
    /// Takes 90 bytes on disk: 20 + 20 + 50. ByValTStr strings are read up to the first zero byte
    /// within their width, and when written back a text is cut to one character less than SizeConst
    /// to leave room for the terminator.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct Colors_DB_Record
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
        public string name;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
        public string color;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 50)]
        public string description;

        public override string ToString()
        {
            // Joins name and color with one space, so an empty name still gives a leading space.
            return name + " " + color;
        }

        /// <summary>
        /// The same treatment in the form the report drawings take it.
        /// </summary>
        public static implicit operator FPProTreatmentData(Colors_DB_Record record)
        {
            // Each conversion builds a new FPProTreatmentData from the three text fields; changing
            // it afterwards does not alter the record.
            FPProTreatmentData treatment = new FPProTreatmentData();
            treatment.name = record.name;
            treatment.color = record.color;
            treatment.description = record.description;
            return treatment;
        }
    }

    /// <summary>
    /// Seven 10-byte values in a row, 70 bytes in all; OPT_Header is its managed counterpart with
    /// the same field order.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct OPT_HEADER_LD
    {
        public long_double FrontWaste;
        public long_double EndWaste;
        public long_double PositioningWaste;
        public long_double BladeWaste;
        public long_double PercUsed;
        public long_double PercReusable;
        public long_double PercScrap;
    }

    /// <summary>
    /// Takes 258 bytes: Serie and Code at 10 each, two 90-byte color records, five 10-byte values
    /// and four shorts. Serie and Code are narrower here than the 20-character ones in the piece
    /// records.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct PROFILE_HEADER_LD
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 10)]
        public string Serie;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 10)]
        public string Code;
        public Colors_DB_Record ExternalColor;
        public Colors_DB_Record InternalColor;
        public long_double BarLength;
        public long_double ReusableScrap;
        public short MultiBar;
        public short MBType;
        public long_double PercUsed;
        public long_double PercReusable;
        public long_double PercScrap;
        public short BarsNumber;
        public short RecordsNumber;
    }

    /// <summary>
    /// Takes 38 bytes: three 10-byte values followed by four shorts.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct BAR_HEADER_LD
    {
        public long_double BarLength;
        public long_double Residue;
        public long_double Thickness;
        public short MultiBar;
        public short Multiply;
        public short ShortBarFlag;
        public short RecordsNumber;
    }

    /// <summary>Piece record of the versioned LST/LSA files and of OPT/OPA.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct LST_RECORD
    {
        /// <summary>
        /// The fields up to ThicknessDX match LST_RECORD_OLD byte for byte, 922 bytes. This record
        /// adds 271 bytes after them, for 1193 in all, so the two record sizes differ by 271.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
        public string JobName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
        public string ExJobName;
        public short ExJobItem;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 124)]
        public string JobDescription;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 100)]
        public string ExJobDescription;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 31)]
        public string Class;
        public short ItemNumber;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 235)]
        public string ItemDescription;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
        public string ItemLabel;
        /// <summary>
        /// Multiply is unsigned 16-bit, so it holds 0 to 65535 rather than the signed range of the
        /// shorts around it.
        /// </summary>
        public ushort Multiply;
        public Colors_DB_Record ExternalColor;
        public Colors_DB_Record InternalColor;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
        public string Serie;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
        public string Code;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 65)]
        public string DXFFile;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 35)]
        public string ID;
        public short ElementType;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 50)]
        public string ElementTypeDescription;
        public short ValuesNumber;
        public short Direction;
        public short AppliedMachinings;
        public short ProfileMirroring;
        public float ThicknessSX;
        public float ThicknessDX;
        public short ExcludeFromDriverExport;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 41)]
        public string ID_NEW;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string MachineName;
        /// <summary>
        /// Ten 16-bit values stored inline, taking 20 bytes of the record.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10, ArraySubType = UnmanagedType.I2)]
        public short[] SingleCorrections;
        public ushort AddChecksum;
        public ushort Q3D_uniqueID;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
        public string TreatmentCode;
        /// <summary>
        /// The last 56 bytes are mapped as text and count in the 1193-byte size, which keeps the
        /// record length fixed.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 56)]
        public string dummy;
    }

    /// <summary>Piece record of the LST/LSA files without a FILE_VERSION header.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct LST_RECORD_OLD
    {
        /// <summary>
        /// The old record ends at the two 4-byte floats and carries no machine name, single
        /// corrections, checksum or treatment code.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
        public string JobName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
        public string ExJobName;
        public short ExJobItem;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 124)]
        public string JobDescription;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 100)]
        public string ExJobDescription;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 31)]
        public string Class;
        public short ItemNumber;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 235)]
        public string ItemDescription;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
        public string ItemLabel;
        public ushort Multiply;
        public Colors_DB_Record ExternalColor;
        public Colors_DB_Record InternalColor;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
        public string Serie;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
        public string Code;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 65)]
        public string DXFFile;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 35)]
        public string ID;
        public short ElementType;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 50)]
        public string ElementTypeDescription;
        public short ValuesNumber;
        public short Direction;
        public short AppliedMachinings;
        public short ProfileMirroring;
        public float ThicknessSX;
        public float ThicknessDX;
    }

    /// <summary>
    /// Takes 360 bytes: names of 31, 100 and 128 characters, three shorts, two 10-byte quotes, two
    /// more shorts, two 20-character codes and a 31-character name.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct APP_MAC_RECORD_LD
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 31)]
        public string Name;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 100)]
        public string Description;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string MachineName;
        public short MachiningType;
        public short LinkedRecords;
        public short NeedQuote;
        public long_double Quote1;
        public long_double Quote2;
        public short ReverseMachining;
        public short ProfileMirroring;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
        public string SubElementSerie;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
        public string SubElementCode;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 31)]
        public string VarName;
    }

    /// <summary>
    /// Takes 914 bytes. Color is a nested 90-byte Colors_DB_Record, and the last four fields are
    /// 10-byte values, 40 bytes in all.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct APPLIED_FITTING_RECORD_LD
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
        public string JobName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
        public string ExJobName;
        public short ExJobItem;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 124)]
        public string JobDescription;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 100)]
        public string ExJobDescription;
        public short JobItem;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 235)]
        public string JobItemDescription;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
        public string JobItemLabel;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
        public string Serie;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
        public string Code;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
        public string AltCode;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 31)]
        public string Brand;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 31)]
        public string Category;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 31)]
        public string Class;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 100)]
        public string Description;
        public Colors_DB_Record Color;
        public short NeedColor;
        /// <summary>
        /// Two multipliers sit side by side: an unsigned 16-bit count and a 4-byte float.
        /// </summary>
        public ushort Multiply;
        public float FMultiply;
        public short Type;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 10)]
        public string SaleUnit;
        public short Direction;
        public short DXx100;
        public short SXx100;
        public short OffSquare;
        public short IsBarrotillo;
        public long_double Length;
        public long_double Height;
        public long_double MachiningTime;
        public long_double MountingTime;
    }

    /// <summary>
    /// Managed counterpart of OPT_HEADER_LD with the same seven fields in order; nothing in this
    /// class converts between the two.
    /// </summary>
    public class OPT_Header
    {
        public double FrontWaste;
        public double EndWaste;
        public double PositioningWaste;
        public double BladeWaste;
        public double PercUsed;
        public double PercReusable;
        public double PercScrap;
    }

    /// <summary>
    /// Holds a profile's header values plus its bars; nothing in this class keeps BarsNumber equal
    /// to BarHeaders.Count.
    /// </summary>
    public class Profile_Header
    {
        public string Serie;
        public string Code;
        public Colors_DB_Record ExternalColor;
        public Colors_DB_Record InternalColor;
        public double BarLength;
        public double ReusableScrap;
        public short MultiBar;
        public short MBType;
        public double PercUsed;
        public double PercReusable;
        public double PercScrap;
        public short BarsNumber;
        public short RecordsNumber;
        /// <summary>
        /// The list is created empty with each header, so readers can add bars without a null
        /// check.
        /// </summary>
        public List<Bar_Header> BarHeaders = new List<Bar_Header>();
    }

    /// <summary>
    /// Holds a bar's header values and the items read for it; RecordsNumber is a plain field and is
    /// not tied to Items.Count here.
    /// </summary>
    public class Bar_Header
    {
        public double BarLength;
        public double Residue;
        public double Thickness;
        public short MultiBar;
        public short Multiply;
        public short ShortBarFlag;
        public short RecordsNumber;
        public List<FPProItemData> Items = new List<FPProItemData>();
    }

    /// <summary>
    /// Managed form of APP_MAC_RECORD_LD, with the two quotes held as double.
    /// </summary>
    public class App_Mac_Record
    {
        public string Name;
        public string Description;
        public string MachineName;
        public short MachiningType;
        public short LinkedRecords;
        public short NeedQuote;
        public double Quote1;
        public double Quote2;
        public short ReverseMachining;
        public short ProfileMirroring;
        public string SubElementSerie;
        public string SubElementCode;
        public string VarName;
    }

    /// <summary>
    /// One job item (window, door) read from the job records, with the pieces of every list that
    /// belong to it.
    /// </summary>
    public class JobItemData
    {
        public string jobName;
        public string jobDescription;
        public int item;
        public string label;
        public int quantity;
        public double length;
        public double height;
        public string description;
        /// <summary>
        /// The five treatment texts start empty while the other strings start null, so a treatment
        /// that is never assigned still reads as empty text.
        /// </summary>
        public string internalTreatment = string.Empty;
        public string externalTreatment = string.Empty;
        public string fitTreatment = string.Empty;
        public string panelTreatment = string.Empty;
        public string glassTreatment = string.Empty;
        public double cuttingTime;
        public double machiningTime;
        public double mountingTime;
        public double placingTime;
        public double CompositionTime;
        public double area;
        public double Perimeter;
        public double Weight;
        public string note;
        public string NameStr;
        public string location;
        public int Computed;
        public int DesignTime;
        public int Barrotillo;
        public bool isFacade;
        /// <summary>
        /// Every list is created with the object, so each starts empty and is never null unless a
        /// caller replaces it.
        /// </summary>
        public List<FPProItemData> OPTList = new List<FPProItemData>();
        public List<FPProItemData> OPAList = new List<FPProItemData>();
        public List<FPProItemData> LSTList = new List<FPProItemData>();
        public List<FPProItemData> LSAList = new List<FPProItemData>();
        public List<FPProItemData> FITList = new List<FPProItemData>();
        public List<FPProItemData> GLSList = new List<FPProItemData>();
        public List<FPProItemData> PANList = new List<FPProItemData>();
        public List<FPProItemData> MACList = new List<FPProItemData>();
        /// <summary>
        /// VARList holds VarItemData rather than FPProItemData, unlike the other lists.
        /// </summary>
        public List<VarItemData> VARList = new List<VarItemData>();
    }
}
