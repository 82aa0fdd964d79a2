/*
 * Edits one production phase in a tab. The constructor copies the phase's name, description, type
 * and position into the inputs. Accept writes them back, saves, announces the phase through
 * PhaseAccepted and closes the tab. Cancel closes the tab without touching the phase. While the
 * tab is open it listens for PhaseDeleted and closes itself when its own phase is deleted
 * elsewhere.
 */
using DorraLor.Core.Forms;
using DorraLor.DLKData;
using DorraLor.FPQuality.Components;
using DorraLor.FPQuality.Events;
using System;
using System.Windows.Forms;

namespace DorraLor.FPQuality.Controls.Phase
{
    public partial class EditPhaseControl : TabStripControl
    {
        /// <summary>
        /// Setting the name fires tbName_TextChanged, which sets bAccept from the loaded value; the
        /// designer starts it disabled.
        /// </summary>
        private const string ControlLabelPrefix = "TSIEDITPHASE_";

        public string Caption
        {
            get { return Translator.Run("TSIEDITPHASE_CAPTION"); }
        }

        /// <summary>
        /// The phase being edited. Its properties change only when Accept is clicked.
        /// </summary>
        private readonly IJobQualityProductionPhase _phase;

        #region Costruttori e distruttore

        public EditPhaseControl(TabStrip container, DLKitDataSource dataSource, IJobQualityProductionPhase phase, bool isNewPhase)
            : base(container, dataSource)
        {
            InitializeComponent();

            Dock = DockStyle.Fill;

            Translator.Run(ControlLabelPrefix, this, true);

            // An existing record keeps its name.
            if (!isNewPhase)
                tbName.ReadOnly = true;

            _phase = phase;

            tbName.Text = _phase.Name;
            tbDescription.Text = _phase.Description;
            // The type list shows the phase types; the position orders the phases.
            foreach (JobQualityPhaseType type in Enum.GetValues(typeof(JobQualityPhaseType)))
                cbType.Items.Add(type);
            // The items are boxed enum values, so setting the phase's Type selects the entry equal
            // to it.
            cbType.SelectedItem = _phase.Type;
            // nudPosition ranges from 0 to the designer's Maximum of 1000 and would throw on a
            // value outside that range, so the stored position is clamped first: 1500 becomes 1000
            // and -3 becomes 0.
            nudPosition.Value = Math.Max(0, Math.Min(1000, _phase.Position));

            EventsProxy.Manager.PhaseDeleted += OnPhaseDeleted;
            // Unsubscribing on Disposed stops a closed tab from reacting to later deletions.
            Disposed += delegate { EventsProxy.Manager.PhaseDeleted -= OnPhaseDeleted; };
        }

        #endregion

        #region Gestione eventi
        private void OnPhaseDeleted(object sender, JobQualityPhaseEventArgs e)
        {
            // Uses Equals, so the tab closes for any deleted phase that compares equal to its own.
            if (e.Phase.Equals(_phase))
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
            // Checked again here, even though bAccept is disabled while the name is empty.
            if (tbName.Text.Length > 0)
            {
                // The record is changed before Save. If Save throws, it keeps the new values
                // while the tab stays open for another try.
                _phase.Name = tbName.Text;
                _phase.Description = tbDescription.Text;
                _phase.Type = (JobQualityPhaseType)cbType.SelectedItem;
                _phase.Position = (int)nudPosition.Value;
                Cursor = Cursors.WaitCursor;
                try
                {
                    _phase.Save();
                    EventsProxy.Manager.RaisePhaseAccepted(this, new JobQualityPhaseEventArgs(_phase));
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
            // Values are copied into _phase only in bAccept_Click, so closing here discards every
            // edit.
            TabStrip.CloseTab(this);
        }

        #endregion
    }
}
