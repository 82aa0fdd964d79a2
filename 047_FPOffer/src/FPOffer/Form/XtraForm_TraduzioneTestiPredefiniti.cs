/*
 * Loads every testipredefiniti row from MySQL and pivots it into a grid with one row per
 * IdPresentazione/Tipo pair. Each of the 18 language ids gets a description, plain-text and RTF
 * column, and the user shows or hides a language's three columns with its check box. Data flows
 * from _tabTestiPredefiniti and _tabLingue into _tabSource, which the grid binds. The export
 * button copies the grid's rows, filtered or not, into _tabToExport and writes that table as CSV,
 * and one hidden RichTextBox turns RTF into plain text for both the pivot and the export. Load
 * must run first, because the check-box handlers and the export look up columns that the pivot
 * creates, and a separate button reads a sheet of a chosen Excel workbook through ODBC.
 */
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using FPOffer.ConnectionUtility;
using FPOffer.Utility;
using static FPOffer.Log;
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Data.Odbc;
namespace FPOffer.Form
{
    /// <summary>
    /// Maintenance form that pivots testipredefiniti into one grid row per IdPresentazione/Tipo,
    /// with description, RTF and plain-text columns for each language 0 to 17. It paints empty
    /// cells red and exports placeholder/Italian pairs for one chosen language to CSV.
    /// </summary>
    public class XtraForm_TraduzioneTestiPredefiniti : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Language list that drives column creation, with one row per id 0 to 17 and its
        /// three-letter code, built in fill_TabLingue. Its ids become the "|n" suffix of every
        /// pivot column name.
        /// </summary>
        private DataTable _tabLingue = new DataTable();
        /// <summary>
        /// Raw rows of testipredefiniti as the query returns them, each carrying one IdLanguage.
        /// The pivot reads IdPresentazione, Tipo, IdLanguage, Descrizione and TestoRTF from it.
        /// </summary>
        private DataTable _tabTestiPredefiniti = new DataTable();
        /// <summary>
        /// Pivoted table bound to the grid. After fill_TabSource it has 2 key columns plus 3 per
        /// language, 2 + 18 × 3 = 56 columns, all strings, since each is created without a data
        /// type. The grid shows only the keys and the ticked languages, but the table always keeps
        /// all 56.
        /// </summary>
        private DataTable _tabSource = new DataTable();
        /// <summary>
        /// Export table, rebuilt on every export click. Its three columns come from a schema-only
        /// query and its rows are cleared and refilled each time, so nothing from an earlier export
        /// carries over.
        /// </summary>
        private DataTable _tabToExport = new DataTable();
        /// <summary>
        /// Hidden RichTextBox used only to convert RTF to plain text. It is never added to the
        /// form's controls.
        /// </summary>
        private System.Windows.Forms.RichTextBox _rtf = new System.Windows.Forms.RichTextBox();

