/*
 * Shows a generated XtraReport as plain text and exports it to PDF. The caller sets the public
 * fields and then calls reportToPrint, which keeps the report and writes each page's non-empty
 * item texts under a page header into a read-only text box. The PDF button saves that same report
 * to a file the user picks, and does nothing until reportToPrint has run.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraReports.UI;

namespace FPOffer.Form
{
    /// <summary>
    /// Preview of a generated offer or order: shows the pages of the report and saves them as PDF.
    /// </summary>
    public class RibbonForm_Preview : DevExpress.XtraEditors.XtraForm
    {
        public string _DescReport = "";
        public string _CodiceDoc = "";
        public string _IdLanguageModel = "";
        public string _IdSwCaller = "";

        private XtraReport _report;
        private readonly TextBox textBoxPages = new TextBox();
        private readonly DevExpress.XtraEditors.SimpleButton simpleButtonPdf = new DevExpress.XtraEditors.SimpleButton();
        private readonly DevExpress.XtraEditors.SimpleButton simpleButtonClose = new DevExpress.XtraEditors.SimpleButton();

        public RibbonForm_Preview()
        {
            this.Text = FPOffer.Properties.Resources.NOME_APPLICAZIONE;
            this.Size = new Size(900, 700);
            this.StartPosition = FormStartPosition.CenterScreen;
            textBoxPages.Multiline = true;
            textBoxPages.ReadOnly = true;
            textBoxPages.ScrollBars = ScrollBars.Both;
            textBoxPages.Dock = DockStyle.Fill;
            simpleButtonPdf.Text = "PDF";
            simpleButtonPdf.Click += simpleButtonPdf_Click;
            simpleButtonClose.Text = "Chiudi";
            simpleButtonClose.Click += (s, e) => this.Close();
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 34 };
            buttons.Controls.Add(simpleButtonPdf);
            buttons.Controls.Add(simpleButtonClose);
            this.Controls.Add(textBoxPages);
            this.Controls.Add(buttons);
        }

        /// <summary>Takes the generated report and shows its pages.</summary>
        public void reportToPrint(XtraReport report)
        {
            _report = report;
            this.Text = FPOffer.Properties.Resources.NOME_APPLICAZIONE + " - " + _DescReport + " " + _CodiceDoc;
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            // With 3 pages, the headers run from "----- 1 / 3 -----" to "----- 3 / 3 -----"; a
            // report with no pages leaves the box empty.
            for (int i = 0; i < report.Pages.Count; i++)
            {
                sb.AppendLine("----- " + (i + 1) + " / " + report.Pages.Count + " -----");
                foreach (DevExpress.XtraPrinting.PageItem item in report.Pages[i].Items)
                    if (!string.IsNullOrEmpty(item.Text)) sb.AppendLine(item.Text.Replace("\n", Environment.NewLine));
            }
            textBoxPages.Text = sb.ToString();
        }

        private void simpleButtonPdf_Click(object sender, EventArgs e)
        {
            if (_report == null) return;
            // The suggested name is the document code, so code "P123" gives "P123.pdf"; cancelling
            // the dialog writes no file.
            using (SaveFileDialog sfd = new SaveFileDialog { Filter = "PDF|*.pdf", FileName = _CodiceDoc + ".pdf" })
            {
                if (sfd.ShowDialog(this) == DialogResult.OK)
                    _report.ExportToPdf(sfd.FileName);
            }
        }
    }
}
