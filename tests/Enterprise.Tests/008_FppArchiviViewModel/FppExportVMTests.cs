using System.IO;
using System.Linq;
using FppArchivi.Model.FppExport;
using FppArchivi.ViewModel.FppExport;
using Xunit;

namespace Enterprise.Tests.FppArchivi
{
    public class FppExportVMTests
    {
        /// <summary>
        /// The driver export dialog's view-model: the lists it loads, the lock-job choice it
        /// offers (only for a job with a unique id that is not exported, not in a lot and has a
        /// driver that is not open), and Ok writing the active list and closing.
        /// </summary>
        [Fact]
        public void LoadsTheDriverListsOffersTheLockAndWritesTheActiveListOnOk()
        {
            using (var ini = new FpProIniFile("[SYSTEM]\r\nLOG_PATH={DIR}/logs\r\nPRESENT_MACHINE=CNC1\r\n"))
            {
                string drv = DriversFolder(ini);
                File.WriteAllText(Path.Combine(drv, "opendrv.cfg"), "DRVA");

                var vm = new FppExportVM();
                vm.LoadData(new FppExportMCommonData { DriversFilesPath = drv, JobWithUniqueId = true, LockedStateMod = true });
                Assert.Equal(new[] { "DRVA", "DRVB" }, vm.DriversList.Select(d => d.Name));
                Assert.Equal(2, vm.DriversListAll.Count);
                Assert.Equal("CNC1", vm.SelectedMachine);
                Assert.True(vm.IsLockModEnable);
                Assert.True(vm.IsLockModSelected);

                var exported = new FppExportVM();
                exported.LoadData(new FppExportMCommonData { DriversFilesPath = drv, JobWithUniqueId = true, IsExported = true });
                Assert.False(exported.IsLockModEnable);

                bool closed = false;
                vm.CloseAction = () => closed = true;
                vm.DriversList[1].IsChecked = false;
                vm.OkCommand.Execute(null);
                Assert.True(closed);
                Assert.Equal("DRVA;", File.ReadAllText(Path.Combine(drv, "listadrv.cfg")));
            }
        }

        /// <summary>
        /// The drivers configuration: Cancel brings back the checks of the last load, Save keeps
        /// only the checked drivers in the configured list that the export offers.
        /// </summary>
        [Fact]
        public void CancelRestoresTheConfigurationAndSaveKeepsTheCheckedDrivers()
        {
            using (var ini = new FpProIniFile("[SYSTEM]\r\nLOG_PATH={DIR}/logs\r\n"))
            {
                string drv = DriversFolder(ini);

                var vm = new FppExportVM();
                vm.LoadData(new FppExportMCommonData { DriversFilesPath = drv });
                vm.DeselectAllDrvCommand.Execute(null);
                vm.CancelAllDrvCommand.Execute(null);
                Assert.All(vm.DriversListAll, d => Assert.True(d.IsChecked));

                vm.DriversListAll.Single(d => d.Name == "DRVB").IsChecked = false;
                vm.SaveAllDrvCommand.Execute(null);
                Assert.Equal(new[] { "DRVA" }, vm.DriversList.Select(d => d.Name));
            }
        }

        /// <summary>
        /// A drivers folder with DRVA and DRVB, both active.
        /// </summary>
        private static string DriversFolder(FpProIniFile ini)
        {
            string drv = Path.Combine(ini.Dir, "drv");
            Directory.CreateDirectory(drv);
            File.WriteAllText(Path.Combine(drv, "listadrv.cfg"), "DRVA;DRVB;");
            File.WriteAllText(Path.Combine(drv, "DRVA.CMD"), "A");
            File.WriteAllText(Path.Combine(drv, "DRVB.CMD"), "B");
            return drv;
        }
    }
}
