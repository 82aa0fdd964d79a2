/*
 * Reads and writes a binary item list file, turning each record into an FPProItemData and back.
 * GetFileVersion looks at the first 17 bytes. If they hold FILE_VERSION_TEXT, the file is read as
 * a header followed by LST_RECORD records; otherwise it is read from offset 0 as LST_RECORD_OLD
 * records. Every record is followed by ValuesNumber doubles and AppliedMachinings machining
 * structs. LoadFile fills LSTADataList and ComputedItemsList and derives sizes through SetMeasure
 * or SetMeasureLSA. SaveFile writes the list to FileName_tmp, using the layout of the file on
 * disk, and swaps it in with File.Replace. Exceptions are logged and not rethrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;

using System.Runtime.InteropServices;

using DorraLor.Core.FPPro;

using FppLogManager;

namespace FppFileManager
{
    /// <summary>
    /// Overrides LoadFile and SaveFile of FppFileObject and works on its FileName, FileName_tmp and
    /// FileName_bck paths. The reader type fixed at construction decides three things: isarc, how a
    /// profile length is derived, and the readerType given to items that are neither CM_PANNELLO
    /// nor CM_VETRO.
    /// </summary>
    public class FppFileLSTA : FppFileObject
    {
        #region Fields

        /// <summary>
        /// Size of the header checked by GetFileVersion: the 12 characters of FILE_VERSION_TEXT,
        /// one more character, and the 4 characters parsed from index 13 (12 + 1 + 4 = 17).
        /// </summary>
        private const int FILE_VERSION_LEN = 17;

        /// <summary>
        /// Matched with Contains, so the marker is found anywhere inside the 17 header characters,
        /// not only at their start.
        /// </summary>
        private const string FILE_VERSION_TEXT = "FILE_VERSION";

        /// <summary>
        /// Element type codes compared with ElementType. An item with CM_PANNELLO or CM_VETRO gets
        /// reader type FPPANEL or FPGLASS and its sizes from SetMeasure; any other item gets a
        /// profile length from Values instead.
        /// </summary>
        private const int CM_PANNELLO = 8500;
        private const int CM_VETRO = 8510;
        private const int CM_OVALINA_DOGA = 8300;
        private const int CM_OVALINA_DOGA_TERMINALE = 8310;

        /// <summary>
        /// Index in array of the length vertix (using only with fppliu6 file format)
        /// </summary>
        private const int INDEX_VALUES_LENGTH = 12;

        /// <summary>
        /// Index in array of the length vertix (using only with fppliu6 file format)
        /// </summary>
        private const int INDEX_VALUES_LENGTH_ARC = 6;

        #endregion

        #region Properities
        /// <summary>
        /// One entry per record, in file order. SaveFile writes exactly these entries back, in list
        /// order. LoadFile only appends and never clears the list, so loading twice doubles the
        /// entries.
        /// </summary>
        public List<FPProItemData> LSTADataList {get;set;}

        /// <summary>
        /// Distinct ItemNumber values in the order they are first met while loading. Duplicates are
        /// kept out by a Contains check for each record, which is a linear scan. Like LSTADataList,
        /// this list is never cleared by LoadFile.
        /// </summary>
        public List<Int32> ComputedItemsList { get; set; }

        #endregion

        #region Methods
        /// <summary>
        /// Replaced by the constructor argument before any load or save runs.
        /// </summary>
        private FPReaderType _readerType = FPReaderType.FPPLIU6;

        /// <summary>
        /// Raw header text from the last GetFileVersion call, set only when at least part of the
        /// header was read. SaveFile writes it back as the header of a new-layout file, so it must
        /// come from the same GetFileVersion call that chose the layout.
        /// </summary>
        private string _fileVersion = string.Empty;

        /// <summary>
        /// Both lists start empty, so a LoadFile call made right after construction holds only the
        /// records of that one file.
        /// </summary>
        public FppFileLSTA(FPReaderType readType)
        {
            _readerType = readType;
            ComputedItemsList = new List<Int32>();
            LSTADataList = new List<FPProItemData>();
        }

        /// <summary>
        /// Returns 1 when FileName is missing, when the header lacks the marker, or when anything
        /// fails. Otherwise it returns the number written in header characters 13 to 16. As a side
        /// effect it stores the header text in _fileVersion.
        /// </summary>
        private Int32 GetFileVersion(string extFile)
        {
            Int32 fileVersion = 1;
            if(!File.Exists(FileName))
                return fileVersion;

            try
            {
                // A separate stream from the one LoadFile opens later. It is closed before
                // LoadFile reopens the file, so LoadFile starts again at offset 0.
                FileStream lstaDataRead = new FileStream(FileName, FileMode.Open);

                Byte[] bbyteArrayOld = new Byte[FILE_VERSION_LEN];

                var binaryReader = new BinaryReader(lstaDataRead);

                // On a file shorter than 17 bytes, ReadBytes returns fewer bytes and the decoded
                // string is shorter than the header.
                bbyteArrayOld = binaryReader.ReadBytes(FILE_VERSION_LEN);

                _fileVersion = Encoding.Default.GetString(bbyteArrayOld, 0, bbyteArrayOld.Length);
                lstaDataRead.Close();
                // Example: if characters 13 to 16 are "0002", Convert.ToInt32 gives 2, and
                // LoadFile and SaveFile use LST_RECORD. A short string or non-numeric digits throw
                // here, which the catch below handles.
                if (_fileVersion.Contains(FILE_VERSION_TEXT))
                    fileVersion = Convert.ToInt32(_fileVersion.Substring(13, 4));
                else
                    fileVersion = 1;
            }
            catch (Exception ex)
            {
                // fileVersion is assigned only after Convert succeeds, so every failure path
                // returns 1 and the file is treated as the old layout.
                LogManager.WriteLogException("GetFileVersion EXCEPTION - " + ex.Message);
            }
            return fileVersion;
        }

        /// <summary>
        /// Appends every complete record of FileName to LSTADataList. Nothing happens when the file
        /// does not exist. The layout chosen by GetFileVersion applies to the whole file, because
        /// dataFormat does not change inside the loop.
        /// </summary>
        public override void LoadFile()
        {
            if (!File.Exists(FileName))
                return;

            try
            {
                Int32 dataFormat;
                // Must run before the stream below is opened: GetFileVersion opens and closes the
                // file itself, and it also refreshes _fileVersion for a later SaveFile.
                dataFormat = GetFileVersion(_readerType.ToString());

                FileStream lstaDataRead = new FileStream(FileName, FileMode.Open);

                Int32 intreturn = 0; // Here the number of byte read is saved.

                Byte[] bbyteArrayOld = new Byte[intreturn];
                
                BinaryReader binaryReader = new BinaryReader(lstaDataRead);

                GCHandle pinnedPacket = GCHandle.Alloc(bbyteArrayOld, GCHandleType.Pinned);

                // Makes sure the 17 header bytes are skipped only once, on the first pass through
                // the new-layout branch, since this stream starts at the beginning of the file.
                Boolean read = true;
                // The loop stops only when ReadBytes returns less than a full record, which happens
                // at the end of the stream. Every record is read as its fixed-size struct, then
                // ValuesNumber values, then AppliedMachinings machining structs. Each count must
                // match what really follows, or every later record is read at the wrong offset.
                while (true)
                {
                    // Version 1 means records start at offset 0 in the LST_RECORD_OLD layout. Any
                    // other number, for example 2, takes the branch that skips the header and
                    // reads LST_RECORD.
                    if (dataFormat == 1)
                    {
                        LogManager.WriteLogDebug("LoadFile - Init LST RECORD OLD");

                        LST_RECORD_OLD strRecordOLD;

                        FPProItemData temp = new FPProItemData();

                        ///new Items Full structure
                        intreturn = Marshal.SizeOf(typeof(LST_RECORD_OLD));
                        bbyteArrayOld = new Byte[intreturn];

                        // ReadBytes returns a new array, so the buffer allocated just above is
                        // discarded. Only the returned length tells whether a whole record was
                        // available.
                        bbyteArrayOld = binaryReader.ReadBytes(intreturn);

                        // A trailing partial record is dropped without error. The items already
                        // read stay in LSTADataList.
                        if (bbyteArrayOld.Length < intreturn)
                            break;

                        // First of all I use a pointer to take the Returning Value
                        pinnedPacket = GCHandle.Alloc(bbyteArrayOld, GCHandleType.Pinned);

                        // Marlshals data from an unmanaged block of memory to a newly allocated as its Second Param
                        strRecordOLD = (LST_RECORD_OLD)Marshal.PtrToStructure(pinnedPacket.AddrOfPinnedObject(), typeof(LST_RECORD_OLD));

                        // The handle is released once the struct has been copied out. Each buffer
                        // gets its own pin, which lives only as long as PtrToStructure needs a
                        // fixed address.
                        pinnedPacket.Free();
                        // Records that share an ItemNumber add one entry here but still add one
                        // FPProItemData each to LSTADataList.
                        if (ComputedItemsList.Contains(strRecordOLD.ItemNumber) == false)
                        {
                            ComputedItemsList.Add(strRecordOLD.ItemNumber);
                        }

                        temp.jobName = strRecordOLD.JobName;
                        temp.ExJobName = strRecordOLD.ExJobName;
                        temp.ExJobItem = strRecordOLD.ExJobItem;

                        temp.JobDescription = strRecordOLD.JobDescription;
                        temp.ExJobDescription = strRecordOLD.ExJobDescription;

                        // classe and classType both take the same Class value from the record.
                        temp.classe = strRecordOLD.Class;
                        temp.classType = strRecordOLD.Class;

                        temp.item = strRecordOLD.ItemNumber;
                        temp.ItemDescription = strRecordOLD.ItemDescription;
                        temp.Description = strRecordOLD.ElementTypeDescription;
                        temp.ItemLabel = strRecordOLD.ItemLabel;
                        temp.multiply = strRecordOLD.Multiply;
                        temp.externalTreatment = strRecordOLD.ExternalColor;
                        temp.internalTreatment = strRecordOLD.InternalColor;
                        temp.series = strRecordOLD.Serie;
                        temp.code = strRecordOLD.Code;
                        temp.AppliedMachinings = strRecordOLD.AppliedMachinings;
                        temp.Direction = strRecordOLD.Direction;
                        temp.dxfFile = strRecordOLD.DXFFile;
                        temp.ElementType = strRecordOLD.ElementType;

                        temp.ElementTypeDescription = strRecordOLD.ElementTypeDescription;

                        temp.id = strRecordOLD.ID;
                        temp.ProfileMirroring = strRecordOLD.ProfileMirroring;

                        temp.ThicknessDx = strRecordOLD.ThicknessDX;
                        temp.ThicknessSX = strRecordOLD.ThicknessSX;
                        temp.ValuesNumber = strRecordOLD.ValuesNumber;

                        // usage repeats ElementType, so code that reads either field sees the same
                        // value.
                        temp.usage = strRecordOLD.ElementType;

                        // In this layout, barCode is copied from ID and quantity from multiply.
                        // The new layout instead reads barCode from ID_NEW.
                        if (strRecordOLD.ElementType == CM_PANNELLO)
                        {
                            temp.readerType = FPReaderType.FPPANEL;
                            temp.barCode = temp.id;
                            temp.quantity = temp.multiply;
                            temp.treatment = temp.externalTreatment;

                        }
                        else if (strRecordOLD.ElementType == CM_VETRO)
                        {
                            temp.readerType = FPReaderType.FPGLASS;
                            temp.barCode = temp.id;
                            temp.quantity = temp.multiply;
                            temp.treatment = temp.externalTreatment;
                        }
                        else
                        {
                            // Profiles and every other element type keep the reader type passed to
                            // the constructor.
                            temp.readerType = _readerType;
                        }

                        temp.Values = new List<double>();

                        temp.Machinings = new List<App_Mac_Record>();

                        // isarc is 0 for FPPLIU6 and 1 for FPARCO. Any other reader type leaves
                        // isarc as FPProItemData sets it.
                        if (_readerType == FPReaderType.FPPLIU6)
                        {
                            temp.isarc = 0;
                        }
                        else if (_readerType == FPReaderType.FPARCO)
                        {
                            temp.isarc = 1;
                        }

                        // I read the values "binary" and I put it in a List<> all the listData.
                        temp.Values = new List<double>(50);
                        for (int x = 0; x < strRecordOLD.ValuesNumber; x++)
                        {
                            LogManager.WriteLogDebug("LoadFile - Init VALUES");

                            intreturn = Marshal.SizeOf(typeof(long_double));
                            bbyteArrayOld = new byte[intreturn];
                            bbyteArrayOld = binaryReader.ReadBytes(intreturn);

                            pinnedPacket = GCHandle.Alloc(bbyteArrayOld, GCHandleType.Pinned);

                            long_double temporaryValue = (long_double)
                                Marshal.PtrToStructure(pinnedPacket.AddrOfPinnedObject(), typeof(long_double));

                            pinnedPacket.Free();

                            temp.Values.Add(BitConverter.ToDouble(temporaryValue.value, 0));
                            LogManager.WriteLogDebug("LoadFile - End VALUES");
                        }
                        // Pads Values up to 50 entries. With ValuesNumber 13, for example, 13 read
                        // values are followed by 37 zeros. When ValuesNumber is 50 or more,
                        // nothing is added.
                        for (var counter = strRecordOLD.ValuesNumber; counter < 50; counter++)
                            temp.Values.Add(0);

                        // SetMeasure needs Values to be filled and padded first, because it reads
                        // entries by index.
                        if (strRecordOLD.ElementType == CM_PANNELLO || strRecordOLD.ElementType == CM_VETRO)
                        {
                            SetMeasure(temp);
                        }

                        if (strRecordOLD.ElementType != CM_PANNELLO && strRecordOLD.ElementType != CM_VETRO)
                        {
                            if (_readerType == FPReaderType.FPPLIU6)
                            {
                                // Because of the padding above, index 12 always exists. A profile
                                // with fewer than 13 values therefore gets length 0 instead of an
                                // exception.
                                temp.length = temp.Values[INDEX_VALUES_LENGTH];
                            }
                            else if (_readerType == FPReaderType.FPARCO)
                            {
                                // In FPARCO mode, length, height and width come from value indices
                                // 4, 5 and 6 (see SetMeasureLSA).
                                SetMeasureLSA(temp);
                            }
                        }

                        // I read the Machinings "bimary" and I insert it into a LIST of App_MAC_RECORD
                        for (int x = 0; x < strRecordOLD.AppliedMachinings; x++)
                        {
                            LogManager.WriteLogDebug("LoadFile - Init MACHININGS");

                            // Machining structs come after all the values of the record, in the
                            // same order SaveFile writes them. Quote1 and Quote2 are decoded with
                            // the same 8-byte BitConverter step as the values.
                            intreturn = Marshal.SizeOf(typeof(APP_MAC_RECORD_LD));
                            bbyteArrayOld = new byte[intreturn];
                            bbyteArrayOld = binaryReader.ReadBytes(intreturn);

                            pinnedPacket = GCHandle.Alloc(bbyteArrayOld, GCHandleType.Pinned);

                            APP_MAC_RECORD_LD temporaryAppRecord;

                            temporaryAppRecord = (APP_MAC_RECORD_LD)Marshal.PtrToStructure(pinnedPacket.AddrOfPinnedObject(),
                                typeof(APP_MAC_RECORD_LD));

                            pinnedPacket.Free();

                            App_Mac_Record tmpMacRecord = new App_Mac_Record()
                            {
                                Description = temporaryAppRecord.Description,
                                LinkedRecords = temporaryAppRecord.LinkedRecords,
                                MachineName = temporaryAppRecord.MachineName,
                                MachiningType = temporaryAppRecord.MachiningType,
                                Name = temporaryAppRecord.Name,
                                NeedQuote = temporaryAppRecord.NeedQuote,
                                ProfileMirroring = temporaryAppRecord.ProfileMirroring,
                                Quote1 = BitConverter.ToDouble(temporaryAppRecord.Quote1.value, 0),
                                Quote2 = BitConverter.ToDouble(temporaryAppRecord.Quote2.value, 0),
                                ReverseMachining = temporaryAppRecord.ReverseMachining,
                                SubElementCode = temporaryAppRecord.SubElementCode,
                                SubElementSerie = temporaryAppRecord.SubElementSerie,
                                VarName = temporaryAppRecord.VarName
                            };

                            temp.Machinings.Add(tmpMacRecord);
                            LogManager.WriteLogDebug("LoadFile - End MACHININGS");
                        }

                        // The item is added only after its values and machinings have been
                        // consumed, so the stream now sits at the start of the next record.
                        LSTADataList.Add(temp);

                        LogManager.WriteLogDebug("LoadFile - End LST RECORD OLD");
                    }
                    else
                    {
                        if (read)
                        {
                            // The header bytes are read and thrown away. Their content was already
                            // parsed by GetFileVersion.
                            bbyteArrayOld = new Byte[FILE_VERSION_LEN];
                            bbyteArrayOld = binaryReader.ReadBytes(FILE_VERSION_LEN);
                            read = false;
                        }

                        LogManager.WriteLogDebug("LoadFile - Init LST RECORD");

                        LST_RECORD strRecord1 = new LST_RECORD();

                        FPProItemData temp = new FPProItemData();

                        ///new Items Full structure
                        intreturn = Marshal.SizeOf(typeof(LST_RECORD));
                        bbyteArrayOld = new Byte[intreturn];

                        // Same end-of-file test as in the old layout. It is made only after the
                        // header skip on the first pass.
                        bbyteArrayOld = binaryReader.ReadBytes(intreturn);

                        if (bbyteArrayOld.Length < intreturn)
                            break;

                        // First of all I use a pointer to take the Returning Value
                        pinnedPacket = GCHandle.Alloc(bbyteArrayOld, GCHandleType.Pinned);

                        // Marlshals data from an unmanaged block of memory to a newly allocated as its Second Param
                        strRecord1 = (LST_RECORD)Marshal.PtrToStructure(pinnedPacket.AddrOfPinnedObject(), typeof(LST_RECORD));

                        pinnedPacket.Free();
                        if (ComputedItemsList.Contains(strRecord1.ItemNumber) == false)
                        {
                            ComputedItemsList.Add(strRecord1.ItemNumber);
                        }

                        temp.jobName = strRecord1.JobName;
                        temp.ExJobName = strRecord1.ExJobName;
                        temp.ExJobItem = strRecord1.ExJobItem;

                        // AddCheckSum, MachineName, Q3D_uniqueID, SingleCorrections, TreatmentCode
                        // and ExcludeFromDriverExport are read only in this layout.
                        temp.AddCheckSum = strRecord1.AddChecksum;

                        temp.JobDescription = strRecord1.JobDescription;
                        temp.ExJobDescription = strRecord1.ExJobDescription;

                        temp.Description = strRecord1.ElementTypeDescription;
                        temp.classe = strRecord1.Class;
                        temp.classType = strRecord1.Class;

                        temp.item = strRecord1.ItemNumber;
                        temp.ItemDescription = strRecord1.ItemDescription;
                        temp.ItemLabel = strRecord1.ItemLabel;
                        temp.multiply = strRecord1.Multiply;
                        temp.externalTreatment = strRecord1.ExternalColor;
                        temp.internalTreatment = strRecord1.InternalColor;
                        temp.series = strRecord1.Serie;
                        temp.code = strRecord1.Code;
                        temp.AppliedMachinings = strRecord1.AppliedMachinings;
                        temp.Direction = strRecord1.Direction;
                        temp.dxfFile = strRecord1.DXFFile;
                        temp.ElementType = strRecord1.ElementType;

                        temp.ElementTypeDescription = strRecord1.ElementTypeDescription;

                        temp.ExcludeFromDriverExport = strRecord1.ExcludeFromDriverExport;

                        temp.id = strRecord1.ID;
                        // barCode comes from ID_NEW and id from ID, so the two can differ here.
                        // SaveFile writes them back to the same two fields.
                        temp.barCode = strRecord1.ID_NEW;
                        temp.MachineName = strRecord1.MachineName;
                        temp.ProfileMirroring = strRecord1.ProfileMirroring;
                        temp.Q3D_uniqueID = strRecord1.Q3D_uniqueID;
                        temp.SingleCorrections = strRecord1.SingleCorrections;
                        temp.ThicknessDx = strRecord1.ThicknessDX;
                        temp.ThicknessSX = strRecord1.ThicknessSX;
                        temp.TreatmentCode = strRecord1.TreatmentCode;
                        temp.ValuesNumber = strRecord1.ValuesNumber;

                        temp.usage = strRecord1.ElementType;
                        // In this layout, quantity equals Multiply for every element type; the
                        // later assignments set the same value again.
                        temp.quantity = strRecord1.Multiply;

                        if (_readerType == FPReaderType.FPPLIU6)
                        {
                            temp.isarc = 0;
                        }
                        else if (_readerType == FPReaderType.FPARCO)
                        {
                            temp.isarc = 1;
                        }

                        // I read the values "bimary" and I put it in a List<> all the listData.
                        temp.Values = new List<double>(50);
                        for (int x = 0; x < strRecord1.ValuesNumber; x++)
                        {
                            LogManager.WriteLogDebug("LoadFile - Init VALUES");

                            intreturn = Marshal.SizeOf(typeof(long_double));
                            bbyteArrayOld = new byte[intreturn];
                            bbyteArrayOld = binaryReader.ReadBytes(intreturn);

                            pinnedPacket = GCHandle.Alloc(bbyteArrayOld, GCHandleType.Pinned);

                            long_double temporaryValue = (long_double)
                                Marshal.PtrToStructure(pinnedPacket.AddrOfPinnedObject(), typeof(long_double));

                            pinnedPacket.Free();

                            temp.Values.Add(BitConverter.ToDouble(temporaryValue.value, 0));
                            LogManager.WriteLogDebug("LoadFile - End VALUES");
                        }
                        for (var counter = strRecord1.ValuesNumber; counter < 50; counter++)
                            temp.Values.Add(0);

                        temp.quantity = strRecord1.Multiply;

                        // Profile length is set before the element-type branch below. Because the
                        // two conditions exclude each other, SetMeasure never overwrites a length
                        // set here.
                        if (strRecord1.ElementType != CM_PANNELLO && strRecord1.ElementType != CM_VETRO)
                        {
                            if (_readerType == FPReaderType.FPPLIU6)
                            {
                                temp.length = temp.Values[INDEX_VALUES_LENGTH];
                            }
                            else if (_readerType == FPReaderType.FPARCO)
                            {
                                SetMeasureLSA(temp);
                            }
                        }

                        // SetMeasure runs after Values is padded to 50 entries, so its indices 0
                        // to 3 are always readable.
                        if (strRecord1.ElementType == CM_PANNELLO)
                        {
                            temp.readerType = FPReaderType.FPPANEL;
                            temp.quantity = temp.multiply;
                            temp.treatment = temp.externalTreatment;
                            SetMeasure(temp);
                        }
                        else if (strRecord1.ElementType == CM_VETRO)
                        {
                            temp.readerType = FPReaderType.FPGLASS;
                            temp.quantity = temp.multiply;
                            temp.treatment = temp.externalTreatment;
                            SetMeasure(temp);
                        }
                        else
                        {
                            temp.readerType = _readerType;
                        }

                        // I read the Machinings "bimary" and I insert it into a LIST of App_MAC_RECORD
                        temp.Machinings = new List<App_Mac_Record>();
                        // The loop count must equal the number of machining structs written for
                        // this record, otherwise every later record is read at the wrong offset.
                        for (int x = 0; x < strRecord1.AppliedMachinings; x++)
                        {
                            LogManager.WriteLogDebug("LoadFile - Init MACHININGS");

                            intreturn = Marshal.SizeOf(typeof(APP_MAC_RECORD_LD));
                            bbyteArrayOld = new byte[intreturn];
                            bbyteArrayOld = binaryReader.ReadBytes(intreturn);

                            pinnedPacket = GCHandle.Alloc(bbyteArrayOld, GCHandleType.Pinned);

                            APP_MAC_RECORD_LD temporaryAppRecord;

                            temporaryAppRecord = (APP_MAC_RECORD_LD)Marshal.PtrToStructure(pinnedPacket.AddrOfPinnedObject(),
                                typeof(APP_MAC_RECORD_LD));

                            pinnedPacket.Free();

                            App_Mac_Record tmpMacRecord = new App_Mac_Record()
                            {
                                Description = temporaryAppRecord.Description,
                                LinkedRecords = temporaryAppRecord.LinkedRecords,
                                MachineName = temporaryAppRecord.MachineName,
                                MachiningType = temporaryAppRecord.MachiningType,
                                Name = temporaryAppRecord.Name,
                                NeedQuote = temporaryAppRecord.NeedQuote,
                                ProfileMirroring = temporaryAppRecord.ProfileMirroring,
                                Quote1 = BitConverter.ToDouble(temporaryAppRecord.Quote1.value, 0),
                                Quote2 = BitConverter.ToDouble(temporaryAppRecord.Quote2.value, 0),
                                ReverseMachining = temporaryAppRecord.ReverseMachining,
                                SubElementCode = temporaryAppRecord.SubElementCode,
                                SubElementSerie = temporaryAppRecord.SubElementSerie,
                                VarName = temporaryAppRecord.VarName
                            };

                            temp.Machinings.Add(tmpMacRecord);
                            LogManager.WriteLogDebug("LoadFile - End MACHININGS");
                        }

                        // Added only once its values and machinings are fully read. A record cut
                        // short by an exception is never added.
                        LSTADataList.Add(temp);

                        LogManager.WriteLogDebug("LoadFile - End LST RECORD");
                    }
                    
                }

                // The stream is closed only on the normal end of the loop.
                lstaDataRead.Close();

            }
            catch (Exception ex)
            {
                // Items parsed before the failure stay in LSTADataList and ComputedItemsList.
                LogManager.WriteLogException("LoadFile EXCEPTION LSTA - " + ex.Message);
            }
        }

        /// <summary>
        /// Picks length, height and width from value indices 4, 5 and 6, each only when that index
        /// is below ValuesNumber. Example: with ValuesNumber 5, only i = 4 matches, so length is
        /// set while height and width keep their earlier values.
        /// </summary>
        private void SetMeasureLSA(FPProItemData itemdata)
        {
            Int32 valueCount = itemdata.ValuesNumber;
            // With no values, only length is reset, to 0. height and width are left untouched.
            if (valueCount > 0)
            {
                for (var i = 0; i < valueCount; i++)
                {
                    switch (i)
                    {
                        case 4:
                            // System.Math.Round rounds midpoints to even by default, so 1234.5
                            // becomes 1234 and 1235.5 becomes 1236.
                            itemdata.length = System.Math.Round(itemdata.Values.ElementAt(i));
                            break;
                        case 5:
                            itemdata.height = System.Math.Round(itemdata.Values.ElementAt(i));
                            break;
                        case 6:
                            itemdata.width = System.Math.Round(itemdata.Values.ElementAt(i));
                            break;
                    }
                }
            }
            else
                itemdata.length = 0;
        }

        /// <summary>
        /// Derives vertix, ous, area, perimeter, height and length for CM_PANNELLO and CM_VETRO
        /// items from their Values list. Direction 4 and exactly four values both use a fixed
        /// index-to-field mapping. Any other count is read as area, perimeter and a list of x/y
        /// pairs whose largest members give length and height. It expects Values to be padded as
        /// LoadFile does.
        /// </summary>
        private void SetMeasure(FPProItemData itemdata)
        {
            try
            {
                // Integer division. Example: Direction 4 with ValuesNumber 16 gives vertix (16 -
                // 4) / 3 = 4 and ous 2.
                if (itemdata.Direction == 4)
                {
                    itemdata.vertix = (itemdata.ValuesNumber - 4) / 3;
                    itemdata.ous = 2;
                }
                else if (itemdata.ValuesNumber > 4)
                {
                    // Example: ValuesNumber 10 gives vertix (10 - 2) / 2 = 4 and ous 1. For odd
                    // counts the remainder is dropped, so 11 also gives 4.
                    itemdata.vertix = (itemdata.ValuesNumber - 2) / 2;
                    itemdata.ous = 1;
                }
                else
                {
                    // With four or fewer values and Direction other than 4, vertix is fixed at 4
                    // and ous at 0.
                    itemdata.vertix = 4;
                    itemdata.ous = 0;
                }

                // Indices 0 to 3 map to area, perimeter, height and length, in that order. Indices
                // at or above ValuesNumber are never visited, so their fields keep their earlier
                // values.
                if (itemdata.Direction == 4)
                {
                    Int32 valueCount = itemdata.ValuesNumber;
                    for (var i = 0; i < valueCount; i++)
                    {
                        switch (i)
                        {
                            case 0:
                                itemdata.area = System.Math.Round(itemdata.Values.ElementAt(i));
                                break;

                            case 1:
                                itemdata.perimeter = System.Math.Round(itemdata.Values.ElementAt(i));
                                break;

                            case 2:
                                itemdata.height = System.Math.Round(itemdata.Values.ElementAt(i));
                                break;

                            case 3:
                                itemdata.length = System.Math.Round(itemdata.Values.ElementAt(i));
                                break;
                        }
                    }
                }
                else
                {
                    Int16 x = itemdata.ValuesNumber;
                    Int32 valueCount = x;
                    // Exactly four values use the same mapping as Direction 4. Counts below four
                    // fall into the pair scan further down.
                    if (x == 4)
                    {
                        for (var i = 0; i < valueCount; i++)
                        {
                            switch (i)
                            {
                                case 0:
                                    itemdata.area = System.Math.Round(itemdata.Values.ElementAt(i));
                                    break;

                                case 1:
                                    itemdata.perimeter = System.Math.Round(itemdata.Values.ElementAt(i));
                                    break;

                                case 2:
                                    itemdata.height = System.Math.Round(itemdata.Values.ElementAt(i));
                                    break;

                                case 3:
                                    itemdata.length = System.Math.Round(itemdata.Values.ElementAt(i));
                                    break;
                            }
                        }
                    }
                    else
                    {
                        // Lx and Ly start at 0, so with ValuesNumber 3, length becomes Values[2]
                        // and height 0; with fewer values, both become 0.
                        double Lx = 0;
                        double Ly = 0;
                        double _x = 0;
                        double _y = 0;

                        // i counts from 1, so Values[i - 1] is read. i = 3 and i = 4 seed Lx and
                        // Ly from Values[2] and Values[3].
                        for (var i = 1; i <= valueCount; i++)
                        {
                            if (i == 1)
                            {
                                itemdata.area = System.Math.Round(itemdata.Values.ElementAt(i - 1));
                            }
                            else if (i == 2)
                            {
                                itemdata.perimeter = System.Math.Round(itemdata.Values.ElementAt(i - 1));
                            }
                            else if (i == 3)
                            {
                                Lx = System.Math.Round(itemdata.Values.ElementAt(i - 1));
                            }
                            else if (i == 4)
                            {
                                Ly = System.Math.Round(itemdata.Values.ElementAt(i - 1));
                            }
                            else if ((i & 1) == 1 && i > 4)
                            {
                                // Odd i above 4 reads Values[4], Values[6] and so on. Each is
                                // rounded before it is compared, and Lx keeps the largest.
                                _x = System.Math.Round(itemdata.Values.ElementAt(i - 1));

                                if (_x > Lx)
                                    Lx = _x;
                            }
                            else if ((i & 1) == 0 && i > 4)
                            {
                                // Even i above 4 reads Values[5], Values[7] and so on, and Ly
                                // keeps the largest rounded value.
                                _y = System.Math.Round(itemdata.Values.ElementAt(i - 1));

                                if (_y > Ly)
                                    Ly = _y;
                            }
                        }

                        // Example: the values [a, p, 1000, 500, 1200, 400, 900, 700] give Lx =
                        // max(1000, 1200, 900) = 1200 and Ly = max(500, 400, 700) = 700, so length
                        // is 1200 and height is 700.
                        itemdata.height = Ly;
                        itemdata.length = Lx;
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed. Fields assigned before the failure keep
                // their new values.
                LogManager.WriteLogException("SetMeasure EXCEPTION - " + ex.Message);
            }
        }

        /// <summary>
        /// Writes LSTADataList to FileName_tmp and then swaps it in for FileName. The layout is
        /// taken from the file currently on disk, not from the one seen at load time. For every
        /// item, the number of values written comes from ValuesNumber, and the number of machinings
        /// from item.Machinings, not from AppliedMachinings.
        /// </summary>
        public override void SaveFile()
        {
            // File.Replace needs an existing destination, so nothing is saved for a path that has
            // no file yet.
            if (!File.Exists(FileName))
                return;

            try
            {
                Int32 dataFormat;
                // Reads the header again from disk. This picks the layout and refreshes
                // _fileVersion, which the new-layout branch writes out.
                dataFormat = GetFileVersion(_readerType.ToString());

                // Creates a Stream Write
                FileStream lstaDataWrite = new System.IO.FileStream(FileName_tmp, System.IO.FileMode.Create);

                // Makes sure the header is written once, before the first record. An empty
                // LSTADataList writes nothing at all, not even the header.
                Boolean fileVersion = true;
                // copy The contents in the binary file.
                foreach (FPProItemData item in LSTADataList)
                {
                    // First of all take all global struct from the FPProItemData class, then do a Marschaling.
                    if (dataFormat == 1)
                    {
                        // Old layout: no header is written, matching LoadFile, which reads
                        // LST_RECORD_OLD records from offset 0.
                        LogManager.WriteLogDebug("SaveFile - Init LST RECORD OLD");

                        LST_RECORD_OLD temporaryAppRecord = new LST_RECORD_OLD();

                        // This branch does not copy AddCheckSum, barCode, MachineName,
                        // Q3D_uniqueID, SingleCorrections, TreatmentCode or
                        // ExcludeFromDriverExport.
                        temporaryAppRecord.JobName = item.jobName;
                        temporaryAppRecord.ExJobName = item.ExJobName;
                        temporaryAppRecord.ExJobItem = item.ExJobItem;

                        temporaryAppRecord.JobDescription = item.JobDescription;
                        temporaryAppRecord.ExJobDescription = item.ExJobDescription;

                        temporaryAppRecord.Class = item.classe;

                        temporaryAppRecord.ItemNumber = item.item;
                        temporaryAppRecord.ItemDescription = item.ItemDescription;
                        temporaryAppRecord.ItemLabel = item.ItemLabel;
                        temporaryAppRecord.Multiply = item.multiply;
                        temporaryAppRecord.ExternalColor = item.externalTreatment;
                        temporaryAppRecord.InternalColor = item.internalTreatment;
                        temporaryAppRecord.Serie = item.series;
                        temporaryAppRecord.Code = item.code;
                        temporaryAppRecord.AppliedMachinings = item.AppliedMachinings;
                        temporaryAppRecord.Direction = item.Direction;
                        temporaryAppRecord.DXFFile = item.dxfFile;
                        temporaryAppRecord.ElementType = item.ElementType;

                        temporaryAppRecord.ElementTypeDescription = item.ElementTypeDescription;

                        temporaryAppRecord.ID = item.id;
                        temporaryAppRecord.ProfileMirroring = item.ProfileMirroring;

                        temporaryAppRecord.ThicknessDX = item.ThicknessDx;
                        temporaryAppRecord.ThicknessSX = item.ThicknessSX;
                        temporaryAppRecord.ValuesNumber = item.ValuesNumber;

                        // A BinaryWriter is created per item over the same FileStream, so its
                        // bytes follow the previous item in order.
                        BinaryWriter bw1 = new BinaryWriter(lstaDataWrite);

                        // The struct is marshalled into unmanaged memory sized by Marshal.SizeOf,
                        // then copied into a byte array of the same size. The memory is freed
                        // before the write, which uses only the copy.
                        Int32 intreturn = Marshal.SizeOf(typeof(LST_RECORD_OLD));
                        IntPtr pt1 = Marshal.AllocHGlobal(intreturn);
                        Marshal.StructureToPtr(temporaryAppRecord, pt1, true);
                        Byte[] bbyteArray = new Byte[intreturn];
                        Marshal.Copy(pt1, bbyteArray, 0, intreturn);
                        Marshal.FreeHGlobal(pt1);

                        bw1.Write(bbyteArray);

                        // Write all binary values on the stream.. (if any!).
                        for (Int32 i = 0; i < item.ValuesNumber; i++)
                        {
                            LogManager.WriteLogDebug("SaveFile - Init VALUES");

                            // Only Values[0] to Values[ValuesNumber - 1] are written, so Values
                            // must hold at least ValuesNumber entries. The zeros LoadFile padded
                            // beyond that are not stored.
                            long_double element = new long_double();

                            element.value = BitConverter.GetBytes(item.Values[i]);

                            Int32 _intreturn = Marshal.SizeOf(typeof(long_double));
                            IntPtr _pt1 = Marshal.AllocHGlobal(_intreturn);
                            Marshal.StructureToPtr(element, _pt1, true);
                            Byte[] _bbyteArray = new Byte[_intreturn];
                            Marshal.Copy(_pt1, _bbyteArray, 0, _intreturn);
                            Marshal.FreeHGlobal(_pt1);

                            bw1.Write(_bbyteArray);

                            LogManager.WriteLogDebug("SaveFile - End VALUES");
                        }
                        // Write machinings on the file
                        foreach (App_Mac_Record rec in item.Machinings)
                        {
                            // Every entry of item.Machinings is written, while the record header
                            // stores item.AppliedMachinings. The two must match for LoadFile to
                            // find the next record at the right offset.
                            LogManager.WriteLogDebug("SaveFile - Init MACHININGS");

                            APP_MAC_RECORD_LD tmpMacRecord = new APP_MAC_RECORD_LD();

                            tmpMacRecord.Description = rec.Description;

                            tmpMacRecord.LinkedRecords = rec.LinkedRecords;
                            tmpMacRecord.MachineName = rec.MachineName;
                            tmpMacRecord.MachiningType = rec.MachiningType;
                            tmpMacRecord.Name = rec.Name;
                            tmpMacRecord.NeedQuote = rec.NeedQuote;
                            tmpMacRecord.ProfileMirroring = rec.ProfileMirroring;
                            tmpMacRecord.Quote1.value = BitConverter.GetBytes(rec.Quote1);
                            tmpMacRecord.Quote2.value = BitConverter.GetBytes(rec.Quote2);
                            tmpMacRecord.ReverseMachining = rec.ReverseMachining;
                            tmpMacRecord.SubElementCode = rec.SubElementCode;
                            tmpMacRecord.SubElementSerie = rec.SubElementSerie;
                            tmpMacRecord.VarName = rec.VarName;

                            intreturn = Marshal.SizeOf(typeof(APP_MAC_RECORD_LD));
                            pt1 = Marshal.AllocHGlobal(intreturn);
                            Marshal.StructureToPtr(tmpMacRecord, pt1, true);
                            bbyteArray = new byte[intreturn];
                            Marshal.Copy(pt1, bbyteArray, 0, intreturn);
                            Marshal.FreeHGlobal(pt1);

                            bw1.Write(bbyteArray);

                            LogManager.WriteLogDebug("SaveFile - End MACHININGS");
                        }

                        LogManager.WriteLogDebug("SaveFile - End LST RECORD OLD");
                    }
                    else
                    {
                        LogManager.WriteLogDebug("SaveFile - Init LST RECORD");

                        // New layout: each record is an LST_RECORD followed by its values and
                        // machinings, with one header ahead of the first record.
                        LST_RECORD temporaryAppRecord = new LST_RECORD();

                        temporaryAppRecord.JobName = item.jobName;
                        temporaryAppRecord.ExJobName = item.ExJobName;
                        temporaryAppRecord.ExJobItem = item.ExJobItem;

                        temporaryAppRecord.AddChecksum = item.AddCheckSum;

                        temporaryAppRecord.JobDescription = item.JobDescription;
                        temporaryAppRecord.ExJobDescription = item.ExJobDescription;

                        temporaryAppRecord.Class = item.classe;

                        temporaryAppRecord.ItemNumber = item.item;
                        temporaryAppRecord.ItemDescription = item.ItemDescription;
                        temporaryAppRecord.ItemLabel = item.ItemLabel;
                        temporaryAppRecord.Multiply = item.multiply;
                        temporaryAppRecord.ExternalColor = item.externalTreatment;
                        temporaryAppRecord.InternalColor = item.internalTreatment;
                        temporaryAppRecord.Serie = item.series;
                        temporaryAppRecord.Code = item.code;
                        temporaryAppRecord.AppliedMachinings = item.AppliedMachinings;
                        temporaryAppRecord.Direction = item.Direction;
                        temporaryAppRecord.DXFFile = item.dxfFile;
                        temporaryAppRecord.ElementType = item.ElementType;

                        temporaryAppRecord.ElementTypeDescription = item.ElementTypeDescription;

                        temporaryAppRecord.ExcludeFromDriverExport = item.ExcludeFromDriverExport;

                        temporaryAppRecord.ID = item.id;
                        // barCode is stored in ID_NEW, which LoadFile reads back into barCode.
                        temporaryAppRecord.ID_NEW = item.barCode;
                        temporaryAppRecord.MachineName = item.MachineName;
                        temporaryAppRecord.ProfileMirroring = item.ProfileMirroring;
                        temporaryAppRecord.Q3D_uniqueID = item.Q3D_uniqueID;
                        temporaryAppRecord.SingleCorrections = item.SingleCorrections;
                        temporaryAppRecord.ThicknessDX = item.ThicknessDx;
                        temporaryAppRecord.ThicknessSX = item.ThicknessSX;
                        temporaryAppRecord.TreatmentCode = item.TreatmentCode;
                        temporaryAppRecord.ValuesNumber = item.ValuesNumber;

                        // As in the old branch, a writer per item on the shared stream keeps the
                        // bytes in item order.
                        BinaryWriter bw1 = new BinaryWriter(lstaDataWrite);

                        if (fileVersion)
                        {
                            // Writes the header text kept by GetFileVersion, so LoadFile again
                            // finds a header to skip.
                            bw1.Write(_fileVersion.ToArray());
                            fileVersion = false;
                        }

                        // The same copy-through-unmanaged-memory step as in the old branch, sized
                        // for LST_RECORD.
                        Int32 intreturn = Marshal.SizeOf(typeof(LST_RECORD));
                        IntPtr pt1 = Marshal.AllocHGlobal(intreturn);
                        Marshal.StructureToPtr(temporaryAppRecord, pt1, true);
                        Byte[] bbyteArray = new Byte[intreturn];
                        Marshal.Copy(pt1, bbyteArray, 0, intreturn);
                        Marshal.FreeHGlobal(pt1);

                        bw1.Write(bbyteArray);

                        // Write all binary values on the stream.. (if any!).
                        for (Int32 i = 0; i < item.ValuesNumber; i++)
                        {
                            LogManager.WriteLogDebug("SaveFile - Init VALUES");

                            long_double element = new long_double();

                            // Same value rule as the old branch: only the first ValuesNumber
                            // entries of Values are written.
                            element.value = BitConverter.GetBytes(item.Values[i]);

                            Int32 _intreturn = Marshal.SizeOf(typeof(long_double));
                            IntPtr _pt1 = Marshal.AllocHGlobal(_intreturn);
                            Marshal.StructureToPtr(element, _pt1, true);
                            Byte[] _bbyteArray = new Byte[_intreturn];
                            Marshal.Copy(_pt1, _bbyteArray, 0, _intreturn);
                            Marshal.FreeHGlobal(_pt1);

                            bw1.Write(_bbyteArray);

                            LogManager.WriteLogDebug("SaveFile - End VALUES");
                        }
                        // Write machinings on the file
                        foreach (App_Mac_Record rec in item.Machinings)
                        {
                            // item.Machinings must again agree with the AppliedMachinings count in
                            // the record just written.
                            LogManager.WriteLogDebug("SaveFile - Init MACHININGS");

                            APP_MAC_RECORD_LD tmpMacRecord = new APP_MAC_RECORD_LD();

                            tmpMacRecord.Description = rec.Description;

                            tmpMacRecord.LinkedRecords = rec.LinkedRecords;
                            tmpMacRecord.MachineName = rec.MachineName;
                            tmpMacRecord.MachiningType = rec.MachiningType;
                            tmpMacRecord.Name = rec.Name;
                            tmpMacRecord.NeedQuote = rec.NeedQuote;
                            tmpMacRecord.ProfileMirroring = rec.ProfileMirroring;
                            tmpMacRecord.Quote1.value = BitConverter.GetBytes(rec.Quote1);
                            tmpMacRecord.Quote2.value = BitConverter.GetBytes(rec.Quote2);
                            tmpMacRecord.ReverseMachining = rec.ReverseMachining;
                            tmpMacRecord.SubElementCode = rec.SubElementCode;
                            tmpMacRecord.SubElementSerie = rec.SubElementSerie;
                            tmpMacRecord.VarName = rec.VarName;

                            intreturn = Marshal.SizeOf(typeof(APP_MAC_RECORD_LD));
                            pt1 = Marshal.AllocHGlobal(intreturn);
                            Marshal.StructureToPtr(tmpMacRecord, pt1, true);
                            bbyteArray = new byte[intreturn];
                            Marshal.Copy(pt1, bbyteArray, 0, intreturn);
                            Marshal.FreeHGlobal(pt1);

                            bw1.Write(bbyteArray);

                            LogManager.WriteLogDebug("SaveFile - End MACHININGS");
                        }

                        LogManager.WriteLogDebug("SaveFile - End LST RECORD");
                    }
                    // An important detail: I write only the Used Values (ValuesNumber <= 50!).

                }

                // Closing the stream flushes all buffered bytes, which File.Replace needs before
                // it swaps the files.
                lstaDataWrite.Close();

                // The temporary file becomes FileName, and the previous FileName is moved to
                // FileName_bck.
                System.IO.File.Replace(FileName_tmp, FileName, FileName_bck);
            }
            catch (Exception ex)
            {
                // A failure before File.Replace leaves FileName as it was.
                LogManager.WriteLogException("SaveFile EXCEPTION LSTA - " + ex.Message);
            }
        }

        #endregion
    }
}
