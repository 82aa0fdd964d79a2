using System.Collections.Generic;
using System.IO;
using System.Linq;
using FppArchivi.Model.FppExport;
using Xunit;

namespace Enterprise.Tests.FppArchivi
{
    public class FppExportMTests
    {
        /// <summary>
        /// The driver export dialog's lists: the drivers of the configuration list with the active
        /// ones checked, every driver of the folder, the saved configuration with its DRVCALLS.CFG,
        /// and the generated active list.
        /// </summary>
        [Fact]
        public void ReadsUpdatesSavesAndGeneratesTheDriverLists()
        {
            using (var dir = new TempDir())
            {
                dir.File("listadrv.cfg", "DRVA;DRVB;");
                dir.File("opendrv.cfg", "DRVA|DRVB");
                dir.File("DRVA.CMD", "CALL A");
                dir.File("DRVB.CMD", "CALL B");
                dir.File("DRVC.CMD", "CALL C");

                var model = new FppExportM(new FppExportMCommonData { DriversFilesPath = dir.Path });

                // The configuration list starts as a copy of the active one.
                Assert.Equal("DRVA;DRVB;", File.ReadAllText(Path.Combine(dir.Path, "_listadrv.cfg")));
                Assert.True(model.AllOpenDrivers());

                var all = model.GetAllDrivers().OrderBy(d => d.Name).ToList();
                Assert.Equal(new[] { "DRVA", "DRVB", "DRVC" }, all.Select(d => d.Name));
                Assert.Equal(new[] { true, true, false }, all.Select(d => d.IsChecked));

                model.SaveDriversList(new List<string> { "DRVA", "DRVC" });
                Assert.Equal("DRVA;DRVC;", File.ReadAllText(Path.Combine(dir.Path, "_listadrv.cfg")));
                Assert.Equal("DRVA;DRVB;", File.ReadAllText(Path.Combine(dir.Path, "listadrv.cfg")));
                Assert.Equal("CALL A\r\nCALL C\r\n", File.ReadAllText(Path.Combine(dir.Path, "DRVCALLS.CFG")).Replace("\r\n", "\n").Replace("\n", "\r\n"));
                Assert.False(File.Exists(Path.Combine(dir.Path, "~listadrv.cfg")));

                // Configured drivers, checked when active.
                var selected = model.UpdateDriversList();
                Assert.Equal(new[] { "DRVA", "DRVC" }, selected.Select(d => d.Name));
                Assert.Equal(new[] { true, false }, selected.Select(d => d.IsChecked));

                selected[1].IsChecked = true;
                model.GenerateDriversList(selected);
                Assert.Equal("DRVA;DRVC;", File.ReadAllText(Path.Combine(dir.Path, "listadrv.cfg")));
                // DRVC is active but not open.
                Assert.False(model.AllOpenDrivers());
            }
        }

        /// <summary>
        /// Saving a configuration that names a driver without its .CMD file changes nothing: the
        /// active list, the configured list and DRVCALLS.CFG keep what they held.
        /// </summary>
        [Fact]
        public void SavingADriverWithoutItsCommandFileKeepsTheLists()
        {
            using (var ini = new FpProIniFile("[SYSTEM]\r\nLOG_PATH={DIR}/logs\r\n"))
            using (var dir = new TempDir())
            {
                // The export window opens the log before the model can write to it.
                FppLogManager.LogManager.InitLog("FppExport");
                dir.File("listadrv.cfg", "DRVA;DRVB;");
                dir.File("DRVA.CMD", "CALL A");
                dir.File("DRVB.CMD", "CALL B");
                var model = new FppExportM(new FppExportMCommonData { DriversFilesPath = dir.Path });
                model.SaveDriversList(new List<string> { "DRVB" });

                model.SaveDriversList(new List<string> { "DRVA", "DRVX" });

                Assert.Equal("DRVB;", File.ReadAllText(Path.Combine(dir.Path, "_listadrv.cfg")));
                Assert.Equal("DRVA;DRVB;", File.ReadAllText(Path.Combine(dir.Path, "listadrv.cfg")));
                Assert.Equal("CALL B", File.ReadAllText(Path.Combine(dir.Path, "DRVCALLS.CFG")).TrimEnd());
                Assert.False(File.Exists(Path.Combine(dir.Path, "~listadrv.cfg")));
            }
        }
    }
}
