/*
 * Edits the name and description of one nonconformity solution inside a tab. The constructor
 * translates the labels, loads the solution's current values into the text boxes and subscribes to
 * the shared solution-deleted event, dropping that subscription when the control is disposed.
 * Accept writes the text back, saves, raises the accepted event and closes the tab. Cancel closes
 * the tab with no changes, and a deletion of the same solution elsewhere also closes it.
 */
using DorraLor.Core.Forms;
using DorraLor.DLKData;
using DorraLor.FPQuality.Components;
using DorraLor.FPQuality.Events;
using System;
using System.Windows.Forms;

namespace DorraLor.FPQuality.Controls.Conformity
{
    public partial class EditNonconformitySolutionControl : TabStripControl
    {
        /// <summary>
        /// Setting the name fires tbName_TextChanged, which sets bAccept from the loaded value; the
        /// designer starts it disabled.
        /// </summary>
        private const string ControlLabelPrefix = "TSIEDITNONCONFORMITYSOLUTION_";

        public string Caption
        {
            get { return Translator.Run("TSIEDITNONCONFORMITYSOLUTION_CAPTION"); }
        }

        private readonly IJobQualityProductionNonconformitySolution _solution;

        #region Costruttori e distruttore

        public EditNonconformitySolutionControl(TabStrip container, DLKitDataSource dataSource, IJobQualityProductionNonconformitySolution solution)
            : base(container, dataSource)
        {
            InitializeComponent();

            Dock = DockStyle.Fill;

            Translator.Run(ControlLabelPrefix, this, true);

            _solution = solution;

            tbName.Text = _solution.Name;
            tbDescription.Text = _solution.Description;

            EventsProxy.Manager.NonconformitySolutionDeleted += OnNonconformitySolutionDeleted;
            // The manager outlives this tab, so without this removal it would keep the disposed
            // control referenced and still call its handler.
            Disposed += delegate { EventsProxy.Manager.NonconformitySolutionDeleted -= OnNonconformitySolutionDeleted; };
        }

        #endregion

        #region Gestione eventi
        private void OnNonconformitySolutionDeleted(object sender, JobQualityNonconformitySolutionEventArgs e)
        {
            // Every open editor receives the same event, and only the one whose solution matches
            // by Equals closes.
            if (e.Solution.Equals(_solution))
            {
                TabStrip.CloseTab(this);
            }
        }
        #endregion

        #region Gestione pulsanti

        private void tbName_TextChanged(object sender, EventArgs e)
        {
            // A name is required.
            bAccept.Enabled = tbName.Text.Length > 0;
        }

        private void bAccept_Click(object sender, EventArgs e)
        {
            // Repeats the button's enable rule, so an empty name never reaches the record.
            if (tbName.Text.Length > 0)
            {
                // The record is changed before Save. If Save throws, it keeps the new values
                // while the tab stays open for another try.
                _solution.Name = tbName.Text;
                _solution.Description = tbDescription.Text;
                Cursor = Cursors.WaitCursor;
                try
                {
                    _solution.Save();
                    // Raised only after Save returns without throwing, so listeners never see an
                    // unsaved edit, and the tab closes last.
                    EventsProxy.Manager.RaiseNonconformitySolutionAccepted(this, new JobQualityNonconformitySolutionEventArgs(_solution));
                    TabStrip.CloseTab(this);
                }
                catch (Exception exc)
                {
                    FENLERENMessageBox.Show(exc);
                }
                finally
                {
                    Cursor = Cursors.Default;
                }
            }
        }

        private void bCancel_Click(object sender, EventArgs e)
        {
            TabStrip.CloseTab(this);
        }

        #endregion
    }
}
