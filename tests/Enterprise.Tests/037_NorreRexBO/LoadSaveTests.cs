/*
 * Drives the business objects of the STR/BLK load/save window against a small folder tree that
 * MakeTree writes, with the INI and database made fresh by each test in a using block so that no
 * state is carried from one test to the next. The tests build the folder tree with its recent,
 * most used and favourite branches, and list files both by folder and by those branches. They
 * record opens in the INI and the database, and move, copy and delete files together with their
 * rows. They also read flows, locks and block types from the database, and check the window's name
 * filter, the selection by a typed name and the list's change events.
 */
using System.IO;
using System.Linq;
using System.Threading;
using DorraLor.Core.FPPro;
using Enterprise.Tests.FppArchivi;
using NorreRex.BO.FppLoadSave;
using NorreRex.Model.FppLoadSave;
using Xunit;

namespace Enterprise.Tests.NorreRexBO
{
    /// <summary>
    /// The STR/BLK work behind the load/save window: a structure folder written by the test
    /// (paths joined with backslashes, as the code does; MONO_IOMAP maps them), the FP PRO
    /// database of its own and the FP_PRO.INI of ArchiviTestDb.
    /// </summary>
    public class LoadSaveTests
    {
        /// <summary>
        /// Builds str with folder A holding subfolder A1, W1.STR, W2.STR and B1.BLK, and an empty
        /// folder B; only W1 has an FP_DESCRIPTION, which the description check reads back.
        /// </summary>
        private static string MakeTree(string dir)
        {
            string root = Path.Combine(dir, "str");
            Directory.CreateDirectory(Path.Combine(root, "A", "A1"));
            Directory.CreateDirectory(Path.Combine(root, "B"));
            File.WriteAllText(Path.Combine(root, "A", "W1.STR"), "<FP_TREE><FP_DESCRIPTION>V2luZG93IG9uZQ==</FP_DESCRIPTION></FP_TREE>");
            File.WriteAllText(Path.Combine(root, "A", "W2.STR"), "<FP_TREE />");
            File.WriteAllText(Path.Combine(root, "A", "B1.BLK"), "<FP_TREE />");
            return root;
        }

        [Fact]
        public void FolderTree_HasTheStructureFoldersAndTheThreeConvenientBranches()
        {
            // The branch names come from the translator, which loads the message files of the
            // start folder once per process.
            using (var ini = new FpProIniFile("[SYSTEM]\r\nSTART_PATH={DIR}\r\nLOG_PATH={DIR}/log\r\n[GENERAL]\r\nFP_PRO_LANG=msg\r\n"))
            {
                File.WriteAllText(Path.Combine(ini.Dir, "fp_pro.msg"), "COMUNE Common\r\n");
                File.WriteAllText(Path.Combine(ini.Dir, "fp_gui.msg"), "RECENTI Recent\r\n");
                string root = MakeTree(ini.Dir);

                // The root node comes first, then the recent, most used and favourite branches in
                // that order.
                var tree = new BODirectoryHeader().CreatePathTree(root, true);

                Assert.Equal(new[] { root, GenericConstants.ROOT_RECENT_DIRECTORYTAG, GenericConstants.ROOT_MOSTUSED_DIRECTORYTAG, GenericConstants.ROOT_FAVORITE_DIRECTORYTAG },
                             tree.Select(d => d.CompletePath).ToArray());
                // A holds only A1, and the root holds just A and B.
                var a = tree[0].Folders.Single(f => f.CompletePath.EndsWith("A"));
                Assert.Equal(Path.Combine(root, "A", "A1"), Assert.Single(a.Folders).CompletePath);
                Assert.Equal(2, tree[0].Folders.Count);

                // Selecting A1 returns true and expands its parent A, so the node can be shown.
                Assert.True(new BODirectoryHeader().SetSelectedElement(tree, Path.Combine(root, "A", "A1")));
                Assert.True(a.IsExpanded);
            }
        }

