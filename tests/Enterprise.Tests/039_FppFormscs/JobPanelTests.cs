/*
 * Tests of DlgJobPanel as a hosted panel. Each test puts it on a shown Form, passes it the form's
 * handle, and calls its Call* methods with a job name. Some tests set up a JaldaZa test database
 * and a local Anfit server first. The report calls are checked through the job they set, and the
 * WPF calls through the FileNotFoundException for PresentationFramework that each one throws.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AnfitService;
using DorraLor.FpPro.Dal_m;
using Enterprise.Tests.JaldaZa;
using FppForms_cs;
using JaldaZa.BO;
using Xunit;

namespace Enterprise.Tests.FppFormscs
{
    /// <summary>
    /// The job panel as the native host uses it: created on a window, then its Call* methods with
    /// the job. Under Mono the WPF windows the calls open cannot load, so those calls are followed
    /// up to the window they construct.
    /// </summary>
    public class JobPanelTests
    {
        private const string AnfitUrl = "http://127.0.0.1:8731/anfit/";

        /// <summary>
        /// The panel fills a shown form and is given the form's handle before use. The form is
        /// closed and disposed afterwards, even when use returns early.
        /// </summary>
        private static void OnAForm(Action<DlgJobPanel> use)
        {
            using (var form = new Form())
            {
                var panel = new DlgJobPanel { Dock = DockStyle.Fill };
                form.Controls.Add(panel);
                form.Show();
                panel.setParentWnd(form.Handle);
                use(panel);
                form.Close();
            }
        }

        [Fact]
        public void Panel_SetsUpItsJobListFromTheSettings_AndClearsIt()
        {
            OnAForm(panel =>
            {
                var list = panel.Controls.OfType<ListView>().Single();
                Assert.Equal(new[] { "Item", "Index", "Label", "Computed", "Description" }, list.Columns.Cast<ColumnHeader>().Select(c => c.Text));
                // No icon sizes in the registry: the defaults.
                Assert.Equal(240, list.LargeImageList.ImageSize.Width);
                Assert.Equal(32, list.SmallImageList.ImageSize.Width);
                panel.Clear();
                Assert.Empty(list.Items);
            });
        }

        [Fact]
        public void CallFppCallWS_AnswersTheAnfitLabelOfTheJobItems()
        {
            // The test database carries ANFIT_URL pointing at the local server started on the next
            // line.
            using (new JaldaZaTestDb("ANFIT_URL=" + AnfitUrl + "\r\n"))
            using (new AnfitServer(AnfitUrl))
            {
                var sel = new SelListaVoci("J1");
                // Each item of J1 is updated with its id structure before the panel is called, so
                // the web service call has the job's items available.
                foreach (var item in sel._fppFileManagerData.JobItemsList)
                    sel.UpdateJobInfo(item.item.ToString(), item.quantity.ToString(), item.length.ToString(), item.height.ToString(),
                                      QueryHandler.GetIdStruct("J1", item.label));
                string label = null;
                OnAForm(panel => label = panel.CallFppCallWS("J1", "B", FppCallWS.FppWSType.Anfit));
                // The label is the one the local Anfit server answered for job J1.
                Assert.Equal("ANFIT-J1-1-1.68", label);
            }
        }

        [Fact]
        public void ReportCalls_SetTheJob_AndReachTheReportWindow()
        {
            using (new JaldaZaTestDb())
            {
                OnAForm(panel =>
                {
                    // Each report call sets CurrentJob to the job it was given.
                    panel.CallFpReport("J1", null, "CallFpReportJxStatica");
                    Assert.Equal("J1", DorraLor.FpReport.CurrentJob.JobName);
                    panel.CallFpWorkShop("J2");
                    Assert.Equal("J2", DorraLor.FpReport.CurrentJob.JobName);
                    // The transmittance report logs and rethrows: the report window's WPF panel
                    // cannot load under Mono.
                    var e = Assert.Throws<Exception>(() => panel.CallFpReportTT("J3", null, "x.xml", "uw", "uwm", "ucw", true));
                    Assert.StartsWith("DlgJobPanel - CallFpReportTT ", e.Message);
                    Assert.Contains("DorraLor.FpReport.Forms.MainForm", e.Message);
                    // The job was set before the report window failed to load.
                    Assert.Equal("J3", DorraLor.FpReport.CurrentJob.JobName);
                });
            }
        }

        [Fact]
        public void WpfCalls_BindToTheirWindows_WhichMonoCannotLoad()
        {
            OnAForm(panel =>
            {
                // The ref arguments start with known values.
                string file = "in", path = "in";
                int ret = 7;
                var calls = new Action[]
                {
                    () => panel.CallFppVisualize("J1", "Lists", "/m"),
                    () => panel.CallFppDocCE("J1", ""),
                    () => panel.CallFppLoadSave("/s", "STR", false, false, ref file, ref path, ref ret, ""),
                    () => panel.CallFpContactGP(),
                    () => panel.CallFppStartup("/r"),
                    () => panel.CallFppNodManagement("/n", "/d"),
                    () => panel.CallFpBIM("BIM"),
                    () => panel.CallFpExportBIM(),
                    () => panel.CallFppCompAuto("/d", "S60", "F", "E"),
                    () => panel.CallFppFacXMLInfo("/f.xml", "f", "1", "out.dxf", "/dxf", "/pics", 1, 1, 1, 0, "A4", "10", "", 0,
                                                  1, 1, 1, 1, 1, 10, "1", "10", 5, 1, 1, false, false, 0),
                };
                foreach (var call in calls)
                {
                    // Every call throws a FileNotFoundException whose FileName starts with the
                    // PresentationFramework assembly name.
                    var e = Assert.Throws<FileNotFoundException>(call);
                    Assert.StartsWith("PresentationFramework,", e.FileName);
                }
                // The ref arguments are unchanged, so none of them was written before the throw.
                Assert.Equal(new object[] { "in", "in", 7 }, new object[] { file, path, ret });
            });
        }
    }
}
