/*
 * Displays a job's quality-check history as a local RDLC report in a viewer that fills the tab.
 * The constructor reads the job's quality set history and picks a report file and its parameters
 * from the report type, plus the job status for the JobItem type. For the Job and JobItem types it
 * keeps only the sets of the matching phase type. It then sorts the sets, hooks the subreport
 * handler, binds the sets as "Sets" and renders. During rendering the handler answers each
 * subreport with the "Checks" of the set named by its SetId parameter, looked up in the same
 * filtered, sorted `_sets`.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using DorraLor.FPQuality.DataSources;
using DorraLor.FPQuality.Components;
using DorraLor.DLKData;

namespace DorraLor.FPQuality.Controls.Check
{
    public class ViewHistoryCheckReportControl : TabStripControl
    {
        #region Public Properties
        /// <summary>
        /// Builds a localized tab caption from the report type, passing the job name as the JOB
        /// argument; any exception thrown while building it yields an empty string instead of
        /// propagating.
        /// </summary>
        public string Caption
        {
            get
            {
                try
                {
                    switch (_report)
                    {
                        case ReportType.Job:
                            return Translator.Run(ControlLabelPrefix + "JOBCAPTION", new Translator.Argument("JOB", this._job.Name));
                        case ReportType.JobItem:
                            return Translator.Run(ControlLabelPrefix + "JOBITEMCAPTION", new Translator.Argument("JOB", this._job.Name));
                        // Default and any unlisted enum value fall back to the generic CAPTION
                        // key.
                        default:
                            return Translator.Run(ControlLabelPrefix + "CAPTION", new Translator.Argument("JOB", this._job.Name));
                    }
                }
                catch
                {
                    return string.Empty;
                }
            }
        }

        public IJob Job
        {
            get { return _job; }
        }

        public ReportType Report
        {
            get { return _report; }
        } 
        #endregion

        #region Public Enums
        /// <summary>
        /// Chooses the report file, the parameter set and the phase filter applied in the
        /// constructor.
        /// </summary>
        public enum ReportType
        {
            Default,
            Job,
            JobItem
        }
        #endregion

        #region Private Constants
        /// <summary>
        /// Prepended to every translation key used here, so for example the default caption key is
        /// this prefix followed by "CAPTION".
        /// </summary>
        private const string ControlLabelPrefix = "TSIVIEWHISTORYCHECKREPORT_";
        #endregion

        #region Private Members
        /// <summary>
        /// Not readonly because the constructor replaces it with the phase-filtered collection; the
        /// subreport handler reads this same field, so set lookups only see the sets that survived
        /// the filter.
        /// </summary>
        private JobQualityHistoryCheckSetDataSourceCollection _sets;
        private readonly IJob _job;
        private readonly ReportType _report;
        #endregion

        #region Constructors
        /// <summary>
        /// The job must be non-null, since its quality set history is read right after the designer
        /// setup.
        /// </summary>
        public ViewHistoryCheckReportControl(DorraLor.FPQuality.Components.TabStrip container, DLKitDataSource dataSource, IJob job, ReportType reportType)
            : base(container, dataSource)
        {
            // Must run first: it creates rvJobHistoryCheck, which every report step below
            // dereferences.
            InitializeComponent();

            this.Dock = DockStyle.Fill;
            Translator.Run(ControlLabelPrefix, this, true);
            _job = job;
            _report = reportType;
            // The full history is loaded before filtering, so the Default report keeps every set.
            _sets = new JobQualityHistoryCheckSetDataSourceCollection(job.GetQualitySetHistory());

            #region Costruzione del report
            switch (_report)
            {
                case ReportType.Job:
                    // The path is resolved against the executable's folder, so the Reports folder
                    // must sit next to the application.
                    rvJobHistoryCheck.LocalReport.ReportPath = Path.Combine(Application.StartupPath, Path.Combine("Reports" , "JobHistoryCheckReport.rdlc"));
                    // Parameters are set after ReportPath because they are validated against the
                    // loaded report definition; this Job list has no JobItemInfoLabel, unlike the
                    // other two.
                    rvJobHistoryCheck.LocalReport.SetParameters(
                        new[] 
                        { 
                            new ReportParameter("Title", Translator.Run(ControlLabelPrefix + "JOBREPORTTITLE")),
                            new ReportParameter("JobNameLabel", Translator.Run(ControlLabelPrefix + "REPORTJOBNAME")),
                            new ReportParameter("JobDescriptionLabel", Translator.Run(ControlLabelPrefix + "REPORTJOBDESCRIPTION")),
                            new ReportParameter("JobName", _job.Name),
                            new ReportParameter("JobDescription", _job.Description),
                            new ReportParameter("CheckLabel", Translator.Run(ControlLabelPrefix + "REPORTCHECKLABEL")),
                            new ReportParameter("FrequencyLabel", Translator.Run(ControlLabelPrefix + "REPORTFREQUENCYLABEL")),
                            new ReportParameter("StatusLabel", Translator.Run(ControlLabelPrefix + "REPORTSTATUSLABEL")),
                            new ReportParameter("DateLabel", Translator.Run(ControlLabelPrefix + "REPORTDATELABEL")),
                            new ReportParameter("UserLabel", Translator.Run(ControlLabelPrefix + "REPORTUSERLABEL")),
                            new ReportParameter("NoteLabel", Translator.Run(ControlLabelPrefix + "REPORTNOTELABEL")),
                            new ReportParameter("NonconformityLabel", Translator.Run(ControlLabelPrefix + "REPORTNONCONFORMITYLABEL")),
                            new ReportParameter("NonconformitySolutionLabel", Translator.Run(ControlLabelPrefix + "REPORTNONCONFORMITYSOLUTIONLABEL")),
                        }
                    );
                    // FilterByPhaseType returns a collection, and it is assigned back so the
                    // report and the subreport handler both use only Job-phase sets.
                    _sets = _sets.FilterByPhaseType(JobQualityPhaseType.Job);
                    break;
                case ReportType.JobItem:
                    // Jobs in Production status get a different layout file, but the same
                    // parameters and filter as other JobItem reports.
                    if (_job.Status == JobStatus.Production)
                    {
                        rvJobHistoryCheck.LocalReport.ReportPath = Path.Combine(Application.StartupPath, Path.Combine("Reports", "JobItemProductionCheckReport.rdlc"));
                    }
                    else
                    {
                        rvJobHistoryCheck.LocalReport.ReportPath = Path.Combine(Application.StartupPath, Path.Combine("Reports", "JobItemHistoryCheckReport.rdlc"));
                    }
                    rvJobHistoryCheck.LocalReport.SetParameters(
                        new[] 
                        { 
                            new ReportParameter("Title", Translator.Run(ControlLabelPrefix + "JOBITEMREPORTTITLE")),
                            new ReportParameter("JobNameLabel", Translator.Run(ControlLabelPrefix + "REPORTJOBNAME")),
                            new ReportParameter("JobDescriptionLabel", Translator.Run(ControlLabelPrefix + "REPORTJOBDESCRIPTION")),
                            new ReportParameter("JobName", _job.Name),
                            new ReportParameter("JobDescription", _job.Description),
                            new ReportParameter("CheckLabel", Translator.Run(ControlLabelPrefix + "REPORTCHECKLABEL")),
                            new ReportParameter("FrequencyLabel", Translator.Run(ControlLabelPrefix + "REPORTFREQUENCYLABEL")),
                            new ReportParameter("StatusLabel", Translator.Run(ControlLabelPrefix + "REPORTSTATUSLABEL")),
                            new ReportParameter("DateLabel", Translator.Run(ControlLabelPrefix + "REPORTDATELABEL")),
                            new ReportParameter("UserLabel", Translator.Run(ControlLabelPrefix + "REPORTUSERLABEL")),
                            new ReportParameter("NoteLabel", Translator.Run(ControlLabelPrefix + "REPORTNOTELABEL")),
                            new ReportParameter("JobItemInfoLabel", Translator.Run(ControlLabelPrefix + "REPORTJOBITEMINFOLABEL")),
                            new ReportParameter("NonconformityLabel", Translator.Run(ControlLabelPrefix + "REPORTNONCONFORMITYLABEL")),
                            new ReportParameter("NonconformitySolutionLabel", Translator.Run(ControlLabelPrefix + "REPORTNONCONFORMITYSOLUTIONLABEL"))
                        }
                    );
                    // Keeps only JobItem-phase sets for both JobItem layouts.
                    _sets = _sets.FilterByPhaseType(JobQualityPhaseType.JobItem);
                    break;
                // The Default report applies no phase filter, so sets of every phase are shown.
                case ReportType.Default:
                default:
                    rvJobHistoryCheck.LocalReport.ReportPath = Path.Combine(Application.StartupPath, Path.Combine("Reports", "HistoryCheckReport.rdlc"));
                    rvJobHistoryCheck.LocalReport.SetParameters(
                        new[] 
                        { 
                            new ReportParameter("Title", Translator.Run(ControlLabelPrefix + "REPORTTITLE")),
                            new ReportParameter("JobNameLabel", Translator.Run(ControlLabelPrefix + "REPORTJOBNAME")),
                            new ReportParameter("JobDescriptionLabel", Translator.Run(ControlLabelPrefix + "REPORTJOBDESCRIPTION")),
                            new ReportParameter("JobName", _job.Name),
                            new ReportParameter("JobDescription", _job.Description),
                            new ReportParameter("CheckLabel", Translator.Run(ControlLabelPrefix + "REPORTCHECKLABEL")),
                            new ReportParameter("FrequencyLabel", Translator.Run(ControlLabelPrefix + "REPORTFREQUENCYLABEL")),
                            new ReportParameter("StatusLabel", Translator.Run(ControlLabelPrefix + "REPORTSTATUSLABEL")),
                            new ReportParameter("DateLabel", Translator.Run(ControlLabelPrefix + "REPORTDATELABEL")),
                            new ReportParameter("UserLabel", Translator.Run(ControlLabelPrefix + "REPORTUSERLABEL")),
                            new ReportParameter("NoteLabel", Translator.Run(ControlLabelPrefix + "REPORTNOTELABEL")),
                            new ReportParameter("JobItemInfoLabel", Translator.Run(ControlLabelPrefix + "REPORTJOBITEMINFOLABEL")),
                            new ReportParameter("NonconformityLabel", Translator.Run(ControlLabelPrefix + "REPORTNONCONFORMITYLABEL")),
                            new ReportParameter("NonconformitySolutionLabel", Translator.Run(ControlLabelPrefix + "REPORTNONCONFORMITYSOLUTIONLABEL"))
                        }
                    );
                    break;
            }

            // Sorted before being bound, so the report lists the sets in the collection's own
            // order.
            _sets.Sort();
            // Subscribed before RefreshReport so that every subreport rendered by the refresh
            // receives its data.
            rvJobHistoryCheck.LocalReport.SubreportProcessing += OnLocalSubReportProcessing;
            // The name "Sets" has to match the dataset name declared in each RDLC file.
            rvJobHistoryCheck.LocalReport.DataSources.Add(new ReportDataSource("Sets", _sets));
            rvJobHistoryCheck.RefreshReport();
            #endregion
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Runs once per subreport instance during rendering and supplies that subreport's "Checks"
        /// data source.
        /// </summary>
        private void OnLocalSubReportProcessing(object sender, SubreportProcessingEventArgs e)
        {
            // Overwritten by TryParse whenever the parse is attempted; -1 is only the value before
            // parsing.
            int setId = -1;
            JobQualityHistoryCheckDataSourceCollection checks = null;
            
            #region Dato il SetId (parametro del subreport) recupera le relative checks
            // SetId is the parameter the main report passes to each subreport to identify its set.
            ReportParameterInfo info = e.Parameters["SetId"];
            // Requires exactly one value that parses as an int; for example the value "42" gives
            // setId 42, while a missing or multi-valued parameter leaves checks null.
            if (info != null && info.Values.Count == 1 && Int32.TryParse(info.Values[0], out setId))
            {
                checks = this._sets.GetSetById(setId).Checks;
            }
            // An empty collection is bound when no checks were found, so the subreport still gets
            // a data source.
            if (checks == null)
            { 
                checks = new JobQualityHistoryCheckDataSourceCollection();
            }
            #endregion

            // The name "Checks" has to match the dataset declared in the subreport definition.
            e.DataSources.Add(new ReportDataSource("Checks", checks));
        } 
        #endregion

        #region Codice generato dal progettista
        /// <summary>
        /// Designer-managed container for components; it is only non-null if the designer added
        /// some.
        /// </summary>
        private IContainer components;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on explicit disposal, not during finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Base disposal still runs and disposes child controls, including the report viewer.
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.rvJobHistoryCheck = new Microsoft.Reporting.WinForms.ReportViewer();
            this.SuspendLayout();
            // 
            // rvJobHistoryCheck
            // 
            this.rvJobHistoryCheck.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rvJobHistoryCheck.LocalReport.ReportEmbeddedResource = "";
            this.rvJobHistoryCheck.LocalReport.ReportPath = "";
            this.rvJobHistoryCheck.Location = new System.Drawing.Point(0, 0);
            this.rvJobHistoryCheck.Name = "rvJobHistoryCheck";
            this.rvJobHistoryCheck.ShowBackButton = false;
            this.rvJobHistoryCheck.ShowContextMenu = false;
            this.rvJobHistoryCheck.ShowCredentialPrompts = false;
            this.rvJobHistoryCheck.ShowDocumentMapButton = false;
            this.rvJobHistoryCheck.ShowFindControls = false;
            this.rvJobHistoryCheck.ShowParameterPrompts = false;
            this.rvJobHistoryCheck.ShowPromptAreaButton = false;
            this.rvJobHistoryCheck.ShowRefreshButton = false;
            this.rvJobHistoryCheck.ShowStopButton = false;
            this.rvJobHistoryCheck.Size = new System.Drawing.Size(521, 271);
            this.rvJobHistoryCheck.TabIndex = 0;
            this.rvJobHistoryCheck.ZoomMode = Microsoft.Reporting.WinForms.ZoomMode.PageWidth;
            // 
            // ViewJobHistoryCheckReportControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.rvJobHistoryCheck);
            this.Name = "ViewJobHistoryCheckReportControl";
            this.Size = new System.Drawing.Size(521, 271);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Created and configured in InitializeComponent, with its toolbar buttons, prompts and
        /// context menu hidden and its zoom set to page width.
        /// </summary>
        private ReportViewer rvJobHistoryCheck;
        #endregion
    }
}
