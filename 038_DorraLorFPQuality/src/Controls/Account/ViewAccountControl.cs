/*
 * Lists quality production accounts in a grid bound through bsAccounts, with a navigator bar for
 * moving between rows and for adding, editing and deleting. The constructor translates the labels,
 * binds the given collection and subscribes to the shared AccountAccepted event, so that an
 * account saved in the editor replaces its matching row or is appended. Current maps the selected
 * grid row back to its item by index, and the selection handler uses it to turn the edit and
 * delete buttons on or off. Add and edit pass the record to the tab strip's editor. Delete asks
 * first, deletes the record, removes its row and raises AccountDeleted.
 */
using DorraLor.Core.Forms;
using DorraLor.DLKData;
using DorraLor.FPQuality.Components;
using DorraLor.FPQuality.Events;
using System;
using System.Windows.Forms;

namespace DorraLor.FPQuality.Controls.Account
{
    public partial class ViewAccountControl : TabStripControl
    {
        /// <summary>
        /// The same prefix is passed to all three Translator.Run calls in the constructor: the
        /// control itself, the grid and the navigator.
        /// </summary>
        private const string ControlLabelPrefix = "TSIVIEWACCOUNT_";

        public string Caption
        {
            get { return Translator.Run("TSIVIEWACCOUNT_CAPTION"); }
        }

        public IJobQualityProductionAccount Current
        {
            get
            {
                // The grid allows a single full-row selection. Null means nothing is selected or
                // the row has no matching item in bsAccounts.
                if (dgvAccounts.SelectedRows.Count == 1)
                {
                    // The grid row index is used directly as the bsAccounts index, so this relies
                    // on rows matching list items one to one. The range check returns null instead
                    // of throwing when they do not match.
                    int rowIndex = dgvAccounts.SelectedRows[0].Index;
                    if (rowIndex >= 0 && rowIndex < bsAccounts.Count)
                    {
                        return bsAccounts[rowIndex] as IJobQualityProductionAccount;
                    }
                }

                return null;
            }
        }

        #region Costruttori e distruttore
        public ViewAccountControl(TabStrip container, DLKitDataSource dataSource, JobQualityProductionAccountCollection accountCollection)
            : base(container, dataSource)
        {
            // Must run first, so that the grid, the navigator and the binding source exist before
            // they are translated and bound.
            InitializeComponent();

            Dock = DockStyle.Fill;

            Translator.Run(ControlLabelPrefix, this, true);
            Translator.Run(ControlLabelPrefix, dgvAccounts);
            Translator.Run(ControlLabelPrefix, bnAccounts);

            // From here on the handlers below change rows only through bsAccounts, by index
            // assignment, Add and RemoveAt.
            bsAccounts.DataSource = accountCollection;

            // Gestione degli eventi
            EventsProxy.Manager.AccountAccepted += OnAccountAccepted;
        }
        #endregion

        #region Gestione eventi
        /// <summary>
        /// Does a linear search by Equals. For example, with three rows where row 1 equals
        /// e.Account, row 1 is overwritten and the loop stops. With no match, the record is added
        /// as a fourth row at index 3.
        /// </summary>
        private void OnAccountAccepted(object sender, JobQualityAccountEventArgs e)
        {
            bool found = false;
            for (int rowIndex = 0; rowIndex < bsAccounts.Count; rowIndex++)
            {
                IJobQualityProductionAccount rowAccount = bsAccounts[rowIndex] as IJobQualityProductionAccount;
                if (rowAccount != null && rowAccount.Equals(e.Account))
                {
                    // An existing entry is replaced in place so its row keeps its position. A
                    // record with no match, such as a newly created one, is appended.
                    bsAccounts[rowIndex] = e.Account;
                    found = true;
                    break;
                }
            }

            if (!found)
            {
                bsAccounts.Add(e.Account);
            }
        }
        #endregion

        #region Gestione tabella
        /// <summary>
        /// Edit and delete are enabled together only when Current resolves a single selected row to
        /// an item. Otherwise both are disabled, including when the list becomes empty.
        /// </summary>
        private void dgvAccounts_SelectionChanged(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                IJobQualityProductionAccount account = Current;
                if (account == null)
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
                // The new record is not put in the list here. Only OnAccountAccepted appends
                // records it does not find.
                TabStrip.OpenEditAccount(DataSource, DataSource.CreateJobQualityAccount());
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
        /// Nothing happens when no row resolves or the user answers anything but Yes.
        /// </summary>
        private void bindingNavigatorDeleteItem_Click(object sender, EventArgs e)
        {
            IJobQualityProductionAccount account = Current;
            if (account != null &&
                FENLERENMessageBox.Show(Translator.QuestionMsgBoxCaption, Translator.QuestionLabelDELETEACCOUNT, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                Cursor = Cursors.WaitCursor;
                try
                {
                    // The row is removed only after Delete succeeds. If Delete throws, the row
                    // stays and no event is raised.
                    int rowIndex = dgvAccounts.SelectedRows[0].Index;
                    account.Delete();
                    // If the captured index is out of range, the removal is skipped, but the
                    // deleted event is still raised.
                    if (rowIndex >= 0 && rowIndex < bsAccounts.Count)
                    {
                        bsAccounts.RemoveAt(rowIndex);
                    }
                    // Raised after the local row is gone, so other views can drop the same
                    // account.
                    EventsProxy.Manager.RaiseAccountDeleted(this, new JobQualityAccountEventArgs(account));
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
            IJobQualityProductionAccount account = Current;
            if (account != null)
            {
                Cursor = Cursors.WaitCursor;
                try
                {
                    // Unlike the add path, this call passes false as a third argument to
                    // OpenEditAccount.
                    TabStrip.OpenEditAccount(DataSource, account, false);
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

        private void dgvAccounts_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A double-click on any cell acts like the edit button, on whatever row Current
            // resolves.
            bindingNavigatorEditItem_Click(sender, e);
        }
        #endregion
    }
}
