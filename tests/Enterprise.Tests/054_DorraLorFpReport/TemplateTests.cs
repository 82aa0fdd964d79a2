/*
 * Writes small .frpx templates into a temporary START_PATH and checks the body heights Template
 * works out from them on a 297 mm page. The first page loses the header, the footer and the top
 * and bottom margins. Later pages lose the page header plus 5, the footer and the same margins. It
 * also covers stepping between templates, the bar code in the first-page header, and the exception
 * raised when no template exists.
 */
using System.IO;
using System.Text.RegularExpressions;
using BrareRel;
using C1.C1Preview;
using DorraLor.Core.FPPro;
using DorraLor.FpReport;
using Xunit;

namespace Enterprise.Tests.DorraLorFpReport
{
    /// <summary>
    /// The page templates (.frpx) under StartPath\fpreport\Data\Report: the user's reportpers.frpx
    /// wins over the shipped report.frpx, and the body heights follow its header, footer and margins.
    /// </summary>
    public class TemplateTests
    {
        /// <summary>
        /// A minimal template: Margin 10,8,10,12, a page header 30 high, and header and footer of
        /// the given heights, each with a one-cell table; headerText changes only the header's
        /// cell, which the bar code test uses.
        /// </summary>
        private static string Frpx(int headerHeight, int footerHeight, string headerText = "Job")
        {
            const string table = "<Table ShowGridLines='false'><Style/><GridStyle><Line Width='1mm' Color='Black' DashStyle='Solid'/></GridStyle>" +
                                 "<ColumnDefinitions><Col Width='100%'/></ColumnDefinitions>" +
                                 "<TableRow Height='5'><TableCell><Text>Job</Text></TableCell></TableRow></Table>";
            return "<Report Margin='10,8,10,12'><Style><Font Family='Arial' Size='8' Style='Regular'/></Style>" +
                   "<Header Height='" + headerHeight + "'>" + table.Replace(">Job<", ">" + headerText + "<") + "</Header>" +
                   "<PageHeader Height='30'>" + table + "</PageHeader>" +
                   "<Footer Height='" + footerHeight + "'>" + table + "</Footer></Report>";
        }

        /// <summary>
        /// The same template with a bottom border on its sections and tables, as rendering them needs.
        /// </summary>
        private static string Bordered(string frpx)
        {
            // The first Replace fills each table's empty Style; the second matches a section's
            // opening tag followed directly by its table, and gives the section itself the border.
            const string style = "<Style><Borders><Bottom><Line Width='1mm' Color='Black' DashStyle='Solid'/></Bottom></Borders></Style>";
            return frpx.Replace("<Style/>", style).Replace("'><Table", "'>" + style + "<Table");
        }

