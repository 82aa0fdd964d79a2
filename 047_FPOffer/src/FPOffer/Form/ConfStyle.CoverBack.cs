/*
 * Edits the cover-back style rows of the style form in an in-memory DataTable and writes them to a
 * MySQL or SQL Server stylecoverback table. When a tree node is focused, its values are copied
 * into the editor controls while the flag _treeListStyleCoverBack_FocusedNodeChanging is held
 * true. Each editor's change handler then writes its value back into the matching row and marks it
 * with RowState = 1. New rows are added locally with RowAdded = 1. The Insert, Update and Delete
 * buttons send the marked or selected rows to the active database and then call
 * selectStyleCoverBack. Exceptions are caught in every handler and logged through FPDLogError, and
 * most handlers also show a message box.
 */
using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.Data.Filtering.Helpers;
using DevExpress.Data.Linq;
using DevExpress.Data.Linq.Helpers;
using FPOffer.ConnectionUtility;
using MySql.Data.MySqlClient;
using System;
using System.Data;
using System.Drawing;

namespace FPOffer.Form
{
    public partial class ConfStyle
    {
        #region TABELLE REPORT STYLE
        /// <summary>
        /// Copies the focused node's cells into the editor controls, reading each column by its
        /// AbsoluteIndex. Nothing is copied when e.Node is null, so the controls keep the values of
        /// the last focused row.
        /// </summary>
        private void treeListStyleCoverBack_FocusedNodeChanged(object sender, DevExpress.XtraTreeList.FocusedNodeChangedEventArgs e)
        {
            // While this flag is true, every EditValueChanged handler below skips its write-back.
            // Without it, loading the controls would mark the row as changed (RowState = 1), and
            // the next Update would resend it unchanged. The flag is cleared after the catch, so
            // it also drops back to false when loading throws partway.
            _treeListStyleCoverBack_FocusedNodeChanging = true;
            try
            {
                if (e.Node != null)
                {
                    textEditIdSCB.EditValue = treeListStyleCoverBack.FocusedNode.GetValue(IdSCB.AbsoluteIndex);

                    lookUpEditFKIdReportStyleSCB.EditValue = treeListStyleCoverBack.FocusedNode.GetValue(FKIdReportStyleSCB.AbsoluteIndex);

                    #region pictureEditBackgroundImageSCB
                    // The raw cell value is kept in Tag, whatever its type, alongside the decoded
                    // image.
                    pictureEditBackgroundImageSCB.Tag = treeListStyleCoverBack.FocusedNode.GetValue(BackgroundImageSCB.AbsoluteIndex);
                    if (treeListStyleCoverBack.FocusedNode.GetValue(BackgroundImageSCB.AbsoluteIndex) != null)
                    {
                        // Only a byte array is decoded. A non-null value of any other type, such
                        // as DBNull, leaves the picture showing its previous image, and only a
                        // null cell clears it.
                        if (treeListStyleCoverBack.FocusedNode.GetValue(BackgroundImageSCB.AbsoluteIndex).GetType().Equals(typeof(byte[])))
                        {
                            pictureEditBackgroundImageSCB.Image = Utility.Utility.getImageFromByteArray((byte[])treeListStyleCoverBack.FocusedNode.GetValue(BackgroundImageSCB.AbsoluteIndex));
                        }
                    }
                    else
                    {
                        pictureEditBackgroundImageSCB.Image = null;
                    }
                    #endregion

                    fontEditTitleFontSCB.EditValue = treeListStyleCoverBack.FocusedNode.GetValue(TitleFontSCB.AbsoluteIndex);

                    // Convert.ToInt32 turns a null cell into 0 but throws on DBNull. In that case
                    // the catch logs the error, and the colour and location controls keep their
                    // old values.
                    lookUpEditTitleFontSizeSCB.EditValue = Convert.ToInt32(treeListStyleCoverBack.FocusedNode.GetValue(TitleFontSizeSCB.AbsoluteIndex));

                    #region colorEditTitleForeColorSCB
                    // The colour is stored as the text of an ARGB integer. A null cell leaves the
                    // colour editor unchanged.
                    if (treeListStyleCoverBack.FocusedNode.GetValue(TitleForeColorSCB.AbsoluteIndex) != null)
                    {
                        // Color.FromArgb splits the integer into alpha, red, green and blue bytes.
                        // For example, the default -1 set for new rows is 0xFFFFFFFF, which gives
                        // 255,255,255,255: opaque white.
                        colorEditTitleForeColorSCB.Color = Color.FromArgb(Convert.ToInt32(treeListStyleCoverBack.FocusedNode.GetValue(TitleForeColorSCB.AbsoluteIndex)));
                    }
                    #endregion colorEditTitleForeColorSCB

                    spinEditTitleLocationXSCB.EditValue = treeListStyleCoverBack.FocusedNode.GetValue(TitleLocationXSCB.AbsoluteIndex);

                    spinEditTitleLocationYSCB.EditValue = treeListStyleCoverBack.FocusedNode.GetValue(TitleLocationYSCB.AbsoluteIndex);    

                }
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
            _treeListStyleCoverBack_FocusedNodeChanging = false;
        }
        #endregion Tabella ReportStyle

        #region STYLE COVER BACK
        /// <summary>
        /// Asks the database for the highest IdSCB and returns one more, as a string. For example,
        /// a maximum of 41 returns "42".
        /// </summary>
        private string getNewIdSCB()
        {
            string newIdSCB = "0";
            try
            {
                // On an empty table MAX returns NULL, which becomes an empty string in the
                // DataTable cell. TryParse then fails and leaves iCounter at 0, so the result is
                // "1".
                string query = "SELECT MAX(IdSCB) AS LastIdSCB FROM stylecoverback";

                DataTable newDataTable = new DataTable();
                newDataTable = ConnectDB.RiempiTabella_MSQL(newDataTable, query, true);

                // If the query returns a null table or no rows, the starting value "0" is returned
                // unchanged. It is also returned after an exception, once the message box and the
                // log entry have run.
                if (newDataTable != null)
                {
                    if (newDataTable.Rows.Count > 0)
                    {
                        int iCounter = 0;
                        int.TryParse(newDataTable.Rows[0]["LastIdSCB"].ToString(), out iCounter);
                        iCounter++;
                        newIdSCB = iCounter.ToString();
                    }
                }
                
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }

            return newIdSCB;
        }

        /// <summary>
        /// Appends one locally built row to _dataTable_StyleCoverBack without touching the
        /// database. Insert_Into_SCB_Click writes it out later.
        /// </summary>
        private void AddNewRow_DataTable_SCB_Click(object sender, EventArgs e)
        {
            try
            {

                if (_dataTable_StyleCoverBack != null)
                {
                    DataRow newRow = null;
                    newRow = _dataTable_StyleCoverBack.NewRow();
                    #region CAMPI AUTOMATICI
                    // A local id one above the highest id in the table, needed only so the
                    // "IdSCB = ..." filters in the edit handlers can find this row.
                    object maxIdSCB = _dataTable_StyleCoverBack.Compute("MAX(IdSCB)", "");
                    newRow["IdSCB"] = ((maxIdSCB == null || maxIdSCB == DBNull.Value) ? 0 : Convert.ToInt32(maxIdSCB)) + 1;
                    #endregion CAMPI AUTOMATICI

                    #region CAMPI COMBO ed EDIT
                    // The report style link is taken from whatever the lookup editor currently
                    // shows, which may be the value loaded from the last focused row.
                    newRow["FKIdReportStyleSCB"] = lookUpEditFKIdReportStyleSCB.EditValue;
                    #endregion

                    #region CAMPI IMMAGINE
                    newRow["BackgroundImageSCB"] = null;
                    #endregion CAMPI IMMAGINE

                    #region DEFINIZIONE DEFAULT VALORI IN NUOVA RIGA
                    // These defaults are what Insert_Into_SCB_Click sends if the user edits
                    // nothing. The colour -1 decodes to opaque white in the focus handler.
                    newRow["TitleFontSCB"] = "Tahoma";
                    newRow["TitleFontSizeSCB"] = 70;
                    newRow["TitleForeColorSCB"] = -1;
                    newRow["TitleLocationXSCB"] = 20;
                    newRow["TitleLocationYSCB"] = 20;
                    #endregion DEFINIZIONE DEFAULT VALORI IN NUOVA RIGA

                    #region IMPOSTA STATO RIGA
                    // RowAdded = 1 makes the row visible to the Insert filter. The Update filter
                    // requires RowAdded = 0, so a new row is never sent as an UPDATE, even after
                    // its fields are edited and RowState stays 1.
                    newRow["RowState"] = 1;
                    newRow["RowAdded"] = 1;
                    #endregion IMPOSTA STATO RIGA

                    // The row is added only after every column is set. If any assignment throws,
                    // such as an unknown column name, nothing is added and the error box is shown
                    // instead.
                    _dataTable_StyleCoverBack.Rows.Add(newRow);
                    System.Windows.Forms.MessageBox.Show("Aggiunta nuovo record tabella StyleCoverBack effettuato con successo!!!", "INFO", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("Aggiunta nuovo record tabella StyleCoverFront fallito!!!", "ERROR", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// inserimento nuova riga su tabella stylecoverback
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Insert_Into_SCB_Click(object sender, EventArgs e)
        {
            // Sends one INSERT for each local row with RowAdded = 1, through the engine named by
            // ConnectDB.DBAttivo. If a statement throws partway, the rows already inserted stay in
            // the database, no reload happens, and only the error box and the log entry follow.
            try
            {
                using (DataView rowSCBView = new DataView(_dataTable_StyleCoverBack))
                {
                    // Only the added flag is tested. RowState is ignored here, so a new row is
                    // inserted once with whatever values its editors last wrote into it.
                    rowSCBView.RowFilter = "RowAdded = 1";

                    if (rowSCBView != null)
                    {
                        if (rowSCBView.Count > 0)
                        {
                            int inserted = 0;
                            foreach (DataRowView rev in rowSCBView)
                            {
                                switch (ConnectDB.DBAttivo)
                                {
                                    // With Access active, no statement runs and the counter stays
                                    // unchanged for that row.
                                    case Connection.DBType.Access:
                                        break;
                                    case Connection.DBType.MySQL:
                                        MySqlConnection cn = new MySqlConnection();
                                        // The new MySqlConnection is replaced at once by the
                                        // shared repository connection, which is opened if closed
                                        // and never closed here. If the repository returns null,
                                        // the command has no connection, ExecuteNonQuery throws,
                                        // and the exception reaches the catch.
                                        cn = ConnectionRepository.mySqlConnection;
                                        if (cn != null)
                                        {
                                            if (cn.State == ConnectionState.Closed)
                                            {
                                                cn.Open();
                                            }
                                        }

                                        MySqlCommand cmd = new MySqlCommand();
                                        cmd.Connection = cn;
                                        cmd.CommandType = CommandType.Text;
                                        cmd.CommandText = "INSERT INTO `stylecoverback` (`IdSCB`, `FKIdReportStyleSCB`, `BackgroundImageSCB`, `TitleFontSCB`, `TitleFontSizeSCB`, `TitleForeColorSCB`, `TitleLocationXSCB`, `TitleLocationYSCB`) VALUES (?IdSCB,?FKIdReportStyleSCB,?BackgroundImageSCB,?TitleFontSCB,?TitleFontSizeSCB,?TitleForeColorSCB,?TitleLocationXSCB,?TitleLocationYSCB);";
                                        cmd.Parameters.Clear();
                                        // The stored id comes from a fresh MAX+1 query against the
                                        // database, not from the local IdSCB assigned in
                                        // AddNewRow. Because each insert runs before the next
                                        // row's query, consecutive rows get consecutive ids; for
                                        // example, a maximum of 10 gives 11, then 12.
                                        cmd.Parameters.Add("?IdSCB", MySqlDbType.Int32).Value = getNewIdSCB();
                                        cmd.Parameters.Add("?FKIdReportStyleSCB", MySqlDbType.Int32).Value = rev["FKIdReportStyleSCB"];
                                        cmd.Parameters.Add("?BackgroundImageSCB", MySqlDbType.LongBlob).Value = rev["BackgroundImageSCB"];
                                        cmd.Parameters.Add("?TitleFontSCB", MySqlDbType.String).Value = rev["TitleFontSCB"];
                                        cmd.Parameters.Add("?TitleFontSizeSCB", MySqlDbType.Int32).Value = rev["TitleFontSizeSCB"];
                                        // The colour is bound as a string, matching the text form
                                        // that the colour editor writes with ToArgb().ToString().
                                        cmd.Parameters.Add("?TitleForeColorSCB", MySqlDbType.String).Value = rev["TitleForeColorSCB"];
                                        cmd.Parameters.Add("?TitleLocationXSCB", MySqlDbType.Double).Value = rev["TitleLocationXSCB"];
                                        cmd.Parameters.Add("?TitleLocationYSCB", MySqlDbType.Double).Value = rev["TitleLocationYSCB"];
                                        // The timeout is in seconds. 2147483 s is about 24.8 days,
                                        // and 2147483 × 1000 ms = 2,147,483,000, which is just
                                        // under int.MaxValue.
                                        cmd.CommandTimeout = 2147483;
                                        cmd.ExecuteNonQuery();
                                        inserted++;
                                        break;
                                    case Connection.DBType.MSSQL:
                                        System.Data.SqlClient.SqlConnection cnSQL = new System.Data.SqlClient.SqlConnection();
                                        cnSQL = ConnectionRepository.sqlServerConection;
                                        if (cnSQL != null)
                                        {
                                            if (cnSQL.State == ConnectionState.Closed)
                                            {
                                                cnSQL.Open();
                                            }
                                        }
                                        System.Data.SqlClient.SqlCommand cmdSQL = new System.Data.SqlClient.SqlCommand();
                                        cmdSQL.Connection = cnSQL;
                                        cmdSQL.CommandType = CommandType.Text;
                                        cmdSQL.CommandTimeout = 2147483;
                                        cmdSQL.CommandText = "INSERT INTO stylecoverback (IdSCB, FKIdReportStyleSCB, BackgroundImageSCB, TitleFontSCB, TitleFontSizeSCB, TitleForeColorSCB, TitleLocationXSCB, TitleLocationYSCB) VALUES (@IdSCB,@FKIdReportStyleSCB,@BackgroundImageSCB,@TitleFontSCB,@TitleFontSizeSCB,@TitleForeColorSCB,@TitleLocationXSCB,@TitleLocationYSCB);";
                                        cmdSQL.Parameters.Clear();
                                        // The same MAX+1 id query is used here. The SQL Server
                                        // statement mirrors the MySQL one, with @ parameters
                                        // instead of ? parameters and VarBinary for the image.
                                        cmdSQL.Parameters.Add("@IdSCB", SqlDbType.Int).Value = getNewIdSCB();
                                        cmdSQL.Parameters.Add("@FKIdReportStyleSCB", SqlDbType.Int).Value = rev["FKIdReportStyleSCB"];
                                        cmdSQL.Parameters.Add("@BackgroundImageSCB", SqlDbType.VarBinary).Value = rev["BackgroundImageSCB"];
                                        cmdSQL.Parameters.Add("@TitleFontSCB", SqlDbType.VarChar).Value = rev["TitleFontSCB"];
                                        cmdSQL.Parameters.Add("@TitleFontSizeSCB", SqlDbType.Int).Value = rev["TitleFontSizeSCB"];
                                        cmdSQL.Parameters.Add("@TitleForeColorSCB", SqlDbType.VarChar).Value = rev["TitleForeColorSCB"];
                                        cmdSQL.Parameters.Add("@TitleLocationXSCB", SqlDbType.Float).Value = rev["TitleLocationXSCB"];
                                        cmdSQL.Parameters.Add("@TitleLocationYSCB", SqlDbType.Float).Value = rev["TitleLocationYSCB"];
                                        cmdSQL.ExecuteNonQuery();
                                        inserted++;
                                        break;
                                }
                            }
                            // The count shown is the number of statements that ran. When none
                            // ran, nothing is reloaded, so the new rows are kept.
                            if (inserted > 0)
                            {
                                System.Windows.Forms.MessageBox.Show(inserted + " INSERT INTO `stylecoverback` effettuata con successo!!!", "INFO", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                                selectStyleCoverBack();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("INSERT INTO `stylecoverback` fallito!!!", "ERROR", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Writes the picture back into the row whose IdSCB matches the id text box, and marks that
        /// row with RowState = 1 for Update. The same pattern is repeated in each EditValueChanged
        /// handler below.
        /// </summary>
        private void pictureEditBackgroundImageSCB_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Skipped while the focus handler is loading the controls, so loading a row never
                // marks it as changed.
                if (!_treeListStyleCoverBack_FocusedNodeChanging)
                {
                    using (DataView dv = new DataView(_dataTable_StyleCoverBack))
                    {
                        // The filter is built from the text of the id editor. An empty id leaves
                        // "IdSCB = " with no operand, which makes RowFilter throw; that exception
                        // is only logged.
                        dv.RowFilter = "IdSCB = " + textEditIdSCB.EditValue;
                        if (dv != null)
                        {
                            // The write happens only when exactly one row matches. With zero or
                            // several matches, the edit stays in the control and is not stored in
                            // the table.
                            if (dv.Count == 1)
                            {
                                // setImage converts the picture into the value stored in the image
                                // column, the same column the focus handler decodes as a byte
                                // array.
                                dv[0]["BackgroundImageSCB"] = setImage(pictureEditBackgroundImageSCB.Image);
                                dv[0]["RowState"] = 1;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Stores the chosen report style key in the matching row and marks it for Update.
        /// </summary>
        private void lookUpEditFKIdReportStyleSCB_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                if (!_treeListStyleCoverBack_FocusedNodeChanging)
                {
                    using (DataView dv = new DataView(_dataTable_StyleCoverBack))
                    {
                        dv.RowFilter = "IdSCB = " + textEditIdSCB.EditValue;
                        if (dv != null)
                        {
                            if (dv.Count == 1)
                            {
                                dv[0]["FKIdReportStyleSCB"] = lookUpEditFKIdReportStyleSCB.EditValue;
                                dv[0]["RowState"] = 1;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Stores the chosen title font in the matching row and marks it for Update.
        /// </summary>
        private void fontEditTitleFontSCB_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                if (!_treeListStyleCoverBack_FocusedNodeChanging)
                {
                    using (DataView dv = new DataView(_dataTable_StyleCoverBack))
                    {
                        dv.RowFilter = "IdSCB = " + textEditIdSCB.EditValue;
                        if (dv != null)
                        {
                            if (dv.Count == 1)
                            {
                                dv[0]["TitleFontSCB"] = fontEditTitleFontSCB.EditValue;
                                dv[0]["RowState"] = 1;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Stores the chosen title font size in the matching row and marks it for Update.
        /// </summary>
        private void lookUpEditTitleFontSizeSCB_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                if (!_treeListStyleCoverBack_FocusedNodeChanging)
                {
                    using (DataView dv = new DataView(_dataTable_StyleCoverBack))
                    {
                        dv.RowFilter = "IdSCB = " + textEditIdSCB.EditValue;
                        if (dv != null)
                        {
                            if (dv.Count == 1)
                            {
                                dv[0]["TitleFontSizeSCB"] = lookUpEditTitleFontSizeSCB.EditValue;
                                dv[0]["RowState"] = 1;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        private void colorEditTitleForeColorSCB_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                if (!_treeListStyleCoverBack_FocusedNodeChanging)
                {
                    using (DataView dv = new DataView(_dataTable_StyleCoverBack))
                    {
                        dv.RowFilter = "IdSCB = " + textEditIdSCB.EditValue;
                        if (dv != null)
                        {
                            if (dv.Count == 1)
                            {
                                // The colour is saved as the text of its ARGB integer. For
                                // example, opaque white is stored as "-1", the form the focus
                                // handler reads back with Convert.ToInt32.
                                dv[0]["TitleForeColorSCB"] = colorEditTitleForeColorSCB.Color.ToArgb().ToString();
                                dv[0]["RowState"] = 1;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Stores the title X position in the matching row and marks it for Update.
        /// </summary>
        private void spinEditTitleLocationXSCB_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                if (!_treeListStyleCoverBack_FocusedNodeChanging)
                {
                    using (DataView dv = new DataView(_dataTable_StyleCoverBack))
                    {
                        dv.RowFilter = "IdSCB = " + textEditIdSCB.EditValue;
                        if (dv != null)
                        {
                            if (dv.Count == 1)
                            {
                                dv[0]["TitleLocationXSCB"] = spinEditTitleLocationXSCB.EditValue;
                                dv[0]["RowState"] = 1;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Stores the title Y position in the matching row and marks it for Update.
        /// </summary>
        private void spinEditTitleLocationYSCB_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                if (!_treeListStyleCoverBack_FocusedNodeChanging)
                {
                    using (DataView dv = new DataView(_dataTable_StyleCoverBack))
                    {
                        dv.RowFilter = "IdSCB = " + textEditIdSCB.EditValue;
                        if (dv != null)
                        {
                            if (dv.Count == 1)
                            {
                                dv[0]["TitleLocationYSCB"] = spinEditTitleLocationYSCB.EditValue;
                                dv[0]["RowState"] = 1;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Aggiornamento righe modificate su stylecoverback
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Update_SCB_Click(object sender, EventArgs e)
        {
            // Sends an UPDATE for every row marked RowState = 1 that was not added locally, not
            // only the focused one. The focused node is checked only as a gate: with no node
            // focused, nothing is sent.
            try
            {
                if (treeListStyleCoverBack.FocusedNode != null)
                {
                        using (DataView rowSCBView = new DataView(_dataTable_StyleCoverBack))
                        {
                            // Rows with RowAdded = 1 are left to Insert_Into_SCB_Click, even when
                            // their fields have been edited.
                            rowSCBView.RowFilter = "RowState = 1 AND RowAdded = 0";

                            if (rowSCBView != null)
                            {
                                if (rowSCBView.Count > 0)
                                {
                                    foreach (DataRowView rev in rowSCBView)
                                    {
                                        switch (ConnectDB.DBAttivo)
                                        {
                                            case Connection.DBType.MySQL:
                                                MySqlConnection cn = new MySqlConnection();
                                                cn = ConnectionRepository.mySqlConnection;
                                                if (cn != null)
                                                {
                                                    if (cn.State == ConnectionState.Closed)
                                                    {
                                                        cn.Open();
                                                    }
                                                }
                                                MySqlCommand cmd = new MySqlCommand();
                                                cmd.Connection = cn;
                                                cmd.CommandType = CommandType.Text;
                                                // Every column except the key is overwritten from
                                                // the in-memory row. The row is matched by IdSCB
                                                // alone.
                                                cmd.CommandText = "UPDATE `stylecoverback` SET `FKIdReportStyleSCB` = ?FKIdReportStyleSCB, `BackgroundImageSCB` = ?BackgroundImageSCB, `TitleFontSCB` = ?TitleFontSCB, `TitleFontSizeSCB` = ?TitleFontSizeSCB, `TitleForeColorSCB` = ?TitleForeColorSCB, `TitleLocationXSCB` = ?TitleLocationXSCB, `TitleLocationYSCB` = ?TitleLocationYSCB WHERE `IdSCB` = ?IdSCB";
                                                cmd.Parameters.Clear();
                                                cmd.Parameters.Add("?IdSCB", MySqlDbType.Int32).Value = rev["IdSCB"];
                                                cmd.Parameters.Add("?FKIdReportStyleSCB", MySqlDbType.Int32).Value = rev["FKIdReportStyleSCB"];
                                                cmd.Parameters.Add("?BackgroundImageSCB", MySqlDbType.LongBlob).Value = rev["BackgroundImageSCB"];
                                                cmd.Parameters.Add("?TitleFontSCB", MySqlDbType.String).Value = rev["TitleFontSCB"];
                                                cmd.Parameters.Add("?TitleFontSizeSCB", MySqlDbType.Int32).Value = rev["TitleFontSizeSCB"];
                                                cmd.Parameters.Add("?TitleForeColorSCB", MySqlDbType.String).Value = rev["TitleForeColorSCB"];
                                                cmd.Parameters.Add("?TitleLocationXSCB", MySqlDbType.Double).Value = rev["TitleLocationXSCB"];
                                                cmd.Parameters.Add("?TitleLocationYSCB", MySqlDbType.Double).Value = rev["TitleLocationYSCB"];
                                                cmd.CommandTimeout = 2147483;
                                                cmd.ExecuteNonQuery();
                                                break;
                                            case Connection.DBType.MSSQL:
                                                System.Data.SqlClient.SqlConnection cnSQL = new System.Data.SqlClient.SqlConnection();
                                                cnSQL = ConnectionRepository.sqlServerConection;
                                                if (cnSQL != null)
                                                {
                                                    if (cnSQL.State == ConnectionState.Closed)
                                                    {
                                                        cnSQL.Open();
                                                    }
                                                }
                                                System.Data.SqlClient.SqlCommand cmdSQL = new System.Data.SqlClient.SqlCommand();
                                                cmdSQL.Connection = cnSQL;
                                                cmdSQL.CommandType = CommandType.Text;
                                                cmdSQL.CommandTimeout = 2147483;
                                                cmdSQL.CommandText = "UPDATE stylecoverback SET FKIdReportStyleSCB = @FKIdReportStyleSCB, BackgroundImageSCB = @BackgroundImageSCB, TitleFontSCB = @TitleFontSCB, TitleFontSizeSCB = @TitleFontSizeSCB, TitleForeColorSCB = @TitleForeColorSCB, TitleLocationXSCB = @TitleLocationXSCB, TitleLocationYSCB = @TitleLocationYSCB WHERE IdSCB = @IdSCB";
                                                cmdSQL.Parameters.Clear();
                                                cmdSQL.Parameters.Add("@IdSCB", SqlDbType.Int).Value = rev["IdSCB"];
                                                cmdSQL.Parameters.Add("@FKIdReportStyleSCB", SqlDbType.Int).Value = rev["FKIdReportStyleSCB"];
                                                cmdSQL.Parameters.Add("@BackgroundImageSCB", SqlDbType.VarBinary).Value = rev["BackgroundImageSCB"];
                                                cmdSQL.Parameters.Add("@TitleFontSCB", SqlDbType.VarChar).Value = rev["TitleFontSCB"];
                                                cmdSQL.Parameters.Add("@TitleFontSizeSCB", SqlDbType.Int).Value = rev["TitleFontSizeSCB"];
                                                cmdSQL.Parameters.Add("@TitleForeColorSCB", SqlDbType.VarChar).Value = rev["TitleForeColorSCB"];
                                                cmdSQL.Parameters.Add("@TitleLocationXSCB", SqlDbType.Float).Value = rev["TitleLocationXSCB"];
                                                cmdSQL.Parameters.Add("@TitleLocationYSCB", SqlDbType.Float).Value = rev["TitleLocationYSCB"];
                                                cmdSQL.ExecuteNonQuery();
                                                break;
                                        }
                                    }
                                    // The count shown is the number of filtered rows. With Access
                                    // active, the switch has no matching case, so this count is
                                    // shown and the reload still runs even though no statement was
                                    // sent.
                                    System.Windows.Forms.MessageBox.Show(rowSCBView.Count + " UPDATE stylecoverback effettuata con successo!!!", "INFO", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                                    selectStyleCoverBack();
                                }
                            }
                        }
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("UPDATE `stylecoverback` fallito!!!", "Errore", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Deletes the row whose IdSCB matches the id text box, after the user confirms. The delete
        /// goes straight to the database, and the table is reloaded before the success box is
        /// shown.
        /// </summary>
        private void DELETE_SCB_Click(object sender, EventArgs e)
        {
            try
            {
                // This guard matches the edit handlers. A click while the focus handler is loading
                // controls does nothing.
                if (!_treeListStyleCoverBack_FocusedNodeChanging)
                {
                    using (DataView dv = new DataView(_dataTable_StyleCoverBack))
                    {
                        dv.RowFilter = "IdSCB = " + textEditIdSCB.EditValue;
                        if (dv != null)
                        {
                            if (dv.Count == 1)
                            {
                                // Answering No returns before any database work. The using block
                                // still disposes the view.
                                if (System.Windows.Forms.MessageBox.Show("Confermi la cancellazione del record correntemente selezionato?", "ATTENZIONE", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No)
                                {
                                    return;
                                }

                                switch (ConnectDB.DBAttivo)
                                {
                                    // With Access active, nothing is deleted and no message is
                                    // shown.
                                    case Connection.DBType.Access:
                                        break;
                                    case Connection.DBType.MySQL:
                                        MySqlConnection cn = new MySqlConnection();
                                        cn = ConnectionRepository.mySqlConnection;
                                        if (cn != null)
                                        {
                                            if (cn.State == ConnectionState.Closed)
                                            {
                                                cn.Open();
                                            }
                                        }
                                        MySqlCommand cmd = new MySqlCommand();
                                        
                                        cmd.Connection = cn;
                                        cmd.CommandType = CommandType.Text;
                                        // Both the id and the report style key must match, so a
                                        // row whose key was changed in memory but not yet updated
                                        // will not match its stored database row.
                                        cmd.CommandText = "DELETE FROM `stylecoverback` WHERE `IdSCB` = ?IdSCB AND `FKIdReportStyleSCB` = ?FKIdReportStyleSCB;";
                                        cmd.Parameters.Clear();
                                        cmd.Parameters.Add("?IdSCB", MySqlDbType.Int32).Value = dv[0]["IdSCB"];
                                        cmd.Parameters.Add("?FKIdReportStyleSCB", MySqlDbType.Int32).Value = dv[0]["FKIdReportStyleSCB"];
                                        cmd.CommandTimeout = 2147483;
                                        cmd.ExecuteNonQuery();
                                        selectStyleCoverBack();
                                        System.Windows.Forms.MessageBox.Show("DELETE FROM `stylecoverback` effettuata con successo!!!", "INFO", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                                        break;
                                    case Connection.DBType.MSSQL:
                                        System.Data.SqlClient.SqlConnection cnSQL = new System.Data.SqlClient.SqlConnection();
                                        cnSQL = ConnectionRepository.sqlServerConection;
                                        if (cnSQL != null)
                                        {
                                            if (cnSQL.State == ConnectionState.Closed)
                                            {
                                                cnSQL.Open();
                                            }
                                        }
                                        System.Data.SqlClient.SqlCommand cmdSQL = new System.Data.SqlClient.SqlCommand();
                                        cmdSQL.Connection = cnSQL;
                                        cmdSQL.CommandType = CommandType.Text;
                                        cmdSQL.CommandTimeout = 2147483;
                                        cmdSQL.CommandText = "DELETE FROM stylecoverback WHERE IdSCB = @IdSCB AND FKIdReportStyleSCB = @FKIdReportStyleSCB;";
                                        cmdSQL.Parameters.Clear();
                                        cmdSQL.Parameters.Add("@IdSCB", SqlDbType.Int).Value = dv[0]["IdSCB"];
                                        cmdSQL.Parameters.Add("@FKIdReportStyleSCB", SqlDbType.Int).Value = dv[0]["FKIdReportStyleSCB"];
                                        cmdSQL.ExecuteNonQuery();
                                        selectStyleCoverBack();
                                        System.Windows.Forms.MessageBox.Show("DELETE FROM `stylecoverback` effettuato con successo!!!", "INFO", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                                        break;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("DELETE FROM `stylecoverback` fallito!!!", "ERRORE", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Calls selectStylePage. Any exception is only logged, with no message box.
        /// </summary>
        private void reloadSP_Click(object sender, EventArgs e)
        {
            try
            {
                selectStylePage();
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }
        #endregion STYLEPAGE
    }
}
