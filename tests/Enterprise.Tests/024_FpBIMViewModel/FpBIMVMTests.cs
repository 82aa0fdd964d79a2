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
        /// The IFC viewer: the jobs made from the opened file, the model's windows and doors once the
        /// load completes, the IFC ids of a related job chosen, an element picked as a new item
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
                long job = db.Insert("INSERT INTO StatoCommesse (NomeCommessa, IfcFile) VALUES ('JOBIFC', @f)", "@f", ifc);
                db.Insert("INSERT INTO stato_commesse_strutture (stato_commesse_id, label, IfcID) VALUES (@j, '1', '#101')", "@j", job);
                db.Insert("INSERT INTO StatoCommesse (NomeCommessa, IfcFile) VALUES ('OTHER', 'other.ifc')");

                FppLogManager.LogManager.InitLog("FpBIM");
                db.UseMessageFiles();
                var vm = new FpBIMVM(ifc);
                Assert.Equal(new[] { "JOBIFC" }, vm.ListReJobs);
                // The model loads in the background; its windows and doors reach the view when it ends.
                Assert.True(SpinWait.SpinUntil(() => vm.ListIfcItems.Count == 3, 10000));
                Assert.Equal(1 / 0.3048, vm.IfcData.ModelFactors.OneMeter, 9);
                vm.SelectedJob = "JOBIFC";
                vm.JobSelectionChange.Execute(null);
                Assert.Equal(new[] { "#101" }, vm.ListJobIfcIDs);

                vm.ItemInfoData = vm.ListIfcItems.Single(i => i.ListItemsInfo[IdItemsTitle.TIPO] == "#102");
                NewItemSelected item = vm.CurrSelItemData;
                Assert.Equal(new[] { "1", "#102", "3", "7" }, new[] { item.Index, item.Label, item.Width, item.Height });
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
                Assert.Contains("IFC_ID =#102", lines);
                double width = double.Parse(lines.Single(l => l.StartsWith("STYLE_WIDTH=")).Substring(12), CultureInfo.CurrentCulture);
                double height = double.Parse(lines.Single(l => l.StartsWith("STYLE_HEIGHT=")).Substring(13), CultureInfo.CurrentCulture);
                Assert.Equal(914.4, width, 6);
                Assert.Equal(2133.6, height, 6);
            }
        }
    }
}
