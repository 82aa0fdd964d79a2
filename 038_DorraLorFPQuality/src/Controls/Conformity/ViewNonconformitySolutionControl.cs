/*
 * Lists the solutions of a nonconformity in a read-only grid, bound through bsSolutions to the
 * collection passed to the constructor, with a navigator for moving, adding, editing and deleting.
 * Add and edit open an editing tab through TabStrip and leave the list as it is. The list learns
 * of saved records only through the NonconformitySolutionAccepted event, which replaces a matching
 * row or appends a new one. Delete works here directly: it deletes the selected record, removes
 * its row and raises NonconformitySolutionDeleted. Edit and delete are enabled only while Current
 * finds a selected item.
 */
using DorraLor.Core.Forms;
using DorraLor.DLKData;
using DorraLor.FPQuality.Components;
using DorraLor.FPQuality.Events;
using System;
using System.Windows.Forms;

namespace DorraLor.FPQuality.Controls.Conformity
{
    public partial class ViewNonconformitySolutionControl : TabStripControl
    {
        /// <summary>
        /// Key prefix handed to Translator.Run to translate this control, the grid and the
        /// navigator.
        /// </summary>
        private const string ControlLabelPrefix = "TSIVIEWNONCONFORMITYSOLUTION_";

        public string Caption
        {
            get { return Translator.Run("TSIVIEWNONCONFORMITYSOLUTION_CAPTION"); }
        }

        public IJobQualityProductionNonconformitySolution Current
        {
            get
            {
                // The grid allows a single full-row selection. Null means nothing is selected or
                // the row has no matching item in bsSolutions.
                if (dgvSolutions.SelectedRows.Count == 1)
                {
                    // The grid row index is used as a position in bsSolutions, the grid's data
                    // source. For example, with three items and row 2 selected, the third item is
                    // returned; if the list has only two items, the bounds check gives null.
                    int rowIndex = dgvSolutions.SelectedRows[0].Index;
                    if (rowIndex >= 0 && rowIndex < bsSolutions.Count)
                    {
                        return bsSolutions[rowIndex] as IJobQualityProductionNonconformitySolution;
                    }
                }

                return null;
            }
        }

        #region Costruttori e distruttore
        public ViewNonconformitySolutionControl(TabStrip container, DLKitDataSource dataSource, JobQualityProductionNonconformitySolutionCollection solutionCollection)
            : base(container, dataSource)
        {
            // Must run first, because it creates dgvSolutions, bnSolutions and bsSolutions, which
            // are used below.
            InitializeComponent();

            Dock = DockStyle.Fill;

            Translator.Run(ControlLabelPrefix, this, true);
            Translator.Run(ControlLabelPrefix, dgvSolutions);
            Translator.Run(ControlLabelPrefix, bnSolutions);

            // Replaces the designer's type-only data source with the actual collection, which
            // fills the grid through the Name and Description columns.
            bsSolutions.DataSource = solutionCollection;

            // Gestione degli eventi
            EventsProxy.Manager.NonconformitySolutionAccepted += OnNonconformitySolutionAccepted;
        }
        #endregion

        #region Gestione eventi
        /// <summary>
        /// Matching uses the Equals of each stored item, and only the first match is replaced. With
        /// an empty list the loop does not run and the solution is appended.
        /// </summary>
        private void OnNonconformitySolutionAccepted(object sender, JobQualityNonconformitySolutionEventArgs e)
        {
            bool found = false;
            for (int rowIndex = 0; rowIndex < bsSolutions.Count; rowIndex++)
            {
                IJobQualityProductionNonconformitySolution rowSolution = bsSolutions[rowIndex] as IJobQualityProductionNonconformitySolution;
                if (rowSolution != null && rowSolution.Equals(e.Solution))
                {
                    // An existing entry is replaced in place so its row keeps its position. A
                    // record with no match, such as a newly created one, is appended.
                    bsSolutions[rowIndex] = e.Solution;
                    found = true;
                    break;
                }
            }

            if (!found)
            {
                bsSolutions.Add(e.Solution);
            }
        }
        #endregion

        #region Gestione tabella
        private void dgvSolutions_SelectionChanged(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                IJobQualityProductionNonconformitySolution solution = Current;
                // Both buttons follow whether Current is null. The designer starts them disabled,
                // so they stay off until a row is selected.
                if (solution == null)
                {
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
                // The new record is not put in the list here. Only OnNonconformitySolutionAccepted appends
                // records it does not find.
                TabStrip.OpenEditNonconformitySolution(DataSource, DataSource.CreateJobQualityNonconformitySolution());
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
            IJobQualityProductionNonconformitySolution solution = Current;
            // The confirmation is asked only when a row is selected, because && stops at a null
            // Current.
            if (solution != null &&
                FENLERENMessageBox.Show(Translator.QuestionMsgBoxCaption, Translator.QuestionLabelDELETENONCONFORMITYSOLUTION, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                Cursor = Cursors.WaitCursor;
                try
                {
                    // The row is removed only after Delete succeeds. If Delete throws, the row
                    // stays and no event is raised.
                    int rowIndex = dgvSolutions.SelectedRows[0].Index;
                    // The index was read before Delete and is checked against Count again before
                    // RemoveAt, so a list that changed in between does not cause an out-of-range
                    // removal.
                    solution.Delete();
                    if (rowIndex >= 0 && rowIndex < bsSolutions.Count)
                    {
                        bsSolutions.RemoveAt(rowIndex);
                    }
                    // Listeners on the manager learn of the deletion only after both Delete and
                    // the row removal have succeeded.
                    EventsProxy.Manager.RaiseNonconformitySolutionDeleted(this, new JobQualityNonconformitySolutionEventArgs(solution));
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
            IJobQualityProductionNonconformitySolution solution = Current;
            if (solution != null)
            {
                Cursor = Cursors.WaitCursor;
                try
                {
                    // The editor gets this same instance. If NonconformitySolutionAccepted is
                    // later raised for it, OnNonconformitySolutionAccepted replaces its row in
                    // place.
                    TabStrip.OpenEditNonconformitySolution(DataSource, solution);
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

        private void dgvSolutions_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Reuses the edit handler, which reads the selection through Current and ignores the
            // cell coordinates in e.
            bindingNavigatorEditItem_Click(sender, e);
        }
        #endregion
    }
}
