/*
 * Reads and writes a binary file made of a 16-bit count header followed by fixed-size
 * APPLIED_FITTING_RECORD_LD records, turning each record into an FPProItemData in FITDataList and
 * back. LoadFile rebuilds the list from FileName by pinning each record's bytes and marshalling
 * them into the struct. SaveFile marshals the header and one struct per list item into
 * FileName_tmp, then swaps that file in. The header count in _numFit is set only by LoadFile, and
 * SaveFile writes it back as it stands. Both methods log exceptions instead of throwing them.
 */
using System;
using System.Collections.Generic;
using System.Text;

using System.IO;
using System.Runtime.InteropServices;

using DorraLor.Core.FPPro;

using FppLogManager;

namespace FppFileManager
{
    public class FppFileFIT : FppFileObject
    {
        /// <summary>
        /// Count read from the file header. On a fresh instance it stays 0, and that 0 is the
        /// header SaveFile writes.
        /// </summary>
        private short _numFit;
        public List<FPProItemData> FITDataList { get; set; }

        /// <summary>
        /// The list starts empty, so calling SaveFile before LoadFile writes only the two-byte
        /// header.
        /// </summary>
        public FppFileFIT()
        {
            FITDataList = new List<FPProItemData>();
        }

        public override void LoadFile()
        {
            try
            {
                // A new list on each load keeps repeated loads from appending to earlier results.
                // If the open or read then fails, the list stays empty.
                FITDataList = new List<FPProItemData>();

                FileStream f = new FileStream(FileName, FileMode.Open);
                int size = 0;
                Byte[] bytedata = new Byte[size];
                BinaryReader reader = new BinaryReader(f);
                GCHandle gch = GCHandle.Alloc(bytedata, GCHandleType.Pinned);

                // Marshal.SizeOf(short) is 2, so the header is the first two bytes. BitConverter
                // decodes them in the machine's byte order. A file shorter than two bytes makes
                // ToInt16 throw, and the catch below logs it.
                size = Marshal.SizeOf(typeof(short));
                bytedata = new Byte[size];
                bytedata = reader.ReadBytes(size);
                _numFit = System.BitConverter.ToInt16(bytedata, 0);

                while (true)
                {
                    LogManager.WriteLogDebug("LoadFile - Init FIT RECORD");

                    APPLIED_FITTING_RECORD_LD note;
                    FPProItemData item = new FPProItemData();

                    // The record size comes from the struct's marshalled layout, so any change to
                    // that struct's fields or layout changes how every file is read and written.
                    size = Marshal.SizeOf(typeof(APPLIED_FITTING_RECORD_LD));
                    bytedata = new Byte[size];
                    bytedata = reader.ReadBytes(size);
                    // The loop ends when a read returns less than a full record at end of file; the
                    // count read from the header does not bound it.
                    if (bytedata.Length < size) break;

                    // Pinning fixes the byte array at one address so PtrToStructure can copy from
                    // it. The handle is freed straight after each record.
                    gch = GCHandle.Alloc(bytedata, GCHandleType.Pinned);
                    note = (APPLIED_FITTING_RECORD_LD)Marshal.PtrToStructure(
                                                        gch.AddrOfPinnedObject(),
                                                        typeof(APPLIED_FITTING_RECORD_LD));
                    gch.Free();

                    item.AltCode = note.AltCode;
                    item.brand = note.Brand;
                    item.category = note.Category;
                    // Class fills both classe and classType, but SaveFile writes back only classe.
                    item.classe = note.Class;
                    item.classType = note.Class;
                    item.code = note.Code;
                    // treatment is taken from Color only when NeedColor is 1. Otherwise it keeps
                    // FPProItemData's default.
                    if (note.NeedColor == 1) item.treatment = note.Color;
                    item.Description = note.Description;
                    item.Direction = note.Direction;
                    item.DXx100 = note.DXx100;
                    item.ExJobDescription = note.ExJobDescription;
                    item.ExJobItem = note.ExJobItem;
                    item.ExJobName = note.ExJobName;
                    item.FMultiply = note.FMultiply;
                    // Height, Length, MachiningTime and MountingTime each hold a raw byte array in
                    // value, read here as a double from its first 8 bytes.
                    item.height = BitConverter.ToDouble(note.Height.value, 0);
                    item.IsBarrotillo = note.IsBarrotillo;
                    item.JobDescription = note.JobDescription;
                    item.item = note.JobItem;
                    item.ItemDescription = note.JobItemDescription;
                    item.ItemLabel = note.JobItemLabel;
                    item.jobName = note.JobName;
                    item.length = BitConverter.ToDouble(note.Length.value, 0);
                    item.MachiningTime = BitConverter.ToDouble(note.MachiningTime.value, 0);
                    item.MountingTime = BitConverter.ToDouble(note.MountingTime.value, 0);
                    item.multiply = note.Multiply;
                    item.NeedColor = note.NeedColor;
                    item.OffSquare = note.OffSquare;
                    item.SaleUnit = note.SaleUnit;
                    item.series = note.Serie;
                    item.SXx100 = note.SXx100;
                    item.Type = note.Type;
                    // Every loaded item is tagged with the classic reader type. This value has no
                    // field in the record and is not saved.
                    item.readerType = FPReaderType.FPPRO_ANTENNA_READER_CLASSIC;

                    FITDataList.Add(item);

                    LogManager.WriteLogDebug("LoadFile - End FIT RECORD");
                }

                f.Close();
            }
            catch (Exception ex)
            {
                LogManager.WriteLogException("LoadFile EXCEPTION - " + ex.Message);
            }
        }
        /// <summary>
        /// Builds the whole file under the temp name first, so FileName is changed only after every
        /// record has been written.
        /// </summary>
        public override void SaveFile()
        {
            try
            {
                // FileMode.Create truncates any temp file left by an earlier attempt.
                FileStream f = new FileStream(FileName_tmp, FileMode.Create);
                BinaryWriter writer = new BinaryWriter(f);

                // The header short goes through unmanaged memory into a 2-byte array, the reverse
                // of the read in LoadFile.
                int size = Marshal.SizeOf(typeof(short));
                IntPtr intptr = Marshal.AllocHGlobal(size);
                Marshal.StructureToPtr(_numFit, intptr, true);
                Byte[] bytedata = new Byte[size];
                Marshal.Copy(intptr, bytedata, 0, size);
                Marshal.FreeHGlobal(intptr);
                writer.Write(bytedata);    // Write the contents of the BinaryWriter's

                foreach (FPProItemData item in FITDataList)
                {
                    LogManager.WriteLogDebug("SaveFile - Init FIT RECORD");

                    APPLIED_FITTING_RECORD_LD note = new APPLIED_FITTING_RECORD_LD();

                    note.AltCode = item.AltCode;
                    note.Brand = item.brand;
                    note.Category = item.category;
                    note.Class = item.classe;
                    note.Code = item.code;
                    // Color is written from treatment whatever the value of NeedColor, unlike the
                    // conditional copy in LoadFile.
                    note.Color = item.treatment;
                    note.Description = item.Description;
                    note.Direction = item.Direction;
                    note.DXx100 = item.DXx100;
                    note.ExJobDescription = item.ExJobDescription;
                    note.ExJobItem = item.ExJobItem;
                    note.ExJobName = item.ExJobName;
                    note.FMultiply = item.FMultiply;
                    // GetBytes on a double yields 8 bytes, which matches the 8-byte read in
                    // LoadFile.
                    note.Height.value = BitConverter.GetBytes(item.height);
                    note.IsBarrotillo = item.IsBarrotillo;
                    note.JobDescription = item.JobDescription;
                    note.JobItem = item.item;
                    note.JobItemDescription = item.ItemDescription;
                    note.JobItemLabel = item.ItemLabel;
                    note.JobName = item.jobName;
                    note.Length.value = BitConverter.GetBytes(item.length);
                    note.MachiningTime.value = BitConverter.GetBytes(item.MachiningTime);
                    note.MountingTime.value = BitConverter.GetBytes(item.MountingTime);
                    note.Multiply = item.multiply;
                    note.NeedColor = item.NeedColor;
                    note.OffSquare = item.OffSquare;
                    note.SaleUnit = item.SaleUnit;
                    note.Serie = item.series;
                    note.SXx100 = item.SXx100;
                    note.Type = item.Type;


                    writer = new BinaryWriter(f);

                    // Each item is marshalled with the same struct size that LoadFile uses to
                    // read, so the records are laid out back to back after the header.
                    size = Marshal.SizeOf(typeof(APPLIED_FITTING_RECORD_LD));
                    intptr = Marshal.AllocHGlobal(size);
                    Marshal.StructureToPtr(note, intptr, true);
                    bytedata = new Byte[size];
                    Marshal.Copy(intptr, bytedata, 0, size);
                    Marshal.FreeHGlobal(intptr);
                    writer.Write(bytedata);    // Write the contents of the BinaryWriter's
                    LogManager.WriteLogDebug("SaveFile - End FIT RECORD");
                }

                // Closing flushes the stream's buffered bytes and releases the handle before
                // File.Replace or File.Move operates on the temp file.
                f.Close();

                // The temp file is swapped in for FileName and the old file kept as FileName_bck;
                // when FileName does not exist yet, the temp file is moved into place instead.
                if (File.Exists(FileName))
                    File.Replace(FileName_tmp, FileName, FileName_bck);
                else
                    File.Move(FileName_tmp, FileName);
            }
            catch (Exception ex)
            {
                // An exception thrown before the swap leaves FileName as it was, and the partly
                // written temp file stays on disk.
                LogManager.WriteLogException("SaveFile EXCEPTION - " + ex.Message);
            }
        }
    }
}
