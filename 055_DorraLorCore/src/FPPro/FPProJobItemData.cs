/*
 * Managed copies of fixed-layout native records for job items, bar lists, optimised bars, panels
 * and their treatments, read from and written to unmanaged memory by the marshaller. Each struct
 * keeps its fields in declaration order with 4-byte packing, so its byte layout depends on field
 * order, field types and each SizeConst. ByValTStr strings are stored inline as fixed character
 * buffers, where SizeConst counts the terminating null. A field with SizeConst 21 therefore
 * carries at most 20 characters, and longer values are cut off when marshalled out. Treatment data
 * is embedded by value inside the bar and panel records.
 */
using System;
using System.Runtime.InteropServices;

namespace DorraLor.Core.FPPro
{
    /// <summary>
    /// With Pack=4, no member is aligned beyond 4 bytes, so doubles and the long may start at
    /// offsets that are multiples of 4 rather than 8; changing Pack, reordering or inserting a
    /// field moves every later offset.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=4)]
    public struct FPProJobItemData
    {
        /// <summary>
        /// StructLayout defaults to CharSet.Ansi, so each inline string takes SizeConst bytes: here
        /// 21 bytes, or 20 characters plus the null.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 21)]
        public String jobName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public String jobDescription;
        public int item;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
        public String label;
        public int quantity;
        public int length;
        public int height;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public String description;
        /// <summary>
        /// Five 501-byte treatment buffers follow one another inline, adding 2505 bytes to the
        /// record.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 501)]
        public String internalTreatment;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 501)]
        public String externalTreatment;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 501)]
        public String fitTreatment;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 501)]
        public String panelTreatment;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 501)]
        public String glassTreatment;
        /// <summary>
        /// The time fields start straight after the last text buffer and follow one another as
        /// 8-byte doubles.
        /// </summary>
        public double cuttingTime;
        public double machiningTime;
        public double mountingTime;
        public double placingTime;
        public double CompositionTime;
        public double area;
        /// <summary>
        /// The largest buffer in the record, at 2048 bytes with up to 2047 characters, sits between
        /// the doubles and the trailing fields.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2048)]
        public String note;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 21)]
        public String NameStr;
        public int Computed;
        /// <summary>
        /// A C# long is always 8 bytes, so the native field it maps onto must also be 64-bit.
        /// </summary>
        public long DesignTime;
        public double Weight;
        public double WeightGlass;
        public double WeightPanel;
        public double WeightProfile;
    }

    /// <summary>
    /// A bar record whose dimensions are length, height and width; its jobName buffer is 9 bytes,
    /// against 21 in the job record.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    public struct FPProLsaItemData
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
        public String jobName;
        public int item;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 31)]
        public String series;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 31)]
        public String code;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 65)]
        public String dxfFile;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 31)]
        public String classType;
        public int quantity;
        public int length;
        public int height;
        public int width;
        public int usage;
        /// <summary>
        /// Embedded inline rather than by pointer: each treatment adds 123 bytes (21 + 21 + 81) at
        /// this position.
        /// </summary>
        [MarshalAs(UnmanagedType.Struct)]
        public FPProTreatmentData externalTreatment;
        [MarshalAs(UnmanagedType.Struct)]
        public FPProTreatmentData internalTreatment;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 41)]
        public String barCode;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 35)]
        public String id;
    }

    /// <summary>
    /// Laid out like FPProLsaItemData without height and width, so every field after length sits 8
    /// bytes earlier.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    public struct FPProLstItemData
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
        public String jobName;
        public int item;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 31)]
        public String series;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 31)]
        public String code;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 65)]
        public String dxfFile;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 31)]
        public String classType;
        public int quantity;
        public int length;
        public int usage;
        [MarshalAs(UnmanagedType.Struct)]
        public FPProTreatmentData externalTreatment;
        [MarshalAs(UnmanagedType.Struct)]
        public FPProTreatmentData internalTreatment;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 41)]
        public String barCode;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 35)]
        public String id;
    }

    /// <summary>
    /// Has no barCode or id, and puts an int isShortBar between length and usage, so its offsets
    /// differ from both other bar records from isShortBar onward.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    public struct FPProOptItemData
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
        public String jobName;
        public int item;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 31)]
        public string series;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 31)]
        public String code;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 65)]
        public String dxfFile;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 31)]
        public String classType;
        public int quantity;
        public int length;
        public int isShortBar;
        public int usage;
        [MarshalAs(UnmanagedType.Struct)]
        public FPProTreatmentData externalTreatment;
        [MarshalAs(UnmanagedType.Struct)]
        public FPProTreatmentData internalTreatment;
    }

    /// <summary>
    /// Unlike the bar records, classType comes before dxfFile here; copying a field block from
    /// another struct without keeping this order would break the layout.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=4)]
    public struct FPProPanItemData
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
        public String jobName;
        public int item;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 31)]
        public string series;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 31)]
        public String code;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 31)]
        public String classType;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 65)]
        public String dxfFile;
        public int quantity;
        public int vertix;
        public int length;
        public int height;
        public int ous;
        /// <summary>
        /// The area and perimeter doubles follow five ints and are aligned to 4 bytes under Pack=4.
        /// </summary>
        public double area;
        public double perimeter;
        /// <summary>
        /// A panel carries one embedded treatment, where the bar records carry an external and an
        /// internal one.
        /// </summary>
        [MarshalAs(UnmanagedType.Struct)]
        public FPProTreatmentData treatment;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 41)]
        public String barCode;
    }

    /// <summary>
    /// Three inline strings of 21, 21 and 81 bytes, 123 bytes in all; every record that embeds this
    /// struct depends on that size.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    public struct FPProTreatmentData
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 21)]
        public string name;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 21)]
        public string color;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 81)]
        public string description;
    }
}
