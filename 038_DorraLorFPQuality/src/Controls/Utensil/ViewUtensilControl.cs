/*
 * Shows a job's utensil records in a read-only grid and lets the user add, edit or delete them.
 * The given collection is wrapped and bound through bsUtensils, and Current maps the selected grid
 * row back to its record. Each selection change enables or disables Edit and Delete. Add and Edit
 * open an editor tab through TabStrip.OpenEditUtensil, and the list changes afterwards only when
 * the shared EventsProxy.Manager raises UtensilAccepted. Delete removes the record and its row,
 * then raises UtensilDeleted. Every action shows a wait cursor and reports exceptions with
 * FENLERENMessageBox.
 */
using DorraLor.Core.Forms;
using DorraLor.DLKData;
using DorraLor.FPQuality.Components;
using DorraLor.FPQuality.DataSources;
using DorraLor.FPQuality.Events;
using System;
using System.Windows.Forms;

namespace DorraLor.FPQuality.Controls.Utensil
{
    public partial class ViewUtensilControl : TabStripControl
    {
        /// <summary>
        /// Key prefix the constructor passes to Translator.Run for the control, the grid and the
        /// navigator.
        /// </summary>
        private const string ControlLabelPrefix = "TSIVIEWUTENSIL_";

        public string Caption
        {
            // The key is written out in full, and it equals ControlLabelPrefix followed by
            // "CAPTION".
            get { return Translator.Run("TSIVIEWUTENSIL_CAPTION"); }
        }

        public IJobQualityProductionUtensil Current
        {
            get
            {
                // The grid allows a single full-row selection. Null means nothing is selected or
                // the row has no matching item in bsUtensils.
                if (dgvUtensils.SelectedRows.Count == 1)
                {
                    int rowIndex = dgvUtensils.SelectedRows[0].Index;
                    if (rowIndex >= 0 && rowIndex < bsUtensils.Count)
                    {
                        // The grid is bound to bsUtensils, so a grid row index is used directly as
                        // a bsUtensils index.
                        return (bsUtensils[rowIndex] as JobQualityUtensilDataSource).Source;
                    }
                }

                return null;
            }
        }

        #region Costruttori e distruttore
        /// <summary>
        /// InitializeComponent sets bsUtensils.DataSource only to the item type, which gives the
        /// grid its columns; the real list replaces it below, after translation.
        /// </summary>
        public ViewUtensilControl(TabStrip container, DLKitDataSource dataSource, JobQualityProductionUtensilCollection utensilCollection)
            : base(container, dataSource)
        {
            InitializeComponent();

            Dock = DockStyle.Fill;

            Translator.Run(ControlLabelPrefix, this, true);
            Translator.Run(ControlLabelPrefix, dgvUtensils);
            Translator.Run(ControlLabelPrefix, bnUtensils);

            bsUtensils.DataSource = new JobQualityUtensilDataSourceCollection(utensilCollection);

            // Gestione degli eventi
            EventsProxy.Manager.UtensilAccepted += OnUtensilAccepted;
        }
        #endregion

        #region Gestione eventi
        /// <summary>
        /// Looks for the accepted record by a linear scan with Equals, and only the first match is
        /// replaced. For example, with three rows and a match at row 1, that row's wrapper is
        /// swapped and the count stays 3. With no match the count becomes 4.
        /// </summary>
        private void OnUtensilAccepted(object sender, JobQualityUtensilEventArgs e)
        {
            bool found = false;
            for (int rowIndex = 0; rowIndex < bsUtensils.Count; rowIndex++)
            {
                JobQualityUtensilDataSource rowUtensil = bsUtensils[rowIndex] as JobQualityUtensilDataSource;
                if (rowUtensil != null && rowUtensil.Source.Equals(e.Utensil))
                {
                    // An existing entry is replaced in place so its row keeps its position. A
                    // record with no match, such as a newly created one, is appended.
                    bsUtensils[rowIndex] = new JobQualityUtensilDataSource(e.Utensil);
                    found = true;
                    break;
                }
            }

            if (!found)
            {
                bsUtensils.Add(new JobQualityUtensilDataSource(e.Utensil));
            }
        }
        #endregion

        #region Gestione tabella
        private void dgvUtensils_SelectionChanged(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                IJobQualityProductionUtensil utensil = Current;
                if (utensil == null)
                {
                    // The designer also starts both buttons disabled, so an empty grid leaves them
                    // off.
                    bindingNavigatorEditItem.Enabled = bindingNavigatorDeleteItem.Enabled = false;
                }
                else
                {
                    bindingNavigatorEditItem.Enabled = true;
                    try
                    {
                        // Delete is allowed only while no checks use the record. If ChecksCount
                        // throws, the button stays disabled and the outer catch shows the error.
                        bindingNavigatorDeleteItem.Enabled = (utensil.ChecksCount <= 0);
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

        private void bindingNavigatorAddNewItem_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                // The new record is not put in the list here. Only OnUtensilAccepted appends
                // records it does not find.
                TabStrip.OpenEditUtensil(DataSource, DataSource.CreateJobQualityUtensil());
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
            IJobQualityProductionUtensil utensil = Current;
            // The confirmation is asked before the wait cursor is set, and answering No leaves
            // everything untouched.
            if (utensil != null &&
                FENLERENMessageBox.Show(Translator.QuestionMsgBoxCaption, Translator.QuestionLabelDELETEUTENSIL, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                Cursor = Cursors.WaitCursor;
                try
                {
                    // The row is removed only after Delete succeeds. If Delete throws, the row
                    // stays and no event is raised.
                    int rowIndex = dgvUtensils.SelectedRows[0].Index;
                    utensil.Delete();
                    // The index is read before Delete and checked again against bsUtensils.Count
                    // before RemoveAt.
                    if (rowIndex >= 0 && rowIndex < bsUtensils.Count)
                    {
                        bsUtensils.RemoveAt(rowIndex);
                    }
                    // Listeners receive the same record object that was just deleted.
                    EventsProxy.Manager.RaiseUtensilDeleted(this, new JobQualityUtensilEventArgs(utensil));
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
        /// Opens the editor on the selected record. This list is updated only when UtensilAccepted
        /// arrives for that record.
        /// </summary>
        private void bindingNavigatorEditItem_Click(object sender, EventArgs e)
        {
            IJobQualityProductionUtensil utensil = Current;
            if (utensil != null)
            {
                Cursor = Cursors.WaitCursor;
                try
                {
                    TabStrip.OpenEditUtensil(DataSource, utensil);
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

        private void dgvUtensils_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // The edit handler ignores e and reads Current, so a double-click on any cell,
            // including a header cell, edits the selected row.
            bindingNavigatorEditItem_Click(sender, e);
        }
        #endregion
    }
}