        [Fact]
        public void FileLists_RecentMostUsedAndFavourites_FollowTheIniAndTheDatabase()
        {
            // RECENT_MAXNUMELEMENTS=3 gives three recent slots; with two distinct files opened,
            // the third stays empty.
            using (var db = new ArchiviTestDb("fp_test_norrerex", "RECENT_MAXNUMELEMENTS=3\r\n"))
            {
                string root = MakeTree(db.Dir);
                string a = root + "\\A";

                // With false only STR files are listed, so B1.BLK is left out, and none is a
                // favourite yet.
                var files = new BOFileHeader().GetAllStructure(root, a, false);
                Assert.Equal(new[] { "W1.STR", "W2.STR" }, files.Select(f => f.FH_FileName).OrderBy(n => n).ToArray());
                Assert.All(files, f => Assert.False(f.FH_Favorite));

                var util = new BOUtility();
                Assert.Equal("Window one", util.getDescriptionFromFileHeader(root, a, "W1.STR", false));

                // Opening W2 then W1 twice: W1 is the newest recent file and the most used one.
                util.UpdateRecentAndUsesNumber(root, a, "W2.STR", false);
                util.UpdateRecentAndUsesNumber(root, a, "W1.STR", false);
                util.UpdateRecentAndUsesNumber(root, a, "W1.STR", false);
                // The newest open goes to slot 1, and opening W1 again does not take a second
                // slot; the paths are kept relative to root, starting with a backslash.
                Assert.Equal("\\A\\W1.STR", FPProIni.Instance.GetString("SYSTEM", "RECENT_STR_PATHANDFILE1"));
                Assert.Equal("\\A\\W2.STR", FPProIni.Instance.GetString("SYSTEM", "RECENT_STR_PATHANDFILE2"));
                Assert.Equal("", FPProIni.Instance.GetString("SYSTEM", "RECENT_STR_PATHANDFILE3"));
                // W1 was opened twice, so UsesNumber is 2; its row is keyed by the path relative
                // to root, with no leading backslash.
                Assert.Equal(2L, db.Scalar("SELECT UsesNumber FROM str_names WHERE NomeFile = 'A\\\\W1.STR'"));

                var recent = new BOFileHeader().GetAllStructure(root, GenericConstants.ROOT_RECENT_DIRECTORYTAG, false);
                Assert.Equal(2, recent.Count);
                var mostUsed = new BOFileHeader().GetAllStructure(root, GenericConstants.ROOT_MOSTUSED_DIRECTORYTAG, false);
                Assert.Equal(2, mostUsed.Count);
                // W1, with 2 uses against 1 for W2, is listed first.
                Assert.EndsWith("W1.STR", mostUsed[0].FH_FileName);

                int flag;
                Assert.True(util.setStrBlkFavorite(root, a, "W2.STR", false, out flag));
                // setStrBlkFavorite toggles the flag and returns the new state in flag, 1 after
                // this first call.
                Assert.Equal(1, flag);
                var favourites = new BOFileHeader().GetAllStructure(root, GenericConstants.ROOT_FAVORITE_DIRECTORYTAG, false);
                Assert.EndsWith("W2.STR", Assert.Single(favourites).FH_FileName);
                // The favourite mark also shows in the folder's own listing.
                Assert.True(new BOFileHeader().GetAllStructure(root, a, false).Single(f => f.FH_FileName == "W2.STR").FH_Favorite);

                // Setting it again takes the favourite away.
                Assert.True(util.setStrBlkFavorite(root, a, "W2.STR", false, out flag));
                Assert.Equal(0, flag);
                Assert.Empty(new BOFileHeader().GetAllStructure(root, GenericConstants.ROOT_FAVORITE_DIRECTORYTAG, false));
            }
        }

