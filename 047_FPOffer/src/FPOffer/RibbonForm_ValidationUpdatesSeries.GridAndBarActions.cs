/*
 * Event handlers for a ribbon form that lists product series in a grid, lets the user tick the
 * ones to update and then rebuilds the local database from a web service. Each row carries a
 * string flag "Seleziona" ("1" or "0"); clicks, select-all and deselect-all change it, and every
 * change ends with SetEnabled_barButtonItem_AggiornaDB so the update button tracks whether
 * anything is ticked. The update button runs AggiornaDB, which asks ServiziWeb for the series to
 * fetch and calls the service once per series. It merges the returned tables into one DataSet and
 * passes that DataSet to ServiziWeb.aggiornaDB. The handlers share the grid's DataTable, the _sw
 * web settings and the _isForzaDownload flag, and they drive the shared wait form from
 * Utility.GetAttesaFRM. Other handlers test and save the service address and export the grid to
 * XML.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using FPOffer.Servizi;
using FPOffer.Translator;
using static FPOffer.Log;

namespace FPOffer
{

    public partial class RibbonForm_ValidationUpdatesSeries : BaseRibbonForm
    {

        #region Metodi Eventi
        /// <summary>
        /// Shows a hand cursor only while the pointer is over a cell of the gridColumn_Seleziona
        /// column, so the user can see that the tick cell reacts to a click; everywhere else the
        /// default cursor is restored.
        /// </summary>
        private void gridView_SerieToCheck_MouseMove(object sender, MouseEventArgs e) {
            try {
                GridView view = sender as GridView;
                GridHitInfo info = gridView_SerieToCheck.CalcHitInfo(e.Location);
                if (info.InRowCell && info.Column.Equals(gridView_SerieToCheck.Columns["gridColumn_Seleziona"]))   {
                    this.Cursor = Cursors.Hand;
                }
                else {
                    this.Cursor = Cursors.Default;
                }
            }
            catch(Exception ex) {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, LogMsgType.ERROR);
            }	
	    }
        /// <summary>
        /// Hit-tests the current screen pointer converted to gridControl1 client coordinates rather
        /// than e.Location, and compares field names in upper case so letter case does not matter.
        /// Both actions work on the focused row, so they rely on the click having focused the row
        /// under the pointer.
        /// </summary>
        private void gridView_SerieToCheck_MouseUp(object sender, MouseEventArgs e) {
            try {
                DataRow dr = null;
                GridView view = sender as GridView;
                GridHitInfo info = view.CalcHitInfo(gridControl1.PointToClient(Control.MousePosition));
                if (info.InRowCell) {
                    if (info.Column.FieldName.ToString().ToUpper().Equals("PathFilePDF".ToUpper())) {
                        dr = view.GetFocusedDataRow();
                        // Passes the stored path of the clicked row's PDF to previewFilePDF.
                        previewFilePDF(dr["PathFilePDF"].ToString());     
                    }
                    else if (info.Column.FieldName.ToString().ToUpper().Equals("Seleziona".ToUpper())) {
                        dr = view.GetFocusedDataRow();
                        // Toggles the flag. Only the exact string "1" counts as ticked, so "0", an
                        // empty value or any other text becomes "1".
                        dr["Seleziona"] = (dr["Seleziona"].ToString().Equals("1") ? "0" : "1");
                        SetEnabled_barButtonItem_AggiornaDB();
                    }
                }
            }
            catch(Exception ex) {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, LogMsgType.ERROR);
            }	
	    }
        /// <summary>
        /// Opens the file with Process.Start only when it exists on disk; a missing file does
        /// nothing and logs nothing. WaitForExit blocks the UI thread until the started process
        /// ends, and a failure to start or wait is caught and logged.
        /// </summary>
        private void previewFilePDF(string fname) {
            try {
                Process process1 = new Process();
                process1.StartInfo = new System.Diagnostics.ProcessStartInfo();
                if (File.Exists(fname)) {
                    process1.StartInfo.FileName = fname;
                    process1.Start();
                    process1.WaitForExit();
                    process1.Dispose();
                    process1 = null;
                }
            }
            catch(Exception ex) {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, LogMsgType.ERROR);
            }
	    }
        private void barButtonItem_Chiudi_ItemClick(object sender, ItemClickEventArgs e) {
            try {
                // Setting DialogResult closes the form when it is shown modally, and its caller
                // receives Cancel.
                DialogResult = DialogResult.Cancel;
            }
            catch {
	    		throw;
	    	}
	    }
        private void barButtonItem_SelectAll_ItemClick(object sender, ItemClickEventArgs e) {
            try {
                // The grid's DataSource must be a DataTable for this cast to work. Every row is
                // ticked, including rows that the grid's own filter may be hiding.
                foreach(DataRow dr in ((DataTable)gridControl1.DataSource).Rows) {
                    dr["Seleziona"] = "1";
                }
                // Recomputes the update button state after the bulk change.
                SetEnabled_barButtonItem_AggiornaDB();
            }
            catch(Exception ex) {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, LogMsgType.ERROR);
            }
	    }
        private void barButtonItem_DeselectAll_ItemClick(object sender, ItemClickEventArgs e) {
            try {
                // Same DataTable cast as select-all; every row is set to "0", which always
                // disables the update button in the next call.
                foreach(DataRow dr in ((DataTable)gridControl1.DataSource).Rows) {
                    dr["Seleziona"] = "0";
                }
                SetEnabled_barButtonItem_AggiornaDB();
            }
            catch(Exception ex) {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, LogMsgType.ERROR);
            }
	    }
        /// <summary>
        /// Shows the wait form with a progress display before the long update. On success the form
        /// closes with OK. On a refusal or a failure, load() refreshes the grid instead. The wait
        /// form is closed after the try block, so it also closes when an exception is logged.
        /// </summary>
        private void barButtonItem_AggiornaDB_ItemClick(object sender, ItemClickEventArgs e) {
            try {
                FPOffer.Utility.Utility.GetAttesaFRM().MostraAttesa();
                FPOffer.Utility.Utility.GetAttesaFRM().MessageText = LanguageTranslate.LanguageMessage("ID_WaitUpDateDB");
                FPOffer.Utility.Utility.GetAttesaFRM().MostraProgress();
                if(AggiornaDB()) {
                    DialogResult = DialogResult.OK;
                }
                else {
                    load();
                }
            }
            catch(Exception ex) {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, LogMsgType.ERROR);
            }
            FPOffer.Utility.Utility.GetAttesaFRM().ChiudiAttesa();
        }
        /// <summary>
        /// Returns true only when ServiziWeb.aggiornaDB reports success. A refusal of the warning,
        /// a false result or an exception returns false.
        /// </summary>
        private bool AggiornaDB() {
            bool ret = false;
            try {
                DataSet ds = new DataSet();
                System.Collections.Generic.Dictionary<string, DateTime> dic = new System.Collections.Generic.Dictionary<string,DateTime>();
                using (DataView dw = new DataView((DataTable)gridControl1.DataSource)) {
                    // Selects the ticked rows whose DataUltMod is on or after DataRilascio. If any
                    // exist, the wait form is closed so the Yes/No question is visible, and No
                    // stops here before any service call.
                    dw.RowFilter = "DataUltMod >= DataRilascio AND Seleziona = '1'";
                    if (dw != null && dw.Count > 0) {
                        FPOffer.Utility.Utility.GetAttesaFRM().ChiudiAttesa();
                        if (MessageBox.Show(LanguageTranslate.LanguageMessage("ID_MSG1"), FPOffer.Properties.Resources.NOME_APPLICAZIONE, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) {
                            return false;
                        }
                    }
                }
                using (DataView dv = new DataView((DataTable)gridControl1.DataSource)) {
                    // The second view holds every ticked row, and dv.ToTable() hands just those
                    // rows to the ServiziWeb lookup.
                    dv.RowFilter = "Seleziona = '1'";
                    if ( dv != null && dv.Count > 0) {
                        // The flag chooses between getAllSerieToDownload and getSerieToDownload.
                        // Both return series keys with a DateTime, and the two branches then run
                        // the same per-series loop.
                        if (_isForzaDownload) {
                            FPOffer.Utility.Utility.GetAttesaFRM().MessageText = LanguageTranslate.LanguageMessage("ID_WaitUpDateDB");
                            FPOffer.Utility.Utility.GetAttesaFRM().MostraProgress();
                            try {
                                dic = ServiziWeb.getAllSerieToDownload(dv.ToTable());
                                if (dic != null) {
                                    int count = 0;
                                    foreach (string str in dic.Keys) {
                                        count ++;
                                        // Progress text shows the series key and position. For
                                        // example, the third of five keys shows "3 : 5". The
                                        // DoEvents calls before and after each service call let
                                        // the wait form repaint during the loop.
                                        FPOffer.Utility.Utility.GetAttesaFRM().MessageText = LanguageTranslate.LanguageMessage("ID_MSG5") + "\r\n" + LanguageTranslate.LanguageMessage("ID_SerieProdotto") + " " + str.ToString() + "\r\n" +count.ToString()+ " : " + dic.Count;
                                        Application.DoEvents();
                                        try{
                                            System.Collections.Generic.Dictionary<string, DateTime> dd = new System.Collections.Generic.Dictionary<string, DateTime>();
                                            // A one-entry dictionary makes each service call fetch
                                            // a single series, so the progress text can advance
                                            // per series.
                                            dd.Add(str, dic[str]);
                                            DataSet dat = ServiziWeb.callService_GetListaSerieToDownload(_sw, dd);
                                            // A response is used only when its first table has
                                            // rows; otherwise everything in it, including a
                                            // non-empty Table2, is skipped.
                                            if (dat != null && dat.Tables != null && dat.Tables.Count > 0 && dat.Tables[0].Rows.Count > 0) {
                                                foreach (DataTable dt in dat.Tables) {
                                                    // Only tables named Table1 and Table2, in any letter
                                                    // case, are kept; any other table in the response is
                                                    // ignored.
                                                    if (dt.TableName.ToUpper().Equals("Table1".ToUpper())) {
                                                        using (DataView dvv = new DataView(dat.Tables[dt.TableName]))
                                                        {
                                                            if (!ds.Tables.Contains(dt.TableName)) {
                                                                ds.Tables.Add(dvv.ToTable());
                                                            }
                                                            else {
                                                                // LoadDataRow with acceptChanges true updates the
                                                                // row whose primary key matches, or appends it when
                                                                // no key matches, and leaves it Unchanged. Every row
                                                                // of each later response is merged this way. The
                                                                // first response for a table name is copied whole at
                                                                // the Add above.
                                                                foreach (DataRow d in dvv.ToTable().Rows)
                                                                    ds.Tables[0].LoadDataRow(d.ItemArray, true);
                                                            }
                                                        }
                                                    }
                                                    else if(dt.TableName.ToUpper().Equals("Table2".ToUpper())) {
                                                        // Table2 is handled like Table1. The first response
                                                        // adds a copy of the table, and later responses
                                                        // merge their rows into ds by name with LoadDataRow.
                                                        using (DataView dvv = new DataView(dat.Tables[dt.TableName])) {
                                                            if (!ds.Tables.Contains(dt.TableName)){
                                                                ds.Tables.Add(dvv.ToTable());
                                                            } 
                                                            else {
                                                                foreach (DataRow d in dvv.ToTable().Rows)
                                                                    ds.Tables[dt.TableName].LoadDataRow(d.ItemArray, true);
                                                            }
                                                        }
                                                    }
                                                }
                                            } 
                                        } 
                                        catch (Exception ex) {
                                            // A failure on one series is logged and the loop moves
                                            // on to the next key, so ds holds whatever the other
                                            // series returned.
                                            FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, LogMsgType.ERROR);
                                        }
                                        Application.DoEvents();
                                    }
                                }
                            } 
                            catch (Exception exx) {
                                // A failure of the list lookup itself, or anywhere in the loop
                                // outside the inner try, is logged and execution still falls
                                // through to the database update below.
                                FPDLogError.writeLogMessage(exx.Message, exx.StackTrace, LogMsgType.ERROR);
                            }
                        }
                        else {
                            FPOffer.Utility.Utility.GetAttesaFRM().MessageText = LanguageTranslate.LanguageMessage("ID_WaitUpDateDB");
                            FPOffer.Utility.Utility.GetAttesaFRM().MostraProgress();
                            try
                            {
                                dic = ServiziWeb.getSerieToDownload(dv.ToTable());
                                if (dic != null) {
                                int count = 0;
                                    foreach (string str in dic.Keys) {
                                        count++;
                                        FPOffer.Utility.Utility.GetAttesaFRM().MessageText = LanguageTranslate.LanguageMessage("ID_MSG5") + "\r\n" + LanguageTranslate.LanguageMessage("ID_SerieProdotto") + " " + str.ToString() + "\r\n"+ count.ToString() + " : " + dic.Count;
                                        Application.DoEvents();
                                        try {
                                            System.Collections.Generic.Dictionary<string, DateTime> dd = new System.Collections.Generic.Dictionary<string, DateTime>();
                                            dd.Add(str,dic[str]);
                                            DataSet dat = ServiziWeb.callService_GetListaSerieToDownload(_sw, dd);
                                            if (dat != null && dat.Tables != null && dat.Tables.Count > 0 && dat.Tables[0].Rows.Count > 0) {
                                                // Adde la tabella al DataSet che verrà necessariamente passato per aggiornare il DB Locale   
                                                foreach (DataTable dt in dat.Tables) {
                                                    if (dt.TableName.ToUpper().Equals("Table1".ToUpper())) {
                                                        using (DataView dvv = new DataView(dat.Tables[dt.TableName])) {
                                                            if (!ds.Tables.Contains(dt.TableName)) {
                                                                ds.Tables.Add(dvv.ToTable());
                                                            }
                                                            else {
                                                                foreach (DataRow d in dvv.ToTable().Rows)
                                                                    ds.Tables[0].LoadDataRow(d.ItemArray, true);
                                                            }
                                                        }
                                                    }
                                                    else if(dt.TableName.ToUpper().Equals("Table2".ToUpper())) {
                                                        using (DataView dvv = new DataView(dat.Tables[dt.TableName])) {
                                                            if (!ds.Tables.Contains(dt.TableName)){
                                                                ds.Tables.Add(dvv.ToTable());
                                                            } 
                                                            else {
                                                                foreach (DataRow d in dvv.ToTable().Rows)
                                                                    ds.Tables[dt.TableName].LoadDataRow(d.ItemArray, true);
                                                            }
                                                        }
                                                    }
                                                }
                                            } 
                                        } 
                                        catch (Exception ex) {
                                            FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, LogMsgType.ERROR);
                                        }
                                        Application.DoEvents();
                                    }
                                }
                            }
                            catch (Exception exx) {
                                FPDLogError.writeLogMessage(exx.Message, exx.StackTrace, LogMsgType.ERROR);
                            }
                        }
                    }
                }
                // ds is created at the top and never reassigned, so this block always runs. An
                // empty DataSet reaches aggiornaDB when nothing was ticked or every call failed.
                if (ds != null) {
                    // Closes the wait form first so the result message box is not hidden behind
                    // it.
                    FPOffer.Utility.Utility.GetAttesaFRM().ChiudiAttesa();
                    if (ServiziWeb.aggiornaDB(ds)) {
                        MessageBox.Show(LanguageTranslate.LanguageMessage("ID_AggiornaOK"), FPOffer.Properties.Resources.NOME_APPLICAZIONE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        ret = true;
                    }
                    else {
                        MessageBox.Show(LanguageTranslate.LanguageMessage("ID_AggiornaKO"), FPOffer.Properties.Resources.NOME_APPLICAZIONE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        ret = false;
                    }
                }
            }
            catch (Exception ex) {
                // Any exception not caught inside is logged here, and ret stays false, so the
                // caller reloads the grid.
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, LogMsgType.ERROR);
            }
            return ret;
	    }
        /// <summary>
        /// Enables the update button when at least one row has Seleziona exactly '1' and disables
        /// it otherwise. If building the view fails, the exception is logged and the button keeps
        /// its previous state.
        /// </summary>
        private void SetEnabled_barButtonItem_AggiornaDB() {
            try {
                using(DataView dv = new DataView((DataTable)gridControl1.DataSource)) {
                    dv.RowFilter = "Seleziona = '1'";
                    if (dv != null && dv.Count > 0) {
                        barButtonItem_AggiornaDB.Enabled = true;
                    }else {
                        barButtonItem_AggiornaDB.Enabled = false;
                    }
                }
            }
            catch(Exception ex) {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, LogMsgType.ERROR);
            }
	    }

        private void barButtonItem_ForzaAggiornaDB_ItemClick(object sender, ItemClickEventArgs e) {
            try {
                // Sets the flag that AggiornaDB reads to choose getAllSerieToDownload. Nothing in
                // this handler clears the flag again.
                _isForzaDownload = true;
                ForzaAggiornaDB();
            }
            catch(Exception ex) {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, LogMsgType.ERROR);
            }
	    }
        /// <summary>
        /// Wraps runCheckUpdate(true) in the wait form. The form is closed after the try block, so
        /// it also closes when an exception is logged.
        /// </summary>
        private void ForzaAggiornaDB() {
            try {
                FPOffer.Utility.Utility.GetAttesaFRM().MostraAttesa();
                FPOffer.Utility.Utility.GetAttesaFRM().MessageText = LanguageTranslate.LanguageMessage("ID_MSG5");
                FPOffer.Utility.Utility.GetAttesaFRM().MostraProgress();
                runCheckUpdate(true);
            }
            catch(Exception ex) {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, LogMsgType.ERROR);
            }
            FPOffer.Utility.Utility.GetAttesaFRM().ChiudiAttesa();
        }
        /// <summary>
        /// Each edit of the address field copies the text into _sw and tests the service at once.
        /// Save is enabled only when the test succeeds. A null EditValue or a null _sw throws, and
        /// the exception is logged.
        /// </summary>
        private void barEditItem_AddressHttpWCF_EditValueChanged(object sender, EventArgs e) {
            try {
                _sw.AddressHttpWCF = barEditItem_AddressHttpWCF.EditValue.ToString();
                barButtonItem_Save.Enabled = ServiziWeb.callService_WCF_Test_Active(_sw);
            }
            catch(Exception ex) {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, LogMsgType.ERROR);
            }
	    }
        /// <summary>
        /// Tests the typed address on demand and creates _sw first if it is missing. On failure,
        /// _sw goes back to _addressHttpWCFCloud while the edit field keeps the rejected text. An
        /// exception disables Save.
        /// </summary>
        private void barButtonItem_Test_ItemClick(object sender, ItemClickEventArgs e) {
            try {
                FPOffer.Utility.Utility.GetAttesaFRM().FormTitle = LanguageTranslate.LanguageMessage("ID_ATTENDERE_PREGO");
                FPOffer.Utility.Utility.GetAttesaFRM().MessageText = LanguageTranslate.LanguageMessage("ID_Elaborazione_cors");
                FPOffer.Utility.Utility.GetAttesaFRM().MostraAttesa();

                if (_sw == null) {
                    _sw = new SettingsWeb();
                }
                _sw.AddressHttpWCF = barEditItem_AddressHttpWCF.EditValue.ToString();
                barButtonItem_Save.Enabled = ServiziWeb.callService_WCF_Test_Active(_sw);
                // Closes the wait form before the result message; the second ChiudiAttesa after
                // the catch also covers the exception path.
                FPOffer.Utility.Utility.GetAttesaFRM().ChiudiAttesa();

                if (barButtonItem_Save.Enabled) {
                    MessageBox.Show(LanguageTranslate.LanguageMessage("IDMS_ConnOK"), FPOffer.Properties.Resources.NOME_APPLICAZIONE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else { 
                    MessageBox.Show(LanguageTranslate.LanguageMessage("IDMS_ConnFallita"), FPOffer.Properties.Resources.NOME_APPLICAZIONE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    _sw.AddressHttpWCF = _addressHttpWCFCloud;
                }
            }
            catch(Exception ex) {
                barButtonItem_Save.Enabled = false;
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, LogMsgType.ERROR);
            }
            FPOffer.Utility.Utility.GetAttesaFRM().ChiudiAttesa();
        }
        /// <summary>
        /// Tests the address again before persisting it. Only a reachable address is serialized to
        /// the settings and followed by load().
        /// </summary>
        private void barButtonItem_Save_ItemClick(object sender, ItemClickEventArgs e) {
            try{
                if (_sw == null) {
                    _sw = new SettingsWeb();
                }
                _sw.AddressHttpWCF = barEditItem_AddressHttpWCF.EditValue.ToString();
                barButtonItem_Save.Enabled = ServiziWeb.callService_WCF_Test_Active(_sw);
                FPOffer.Utility.Utility.GetAttesaFRM().ChiudiAttesa();
                if (barButtonItem_Save.Enabled) {
                    MessageBox.Show(LanguageTranslate.LanguageMessage("ID_SalvattaggioOK"), FPOffer.Properties.Resources.NOME_APPLICAZIONE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    ServiziWeb.serializeSettingsWEB(true, _sw);
                    load();
                }
                else {
                    MessageBox.Show(LanguageTranslate.LanguageMessage("IDMS_ConnFallita"), FPOffer.Properties.Resources.NOME_APPLICAZIONE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                // Save is disabled after every attempt, successful or not, so a new edit or test
                // must enable it again.
                barButtonItem_Save.Enabled = false;
            }
            catch(Exception ex) {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, LogMsgType.ERROR);
            }
        }
        private void RibbonForm_ValidationUpdatesSeries_KeyDown(object sender, KeyEventArgs e) {
            try {
                // Ctrl+Shift+D exports the grid data. The export runs only when the DataSource's
                // runtime type is exactly DataTable.
                if (e.KeyCode.Equals(Keys.D) && e.Shift && e.Control) {
                    if (gridControl1.DataSource != null) {
                        if (gridControl1.DataSource.GetType().Equals(typeof(DataTable))) {
                            DataTable dt = new DataTable();
                            dt = (DataTable)gridControl1.DataSource;
                            using (DataSet ds = new DataSet()) {
                                // Exports a copy of the grid table renamed "SERIE", written with
                                // its schema to Test.xml in the application's startup folder and
                                // overwriting any earlier file.
                                ds.Tables.Add(new DataView(dt).ToTable());
                                ds.Tables[0].TableName = "SERIE";
                                ds.WriteXml(Application.StartupPath + "\\Test.xml", XmlWriteMode.WriteSchema);
                                if (File.Exists(Application.StartupPath + "\\Test.xml")) {
                                    FileInfo fi = new FileInfo(Application.StartupPath + "\\Test.xml");
                                    // Whole megabytes by integer division, so the result rounds
                                    // down. For example, 1,572,864 bytes gives 1536 KB and then 1
                                    // MB, and any file under 1 MB shows 0.
                                    long bs = (fi.Length / 1024) / 1024;
                                    FPOffer.Utility.Utility.GetAttesaFRM().ChiudiAttesa();
                                    MessageBox.Show("File preview = " + bs.ToString() + " MB");
                                }
                            }
                        }
                    }
                }
            }
            catch(Exception ex) {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Releases the designer's components container when disposing from code, then lets the
        /// base form release the rest.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
       
        #endregion Metodi Eventi
    }
}
