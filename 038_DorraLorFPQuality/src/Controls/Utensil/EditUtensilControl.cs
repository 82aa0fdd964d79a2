/*
 * Edits one utensil record in a tab: the constructor copies its name, description and expiration
 * into the form, Accept writes them back, saves, raises UtensilAccepted and closes the tab, and
 * Cancel just closes it. While open, the control listens for UtensilDeleted and closes itself if
 * its own record is deleted elsewhere, dropping that handler when disposed.
 */
using DorraLor.Core.Forms;
using DorraLor.DLKData;
using DorraLor.FPQuality.Components;
using DorraLor.FPQuality.Events;
using System;
using System.Windows.Forms;

namespace DorraLor.FPQuality.Controls.Utensil
{
    public partial class EditUtensilControl : TabStripControl
    {
        /// <summary>
        /// Setting the name fires tbName_TextChanged, which sets bAccept from the loaded value; the
        /// designer starts it disabled.
        /// </summary>
        private const string ControlLabelPrefix = "TSIEDITUTENSIL_";

        public string Caption
        {
            get { return Translator.Run("TSIEDITUTENSIL_CAPTION"); }
        }

        /// <summary>
        /// The record being edited; only bAccept_Click changes it, so closing the tab any other way
        /// leaves it untouched.
        /// </summary>
        private readonly IJobQualityProductionUtensil _utensil;

        #region Costruttori e distruttore

        public EditUtensilControl(TabStrip container, DLKitDataSource dataSource, IJobQualityProductionUtensil utensil)
            : base(container, dataSource)
        {
            InitializeComponent();

            Dock = DockStyle.Fill;

            Translator.Run(ControlLabelPrefix, this, true);

            _utensil = utensil;

            tbName.Text = _utensil.Name;
            tbDescription.Text = _utensil.Description;
            // An unchecked date means that the utensil does not expire.
            if (_utensil.IsExpirationValid)
                dtpExpiration.Value = _utensil.Expiration;
            // Checked is set after Value, so with no valid expiration the picker keeps its default
            // value but shows unchecked.
            dtpExpiration.Checked = _utensil.IsExpirationValid;

            EventsProxy.Manager.UtensilDeleted += OnUtensilDeleted;
            // Without this removal the manager would keep calling the handler of a disposed
            // control.
            Disposed += delegate { EventsProxy.Manager.UtensilDeleted -= OnUtensilDeleted; };
        }

        #endregion

        #region Gestione eventi
        private void OnUtensilDeleted(object sender, JobQualityUtensilEventArgs e)
        {
            // Deletions of other utensils are ignored; equality comes from the utensil type's
            // Equals.
            if (e.Utensil.Equals(_utensil))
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
                _utensil.Name = tbName.Text;
                _utensil.Description = tbDescription.Text;
                // Only the date part is stored, so a picker time of 14:30 becomes midnight of that
                // day; unchecking keeps the old Expiration value but marks it not valid.
                if (dtpExpiration.Checked)
                    _utensil.Expiration = dtpExpiration.Value.Date;
                else
                    _utensil.IsExpirationValid = false;
                Cursor = Cursors.WaitCursor;
                try
                {
                    _utensil.Save();
                    // Listeners learn of the change only after Save returns, and only then is the
                    // tab closed.
                    EventsProxy.Manager.RaiseUtensilAccepted(this, new JobQualityUtensilEventArgs(_utensil));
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
