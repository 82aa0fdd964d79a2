/*
 * Tests of the quality editors that link one record to others. Each test saves the records to link
 * through Data, then opens an editor from the menu. It ticks nodes in a tree, presses bLink and
 * then bAccept. It checks the linked tree the editor shows before accepting, and then reads the
 * saved record back through Data to see which links were stored.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DorraLor.DLKData;
using Xunit;

namespace Enterprise.Tests.FPQuality
{
    /// <summary>The editors that link records: a plan's checks and series, a nonconformity's solutions, a check's edit and delete.</summary>
    public class LinkTests : QualityTestBase
    {
        [Fact]
        public void PlanLinksTheChecksOfAPhaseAndItsSeries()
        {
            IJobQualityProductionPhase phase = Data.CreateJobQualityPhase();
            phase.Name = "Assembly";
            phase.Save();
            // Two checks share one phase, so linking that phase alone should bring both into the
            // plan.
            foreach (string name in new[] { "Gaps", "Seals" })
            {
                IJobQualityProductionCheck check = Data.CreateJobQualityCheck();
                check.Name = name;
                check.Phase = phase;
                check.Save();
            }
            // The series go straight into fp_serie with PVC first. The assertion below therefore
            // shows that the tree is not in insertion order: Aluminium comes first and holds S70
            // and S75.
            Sql(QualityDb, "INSERT INTO fp_serie (code, material) VALUES ('S90', 'PVC'), ('S70', 'Aluminium'), ('S75', 'Aluminium')");

            ClickMenu("tiCreatePlan");
            Control edit = Current;
            Find<TextBox>(edit, "tbName").Text = "Windows";
            // A phase ticked without opening it stands for all its checks.
            Find<TreeView>(edit, "tvCheckToLink").Nodes[0].Checked = true;
            // The linked tree shows the ticked phase by its name, not its two checks.
            Click(edit, "bLink");
            Assert.Equal(new[] { "Assembly" }, Find<TreeView>(edit, "tvCheckLinked").Nodes.Cast<TreeNode>().Select(n => n.Text));

            // The series are grouped by material, in the order of the materials.
            TreeView series = Find<TreeView>(edit, "tvCheckSeriesToFPPRO");
            // Each expected string is a material node's text, a colon, then its child codes joined
            // by spaces.
            Assert.Equal(new[] { "Aluminium: S70 S75", "PVC: S90" }, series.Nodes.Cast<TreeNode>().Select(m => m.Text + ": " + string.Join(" ", m.Nodes.Cast<TreeNode>().Select(n => n.Text))));
            // Nodes["S75"] finds the child by its key, so the series nodes are keyed by code. Only
            // this one is ticked.
            series.Nodes[0].Nodes["S75"].Checked = true;
            Click(edit, "bAccept");

            // Single also asserts that bAccept saved exactly one plan.
            IJobQualityProductionPlan plan = Data.GetJobQualityPlan().Single();
            // The names are sorted before comparing, so the test does not depend on the order
            // GetChecks returns them in.
            Assert.Equal(new[] { "Gaps", "Seals" }, plan.GetChecks(plan.Phases.Single()).Select(c => c.Name).OrderBy(n => n));
            // S70 stayed unticked, so only S75 is stored.
            Assert.Equal(new[] { "S75" }, plan.Series.Select(s => s.Name));
        }

        [Fact]
        public void NonconformityLinksItsSolutions()
        {
            IJobQualityProductionNonconformitySolution solution = Data.CreateJobQualityNonconformitySolution();
            solution.Name = "Adjust";
            solution.Save();

            ClickMenu("tiCreateNonconformity");
            Control edit = Current;
            Find<TextBox>(edit, "tbName").Text = "Gap too wide";
            // The single saved solution is the first node of the to-link tree.
            Find<TreeView>(edit, "tvSolutionToLink").Nodes[0].Checked = true;
            Click(edit, "bLink");
            Assert.Equal(new[] { "Adjust" }, Find<TreeView>(edit, "tvSolutionLinked").Nodes.Cast<TreeNode>().Select(n => n.Text));
            Click(edit, "bAccept");

            // The solution link is read back from the one stored nonconformity.
            Assert.Equal(new[] { "Adjust" }, Data.GetJobQualityNonconformity().Single().Solutions.Select(s => s.Name));
        }

        [Fact]
        public void CheckIsEditedAndDeletedFromItsList()
        {
            DLKitDataSource data = Data;
            IJobQualityProductionCheck check = data.CreateJobQualityCheck();
            check.Name = "Gaps";
            // Every related record is saved before the check that points to it is saved.
            check.Phase = data.CreateJobQualityPhase(); check.Phase.Name = "Assembly"; check.Phase.Save();
            check.Feature = data.CreateJobQualityFeature(); check.Feature.Name = "Gap"; check.Feature.Save();
            check.Acceptance = data.CreateJobQualityAcceptance(); check.Acceptance.Name = "2 mm"; check.Acceptance.Save();
            check.Document = data.CreateJobQualityDocument(); check.Document.Name = "Manual"; check.Document.Save();
            check.Utensil = data.CreateJobQualityUtensil(); check.Utensil.Name = "Gauge"; check.Utensil.Save();
            check.Sampling = data.CreateJobQualitySampling(); check.Sampling.Name = "All"; check.Sampling.Save();
            check.Save();

            ClickMenu("tiViewCheck");
            Control list = Current;
            SelectRow(list, "Gaps");
            ClickTool(list, "bindingNavigatorEditItem");
            Control edit = Current;
            // The new position is read back from the stored check after accepting.
            Find<NumericUpDown>(edit, "nudPosition").Value = 5;
            Find<TextBox>(edit, "tbName").Text = "Gaps and seals";
            Click(edit, "bAccept");
            // Accepting returns Current to the same list control, which has already been refreshed
            // with the new name.
            Assert.Same(list, Current);
            Assert.Equal(new[] { "Gaps and seals" }, GridTexts(list));
            Assert.Equal(5, Data.GetJobQualityCheck().Single().Position);

            SelectRow(list, "Gaps and seals");
            // The delete is clicked inside a MessageBoxAnswer set to Yes. The list and the table
            // are then both expected to be empty.
            using (MessageBoxAnswer answer = new MessageBoxAnswer(DialogResult.Yes))
                ClickTool(list, "bindingNavigatorDeleteItem");
            Assert.Empty(GridTexts(list));
            Assert.Empty(Data.GetJobQualityCheck());
        }
    }
}