        [Fact]
        public void BlockUse_IsCountedInBlkNames_AndListedAmongTheMostUsedBlocks()
        {
            using (var db = new ArchiviTestDb("fp_test_norrerex"))
            {
                string root = MakeTree(db.Dir);
                var util = new BOUtility();

                // The first use inserts the block's record, as loading it from the dialog does.
                util.UpdateRecentAndUsesNumber(root, root + "\\A", "B1.BLK", true);
                util.UpdateRecentAndUsesNumber(root, root + "\\A", "B1.BLK", true);
                // Two calls give 2, and block uses leave str_names untouched.
                Assert.Equal(2L, db.Scalar("SELECT UsesNumber FROM blk_names WHERE NomeFile = 'A\\\\B1.BLK'"));
                Assert.Equal(0L, db.Scalar("SELECT COUNT(*) FROM str_names"));
                // With true the most used branch lists blocks.
                Assert.EndsWith("B1.BLK", Assert.Single(new BOFileHeader().GetAllStructure(root, GenericConstants.ROOT_MOSTUSED_DIRECTORYTAG, true)).FH_FileName);
            }
        }

        [Fact]
        public void FileOperations_MoveTheFilesAndTheirDatabaseRows()
        {
            using (var db = new ArchiviTestDb("fp_test_norrerex"))
            {
                string root = MakeTree(db.Dir);
                string a = root + "\\A";
                var util = new BOUtility();
                // Rows are seeded first so that the file operations have rows to carry with them.
                db.Insert("INSERT INTO str_names (NomeFile, UniqueName, Descrizione, FlussoProduttivo) VALUES ('A\\\\W1.STR', 'U-W1', 'Window one', 'F1')");
                db.Insert("INSERT INTO blk_names (NomeFile, BlkGroup, CodiceLiv1, MetaData) VALUES ('A\\\\B1.BLK', 'G', 7, 'm')");

                // RenameFile returns 1, moves the file into another folder and rekeys its row,
                // which keeps its UniqueName.
                Assert.Equal(1, util.RenameFile(a + "\\W1.STR", root + "\\B\\W9.STR", false, root));
                Assert.True(File.Exists(Path.Combine(root, "B", "W9.STR")));
                Assert.False(File.Exists(Path.Combine(root, "A", "W1.STR")));
                Assert.Equal("U-W1", db.Scalar("SELECT UniqueName FROM str_names WHERE NomeFile = 'B\\\\W9.STR'"));

                // Renaming onto an existing file or from a missing one changes nothing.
                Assert.Equal(-1, util.RenameFile(a + "\\W2.STR", root + "\\B\\W9.STR", false, root));
                // -1 is returned when the target exists and -2 when the source does not.
                Assert.Equal(-2, util.RenameFile(a + "\\NONE.STR", root + "\\B\\W8.STR", false, root));

                // CopyFile keeps the source and copies the block row, CodiceLiv1 7 included, under
                // the new key; copying onto the copy again gives -1.
                Assert.Equal(1, util.CopyFile(a + "\\B1.BLK", root + "\\B\\B2.BLK", false, true, root));
                Assert.True(File.Exists(Path.Combine(root, "A", "B1.BLK")));
                Assert.Equal(7L, db.Scalar("SELECT CodiceLiv1 FROM blk_names WHERE NomeFile = 'B\\\\B2.BLK'"));
                Assert.Equal(-1, util.CopyFile(a + "\\B1.BLK", root + "\\B\\B2.BLK", false, true, root));

                // DeleteFile is given both the full path and the key relative to root, and removes
                // the file and its row.
                util.DeleteFile(root + "\\B\\W9.STR", "B\\W9.STR", false);
                Assert.False(File.Exists(Path.Combine(root, "B", "W9.STR")));
                Assert.Equal(0L, db.Scalar("SELECT COUNT(*) FROM str_names WHERE NomeFile = 'B\\\\W9.STR'"));
            }
        }

