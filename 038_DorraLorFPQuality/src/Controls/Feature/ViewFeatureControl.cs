/*
 * Shows a read-only grid of production features, bound through bsFeatures to the collection passed
 * in, with a navigator for moving, adding, editing and deleting. Add and edit pass a feature to
 * the tab strip's edit feature tab. The list learns of the saved result only through the
 * FeatureAccepted event, which replaces a matching entry or appends a new one. Delete removes the
 * record itself, drops its row and raises FeatureDeleted. Selection changes keep the edit and
 * delete buttons in step with Current, and each handler shows its errors in a message box instead
 * of letting them escape.
 */
using DorraLor.Core.Forms;
using DorraLor.DLKData;
using DorraLor.FPQuality.Components;
using DorraLor.FPQuality.Events;
using System;
using System.Windows.Forms;

namespace DorraLor.FPQuality.Controls.Feature
{
    public partial class ViewFeatureControl : TabStripControl
    {
        /// <summary>
        /// Prefix passed to Translator.Run when translating the labels of this control, the grid
        /// and the navigator.
        /// </summary>
        private const string ControlLabelPrefix = "TSIVIEWFEATURE_";

        public string Caption
        {
            get { return Translator.Run("TSIVIEWFEATURE_CAPTION"); }
        }

        public IJobQualityProductionFeature Current
        {
            get
            {
                // The grid allows a single full-row selection. Null means nothing is selected or
                // the row has no matching item in bsFeatures.
                if (dgvFeatures.SelectedRows.Count == 1)
                {
                    int rowIndex = dgvFeatures.SelectedRows[0].Index;
                    // The grid is bound to bsFeatures, so a row index is also the list index. The
                    // range check covers a selection that no longer fits the list, for example
                    // index 3 when only 3 items remain.
                    if (rowIndex >= 0 && rowIndex < bsFeatures.Count)
                    {
                        return bsFeatures[rowIndex] as IJobQualityProductionFeature;
                    }
                }

                return null;
            }
        }

        #region Costruttori e distruttore
        public ViewFeatureControl(TabStrip container, DLKitDataSource dataSource, JobQualityProductionFeatureCollection featureCollection)
            : base(container, dataSource)
        {
            InitializeComponent();

            Dock = DockStyle.Fill;

            Translator.Run(ControlLabelPrefix, this, true);
            Translator.Run(ControlLabelPrefix, dgvFeatures);
            Translator.Run(ControlLabelPrefix, bnFeatures);

            // This replaces the designer's type-only DataSource, so the Name and Description
            // columns now read from the given collection.
            bsFeatures.DataSource = featureCollection;

            // Gestione degli eventi
            EventsProxy.Manager.FeatureAccepted += OnFeatureAccepted;
        }
        #endregion

        #region Gestione eventi
        private void OnFeatureAccepted(object sender, JobQualityFeatureEventArgs e)
        {
            bool found = false;
            // A linear scan that compares with Equals, not by reference, so whether a saved record
            // counts as present depends on how the feature type defines equality. Only the first
            // match is replaced.
            for (int rowIndex = 0; rowIndex < bsFeatures.Count; rowIndex++)
            {
                IJobQualityProductionFeature rowFeature = bsFeatures[rowIndex] as IJobQualityProductionFeature;
                if (rowFeature != null && rowFeature.Equals(e.Feature))
                {
                    // An existing entry is replaced in place so its row keeps its position. A
                    // record with no match, such as a newly created one, is appended.
                    bsFeatures[rowIndex] = e.Feature;
                    found = true;
                    break;
                }
            }

            if (!found)
            {
                bsFeatures.Add(e.Feature);
            }
        }
        #endregion

        #region Gestione tabella
        private void dgvFeatures_SelectionChanged(object sender, EventArgs e)
        {
            // The finally block restores the default cursor on every path, including the rethrow
            // from the inner catch.
            Cursor = Cursors.WaitCursor;
            try
            {
                IJobQualityProductionFeature feature = Current;
                if (feature == null)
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
                        bindingNavigatorDeleteItem.Enabled = (feature.ChecksCount <= 0);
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
                // The new record is not put in the list here. Only OnFeatureAccepted appends
                // records it does not find.
                TabStrip.OpenEditFeature(DataSource, DataSource.CreateJobQualityFeature());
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
        /// Deleting needs a selected row and a Yes answer. The button itself was enabled only if
        /// ChecksCount was zero or less at the last selection change.
        /// </summary>
        private void bindingNavigatorDeleteItem_Click(object sender, EventArgs e)
        {
            IJobQualityProductionFeature feature = Current;
            if (feature != null &&
                FENLERENMessageBox.Show(Translator.QuestionMsgBoxCaption, Translator.QuestionLabelDELETEFEATURE, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                Cursor = Cursors.WaitCursor;
                try
                {
                    // The row is removed only after Delete succeeds. If Delete throws, the row
                    // stays and no event is raised.
                    int rowIndex = dgvFeatures.SelectedRows[0].Index;
                    feature.Delete();
                    if (rowIndex >= 0 && rowIndex < bsFeatures.Count)
                    {
                        bsFeatures.RemoveAt(rowIndex);
                    }
                    // Raised only after both Delete and the row removal have succeeded, and it
                    // carries the deleted feature object.
                    EventsProxy.Manager.RaiseFeatureDeleted(this, new JobQualityFeatureEventArgs(feature));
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
            IJobQualityProductionFeature feature = Current;
            if (feature != null)
            {
                Cursor = Cursors.WaitCursor;
                try
                {
                    TabStrip.OpenEditFeature(DataSource, feature);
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
        /// Double-clicking any cell, a header cell included, runs the edit handler. That handler
        /// opens the selected feature, or does nothing when no row is selected.
        /// </summary>
        private void dgvFeatures_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            bindingNavigatorEditItem_Click(sender, e);
        }
        #endregion
    }
}
