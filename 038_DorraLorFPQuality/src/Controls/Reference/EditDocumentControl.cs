/*
 * Edits one production document in a tab: the constructor copies its name, description and file
 * path into text boxes, and the two TextChanged handlers keep bAccept enabled only while the name
 * is non-empty and the path is empty or names an existing file. Accepting writes the fields back
 * into the same object, saves it, raises an accepted notification through EventsProxy.Manager and
 * closes the tab. The tab also closes when a ReferenceDeleted event carries an equal document.
 * Every path that closes the tab first unsubscribes from ReferenceDeleted, so a closed tab no
 * longer reacts to that event.
 */
using DorraLor.Core.Forms;
using DorraLor.DLKData;
using DorraLor.FPQuality.Components;
using DorraLor.FPQuality.Events;
using System;
using System.Windows.Forms;

namespace DorraLor.FPQuality.Controls.Reference
{
    public partial class EditDocumentControl : TabStripControl
    {
        private const string ControlLabelPrefix = "TSIEDITDOCUMENT_";

        public string Caption
        {
            get { return Translator.Run("TSIEDITDOCUMENT_CAPTION"); }
        }

        /// <summary>
        /// The object being edited in place; its fields are overwritten only in bAccept_Click, just
        /// before Save.
        /// </summary>
        private readonly IJobQualityProductionDocument _document;

        #region Costruttori e distruttore

        public EditDocumentControl(TabStrip container, DLKitDataSource dataSource, IJobQualityProductionDocument document)
            : base(container, dataSource)
        {
            InitializeComponent();

            Dock = DockStyle.Fill;

            Translator.Run(ControlLabelPrefix, this, true);

            _document = document;

            // Assigning Text here runs the TextChanged handlers, so bAccept, which starts
            // disabled, ends up in the state the rules give for the loaded values; the document
            // path is set last, so its check has the final say.
            tbName.Text = _document.Name;
            tbDescription.Text = _document.Description;
            tbDocument.Text = _document.Document;

            EventsProxy.Manager.ReferenceDeleted += OnReferenceDeleted;
        }

        #endregion

        #region Gestione eventi
        private void OnReferenceDeleted(object sender, JobQualityDocumentEventArgs e)
        {
            if (e.Document.Equals(_document))
            {
                EventsProxy.Manager.ReferenceDeleted -= OnReferenceDeleted;
                TabStrip.CloseTab(this);
            }
        }
        #endregion

        #region Gestione pulsanti

        private void tbName_TextChanged(object sender, EventArgs e)
        {
            // Example: with a path that does not exist, a non-empty name leaves bAccept unchanged
            // rather than enabling it, so it stays disabled from tbDocument_TextChanged.
            if (tbName.Text.Length == 0)
            {
                bAccept.Enabled = false;
            }
            else
            {
                if (tbDocument.Text.Length == 0 || System.IO.File.Exists(tbDocument.Text))
                {
                    bAccept.Enabled = true;
                }
            }
        }

        private void tbDocument_TextChanged(object sender, EventArgs e)
        {
            if (tbDocument.Text.Length > 0 && !System.IO.File.Exists(tbDocument.Text))
            {
                bAccept.Enabled = false;
            }
            else
            {
                if (tbName.Text.Length > 0)
                {
                    bAccept.Enabled = true;
                }
            }
        }

        private void bDocument_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();

            ofd.CheckFileExists = true;
            ofd.CheckPathExists = true;
            ofd.InitialDirectory = DataSource.QualityRoot;
            ofd.Multiselect = false;
            ofd.RestoreDirectory = true;

            // A file picked outside DataSource.QualityRoot is silently ignored; the prefix test
            // ignores case, so "C:\Quality\a.pdf" passes for a root of "c:\quality".
            if (ofd.ShowDialog() == DialogResult.OK &&
                ofd.FileName.StartsWith(DataSource.QualityRoot, StringComparison.OrdinalIgnoreCase))
            {
                tbDocument.Text = ofd.FileName;
            }
        }

        private void bAccept_Click(object sender, EventArgs e)
        {
            // The rules are checked again because the file may have been removed since the path
            // was typed.
            if (tbName.Text.Length > 0)
            {
                if (tbDocument.Text.Length == 0 || System.IO.File.Exists(tbDocument.Text))
                {
                    _document.Name = tbName.Text;
                    _document.Description = tbDescription.Text;
                    _document.Document = tbDocument.Text;
                    Cursor = Cursors.WaitCursor;
                    try
                    {
                        _document.Save();
                        EventsProxy.Manager.RaiseDocumentAccepted(this, new JobQualityDocumentEventArgs(_document));
                        EventsProxy.Manager.ReferenceDeleted -= OnReferenceDeleted;
                        TabStrip.CloseTab(this);
                    }
                    catch (Exception exc)
                    {
                        // On a failed Save the tab stays open, but _document already holds the
                        // edited values.
                        FENLERENMessageBox.Show(exc);
                    }
                    finally
                    {
                        Cursor = Cursors.Default;
                    }
                }
            }
        }

        private void bCancel_Click(object sender, EventArgs e)
        {
            EventsProxy.Manager.ReferenceDeleted -= OnReferenceDeleted;
            TabStrip.CloseTab(this);
        }

        #endregion
    }
}