        /// <summary>
        /// Only builds the controls. No data is read until the Load event runs.
        /// </summary>
        public XtraForm_TraduzioneTestiPredefiniti()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Load failures are only logged. The form stays open with whatever was built before the
        /// error.
        /// </summary>
        private void XtraForm_TraduzioneTestiPredefiniti_Load(object sender, EventArgs e)
        {
            try
            {
                // A Form's Load event fires once, before the form is first shown, so the grid is
                // built once per form instance and is not refreshed while the form stays open.
                load();
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Only the Load handler calls this method. Each fill step below has its own try/catch, so
        /// a failed step is logged and the following steps still run on whatever state it left.
        /// </summary>
        private void load()
        {
            try
            {
                // Export is allowed only while the Italian columns are shown. checkEdit0 starts
                // unchecked, so the button starts disabled.
                simpleButton3.Enabled = checkEdit0.Checked;
                // Data is loaded only under MySQL. Under Access the message is shown and the form
                // closes during Load. Any other type leaves the grid empty.
                switch (ConnectDB.DBAttivo)
                {
                    case Connection.DBType.Access:
                        Utility.Utility.msg("Questa utility deve essere utilizzata solo sotto MYSQL per essere sicuri poi di aggiornare il db di ACCESS", Properties.Resources.NOME_APPLICAZIONE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        this.Close();
                        break;
                    case Connection.DBType.MySQL:
                        // labelControl4 is the only control on the second tab page, and outside
                        // InitializeComponent this is the only place that sets it. It receives
                        // this fixed RTF string as its Text, and no other code reads it back.
                        labelControl4.Text = @"{\rtf1\deff0{\fonttbl{\f0 Calibri;}{\f1 Arial Narrow;}}{\colortbl ;\red0\green0\blue255 ;}{\*\defchp \fs22}{\stylesheet {\ql\fs22 Normal;}{\*\cs1\f1\fs20 Default Paragraph Font;}{\*\cs2\sbasedon1\f1\fs20 Line Number;}{\*\cs3\ul\fs22\cf1 Hyperlink;}{\*\ts4\tsrowd\fs22\ql\trautofit1\tscellpaddfl3\tscellpaddl108\tscellpaddfr3\tscellpaddr108\tsvertalt\cltxlrtb Normal Table;}{\*\ts5\tsrowd\sbasedon4\fs22\ql\trbrdrt\brdrs\brdrw10\trbrdrl\brdrs\brdrw10\trbrdrb\brdrs\brdrw10\trbrdrr\brdrs\brdrw10\trbrdrh\brdrs\brdrw10\trbrdrv\brdrs\brdrw10\trautofit1\tscellpaddfl3\tscellpaddl108\tscellpaddfr3\tscellpaddr108\tsvertalt\cltxlrtb Table Simple 1;}}{\*\listoverridetable}\nouicompat\splytwnine\htmautsp\sectd\marglsxn283\margrsxn283\margtsxn283\margbsxn283\pgwsxn10772\pghsxn8220\pard\plain\qj{\lang1040\langfe1040\f1\fs20\cf0 Dante}\f1\fs20\par}";
                        // The order matters. Texts and languages must be loaded before
                        // fill_TabSource builds one column set per language and pivots the texts
                        // into it. The format conditions need the grid columns that fill_TabSource
                        // creates.
                        fill_TabTestiPredefiniti();
                        fill_TabLingue();
                        fill_TabSource();
                        // At this point the view holds only the IdPresentazione and Tipo columns,
                        // so until a box is ticked the only red cells are empty keys.
                        fill_FormatCondition();
                        break;
                }
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Reads the whole table with no WHERE or ORDER BY, so the pivot sees the rows in whatever
        /// order the server returns them. That order decides which casing of Tipo a merged grid row
        /// keeps.
        /// </summary>
        private void fill_TabTestiPredefiniti()
        {
            try
            {
                string sql = "";
                // Testo is a constant empty string. The plain text shown in the grid is derived
                // from TestoRTF during the pivot instead.
                sql += " SELECT IdPresentazione, Tipo, IdLanguage, Descrizione, TestoRTF, '' AS Testo";
                sql += " FROM testipredefiniti";

                _tabTestiPredefiniti = ConnectDB.RiempiTabella_MSQL(_tabTestiPredefiniti, sql, true);
            }
            catch (Exception ex)
            {
                // If the read throws, the assignment above never happens and _tabTestiPredefiniti
                // keeps its earlier value, the empty table from the field initializer on first
                // load. The pivot then builds a grid with columns but no rows.
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Builds the fixed list of 18 languages. The database is queried only for the table's
        /// shape, and no language data comes from it.
        /// </summary>
        private void fill_TabLingue()
        {
            try
            {
                // The query only supplies the IdLingua/DescLingua schema. Its row is then replaced
                // by the 18 fixed languages.
                _tabLingue = ConnectDB.RiempiTabella_MSQL(_tabLingue, "SELECT 0 AS IdLingua, 'ita' AS DescLingua", true);
                // A null result leaves _tabLingue null. fill_TabSource then throws on its first
                // loop and logs, and the grid is never bound.
                if (_tabLingue != null)
                {
                    // Removes the single row the schema query returned, so only the rows added
                    // below remain.
                    _tabLingue.Rows.Clear();
                    // Ids 0 to 17 must stay in step with checkEdit0..checkEdit17, the combo item
                    // values and the "DESC|n", "TESTO|n" and "TESTO_RTF|n" names the handlers look
                    // up.
                    for (int i = 0; i <= 17; i++)
                    {
                        DataRow dr = _tabLingue.NewRow();

                        // Every branch sets IdLingua to i and differs only in DescLingua. The
                        // codes match the combo captions and the check-box captions, so id 3 reads
                        // "DEU" in the column captions, on checkEdit3 ("3-DEU") and in the combo.
                        // The loop bounds match the cases, so every row gets a code.
                        switch (i)
                        {
                            case 0:
                                dr["IdLingua"] = i;
                                dr["DescLingua"] = "ITA";
                                break;
                            case 1:
                                dr["IdLingua"] = i;
                                dr["DescLingua"] = "ENG";
                                break;
                            case 2:
                                dr["IdLingua"] = i;
                                dr["DescLingua"] = "BRA";
                                break;
                            case 3:
                                dr["IdLingua"] = i;
                                dr["DescLingua"] = "DEU";
                                break;
                            case 4:
                                dr["IdLingua"] = i;
                                dr["DescLingua"] = "FRA";
                                break;
                            case 5:
                                dr["IdLingua"] = i;
                                dr["DescLingua"] = "ESP";
                                break;
                            case 6:
                                dr["IdLingua"] = i;
                                dr["DescLingua"] = "GRE";
                                break;
                            case 7:
                                dr["IdLingua"] = i;
                                dr["DescLingua"] = "POR";
                                break;
                            case 8:
                                dr["IdLingua"] = i;
                                dr["DescLingua"] = "RUS";
                                break;
                            case 9:
                                dr["IdLingua"] = i;
                                dr["DescLingua"] = "POL";
                                break;
                            case 10:
                                dr["IdLingua"] = i;
                                dr["DescLingua"] = "CRO";
                                break;
                            case 11:
                                dr["IdLingua"] = i;
                                dr["DescLingua"] = "SLO";
                                break;
                            case 12:
                                dr["IdLingua"] = i;
                                dr["DescLingua"] = "BUL";
                                break;
                            case 13:
                                dr["IdLingua"] = i;
                                dr["DescLingua"] = "TUR";
                                break;
                            case 14:
                                dr["IdLingua"] = i;
                                dr["DescLingua"] = "CTN";
                                break;
                            case 15:
                                dr["IdLingua"] = i;
                                dr["DescLingua"] = "CZK";
                                break;
                            case 16:
                                dr["IdLingua"] = i;
                                dr["DescLingua"] = "CHI";
                                break;
                            case 17:
                                dr["IdLingua"] = i;
                                dr["DescLingua"] = "COL";
                                break;
                        }

                        // Rows are added in id order, so fill_TabSource creates the column groups
                        // in the order 0 to 17.
                        _tabLingue.Rows.Add(dr);
                    }
                }
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Rebuilds _tabSource from the two tables above. It creates the full column set first,
        /// then walks the text rows once, merging rows that share a key, and finally binds the
        /// result with only the key columns visible.
        /// </summary>
        private void fill_TabSource()
        {
            try
            {
                // A new table on each call. Only load calls this method, so it runs once per form.
                _tabSource = new DataTable();
                // Columns added by name alone are string columns, so IdPresentazione is stored as
                // text. Sorting and filtering in the grid therefore compare strings, and "10"
                // sorts before "9".
                _tabSource.Columns.Add("IdPresentazione");
                _tabSource.Columns.Add("Tipo");

                foreach (DataRow dr in _tabLingue.Rows)
                {
                    // Created without a type, so this column also holds strings, like the key
                    // columns.
                    DataColumn dc = new DataColumn();
                    // Column names are "<kind>|<IdLingua>", for example "DESC|3". The check-box
                    // handlers and the export build the same strings, so a rename must change all
                    // of them. Captions such as "(3-DEU) Descrizione" are for display only.
                    dc.ColumnName = "DESC|" + dr["IdLingua"].ToString();
                    dc.Caption = "(" + dr["IdLingua"].ToString() + "-" + dr["DescLingua"].ToString() + ") Descrizione ";
                    // Defaulting to "" rather than DBNull lets a missing translation match the red
                    // Equal "" format condition. It also makes the empty cell fail the export's
                    // non-empty test.
                    dc.DefaultValue = "";
                    _tabSource.Columns.Add(dc);

                    DataColumn dcRTF = new DataColumn();
                    // Holds the stored RTF markup unchanged. The memo editor shows it as raw
                    // markup text.
                    dcRTF.ColumnName = "TESTO_RTF|" + dr["IdLingua"].ToString();
                    dcRTF.Caption = "(" + dr["IdLingua"].ToString() + "-" + dr["DescLingua"].ToString() + ") Testo RTF";
                    dcRTF.DefaultValue = "";
                    _tabSource.Columns.Add(dcRTF);

                    DataColumn dcTesto = new DataColumn();
                    // Holds the plain text extracted from the same language's RTF. The export
                    // tests this column of the selected language for emptiness.
                    dcTesto.ColumnName = "TESTO|" + dr["IdLingua"].ToString();
                    dcTesto.Caption = "(" + dr["IdLingua"].ToString() + "-" + dr["DescLingua"].ToString() + ") Testo";
                    dcTesto.DefaultValue = "";
                    _tabSource.Columns.Add(dcTesto);
                }

                // Maps each merge key to its grid row, so later language rows for the same text
                // fill that row instead of adding a new one.
                System.Collections.Generic.Dictionary<string, DataRow> dicRow = new System.Collections.Generic.Dictionary<string, DataRow>();
                // One pass over the raw rows. For example, rows (12, "OFF", 0), (12, "OFF", 3) and
                // (12, "off", 1) give one grid row whose ITA, DEU and ENG cells are filled, while
                // every other language cell stays "".
                foreach (DataRow dr in _tabTestiPredefiniti.Rows)
                {
                    // The merge key is IdPresentazione and Tipo joined by "|" and upper-cased, so
                    // rows whose Tipo differs only in case land in one grid row. For example
                    // 12/"off" and 12/"OFF" both become "12|OFF". The first row seen keeps its own
                    // casing in the IdPresentazione and Tipo cells.
                    string value = dr["IdPresentazione"].ToString() + "|" + dr["Tipo"].ToString();
                    value = value.ToUpper();

                    // ContainsKey is checked first, so Add below never meets a key that is already
                    // present.
                    if (!dicRow.ContainsKey(value))
                    {
                        // NewRow sets every language column to its "" default, so a language with
                        // no database row for this key stays "" and shows red. A NULL Descrizione
                        // or TestoRTF from the database is stored as DBNull, not "".
                        DataRow drr = _tabSource.NewRow();
                        drr["IdPresentazione"] = dr["IdPresentazione"];
                        drr["Tipo"] = dr["Tipo"];
                        // IdLanguage must be 0 to 17, because only those columns exist. Any other
                        // value makes the column lookup throw, and the catch below then leaves the
                        // grid unbound for every text, not just this one.
                        drr["DESC|" + dr["IdLanguage"]] = dr["Descrizione"];
                        drr["TESTO_RTF|" + dr["IdLanguage"]] = dr["TestoRTF"];
                        // The RichTextBox turns the stored RTF into plain text for the TESTO cell.
                        // Every conversion reuses it, so its Text is valid only right after this
                        // assignment.
                        _rtf.Rtf = dr["TestoRTF"].ToString();
                        drr["TESTO|" + dr["IdLanguage"]] = _rtf.Text;
                        _tabSource.Rows.Add(drr);

                        // The row is added only after it is in the table, so every dictionary
                        // value is a row of _tabSource and later writes through it show in the
                        // grid.
                        dicRow.Add(value, drr);
                    }
                    else
                    {
                        // A later row for an existing key fills its own language's cells in the
                        // row built above.
                        dicRow[value]["DESC|" + dr["IdLanguage"]] = dr["Descrizione"];
                        dicRow[value]["TESTO_RTF|" + dr["IdLanguage"]] = dr["TestoRTF"];
                        _rtf.Rtf = dr["TestoRTF"].ToString();
                        dicRow[value]["TESTO|" + dr["IdLanguage"]] = _rtf.Text;
                    }
                }

                // BeginUpdate and EndUpdate hold back repainting while columns and the data source
                // change, so the grid redraws once.
                gridControl1.BeginUpdate();
                // The two key columns are added before binding. With columns already present the
                // grid does not generate one for every field, so language columns appear only when
                // their check box is ticked.
                gridView1.Columns.AddVisible(_tabSource.Columns["IdPresentazione"].ColumnName);
                gridView1.Columns.AddVisible(_tabSource.Columns["Tipo"].ColumnName);
                // _tabSource is bound directly as a DataTable. The export checks the data source's
                // type before copying its rows.
                gridControl1.DataSource = _tabSource;
                gridControl1.EndUpdate();
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Gives every column now in the view a red-on-empty rule and the memo editor. It walks
        /// gridView1.Columns, not _tabSource, so a language gets no rule until its box is ticked
        /// and its grid columns exist.
        /// </summary>
        private void fill_FormatCondition()
        {
            try
            {
                // Conditions are rebuilt from scratch on every column change, so none of them
                // refers to a column that was removed. Every visible column, the key columns
                // included, paints a cell red when its value equals "".
                gridView1.FormatConditions.Clear();
                // Example: with the keys and Italian shown, the view holds 2 + 3 = 5 columns, so
                // this loop creates 5 conditions and sets the memo editor on 5 columns.
                for (int i = 0; i < gridView1.Columns.Count; i++)
                {
                    StyleFormatCondition condition = new StyleFormatCondition();
                    // UseBackColor must be true, or the appearance ignores the red BackColor.
                    condition.Appearance.BackColor = System.Drawing.Color.Red;
                    condition.Appearance.Options.UseBackColor = true;
                    // Only the empty cell turns red, not the whole row.
                    condition.ApplyToRow = false;
                    condition.Column = gridView1.Columns[i];
                    condition.Condition = FormatConditionEnum.Equal;
                    // Value1 "" matches cells that hold an empty string, which every language cell
                    // gets by default in the pivot.
                    condition.Value1 = "";

                    // The one-element array adds just this column's condition.
                    gridView1.FormatConditions.AddRange(new StyleFormatCondition[] { condition });
                    // The memo editor is read-only and RowAutoHeight is on. Long texts therefore
                    // wrap and rows grow, and cells are not edited in place.
                    gridView1.Columns[i].ColumnEdit = repositoryItemMemoEdit1;
                }
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Hides every language. Unchecking k ticked boxes runs fill_FormatCondition k times, and
        /// unchecking checkEdit0 also disables the export button through its handler.
        /// </summary>
        private void simpleButton1_Click(object sender, EventArgs e)
        {
            try
            {
                // Setting Checked raises CheckedChanged only for boxes whose state actually
                // changes. Each of those handlers removes its three columns and rebuilds the
                // format conditions. Boxes that are already unchecked are left alone.
                checkEdit0.Checked = false;
                checkEdit1.Checked = false;
                checkEdit2.Checked = false;
                checkEdit3.Checked = false;
                checkEdit4.Checked = false;
                checkEdit5.Checked = false;
                checkEdit6.Checked = false;
                checkEdit7.Checked = false;
                checkEdit8.Checked = false;
                checkEdit9.Checked = false;
                checkEdit10.Checked = false;
                checkEdit11.Checked = false;
                checkEdit12.Checked = false;
                checkEdit13.Checked = false;
                checkEdit14.Checked = false;
                checkEdit15.Checked = false;
                checkEdit16.Checked = false;
                checkEdit17.Checked = false;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Shows every language. Starting from all unchecked, the handlers run 18 times and the
        /// view ends with 56 columns and 56 red rules. checkEdit0 is set first, so the export
        /// button is enabled from the first step.
        /// </summary>
        private void simpleButton2_Click(object sender, EventArgs e)
        {
            try
            {
                // As above, only boxes that were unchecked raise their handler and add their
                // columns, in the order these lines run.
                checkEdit0.Checked = true;
                checkEdit1.Checked = true;
                checkEdit2.Checked = true;
                checkEdit3.Checked = true;
                checkEdit4.Checked = true;
                checkEdit5.Checked = true;
                checkEdit6.Checked = true;
                checkEdit7.Checked = true;
                checkEdit8.Checked = true;
                checkEdit9.Checked = true;
                checkEdit10.Checked = true;
                checkEdit11.Checked = true;
                checkEdit12.Checked = true;
                checkEdit13.Checked = true;
                checkEdit14.Checked = true;
                checkEdit15.Checked = true;
                checkEdit16.Checked = true;
                checkEdit17.Checked = true;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Adds or removes the three Italian columns. Checked already holds the new state when
        /// CheckedChanged fires. If a lookup or removal throws, the empty catch ends the handler
        /// early, and the export button and the rules are not updated for that change.
        /// </summary>
        private void checkEdit0_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (checkEdit0.Checked)
                {
                    // AddVisible appends at the end, so language columns follow the order in which
                    // the boxes were ticked. Each language comes as description, plain text, then
                    // RTF.
                    gridView1.Columns.AddVisible(_tabSource.Columns["DESC|0"].ColumnName);
                    gridView1.Columns.AddVisible(_tabSource.Columns["TESTO|0"].ColumnName);
                    gridView1.Columns.AddVisible(_tabSource.Columns["TESTO_RTF|0"].ColumnName); 
                }
                else
                {
                    gridView1.Columns.Remove(gridView1.Columns["DESC|0"]);
                    gridView1.Columns.Remove(gridView1.Columns["TESTO|0"]);
                    gridView1.Columns.Remove(gridView1.Columns["TESTO_RTF|0"]);
                }

                // This keeps the export rule in step with the Italian box. The other language
                // handlers leave the button alone.
                simpleButton3.Enabled = checkEdit0.Checked;

                fill_FormatCondition();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Same pattern for id 1 (ENG). The export button is not touched here, so it follows
        /// checkEdit0 only.
        /// </summary>
        private void checkEdit1_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (checkEdit1.Checked)
                {
                    gridView1.Columns.AddVisible(_tabSource.Columns["DESC|1"].ColumnName);
                    gridView1.Columns.AddVisible(_tabSource.Columns["TESTO|1"].ColumnName);
                    gridView1.Columns.AddVisible(_tabSource.Columns["TESTO_RTF|1"].ColumnName); 
                }
                else
                {
                    gridView1.Columns.Remove(gridView1.Columns["DESC|1"]);
                    gridView1.Columns.Remove(gridView1.Columns["TESTO|1"]);
                    gridView1.Columns.Remove(gridView1.Columns["TESTO_RTF|1"]);
                }

                fill_FormatCondition();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Same pattern for id 2 (BRA), with names ending in "|2".
        /// </summary>
        private void checkEdit2_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (checkEdit2.Checked)
                {
                    gridView1.Columns.AddVisible(_tabSource.Columns["DESC|2"].ColumnName);
                    gridView1.Columns.AddVisible(_tabSource.Columns["TESTO|2"].ColumnName);
                    gridView1.Columns.AddVisible(_tabSource.Columns["TESTO_RTF|2"].ColumnName); 
                }
                else
                {
                    gridView1.Columns.Remove(gridView1.Columns["DESC|2"]);
                    gridView1.Columns.Remove(gridView1.Columns["TESTO|2"]);
                    gridView1.Columns.Remove(gridView1.Columns["TESTO_RTF|2"]);
                }

                fill_FormatCondition();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Id 3 (DEU). Ticking appends DESC|3, TESTO|3 and TESTO_RTF|3 after whatever columns are
        /// already shown.
        /// </summary>
        private void checkEdit3_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (checkEdit3.Checked)
                {
                    gridView1.Columns.AddVisible(_tabSource.Columns["DESC|3"].ColumnName);
                    gridView1.Columns.AddVisible(_tabSource.Columns["TESTO|3"].ColumnName);
                    gridView1.Columns.AddVisible(_tabSource.Columns["TESTO_RTF|3"].ColumnName); 
                }
                else
                {
                    gridView1.Columns.Remove(gridView1.Columns["DESC|3"]);
                    gridView1.Columns.Remove(gridView1.Columns["TESTO|3"]);
                    gridView1.Columns.Remove(gridView1.Columns["TESTO_RTF|3"]);
                }

                fill_FormatCondition();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Same pattern for id 4 (FRA).
        /// </summary>
        private void checkEdit4_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (checkEdit4.Checked)
                {
                    gridView1.Columns.AddVisible(_tabSource.Columns["DESC|4"].ColumnName);
                    gridView1.Columns.AddVisible(_tabSource.Columns["TESTO|4"].ColumnName);
                    gridView1.Columns.AddVisible(_tabSource.Columns["TESTO_RTF|4"].ColumnName); 
                }
                else
                {
                    gridView1.Columns.Remove(gridView1.Columns["DESC|4"]);
                    gridView1.Columns.Remove(gridView1.Columns["TESTO|4"]);
                    gridView1.Columns.Remove(gridView1.Columns["TESTO_RTF|4"]);
                }

                fill_FormatCondition();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Same pattern for id 5 (ESP).
        /// </summary>
        private void checkEdit5_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (checkEdit5.Checked)
                {
                    gridView1.Columns.AddVisible(_tabSource.Columns["DESC|5"].ColumnName);
                    gridView1.Columns.AddVisible(_tabSource.Columns["TESTO|5"].ColumnName);
                    gridView1.Columns.AddVisible(_tabSource.Columns["TESTO_RTF|5"].ColumnName); 
                }
                else
                {
                    gridView1.Columns.Remove(gridView1.Columns["DESC|5"]);
                    gridView1.Columns.Remove(gridView1.Columns["TESTO|5"]);
                    gridView1.Columns.Remove(gridView1.Columns["TESTO_RTF|5"]);
                }

                fill_FormatCondition();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Same pattern for id 6 (GRE).
        /// </summary>
        private void checkEdit6_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (checkEdit6.Checked)
                {
                    gridView1.Columns.AddVisible(_tabSource.Columns["DESC|6"].ColumnName);
                    gridView1.Columns.AddVisible(_tabSource.Columns["TESTO|6"].ColumnName);
                    gridView1.Columns.AddVisible(_tabSource.Columns["TESTO_RTF|6"].ColumnName); 
                }
                else
                {
                    gridView1.Columns.Remove(gridView1.Columns["DESC|6"]);
                    gridView1.Columns.Remove(gridView1.Columns["TESTO|6"]);
                    gridView1.Columns.Remove(gridView1.Columns["TESTO_RTF|6"]);
                }

                fill_FormatCondition();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Same pattern for id 7 (POR).
        /// </summary>
        private void checkEdit7_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (checkEdit7.Checked)
                {
                    gridView1.Columns.AddVisible(_tabSource.Columns["DESC|7"].ColumnName);
                    gridView1.Columns.AddVisible(_tabSource.Columns["TESTO|7"].ColumnName);
                    gridView1.Columns.AddVisible(_tabSource.Columns["TESTO_RTF|7"].ColumnName); 
                }
                else
                {
                    gridView1.Columns.Remove(gridView1.Columns["DESC|7"]);
                    gridView1.Columns.Remove(gridView1.Columns["TESTO|7"]);
                    gridView1.Columns.Remove(gridView1.Columns["TESTO_RTF|7"]);
                }

                fill_FormatCondition();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Same pattern for id 8 (RUS).
        /// </summary>
        private void checkEdit8_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (checkEdit8.Checked)
                {
                    gridView1.Columns.AddVisible(_tabSource.Columns["DESC|8"].ColumnName);
                    gridView1.Columns.AddVisible(_tabSource.Columns["TESTO|8"].ColumnName);
                    gridView1.Columns.AddVisible(_tabSource.Columns["TESTO_RTF|8"].ColumnName); 
                }
                else
                {
                    gridView1.Columns.Remove(gridView1.Columns["DESC|8"]);
                    gridView1.Columns.Remove(gridView1.Columns["TESTO|8"]);
                    gridView1.Columns.Remove(gridView1.Columns["TESTO_RTF|8"]);
                }

                fill_FormatCondition();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Same pattern for id 9 (POL).
        /// </summary>
        private void checkEdit9_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (checkEdit9.Checked)
                {
                    gridView1.Columns.AddVisible(_tabSource.Columns["DESC|9"].ColumnName);
                    gridView1.Columns.AddVisible(_tabSource.Columns["TESTO|9"].ColumnName);
                    gridView1.Columns.AddVisible(_tabSource.Columns["TESTO_RTF|9"].ColumnName); 
                }
                else
                {
                    gridView1.Columns.Remove(gridView1.Columns["DESC|9"]);
                    gridView1.Columns.Remove(gridView1.Columns["TESTO|9"]);
                    gridView1.Columns.Remove(gridView1.Columns["TESTO_RTF|9"]);
                }

                fill_FormatCondition();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Id 10 (CRO). The names end in "|10", matching the pivot's IdLingua.ToString for that id.
        /// </summary>
        private void checkEdit10_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (checkEdit10.Checked)
                {
                    gridView1.Columns.AddVisible(_tabSource.Columns["DESC|10"].ColumnName);
                    gridView1.Columns.AddVisible(_tabSource.Columns["TESTO|10"].ColumnName);
                    gridView1.Columns.AddVisible(_tabSource.Columns["TESTO_RTF|10"].ColumnName); 
                }
                else
                {
                    gridView1.Columns.Remove(gridView1.Columns["DESC|10"]);
                    gridView1.Columns.Remove(gridView1.Columns["TESTO|10"]);
                    gridView1.Columns.Remove(gridView1.Columns["TESTO_RTF|10"]);
                }

                fill_FormatCondition();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Same pattern for id 11 (SLO).
        /// </summary>
        private void checkEdit11_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (checkEdit11.Checked)
                {
                    gridView1.Columns.AddVisible(_tabSource.Columns["DESC|11"].ColumnName);
                    gridView1.Columns.AddVisible(_tabSource.Columns["TESTO|11"].ColumnName);
                    gridView1.Columns.AddVisible(_tabSource.Columns["TESTO_RTF|11"].ColumnName); 
                }
                else
                {
                    gridView1.Columns.Remove(gridView1.Columns["DESC|11"]);
                    gridView1.Columns.Remove(gridView1.Columns["TESTO|11"]);
                    gridView1.Columns.Remove(gridView1.Columns["TESTO_RTF|11"]);
                }

                fill_FormatCondition();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Same pattern for id 12 (BUL).
        /// </summary>
        private void checkEdit12_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (checkEdit12.Checked)
                {
                    gridView1.Columns.AddVisible(_tabSource.Columns["DESC|12"].ColumnName);
                    gridView1.Columns.AddVisible(_tabSource.Columns["TESTO|12"].ColumnName);
                    gridView1.Columns.AddVisible(_tabSource.Columns["TESTO_RTF|12"].ColumnName); 
                }
                else
                {
                    gridView1.Columns.Remove(gridView1.Columns["DESC|12"]);
                    gridView1.Columns.Remove(gridView1.Columns["TESTO|12"]);
                    gridView1.Columns.Remove(gridView1.Columns["TESTO_RTF|12"]);
                }

                fill_FormatCondition();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Same pattern for id 13 (TUR).
        /// </summary>
        private void checkEdit13_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (checkEdit13.Checked)
                {
                    gridView1.Columns.AddVisible(_tabSource.Columns["DESC|13"].ColumnName);
                    gridView1.Columns.AddVisible(_tabSource.Columns["TESTO|13"].ColumnName);
                    gridView1.Columns.AddVisible(_tabSource.Columns["TESTO_RTF|13"].ColumnName); 
                }
                else
                {
                    gridView1.Columns.Remove(gridView1.Columns["DESC|13"]);
                    gridView1.Columns.Remove(gridView1.Columns["TESTO|13"]);
                    gridView1.Columns.Remove(gridView1.Columns["TESTO_RTF|13"]);
                }

                fill_FormatCondition();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Id 14 (CTN). Removal looks the grid columns up by the same field names that AddVisible
        /// used when it created them.
        /// </summary>
        private void checkEdit14_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (checkEdit14.Checked)
                {
                    gridView1.Columns.AddVisible(_tabSource.Columns["DESC|14"].ColumnName);
                    gridView1.Columns.AddVisible(_tabSource.Columns["TESTO|14"].ColumnName);
                    gridView1.Columns.AddVisible(_tabSource.Columns["TESTO_RTF|14"].ColumnName);
                }
                else
                {
                    gridView1.Columns.Remove(gridView1.Columns["DESC|14"]);
                    gridView1.Columns.Remove(gridView1.Columns["TESTO|14"]);
                    gridView1.Columns.Remove(gridView1.Columns["TESTO_RTF|14"]);
                }

                fill_FormatCondition();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Same pattern for id 15 (CZK).
        /// </summary>
        private void checkEdit15_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (checkEdit15.Checked)
                {
                    gridView1.Columns.AddVisible(_tabSource.Columns["DESC|15"].ColumnName);
                    gridView1.Columns.AddVisible(_tabSource.Columns["TESTO|15"].ColumnName);
                    gridView1.Columns.AddVisible(_tabSource.Columns["TESTO_RTF|15"].ColumnName);
                }
                else
                {
                    gridView1.Columns.Remove(gridView1.Columns["DESC|15"]);
                    gridView1.Columns.Remove(gridView1.Columns["TESTO|15"]);
                    gridView1.Columns.Remove(gridView1.Columns["TESTO_RTF|15"]);
                }

                fill_FormatCondition();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Same pattern for id 16 (CHI).
        /// </summary>
        private void checkEdit16_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (checkEdit16.Checked)
                {
                    gridView1.Columns.AddVisible(_tabSource.Columns["DESC|16"].ColumnName);
                    gridView1.Columns.AddVisible(_tabSource.Columns["TESTO|16"].ColumnName);
                    gridView1.Columns.AddVisible(_tabSource.Columns["TESTO_RTF|16"].ColumnName);
                }
                else
                {
                    gridView1.Columns.Remove(gridView1.Columns["DESC|16"]);
                    gridView1.Columns.Remove(gridView1.Columns["TESTO|16"]);
                    gridView1.Columns.Remove(gridView1.Columns["TESTO_RTF|16"]);
                }

                fill_FormatCondition();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Id 17 (COL), the last id the pivot creates columns for.
        /// </summary>
        private void checkEdit17_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (checkEdit17.Checked)
                {
                    gridView1.Columns.AddVisible(_tabSource.Columns["DESC|17"].ColumnName);
                    gridView1.Columns.AddVisible(_tabSource.Columns["TESTO|17"].ColumnName);
                    gridView1.Columns.AddVisible(_tabSource.Columns["TESTO_RTF|17"].ColumnName);
                }
                else
                {
                    gridView1.Columns.Remove(gridView1.Columns["DESC|17"]);
                    gridView1.Columns.Remove(gridView1.Columns["TESTO|17"]);
                    gridView1.Columns.Remove(gridView1.Columns["TESTO_RTF|17"]);
                }

                fill_FormatCondition();
            }
            catch (Exception)
            {
            }
        }

        private void Lingua_FP_PRO_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                if (Lingua_FP_PRO.EditValue.GetType().Equals(typeof(int)))
                {
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Export button. It can be clicked only while checkEdit0 is ticked, but the export reads
        /// from a copy of the bound table, not from the visible grid cells.
        /// </summary>
        private void simpleButton3_Click(object sender, EventArgs e)
        {
            try
            {
                // After the branches below, dv is either null or the view whose rows still have to
                // be exported.
                DataView dv;
                // A non-null criterion means the auto-filter row or filter panel is in use. The
                // rows are then rebuilt through a DataView with the same criterion, so only the
                // filtered rows go to the file.
                if (gridView1.ActiveFilterCriteria != null)
                {
                    dv = null;
                    // The BaseType test catches DataTable subclasses. _tabSource is a plain
                    // DataTable and takes the next branch.
                    if (gridView1.GridControl.DataSource.GetType().BaseType.Equals(typeof(DataTable)))
                    {
                        // A new DataView over the bound table. Its RowFilter narrows this view
                        // only and leaves the grid unchanged.
                        dv = new DataView((DataTable)gridView1.GridControl.DataSource);
                    }
                    else if (gridView1.GridControl.DataSource.GetType().Equals(typeof(DataTable)))
                    {
                        dv = new DataView((DataTable)gridView1.GridControl.DataSource);
                    }
                    else if (gridView1.GridControl.DataSource.GetType().Equals(typeof(DataView)))
                    {
                        dv = (DataView)gridView1.GridControl.DataSource;
                    }

                    // LegacyToString turns the grid's filter criteria into a string in the syntax
                    // DataView.RowFilter accepts. An expression RowFilter cannot parse throws, and
                    // the catch logs it without writing a file.
                    dv.RowFilter = gridView1.ActiveFilterCriteria.LegacyToString();

                    if (dv != null)
                    {
                        // ToTable copies every column of the bound table, not only the visible
                        // ones. So for any combo id 0 to 17 the export finds that language's DESC
                        // and TESTO columns even when its box is unticked.
                        fillTabToExport(dv.ToTable());

                        // The table from ToTable does not depend on the view, so disposing the
                        // view does not touch the exported rows.
                        dv.Dispose();
                        // Clearing dv after the filtered export keeps the shared block below from
                        // exporting the same rows a second time.
                        dv = null;
                    }
                }
                else
                    dv = (DataView)gridView1.DataSource;

                // dv is non-null here only on the unfiltered path, where it is the view's data
                // source cast to DataView. A source of another type makes that cast throw, and the
                // catch logs it.
                if (dv != null)
                {
                    fillTabToExport(dv.ToTable());
                }
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Builds _tabToExport from a copy of the grid rows and then asks where to save it. Example
        /// with DEU selected (EditValue 3): a row 12/"OFF" with DESC|3 non-empty and TESTO|3 empty
        /// adds one row, SEGNAPOSTO "12_OFF_DESCRIZIONE" with ITA taken from DESC|0, and no _TESTO
        /// row. A row with both cells empty adds nothing.
        /// </summary>
        private void fillTabToExport(DataTable dt)
        {
            try
            {
                if (dt != null)
                {
                    // This query only supplies a three-column schema, and its single row is
                    // cleared below. The third column is named after the selected combo caption,
                    // for example "DEU".
                    string sql = "SELECT '' AS SEGNAPOSTO, '' AS ITA, '' AS " + Lingua_FP_PRO.SelectedItem.ToString();
                    _tabToExport = ConnectDB.RiempiTabella_MSQL(_tabToExport, sql, true);
                    if (_tabToExport != null)
                    {
                        // After this the table holds only the rows added below, so the schema row
                        // never reaches the file.
                        _tabToExport.Rows.Clear();
                        // On the filtered path the rows follow the bound table's order, not any
                        // sort applied in the grid.
                        foreach (DataRow dr in dt.Rows)
                        {
                            // A placeholder row is written only when the selected language's
                            // column exists and its cell for this text is non-empty. The same rule
                            // applies to the text below, with the suffix _TESTO.
                            if (dt.Columns.Contains("DESC|" + Lingua_FP_PRO.EditValue.ToString()))
                            {
                                if (!dr["DESC|" + Lingua_FP_PRO.EditValue.ToString()].ToString().Equals(""))
                                {
                                    DataRow drD = _tabToExport.NewRow();
                                    // Placeholder names are IdPresentazione, Tipo and a suffix
                                    // joined by "_". For example 12 and "OFF" give
                                    // "12_OFF_DESCRIZIONE" and "12_OFF_TESTO". Tipo is not
                                    // upper-cased here, unlike the merge key.
                                    drD["SEGNAPOSTO"] = dr["IdPresentazione"].ToString() + "_" + dr["Tipo"].ToString() + "_DESCRIZIONE";
                                    // The ITA field always comes from the Italian column, whatever
                                    // language is selected. The language-named column is never set
                                    // here and is written as an empty field.
                                    drD["ITA"] = dr["DESC|0"].ToString();
                                    _tabToExport.Rows.Add(drD);
                                }
                            }

                            // The text row is built independently of the description row, so one
                            // grid row can give zero, one or two export rows.
                            if (dt.Columns.Contains("TESTO|" + Lingua_FP_PRO.EditValue.ToString()))
                            {
                                if (!dr["TESTO|" + Lingua_FP_PRO.EditValue.ToString()].ToString().Equals(""))
                                {
                                    DataRow drT = _tabToExport.NewRow();
                                    drT["SEGNAPOSTO"] = dr["IdPresentazione"].ToString() + "_" + dr["Tipo"].ToString() + "_TESTO";
                                    // The Italian text is derived again from the Italian RTF
                                    // column through the shared RichTextBox, not read from
                                    // TESTO|0. The result can contain line breaks, which CsvField
                                    // then quotes.
                                    _rtf.Rtf = dr["TESTO_RTF|0"].ToString();
                                    drT["ITA"] = _rtf.Text;
                                    _tabToExport.Rows.Add(drT);
                                }
                            }
                        }
                    }
                }

                // Even when no row qualifies, the dialog still appears and the file gets only the
                // header line.
                if (_tabToExport != null)
                {
                    // The dialog opens on the desktop with a .csv filter. Cancelling writes
                    // nothing and shows no message.
                    SaveFileDialog od = new SaveFileDialog();
                    od.Filter = "CSV|*.csv";
                    od.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                    od.AddExtension = true;
                    // The default file name is "TestiPredefiniti_" plus the language caption, for
                    // example "TestiPredefiniti_DEU". AddExtension appends ".csv" from the filter.
                    od.FileName = "TestiPredefiniti_" + Lingua_FP_PRO.SelectedItem.ToString();

                    if (od.ShowDialog() == DialogResult.OK)
                    {
                        // ref passes the field itself, and CreateCSVFile only reads it.
                        CreateCSVFile(ref _tabToExport, od.FileName);
                        // Shown only when CreateCSVFile returns normally. A write error reaches
                        // the catch below instead.
                        MessageBox.Show("Esportazione effettuata con successo!");
                    }
                }
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Writes a DataTable as comma-separated text: one header line of column names, then one
        /// line per row with fields in column order. Only data fields go through CsvField, so
        /// header names are written unquoted.
        /// </summary>
        public void CreateCSVFile(ref DataTable dt, string strFilePath)
        {
            try
            {
                // A StreamWriter created with no encoding writes UTF-8 without a byte-order mark.
                // Passing false overwrites any existing file.
                StreamWriter sw = new StreamWriter(strFilePath, false);

                // iColCount sets the field count of every line, the header included.
                int iColCount = dt.Columns.Count;
                for (int i = 0; i < iColCount; i++)
                {
                    // A column without an expression prints its ColumnName, so the header reads
                    // SEGNAPOSTO,ITA,<language>.
                    sw.Write(dt.Columns[i]);
                    if (i < iColCount - 1)
                    {
                        sw.Write(",");
                    }
                }
                // StreamWriter.NewLine defaults to Environment.NewLine, which is "\r\n" on
                // Windows.
                sw.Write(sw.NewLine);

                foreach (DataRow dr in dt.Rows)
                {
                    for (int i = 0; i < iColCount; i++)
                    {
                        // A DBNull cell becomes an empty field. The separator is still written, so
                        // every line has the same number of fields.
                        if (!Convert.IsDBNull(dr[i]))
                        {
                            // Each non-null cell is converted with ToString and quoted only when
                            // CsvField finds a character that needs it.
                            sw.Write(CsvField(dr[i].ToString()));
                        }
                        if (i < iColCount - 1)
                        {
                            sw.Write(",");
                        }
                    }
                    sw.Write(sw.NewLine);
                }
                // Close flushes the buffered text and releases the file. Until then the file on
                // disk may be incomplete.
                sw.Close();
            }
            catch (Exception ex)
            {
                // The exception goes back to fillTabToExport, whose catch logs it and skips the
                // success message.
                throw ex;
            }
        }

        /// <summary>
        /// Quotes a field only when it holds a comma, a double quote, CR or LF, and doubles each
        /// inner quote. Example: say "hi", ok becomes "say ""hi"", ok" wrapped in outer quotes, abc
        /// stays abc, and an empty string stays empty.
        /// </summary>
        private static string CsvField(string s)
        {
            if (s.IndexOfAny(new char[] { ',', '"', '\r', '\n' }) >= 0)
            {
                return "\"" + s.Replace("\"", "\"\"") + "\"";
            }
            return s;
        }

        /// <summary>
        /// Lets the user pick one .xls or .xlsx file, starting on the desktop, and copies its path
        /// into textEdit1. Cancelling leaves the text box unchanged.
        /// </summary>
        private void simpleButton5_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog OpenFileDialog1 = new OpenFileDialog();
                OpenFileDialog1.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                OpenFileDialog1.Title = "Seleziona File Excel";
                OpenFileDialog1.Filter = "File Excel (*.xls, *.xlsx)|*.xls;*.xlsx;";
                OpenFileDialog1.Multiselect = false;

                if (OpenFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    textEdit1.Text = OpenFileDialog1.FileName;
                }
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Reads the sheet named in textEdit2, which starts as "Foglio1", from the workbook whose
        /// path is in textEdit1.
        /// </summary>
        private void simpleButton4_Click(object sender, EventArgs e)
        {
            try
            {
                ReadExcelIntoDataTable(textEdit1.Text, textEdit2.Text);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Loads one whole sheet into a new DataTable through the Microsoft Excel ODBC driver,
        /// which must be installed on the machine. The adapter opens and closes its own connection
        /// during Fill.
        /// </summary>
        private DataTable ReadExcelIntoDataTable(string FileName, string SheetName)
        {
            DataTable dt = new DataTable();

            try
            {
                // The path follows DBQ= as written, which is how the driver is told which workbook
                // file to open.
                string constr = "Driver={Microsoft Excel Driver (*.xls, *.xlsx, *.xlsm, *.xlsb)};DBQ=" + FileName + ";";
                // The ODBC Excel driver addresses a sheet as "<name>$" in brackets. "]" is
                // stripped so the name cannot close the bracket, and a null name becomes "",
                // giving "[$]".
                string sql = "SELECT * FROM [" + (SheetName ?? "").Replace("]", "") + "$]";

                OdbcDataAdapter objodbc = new OdbcDataAdapter(sql, constr);
                // Fill creates the table's columns from the result's columns and adds one row for
                // each row the driver returns.
                objodbc.Fill(dt);
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, LogMsgType.ERROR);
            }

            // On any failure the error is logged and an empty table is returned instead of an
            // exception.
            return dt;
        }

        /// <summary>
        /// Shows _tabSource through gridView1.
        /// </summary>
        private DevExpress.XtraGrid.GridControl gridControl1;
        /// <summary>
        /// Its column set changes at run time: it starts with the two keys and grows or shrinks by
        /// three as each language box is ticked or cleared.
        /// </summary>
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        /// <summary>
        /// Flag images indexed 0 to 17, in step with the language ids and the combo items' image
        /// indexes.
        /// </summary>
        private DevExpress.Utils.ImageCollection imageCollection1;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.CheckEdit checkEdit15;
        private DevExpress.XtraEditors.CheckEdit checkEdit12;
        private DevExpress.XtraEditors.CheckEdit checkEdit9;
        private DevExpress.XtraEditors.CheckEdit checkEdit6;
        private DevExpress.XtraEditors.CheckEdit checkEdit3;
        private DevExpress.XtraEditors.CheckEdit checkEdit14;
        private DevExpress.XtraEditors.CheckEdit checkEdit11;
        private DevExpress.XtraEditors.CheckEdit checkEdit8;
        private DevExpress.XtraEditors.CheckEdit checkEdit5;
        private DevExpress.XtraEditors.CheckEdit checkEdit2;
        /// <summary>
        /// The only language box whose handler also enables or disables the export button.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit checkEdit0;
        private DevExpress.XtraEditors.CheckEdit checkEdit17;
        private DevExpress.XtraEditors.CheckEdit checkEdit16;
        private DevExpress.XtraEditors.CheckEdit checkEdit13;
        private DevExpress.XtraEditors.CheckEdit checkEdit10;
        private DevExpress.XtraEditors.CheckEdit checkEdit7;
        private DevExpress.XtraEditors.CheckEdit checkEdit4;
        private DevExpress.XtraEditors.CheckEdit checkEdit1;
        private DevExpress.XtraEditors.SimpleButton simpleButton2;
        private DevExpress.Utils.ImageCollection imageCollection2;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        /// <summary>
        /// Export button, enabled exactly while checkEdit0 is ticked.
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton simpleButton3;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        /// <summary>
        /// Picks the export language. Its EditValue id selects which DESC and TESTO columns are
        /// tested, and its caption names the third CSV column and the default file name.
        /// </summary>
        private DevExpress.XtraEditors.ImageComboBoxEdit Lingua_FP_PRO;
        /// <summary>
        /// Read-only memo editor that fill_FormatCondition assigns to every grid column.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEdit1;
        private DevExpress.XtraEditors.SimpleButton simpleButton4;
        /// <summary>
        /// Workbook path, filled by the browse button and read by the import button.
        /// </summary>
        private DevExpress.XtraEditors.TextEdit textEdit1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.SimpleButton simpleButton5;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        /// <summary>
        /// Sheet name without the "$", which the reader appends.
        /// </summary>
        private DevExpress.XtraEditors.TextEdit textEdit2;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        /// <summary>
        /// Only control on the second tab page. load sets its text.
        /// </summary>
        private DevExpress.XtraEditors.LabelControl labelControl4;
        /// <summary>
        /// Created in InitializeComponent together with the two image collections, which are built
        /// with it as their container. It is disposed with the form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// When called with disposing true, disposes the components container and so the image
        /// collections. The base class then disposes the form's child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Check box n, combo value n and flag image n all refer to language id n. The combo values
        /// are short, and their ToString gives the same digits as the int ids used in the column
        /// names.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(XtraForm_TraduzioneTestiPredefiniti));
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.repositoryItemMemoEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            this.imageCollection1 = new DevExpress.Utils.ImageCollection(this.components);
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.textEdit2 = new DevExpress.XtraEditors.TextEdit();
            this.textEdit1 = new DevExpress.XtraEditors.TextEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.simpleButton5 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton4 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton3 = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.Lingua_FP_PRO = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.simpleButton2 = new DevExpress.XtraEditors.SimpleButton();
            this.imageCollection2 = new DevExpress.Utils.ImageCollection(this.components);
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.checkEdit15 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit12 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit9 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit6 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit3 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit14 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit11 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit8 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit5 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit2 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit0 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit17 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit16 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit13 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit10 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit7 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit4 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit1 = new DevExpress.XtraEditors.CheckEdit();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Lingua_FP_PRO.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit15.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit12.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit9.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit6.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit14.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit11.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit8.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit5.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit0.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit17.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit16.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit13.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit10.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit7.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            this.xtraTabPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // gridControl1
            // 
            this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl1.Location = new System.Drawing.Point(0, 0);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemMemoEdit1});
            this.gridControl1.Size = new System.Drawing.Size(778, 393);
            this.gridControl1.TabIndex = 0;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Appearance.FocusedCell.BackColor = System.Drawing.Color.Transparent;
            this.gridView1.Appearance.FocusedCell.BorderColor = System.Drawing.Color.White;
            this.gridView1.Appearance.FocusedCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gridView1.Appearance.FocusedCell.ForeColor = System.Drawing.Color.Black;
            this.gridView1.Appearance.FocusedCell.Options.UseBackColor = true;
            this.gridView1.Appearance.FocusedCell.Options.UseBorderColor = true;
            this.gridView1.Appearance.FocusedCell.Options.UseFont = true;
            this.gridView1.Appearance.FocusedCell.Options.UseForeColor = true;
            this.gridView1.Appearance.FocusedRow.BackColor = System.Drawing.Color.Transparent;
            this.gridView1.Appearance.FocusedRow.BorderColor = System.Drawing.Color.White;
            this.gridView1.Appearance.FocusedRow.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gridView1.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
            this.gridView1.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gridView1.Appearance.FocusedRow.Options.UseBorderColor = true;
            this.gridView1.Appearance.FocusedRow.Options.UseFont = true;
            this.gridView1.Appearance.FocusedRow.Options.UseForeColor = true;
            this.gridView1.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.Transparent;
            this.gridView1.Appearance.HideSelectionRow.BorderColor = System.Drawing.Color.White;
            this.gridView1.Appearance.HideSelectionRow.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gridView1.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            this.gridView1.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gridView1.Appearance.HideSelectionRow.Options.UseBorderColor = true;
            this.gridView1.Appearance.HideSelectionRow.Options.UseFont = true;
            this.gridView1.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.gridView1.Appearance.SelectedRow.BackColor = System.Drawing.Color.Transparent;
            this.gridView1.Appearance.SelectedRow.BorderColor = System.Drawing.Color.White;
            this.gridView1.Appearance.SelectedRow.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gridView1.Appearance.SelectedRow.ForeColor = System.Drawing.Color.Black;
            this.gridView1.Appearance.SelectedRow.Options.UseBackColor = true;
            this.gridView1.Appearance.SelectedRow.Options.UseBorderColor = true;
            this.gridView1.Appearance.SelectedRow.Options.UseFont = true;
            this.gridView1.Appearance.SelectedRow.Options.UseForeColor = true;
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsView.RowAutoHeight = true;
            this.gridView1.OptionsView.ShowAutoFilterRow = true;
            this.gridView1.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.ShowAlways;
            // 
            // repositoryItemMemoEdit1
            // 
            this.repositoryItemMemoEdit1.Name = "repositoryItemMemoEdit1";
            this.repositoryItemMemoEdit1.ReadOnly = true;
            this.repositoryItemMemoEdit1.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            // 
            // imageCollection1
            // 
            this.imageCollection1.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection1.ImageStream")));
            this.imageCollection1.Images.SetKeyName(0, "ItaFlag.bmp");
            this.imageCollection1.Images.SetKeyName(1, "EngFlag.bmp");
            this.imageCollection1.Images.SetKeyName(2, "braflag.bmp");
            this.imageCollection1.Images.SetKeyName(3, "DeuFlag.bmp");
            this.imageCollection1.Images.SetKeyName(4, "FraFlag.bmp");
            this.imageCollection1.Images.SetKeyName(5, "EspFlag.bmp");
            this.imageCollection1.Images.SetKeyName(6, "GreFlag.bmp");
            this.imageCollection1.Images.SetKeyName(7, "porflag.bmp");
            this.imageCollection1.Images.SetKeyName(8, "RusFlag.bmp");
            this.imageCollection1.Images.SetKeyName(9, "PolFlag.bmp");
            this.imageCollection1.Images.SetKeyName(10, "CroFlag.bmp");
            this.imageCollection1.Images.SetKeyName(11, "SloFlag.bmp");
            this.imageCollection1.Images.SetKeyName(12, "blgflag.bmp");
            this.imageCollection1.Images.SetKeyName(13, "turflag.bmp");
            this.imageCollection1.Images.SetKeyName(14, "ctnflag.bmp");
            this.imageCollection1.Images.SetKeyName(15, "czkflag.bmp");
            this.imageCollection1.Images.SetKeyName(16, "ChiFlag.bmp");
            this.imageCollection1.Images.SetKeyName(17, "ColFlag.bmp");
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.textEdit2);
            this.panelControl1.Controls.Add(this.textEdit1);
            this.panelControl1.Controls.Add(this.labelControl3);
            this.panelControl1.Controls.Add(this.labelControl2);
            this.panelControl1.Controls.Add(this.simpleButton5);
            this.panelControl1.Controls.Add(this.simpleButton4);
            this.panelControl1.Controls.Add(this.simpleButton3);
            this.panelControl1.Controls.Add(this.labelControl1);
            this.panelControl1.Controls.Add(this.Lingua_FP_PRO);
            this.panelControl1.Controls.Add(this.simpleButton2);
            this.panelControl1.Controls.Add(this.simpleButton1);
            this.panelControl1.Controls.Add(this.checkEdit15);
            this.panelControl1.Controls.Add(this.checkEdit12);
            this.panelControl1.Controls.Add(this.checkEdit9);
            this.panelControl1.Controls.Add(this.checkEdit6);
            this.panelControl1.Controls.Add(this.checkEdit3);
            this.panelControl1.Controls.Add(this.checkEdit14);
            this.panelControl1.Controls.Add(this.checkEdit11);
            this.panelControl1.Controls.Add(this.checkEdit8);
            this.panelControl1.Controls.Add(this.checkEdit5);
            this.panelControl1.Controls.Add(this.checkEdit2);
            this.panelControl1.Controls.Add(this.checkEdit0);
            this.panelControl1.Controls.Add(this.checkEdit17);
            this.panelControl1.Controls.Add(this.checkEdit16);
            this.panelControl1.Controls.Add(this.checkEdit13);
            this.panelControl1.Controls.Add(this.checkEdit10);
            this.panelControl1.Controls.Add(this.checkEdit7);
            this.panelControl1.Controls.Add(this.checkEdit4);
            this.panelControl1.Controls.Add(this.checkEdit1);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(784, 141);
            this.panelControl1.TabIndex = 4;
            // 
            // textEdit2
            // 
            this.textEdit2.EditValue = "Foglio1";
            this.textEdit2.Location = new System.Drawing.Point(471, 102);
            this.textEdit2.Name = "textEdit2";
            this.textEdit2.Size = new System.Drawing.Size(205, 20);
            this.textEdit2.TabIndex = 10;
            // 
            // textEdit1
            // 
            this.textEdit1.Location = new System.Drawing.Point(55, 102);
            this.textEdit1.Name = "textEdit1";
            this.textEdit1.Size = new System.Drawing.Size(313, 20);
            this.textEdit1.TabIndex = 10;
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(414, 105);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(55, 13);
            this.labelControl3.TabIndex = 9;
            this.labelControl3.Text = "SheetName";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(5, 105);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(44, 13);
            this.labelControl2.TabIndex = 9;
            this.labelControl2.Text = "File Excel";
            // 
            // simpleButton5
            // 
            this.simpleButton5.Location = new System.Drawing.Point(374, 100);
            this.simpleButton5.Name = "simpleButton5";
            this.simpleButton5.Size = new System.Drawing.Size(34, 23);
            this.simpleButton5.TabIndex = 8;
            this.simpleButton5.Text = "...";
            this.simpleButton5.Click += new System.EventHandler(this.simpleButton5_Click);
            // 
            // simpleButton4
            // 
            this.simpleButton4.ImageIndex = 2;
            this.simpleButton4.Location = new System.Drawing.Point(685, 100);
            this.simpleButton4.Name = "simpleButton4";
            this.simpleButton4.Size = new System.Drawing.Size(75, 23);
            this.simpleButton4.TabIndex = 8;
            this.simpleButton4.Text = "Importa";
            this.simpleButton4.Click += new System.EventHandler(this.simpleButton4_Click);
            // 
            // simpleButton3
            // 
            this.simpleButton3.ImageIndex = 3;
            this.simpleButton3.Location = new System.Drawing.Point(237, 66);
            this.simpleButton3.Name = "simpleButton3";
            this.simpleButton3.Size = new System.Drawing.Size(75, 23);
            this.simpleButton3.TabIndex = 8;
            this.simpleButton3.Text = "Esporta";
            this.simpleButton3.Click += new System.EventHandler(this.simpleButton3_Click);
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(5, 71);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(144, 13);
            this.labelControl1.TabIndex = 7;
            this.labelControl1.Text = "Seleziona Lingua da Esportare";
            // 
            // Lingua_FP_PRO
            // 
            this.Lingua_FP_PRO.EditValue = ((short)(0));
            this.Lingua_FP_PRO.Location = new System.Drawing.Point(155, 68);
            this.Lingua_FP_PRO.Name = "Lingua_FP_PRO";
            this.Lingua_FP_PRO.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.Lingua_FP_PRO.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("ITA", ((short)(0)), 0),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("ENG", ((short)(1)), 1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("BRA", ((short)(2)), 2),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("DEU", ((short)(3)), 3),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("FRA", ((short)(4)), 4),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("ESP", ((short)(5)), 5),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("GRE", ((short)(6)), 6),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("POR", ((short)(7)), 7),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("RUS", ((short)(8)), 8),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("POL", ((short)(9)), 9),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("CRO", ((short)(10)), 10),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("SLO", ((short)(11)), 11),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("BUL", ((short)(12)), 12),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("TUR", ((short)(13)), 13),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("CTN", ((short)(14)), 14),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("CZK", ((short)(15)), 15),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("CHI", ((short)(16)), 16),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("COL", ((short)(17)), 17)});
            this.Lingua_FP_PRO.Properties.LargeImages = this.imageCollection1;
            this.Lingua_FP_PRO.Size = new System.Drawing.Size(76, 20);
            this.Lingua_FP_PRO.TabIndex = 6;
            this.Lingua_FP_PRO.EditValueChanged += new System.EventHandler(this.Lingua_FP_PRO_EditValueChanged);
            // 
            // simpleButton2
            // 
            this.simpleButton2.ImageIndex = 1;
            this.simpleButton2.ImageList = this.imageCollection2;
            this.simpleButton2.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.simpleButton2.Location = new System.Drawing.Point(5, 41);
            this.simpleButton2.Name = "simpleButton2";
            this.simpleButton2.Size = new System.Drawing.Size(23, 23);
            this.simpleButton2.TabIndex = 5;
            this.simpleButton2.Click += new System.EventHandler(this.simpleButton2_Click);
            // 
            // imageCollection2
            // 
            this.imageCollection2.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection2.ImageStream")));
            this.imageCollection2.Images.SetKeyName(0, "box_unchecked_all.ico");
            this.imageCollection2.Images.SetKeyName(1, "box_checked_all.ico");
            this.imageCollection2.Images.SetKeyName(2, "import-icon16.png");
            this.imageCollection2.Images.SetKeyName(3, "export-icon_16.png");
            // 
            // simpleButton1
            // 
            this.simpleButton1.ImageIndex = 0;
            this.simpleButton1.ImageList = this.imageCollection2;
            this.simpleButton1.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.simpleButton1.Location = new System.Drawing.Point(5, 12);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(23, 23);
            this.simpleButton1.TabIndex = 5;
            this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // checkEdit15
            // 
            this.checkEdit15.Location = new System.Drawing.Point(520, 41);
            this.checkEdit15.Name = "checkEdit15";
            this.checkEdit15.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.checkEdit15.Properties.Caption = "15-CZK";
            this.checkEdit15.Size = new System.Drawing.Size(75, 21);
            this.checkEdit15.TabIndex = 4;
            this.checkEdit15.CheckedChanged += new System.EventHandler(this.checkEdit15_CheckedChanged);
            // 
            // checkEdit12
            // 
            this.checkEdit12.Location = new System.Drawing.Point(277, 41);
            this.checkEdit12.Name = "checkEdit12";
            this.checkEdit12.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.checkEdit12.Properties.Caption = "12-BUL";
            this.checkEdit12.Size = new System.Drawing.Size(75, 21);
            this.checkEdit12.TabIndex = 4;
            this.checkEdit12.CheckedChanged += new System.EventHandler(this.checkEdit12_CheckedChanged);
            // 
            // checkEdit9
            // 
            this.checkEdit9.Location = new System.Drawing.Point(34, 41);
            this.checkEdit9.Name = "checkEdit9";
            this.checkEdit9.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.checkEdit9.Properties.Caption = "9-POL";
            this.checkEdit9.Size = new System.Drawing.Size(75, 21);
            this.checkEdit9.TabIndex = 4;
            this.checkEdit9.CheckedChanged += new System.EventHandler(this.checkEdit9_CheckedChanged);
            // 
            // checkEdit6
            // 
            this.checkEdit6.Location = new System.Drawing.Point(520, 14);
            this.checkEdit6.Name = "checkEdit6";
            this.checkEdit6.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.checkEdit6.Properties.Caption = "6-GRE";
            this.checkEdit6.Size = new System.Drawing.Size(75, 21);
            this.checkEdit6.TabIndex = 4;
            this.checkEdit6.CheckedChanged += new System.EventHandler(this.checkEdit6_CheckedChanged);
            // 
            // checkEdit3
            // 
            this.checkEdit3.Location = new System.Drawing.Point(277, 14);
            this.checkEdit3.Name = "checkEdit3";
            this.checkEdit3.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.checkEdit3.Properties.Caption = "3-DEU";
            this.checkEdit3.Size = new System.Drawing.Size(75, 21);
            this.checkEdit3.TabIndex = 4;
            this.checkEdit3.CheckedChanged += new System.EventHandler(this.checkEdit3_CheckedChanged);
            // 
            // checkEdit14
            // 
            this.checkEdit14.Location = new System.Drawing.Point(439, 41);
            this.checkEdit14.Name = "checkEdit14";
            this.checkEdit14.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.checkEdit14.Properties.Caption = "14-CTN";
            this.checkEdit14.Size = new System.Drawing.Size(75, 21);
            this.checkEdit14.TabIndex = 4;
            this.checkEdit14.CheckedChanged += new System.EventHandler(this.checkEdit14_CheckedChanged);
            // 
            // checkEdit11
            // 
            this.checkEdit11.Location = new System.Drawing.Point(196, 41);
            this.checkEdit11.Name = "checkEdit11";
            this.checkEdit11.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.checkEdit11.Properties.Caption = "11-SLO";
            this.checkEdit11.Size = new System.Drawing.Size(75, 21);
            this.checkEdit11.TabIndex = 4;
            this.checkEdit11.CheckedChanged += new System.EventHandler(this.checkEdit11_CheckedChanged);
            // 
            // checkEdit8
            // 
            this.checkEdit8.Location = new System.Drawing.Point(682, 14);
            this.checkEdit8.Name = "checkEdit8";
            this.checkEdit8.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.checkEdit8.Properties.Caption = "8-RUS";
            this.checkEdit8.Size = new System.Drawing.Size(75, 21);
            this.checkEdit8.TabIndex = 4;
            this.checkEdit8.CheckedChanged += new System.EventHandler(this.checkEdit8_CheckedChanged);
            // 
            // checkEdit5
            // 
            this.checkEdit5.Location = new System.Drawing.Point(439, 14);
            this.checkEdit5.Name = "checkEdit5";
            this.checkEdit5.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.checkEdit5.Properties.Caption = "5-ESP";
            this.checkEdit5.Size = new System.Drawing.Size(75, 21);
            this.checkEdit5.TabIndex = 4;
            this.checkEdit5.CheckedChanged += new System.EventHandler(this.checkEdit5_CheckedChanged);
            // 
            // checkEdit2
            // 
            this.checkEdit2.Location = new System.Drawing.Point(196, 14);
            this.checkEdit2.Name = "checkEdit2";
            this.checkEdit2.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.checkEdit2.Properties.Caption = "2-BRA";
            this.checkEdit2.Size = new System.Drawing.Size(75, 21);
            this.checkEdit2.TabIndex = 4;
            this.checkEdit2.CheckedChanged += new System.EventHandler(this.checkEdit2_CheckedChanged);
            // 
            // checkEdit0
            // 
            this.checkEdit0.Location = new System.Drawing.Point(34, 14);
            this.checkEdit0.Name = "checkEdit0";
            this.checkEdit0.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.checkEdit0.Properties.Caption = "0-ITA";
            this.checkEdit0.Size = new System.Drawing.Size(75, 21);
            this.checkEdit0.TabIndex = 4;
            this.checkEdit0.CheckedChanged += new System.EventHandler(this.checkEdit0_CheckedChanged);
            // 
            // checkEdit17
            // 
            this.checkEdit17.Location = new System.Drawing.Point(682, 41);
            this.checkEdit17.Name = "checkEdit17";
            this.checkEdit17.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.checkEdit17.Properties.Caption = "17-COL";
            this.checkEdit17.Size = new System.Drawing.Size(75, 21);
            this.checkEdit17.TabIndex = 4;
            this.checkEdit17.CheckedChanged += new System.EventHandler(this.checkEdit17_CheckedChanged);
            // 
            // checkEdit16
            // 
            this.checkEdit16.Location = new System.Drawing.Point(601, 41);
            this.checkEdit16.Name = "checkEdit16";
            this.checkEdit16.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.checkEdit16.Properties.Caption = "16-CHI";
            this.checkEdit16.Size = new System.Drawing.Size(75, 21);
            this.checkEdit16.TabIndex = 4;
            this.checkEdit16.CheckedChanged += new System.EventHandler(this.checkEdit16_CheckedChanged);
            // 
            // checkEdit13
            // 
            this.checkEdit13.Location = new System.Drawing.Point(358, 41);
            this.checkEdit13.Name = "checkEdit13";
            this.checkEdit13.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.checkEdit13.Properties.Caption = "13-TUR";
            this.checkEdit13.Size = new System.Drawing.Size(75, 21);
            this.checkEdit13.TabIndex = 4;
            this.checkEdit13.CheckedChanged += new System.EventHandler(this.checkEdit13_CheckedChanged);
            // 
            // checkEdit10
            // 
            this.checkEdit10.Location = new System.Drawing.Point(115, 41);
            this.checkEdit10.Name = "checkEdit10";
            this.checkEdit10.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.checkEdit10.Properties.Caption = "10-CRO";
            this.checkEdit10.Size = new System.Drawing.Size(75, 21);
            this.checkEdit10.TabIndex = 4;
            this.checkEdit10.CheckedChanged += new System.EventHandler(this.checkEdit10_CheckedChanged);
            // 
            // checkEdit7
            // 
            this.checkEdit7.Location = new System.Drawing.Point(601, 14);
            this.checkEdit7.Name = "checkEdit7";
            this.checkEdit7.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.checkEdit7.Properties.Caption = "7-POR";
            this.checkEdit7.Size = new System.Drawing.Size(75, 21);
            this.checkEdit7.TabIndex = 4;
            this.checkEdit7.CheckedChanged += new System.EventHandler(this.checkEdit7_CheckedChanged);
            // 
            // checkEdit4
            // 
            this.checkEdit4.Location = new System.Drawing.Point(358, 14);
            this.checkEdit4.Name = "checkEdit4";
            this.checkEdit4.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.checkEdit4.Properties.Caption = "4-FRA";
            this.checkEdit4.Size = new System.Drawing.Size(75, 21);
            this.checkEdit4.TabIndex = 4;
            this.checkEdit4.CheckedChanged += new System.EventHandler(this.checkEdit4_CheckedChanged);
            // 
            // checkEdit1
            // 
            this.checkEdit1.Location = new System.Drawing.Point(115, 14);
            this.checkEdit1.Name = "checkEdit1";
            this.checkEdit1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.checkEdit1.Properties.Caption = "1-ENG";
            this.checkEdit1.Size = new System.Drawing.Size(75, 21);
            this.checkEdit1.TabIndex = 4;
            this.checkEdit1.CheckedChanged += new System.EventHandler(this.checkEdit1_CheckedChanged);
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabControl1.Location = new System.Drawing.Point(0, 141);
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPage1;
            this.xtraTabControl1.Size = new System.Drawing.Size(784, 421);
            this.xtraTabControl1.TabIndex = 5;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1,
            this.xtraTabPage2});
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Controls.Add(this.gridControl1);
            this.xtraTabPage1.Name = "xtraTabPage1";
            this.xtraTabPage1.Size = new System.Drawing.Size(778, 393);
            this.xtraTabPage1.Text = "xtraTabPage1";
            // 
            // xtraTabPage2
            // 
            this.xtraTabPage2.Controls.Add(this.labelControl4);
            this.xtraTabPage2.Name = "xtraTabPage2";
            this.xtraTabPage2.Size = new System.Drawing.Size(778, 393);
            this.xtraTabPage2.Text = "xtraTabPage2";
            // 
            // labelControl4
            // 
            this.labelControl4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelControl4.Location = new System.Drawing.Point(0, 0);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(63, 13);
            this.labelControl4.TabIndex = 0;
            this.labelControl4.Text = "labelControl4";
            // 
            // XtraForm_TraduzioneTestiPredefiniti
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 562);
            this.Controls.Add(this.xtraTabControl1);
            this.Controls.Add(this.panelControl1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "XtraForm_TraduzioneTestiPredefiniti";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "XtraForm_TraduzioneTestiPredefiniti";
            this.Load += new System.EventHandler(this.XtraForm_TraduzioneTestiPredefiniti_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Lingua_FP_PRO.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit15.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit12.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit9.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit6.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit14.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit11.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit8.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit5.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit0.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit17.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit16.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit13.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit10.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit7.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            this.xtraTabPage2.ResumeLayout(false);
            this.xtraTabPage2.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
