/*
 * Builds the main window, in which a left pane of collapsible groups holds links that open view or
 * edit tabs in the tab strip on the right. Each link's Click handler calls a matching Open method,
 * which shows a wait cursor, fetches records (Get...) or a new record (Create...) from the shared
 * data source, hands both to the tab strip, shows any exception in a message box and restores the
 * cursor. Job import builds a second data source from another configuration section, job listing
 * picks statuses from two check boxes, and About opens a modal dialog.
 */
using System;
using System.Windows.Forms;

using static DorraLor.Core.Device.AladdinHardLock;
using DorraLor.Core.Forms;
using DorraLor.DLKData;
using DorraLor.FPQuality.Components;
using DorraLor.FPQuality.Enumerations;

namespace DorraLor.FPQuality.Forms
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Passed to Translator.Run together with this form; kept public so other code can reach
        /// the same prefix.
        /// </summary>
        public const string FormLabelPrefix = "MAINFORM_";

        /// <summary>
        /// Set once in the constructor and passed to the job and About methods, which need the
        /// version explicitly.
        /// </summary>
        private readonly FPProVersion _fpProVersion;
        /// <summary>
        /// Field initializers run before the constructor body, so this source is built from
        /// Program.FpProVersion rather than the constructor's argument. It is shared by every view,
        /// edit and job list tab opened from this form.
        /// </summary>
        private readonly DLKitDataSource _dataSource =
            DLKitDataSource.Create(DLKitDataConfiguration.ReadIniConfiguration(), true, Program.FpProVersion);

        public MainForm(FPProVersion fpproVersion)
        {
            // Must come first: the group fields used below are null until the designer code
            // creates them.
            InitializeComponent();

            // Without full quality management the account and nonconformity groups are hidden, so
            // none of their links can be clicked and their Open methods are not reached from the
            // pane.
            if (!Program.UseFullQualityManagement)
            {
                expAccount.Visible = false;
                expConformity.Visible = false;
            }

            _fpProVersion = fpproVersion;
            // Runs after the controls exist and after the version is stored, so it sees the full
            // control tree.
            Translator.Run(FormLabelPrefix, this, true);
        }

        /// <summary>
        /// The handlers below only forward to the Open methods in the SubMethod region, keeping
        /// event wiring apart from the work.
        /// </summary>
        private void tiViewAccount_Click(object sender, EventArgs e)
        {
            OpenViewAccount();
        }

        private void tiCreateAccount_Click(object sender, EventArgs e)
        {
            OpenEditAccount();
        }

        private void tiViewCheck_Click(object sender, EventArgs e)
        {
            OpenViewCheck();
        }

        private void tiCreateCheck_Click(object sender, EventArgs e)
        {
            OpenEditCheck();
        }

        private void tiViewFeature_Click(object sender, EventArgs e)
        {
            OpenViewFeature();
        }

        private void tiCreateFeature_Click(object sender, EventArgs e)
        {
            OpenEditFeature();
        }

        private void tiViewSampling_Click(object sender, EventArgs e)
        {
            OpenViewSampling();
        }

        /// <summary>
        /// The designer wires the view-document link to this handler, so document links map onto
        /// the Reference methods of the tab strip.
        /// </summary>
        private void tiViewReference_Click(object sender, EventArgs e)
        {
            OpenViewReference();
        }

        private void tiCreateReference_Click(object sender, EventArgs e)
        {
            OpenEditReference();
        }

        private void tiViewAcceptance_Click(object sender, EventArgs e)
        {
            OpenViewAcceptance();
        }

        private void tiCreateAcceptance_Click(object sender, EventArgs e)
        {
            OpenEditAcceptance();
        }

        private void tiCreateSampling_Click(object sender, EventArgs e)
        {
            OpenEditSampling();
        }

        private void tiViewUtensil_Click(object sender, EventArgs e)
        {
            OpenViewUtensil();
        }

        private void tiCreateUtensil_Click(object sender, EventArgs e)
        {
            OpenEditUtensil();
        }

        private void tiViewPhase_Click(object sender, EventArgs e)
        {
            OpenViewPhase();
        }

        private void tiCreatePhase_Click(object sender, EventArgs e)
        {
            OpenEditPhase();
        }

        private void tiViewPlan_Click(object sender, EventArgs e)
        {
            OpenViewPlan();
        }

        private void tiCreatePlan_Click(object sender, EventArgs e)
        {
            OpenEditPlan();
        }

        private void tiViewNonconfomity_Click(object sender, EventArgs e)
        {
            OpenViewNonconformity();
        }

        private void tiCreateNonconformity_Click(object sender, EventArgs e)
        {
            OpenEditNonconformity();
        }

        private void tiViewSolution_Click(object sender, EventArgs e)
        {
            OpenViewNonconformitySolution();
        }

        private void tiCreateSolution_Click(object sender, EventArgs e)
        {
            OpenEditNonconformitySolution();
        }

        /// <summary>
        /// The import and list handlers pass the stored version on; the about handler passes
        /// nothing.
        /// </summary>
        private void tiImportJob_Click(object sender, EventArgs e)
        {
            OpenImportJob(_fpProVersion);
        }

        private void tiListJob_Click(object sender, EventArgs e)
        {
            OpenViewJob(_fpProVersion);
        }

        private void tiInfoAbout_Click(object sender, EventArgs e)
        {
            OpenAboutBox();
        }
        #region SubMethod
        /// <summary>
        /// Every Open method for a single record type follows this pattern; only the data source
        /// query and the tab strip method differ.
        /// </summary>
        private void OpenViewAccount()
        {
            // Set before the query because the fetch and the tab creation run on the UI thread and
            // may take a while.
            Cursor = Cursors.WaitCursor;
            try
            {
                // The Get call runs first as an argument, so if it throws, no tab is opened and
                // the catch below reports the error.
                tsTabStrip.OpenViewAccount(_dataSource, _dataSource.GetJobQualityAccount());
            }
            catch (Exception ex)
            {
                // Catching every exception keeps a failed query or tab from ending the
                // application; the user only sees the message.
                FENLERENMessageBox.Show(ex);
            }
            finally
            {
                // In finally so the cursor is reset on success and on failure alike.
                Cursor = Cursors.Default;
            }
        }

        private void OpenEditAccount()
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                // Edit methods pass a fresh record from a Create call, while the view methods pass
                // the result of a Get call.
                tsTabStrip.OpenEditAccount(_dataSource, _dataSource.CreateJobQualityAccount());
            }
            catch (Exception ex)
            {
                FENLERENMessageBox.Show(ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void OpenViewCheck()
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                tsTabStrip.OpenViewCheck(_dataSource, _dataSource.GetJobQualityCheck());
            }
            catch (Exception ex)
            {
                FENLERENMessageBox.Show(ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void OpenEditCheck()
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                tsTabStrip.OpenEditCheck(_dataSource, _dataSource.CreateJobQualityCheck());
            }
            catch (Exception ex)
            {
                FENLERENMessageBox.Show(ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void OpenViewFeature()
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                tsTabStrip.OpenViewFeature(_dataSource, _dataSource.GetJobQualityFeature());
            }
            catch (Exception ex)
            {
                FENLERENMessageBox.Show(ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void OpenEditFeature()
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                tsTabStrip.OpenEditFeature(_dataSource, _dataSource.CreateJobQualityFeature());
            }
            catch (Exception ex)
            {
                FENLERENMessageBox.Show(ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// The data source calls use the name Document while the tab strip calls use Reference, for
        /// the same record type.
        /// </summary>
        private void OpenViewReference()
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                tsTabStrip.OpenViewReference(_dataSource, _dataSource.GetJobQualityDocument());
            }
            catch (Exception ex)
            {
                FENLERENMessageBox.Show(ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void OpenEditReference()
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                tsTabStrip.OpenEditReference(_dataSource, _dataSource.CreateJobQualityDocument());
            }
            catch (Exception ex)
            {
                FENLERENMessageBox.Show(ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }
        
        private void OpenViewAcceptance()
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                tsTabStrip.OpenViewAcceptance(_dataSource, _dataSource.GetJobQualityAcceptance());
            }
            catch (Exception ex)
            {
                FENLERENMessageBox.Show(ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void OpenEditAcceptance()
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                tsTabStrip.OpenEditAcceptance(_dataSource, _dataSource.CreateJobQualityAcceptance());
            }
            catch (Exception ex)
            {
                FENLERENMessageBox.Show(ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void OpenViewSampling()
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                tsTabStrip.OpenViewSampling(_dataSource, _dataSource.GetJobQualitySampling());
            }
            catch (Exception ex)
            {
                FENLERENMessageBox.Show(ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void OpenEditSampling()
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                tsTabStrip.OpenEditSampling(_dataSource, _dataSource.CreateJobQualitySampling());
            }
            catch (Exception ex)
            {
                FENLERENMessageBox.Show(ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void OpenViewUtensil()
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                tsTabStrip.OpenViewUtensil(_dataSource, _dataSource.GetJobQualityUtensil());
            }
            catch (Exception ex)
            {
                FENLERENMessageBox.Show(ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void OpenEditUtensil()
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                tsTabStrip.OpenEditUtensil(_dataSource, _dataSource.CreateJobQualityUtensil());
            }
            catch (Exception ex)
            {
                FENLERENMessageBox.Show(ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void OpenViewPhase()
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                tsTabStrip.OpenViewPhase(_dataSource, _dataSource.GetJobQualityPhase());
            }
            catch (Exception ex)
            {
                FENLERENMessageBox.Show(ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void OpenEditPhase()
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                tsTabStrip.OpenEditPhase(_dataSource, _dataSource.CreateJobQualityPhase());
            }
            catch (Exception ex)
            {
                FENLERENMessageBox.Show(ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void OpenViewPlan()
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                tsTabStrip.OpenViewPlan(_dataSource, _dataSource.GetJobQualityPlan());
            }
            catch (Exception ex)
            {
                FENLERENMessageBox.Show(ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }
        private void OpenEditPlan()
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                tsTabStrip.OpenEditPlan(_dataSource, _dataSource.CreateJobQualityPlan());
            }
            catch (Exception ex)
            {
                FENLERENMessageBox.Show(ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void OpenViewNonconformity()
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                tsTabStrip.OpenViewNonconformity(_dataSource, _dataSource.GetJobQualityNonconformity());
            }
            catch (Exception ex)
            {
                FENLERENMessageBox.Show(ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void OpenEditNonconformity()
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                tsTabStrip.OpenEditNonconformity(_dataSource, _dataSource.CreateJobQualityNonconformity());
            }
            catch (Exception ex)
            {
                FENLERENMessageBox.Show(ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Solutions are a separate record type from nonconformities, with their own Get and Create
        /// calls.
        /// </summary>
        private void OpenViewNonconformitySolution()
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                tsTabStrip.OpenViewNonconformitySolution(_dataSource, _dataSource.GetJobQualityNonconformitySolution());
            }
            catch (Exception ex)
            {
                FENLERENMessageBox.Show(ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void OpenEditNonconformitySolution()
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                tsTabStrip.OpenEditNonconformitySolution(_dataSource, _dataSource.CreateJobQualityNonconformitySolution());
            }
            catch (Exception ex)
            {
                FENLERENMessageBox.Show(ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Unlike the other Open methods, this one does not use the shared data source.
        /// </summary>
        private void OpenImportJob(FPProVersion fpProVersion)
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                // A new source is read from the DataManager section of the ini configuration; the
                // argument and the stored field hold the same value when called from
                // tiImportJob_Click.
                DLKitDataSource newDataSource =
                    DLKitDataSource.Create(
                        DLKitDataConfiguration.ReadIniConfiguration(DLKitIni.Driver.DataManager), true, fpProVersion);

                // Only jobs with the Table status are offered for import. This method keeps no
                // reference to the new source; the tab strip receives it.
                tsTabStrip.OpenJobManagement(
                    newDataSource, JobManagementType.Import, newDataSource.GetJobs(JobStatus.Table, _fpProVersion),
                    JobStatus.Table, _fpProVersion);
            }
            catch (Exception ex)
            {
                FENLERENMessageBox.Show(ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Example: with the designer defaults (production checked, history not), only Table jobs
        /// are loaded.
        /// </summary>
        private void OpenViewJob(FPProVersion fpProversion)
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                // Stays None when neither box is checked, which skips the tab below.
                JobStatus jobStatus = JobStatus.None;
                // Both boxes combine the two statuses with a bitwise OR, so one list shows
                // production and history jobs together.
                if (cbListJobHistory.Checked && cbListJobProduction.Checked)
                {
                    jobStatus = JobStatus.Table | JobStatus.History;
                }
                else if (cbListJobProduction.Checked)
                {
                    jobStatus = JobStatus.Table;
                }
                else if (cbListJobHistory.Checked)
                {
                    jobStatus = JobStatus.History;
                }

                // With no box checked the method returns quietly: no query, no tab and no message.
                if (jobStatus != JobStatus.None)
                {
                    // The chosen status goes both to GetJobs and to the tab strip, so the tab
                    // knows which set it shows.
                    tsTabStrip.OpenJobManagement(
                        _dataSource, JobManagementType.List, _dataSource.GetJobs(jobStatus, fpProversion), jobStatus,
                        _fpProVersion);
                }
            }
            catch (Exception ex)
            {
                FENLERENMessageBox.Show(ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// No wait cursor here: opening the dialog does not query the data source.
        /// </summary>
        private void OpenAboutBox()
        {
            try
            {
                // ShowDialog blocks until the box is closed; the using block then disposes the
                // form, even if showing it throws.
                using (AboutBoxForm form = new AboutBoxForm(_fpProVersion))
                {
                    form.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                FENLERENMessageBox.Show(ex);
            }
        }

        #endregion
    }
}