        [Fact]
        public void Default_LoadsThePersonalTemplateFirst()
        {
            using (var ini = new FpProIniFile("[SYSTEM]\r\nSTART_PATH={DIR}\r\n"))
            {
                // FPProIni reads START_PATH from the temporary INI, so this folder lies inside the
                // test's own directory.
                string folder = Path.Combine(FPProIni.System.StartPath, @"fpreport\Data\Report\");
                Directory.CreateDirectory(folder);
                File.WriteAllText(Path.Combine(folder, "report.frpx"), Frpx(40, 20));

                Template shipped = Template.Default(new C1PrintDocument());
                // Header 40, footer 20, top 8 and bottom 12: 297 - 80 = 217.
                Assert.Equal(297 - (40 + 20 + 8 + 12), shipped.BodyHeightFirstPage);
                // Page header 30 plus 5, footer 20 and margins 8 and 12: 297 - 75 = 222.
                Assert.Equal(297 - (30 + 5 + 20 + 8 + 12), shipped.BodyHeightDefaultPage);

                // Once reportpers.frpx exists it is loaded instead: 297 - (60 + 10 + 8 + 12) =
                // 207.
                File.WriteAllText(Path.Combine(folder, "reportpers.frpx"), Frpx(60, 10));
                Template personal = Template.Default(new C1PrintDocument());
                Assert.Equal(297 - (60 + 10 + 8 + 12), personal.BodyHeightFirstPage);
            }
        }

        [Fact]
        public void Default_LoadsTheShippedTemplate()
        {
            // The shipped fpreport folder (054 Data/fpreport) is copied to the output, laid out as under START_PATH.
            using (var ini = new FpProIniFile("[SYSTEM]\r\nSTART_PATH=" + System.AppDomain.CurrentDomain.BaseDirectory + "\r\n"))
            {
                Template shipped = Template.Default(new C1PrintDocument());
                Assert.Equal(297 - (15 + 5 + 10 + 10), shipped.BodyHeightFirstPage);
                Assert.Equal(297 - (5 + 5 + 5 + 10 + 10), shipped.BodyHeightDefaultPage);
            }
        }

        [Fact]
        public void Default_PageHeaderWithoutTable_Loads()
        {
            using (var ini = new FpProIniFile("[SYSTEM]\r\nSTART_PATH={DIR}\r\n"))
            {
                string folder = Path.Combine(FPProIni.System.StartPath, @"fpreport\Data\Report\");
                Directory.CreateDirectory(folder);
                // The lazy .*? stops at the first closing tag and leaves an empty page header; the
                // expected height does not change, so the 5 does not come from its table.
                File.WriteAllText(Path.Combine(folder, "report.frpx"), Regex.Replace(Frpx(40, 20), "<PageHeader Height='30'>.*?</PageHeader>", "<PageHeader Height='30'/>"));

                Assert.Equal(297 - (30 + 5 + 20 + 8 + 12), Template.Default(new C1PrintDocument()).BodyHeightDefaultPage);
            }
        }

        [Fact]
        public void GetPreviousReport_AfterNext_ShowsTheFirstTemplateAgain()
        {
            using (var ini = new FpProIniFile("[SYSTEM]\r\nSTART_PATH={DIR}\r\n"))
            {
                // This constructor reads fpreport\templates; the three files differ only in header
                // height, so the first-page height tells them apart.
                string folder = Path.Combine(FPProIni.System.StartPath, @"fpreport\templates");
                Directory.CreateDirectory(folder);
                File.WriteAllText(Path.Combine(folder, "a.frpx"), Bordered(Frpx(40, 20)));
                File.WriteAllText(Path.Combine(folder, "b.frpx"), Bordered(Frpx(50, 20)));
                File.WriteAllText(Path.Combine(folder, "c.frpx"), Bordered(Frpx(60, 20)));

                var browser = new Template(new C1PrintDocument());
                int first = browser.BodyHeightFirstPage;
                browser.GetNextReport();
                Assert.NotEqual(first, browser.BodyHeightFirstPage);
                // Going back after one step forward returns to the starting template.
                browser.GetPreviousReport();
                Assert.Equal(first, browser.BodyHeightFirstPage);
            }
        }

        [Fact]
        public void RenderFisrtPage_BarcodeWithoutItemList_ShowsTheZeroBarcode()
        {
            // SHOW_BARCODE is on, and the header cell reads textbarcode, which rendering is
            // expected to turn into an encoded bar code.
            using (var ini = new FpProIniFile("[SYSTEM]\r\nSTART_PATH={DIR}\r\n[GENERAL]\r\nSHOW_BARCODE=YES\r\n"))
            {
                var oldLst = CurrentJob.LSTItems;
                try
                {
                    // With no item list there is no bar code to take, so the encoded one must be
                    // twelve zeros.
                    CurrentJob.LSTItems = null;
                    string folder = Path.Combine(FPProIni.System.StartPath, @"fpreport\Data\Report\");
                    Directory.CreateDirectory(folder);
                    File.WriteAllText(Path.Combine(folder, "report.frpx"), Bordered(Frpx(40, 20, "textbarcode")));

                    var doc = new C1PrintDocument();
                    Template.Default(doc).RenderFisrtPage();
                    // The first page's header is the rendered table, and its cell 0,0 holds the
                    // encoded text.
                    Assert.Equal(FppUtility.CodificaBC("000000000000", 0), ((RenderTable)doc.PageLayouts.FirstPage.PageHeader).Cells[0, 0].Text);
                }
                finally
                {
                    CurrentJob.LSTItems = oldLst;
                }
            }
        }

        [Fact]
        public void Default_WithoutTemplates_Throws()
        {
            using (var ini = new FpProIniFile("[SYSTEM]\r\nSTART_PATH={DIR}\r\n"))
            {
                // The folder exists but holds neither reportpers.frpx nor report.frpx, so Default
                // throws FileNotFoundException.
                Directory.CreateDirectory(Path.Combine(FPProIni.System.StartPath, @"fpreport\Data\Report\"));
                Assert.Throws<FileNotFoundException>(() => Template.Default(new C1PrintDocument()));
            }
        }
    }
}
