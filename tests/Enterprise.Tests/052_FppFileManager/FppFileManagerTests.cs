/*
 * Builds binary job files (LST, OPT, FIT) by marshalling the readers' own record structs. It then
 * checks that FppFileLSTA, FppFileOPTA and FppFileFIT load those files into FPProItemData lists,
 * and that SaveFile writes files that load again with the edits. FppFileManagerClass is run on a
 * job folder holding an LST file and header and record XML files, with a test database that
 * supplies the profile description. Those tests check its lists, its selection by label and its
 * reordering by length. JobFiles is the writer all of these tests share; each test works in its
 * own temp folder or ArchiviTestDb folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using DorraLor.Core.FPPro;
using Enterprise.Tests.FppArchivi;
using FppFileManager;
using Xunit;

namespace Enterprise.Tests.FppFileManagerParts
{
    /// <summary>Writes job piece files in the layout the readers of 052 read.</summary>
    internal static class JobFiles
    {
        /// <summary>
        /// Gives the bytes of T's marshalled layout, so the written size is Marshal.SizeOf(T); the
        /// struct is copied into an unmanaged buffer of that size, read back into an array, and the
        /// buffer is freed.
        /// </summary>
        public static byte[] Raw<T>(T record)
        {
            int size = Marshal.SizeOf(typeof(T));
            IntPtr ptr = Marshal.AllocHGlobal(size);
            Marshal.StructureToPtr(record, ptr, false);
            byte[] bytes = new byte[size];
            Marshal.Copy(ptr, bytes, 0, size);
            Marshal.FreeHGlobal(ptr);
            return bytes;
        }

        /// <summary>
        /// Wraps a double in long_double through FppFileManager's own BitConverter, not System's,
        /// so the test values go through the library's conversion.
        /// </summary>
        public static long_double Ld(double value)
        {
            return new long_double { value = FppFileManager.BitConverter.GetBytes(value) };
        }

        /// <summary>
        /// Fills every string field and both colours. The external colour code 9010 is what the
        /// tests later find as the treatment, and ID_NEW becomes the bar code, so item 1 gives
        /// "NEW1".
        /// </summary>
        public static LST_RECORD Piece(short item, string label, short elementType, ushort multiply, short direction, string code)
        {
            return new LST_RECORD
            {
                JobName = "J1", ExJobName = "", JobDescription = "Job one", ExJobDescription = "", Class = "C1",
                ItemNumber = item, ItemDescription = "Window", ItemLabel = label, Multiply = multiply,
                ExternalColor = new Colors_DB_Record { name = "RAL", color = "9010", description = "White" },
                InternalColor = new Colors_DB_Record { name = "RAL", color = "7016", description = "Grey" },
                Serie = "S70", Code = code, DXFFile = code + ".dxf", ID = "ID" + item, ElementType = elementType,
                ElementTypeDescription = "Use", Direction = direction, ID_NEW = "NEW" + item, MachineName = "",
                SingleCorrections = new short[10], TreatmentCode = "", dummy = ""
            };
        }

        /// <summary>A versioned LST file: the FILE_VERSION header, then each record with its values and machinings.</summary>
        public static void WriteLst(string file, params Tuple<LST_RECORD, double[], APP_MAC_RECORD_LD[]>[] records)
        {
            using (var w = new BinaryWriter(File.Create(file)))
            {
                // The ASCII version header is written once, before the first record.
                w.Write(Encoding.ASCII.GetBytes("FILE_VERSION 0002"));
                foreach (var r in records)
                {
                    LST_RECORD rec = r.Item1;
                    // Both counts are taken from the arrays, so each record states how many
                    // long_double values and machining records follow it; for example, a profile
                    // with ProfileValues and one drill gets 13 and 1.
                    rec.ValuesNumber = (short)r.Item2.Length;
                    rec.AppliedMachinings = (short)r.Item3.Length;
                    w.Write(Raw(rec));
                    foreach (double v in r.Item2)
                        w.Write(Raw(Ld(v)));
                    foreach (APP_MAC_RECORD_LD m in r.Item3)
                        w.Write(Raw(m));
                }
            }
        }

        /// <summary>
        /// One machining with Quote1 as given and Quote2 zero, each stored as long_double.
        /// </summary>
        public static APP_MAC_RECORD_LD Drill(string name, double quote)
        {
            return new APP_MAC_RECORD_LD { Name = name, Description = "Drilling", MachineName = "M1", VarName = "", SubElementSerie = "", SubElementCode = "", Quote1 = Ld(quote), Quote2 = Ld(0) };
        }

        /// <summary>
        /// All 13 values are zero except index 12, which the readers take as the length:
        /// ProfileValues(1234.5) loads as length 1234.5.
        /// </summary>
        public static double[] ProfileValues(double length)
        {
            double[] values = new double[13];
            values[12] = length;
            return values;
        }
    }

    public class FppFileLstaTests
    {
        [Fact]
        public void LoadFile_ReadsProfilesAndPanels_AndSaveFileWritesThemBack()
        {
            using (var dir = new TempDir())
            {
                string lst = Path.Combine(dir.Path, "J1.LST");
                JobFiles.WriteLst(lst,
                    Tuple.Create(JobFiles.Piece(1, "LABELA1", 8060, 2, 0, "P100"), JobFiles.ProfileValues(1234.5), new[] { JobFiles.Drill("HOLE", 55.25) }),
                    Tuple.Create(JobFiles.Piece(1, "LABELA1", 8500, 3, 0, "PAN1"), new[] { 1.2, 4.4, 700.6, 900.4 }, new APP_MAC_RECORD_LD[0]),
                    Tuple.Create(JobFiles.Piece(2, "LABELB2", 8070, 1, 0, "P200"), JobFiles.ProfileValues(800), new APP_MAC_RECORD_LD[0]));

                // FileName must be set before LoadFile, which reads that path.
                var reader = new FppFileLSTA(FPReaderType.R_LSTA) { FileName = lst };
                reader.LoadFile();

                Assert.Equal(3, reader.LSTADataList.Count);
                // The item numbers 1, 1 and 2 give the distinct list 1, 2 in order.
                Assert.Equal(new List<int> { 1, 2 }, reader.ComputedItemsList);

                FPProItemData profile = reader.LSTADataList[0];
                Assert.Equal(FPReaderType.R_LSTA, profile.readerType);
                Assert.Equal(1234.5, profile.length);
                // Only 13 values were written, yet the loaded list holds 50 entries.
                Assert.Equal(50, profile.Values.Count);
                Assert.Equal("NEW1", profile.barCode);
                Assert.Equal("9010", profile.externalTreatment.color);
                // The single drill's Quote1 of 55.25 comes back through the long_double
                // conversion.
                Assert.Equal(55.25, Assert.Single(profile.Machinings).Quote1);

                // A panel: its own reader type, quantity from multiply, sizes rounded from area,
                // perimeter, height and length.
                FPProItemData panel = reader.LSTADataList[1];
                Assert.Equal(FPReaderType.FPPANEL, panel.readerType);
                Assert.Equal(3, panel.quantity);
                // The panel's values 1.2, 4.4, 700.6 and 900.4 give height 701 and length 900,
                // which are 700.6 and 900.4 rounded.
                Assert.Equal(701, panel.height);
                Assert.Equal(900, panel.length);
                Assert.Equal(4, panel.vertix);
                // The treatment prints the colour name and code separated by a space.
                Assert.Equal("RAL 9010", panel.treatment.ToString());

                // The edit is made in the loaded list, which is what SaveFile writes out.
                reader.LSTADataList[2].code = "P201";
                reader.SaveFile();
                // SaveFile keeps the previous file next to the new one, with "_BCK" added to its
                // name.
                Assert.True(File.Exists(lst + "_BCK"));

                var again = new FppFileLSTA(FPReaderType.R_LSTA) { FileName = lst };
                again.LoadFile();
                Assert.Equal(3, again.LSTADataList.Count);
                Assert.Equal("P201", again.LSTADataList[2].code);
                // The untouched length and the first profile's machining survive the rewrite.
                Assert.Equal(800, again.LSTADataList[2].length);
                Assert.Equal("HOLE", again.LSTADataList[0].Machinings[0].Name);
            }
        }

        [Fact]
        public void SaveFile_OverALongerLeftoverTempFile_WritesOnlyTheLoadedRecords()
        {
            using (var dir = new TempDir())
            {
                string lst = Path.Combine(dir.Path, "J1.LST");
                var one = Tuple.Create(JobFiles.Piece(1, "LABELA1", 8060, 1, 0, "P100"), JobFiles.ProfileValues(1000), new APP_MAC_RECORD_LD[0]);
                var two = Tuple.Create(JobFiles.Piece(2, "LABELB2", 8060, 1, 0, "P200"), JobFiles.ProfileValues(500), new APP_MAC_RECORD_LD[0]);
                // An earlier save of three records left its temp file behind.
                JobFiles.WriteLst(lst + "_TMP", one, two, two);
                // The real file holds two records while the leftover temp file holds three; after
                // the save, only the two loaded records may remain.
                JobFiles.WriteLst(lst, one, two);

                var reader = new FppFileLSTA(FPReaderType.R_LSTA) { FileName = lst };
                reader.LoadFile();
                reader.SaveFile();

                var again = new FppFileLSTA(FPReaderType.R_LSTA) { FileName = lst };
                again.LoadFile();
                Assert.Equal(2, again.LSTADataList.Count);
            }
        }
    }

    public class FppFileOptaTests
    {
        [Fact]
        public void LoadFile_ReadsProfilesBarsAndPieces_CountsTheCuts_AndSaveFileWritesThemBack()
        {
            using (var db = new ArchiviTestDb("fp_test_filemanager"))
            {
                // The OPT file is written into the ArchiviTestDb folder.
                string opt = Path.Combine(db.Dir, "J1.OPT");
                using (var w = new BinaryWriter(File.Create(opt)))
                {
                    // Layout: the waste header, then one profile header, then each bar header
                    // followed by its pieces, each piece being an LST record with its 13 values.
                    w.Write(JobFiles.Raw(new OPT_HEADER_LD
                    {
                        FrontWaste = JobFiles.Ld(10), EndWaste = JobFiles.Ld(20), PositioningWaste = JobFiles.Ld(5), BladeWaste = JobFiles.Ld(4),
                        PercUsed = JobFiles.Ld(0), PercReusable = JobFiles.Ld(0), PercScrap = JobFiles.Ld(0)
                    }));
                    w.Write(JobFiles.Raw(new PROFILE_HEADER_LD
                    {
                        Serie = "S70", Code = "P100", ExternalColor = new Colors_DB_Record { name = "RAL", color = "9010", description = "" },
                        InternalColor = new Colors_DB_Record { name = "RAL", color = "9010", description = "" },
                        BarLength = JobFiles.Ld(6500), ReusableScrap = JobFiles.Ld(300), MultiBar = 1, BarsNumber = 3, RecordsNumber = 2,
                        PercUsed = JobFiles.Ld(91.5), PercReusable = JobFiles.Ld(5), PercScrap = JobFiles.Ld(3.5)
                    }));
                    // Each tuple is a bar's multiply and its piece count: the first bar is cut
                    // twice and holds two pieces, the second is cut once and holds one.
                    foreach (var bar in new[] { Tuple.Create((short)2, 2), Tuple.Create((short)1, 1) })
                    {
                        w.Write(JobFiles.Raw(new BAR_HEADER_LD { BarLength = JobFiles.Ld(6500), Residue = JobFiles.Ld(120), Thickness = JobFiles.Ld(4), MultiBar = 1, Multiply = bar.Item1, RecordsNumber = (short)bar.Item2 }));
                        for (int i = 0; i < bar.Item2; i++)
                        {
                            LST_RECORD piece = JobFiles.Piece((short)(i + 1), "LABELA" + (i + 1), 8060, 1, 0, "P100");
                            // ValuesNumber is set by hand because WriteLst, which sets it, is not
                            // used here.
                            piece.ValuesNumber = 13;
                            w.Write(JobFiles.Raw(piece));
                            // Piece lengths are 1500 and 1501 in the first bar and 1500 in the
                            // second.
                            foreach (double v in JobFiles.ProfileValues(1500 + i))
                                w.Write(JobFiles.Raw(JobFiles.Ld(v)));
                        }
                    }
                }

                // LoadFile advances barId once per bar, so it ends at 2 after two bars.
                int barId = 0;
                var reader = new FppFileOPTA(FPReaderType.R_OPTA) { FileName = opt };
                reader.LoadFile(ref barId);

                Assert.Equal(10, reader.OptHeader.FrontWaste);
                Assert.Equal(4, reader.OptHeader.BladeWaste);
                Assert.Equal(2, barId);
                Profile_Header profile = Assert.Single(reader.ProfHeaders);
                Assert.Equal(91.5, profile.PercUsed);
                // Each bar keeps its pieces in file order: two, then one.
                Assert.Equal(new[] { 2, 1 }, profile.BarHeaders.ConvertAll(b => b.Items.Count).ToArray());
                // Bar numbering starts at 1, and each piece carries the number of its bar.
                Assert.Equal(new[] { 1, 1, 2 }, reader.OPTADataList.ConvertAll(p => p.BarId).ToArray());
                FPProItemData first = reader.OPTADataList[0];
                Assert.Equal(1500, first.PieceLen);
                // quantity 2 is the bar's multiply of 2 times the piece's multiply of 1.
                Assert.Equal(2, first.quantity);
                Assert.Equal("NEW1", first.PieceID);
                Assert.Equal(0, first.isarc);
                Assert.Equal(1, first.SemiFinished);
                Assert.Equal(-1, first.Separa);
                // Every piece counts its multiply times the multiply of its bar: 2 + 2 + 1.
                Assert.Equal(5, reader.OptCycleCut);

                // The edit goes through the profile, bar and piece tree that SaveFile writes; this
                // piece is the second bar's only one, loaded third.
                reader.ProfHeaders[0].BarHeaders[1].Items[0].code = "P101";
                reader.SaveFile();
                int again = 0;
                var reread = new FppFileOPTA(FPReaderType.R_OPTA) { FileName = opt };
                reread.LoadFile(ref again);
                Assert.Equal(3, reread.OPTADataList.Count);
                Assert.Equal("P101", reread.OPTADataList[2].code);
                // The header's EndWaste of 20 survives the rewrite.
                Assert.Equal(20, reread.OptHeader.EndWaste);
            }
        }
    }

    public class FppFileFitTests
    {
        [Fact]
        public void LoadFile_ReadsEveryFittingRecord()
        {
            using (var dir = new TempDir())
            {
                string fit = Path.Combine(dir.Path, "J1.FIT");
                using (var w = new BinaryWriter(File.Create(fit)))
                {
                    // A FIT file starts with a 16-bit record count, here 2, followed by the
                    // records back to back.
                    w.Write((short)2);
                    foreach (short item in new short[] { 1, 2 })
                    {
                        var rec = new APPLIED_FITTING_RECORD_LD
                        {
                            JobName = "J1", ExJobName = "", JobDescription = "", ExJobDescription = "", JobItem = item,
                            JobItemDescription = "", JobItemLabel = "LABEL" + item, Serie = "F1", Code = "HANDLE" + item,
                            AltCode = "", Brand = "B", Category = "Handles", Class = "", Description = "Handle",
                            Color = new Colors_DB_Record { name = "ANOD", color = "SILVER", description = "" },
                            NeedColor = (short)(item == 1 ? 1 : 0), Multiply = 4, SaleUnit = "PZ",
                            Length = JobFiles.Ld(120), Height = JobFiles.Ld(30), MachiningTime = JobFiles.Ld(0.5), MountingTime = JobFiles.Ld(2)
                        };
                        w.Write(JobFiles.Raw(rec));
                    }
                }

                var reader = new FppFileFIT { FileName = fit };
                reader.LoadFile();

                Assert.Equal(2, reader.FITDataList.Count);
                FPProItemData first = reader.FITDataList[0];
                // Fittings are loaded with the classic antenna reader type.
                Assert.Equal(FPReaderType.FPPRO_ANTENNA_READER_CLASSIC, first.readerType);
                Assert.Equal("HANDLE1", first.code);
                Assert.Equal(120, first.length);
                // The fitting's Multiply of 4 becomes the item's multiply.
                Assert.Equal(4, first.multiply);
                // The colour is taken only when the fitting needs one.
                Assert.Equal("SILVER", first.treatment.color);
                // Item 2 has NeedColor 0, so its treatment colour stays null even though Color is
                // set.
                Assert.Null(reader.FITDataList[1].treatment.color);
            }
        }

        [Fact]
        public void SaveFile_KeepsAHeaderCountAbove255_AndDropsALongerLeftoverTempFile()
        {
            using (var dir = new TempDir())
            {
                string fit = Path.Combine(dir.Path, "J1.FIT");
                // Only the fields the test checks are filled; the rest keep their default values.
                byte[] record = JobFiles.Raw(new APPLIED_FITTING_RECORD_LD
                {
                    JobItem = 1, JobItemLabel = "LABEL1", Code = "HANDLE1", Color = new Colors_DB_Record(),
                    Length = JobFiles.Ld(120), Height = JobFiles.Ld(30), MachiningTime = JobFiles.Ld(0), MountingTime = JobFiles.Ld(0)
                });
                using (var w = new BinaryWriter(File.Create(fit)))
                {
                    // The count claims 300 records while only one follows; 300 needs both bytes of
                    // the short, so getting 300 back shows the whole count is kept.
                    w.Write((short)300);
                    w.Write(record);
                }
                // An earlier save of two records left its temp file behind.
                File.WriteAllBytes(fit + "_TMP", new byte[2 + 2 * record.Length]);

                // The leftover file is longer than what the save writes: a two-byte count plus two
                // zeroed records, against a single record here.
                var reader = new FppFileFIT { FileName = fit };
                reader.LoadFile();
                reader.SaveFile();

                // The count is read back with System.BitConverter, straight from the raw bytes.
                Assert.Equal(300, System.BitConverter.ToInt16(File.ReadAllBytes(fit), 0));
                var again = new FppFileFIT { FileName = fit };
                again.LoadFile();
                // Reloading gives exactly the one record, with nothing left over from the longer
                // temp file.
                Assert.Equal("HANDLE1", Assert.Single(again.FITDataList).code);
            }
        }
    }

    public class FppFileManagerClassTests
    {
        /// <summary>
        /// The folder of job J1 under the test's jobs folder, with the temp folder that the reader copies the files into.
        /// </summary>
        private static string JobDir(ArchiviTestDb db)
        {
            // tmp matches TMP_PATH={DIR}/tmp, which these tests pass to ArchiviTestDb.
            Directory.CreateDirectory(Path.Combine(db.Dir, "tmp"));
            return Directory.CreateDirectory(Path.Combine(db.Dir, "jobs", "J1")).FullName;
        }

        [Fact]
        public void Constructor_ReadsTheJobListsAndRecords_AndSelectsByLabel()
        {
            using (var db = new ArchiviTestDb("fp_test_filemanager", "TMP_PATH={DIR}/tmp\r\n"))
            {
                string jobDir = JobDir(db);
                // The serie and profile rows give code P100 the description "Frame 70", which the
                // manager attaches to the LST pieces.
                long serie = db.Insert("INSERT INTO Serie_Profili (Serie) VALUES ('S70')");
                db.Insert("INSERT INTO Profili (SerieId, Codice, Descr) VALUES (@s, 'P100', 'Frame 70')", "@s", serie);

                // Both records use P100: item 1 has length 1000 and item 2 has length 500, and the
                // ordering checks below rely on those lengths.
                JobFiles.WriteLst(Path.Combine(jobDir, "J1.LST"),
                    Tuple.Create(JobFiles.Piece(1, "LABELA1", 8060, 2, 0, "P100"), JobFiles.ProfileValues(1000), new APP_MAC_RECORD_LD[0]),
                    Tuple.Create(JobFiles.Piece(2, "LABELB2", 8060, 1, 0, "P100"), JobFiles.ProfileValues(500), new APP_MAC_RECORD_LD[0]));
                File.WriteAllText(Path.Combine(jobDir, "J1_header.XML"), "<FP_JOB><FP_JOBHEADER Description=\"Job one\" DesignTime=\"7\" /></FP_JOB>");
                // Each record file is named after the job and its item number, and carries the LST
                // label (LABELA1 or LABELB2) and a Multiply of item + 1.
                foreach (int item in new[] { 1, 2 })
                    File.WriteAllText(Path.Combine(jobDir, "J1_jobrecord_" + item + ".XML"),
                        "<FP_JOB><FP_JOBRECORD Label=\"LABEL" + (item == 1 ? "A1" : "B2") + "\" Multiply=\"" + (item + 1) + "\" StyleArea=\"1.5\">" +
                        "<FP_EXTERNALCOLOR Type=\"RAL\" Code=\"9010\" Description=\"White\" />" +
                        "<FP_PATH_VERTEX x=\"0\" y=\"0\" /><FP_PATH_VERTEX x=\"1200\" y=\"1400\" /></FP_JOBRECORD></FP_JOB>");

                bool ok;
                // The last argument asks for label A1.
                var manager = new FppFileManagerClass(Path.Combine(db.Dir, "jobs"), "J1", db.Dir, out ok,
                                                      FppFileManagerClass.FFMLoadMode.MODE_NON_OPT, "A1");

                Assert.True(ok);
                Assert.Equal(2, manager.FpProDataList.Count);
                Assert.Equal("Frame 70", manager.FpProDataList[0].Description);
                Assert.Equal(2, manager.JobItemsList.Count);
                JobItemData first = manager.JobItemsList[0];
                // The label is read without its "LABEL" prefix, so "LABELA1" becomes "A1".
                Assert.Equal("A1", first.label);
                Assert.Equal("Job one", first.jobDescription);
                Assert.Equal(1200, first.length);
                // The external colour's Type, Code and Description are joined with ", ".
                Assert.Equal("RAL, 9010, White", first.externalTreatment);
                // Each item gets the LST pieces of its own item number, which is one each here.
                Assert.Single(first.LSTList);
                // Only the pieces and items of the label asked for are selected.
                Assert.Equal(1, Assert.Single(manager.FpProDataListSelected).item);
                Assert.Equal("A1", Assert.Single(manager.JobItemsListSelected).label);

                // The job lists window rebuilds its profiles in the order chosen on its page: length ascending, then descending.
                manager.OrderLSTAPieceItems(ItemDataOrderType.ORDER_ITEM, ItemDataOrderType.ORDER_CODE, ItemDataOrderType.ORDER_LEN_CRE, 12, FPReaderType.R_LSTA);
                // Ascending length puts item 2 (500) before item 1 (1000); the descending call
                // below swaps them.
                Assert.Equal(new short[] { 2, 1 }, manager.FpProDataList.ConvertAll(x => x.item));
                manager.OrderLSTAPieceItems(ItemDataOrderType.ORDER_ITEM, ItemDataOrderType.ORDER_CODE, ItemDataOrderType.ORDER_LEN_DEC, 12, FPReaderType.R_LSTA);
                Assert.Equal(new short[] { 1, 2 }, manager.FpProDataList.ConvertAll(x => x.item));
            }
        }

        [Fact]
        public void Constructor_ReadsEveryJobRecord_WhenOneHasNoLabel()
        {
            using (var db = new ArchiviTestDb("fp_test_filemanager", "TMP_PATH={DIR}/tmp\r\n"))
            {
                string jobDir = JobDir(db);
                File.WriteAllText(Path.Combine(jobDir, "J1_header.XML"), "<FP_JOB><FP_JOBHEADER Description=\"Job one\" /></FP_JOB>");
                // This record has no Label attribute; loading carries on and gives it an empty
                // label.
                File.WriteAllText(Path.Combine(jobDir, "J1_jobrecord_1.XML"), "<FP_JOB><FP_JOBRECORD Multiply=\"1\" /></FP_JOB>");
                File.WriteAllText(Path.Combine(jobDir, "J1_jobrecord_2.XML"), "<FP_JOB><FP_JOBRECORD Label=\"LABELB2\" Multiply=\"1\" /></FP_JOB>");

                bool ok;
                var manager = new FppFileManagerClass(Path.Combine(db.Dir, "jobs"), "J1", db.Dir, out ok,
                                                      FppFileManagerClass.FFMLoadMode.MODE_NON_OPT);

                List<string> labels = manager.JobItemsList.ConvertAll(x => x.label);
                labels.Sort();
                // Sorting makes the check independent of load order, and "" sorts before "B2".
                Assert.Equal(new[] { "", "B2" }, labels);
            }
        }
    }
}
