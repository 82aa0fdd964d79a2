/*
 * Tests of MainForm's menu and tabs. They cover the about box, an editor for creating a check that
 * fills its combo boxes from saved records, and the closing of open tabs that depend on a phase
 * when that phase is deleted. Records are saved through Data before the menu is clicked. Results
 * are read back both from the grids and from the data source.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DorraLor.Core.Device;
using DorraLor.DLKData;
using DorraLor.FPQuality.Controls.Check;
using Xunit;

namespace Enterprise.Tests.FPQuality
{
    public class MainFormTests : QualityTestBase
    {
        [Fact]
        public void AboutBoxShowsTheKeyEdition()
        {
            string hardLock = null;
            using (MessageBoxAnswer about = new MessageBoxAnswer(DialogResult.OK, "AboutBoxForm"))
            {
                // The label is read inside Inspect while the about form is up. The assertion runs
                // only after the using block ends.
                about.Inspect = form => hardLock = Find<Label>(form, "lblHardLock").Text;
                ClickMenu("tiInfoAbout");
                Assert.True(about.Shown);
            }
            Assert.Equal("FPPRO - FULL", hardLock);
        }

        [Fact]
        public void OpenTabsFollowADeletedPhase()
        {
            IJobQualityProductionPhase phase = Data.CreateJobQualityPhase();
            phase.Name = "Assembly";
            phase.Save();
            IJobQualityProductionCheck check = Data.CreateJobQualityCheck();
            check.Name = "Gaps";
            check.Phase = phase;
            check.Save();

            // The phase list, its check list and an editor of the phase are open together.
            ClickMenu("tiViewPhase");
            Control phases = Current;
            SelectRow(phases, "Assembly");
            // Opening the check list of the selected phase adds a tab and moves Current to it.
            ClickTool(phases, "bindingNavigatorCheckItem");
            Assert.IsType<ViewCheckByPhaseControl>(Current);
            Assert.Equal(new[] { "Gaps" }, GridTexts(Current));
            // Each new tab becomes Current, so the phase list tab is selected again before every
            // row selection and tool click on it.
            Tabs.SelectedIndex = 0;
            SelectRow(phases, "Assembly");
            ClickTool(phases, "bindingNavigatorEditItem");
            // There are three tabs: the phase list, its check list and the phase editor.
            Assert.Equal(3, Tabs.TabPages.Count);

            Tabs.SelectedIndex = 0;
            SelectRow(phases, "Assembly");
            using (MessageBoxAnswer answer = new MessageBoxAnswer(DialogResult.Yes))
                ClickTool(phases, "bindingNavigatorDeleteItem");
            // Deleting the phase leaves one tab, so both the check list and the editor that
            // depended on it were closed.
            Assert.Single(Tabs.TabPages);
            Assert.Empty(GridTexts(phases));
        }

        [Fact]
        public void CheckIsCreatedWithItsRecordsAndListedByPhase()
        {
            DLKitDataSource data = Data;
            IJobQualityProductionPhase phase = data.CreateJobQualityPhase(); phase.Name = "Assembly"; phase.Save();
            IJobQualityProductionFeature feature = data.CreateJobQualityFeature(); feature.Name = "Gap"; feature.Save();
            IJobQualityProductionAcceptance acceptance = data.CreateJobQualityAcceptance(); acceptance.Name = "2 mm"; acceptance.Save();
            IJobQualityProductionDocument document = data.CreateJobQualityDocument(); document.Name = "Manual"; document.Save();
            IJobQualityProductionUtensil utensil = data.CreateJobQualityUtensil(); utensil.Name = "Gauge"; utensil.Save();
            IJobQualityProductionSampling sampling = data.CreateJobQualitySampling(); sampling.Name = "All"; sampling.Save();

            ClickMenu("tiCreateCheck");
            Control edit = Current;
            Find<TextBox>(edit, "tbName").Text = "Gaps";
            // Each combo box takes its last item. On an empty combo this sets SelectedIndex to -1,
            // which leaves it with no selection.
            foreach (string combo in new[] { "cbTypology", "cbFeature", "cbDocument", "cbAcceptance", "cbSampling", "cbUtensil", "cbPhase" })
                Find<ComboBox>(edit, combo).SelectedIndex = Find<ComboBox>(edit, combo).Items.Count - 1;
            Click(edit, "bAccept");

            IJobQualityProductionCheck saved = data.GetJobQualityCheck().Single();
            Assert.Equal("Gaps", saved.Name);
            // The link is checked from both sides: the check has the phase, and the phase lists
            // the check.
            Assert.True(saved.HasPhase(phase));
            Assert.Equal("Gap", saved.Feature.Name);
            Assert.Equal("Gauge", saved.Utensil.Name);
            Assert.Equal(new[] { "Gaps" }, phase.Checks.Select(c => c.Name));

            ClickMenu("tiViewCheck");
            Assert.Equal(new[] { "Gaps" }, GridTexts(Current));
        }
    }
}
