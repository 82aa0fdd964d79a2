/*
 * Lists quality production checks in a read-only, single-selection grid bound through bsChecks,
 * with a navigator bar for moving, adding, editing and deleting. The constructor translates the
 * labels, binds the given collection and subscribes to CheckAccepted and CheckDeleted, and it
 * unsubscribes both when the control is disposed. An accepted check replaces its row, is appended
 * or is removed, depending on whether it is found and on CheckToAccept. A deleted check is removed
 * by Equals. Subclasses can narrow the list and change what the add button creates by overriding
 * CheckToAccept and CreateNew, and can override Caption too. Delete asks first, deletes the
 * record, removes its row and raises CheckDeleted, which this control also receives.
 */
using DorraLor.Core.Forms;
using DorraLor.DLKData;
using DorraLor.FPQuality.Components;
using DorraLor.FPQuality.Events;
using System;
using System.Windows.Forms;

namespace DorraLor.FPQuality.Controls.Check
{
    public partial class ViewCheckControl : TabStripControl
    {
        /// <summary>
        /// Passed to all three Translator.Run calls in the constructor.
        /// </summary>
        private const string ControlLabelPrefix = "TSIVIEWCHECK_";

        /// <summary>
        /// Virtual, so a derived view can show its own caption instead of this one.
        /// </summary>
        public virtual string Caption
        {
            get { return Translator.Run("TSIVIEWCHECK_CAPTION"); }
        }

        public IJobQualityProductionCheck Current
        {
            get
            {
                // The grid allows a single full-row selection. Null means nothing is selected or
                // the row has no matching item in bsChecks.
                if (dgvChecks.SelectedRows.Count == 1)
                {
                    // The row index is used directly as the bsChecks index, which relies on rows
                    // matching list items one to one. The range check returns null instead of
                    // throwing when they do not match.
                    int rowIndex = dgvChecks.SelectedRows[0].Index;
                    if (rowIndex >= 0 && rowIndex < bsChecks.Count)
                    {
                        return bsChecks[rowIndex] as IJobQualityProductionCheck;
                    }
                }

                return null;
            }
        }

        #region Costruttori e distruttore
        public ViewCheckControl(TabStrip container, DLKitDataSource dataSource, JobQualityProductionCheckCollection checkCollection)
            : base(container, dataSource)
        {
            // Must run before translation and binding, because it creates dgvChecks, bnChecks and
            // bsChecks.
            InitializeComponent();

            Dock = DockStyle.Fill;

            Translator.Run(ControlLabelPrefix, this, true);
            Translator.Run(ControlLabelPrefix, dgvChecks);
            Translator.Run(ControlLabelPrefix, bnChecks);

            bsChecks.DataSource = checkCollection;

            // Gestione degli eventi
            EventsProxy.Manager.CheckAccepted += OnCheckAccepted;
            // Lets a check deleted in another view disappear from this one.
            EventsProxy.Manager.CheckDeleted += OnCheckDeleted;
            // The shared manager would otherwise keep calling these handlers on a disposed
            // control. Each anonymous delegate removes one subscription at Dispose.
            Disposed += delegate { EventsProxy.Manager.CheckAccepted -= OnCheckAccepted; };
            Disposed += delegate { EventsProxy.Manager.CheckDeleted -= OnCheckDeleted; };
        }
        #endregion

        #region Gestione eventi
        /// <summary>
        /// Finds the row first, then decides. Example with four rows where row 2 equals e.Check: if
        /// CheckToAccept returns false, row 2 is removed and three rows remain. A check that is not
        /// found and is accepted is added at index 4. A check that is neither found nor accepted
        /// changes nothing.
        /// </summary>
        private void OnCheckAccepted(object sender, JobQualityCheckEventArgs e)
        {
            int index = -1;
            for (int rowIndex = 0; rowIndex < bsChecks.Count; rowIndex++)
            {
                IJobQualityProductionCheck rowCheck = bsChecks[rowIndex] as IJobQualityProductionCheck;
                if (rowCheck != null && rowCheck.Equals(e.Check))
                {
                    index = rowIndex;
                    break;
                }
            }

            // Only the checks this list accepts stay in it: an edited check that no longer belongs
            // here leaves the list, a new one that belongs is appended.
            if (CheckToAccept(e.Check))
            {
                if (index >= 0)
                    bsChecks[index] = e.Check;
                else
                    bsChecks.Add(e.Check);
            }
            else if (index >= 0)
            {
                bsChecks.RemoveAt(index);
            }
        }

        private void OnCheckDeleted(object sender, JobQualityCheckEventArgs e)
        {
            // Removes only the first row that is equal. With no match nothing changes. This also
            // runs after this control's own delete, when the row is already gone.
            for (int rowIndex = 0; rowIndex < bsChecks.Count; rowIndex++)
            {
                IJobQualityProductionCheck rowCheck = bsChecks[rowIndex] as IJobQualityProductionCheck;
                if (rowCheck != null && rowCheck.Equals(e.Check))
                {
                    bsChecks.RemoveAt(rowIndex);
                    break;
                }
            }
        }
        #endregion

        #region Gestione tabella
        private void dgvChecks_SelectionChanged(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                IJobQualityProductionCheck check = Current;
                if (check == null)
                {
                    // Both buttons are disabled together whenever Current is null, for example on
                    // an empty list or no selection.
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
                // The new record is not put in the list here. Only OnCheckAccepted appends
                // records it does not find.
                TabStrip.OpenEditCheck(DataSource, CreateNew());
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
            IJobQualityProductionCheck check = Current;
            // Nothing happens unless a row resolves and the user answers Yes.
            if (check != null &&
                FENLERENMessageBox.Show(Translator.QuestionMsgBoxCaption, Translator.QuestionLabelDELETECHECK, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                Cursor = Cursors.WaitCursor;
                try
                {
                    // The row is removed only after Delete succeeds. If Delete throws, the row
                    // stays and no event is raised.
                    int rowIndex = dgvChecks.SelectedRows[0].Index;
                    check.Delete();
                    // If the captured index is out of range, the removal is skipped, but the
                    // deleted event is still raised.
                    if (rowIndex >= 0 && rowIndex < bsChecks.Count)
                    {
                        bsChecks.RemoveAt(rowIndex);
                    }
                    // This also reaches this control's own OnCheckDeleted, which finds no equal
                    // row left because the row was removed just above.
                    EventsProxy.Manager.RaiseCheckDeleted(this, new JobQualityCheckEventArgs(check));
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
            IJobQualityProductionCheck check = Current;
            if (check != null)
            {
                Cursor = Cursors.WaitCursor;
                try
                {
                    // Edits the selected check in place. The saved result comes back through
                    // OnCheckAccepted.
                    TabStrip.OpenEditCheck(DataSource, check);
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

        private void dgvChecks_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A double-click on any cell acts like the edit button, on whatever row Current
            // resolves.
            bindingNavigatorEditItem_Click(sender, e);
        }
        #endregion

        #region Metodi
        /// <summary>Whether an accepted check belongs in this list. The full list takes every check.</summary>
        protected virtual bool CheckToAccept(IJobQualityProductionCheck check)
        {
            // A derived view that returns false for some checks makes OnCheckAccepted drop them
            // from the list and never append them.
            return true;
        }

        /// <summary>The record that the add button opens in the editor.</summary>
        protected virtual IJobQualityProductionCheck CreateNew()
        {
            // The base version asks DataSource for a new check. OnCheckAccepted shows it only if
            // CheckToAccept accepts it after it is saved.
            return DataSource.CreateJobQualityCheck();
        }
        #endregion
    }
}
