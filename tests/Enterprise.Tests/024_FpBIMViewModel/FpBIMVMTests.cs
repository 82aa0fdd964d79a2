using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using Enterprise.Tests.FppArchivi;
using FpBIM.Model;
using FpBIM.ViewModel;
using Xunit;

namespace Enterprise.Tests.FpBIM
{
    public class FpBIMVMTests
    {
        /// <summary>
        /// The IFC viewer: the jobs made from the opened file, an element chosen as a new item
        /// (size and type from its information), the rule that an item needs a label, and the new
        /// job written as a JIF file with each item's series and structure from its STR path and
        /// its size back in millimetres.
        /// </summary>
        [Fact]
        public void ListsTheJobsOfTheFileAndMakesANewJobFromTheChosenItems()
        {
            using (var db = new ArchiviTestDb("fp_test_fpbimvm", "STR_PATH={DIR}/str/\r\nEXPORT_PATH={DIR}/\r\n"))
            {
                string ifc = Path.Combine(db.Dir, "house.ifc");
                File.WriteAllText(ifc, SampleIfc.Text);
                db.Insert("INSERT INTO StatoCommesse (NomeCommessa, IfcFile) VALUES ('JOBIFC', @f)", "@f", ifc);
                db.Insert("INSERT INTO StatoCommesse (NomeCommessa, IfcFile) VALUES ('OTHER', 'other.ifc')");

                FppLogManager.LogManager.InitLog("FpBIM");
                db.UseMessageFiles();
                var vm = new FpBIMVM(ifc);
                Assert.Equal(new[] { "JOBIFC" }, vm.ListReJobs);
                // The model loads in the background.
                while (vm.Worker.IsBusy)
                    Thread.Sleep(20);
                Assert.Equal(1 / 0.3048, vm.IfcData.ModelFactors.OneMeter, 9);

                var info = new ItemInfo();
                info.ListItemsInfo[IdItemsTitle.MISURE] = "10 x 5";
                info.ListItemsInfo[IdItemsTitle.TIPO] = "#100";
                NewItemSelected item = vm.ConvertItemInfoToItemData(info);
                Assert.Equal(new[] { "1", "#100", "10", "5" }, new[] { item.Index, item.Label, item.Width, item.Height });
                Assert.True(vm._Can_AddNewItem(item));
                Assert.False(vm._Can_AddNewItem(new NewItemSelected()));
                Assert.False(vm._Can_AddNewItem(null));

                item.StructPath = db.Dir + "/str/SERIE-A/frame.v2.str";
                vm.ListNewItems.Add(item);
                vm.JobName = "NEWJOB";
                vm.JobDescr = "From IFC";
                bool ended = false;
                vm.IfcToJifEndEvent += (s, e) => ended = true;
                vm.CreateNewJob.Execute(null);

                Assert.True(ended);
                Assert.Equal(Path.Combine(db.Dir, "NEWJOB.JIF"), vm.JifFileName);
                var lines = File.ReadAllLines(vm.JifFileName);
                Assert.Contains("JOB_NAME=NEWJOB", lines);
                Assert.Contains("IFC_FILE=" + ifc.ToLower(), lines);
                Assert.Contains("STYLE_SERIE=\\SERIE-A", lines);
                Assert.Contains("STYLE_NAME=frame", lines);
                Assert.Contains("IFC_ID =#100", lines);
                double width = double.Parse(lines.Single(l => l.StartsWith("STYLE_WIDTH=")).Substring(12), CultureInfo.CurrentCulture);
                double height = double.Parse(lines.Single(l => l.StartsWith("STYLE_HEIGHT=")).Substring(13), CultureInfo.CurrentCulture);
                Assert.Equal(3048, width, 6);
                Assert.Equal(1524, height, 6);
            }
        }
    }
}
