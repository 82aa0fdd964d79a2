/*
 * Shows production plans in a read-only grid bound to bsPlans and lets the user add, edit or
 * delete them from the navigator bar. Selection drives Current, which enables or disables the edit
 * and delete buttons. Add and edit open an edit tab through TabStrip.OpenEditPlan; the list learns
 * of saved plans only through the PlanAccepted event, where OnPlanAccepted replaces the matching
 * row or appends a new one. Delete asks for confirmation, deletes the record, removes its row and
 * then raises PlanDeleted.
 */
using DorraLor.Core.Forms;
using DorraLor.DLKData;
using DorraLor.FPQuality.Components;
using DorraLor.FPQuality.Events;
using System;
using System.Windows.Forms;

namespace DorraLor.FPQuality.Controls.Plan
{
    public partial class ViewPlanControl : TabStripControl
    {
        /// <summary>
        /// Prefix handed to Translator.Run so the labels of the control, grid and navigator are
        /// looked up under one key group.
        /// </summary>
        private const string ControlLabelPrefix = "TSIVIEWPLAN_";

        public string Caption
        {
            get { return Translator.Run("TSIVIEWPLAN_CAPTION"); }
        }

        public IJobQualityProductionPlan Current
        {
            get
            {
                // The grid allows a single full-row selection. Null means nothing is selected or
                // the row has no matching item in bsPlans.
                if (dgvPlans.SelectedRows.Count == 1)
                {
                    int rowIndex = dgvPlans.SelectedRows[0].Index;
                    // Guards against a selected row index that is outside the bound list,
                    // returning null instead of throwing.
                    if (rowIndex >= 0 && rowIndex < bsPlans.Count)
                    {
                        return bsPlans[rowIndex] as IJobQualityProductionPlan;
                    }
                }

                return null;
            }
        }

        #region Costruttori e distruttore
        public ViewPlanControl(TabStrip container, DLKitDataSource dataSource, JobQualityProductionPlanCollection planCollection)
            : base(container, dataSource)
        {
            InitializeComponent();

            Dock = DockStyle.Fill;

            // The control, the grid and the navigator are each passed to Translator.Run with the
            // shared prefix; only the call for the control itself passes true.
            Translator.Run(ControlLabelPrefix, this, true);
            Translator.Run(ControlLabelPrefix, dgvPlans);
            Translator.Run(ControlLabelPrefix, bnPlans);

            // Replaces the designer's type-only data source with the given collection; the grid
            // keeps just its Name and Description columns because it does not generate columns.
            bsPlans.DataSource = planCollection;

            // Gestione degli eventi
            EventsProxy.Manager.PlanAccepted += OnPlanAccepted;
        }
        #endregion

        #region Gestione eventi
        private void OnPlanAccepted(object sender, JobQualityPlanEventArgs e)
        {
            bool found = false;
            // Linear search using Equals, so only the first matching row is replaced; for example,
            // with plans A, B, C and an accepted B, row 1 is overwritten and nothing is appended.
            for (int rowIndex = 0; rowIndex < bsPlans.Count; rowIndex++)
            {
                IJobQualityProductionPlan rowPlan = bsPlans[rowIndex] as IJobQualityProductionPlan;
                if (rowPlan != null && rowPlan.Equals(e.Plan))
                {
                    // An existing entry is replaced in place so its row keeps its position. A
                    // record with no match, such as a newly created one, is appended.
                    bsPlans[rowIndex] = e.Plan;
                    found = true;
                    break;
                }
            }

            if (!found)
            {
                bsPlans.Add(e.Plan);
            }
        }
        #endregion

        #region Gestione tabella
        private void dgvPlans_SelectionChanged(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                IJobQualityProductionPlan plan = Current;
                if (plan == null)
                {
                    // Both buttons are turned off together when no single row maps to a plan.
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

        /// <summary>
        /// Opens an edit tab for a newly created plan.
        /// </summary>
        private void bindingNavigatorAddNewItem_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                // The new record is not put in the list here. Only OnPlanAccepted appends
                // records it does not find.
                TabStrip.OpenEditPlan(DataSource, DataSource.CreateJobQualityPlan());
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
            IJobQualityProductionPlan plan = Current;
            // The confirmation dialog is shown only when a plan is selected, thanks to
            // short-circuit evaluation.
            if (plan != null &&
                FENLERENMessageBox.Show(Translator.QuestionMsgBoxCaption, Translator.QuestionLabelDELETEPLAN, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                Cursor = Cursors.WaitCursor;
                try
                {
                    // The row is removed only after Delete succeeds. If Delete throws, the row
                    // stays and no event is raised.
                    int rowIndex = dgvPlans.SelectedRows[0].Index;
                    plan.Delete();
                    // Checks the index again before removing, since it was read before Delete ran.
                    if (rowIndex >= 0 && rowIndex < bsPlans.Count)
                    {
                        bsPlans.RemoveAt(rowIndex);
                    }
                    // Other listeners are notified only after both Delete and the row removal have
                    // succeeded.
                    EventsProxy.Manager.RaisePlanDeleted(this, new JobQualityPlanEventArgs(plan));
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
            IJobQualityProductionPlan plan = Current;
            if (plan != null)
            {
                Cursor = Cursors.WaitCursor;
                try
                {
                    TabStrip.OpenEditPlan(DataSource, plan);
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

        private void dgvPlans_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Reuses the edit handler, which ignores the cell arguments and acts on Current, so a
            // double-click on a header also opens the selected plan.
            bindingNavigatorEditItem_Click(sender, e);
        }
        #endregion
    }
}
