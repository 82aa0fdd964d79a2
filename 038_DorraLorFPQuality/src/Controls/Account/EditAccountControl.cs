/*
 * Edits one production account in a tab. The constructor copies the record's name, description and
 * password into text boxes, and also subscribes to AccountDeleted so the tab closes if that same
 * account is deleted elsewhere. Accept checks that a name is present and that both password boxes
 * match, then writes the values back, saves, raises AccountAccepted and closes the tab. Cancel
 * closes the tab without writing anything.
 */
using DorraLor.Core.Forms;
using DorraLor.DLKData;
using DorraLor.FPQuality.Components;
using DorraLor.FPQuality.Events;
using System;
using System.Windows.Forms;

namespace DorraLor.FPQuality.Controls.Account
{
    public partial class EditAccountControl : TabStripControl
    {
        /// <summary>
        /// Setting the name fires tbName_TextChanged, which sets bAccept from the loaded value; the
        /// designer starts it disabled.
        /// </summary>
        private const string ControlLabelPrefix = "TSIEDITACCOUNT_";

        public string Caption
        {
            get { return Translator.Run("TSIEDITACCOUNT_CAPTION"); }
        }

        /// <summary>
        /// The record being edited. It is written only in bAccept_Click.
        /// </summary>
        private readonly IJobQualityProductionAccount _account;

        #region Costruttori e distruttore

        public EditAccountControl(TabStrip container, DLKitDataSource dataSource, IJobQualityProductionAccount account, bool isNewAccount)
            : base(container, dataSource)
        {
            InitializeComponent();

            Dock = DockStyle.Fill;

            Translator.Run(ControlLabelPrefix, this, true);

            // An existing record keeps its name.
            if (!isNewAccount)
                tbName.ReadOnly = true;

            _account = account;

            tbName.Text = _account.Name;
            tbDescription.Text = _account.Description;
            // Both boxes get the stored password, so an unchanged password passes the match check.
            tbPassword.Text = tbConfirmPassword.Text = _account.Password;

            EventsProxy.Manager.AccountDeleted += OnAccountDeleted;
            // Unsubscribing on Disposed keeps the shared manager from calling a closed tab.
            Disposed += delegate { EventsProxy.Manager.AccountDeleted -= OnAccountDeleted; };
        }

        #endregion

        #region Gestione eventi
        private void OnAccountDeleted(object sender, JobQualityAccountEventArgs e)
        {
            // The tab closes without saving anything when the deleted account equals the one
            // edited here.
            if (e.Account.Equals(_account))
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
            // Repeats the name check even though the button's enabled state already follows it.
            if (tbName.Text.Length > 0)
            {
                // The password must be typed the same twice.
                if (tbPassword.Text != tbConfirmPassword.Text)
                {
                    // For example, "abc" against "abd" shows this message and returns before any
                    // field is written.
                    FENLERENMessageBox.Show(Translator.ErrorMsgBoxCaption, Translator.ErrorLabelACCOUNTPASSWORD, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // The record is changed before Save. If Save throws, it keeps the new values
                // while the tab stays open for another try.
                _account.Name = tbName.Text;
                _account.Description = tbDescription.Text;
                _account.Password = tbPassword.Text;
                Cursor = Cursors.WaitCursor;
                try
                {
                    _account.Save();
                    // The event is raised only after Save succeeds. The tab closes last.
                    EventsProxy.Manager.RaiseAccountAccepted(this, new JobQualityAccountEventArgs(_account));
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
