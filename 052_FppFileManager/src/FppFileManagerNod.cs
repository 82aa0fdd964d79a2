using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

using FppLogManager;

namespace FppFileManagerNod
{
    /// <summary>
    /// Side of a section against the node; anything other than left or right means no side.
    /// </summary>
    public enum Side_type_tag : short
    {
        STYP_NO_SIDE = 0,
        STYP_LEFT = 1,
        STYP_RIGHT = 2,
    }

    /// <summary>
    /// Offsets, mirrors and 90-degree rotation that place one section drawing in the node.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct NODES_rototras_record
    {
        public double DH;
        public double DI;
        public short HMirror;
        public short IMirror;
        public short Rot90;
    }

    /// <summary>
    /// One node of a NOD file: the two profiles that meet (sections 1 and 2), an optional third
    /// profile between them, and how each is oriented and viewed.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct NODES_index_record
    {
        public short NodeType;
        public double Angle;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 65)]
        public string Section1FileName;
        public short ElementType1;
        public NODES_rototras_record Section1RotoTras;
        public short Section1View;
        public Side_type_tag S1_Side;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 65)]
        public string Section2FileName;
        public short ElementType2;
        public NODES_rototras_record Section2RotoTras;
        public short Section2View;
        public Side_type_tag S2_Side;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 65)]
        public string Section3FileName;
        public NODES_rototras_record Section3RotoTras;
        public short Section3View;
        public short CentralProfilePos;
        public double Gap;
        public short NumBinary;
    }

    /// <summary>
    /// Reads and writes NOD files: an Int32 record count followed by that many fixed-size
    /// NODES_index_record records, like the other job files read with Marshal.PtrToStructure.
    /// </summary>
    public class FppFileManagerNodClass
    {
        public List<NODES_index_record> NODDataList { get; set; }

        public FppFileManagerNodClass()
        {
            NODDataList = new List<NODES_index_record>();
        }

        /// <summary>
        /// Loads every record of the file and returns how many were skipped: records without the
        /// two section drawings a node needs, and records announced by the count but missing
        /// from the file.
        /// </summary>
        public int LoadFile(string fileName)
        {
            int skipped = 0;
            NODDataList = new List<NODES_index_record>();

            try
            {
                using (BinaryReader reader = new BinaryReader(new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read)))
                {
                    int count = reader.ReadInt32();
                    int size = Marshal.SizeOf(typeof(NODES_index_record));

                    for (int i = 0; i < count; i++)
                    {
                        byte[] rawdata = reader.ReadBytes(size);
                        if (rawdata.Length != size)
                        {
                            skipped += count - i;
                            break;
                        }

                        GCHandle handle = GCHandle.Alloc(rawdata, GCHandleType.Pinned);
                        NODES_index_record rec = (NODES_index_record)Marshal.PtrToStructure(handle.AddrOfPinnedObject(), typeof(NODES_index_record));
                        handle.Free();

                        if (string.IsNullOrEmpty(rec.Section1FileName) || string.IsNullOrEmpty(rec.Section2FileName))
                        {
                            skipped++;
                            continue;
                        }

                        if (rec.Section3FileName == null)
                            rec.Section3FileName = string.Empty;

                        NODDataList.Add(rec);
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteLogException("FppFileManagerNodClass LoadFile EXCEPTION - " + ex.Message);
            }

            return skipped;
        }

        /// <summary>
        /// Writes the given records, in order, as a new NOD file.
        /// </summary>
        public void SaveFile(List<NODES_index_record> nodesList, string fileName)
        {
            try
            {
                using (BinaryWriter writer = new BinaryWriter(new FileStream(fileName, FileMode.Create)))
                {
                    int size = Marshal.SizeOf(typeof(NODES_index_record));
                    writer.Write(nodesList.Count);

                    foreach (NODES_index_record rec in nodesList)
                    {
                        IntPtr intPtr = Marshal.AllocHGlobal(size);
                        Marshal.StructureToPtr(rec, intPtr, false);
                        byte[] rawdata = new byte[size];
                        Marshal.Copy(intPtr, rawdata, 0, size);
                        Marshal.FreeHGlobal(intPtr);

                        writer.Write(rawdata);
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteLogException("FppFileManagerNodClass SaveFile EXCEPTION - " + ex.Message);
            }
        }
    }
}
