using DorraLor.Core.FPPro;
using Xunit;

namespace Enterprise.Tests.DorraLorFpReport
{
    /// <summary>
    /// The sections-per-page box of the option panel (MainMenuExp, WPF: it does not load here):
    /// its Save button writes FPProIni.General.MaxSectPerPage, and the panel's Init fills the box
    /// back from it, which the sections list and the workshop PDFs then read.
    /// </summary>
    public class MainMenuExpTests
    {
        [Fact]
        public void SectionsPerPage_ReadsBackWhatTheBoxSaved_Else4()
        {
            using (var ini = new FpProIniFile("[GENERAL]\r\n"))
            {
                Assert.Equal(4, FPProIni.General.MaxSectPerPage);
                FPProIni.General.MaxSectPerPage = 6;
                Assert.Equal(6, FPProIni.General.MaxSectPerPage);
                Assert.Contains("JOB_SHOW_MAXN_SECTIONS_PER_PAGE=6", ini.Text);
            }
        }
    }
}