        [Fact]
        public void FlowsLocksAndBlockTypes_ComeFromTheDatabase()
        {
            using (var db = new ArchiviTestDb("fp_test_norrerex"))
            {
                db.Insert("INSERT INTO flussi_produttivi (Codice, Descrizione) VALUES ('F1', 'Cutting'), ('F2', 'Welding')");
                db.Insert("INSERT INTO blk_root_lk (Percorso) VALUES ('\\\\LOCKED')");
                db.Insert("INSERT INTO tipi_blocchi (Codice, Descrizione) VALUES (20, 'Corner'), (10, 'Door')");
                var util = new BOUtility();

                string flow;
                // The flows come back in code order, and the out value is the description of the
                // code passed in, F2 here.
                var flows = util.FlussoProduttivoRefresh("F2", out flow);
                Assert.Equal(new[] { "F1", "F2" }, flows.Select(f => f.Codice).ToArray());
                Assert.Equal("Welding", flow);

                // A group is locked with every folder under it, for blocks only.
                Assert.True(util.IsGroupLocked("C:\\Blk\\LOCKED\\Sub", "C:\\Blk", true));
                Assert.False(util.IsGroupLocked("C:\\Blk\\OPEN", "C:\\Blk", true));
                // The folder holds the locked path, yet false means a structure, so no lock
                // applies.
                Assert.False(util.IsGroupLocked("C:\\Blk\\LOCKED", "C:\\Blk", false));

                // The blank entry comes first, then the types in code order.
                var types = util.GetTipiBlocchiProfili();
                Assert.Equal(new[] { " ", "Door", "Corner" }, types.Select(t => t.TipoBlocco).ToArray());
            }
        }

        [Fact]
        public void WindowFilter_AppliedAgain_StartsFromTheFullList()
        {
            using (new FpProIniFile("[SYSTEM]\r\nSTART_PATH={DIR}\r\nLOG_PATH={DIR}/log\r\n"))
            {
                var vm = new NorreRex.ViewModel.FppLoadSave.MainLoadSaveViewModel();
                vm.FileNames = new AsyncObservableCollection<FileHeaderClass>(new[] { "A1.STR", "B1.STR", "AB.STR" }.Select(n => new FileHeaderClass(n, "str", false)));
                // Applying A, then B, then A must give what A alone gives, so each filter starts
                // again from the full list.
                foreach (string filter in new[] { "A", "B", "A" })
                {
                    vm.FilterName = filter;
                    vm._ApplicaFiltroCommand();
                }
                Assert.Equal(new[] { "A1.STR", "AB.STR" }, vm.FileNames.Select(f => f.FH_FileName).ToArray());
            }
        }

        [Fact]
        public void FileTypedInTheName_IsSelectedEvenAfterALongerNameThatStartsTheSame()
        {
            using (new FpProIniFile("[SYSTEM]\r\nSTART_PATH={DIR}\r\nLOG_PATH={DIR}/log\r\n"))
            {
                var files = new AsyncObservableCollection<FileHeaderClass>(new[] { "ABC.STR", "AB.STR" }.Select(n => new FileHeaderClass(n, "str", false)));
                var util = new BOUtility();
                Assert.Equal("AB.STR", util.GetSelectedStructureFileNameFromFileName(files, "AB").FH_FileName);
                // AB picks AB.STR although ABC.STR comes first; with only A, the first listed
                // name, ABC.STR, is picked.
                Assert.Equal("ABC.STR", util.GetSelectedStructureFileNameFromFileName(files, "A").FH_FileName);
            }
        }

        [Fact]
        public void FileList_BuiltBeforeTheWindowHasAContext_ReportsChangesMadeUnderOne()
        {
            // The caller's context is saved here and put back in finally, so that the change does
            // not reach later tests.
            SynchronizationContext previous = SynchronizationContext.Current;
            try
            {
                // The window's list is made before the dispatcher runs; a folder is chosen later,
                // while it runs.
                SynchronizationContext.SetSynchronizationContext(null);
                var files = new AsyncObservableCollection<FileHeaderClass>();
                SynchronizationContext.SetSynchronizationContext(new SynchronizationContext());
                int changes = 0;
                files.CollectionChanged += (s, e) => changes++;
                files.Add(new FileHeaderClass("A1.STR", "str", false));
                // A single Add raises exactly one CollectionChanged, although the list was built
                // with no context.
                Assert.Equal(1, changes);
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(previous);
            }
        }
    }
}
