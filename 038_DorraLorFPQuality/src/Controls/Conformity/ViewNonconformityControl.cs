/*
 * Shows a list of nonconformities in a read-only, single-row-select grid bound through
 * bsNonconformities to the collection passed in. Selecting a row enables Edit and Delete. Add and
 * Edit open an editor tab through the TabStrip, and the list learns of saved records only through
 * the shared accepted event, which replaces a matching entry or appends a new one. Delete removes
 * the record from storage first, then its row, and then announces the deletion. Current, the
 * selected item, is the value each Edit and Delete handler works from.
 */
using DorraLor.Core.Forms;
using DorraLor.DLKData;
using DorraLor.FPQuality.Components;
using DorraLor.FPQuality.Events;
using System;
using System.Windows.Forms;

namespace DorraLor.FPQuality.Controls.Conformity
{
    public partial class ViewNonconformityControl : TabStripControl
    {
        private const string ControlLabelPrefix = "TSIVIEWNONCONFORMITY_";

        public string Caption
        {
            get { return Translator.Run("TSIVIEWNONCONFORMITY_CAPTION"); }
        }

        public IJobQualityProductionNonconformity Current
        {
            get
            {
                // The grid allows a single full-row selection. Null means nothing is selected or
                // the row has no matching item in bsNonconformities.
                if (dgvNonconformities.SelectedRows.Count == 1)
                {
                    // The grid's DataSource is bsNonconformities, so a row index doubles as a
                    // position in that binding source.
                    int rowIndex = dgvNonconformities.SelectedRows[0].Index;
                    if (rowIndex >= 0 && rowIndex < bsNonconformities.Count)
                    {
                        return bsNonconformities[rowIndex] as IJobQualityProductionNonconformity;
                    }
                }

                return null;
            }
        }

        #region Costruttori e distruttore
        public ViewNonconformityControl(TabStrip container, DLKitDataSource dataSource, JobQualityProductionNonconformityCollection nonconformityCollection)
            : base(container, dataSource)
        {
            InitializeComponent();

            Dock = DockStyle.Fill;

            Translator.Run(ControlLabelPrefix, this, true);
            Translator.Run(ControlLabelPrefix, dgvNonconformities);
            Translator.Run(ControlLabelPrefix, bnNonconformities);

            // Replaces the design-time type-only source with the real collection, and the grid's
            // two columns then read each item's Name and Description.
            bsNonconformities.DataSource = nonconformityCollection;

            // Gestione degli eventi
            EventsProxy.Manager.NonconformityAccepted += OnNonconformityAccepted;
        }
        #endregion

        #region Gestione eventi
        private void OnNonconformityAccepted(object sender, JobQualityNonconformityEventArgs e)
        {
            bool found = false;
            // A linear scan that matches by Equals rather than by reference. Example: with three
            // listed items and an accepted record equal to the one at index 1, index 1 is
            // overwritten and the count stays 3; with no match the record is appended and the
            // count becomes 4.
            for (int rowIndex = 0; rowIndex < bsNonconformities.Count; rowIndex++)
            {
                IJobQualityProductionNonconformity rowNonconformity = bsNonconformities[rowIndex] as IJobQualityProductionNonconformity;
                if (rowNonconformity != null && rowNonconformity.Equals(e.Nonconformity))
                {
                    // An existing entry is replaced in place so its row keeps its position. A
                    // record with no match, such as a newly created one, is appended.
                    bsNonconformities[rowIndex] = e.Nonconformity;
                    found = true;
                    break;
                }
            }

            if (!found)
            {
                bsNonconformities.Add(e.Nonconformity);
            }
        }
        #endregion

        #region Gestione tabella
        private void dgvNonconformities_SelectionChanged(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                IJobQualityProductionNonconformity nonconformity = Current;
                if (nonconformity == null)
                {
                    // Edit and Delete always share one state here, disabled when there is no valid
                    // selection, which is also how the designer starts them.
                    bindingNavigatorEditItem.Enabled = bindingNavigatorDeleteItem.Enabled = false;
                }
                else
                {
                    bindingNavigatorEditItem.Enabled = true;
                    bindingNavigatorDeleteItem.Enabled = true;
                }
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

        private void bindingNavigatorAddNewItem_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                // The new record is not put in the list here. Only OnNonconformityAccepted appends
                // records it does not find.
                TabStrip.OpenEditNonconformity(DataSource, DataSource.CreateJobQualityNonconformity());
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

        private void bindingNavigatorDeleteItem_Click(object sender, EventArgs e)
        {
            IJobQualityProductionNonconformity nonconformity = Current;
            if (nonconformity != null &&
                FENLERENMessageBox.Show(Translator.QuestionMsgBoxCaption, Translator.QuestionLabelDELETENONCONFORMITY, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                Cursor = Cursors.WaitCursor;
                try
                {
                    // The row is removed only after Delete succeeds. If Delete throws, the row
                    // stays and no event is raised.
                    int rowIndex = dgvNonconformities.SelectedRows[0].Index;
                    nonconformity.Delete();
                    // If the index is outside the list, no row is removed, yet the deleted event
                    // below is still raised.
                    if (rowIndex >= 0 && rowIndex < bsNonconformities.Count)
                    {
                        bsNonconformities.RemoveAt(rowIndex);
                    }
                    // Listeners get the removed record itself, after its row is already gone from
                    // this list.
                    EventsProxy.Manager.RaiseNonconformityDeleted(this, new JobQualityNonconformityEventArgs(nonconformity));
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

        private void bindingNavigatorEditItem_Click(object sender, EventArgs e)
        {
            IJobQualityProductionNonconformity nonconformity = Current;
            if (nonconformity != null)
            {
                Cursor = Cursors.WaitCursor;
                try
                {
                    // Opens the editor on the listed instance, and a saved change comes back
                    // through the accepted event, which overwrites this entry in place.
                    TabStrip.OpenEditNonconformity(DataSource, nonconformity, false);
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

        private void dgvNonconformities_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // The clicked cell in e is ignored and the edit opens for Current, so a double-click
            // with no valid selection does nothing.
            bindingNavigatorEditItem_Click(sender, e);
        }
        #endregion
    }
}
