/*
 * Loads and saves a binary optimization file built from fixed-size marshaled records, and keeps
 * its content both as a tree and as a flat item list. LoadFile reads one OPT header, then profile
 * headers until the file ends. Each profile header is followed by its bar headers, each bar header
 * by its item records, and each item record by its own values and machining records. While
 * reading, it calls QueryHandler for stock codes and compound components and accumulates
 * OptCycleCut. SaveFile writes the tree back in the same nested order to a temporary file and
 * swaps it in with a backup. ReloadItems rebuilds the flat OPTADataList from the tree.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using DorraLor.FpPro.Dal_m;
using DorraLor.Core.FPPro;
using FppLogManager;

namespace FppFileManager
{
    /// <summary>
    /// Holds the parsed content of one file: OptHeader, the ProfHeaders tree whose bar headers own
    /// their items, and OPTADataList, a flat list holding the same FPProItemData objects in file
    /// order.
    /// </summary>
    public class FppFileOPTA:FppFileObject
    {
        /// <summary>
        /// Set by LoadFile from the file's leading record and read by SaveFile, so it must be set,
        /// by a load or by the caller, before saving; a null header makes SaveFile fail inside its
        /// try block.
        /// </summary>
        public OPT_Header OptHeader { get; set; }
        /// <summary>
        /// Created empty in the constructor. LoadFile appends to it without clearing it first, so a
        /// second load on the same instance adds to the items already there; ReloadItems clears it
        /// and refills it from ProfHeaders.
        /// </summary>
        public List<FPProItemData> OPTADataList { get; set; }

        /// <summary>
        /// Reset to zero at the start of LoadFile, then built from the sum over all items of item
        /// multiply times bar multiply, minus the cuts counted for compound components at the end
        /// of LoadFile.
        /// </summary>
        public long OptCycleCut;

        /// <summary>
        /// Backing field for ProfHeaders, left null until the first read so the getter can create
        /// it on demand.
        /// </summary>
        private List<Profile_Header> _profHeaders;
        /// <summary>
        /// The getter never returns null: it creates an empty list on first access. The setter may
        /// still store null, and the next get then replaces it with a fresh list.
        /// </summary>
        public List<Profile_Header> ProfHeaders
        {
            get
            {
                if (_profHeaders == null)
                {
                    _profHeaders = new List<Profile_Header>();
                }

                return _profHeaders;
            }
            set { _profHeaders = value; }
        }


        /// <summary>
        /// Starts as OPTA, but the constructor always overwrites it; LoadFile copies it into each
        /// item and uses it to choose isarc.
        /// </summary>
        private FPReaderType _readerType= FPReaderType.OPTA;

        /// <summary>
        /// Sets up the shared QueryHandler before anything else, because LoadFile calls it for
        /// stock codes and compounds while reading.
        /// </summary>
        public FppFileOPTA(FPReaderType readType)
        {
            // Create connection string and initialize the query handler
            string connstr;
            // DbType 1 selects the MySQL connection string; any other value selects the default
            // one.
            if (FPProIni.System.DbType == 1)
                connstr = FPPDbConnIni.FPProMySql.ConnectionString;
            else
                connstr = FPPDbConnIni.FPPro.ConnectionString;

            QueryHandler.InitQueryHandler(connstr, FPProIni.System.MdbPath, FPProIni.System.DbType,FPProIni.System.SQLPath);

            _readerType = readType;
            OPTADataList = new List<FPProItemData>();


        }


       
        /// <summary>
        /// Parses FileName into OptHeader, ProfHeaders and OPTADataList, adding to whatever these
        /// lists already hold. barID is shared with the caller and is incremented once per bar
        /// header, before that bar's items are read. So with barID 10 on entry, the first bar's
        /// items get BarId 11, the next bar's get 12, and the caller gets back the last id used. A
        /// missing file returns at once with nothing changed.
        /// </summary>
        public override void LoadFile(ref int barID)
        {
          
            // Check if File Exist and open it
            if (!File.Exists(FileName))
                return;

            // Any failure below, including a short read, is logged with its message and rethrown
            // to the caller.
            try
            { 

                // FileShare.Read lets other readers open the file at the same time, but refuses
                // writers while this stream is open.
                FileStream fileStream = new FileStream(FileName, FileMode.Open, FileAccess.Read, FileShare.Read);

                // The three Composti lists drive the compound matching done for each item below,
                // so they are emptied before reading; otherwise an entry left from an earlier file
                // could match items of this one.
                Composti.listJumpCompound.Clear();
                Composti.listFakeCompound.Clear();
                Composti.listCompound.Clear();

                OptCycleCut = 0;

                // totVolume counts the item cuts that belong to compound components; it is
                // subtracted from OptCycleCut once the whole file has been read.
                int totVolume = 0;

                FppLogManager.LogManager.WriteLogDebug("LoadFile - Init OPT HEADER");

                // Read Opt Header.
                OPT_HEADER_LD oph;
                // Every record is read with the size the marshaler gives for its struct, so the
                // file layout must match the struct definitions byte for byte; changing a struct's
                // fields or packing changes what is read.
                int size = Marshal.SizeOf(typeof(OPT_HEADER_LD));

                byte[] rawdatah = new byte[size];
                BinaryReader br = new BinaryReader(fileStream);

                rawdatah = br.ReadBytes(size);
                // Every fixed-size read checks the full length. A short read throws, and the catch
                // below logs and rethrows it; ProfHeaders and OPTADataList can still hold the
                // records read before the failure.
                if (rawdatah.Length != size)
                    throw new EndOfStreamException();

                // The array is pinned so its address stays fixed while PtrToStructure copies from
                // it, and the handle is freed right after the copy; every record below uses the
                // same pattern.
                GCHandle handleh = GCHandle.Alloc(rawdatah, GCHandleType.Pinned);

                oph = (OPT_HEADER_LD)Marshal.PtrToStructure(handleh.AddrOfPinnedObject(), typeof(OPT_HEADER_LD));

                handleh.Free();

                OptHeader = new OPT_Header();

                // Each waste value is stored as a long_double, and the first eight bytes of its
                // value field are read as a .NET double in machine byte order.
                OptHeader.FrontWaste=BitConverter.ToDouble(oph.FrontWaste.value, 0);
                OptHeader.EndWaste = BitConverter.ToDouble(oph.EndWaste.value, 0);
                OptHeader.PositioningWaste = BitConverter.ToDouble(oph.PositioningWaste.value, 0);
                OptHeader.BladeWaste = BitConverter.ToDouble(oph.BladeWaste.value, 0);

                // opt has at least 1 profile header.
                while (true)
                {

                    // The loop has no count: profile headers are read until the file ends exactly
                    // on a record boundary.
                    FppLogManager.LogManager.WriteLogDebug("LoadFile - Init PROFILE HEADER");

                // Read Profile Header.
                    PROFILE_HEADER_LD prh;
                    size = Marshal.SizeOf(typeof(PROFILE_HEADER_LD));
                    rawdatah = new byte[size];

                    rawdatah = br.ReadBytes(size);


                    // Zero bytes means the file ended right after the previous profile, which is
                    // the normal exit; a partial header is treated as an error just below.
                    if (rawdatah.Length == 0)
                        break;

                    if (rawdatah.Length != size)
                        throw new EndOfStreamException();

                    handleh = GCHandle.Alloc(rawdatah, GCHandleType.Pinned);

                    prh = (PROFILE_HEADER_LD)Marshal.PtrToStructure(handleh.AddrOfPinnedObject(), typeof(PROFILE_HEADER_LD));

                    handleh.Free();

                    Profile_Header prfHeader=new Profile_Header ();

                    // Counts, colors and codes are copied as they are; only the long_double fields
                    // need conversion.
                    prfHeader.BarLength = BitConverter.ToDouble(prh.BarLength.value,0);
                    prfHeader.BarsNumber = prh.BarsNumber;
                    prfHeader.Code = prh.Code;
                    prfHeader.ExternalColor=prh.ExternalColor;
                    prfHeader.InternalColor = prh.InternalColor;
                    prfHeader.MBType = prh.MBType;
                    prfHeader.MultiBar = prh.MultiBar;

                    prfHeader.PercReusable = BitConverter.ToDouble(prh.PercReusable.value, 0);
                    prfHeader.PercScrap = BitConverter.ToDouble(prh.PercScrap.value, 0);
                    prfHeader.PercUsed = BitConverter.ToDouble(prh.PercUsed.value, 0);
                    prfHeader.RecordsNumber = prh.RecordsNumber;
                    prfHeader.ReusableScrap = BitConverter.ToDouble(prh.ReusableScrap.value, 0);
                    prfHeader.Serie = prh.Serie;

                    // The QueryHandler is set up again for each profile header, with the same
                    // choice of connection string as in the constructor, before the component
                    // checks for this profile.
                    string connstr = FPPDbConnIni.FPPro.ConnectionString;
                    if (FPProIni.System.DbType == 1)
                        connstr = FPPDbConnIni.FPProMySql.ConnectionString;
                    QueryHandler.InitQueryHandler(connstr, FPProIni.System.MdbPath, FPProIni.System.DbType, FPProIni.System.SQLPath);

                    // Called once per profile header with its Serie and Code, before any of its
                    // items are read and matched against the compound lists.
                    QueryHandler.CheckComponents(prfHeader.Serie, prfHeader.Code);

                    // records could be at least 1.
                    for (int j = 0; j < prfHeader.RecordsNumber; j++)
                    {
                        /* Read header of the record values */
                        FppLogManager.LogManager.WriteLogDebug("LoadFile - Init BAR HEADER");

                        // The profile header's RecordsNumber counts bar headers, and each bar
                        // header's RecordsNumber counts the item records that follow it; both must
                        // be right for the reader to stay aligned with the file.
                        size = Marshal.SizeOf(typeof(BAR_HEADER_LD));
                        rawdatah = new byte[size];
                        rawdatah = br.ReadBytes(size);
                        if (rawdatah.Length != size)
                            throw new EndOfStreamException();
                        handleh = GCHandle.Alloc(rawdatah, GCHandleType.Pinned);
                        BAR_HEADER_LD brh = (BAR_HEADER_LD)Marshal.PtrToStructure(handleh.AddrOfPinnedObject(), typeof(BAR_HEADER_LD));
                        handleh.Free();


                        Bar_Header barHeader = new Bar_Header();

                        barHeader.BarLength = BitConverter.ToDouble(brh.BarLength.value,0);
                        barHeader.MultiBar = brh.MultiBar;
                        barHeader.Multiply = brh.Multiply;
                        barHeader.RecordsNumber = brh.RecordsNumber;
                        barHeader.Residue = BitConverter.ToDouble(brh.Residue.value,0);
                        barHeader.ShortBarFlag = brh.ShortBarFlag;
                        barHeader.Thickness = BitConverter.ToDouble(brh.Thickness.value, 0);

                        // Incremented before the bar's items are read, so every item of this bar
                        // gets the same new id.
                        barID++;

                        /* Read record values */
                        for (int k = 0; k < barHeader.RecordsNumber; k++)
                        {
                            FppLogManager.LogManager.WriteLogDebug("LoadFile - Init LST RECORD");

                            size = Marshal.SizeOf(typeof(LST_RECORD));
                            rawdatah = new byte[size];
                            rawdatah = br.ReadBytes(size);
                            if (rawdatah.Length != size)
                                throw new EndOfStreamException();
                            handleh = GCHandle.Alloc(rawdatah, GCHandleType.Pinned);
                            LST_RECORD lsr = (LST_RECORD)Marshal.PtrToStructure(handleh.AddrOfPinnedObject(), typeof(LST_RECORD));
                            handleh.Free();

                            
                            // One item is built per LST_RECORD. The same object is later added
                            // both to the bar header and to OPTADataList.
                            FPProItemData itemdata = new FPProItemData();

                            itemdata.jobName = lsr.JobName;
                            itemdata.ExJobName = lsr.ExJobName;
                            itemdata.ExJobItem = lsr.ExJobItem;
                            itemdata.AddCheckSum = lsr.AddChecksum;
                            itemdata.JobDescription = lsr.JobDescription;
                            itemdata.ExJobDescription = lsr.ExJobDescription;
                            itemdata.Description = lsr.ElementTypeDescription;
                            itemdata.classe = lsr.Class;
                            // classe and classType both take the record's Class.
                            itemdata.classType = lsr.Class;
                            itemdata.item = lsr.ItemNumber;
                            itemdata.ItemDescription = lsr.ItemDescription;
                            itemdata.ItemLabel = lsr.ItemLabel;
                            itemdata.multiply = lsr.Multiply;
                            itemdata.externalTreatment = lsr.ExternalColor;
                            itemdata.internalTreatment = lsr.InternalColor;
                            itemdata.series = lsr.Serie;
                            itemdata.code = lsr.Code;
                            itemdata.AppliedMachinings = lsr.AppliedMachinings;
                            itemdata.Direction = lsr.Direction;
                            itemdata.dxfFile = lsr.DXFFile;
                            itemdata.ElementType = lsr.ElementType;
                            itemdata.ElementTypeDescription = lsr.ElementTypeDescription;
                            itemdata.ExcludeFromDriverExport = lsr.ExcludeFromDriverExport;
                            itemdata.id = lsr.ID;
                            // barCode holds ID_NEW, which SaveFile writes back into ID_NEW;
                            // PieceID below also prefers this value.
                            itemdata.barCode = lsr.ID_NEW;
                            itemdata.MachineName = lsr.MachineName;
                            itemdata.ProfileMirroring = lsr.ProfileMirroring;
                            itemdata.Q3D_uniqueID = lsr.Q3D_uniqueID;
                            itemdata.SingleCorrections = lsr.SingleCorrections;
                            itemdata.ThicknessDx = lsr.ThicknessDX;
                            itemdata.ThicknessSX = lsr.ThicknessSX;
                            itemdata.TreatmentCode = lsr.TreatmentCode;
                            itemdata.ValuesNumber = lsr.ValuesNumber;
                            itemdata.readerType = _readerType;
                            itemdata.usage = lsr.ElementType;
                            itemdata.SemiFinished = 0;

                            // Each item keeps its own bar's length, while the stock code lookup
                            // below uses the profile header's bar length.
                            itemdata.BarLengthHeader = BitConverter.ToDouble(brh.BarLength.value,0);

                            itemdata.stock_code = QueryHandler.GetStockCodeProf(lsr.Serie, lsr.Code, lsr.ExternalColor.name, lsr.InternalColor.name, lsr.ExternalColor.color, lsr.InternalColor.color, prfHeader.BarLength);
                            // BarsNumber comes from the profile header, so all items of one
                            // profile share it.
                            itemdata.BarsNumber = prh.BarsNumber;

                            // sep counts the compound components of this item for which
                            // ReplaceProfile returned zero or more. separa stays -1 unless the
                            // compound flag is looked up, and -1 skips all component handling.
                            int sep = 0;
                            int separa = -1;
                            int compoundpos=-1;


                            // Check if Compound is written as 2 or more profiles: 
                            compoundpos = Composti.listJumpCompound.FindIndex(x => x == itemdata.series + "|" + itemdata.code);

                            // A match in listJumpCompound is used up: the first matching entry is
                            // removed and the item is treated as no compound, so each entry
                            // affects one item only.
                            if (compoundpos >= 0) // Startposition of Compound
                            {
                                separa = -1;
                                Composti.listJumpCompound.RemoveAt(compoundpos);
                            }
                            else
                            {
                                // Check if is a Fake Compound containing the profile. and it is assigned with another Compound.
                                compoundpos = Composti.listFakeCompound.FindIndex(x => x == prfHeader.Serie + "|" + prfHeader.Code);

                                // The fake-compound check uses the profile header's Serie and
                                // Code, not the item's; when it matches, separa stays -1 and no
                                // flag is looked up.
                                if (compoundpos < 0)  // Not removed fake compound.
                                {
                                    // for components and validation.
                                    separa = QueryHandler.GetAllComponentsFlag(itemdata.series, itemdata.code);
                                }
                            }

                            // ExcludeFromDriverExport 1 gives SemiFinished 0, and any other value
                            // gives 1; this overrides the 0 set above.
                            if (itemdata.ExcludeFromDriverExport == 1)
                                itemdata.SemiFinished = 0;
                            else
                                itemdata.SemiFinished = 1;


                            // Stored before component handling, so the item keeps the flag even
                            // when no component is replaced.
                            itemdata.Separa = separa;
                           
                            // Check if profile code is a compound.
                            if (separa >= 0)
                            {
                                // IF THE PROFILE IS A COMPOUND:
                                // Check if the compound is already listed.
                                List<string> jcompounds= Composti.listCompound.Where(x => x.Contains(prfHeader.Serie + "|" + prfHeader.Code)).ToList();

                                // Entries of listCompound that contain the profile's "Serie|Code"
                                // as a substring are used first. Only when none match are the
                                // components asked from QueryHandler.FindComponents for the item's
                                // own series and code.
                                if (jcompounds.Count > 0)
                                {
                                    foreach (string jcomponent in jcompounds)
                                    {
                                        // The entry is split on '|', and its first two parts are
                                        // passed to ReplaceProfile as serie and code.
                                        List<string> components = new List<string>(jcomponent.Split('|'));

                                        int r = QueryHandler.ReplaceProfile(components[0], components[1]);

                                        // Every non-negative result counts as one component in
                                        // sep.
                                        if (r >= 0)
                                            sep++;
                                    }
                                }
                                else
                                {
                                    // check if there are half-bed grid or jump step to Insert into result.
                                    var compsFind = QueryHandler.FindComponents(itemdata.series, itemdata.code);

                                    // Counted the same way as the listCompound entries above.
                                    foreach (Componenti compsF in compsFind)
                                    {
                                        int r = QueryHandler.ReplaceProfile(compsF.profSerie, compsF.profCode);

                                        if (r >= 0)
                                            sep++;
                                    }
                                }
                            }

                            // Worked example: bar Multiply 2, item multiply 3 and two components
                            // replaced (sep 2) add 2*3*2 = 12 to totVolume and 6 to OptCycleCut;
                            // with sep 0 only the 6 is added.
                            totVolume = totVolume + barHeader.Multiply * itemdata.multiply * sep;
                            OptCycleCut = OptCycleCut + itemdata.multiply * barHeader.Multiply;

                            itemdata.Values = new List<double>();
                            itemdata.Machinings = new List<App_Mac_Record>();
                            itemdata.Values = new List<double>(50);

                            /* Read the record values */
                            for (int V = 0; V < lsr.ValuesNumber; V++)
                            {
                                FppLogManager.LogManager.WriteLogDebug("LoadFile - Init VALUES");

                                // ValuesNumber long_double values follow the record directly,
                                // before its machinings.
                                size = Marshal.SizeOf(typeof(long_double));
                                rawdatah = new byte[size];
                                rawdatah = br.ReadBytes(size);
                                if (rawdatah.Length != size)
                                    throw new EndOfStreamException();
                                handleh = GCHandle.Alloc(rawdatah, GCHandleType.Pinned);
                                long_double ld = (long_double)Marshal.PtrToStructure(handleh.AddrOfPinnedObject(), typeof(long_double));
                                handleh.Free();

                                itemdata.Values.Add(BitConverter.ToDouble(ld.value,0));

                                FppLogManager.LogManager.WriteLogDebug("LoadFile - End VALUES");
                            }

                            // Pads Values with zeros up to 50 entries, so later index reads such
                            // as index 12 below work for short records: ValuesNumber 8 gives 8
                            // read values and then 42 zeros. With 50 or more values nothing is
                            // added.
                            for (int v1 = lsr.ValuesNumber; v1 < 50; v1++)
                            {
                                itemdata.Values.Add(0.0);
                            }

                            itemdata.length = barHeader.BarLength;
                            // BarNum and quantity are MultiBar times Multiply, cut to short;
                            // MultiBar 2 and Multiply 3 give 6.
                            itemdata.BarNum = (short)(barHeader.MultiBar * barHeader.Multiply);
                            itemdata.quantity = (short)(barHeader.MultiBar * barHeader.Multiply);
                            itemdata.MultiBar = barHeader.MultiBar;

                            itemdata.Residue = barHeader.Residue;
                            itemdata.BarId = barID;
                            itemdata.PieceMolt = lsr.Multiply;
                            // PieceLen is taken from Values index 12, which is the zero padding
                            // when the record had 12 or fewer values.
                            itemdata.PieceLen = itemdata.Values.ElementAt(12);

                            itemdata.PercReusable = prfHeader.PercReusable;
                            itemdata.PercScrap = prfHeader.PercScrap;
                            itemdata.PercUsed = prfHeader.PercUsed;
                            itemdata.ReusableScrap = prfHeader.ReusableScrap;

                            // A non-empty ID_NEW becomes the piece id; otherwise the record's ID
                            // is used.
                            if (lsr.ID_NEW != "")
                                itemdata.PieceID = lsr.ID_NEW;
                            else
                                itemdata.PieceID = lsr.ID;

                            // Only OPTA and OPTAARC set isarc here, to 0 and 1; any other reader
                            // type leaves it as the item was created.
                            if (_readerType == FPReaderType.OPTA)
                                itemdata.isarc = 0;
                            else if (_readerType == FPReaderType.OPTAARC)
                                itemdata.isarc = 1;



                            

                            /* Read Machinings */
                            for (int T = 0; T < lsr.AppliedMachinings; T++)
                            {
                                FppLogManager.LogManager.WriteLogDebug("LoadFile - Init MACHININGS");

                                // AppliedMachinings machining records follow the values. Quote1
                                // and Quote2 are the only long_double fields that need conversion.
                                size = Marshal.SizeOf(typeof(APP_MAC_RECORD_LD));
                                rawdatah = new byte[size];
                                rawdatah = br.ReadBytes(size);
                                if (rawdatah.Length != size)
                                    throw new EndOfStreamException();
                                handleh = GCHandle.Alloc(rawdatah, GCHandleType.Pinned);
                                APP_MAC_RECORD_LD apr = (APP_MAC_RECORD_LD)Marshal.PtrToStructure(handleh.AddrOfPinnedObject(), typeof(APP_MAC_RECORD_LD));
                                handleh.Free();

                                App_Mac_Record aprRec = new App_Mac_Record();
                                aprRec.Description = apr.Description;
                                aprRec.LinkedRecords = apr.LinkedRecords;
                                aprRec.MachineName = apr.MachineName;
                                aprRec.MachiningType = apr.MachiningType;
                                aprRec.Name = apr.Name;
                                aprRec.NeedQuote = apr.NeedQuote;
                                aprRec.ProfileMirroring = apr.ProfileMirroring;
                                aprRec.Quote1= BitConverter.ToDouble(apr.Quote1.value,0);
                                aprRec.Quote2 = BitConverter.ToDouble(apr.Quote2.value, 0);
                                aprRec.ReverseMachining = apr.ReverseMachining;
                                aprRec.SubElementCode = apr.SubElementCode;
                                aprRec.SubElementSerie = apr.SubElementSerie;
                                aprRec.VarName = apr.VarName;

                                itemdata.Machinings.Add(aprRec);

                                FppLogManager.LogManager.WriteLogDebug("LoadFile - End MACHININGS");
                            }

                            // The same item is added to the tree and to the flat list, so a change
                            // made through either one shows in both.
                            barHeader.Items.Add(itemdata);
                            OPTADataList.Add(itemdata);

                            FppLogManager.LogManager.WriteLogDebug("LoadFile - End LST RECORD");

                        }

                        // A bar header joins its profile only after all its items are read, and
                        // the profile joins ProfHeaders only after all its bars; a failed read
                        // leaves the current profile and bar out of the tree, even though some of
                        // their items may already be in OPTADataList.
                        prfHeader.BarHeaders.Add(barHeader);

                        FppLogManager.LogManager.WriteLogDebug("LoadFile - End BAR HEADER");


                    }

                    ProfHeaders.Add(prfHeader);

                    FppLogManager.LogManager.WriteLogDebug("LoadFile - End PROFILE HEADER");


                }

                fileStream.Close();

                FppLogManager.LogManager.WriteLogDebug("LoadFile - End OPT HEADER");

                // Removes the component cuts counted in totVolume; in the example above, that item
                // adds 6 - 12 = -6 to the final OptCycleCut.
                OptCycleCut = OptCycleCut - totVolume;

            }
            catch (Exception e)
            {
                // Only the message is logged; throw then rethrows the original exception with its
                // stack.
                FppLogManager.LogManager.WriteLogException("LoadFile EXCEPTION OPTA - " + e.Message);
                throw;
            }
        }

      
        
      /// <summary>
      /// Writes OptHeader and the ProfHeaders tree to FileName_tmp in the order LoadFile reads
      /// them, then puts it in place of FileName and keeps the old file as FileName_bck.
      /// OPTADataList is not read here, so changes must be made to the items inside ProfHeaders.
      /// Returns without writing when FileName does not exist.
      /// </summary>
      public override void SaveFile()
      {

          
          if (!File.Exists(FileName))
              return;
          
          // Errors are logged and rethrown as in LoadFile. FileName is replaced only after the
          // whole temp file is written, so a failure before that leaves it as it was.
          try
          { 
              // Create truncates any older temp file, so no trailing bytes remain after the new
              // data.
              FileStream fileStreamTmp = new FileStream(FileName_tmp, FileMode.Create);

              FppLogManager.LogManager.WriteLogDebug("SaveFile - Init OPT HEADER");

              // Write Opt Header.
              int size = Marshal.SizeOf(typeof(OPT_HEADER_LD));
              byte[] rawdatah = new byte[size];

              BinaryWriter bw = new BinaryWriter(fileStreamTmp);

               // Fields are filled from OptHeader, and each double becomes the eight bytes
               // BitConverter gives in machine byte order, the inverse of the read in LoadFile.
               OPT_HEADER_LD tosaveoph=new OPT_HEADER_LD();
               tosaveoph.BladeWaste.value= BitConverter.GetBytes(OptHeader.BladeWaste);
               tosaveoph.EndWaste.value = BitConverter.GetBytes(OptHeader.EndWaste);
               tosaveoph.FrontWaste.value = BitConverter.GetBytes(OptHeader.FrontWaste);

               tosaveoph.PercReusable.value = BitConverter.GetBytes(OptHeader.PercReusable);
               tosaveoph.PercScrap.value = BitConverter.GetBytes(OptHeader.PercScrap);
               tosaveoph.PercUsed.value = BitConverter.GetBytes(OptHeader.PercUsed);

               tosaveoph.PositioningWaste.value = BitConverter.GetBytes(OptHeader.PositioningWaste);

               // Each record is marshaled into unmanaged memory of its exact SizeOf size, copied
               // into a byte array and freed before the bytes are written, so records are written
               // with the same sizes LoadFile reads.
               IntPtr intPtr = Marshal.AllocHGlobal(size);

               Marshal.StructureToPtr(tosaveoph, intPtr, true);
               Marshal.Copy(intPtr, rawdatah, 0, size);
               Marshal.FreeHGlobal(intPtr);

               bw.Write(rawdatah);


              // opt has at least 1 profile header.
              foreach (Profile_Header ph in ProfHeaders)
              {

                  FppLogManager.LogManager.WriteLogDebug("SaveFile - Init PROFILE HEADER");


                  // Write Profile Header.
                  PROFILE_HEADER_LD tosavePrfh=new PROFILE_HEADER_LD();

                  tosavePrfh.BarLength.value = BitConverter.GetBytes(ph.BarLength);
                  tosavePrfh.BarsNumber = ph.BarsNumber;
                  tosavePrfh.Code = ph.Code;
                  tosavePrfh.ExternalColor = ph.ExternalColor;
                  tosavePrfh.InternalColor = ph.InternalColor;
                  tosavePrfh.MBType = ph.MBType;
                  tosavePrfh.MultiBar = ph.MultiBar;

                  tosavePrfh.PercReusable.value = BitConverter.GetBytes(ph.PercReusable);
                  tosavePrfh.PercScrap.value = BitConverter.GetBytes(ph.PercScrap);
                  tosavePrfh.PercUsed.value = BitConverter.GetBytes(ph.PercUsed);
                  // RecordsNumber is written as stored, not taken from BarHeaders.Count; LoadFile
                  // reads exactly that many bar headers, so the two must agree for the saved file
                  // to load.
                  tosavePrfh.RecordsNumber = ph.RecordsNumber;
                  tosavePrfh.ReusableScrap.value = BitConverter.GetBytes(ph.ReusableScrap);
                  tosavePrfh.Serie = ph.Serie;

                  size = Marshal.SizeOf(typeof(PROFILE_HEADER_LD));

                  IntPtr intPtr1 = Marshal.AllocHGlobal(size);

                  Marshal.StructureToPtr(tosavePrfh, intPtr1, true);

                  rawdatah = new byte[size];
                  Marshal.Copy(intPtr1, rawdatah, 0, size);
                  Marshal.FreeHGlobal(intPtr1);

                  bw.Write(rawdatah);

                  // records could be at least 1.
                  foreach (Bar_Header bare in ph.BarHeaders)
                  {

                      /* Save header of the record values */
                      FppLogManager.LogManager.WriteLogDebug("SaveFile - Init BAR HEADER");

                      BAR_HEADER_LD  tosavebarh=new BAR_HEADER_LD();

                      tosavebarh.BarLength.value = BitConverter.GetBytes(bare.BarLength);
                      tosavebarh.MultiBar = bare.MultiBar;
                      tosavebarh.Multiply = bare.Multiply;
                      // As with the profile header, this count must equal the number of items
                      // written from Items below.
                      tosavebarh.RecordsNumber = bare.RecordsNumber;
                      tosavebarh.Residue.value = BitConverter.GetBytes(bare.Residue);
                      tosavebarh.ShortBarFlag = bare.ShortBarFlag ;
                      tosavebarh.Thickness.value = BitConverter.GetBytes(bare.Thickness);

                      size = Marshal.SizeOf(typeof(BAR_HEADER_LD));

                      IntPtr intPtr2 = Marshal.AllocHGlobal(size);

                      Marshal.StructureToPtr(tosavebarh, intPtr2, true);

                      byte[] rawdatah1 = new byte[size];
                      Marshal.Copy(intPtr2, rawdatah1, 0, size);
                      Marshal.FreeHGlobal(intPtr2);

                      bw.Write(rawdatah1);


                      /* Write record values */
                      foreach (FPProItemData item in bare.Items)
                      {

                          /* Store header of the record values */
                          FppLogManager.LogManager.WriteLogDebug("SaveFile - Init LST RECORD");

                          LST_RECORD tosavelsr=new LST_RECORD();
                          
                          tosavelsr.JobName = item.jobName;
                          tosavelsr.ExJobName = item.ExJobName;
                          tosavelsr.ExJobItem = item.ExJobItem;
                          tosavelsr.AddChecksum = item.AddCheckSum;
                          tosavelsr.JobDescription = item.JobDescription;
                          tosavelsr.ExJobDescription = item.ExJobDescription;
                          tosavelsr.Class = item.classe;
                          tosavelsr.ItemNumber = item.item;
                          tosavelsr.ItemDescription = item.ItemDescription;
                          tosavelsr.ItemLabel = item.ItemLabel;
                          tosavelsr.Multiply = item.multiply;

                          tosavelsr.ExternalColor = item.externalTreatment;
                          tosavelsr.InternalColor = item.internalTreatment;
                          tosavelsr.Serie=item.series;
                          tosavelsr.Code = item.code;
                          tosavelsr.AppliedMachinings = item.AppliedMachinings;
                          tosavelsr.Direction = item.Direction;
                          tosavelsr.DXFFile = item.dxfFile;
                          tosavelsr.ElementType = item.ElementType;
                          tosavelsr.ElementTypeDescription = item.ElementTypeDescription;
                          tosavelsr.ExcludeFromDriverExport = item.ExcludeFromDriverExport;
                          tosavelsr.ID = item.id;

                          // ID_NEW is written from barCode, matching how LoadFile filled barCode.
                          tosavelsr.ID_NEW = item.barCode;
                          tosavelsr.MachineName = item.MachineName;
                          tosavelsr.ProfileMirroring = item.ProfileMirroring;
                          tosavelsr.Q3D_uniqueID = item.Q3D_uniqueID;
                          tosavelsr.SingleCorrections = item.SingleCorrections;
                          tosavelsr.ThicknessDX = item.ThicknessDx;
                          tosavelsr.ThicknessSX = item.ThicknessSX;
                          tosavelsr.TreatmentCode = item.TreatmentCode;
                          // ValuesNumber and AppliedMachinings are written as stored and tell
                          // LoadFile how many values and machinings follow this record.
                          tosavelsr.ValuesNumber = item.ValuesNumber;
                          

                          size = Marshal.SizeOf(typeof(LST_RECORD));
                          IntPtr intPtr3 = Marshal.AllocHGlobal(size);

                          Marshal.StructureToPtr(tosavelsr, intPtr3, true);
                          byte[] rawdatah2 = new byte[size];
                          Marshal.Copy(intPtr3, rawdatah2, 0, size);
                          Marshal.FreeHGlobal(intPtr3);

                          bw.Write(rawdatah2);

                          /* store the record values */
                          for (int V = 0; V < item.ValuesNumber; V++)
                          {
                              // Only the first ValuesNumber entries of Values are written, so the
                              // zero padding added by LoadFile is dropped; a list with fewer
                              // entries than ValuesNumber makes this index throw.
                              double val = item.Values[V];

                              FppLogManager.LogManager.WriteLogDebug("SaveFile - Init VALUES");

                              long_double tosaveld = new long_double();
                              tosaveld.value = BitConverter.GetBytes(val);

                              size = Marshal.SizeOf(typeof(long_double));
                              IntPtr intPtr4 = Marshal.AllocHGlobal(size);

                              Marshal.StructureToPtr(tosaveld, intPtr4, true);
                              byte[] rawdatah3 = new byte[size];

                              Marshal.Copy(intPtr4, rawdatah3, 0, size);
                              Marshal.FreeHGlobal(intPtr4);

                              bw.Write(rawdatah3);

                              FppLogManager.LogManager.WriteLogDebug("SaveFile - End VALUES");

                          }

                          /* Save Machinings */
                          foreach (App_Mac_Record mac in item.Machinings)
                          {
                              // Every entry of Machinings is written, so its count must equal the
                              // AppliedMachinings written above for LoadFile to find the next
                              // record at the right place.
                              FppLogManager.LogManager.WriteLogDebug("SaveFile - Init MACHININGS");

                              APP_MAC_RECORD_LD tosaveapr=new APP_MAC_RECORD_LD();

                              tosaveapr.Description = mac.Description;
                              tosaveapr.LinkedRecords = mac.LinkedRecords;
                              tosaveapr.MachineName = mac.MachineName;
                              tosaveapr.MachiningType = mac.MachiningType;
                              tosaveapr.Name = mac.Name;
                              tosaveapr.NeedQuote = mac.NeedQuote;
                              tosaveapr.ProfileMirroring = mac.ProfileMirroring;

                              tosaveapr.Quote1.value = BitConverter.GetBytes(mac.Quote1);
                              tosaveapr.Quote2.value = BitConverter.GetBytes(mac.Quote2);

                              tosaveapr.ReverseMachining = mac.ReverseMachining;
                              tosaveapr.SubElementCode = mac.SubElementCode;
                              tosaveapr.SubElementSerie = mac.SubElementSerie;
                              tosaveapr.VarName = mac.VarName;

                              size = Marshal.SizeOf(typeof(APP_MAC_RECORD_LD));
                              IntPtr intPtr5 = Marshal.AllocHGlobal(size);
                              Marshal.StructureToPtr(tosaveapr, intPtr5, true);
                              byte[] rawdatah4 = new byte[size];
                              Marshal.Copy(intPtr5, rawdatah4, 0, size);
                              Marshal.FreeHGlobal(intPtr5);

                              bw.Write(rawdatah4);

                              FppLogManager.LogManager.WriteLogDebug("SaveFile - End MACHININGS");

                          }

                          FppLogManager.LogManager.WriteLogDebug("SaveFile - End LST RECORD");

                      }

                      FppLogManager.LogManager.WriteLogDebug("SaveFile - End BAR HEADER");


                  }


                  FppLogManager.LogManager.WriteLogDebug("SaveFile - End PROFILE HEADER");


              }

              // The temp stream is closed so its buffered bytes are written and the file is
              // released before File.Replace moves FileName to FileName_bck and puts the temp file
              // in its place.
              fileStreamTmp.Close();

              // replace the file with the tmp file, keeping a backup.
              File.Replace(FileName_tmp, FileName,FileName_bck);

              FppLogManager.LogManager.WriteLogDebug("SaveFile - End OPT HEADER");

              
          }
          catch (Exception e)
          {
              FppLogManager.LogManager.WriteLogException("SaveFile EXCEPTION OPTA - " + e.Message);
              throw;
          }
      }

      /// <summary>
      /// Rebuilds OPTADataList from ProfHeaders in profile, bar, item order, the same order
      /// LoadFile adds items, so the flat list matches the tree after items are added to or removed
      /// from it.
      /// </summary>
      public override void ReloadItems()
      {
          try
          {
              OPTADataList.Clear();

              foreach (Profile_Header ph in ProfHeaders)
              {
                  foreach (Bar_Header bare in ph.BarHeaders)
                  {
                      foreach (FPProItemData x in bare.Items)
                      {
                          OPTADataList.Add(x);
                      }
                  }
              }
          }
          catch (Exception e)
          {
              // Unlike LoadFile and SaveFile, the exception is only logged and not rethrown, so
              // the list can be left partly filled.
              FppLogManager.LogManager.WriteLogException("ReloadItems EXCEPTION - " + e.Message);
          }
      }

    }

}
