/*
 * Defines the byte layouts of the job file's records as packed structs, so StructerReader can copy
 * raw bytes straight into them. Pack = 1 removes padding, and with the default ANSI character set
 * each ByValTStr field occupies exactly SizeConst bytes. That gives fixed record sizes of 255
 * bytes for DljHeader and DljJobItem, 32 for DljPiece, 16 for DljPoint and DljEntityHeader, 153
 * for DljEntity and 66 for DljAssemblyLabels. Changing any field's type, order or SizeConst shifts
 * where every later record is read from.
 */
using System;
using System.Runtime.InteropServices;

namespace DorraLor.FPPro.Dlj
{
    /// <summary>
    /// The Int16 backing allows Unknown to be -1; code 4 has no name, and DljComponentInfo maps it
    /// to Unknown.
    /// </summary>
    public enum DljPieceType : Int16
    {
        Profile = 0, //BasePiece::PROFILE
        Glass = 1, //BasePiece::GLASS
        Panel = 2, //BasePiece::PANEL
        Dummy = 3, //BasePiece::DUMMY
        Fittings = 5, //BasePiece::FITTINGS
        Unknown = -1
    }

    /// <summary>
    /// 2 + 100 + 13 + 140 = 255 bytes; ItemsNumber is the first field, so it lands on the byte
    /// where DljReader starts reading.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct DljHeader
    {
        [MarshalAs(UnmanagedType.U2, SizeConst = 2)]
        public UInt16 ItemsNumber;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 100)]
        public String JobDescription;   

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 13)]
        public String JobBarCode;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 140)]
        public String Dummy;
    }

    /// <summary>
    /// 4 + 1 + 100 + 2 + 8 + 8 + 2 + 2 + 20 + 13 + 95 = 255 bytes. NVertices and NPieces give the
    /// number of DljPoint and DljPiece records that follow in the stream.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct DljJobItem
    {
        [MarshalAs(UnmanagedType.U4, SizeConst = 4)]
        public UInt32 Size;

        /// <summary>
        /// A one-byte array, turned into a flag by DljJobItemInfo.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
        public byte[] IsSquare;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 100)]
        public String Description;

        [MarshalAs(UnmanagedType.U2, SizeConst = 2)]
        public UInt16 NPieces;

        [MarshalAs(UnmanagedType.R8, SizeConst = 8)]
        public Double XMax;

        [MarshalAs(UnmanagedType.R8, SizeConst = 8)]
        public Double YMax;

        [MarshalAs(UnmanagedType.I2, SizeConst = 2)]
        public Int16 NVertices;

        [MarshalAs(UnmanagedType.I2, SizeConst = 2)]
        public Int16 JobItem;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
        public String Label;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 13)]
        public String BarCode;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 95)]
        public String Dummy;
    }
        
    /// <summary>
    /// 2 + 2 + 2 + 20 + 6 = 32 bytes; NVertex is the number of DljPoint records that follow this
    /// piece.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct DljPiece
    {
        [MarshalAs(UnmanagedType.U2, SizeConst = 2)]
        public UInt16 Type;

        [MarshalAs(UnmanagedType.U2, SizeConst = 2)]
        public UInt16 NVertex;

        [MarshalAs(UnmanagedType.I2, SizeConst = 2)]
        public Int16 Id;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
        public String BarCode;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 6)]
        public String Dummy;
    }

    /// <summary>
    /// Two 8-byte doubles, 16 bytes in all.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct DljPoint
    {
        [MarshalAs(UnmanagedType.R8, SizeConst = 16)]
        public Double X;

        [MarshalAs(UnmanagedType.R8, SizeConst = 16)]
        public Double Y;
    }

    /// <summary>
    /// Four 4-byte counts, 16 bytes. They give how many PRM, quote and section DljEntity records,
    /// and then how many DljAssemblyLabels records, follow in that order.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct DljEntityHeader
    {
        [MarshalAs(UnmanagedType.I4, SizeConst = 4)]
        public int NumPrmEntities;
        [MarshalAs(UnmanagedType.I4, SizeConst = 4)]
        public int NumQuoteEntities;
        [MarshalAs(UnmanagedType.I4, SizeConst = 4)]
        public int NumSectionEntities;
        [MarshalAs(UnmanagedType.I4, SizeConst = 4)]
        public int NumAssembLabels;
    }

    /// <summary>
    /// Two ints, eight doubles and an 81-byte text: 4 + 4 + 64 + 81 = 153 bytes. ID decides how
    /// WireFrameItem uses the remaining fields.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct DljEntity
    {
        [MarshalAs(UnmanagedType.I4, SizeConst = 4)]
        public int ID;
        [MarshalAs(UnmanagedType.I4, SizeConst = 4)]
        public int Style;
        [MarshalAs(UnmanagedType.R8, SizeConst = 8)]
        public double PenWidth;
        [MarshalAs(UnmanagedType.R8, SizeConst = 8)]
        public double X1;
        [MarshalAs(UnmanagedType.R8, SizeConst = 8)]
        public double Y1;
        [MarshalAs(UnmanagedType.R8, SizeConst = 8)]
        public double X2;
        [MarshalAs(UnmanagedType.R8, SizeConst = 8)]
        public double Y2;
        [MarshalAs(UnmanagedType.R8, SizeConst = 8)]
        public double Xc;
        [MarshalAs(UnmanagedType.R8, SizeConst = 8)]
        public double Yc;
        [MarshalAs(UnmanagedType.R8, SizeConst = 8)]
        public double R;
        /// <summary>
        /// The clip and node marker strings that WireFrameItem compares arrive in this field.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 81)]
        public String Text;
    }

    /// <summary>
    /// 8 + 8 + 50 = 66 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct DljAssemblyLabels
    {
        [MarshalAs(UnmanagedType.R8, SizeConst = 8)]
        public double X;
        [MarshalAs(UnmanagedType.R8, SizeConst = 8)]
        public double Y;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 50)]
        public String Text;
    }

}
