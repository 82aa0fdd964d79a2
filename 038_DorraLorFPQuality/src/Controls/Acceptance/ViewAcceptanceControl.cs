/*
 * Shows a list of production acceptance records in a grid inside a tab and lets the user add, edit
 * and delete them. The binding source bsAcceptances holds the collection passed to the
 * constructor, and the Current property maps the selected grid row back to a record in it. Add and
 * Edit only open an edit tab; the list itself changes only when AcceptanceAccepted arrives from
 * the shared events manager, which replaces or appends a record. Delete changes the list directly,
 * then raises AcceptanceDeleted. The Edit and Delete buttons are switched on or off whenever the
 * grid selection changes.
 */
using DorraLor.Core.Forms;
using DorraLor.DLKData;
using DorraLor.FPQuality.Components;
using DorraLor.FPQuality.Events;
using System;
using System.Windows.Forms;

namespace DorraLor.FPQuality.Controls.Acceptance
{
    public partial class ViewAcceptanceControl : TabStripControl
    {
        /// <summary>
        /// Key prefix passed to Translator.Run with this control, the grid and the navigator.
        /// </summary>
        private const string ControlLabelPrefix = "TSIVIEWACCEPTANCE_";

        public string Caption
        {
            // Looked up again on every read, so it follows the current translation.
            get { return Translator.Run("TSIVIEWACCEPTANCE_CAPTION"); }
        }

        public IJobQualityProductionAcceptance Current
        {
            get
            {
                // The grid allows a single full-row selection. Null means nothing is selected or
                // the row has no matching item in bsAcceptances.
                if (dgvAcceptances.SelectedRows.Count == 1)
                {
                    // The grid row index is used directly as a position in bsAcceptances. The
                    // range check returns null instead of throwing if the two differ in length.
                    int rowIndex = dgvAcceptances.SelectedRows[0].Index;
                    if (rowIndex >= 0 && rowIndex < bsAcceptances.Count)
                    {
                        return bsAcceptances[rowIndex] as IJobQualityProductionAcceptance;
                    }
                }

                return null;
            }
        }

        #region Costruttori e distruttore
        public ViewAcceptanceControl(TabStrip container, DLKitDataSource dataSource, JobQualityProductionAcceptanceCollection acceptanceCollection)
            : base(container, dataSource)
        {
            InitializeComponent();

            Dock = DockStyle.Fill;

            // Translation is applied separately to the control, the grid and the navigator. Only
            // the first call passes true.
            Translator.Run(ControlLabelPrefix, this, true);
            Translator.Run(ControlLabelPrefix, dgvAcceptances);
            Translator.Run(ControlLabelPrefix, bnAcceptances);

            // From here on, this collection is the list that OnAcceptanceAccepted and the delete
            // handler change through bsAcceptances.
            bsAcceptances.DataSource = acceptanceCollection;

            // Gestione degli eventi
            EventsProxy.Manager.AcceptanceAccepted += OnAcceptanceAccepted;
        }
        #endregion

        #region Gestione eventi
        /// <summary>
        /// Matching uses the record's own Equals, so that definition decides whether a record is
        /// replaced or added. For example, with 3 rows, a record equal to row 1 replaces row 1 and
        /// the count stays 3. A record that matches nothing makes the count 4. The scan stops at
        /// the first match.
        /// </summary>
        private void OnAcceptanceAccepted(object sender, JobQualityAcceptanceEventArgs e)
        {
            bool found = false;
            for (int rowIndex = 0; rowIndex < bsAcceptances.Count; rowIndex++)
            {
                IJobQualityProductionAcceptance rowAcceptance = bsAcceptances[rowIndex] as IJobQualityProductionAcceptance;
                if (rowAcceptance != null && rowAcceptance.Equals(e.Acceptance))
                {
                    // An existing entry is replaced in place so its row keeps its position. A
                    // record with no match, such as a newly created one, is appended.
                    bsAcceptances[rowIndex] = e.Acceptance;
                    found = true;
                    break;
                }
            }

            if (!found)
            {
                bsAcceptances.Add(e.Acceptance);
            }
        }
        #endregion

        #region Gestione tabella
        /// <summary>
        /// The wait cursor is reset in finally even when an error is shown. For example, a record
        /// with ChecksCount 0 enables Delete, and one with ChecksCount 2 leaves it disabled.
        /// </summary>
        private void dgvAcceptances_SelectionChanged(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                IJobQualityProductionAcceptance acceptance = Current;
                if (acceptance == null)
                {
                    // No usable selection disables both buttons.
                    bindingNavigatorEditItem.Enabled = bindingNavigatorDeleteItem.Enabled = false;
                }
                else
                {
                    bindingNavigatorEditItem.Enabled = true;
                    try
                    {
                        // Delete is allowed only while no checks use the record. If ChecksCount
                        // throws, the button stays disabled and the outer catch shows the error.
                        bindingNavigatorDeleteItem.Enabled = (acceptance.ChecksCount <= 0);
                    }
                    catch
                    {
                        bindingNavigatorDeleteItem.Enabled = false;
                        throw;
                    }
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

        /// <summary>
        /// The new record comes from DataSource and is edited in its own tab.
        /// </summary>
        private void bindingNavigatorAddNewItem_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                // The new record is not put in the list here. Only OnAcceptanceAccepted appends
                // records it does not find.
                TabStrip.OpenEditAcceptance(DataSource, DataSource.CreateJobQualityAcceptance());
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

        /// <summary>
        /// Nothing happens unless a record is selected and the user answers Yes.
        /// </summary>
        private void bindingNavigatorDeleteItem_Click(object sender, EventArgs e)
        {
            IJobQualityProductionAcceptance acceptance = Current;
            if (acceptance != null &&
                FENLERENMessageBox.Show(Translator.QuestionMsgBoxCaption, Translator.QuestionLabelDELETEACCEPTANCE, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                Cursor = Cursors.WaitCursor;
                try
                {
                    // The row is removed only after Delete succeeds. If Delete throws, the row
                    // stays and no event is raised.
                    int rowIndex = dgvAcceptances.SelectedRows[0].Index;
                    // The index is read before Delete, so the row removed is the one selected when
                    // the button was clicked.
                    acceptance.Delete();
                    if (rowIndex >= 0 && rowIndex < bsAcceptances.Count)
                    {
                        bsAcceptances.RemoveAt(rowIndex);
                    }
                    // Other subscribers are told only after the record is deleted and its local
                    // row is gone.
                    EventsProxy.Manager.RaiseAcceptanceDeleted(this, new JobQualityAcceptanceEventArgs(acceptance));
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
        /// Opens the selected record in an edit tab. With no selection it does nothing.
        /// </summary>
        private void bindingNavigatorEditItem_Click(object sender, EventArgs e)
        {
            IJobQualityProductionAcceptance acceptance = Current;
            if (acceptance != null)
            {
                Cursor = Cursors.WaitCursor;
                try
                {
                    TabStrip.OpenEditAcceptance(DataSource, acceptance);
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

        private void dgvAcceptances_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // The cell event args are passed on as plain EventArgs. The handler does not read them
            // and edits the currently selected record.
            bindingNavigatorEditItem_Click(sender, e);
        }
        #endregion
    }
}
