/*
 * Lists a collection of production documents in a read-only grid bound through bsDocuments and
 * lets the user add, edit or delete them from navigator buttons. Current turns the grid selection
 * into a document or null, and every button handler and the selection handler go through it. Add
 * and edit open an edit tab through TabStrip.OpenEditReference; delete asks for confirmation,
 * deletes the document, removes its row and raises a deleted notification. A ReferenceAccepted
 * subscription keeps the list up to date by replacing a matching row or appending the document.
 */
using DorraLor.Core.Forms;
using DorraLor.DLKData;
using DorraLor.FPQuality.Components;
using DorraLor.FPQuality.Events;
using DorraLor.FPQuality.Properties;
using System;
using System.Windows.Forms;

namespace DorraLor.FPQuality.Controls.Reference
{
    public partial class ViewDocumentControl : TabStripControl
    {
        private const string ControlLabelPrefix = "TSIVIEWDOCUMENT_";

        public string Caption
        {
            get { return Translator.Run("TSIVIEWDOCUMENT_CAPTION"); }
        }

        /// <summary>
        /// Returns null unless exactly one row is selected and its index lies inside bsDocuments,
        /// so an empty list or a stale index gives null instead of an exception.
        /// </summary>
        public IJobQualityProductionDocument Current
        {
            get
            {
                if (dgvDocuments.SelectedRows.Count == 1)
                {
                    int rowIndex = dgvDocuments.SelectedRows[0].Index;
                    if (rowIndex >= 0 && rowIndex < bsDocuments.Count)
                    {
                        return bsDocuments[rowIndex] as IJobQualityProductionDocument;
                    }
                }

                return null;
            }
        }

        #region Costruttori e distruttore
        public ViewDocumentControl(TabStrip container, DLKitDataSource dataSource, JobQualityProductionDocumentCollection documentCollection)
            : base(container, dataSource)
        {
            InitializeComponent();

            Dock = DockStyle.Fill;

            Translator.Run(ControlLabelPrefix, this, true);
            Translator.Run(ControlLabelPrefix, dgvDocuments);
            Translator.Run(ControlLabelPrefix, bnDocuments);

            bsDocuments.DataSource = documentCollection;

            // Gestione degli eventi
            EventsProxy.Manager.ReferenceAccepted += OnDocumentAccepted;
        }
        #endregion

        #region Gestione eventi
        private void OnDocumentAccepted(object sender, JobQualityDocumentEventArgs e)
        {
            bool found = false;
            // Rows are matched with Equals, not by reference; only the first match is replaced.
            // Example: with three rows and an accepted document equal to row 1, row 1 is swapped
            // for it; a document matching none is appended as a fourth row.
            for (int rowIndex = 0; rowIndex < bsDocuments.Count; rowIndex++)
            {
                IJobQualityProductionDocument rowDocument = bsDocuments[rowIndex] as IJobQualityProductionDocument;
                if (rowDocument != null && rowDocument.Equals(e.Document))
                {
                    bsDocuments[rowIndex] = e.Document;
                    found = true;
                    break;
                }
            }

            if (!found)
            {
                bsDocuments.Add(e.Document);
            }
        }
        #endregion

        #region Gestione tabella documenti
        private void dgvDocuments_SelectionChanged(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                IJobQualityProductionDocument document = Current;
                if (document == null)
                {
                    bindingNavigatorEditItem.Enabled = bindingNavigatorDeleteItem.Enabled = false;
                }
                else
                {
                    bindingNavigatorEditItem.Enabled = true;
                    try
                    {
                        // Deletion is allowed only for a document with no checks, that is,
                        // ChecksCount of zero or less.
                        bindingNavigatorDeleteItem.Enabled = (document.ChecksCount <= 0);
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
                // The new document is handed to the edit tab only; this handler does not add it to
                // bsDocuments.
                TabStrip.OpenEditReference(DataSource, DataSource.CreateJobQualityDocument());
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
            IJobQualityProductionDocument document = Current;
            if (document != null &&
                FENLERENMessageBox.Show(Translator.QuestionMsgBoxCaption, Translator.QuestionLabelDELETEDOCUMENT, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                Cursor = Cursors.WaitCursor;
                try
                {
                    // The index is taken before Delete, and the row is removed only after Delete
                    // succeeds; if Delete throws, the row stays and no deleted notification is
                    // raised. The bounds test skips removal when IndexOf returned -1.
                    int rowIndex = bsDocuments.IndexOf(document);
                    document.Delete();
                    if (rowIndex >= 0 && rowIndex < bsDocuments.Count)
                    {
                        bsDocuments.RemoveAt(rowIndex);
                    }
                    EventsProxy.Manager.RaiseDocumentDeleted(this, new JobQualityDocumentEventArgs(document));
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
            IJobQualityProductionDocument document = Current;
            if (document != null)
            {
                Cursor = Cursors.WaitCursor;
                try
                {
                    TabStrip.OpenEditReference(DataSource, document);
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

        private void dgvDocuments_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Uses the current selection, not the clicked cell from e, so it behaves exactly like
            // the edit button.
            bindingNavigatorEditItem_Click(sender, e);
        }
        #endregion
    }
}
