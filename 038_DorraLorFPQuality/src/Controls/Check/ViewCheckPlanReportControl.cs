/*
 * A tab page that shows a job's check plan as a local report. The constructor reads the job's
 * mapped quality checks, derives one display flag from them and sorts them. It then hands the
 * checks, translated labels and job details to the report viewer. All of this happens once, in the
 * constructor. Caption reads the job name through the same translation call used for the report
 * header.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using Microsoft.Reporting.WinForms;
using DorraLor.DLKData;
using DorraLor.FPQuality.Components;
using DorraLor.FPQuality.DataSources;


namespace DorraLor.FPQuality.Controls.Check
{
    public partial class ViewCheckPlanReportControl : TabStripControl
    {
        const string ControlLabelPrefix = "TSIVIEWCHECKPLAN_";

        IJob _job;


        /// <summary>
        /// Translates the CAPTION key with the job name passed as the JOB argument. It reads _job,
        /// which the constructor sets.
        /// </summary>
        public string Caption { get { return Translator.Run(string.Concat(ControlLabelPrefix, "CAPTION"), new Translator.Argument("JOB", _job.Name)); } }
        public IJob Job { get { return _job; } }


        public ViewCheckPlanReportControl(TabStrip container, DLKitDataSource dataSource,IJob job) : base(container, dataSource)
        {
            InitializeComponent();
            this.Dock = DockStyle.Fill;

            ReportParameter opLastOperation = null;

            // One space plus 14 appended spaces gives 15 trailing spaces, which are added to each
            // of the four status labels below.
            StringBuilder labelAlign = new StringBuilder(" ");
            labelAlign.Append(' ', 14);

            DorraLor.FPQuality.Translator.Run(ControlLabelPrefix, this, true);

            _job = job;

            JobQualityProductionCheckMappedDataSourceCollection checks = new JobQualityProductionCheckMappedDataSourceCollection(_job.GetQualityCheckMapped());

            bool showLast = false;

            // Stops at the first check that is a job item phase. The scan runs on the unsorted
            // collection, which does not change its outcome.
            foreach (JobQualityProductionCheckMappedDataSource thisCheck in checks)
            {
                if (thisCheck.IsJobItemPhase)
                {
                    showLast = true;
                    break;
                }
            }

            // The flag is passed as text. It is "False" when any check is a job item phase, and
            // "True" when none is or the collection is empty.
            if (showLast == true)
            {
                opLastOperation = new ReportParameter("ShowLabelJobFinalStatusAtEndPhaseItem", false.ToString());
            }
            else
            {
                opLastOperation = new ReportParameter("ShowLabelJobFinalStatusAtEndPhaseItem", true.ToString());
            }
            checks.Sort();

            // The report definition is read from Reports\JobPlanReport.rdlc under the
            // application's startup folder. It is set before the parameters so their names can be
            // matched against it.
            rvJobPlan.LocalReport.ReportPath = Path.Combine(Path.Combine(Application.StartupPath, "Reports"), "JobPlanReport.rdlc");
            rvJobPlan.LocalReport.SetParameters
            (
                new ReportParameter[]
                {
                    new ReportParameter("Title", DorraLor.FPQuality.Translator.Run(string.Concat(ControlLabelPrefix, "REPORTTITLE"))),
                    new ReportParameter("Header", DorraLor.FPQuality.Translator.Run(string.Concat(ControlLabelPrefix, "REPORTHEADER"), new Translator.Argument("JOB", _job.Name))),
                    new ReportParameter("JobNameLabel", DorraLor.FPQuality.Translator.Run(string.Concat(ControlLabelPrefix, "REPORTJOBNAME"))),
                    new ReportParameter("JobDescriptionLabel", DorraLor.FPQuality.Translator.Run(string.Concat(ControlLabelPrefix, "REPORTJOBDESCRIPTION"))),

                    new ReportParameter("JobName", _job.Name),
                    new ReportParameter("JobCustomerName", _job.Customer),
                    new ReportParameter("JobDescription", _job.Description),

                    new ReportParameter("SamplingLabel", DorraLor.FPQuality.Translator.Run(string.Concat(ControlLabelPrefix , "REPORTSAMPLINGLABEL"))),
                    new ReportParameter("DateLabel", DorraLor.FPQuality.Translator.Run(string.Concat(ControlLabelPrefix, "REPORTDATELABEL"))),
                    new ReportParameter("UserLabel", DorraLor.FPQuality.Translator.Run(string.Concat(ControlLabelPrefix, "REPORTUSERLABEL"))),

                    new ReportParameter("PositiveLabel", DorraLor.FPQuality.Translator.Run(string.Concat(ControlLabelPrefix, "REPORTPOSITIVELABEL")) + labelAlign),
                    new ReportParameter("NegativeLabel", DorraLor.FPQuality.Translator.Run(string.Concat(ControlLabelPrefix, "REPORTNEGATIVELABEL")) + labelAlign),
                    new ReportParameter("SolvedLabel", DorraLor.FPQuality.Translator.Run(string.Concat(ControlLabelPrefix, "REPORTSOLVEDLABEL")) + labelAlign),
                    new ReportParameter("NoneLabel", DorraLor.FPQuality.Translator.Run(string.Concat(ControlLabelPrefix, "REPORTNONELABEL")) + labelAlign),

                    new ReportParameter("NonconformityLabel", DorraLor.FPQuality.Translator.Run(string.Concat(ControlLabelPrefix, "NONCONFORMITYLABEL"))),
                    new ReportParameter("NonconformitySolutionLabel", DorraLor.FPQuality.Translator.Run(string.Concat(ControlLabelPrefix, "NONCONFORMITYSOLUTIONLABEL"))),

                    new ReportParameter("JobCustomerLabel", DorraLor.FPQuality.Translator.Run(string.Concat(ControlLabelPrefix, "REPORTJOBCUSTOMERNAME"))),

                    new ReportParameter("ExecutedByLabel", DorraLor.FPQuality.Translator.Run(string.Concat(ControlLabelPrefix, "CHECKEXECUTEDBYLABEL"))),
                    new ReportParameter("SignatureLabel", DorraLor.FPQuality.Translator.Run(string.Concat(ControlLabelPrefix, "SIGNATURElABEL"))),

                    new ReportParameter("JobFinalStatusLabel", DorraLor.FPQuality.Translator.Run(string.Concat(ControlLabelPrefix, "JOBFINALSTATUSLABEL"))),
                    opLastOperation
                }
            );
            // The name "Checks" must match the dataset name the report definition expects. The
            // collection is passed in its sorted order.
            rvJobPlan.LocalReport.DataSources.Add(new ReportDataSource("Checks", checks));

            // Renders the report once, with the parameters and data set above.
            rvJobPlan.RefreshReport();
        }        
    }
}
