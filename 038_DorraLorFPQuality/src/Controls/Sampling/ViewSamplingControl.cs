/*
 * Shows a tab with a read-only grid of samplings bound through bsSamplings to the collection
 * passed to the constructor, and keeps that list in step with edits made in other tabs. Adding and
 * editing only open an editor through TabStrip.OpenEditSampling; the list changes when a
 * SamplingAccepted event arrives, which replaces an equal entry or appends a new one. Deleting
 * happens here: after confirmation the record is deleted, its row removed and SamplingDeleted
 * raised. Every button acts on Current, and selection changes decide which buttons are enabled.
 */
using DorraLor.Core.Forms;
using DorraLor.DLKData;
using DorraLor.FPQuality.Components;
using DorraLor.FPQuality.Events;
using System;
using System.Windows.Forms;

namespace DorraLor.FPQuality.Controls.Sampling
{
    public partial class ViewSamplingControl : TabStripControl
    {
        /// <summary>
        /// Shared by the three Translator.Run calls in the constructor, so the control, the grid
        /// and the navigator all use one key group.
        /// </summary>
        private const string ControlLabelPrefix = "TSIVIEWSAMPLING_";

        public string Caption
        {
            get { return Translator.Run("TSIVIEWSAMPLING_CAPTION"); }
        }

        public IJobQualityProductionSampling Current
        {
            get
            {
                // The grid allows a single full-row selection. Null means nothing is selected or
                // the row has no matching item in bsSamplings.
                if (dgvSamplings.SelectedRows.Count == 1)
                {
                    int rowIndex = dgvSamplings.SelectedRows[0].Index;
                    if (rowIndex >= 0 && rowIndex < bsSamplings.Count)
                    {
                        return bsSamplings[rowIndex] as IJobQualityProductionSampling;
                    }
                }

                return null;
            }
        }

        #region Costruttori e distruttore
        public ViewSamplingControl(TabStrip container, DLKitDataSource dataSource, JobQualityProductionSamplingCollection samplingCollection)
            : base(container, dataSource)
        {
            InitializeComponent();

            Dock = DockStyle.Fill;

            // The grid and navigator go through Translator.Run separately, with the same prefix;
            // their designer texts, such as DGVTBCNAME or BNBTNEDITITEM, are upper-case words.
            Translator.Run(ControlLabelPrefix, this, true);
            Translator.Run(ControlLabelPrefix, dgvSamplings);
            Translator.Run(ControlLabelPrefix, bnSamplings);

            // Replaces the designer's type-only data source with the live collection; with
            // AutoGenerateColumns off, only the Name, Description and Frequency columns appear,
            // each read through its DataPropertyName.
            bsSamplings.DataSource = samplingCollection;

            // Gestione degli eventi
            EventsProxy.Manager.SamplingAccepted += OnSamplingAccepted;
        }
        #endregion

        #region Gestione eventi
        /// <summary>
        /// Matches by Equals, so what counts as the same record depends on the sampling type. For
        /// example, with three rows and an accepted record equal to the item at index 1, that item
        /// is swapped for the new instance and the count stays three; with no equal item it is
        /// appended and the count becomes four.
        /// </summary>
        private void OnSamplingAccepted(object sender, JobQualitySamplingEventArgs e)
        {
            bool found = false;
            for (int rowIndex = 0; rowIndex < bsSamplings.Count; rowIndex++)
            {
                IJobQualityProductionSampling rowSampling = bsSamplings[rowIndex] as IJobQualityProductionSampling;
                if (rowSampling != null && rowSampling.Equals(e.Sampling))
                {
                    // An existing entry is replaced in place so its row keeps its position. A
                    // record with no match, such as a newly created one, is appended.
                    bsSamplings[rowIndex] = e.Sampling;
                    found = true;
                    break;
                }
            }

            if (!found)
            {
                bsSamplings.Add(e.Sampling);
            }
        }
        #endregion

        #region Gestione tabella
        /// <summary>
        /// Also runs when the bound list changes under the selection, so the buttons follow
        /// whatever Current returns at that moment. For example, a record with ChecksCount 0
        /// enables Edit and Delete, while ChecksCount 2 enables only Edit.
        /// </summary>
        private void dgvSamplings_SelectionChanged(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                IJobQualityProductionSampling sampling = Current;
                if (sampling == null)
                {
                    bindingNavigatorEditItem.Enabled = bindingNavigatorDeleteItem.Enabled = false;
                }
                else
                {
                    bindingNavigatorEditItem.Enabled = true;
                    try
                    {
                        // Delete is allowed only while no checks use the record. If ChecksCount
                        // throws, the button stays disabled and the outer catch shows the error.
                        bindingNavigatorDeleteItem.Enabled = (sampling.ChecksCount <= 0);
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
        /// The designer sets the navigator's AddNewItem and DeleteItem to null, so these buttons
        /// run only the handlers here and the navigator never adds or removes items by itself.
        /// </summary>
        private void bindingNavigatorAddNewItem_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                // The new record is not put in the list here. Only OnSamplingAccepted appends
                // records it does not find.
                TabStrip.OpenEditSampling(DataSource, DataSource.CreateJobQualitySampling());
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
            IJobQualityProductionSampling sampling = Current;
            // Nothing is asked or changed when no record is selected; answering No also leaves
            // everything as it was.
            if (sampling != null &&
                FENLERENMessageBox.Show(Translator.QuestionMsgBoxCaption, Translator.QuestionLabelDELETESAMPLING, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                Cursor = Cursors.WaitCursor;
                try
                {
                    // The row is removed only after Delete succeeds. If Delete throws, the row
                    // stays and no event is raised.
                    int rowIndex = dgvSamplings.SelectedRows[0].Index;
                    sampling.Delete();
                    // The index was read before Delete, so the removed row is the one selected at
                    // click time; removal is skipped if that index no longer fits the list.
                    if (rowIndex >= 0 && rowIndex < bsSamplings.Count)
                    {
                        bsSamplings.RemoveAt(rowIndex);
                    }
                    // Carries the deleted instance and is raised only after Delete and the row
                    // removal have both run without throwing.
                    EventsProxy.Manager.RaiseSamplingDeleted(this, new JobQualitySamplingEventArgs(sampling));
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
        /// Uses Current rather than a clicked cell, so with no selection nothing happens.
        /// </summary>
        private void bindingNavigatorEditItem_Click(object sender, EventArgs e)
        {
            IJobQualityProductionSampling sampling = Current;
            if (sampling != null)
            {
                Cursor = Cursors.WaitCursor;
                try
                {
                    TabStrip.OpenEditSampling(DataSource, sampling);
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
        /// The event arguments are ignored; the double-click acts on the selected record exactly as
        /// the Edit button does.
        /// </summary>
        private void dgvSamplings_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            bindingNavigatorEditItem_Click(sender, e);
        }
        #endregion
    }
}
