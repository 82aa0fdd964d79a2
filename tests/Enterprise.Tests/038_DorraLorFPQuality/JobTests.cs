/*
 * Drives the quality program's job screens through QualityTestBase's helpers: menu and toolbar
 * clicks, row selection, grid reads and SQL on its databases. SeedJob writes a job and two items
 * into a chosen database, and SeedPlan builds phases, checks and a plan through the Data source.
 * Each test seeds data, clicks, then checks the grids, the Data source or a MessageBoxAnswer. Each
 * MessageBoxAnswer is created before the click that raises the dialog. The two print-plan tests
 * share PrintPlanBeside, which also stands up a separate FP PRO job database.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DorraLor.DLKData;
using Microsoft.Reporting.WinForms;
using Xunit;

namespace Enterprise.Tests.FPQuality
{
    /// <summary>The job screens: lists, import through the driver, export, erase, the plan print's FP PRO check, check history and its report.</summary>
    public class JobTests : QualityTestBase
    {
        /// <summary>
        /// The full code is the code plus "/26", and the grids list jobs by it, hence "J1/26".
        /// Location and status are stored as the integer values of JobStatus.
        /// </summary>
        private static void SeedJob(string db, string code, string name, JobStatus location, JobStatus status)
        {
            Sql(db, "INSERT INTO job (code, full_code, name, description, customer, site, location, status) VALUES (@c, @f, @n, 'Windows', 'Rossi', 'Milano', @l, @s)",
                "@c", code, "@f", code + "/26", "@n", name, "@l", (int)location, "@s", (int)status);
            // Only item 1 is of series S70, which is why the imported item check maps to item 1
            // alone.
            Sql(db, "INSERT INTO job_item (job_code, id, label, serie, job_item_type, description) VALUES (@c, 1, 'A', 'S70', 1, 'Window 1'), (@c, 2, 'B', 'S90', 1, 'Window 2')", "@c", code);
        }

        /// <summary>A plan for series S70 with a job check (phase Delivery) and a job item check (phase Assembly).</summary>
        private void SeedPlan()
        {
            // Each phase is saved before a check refers to it, and each check is saved before the
            // plan takes it. The Delivery phase is of job type and Assembly is of job item type,
            // so their checks map once per job and once per matching item.
            DLKitDataSource data = Data;
            IJobQualityProductionPhase delivery = data.CreateJobQualityPhase();
            delivery.Name = "Delivery";
            delivery.Type = JobQualityPhaseType.Job;
            delivery.Save();
            IJobQualityProductionPhase assembly = data.CreateJobQualityPhase();
            assembly.Name = "Assembly";
            assembly.Type = JobQualityPhaseType.JobItem;
            assembly.Save();
            IJobQualityProductionPlan plan = data.CreateJobQualityPlan();
            plan.Name = "Windows";
            foreach (var phase in new[] { delivery, assembly })
            {
                IJobQualityProductionCheck check = data.CreateJobQualityCheck();
                check.Name = phase == delivery ? "Packing" : "Gaps";
                check.Phase = phase;
                check.Save();
                // AddCheck takes an array, so each check is wrapped in one.
                plan.AddCheck(new[] { check });
            }
            // The plan applies to series S70 only, which limits the item check to the S70 item.
            plan.SeriesUpdate = new System.Collections.Generic.List<string> { "S70" };
            plan.Save();
        }

        /// <summary>Job J1 in production, selected in the production list, which is returned.</summary>
        private Control SelectJobInProduction()
        {
            SeedJob(QualityDb, "J1", "JOB1", JobStatus.Production, JobStatus.InProgress);
            ClickMenu("tiListJob");
            // Current is read right after the menu click, so it is the production list that was
            // just opened.
            Control production = Current;
            SelectRow(production, "J1/26");
            return production;
        }

        [Fact]
        public void ListJobsShowsTheProductionJobs()
        {
            // One job is in production and one is in history; the default list shows only the
            // production one.
            SeedJob(QualityDb, "J1", "JOB1", JobStatus.Production, JobStatus.InProgress);
            SeedJob(QualityDb, "J2", "JOB2", JobStatus.History, JobStatus.Completed);
            ClickMenu("tiListJob");
            Assert.Equal(new[] { "J1/26" }, GridTexts(Current));
        }

        [Fact]
        public void BothListsTickedOpenAllJobsWithTheirStatus()
        {
            SeedJob(QualityDb, "J1", "JOB1", JobStatus.Production, JobStatus.InProgress);
            SeedJob(QualityDb, "J2", "JOB2", JobStatus.History, JobStatus.Completed);
            // Production is ticked by default, so this adds history and the grid shows both. The
            // completed job's date is DateTime.MinValue because the seed sets none.
            Find<CheckBox>(Form, "cbListJobHistory").Checked = true;
            ClickMenu("tiListJob");
            DataGridView grid = All<DataGridView>(Current).First();
            Assert.Equal(new[] { "J1/26 In progress", "J2/26 Completed [" + DateTime.MinValue.ToShortDateString() + "]" },
                grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value + " " + r.Cells["dgvtbcStatus"].Value));
        }

        [Fact]
        public void PrintPlanShowsTheChecksOfFpProThatNoLongerMatchTheItems()
        {
            // FP PRO checks item A as item 3 (characters 6-7 of the structure); the job numbers it 1.
            MessageBoxAnswer answer = PrintPlanBeside("INSERT INTO fasi_controlli_struttura (IdCommessa, Struttura, Etichetta, Fase, Controllo) VALUES ('J1', 'J1    03', 'A', 'Assembly', 'Gaps');");
            // The caption names the job by name and then by code in brackets.
            Assert.Equal("Import the job again in FP PRO: JOB1 (J1)", answer.Caption);
            Assert.Equal("The job items changed since the last import.\n", answer.Text);
        }

        [Fact]
        public void PrintPlanStopsWhenTheChecksOfFpProCannotBeCompared()
        {
            // A structure code shorter than eight characters holds no item number to compare.
            MessageBoxAnswer answer = PrintPlanBeside("INSERT INTO fasi_controlli_struttura (IdCommessa, Struttura, Etichetta, Fase, Controllo) VALUES ('J1', 'J1', 'A', 'Assembly', 'Gaps');");
            // The same caption appears as when the items differ, so the print stops in both cases.
            Assert.Equal("Import the job again in FP PRO: JOB1 (J1)", answer.Caption);
        }

        // Prints the plan of job J1 in production, with FP PRO's job database seeded by the given
        // statement; gives the message box that answered.
        private MessageBoxAnswer PrintPlanBeside(string fpProChecks)
        {
            // The database name carries the process id, so each test process gets its own.
            Control production = SelectJobInProduction();
            using (new FpProJobDb("fp_test_quality_pro_" + System.Diagnostics.Process.GetCurrentProcess().Id, fpProChecks))
            using (MessageBoxAnswer answer = new MessageBoxAnswer(DialogResult.OK))
            {
                // FppDbConn.Ini is looked up once per process, in the START_PATH of that time.
                typeof(DorraLor.Core.FPPro.FPPDbConnIni).GetField("_instance", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
                // The answer is returned from inside the using, so the caller reads its Caption
                // and Text after it has been disposed.
                ClickTool(production, "bindingNavigatorPrintItemPlan");
                return answer;
            }
        }

        [Fact]
        public void ImportJobRunsTheDriverAndTheOpenListFollows()
        {
            // The plan has to exist before the import for the driver to map its checks.
            SeedPlan();
            // The job is seeded in the source database with Table and None status, so the
            // production list starts empty.
            SeedJob(SourceDb, "J1", "JOB1", JobStatus.Table, JobStatus.None);
            ClickMenu("tiListJob");
            Control production = Current;
            Assert.Empty(GridTexts(production));

            ClickMenu("tiImportJob");
            Control import = Current;
            SelectRow(import, "J1/26");
            // The add tool on the import list runs the import of the selected row.
            ClickTool(import, "bindingNavigatorAddNewItem");

            // The driver copied the job and mapped the plan's checks: the job check once, the item
            // check on the S70 item only.
            IJob job = Data.GetJobs(JobStatus.Production, 0).Single();
            Assert.Equal(JobStatus.Production, job.Status);
            var mapped = job.GetQualityCheckMapped();
            Assert.Equal(new[] { "Gaps/1", "Packing/" }, mapped.Select(m => m.Name + "/" + (m.JobItem == null ? "" : m.JobItem.ID.ToString())).OrderBy(s => s));
            // The open production grid shows the new job without the menu being clicked again.
            Assert.Equal(new[] { "J1/26" }, GridTexts(production));
        }

        [Fact]
        public void ExportThenEraseJob()
        {
            Control production = SelectJobInProduction();
            // Yes answers the export's confirmation.
            using (MessageBoxAnswer answer = new MessageBoxAnswer(DialogResult.Yes))
                ClickTool(production, "bindingNavigatorExportItem");
            Assert.Empty(GridTexts(production));
            IJob job = Data.GetJobs(JobStatus.History, 0).Single();
            Assert.Equal(JobStatus.Completed, job.Status);
            // Export moves the job to History with status Completed and sets its end date to
            // today.
            Assert.Equal(DateTime.Today, job.EndProductionDate);

            // Only the history list is ticked, so the exported job can be found there.
            Find<CheckBox>(Form, "cbListJobProduction").Checked = false;
            Find<CheckBox>(Form, "cbListJobHistory").Checked = true;
            ClickMenu("tiListJob");
            Control history = Current;
            SelectRow(history, "J1/26");
            using (MessageBoxAnswer answer = new MessageBoxAnswer(DialogResult.Yes))
                ClickTool(history, "bindingNavigatorDeleteItem");
            Assert.Empty(GridTexts(history));
            // Erasing the job also removes its items from job_item.
            Assert.Equal(0L, Convert.ToInt64(Scalar(QualityDb, "SELECT COUNT(*) FROM job_item")));
        }

        [Fact]
        public void ViewAndPrintTheCheckHistoryOfAJob()
        {
            SeedPlan();
            SeedJob(QualityDb, "J1", "JOB1", JobStatus.Production, JobStatus.InProgress);
            // Check set 7 is for item 1 in the Assembly phase. The check row below refers to it
            // through set_id.
            Sql(QualityDb, "INSERT INTO job_history_set (id, job_code, job_item_id, phase_id, verification_date) VALUES (7, 'J1', 1, (SELECT id FROM qa_phase WHERE name='Assembly'), '2026-03-02 10:00:00')");
            // An executed check keeps the records it was done with.
            foreach (string table in new[] { "qa_feature", "qa_acceptance", "qa_sampling", "qa_document", "qa_utensil" })
                Sql(QualityDb, "INSERT INTO " + table + " (id, name) VALUES (1, 'R')");
            // The status is stored as the integer value of Compliant, which the list shows as
            // text.
            Sql(QualityDb, "INSERT INTO job_history_check (set_id, name, verification_date, status, account, note, feature_id, acceptance_id, sampling_id, document_id, utensil_id) " +
                "VALUES (7, 'Gaps', '2026-03-02 10:00:00', @s, 'mario', 'ok', 1, 1, 1, 1, 1)", "@s", (int)JobQualityCheckStatus.Compliant);

            ClickMenu("tiListJob");
            Control production = Current;
            SelectRow(production, "J1/26");
            ClickTool(production, "bindingNavigatorViewItemCheck");
            // The first ListView on the check view holds one row per executed check.
            ListView checks = All<ListView>(Current).First();
            ListViewItem gaps = checks.Items.Cast<ListViewItem>().Single();
            Assert.Equal("Gaps", gaps.Text);
            Assert.Contains("Compliant", gaps.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text));

            ClickTool(production, "tsmiHistoryCheckReport");
            ReportViewer report = All<ReportViewer>(Current).First();
            // The definition is looked up beside the program; the tests' program folder is the
            // test host's, so it is rendered again from the copy beside the tests.
            Assert.Equal("HistoryCheckReport.rdlc", System.IO.Path.GetFileName(report.LocalReport.ReportPath));
            // The report keeps its file name but gets the folder beside the tests, and
            // RefreshReport renders it again from there.
            report.LocalReport.ReportPath = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Reports", "HistoryCheckReport.rdlc");
            report.RefreshReport();
            Assert.Contains("JobName: JOB1", report.RenderedText);
            Assert.Contains("Name=Gaps", report.RenderedText);
        }
    }
}
