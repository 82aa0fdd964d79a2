/*
 * Edits, before a print, the opening and closing RTF texts of one document in one language, stored
 * in documentitestirtf under IdPrev and IdLanguageModel. The constructor stacks two RTF editors in
 * a horizontal split above the OK and Annulla buttons, and runs loadTesti on Load, so the public
 * fields must be set before the form is shown. loadTesti uses the stored row if there is one, and
 * otherwise the reportmodel texts for the language and report type. OK calls saveTesti and closes
 * with Yes, while Annulla closes with No and writes nothing.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using FPOffer.ConnectionUtility;
using MySql.Data.MySqlClient;

namespace FPOffer.Form
{
    /// <summary>
    /// Before a print: edits the opening and closing texts of this document (documentitestirtf,
    /// one row per document and language). Save stores them and answers Yes; Cancel answers No and
    /// the print does not go on.
    /// </summary>
    public class DocumentiRtf : DevExpress.XtraEditors.XtraForm
    {
        public string _DescReport = "";
        public string _CodiceDoc = "";
        public string _IdLanguageModel = "";
        public string _FKIdReportTypeModel = "";
        public string _IdSwCaller = "";
        /// <summary>
        /// Only the exact string "1" enables the matching editor; any other value, such as "true",
        /// leaves it disabled.
        /// </summary>
        public string _StampaTestoIn = "1";
        public string _StampaTestoFi = "1";

        private readonly RTF_Customer rtfTestoIn = new RTF_Customer();
        private readonly RTF_Customer rtfTestoFi = new RTF_Customer();

        public DocumentiRtf()
        {
            this.Size = new Size(900, 700);
            this.StartPosition = FormStartPosition.CenterScreen;
            DevExpress.XtraEditors.SimpleButton save = new DevExpress.XtraEditors.SimpleButton { Text = "OK" };
            DevExpress.XtraEditors.SimpleButton cancel = new DevExpress.XtraEditors.SimpleButton { Text = "Annulla" };
            // saveTesti runs before DialogResult is set, so if it throws, the form stays open and
            // no Yes is returned.
            save.Click += (s, e) => { saveTesti(); this.DialogResult = DialogResult.Yes; this.Close(); };
            cancel.Click += (s, e) => { this.DialogResult = DialogResult.No; this.Close(); };
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34 };
            buttons.Controls.Add(save);
            buttons.Controls.Add(cancel);
            SplitContainer split = new SplitContainer { Dock = DockStyle.Fill, Orientation = Orientation.Horizontal };
            rtfTestoIn.Dock = DockStyle.Fill;
            rtfTestoFi.Dock = DockStyle.Fill;
            split.Panel1.Controls.Add(rtfTestoIn);
            split.Panel2.Controls.Add(rtfTestoFi);
            // The Fill split is added before the Bottom button panel, so the panel is docked first
            // and the split takes the space left above it.
            this.Controls.Add(split);
            this.Controls.Add(buttons);
            this.Load += (s, e) => loadTesti();
        }

        /// <summary>Reads the stored texts of this document, or the report model's texts for a new one.</summary>
        public void loadTesti()
        {
            this.Text = FPOffer.Properties.Resources.NOME_APPLICAZIONE + " - " + _DescReport + " " + _CodiceDoc;
            // A disabled editor is only greyed out: its text is still loaded below and still
            // written by saveTesti.
            rtfTestoIn.Enabled = _StampaTestoIn.Equals("1");
            rtfTestoFi.Enabled = _StampaTestoFi.Equals("1");
            using (MySqlCommand command = new MySqlCommand("SELECT TestoInRtf, TestoFiRtf FROM documentitestirtf WHERE IdPrev = ?IdPrev AND IdLanguageModel = ?IdLanguageModel", ConnectionRepository.mySqlConnection))
            {
                command.Parameters.Add("?IdPrev", MySqlDbType.String).Value = _CodiceDoc;
                command.Parameters.Add("?IdLanguageModel", MySqlDbType.Int32).Value = Convert.ToInt32(ConnectDB.NZ(_IdLanguageModel, 0));
                DataTable dt = new DataTable();
                new MySqlDataAdapter(command).Fill(dt);
                // Any stored row wins, even one with empty texts, and only its first row is read;
                // the method falls back to the report model only when no row exists for this
                // document and language.
                if (dt.Rows.Count > 0)
                {
                    rtfTestoIn.RtfText = ConnectDB.NZ(dt.Rows[0]["TestoInRtf"], "").ToString();
                    rtfTestoFi.RtfText = ConnectDB.NZ(dt.Rows[0]["TestoFiRtf"], "").ToString();
                    return;
                }
            }
            // Fallback texts come from the report model matching the language id and
            // FKIdReportTypeModel (each passed through NZ with 0 and converted), and NZ with ""
            // stands in when the lookup gives nothing.
            rtfTestoIn.RtfText = ConnectDB.NZ(ConnectDB.DlookUp("TestoInRtf", "reportmodel", "IdLanguageModel = " + Convert.ToInt32(ConnectDB.NZ(_IdLanguageModel, 0)) + " And FKIdReportTypeModel = " + Convert.ToInt32(ConnectDB.NZ(_FKIdReportTypeModel, 0))), "").ToString();
            rtfTestoFi.RtfText = ConnectDB.NZ(ConnectDB.DlookUp("TestoFiRtf", "reportmodel", "IdLanguageModel = " + Convert.ToInt32(ConnectDB.NZ(_IdLanguageModel, 0)) + " And FKIdReportTypeModel = " + Convert.ToInt32(ConnectDB.NZ(_FKIdReportTypeModel, 0))), "").ToString();
        }

        /// <summary>Stores the two texts as the only row of this document and language.</summary>
        public void saveTesti()
        {
            MySqlConnection cn = ConnectionRepository.mySqlConnection;
            // Deleting and then inserting keeps at most one row per document and language, which
            // is the row loadTesti reads back.
            using (MySqlCommand command = new MySqlCommand("DELETE FROM documentitestirtf WHERE IdPrev = ?IdPrev AND IdLanguageModel = ?IdLanguageModel", cn))
            {
                command.Parameters.Add("?IdPrev", MySqlDbType.String).Value = _CodiceDoc;
                command.Parameters.Add("?IdLanguageModel", MySqlDbType.Int32).Value = Convert.ToInt32(ConnectDB.NZ(_IdLanguageModel, 0));
                command.ExecuteNonQuery();
                // The same command is reused, so the ?IdPrev and ?IdLanguageModel parameters added
                // for the DELETE are still bound for this INSERT.
                command.CommandText = "INSERT INTO documentitestirtf (IdPrev, IdLanguageModel, TestoInRtf, TestoFiRtf) VALUES (?IdPrev, ?IdLanguageModel, ?TestoInRtf, ?TestoFiRtf)";
                command.Parameters.Add("?TestoInRtf", MySqlDbType.LongText).Value = rtfTestoIn.RtfText;
                command.Parameters.Add("?TestoFiRtf", MySqlDbType.LongText).Value = rtfTestoFi.RtfText;
                command.ExecuteNonQuery();
            }
        }
    }
}
