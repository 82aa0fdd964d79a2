/*
 * Edits the name and description of one feature record in a tab. The constructor copies the
 * record's values into the text boxes and listens for FeatureDeleted, closing the tab if that
 * record is deleted elsewhere. The handler is removed when the control is disposed. Accept writes
 * the boxes back, saves, raises FeatureAccepted and closes the tab. Cancel closes the tab without
 * touching the record.
 */
using DorraLor.Core.Forms;
using DorraLor.DLKData;
using DorraLor.FPQuality.Components;
using DorraLor.FPQuality.Events;
using System;
using System.Windows.Forms;

namespace DorraLor.FPQuality.Controls.Feature
{
    public partial class EditFeatureControl : TabStripControl
    {
        /// <summary>
        /// Setting the name fires tbName_TextChanged, which sets bAccept from the loaded value; the
        /// designer starts it disabled.
        /// </summary>
        private const string ControlLabelPrefix = "TSIEDITFEATURE_";

        public string Caption
        {
            get { return Translator.Run("TSIEDITFEATURE_CAPTION"); }
        }

        /// <summary>
        /// Set once in the constructor, which reads its Name right away, so a null feature throws
        /// there.
        /// </summary>
        private readonly IJobQualityProductionFeature _feature;

        #region Costruttori e distruttore

        public EditFeatureControl(TabStrip container, DLKitDataSource dataSource, IJobQualityProductionFeature feature)
            : base(container, dataSource)
        {
            InitializeComponent();

            Dock = DockStyle.Fill;

            Translator.Run(ControlLabelPrefix, this, true);

            _feature = feature;

            tbName.Text = _feature.Name;
            tbDescription.Text = _feature.Description;

            EventsProxy.Manager.FeatureDeleted += OnFeatureDeleted;
            // Without this the manager would keep a reference to the closed tab and go on calling
            // OnFeatureDeleted on it.
            Disposed += delegate { EventsProxy.Manager.FeatureDeleted -= OnFeatureDeleted; };
        }

        #endregion

        #region Gestione eventi
        private void OnFeatureDeleted(object sender, JobQualityFeatureEventArgs e)
        {
            // Closes only the tab editing the deleted record; tabs for other features ignore the
            // event.
            if (e.Feature.Equals(_feature))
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
            // Checked again here, although bAccept is already disabled while the name is empty.
            if (tbName.Text.Length > 0)
            {
                // The record is changed before Save. If Save throws, it keeps the new values
                // while the tab stays open for another try.
                _feature.Name = tbName.Text;
                _feature.Description = tbDescription.Text;
                Cursor = Cursors.WaitCursor;
                try
                {
                    _feature.Save();
                    EventsProxy.Manager.RaiseFeatureAccepted(this, new JobQualityFeatureEventArgs(_feature));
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

        /// <summary>
        /// The record is written only in bAccept_Click, so closing here leaves it unchanged.
        /// </summary>
        private void bCancel_Click(object sender, EventArgs e)
        {
            TabStrip.CloseTab(this);
        }

        #endregion
    }
}
