/*
 * Lets the user edit the name and description of one production acceptance inside a tab of a
 * TabStrip. The constructor loads the record into the text boxes and subscribes to the shared
 * acceptance-deleted event, removing that subscription on Dispose. Accept writes the fields back,
 * saves, raises the accepted event and closes the tab. Cancel closes the tab without touching the
 * record, and the tab also closes when the same acceptance is deleted elsewhere.
 */
using DorraLor.Core.Forms;
using DorraLor.DLKData;
using DorraLor.FPQuality.Components;
using DorraLor.FPQuality.Events;
using System;
using System.Windows.Forms;

namespace DorraLor.FPQuality.Controls.Acceptance
{
    public partial class EditAcceptanceControl : TabStripControl
    {
        /// <summary>
        /// Setting the name fires tbName_TextChanged, which sets bAccept from the loaded value; the
        /// designer starts it disabled.
        /// </summary>
        private const string ControlLabelPrefix = "TSIEDITACCEPTANCE_";

        public string Caption
        {
            get { return Translator.Run("TSIEDITACCEPTANCE_CAPTION"); }
        }

        private readonly IJobQualityProductionAcceptance _acceptance;

        #region Costruttori e distruttore

        public EditAcceptanceControl(TabStrip container, DLKitDataSource dataSource, IJobQualityProductionAcceptance acceptance)
            : base(container, dataSource)
        {
            InitializeComponent();

            Dock = DockStyle.Fill;

            Translator.Run(ControlLabelPrefix, this, true);

            _acceptance = acceptance;

            tbName.Text = _acceptance.Name;
            tbDescription.Text = _acceptance.Description;

            EventsProxy.Manager.AcceptanceDeleted += OnAcceptanceDeleted;
            // Without this the shared manager would keep a reference to the disposed tab and keep
            // calling its handler.
            Disposed += delegate { EventsProxy.Manager.AcceptanceDeleted -= OnAcceptanceDeleted; };
        }

        #endregion

        #region Gestione eventi
        private void OnAcceptanceDeleted(object sender, JobQualityAcceptanceEventArgs e)
        {
            // The match uses Equals, so deleting this same record from any other view closes this
            // editor.
            if (e.Acceptance.Equals(_acceptance))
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
            // The name is checked again here, not only through the button's Enabled state.
            if (tbName.Text.Length > 0)
            {
                // The record is changed before Save. If Save throws, it keeps the new values
                // while the tab stays open for another try.
                _acceptance.Name = tbName.Text;
                _acceptance.Description = tbDescription.Text;
                Cursor = Cursors.WaitCursor;
                try
                {
                    _acceptance.Save();
                    // The event is raised and the tab closed only after Save returns; if Save
                    // throws, the error is shown and the tab stays open.
                    EventsProxy.Manager.RaiseAcceptanceAccepted(this, new JobQualityAcceptanceEventArgs(_acceptance));
                    TabStrip.CloseTab(this);
                }
                catch (Exception exc)
                {
                    FENLERENMessageBox.Show(exc);
                }
                finally
                {
                    // Restores the cursor whether Save succeeded or threw.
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
