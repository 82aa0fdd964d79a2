using DorraLor.Core.Forms;
using DorraLor.DLKData;
using DorraLor.FPQuality.Components;
using DorraLor.FPQuality.Events;
using System;
using System.Windows.Forms;

namespace DorraLor.FPQuality.Controls.Sampling
{
    public partial class EditSamplingControl : TabStripControl
    {
        /// <summary>
        /// Setting the name fires tbName_TextChanged, which sets bAccept from the loaded value; the
        /// designer starts it disabled.
        /// </summary>
        private const string ControlLabelPrefix = "TSIEDITSAMPLING_";

        public string Caption
        {
            get { return Translator.Run("TSIEDITSAMPLING_CAPTION"); }
        }

        private readonly IJobQualityProductionSampling _sampling;

        #region Costruttori e distruttore

        public EditSamplingControl(TabStrip container, DLKitDataSource dataSource, IJobQualityProductionSampling sampling)
            : base(container, dataSource)
        {
            InitializeComponent();

            Dock = DockStyle.Fill;

            Translator.Run(ControlLabelPrefix, this, true);

            _sampling = sampling;

            tbName.Text = _sampling.Name;
            tbDescription.Text = _sampling.Description;
            // The frequency is a share of the pieces; it is shown as a percentage.
            nudFrequency.Value = (decimal)Math.Max(0, Math.Min(100, _sampling.Frequency * 100));

            EventsProxy.Manager.SamplingDeleted += OnSamplingDeleted;
            Disposed += delegate { EventsProxy.Manager.SamplingDeleted -= OnSamplingDeleted; };
        }

        #endregion

        #region Gestione eventi
        private void OnSamplingDeleted(object sender, JobQualitySamplingEventArgs e)
        {
            // Matching goes through Equals, not reference identity.
            if (e.Sampling.Equals(_sampling))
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
            if (tbName.Text.Length > 0)
            {
                // The record is changed before Save. If Save throws, it keeps the new values
                // while the tab stays open for another try.
                _sampling.Name = tbName.Text;
                _sampling.Description = tbDescription.Text;
                _sampling.Frequency = (double)nudFrequency.Value / 100;
                Cursor = Cursors.WaitCursor;
                try
                {
                    _sampling.Save();
                    // Other screens are notified, and the tab closed, only after a successful
                    // save.
                    EventsProxy.Manager.RaiseSamplingAccepted(this, new JobQualitySamplingEventArgs(_sampling));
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
