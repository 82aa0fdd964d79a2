using System.IO;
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
        private static string Frpx(int headerHeight, int footerHeight)
        {
            const string table = "<Table ShowGridLines='false'><Style/><GridStyle><Line Width='1mm' Color='Black' DashStyle='Solid'/></GridStyle>" +
                                 "<ColumnDefinitions><Col Width='100%'/></ColumnDefinitions>" +
                                 "<TableRow Height='5'><TableCell><Text>Job</Text></TableCell></TableRow></Table>";
            return "<Report Margin='10,8,10,12'><Style><Font Family='Arial' Size='8' Style='Regular'/></Style>" +
                   "<Header Height='" + headerHeight + "'>" + table + "</Header>" +
                   "<PageHeader Height='30'>" + table + "</PageHeader>" +
                   "<Footer Height='" + footerHeight + "'>" + table + "</Footer></Report>";
        }

        [Fact]
        public void Default_LoadsThePersonalTemplateFirst()
        {
            using (var ini = new FpProIniFile("[SYSTEM]\r\nSTART_PATH={DIR}\r\n"))
            {
                string folder = Path.Combine(FPProIni.System.StartPath, @"fpreport\Data\Report\");
                Directory.CreateDirectory(folder);
                File.WriteAllText(Path.Combine(folder, "report.frpx"), Frpx(40, 20));

                Template shipped = Template.Default(new C1PrintDocument());
                Assert.Equal(297 - (40 + 20 + 8 + 12), shipped.BodyHeightFirstPage);
                Assert.Equal(297 - (30 + 5 + 20 + 8 + 12), shipped.BodyHeightDefaultPage);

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
        public void Default_WithoutTemplates_Throws()
        {
            using (var ini = new FpProIniFile("[SYSTEM]\r\nSTART_PATH={DIR}\r\n"))
            {
                Directory.CreateDirectory(Path.Combine(FPProIni.System.StartPath, @"fpreport\Data\Report\"));
                Assert.Throws<FileNotFoundException>(() => Template.Default(new C1PrintDocument()));
            }
        }
    }
}
