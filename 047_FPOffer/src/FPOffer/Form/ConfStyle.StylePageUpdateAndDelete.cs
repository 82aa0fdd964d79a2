/*
 * Writes page-style rows held in the form's _dataTable_StylePage back to a database, deletes the
 * row selected in the editors, and copies background images into a SQL Server database described
 * by a settings file. Update and delete pick MySQL or SQL Server from ConnectDB.DBAttivo, take the
 * shared connection from ConnectionRepository, open it only when it is closed, and bind every
 * value as a named parameter. Both read the table through a DataView and call selectStylePage
 * after writing. Each handler catches its own exceptions and shows a failure message; update and
 * delete also log them through FPDLogError.
 */
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using FPOffer.ConnectionUtility;
using System;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Windows.Forms;
using FPOffer.Properties;
using System.IO;
using MySql.Data.MySqlClient;
using DevExpress.XtraEditors.Repository;
using DevExpress.Utils;
using System.ServiceModel;
namespace FPOffer.Form
{
    public partial class ConfStyle : DevExpress.XtraEditors.XtraForm
    {
        #region Property







        #endregion
        #region Update
        /// <summary>
        /// Sends one UPDATE per flagged row of _dataTable_StylePage to the active database, then
        /// reports how many were sent and calls selectStylePage. A focused tree-list node is
        /// required, but it only gates the action: the rows written are chosen by their flag
        /// columns, not by which node has focus.
        /// </summary>
        private void Update_SP_Click(object sender, EventArgs e)
        {
            try
            {
                if(treeListStylePage.FocusedNode != null)
                {
                    using(DataView dv = new DataView(_dataTable_StylePage))
                    {
                        // The filter reads the table's own RowState and RowAdded columns. For
                        // example, with four rows where three have RowState 1 and one of those has
                        // RowAdded 1, two rows pass, two UPDATEs run and the message reports 2.
                        dv.RowFilter = "RowState = 1 AND RowAdded = 0";
                        if(dv != null && dv.Count > 0)
                        {
                            foreach(DataRowView _row in dv)
                            {
                                // The switch is inside the loop, so the database type is read
                                // again for every row, and each row gets a new command object.
                                switch(ConnectionUtility.ConnectDB.DBAttivo)
                                {
                                    case Connection.DBType.MySQL:
                                        MySqlConnection _mySqlConnection = ConnectionRepository.mySqlConnection;

                                        // The shared connection is opened only when it is Closed
                                        // and is not closed afterwards, so later handlers find it
                                        // already open. If the repository returns null, the
                                        // command has no connection, ExecuteNonQuery throws, and
                                        // control ends in the catch block.
                                        if(_mySqlConnection != null && _mySqlConnection.State == ConnectionState.Closed)
                                            _mySqlConnection.Open();

                                        MySqlCommand _mySqlCommand = new MySqlCommand();
                                        _mySqlCommand.Connection = _mySqlConnection;
                                        _mySqlCommand.CommandType = CommandType.Text;
                                        _mySqlCommand.CommandText = "UPDATE `stylepage` SET `FKIdReportStyleSP` = ?FKIdReportStyleSP, `BackgroundImageSP` = ?BackgroundImageSP, `HeaderPageLabelFontSP` = ?HeaderPageLabelFontSP, `HeaderPageLabelFontSizeSP` = ?HeaderPageLabelFontSizeSP, `HeaderPageLabelForeColorSP` = ?HeaderPageLabelForeColorSP, `HeaderPageLabelLocationXSP` = ?HeaderPageLabelLocationXSP, `HeaderPageLabelLocationYSP` = ?HeaderPageLabelLocationYSP, `HeaderPageLabelMultilineSP` = ?HeaderPageLabelMultilineSP, `FooterPageNumberFontSP` = ?FooterPageNumberFontSP, `FooterPageNumberFontSizeSP` = ?FooterPageNumberFontSizeSP, `FooterPageNumberForeColorSP` = ?FooterPageNumberForeColorSP, `FooterPageCompanyFontSP` = ?FooterPageCompanyFontSP, `FooterPageCompanyFontSizeSP` = ?FooterPageCompanyFontSizeSP, `FooterPageCompanyForeColorSP` = ?FooterPageCompanyForeColorSP, `ColorIconSP` = ?ColorIconSP WHERE `IdSP` = ?IdSP";
                                        _mySqlCommand.Parameters.Clear();
                                        // Parameters are matched by name, so adding IdSP first
                                        // while it appears last in the WHERE clause changes
                                        // nothing. Each value is taken from the row as it stands,
                                        // so a DBNull column is written as NULL.
                                        _mySqlCommand.Parameters.Add("?IdSP", MySqlDbType.Int32).Value = _row["IdSP"];
                                        _mySqlCommand.Parameters.Add("?FKIdReportStyleSP", MySqlDbType.Int32).Value = _row["FKIdReportStyleSP"];
                                        // Image bytes travel as LongBlob here and as VarBinary in
                                        // the SQL Server branch.
                                        _mySqlCommand.Parameters.Add("?BackgroundImageSP", MySqlDbType.LongBlob).Value = _row["BackgroundImageSP"];
                                        _mySqlCommand.Parameters.Add("?HeaderPageLabelFontSP", MySqlDbType.String).Value = _row["HeaderPageLabelFontSP"];
                                        _mySqlCommand.Parameters.Add("?HeaderPageLabelFontSizeSP", MySqlDbType.Int32).Value = _row["HeaderPageLabelFontSizeSP"];
                                        _mySqlCommand.Parameters.Add("?HeaderPageLabelForeColorSP", MySqlDbType.String).Value = _row["HeaderPageLabelForeColorSP"];
                                        // Label positions are sent as Double here and as Float on
                                        // SQL Server, while font sizes and the multiline flag go
                                        // as integers.
                                        _mySqlCommand.Parameters.Add("?HeaderPageLabelLocationXSP", MySqlDbType.Double).Value = _row["HeaderPageLabelLocationXSP"];
                                        _mySqlCommand.Parameters.Add("?HeaderPageLabelLocationYSP", MySqlDbType.Double).Value = _row["HeaderPageLabelLocationYSP"];
                                        _mySqlCommand.Parameters.Add("?HeaderPageLabelMultilineSP", MySqlDbType.Int32).Value = _row["HeaderPageLabelMultilineSP"];
                                        _mySqlCommand.Parameters.Add("?FooterPageNumberFontSP", MySqlDbType.String).Value = _row["FooterPageNumberFontSP"];
                                        _mySqlCommand.Parameters.Add("?FooterPageNumberFontSizeSP", MySqlDbType.Int32).Value = _row["FooterPageNumberFontSizeSP"];
                                        _mySqlCommand.Parameters.Add("?FooterPageNumberForeColorSP", MySqlDbType.String).Value = _row["FooterPageNumberForeColorSP"];
                                        _mySqlCommand.Parameters.Add("?FooterPageCompanyFontSP", MySqlDbType.String).Value = _row["FooterPageCompanyFontSP"];
                                        _mySqlCommand.Parameters.Add("?FooterPageCompanyFontSizeSP", MySqlDbType.Int32).Value = _row["FooterPageCompanyFontSizeSP"];
                                        _mySqlCommand.Parameters.Add("?FooterPageCompanyForeColorSP", MySqlDbType.String).Value = _row["FooterPageCompanyForeColorSP"];
                                        _mySqlCommand.Parameters.Add("?ColorIconSP", MySqlDbType.String).Value = _row["ColorIconSP"];
                                        _mySqlCommand.CommandTimeout = 2147483;
                                        // No transaction wraps the loop. If a later row throws,
                                        // the rows already updated stay saved, the remaining rows
                                        // are skipped, and the catch block shows the failure
                                        // message without any count.
                                        _mySqlCommand.ExecuteNonQuery();
                                        break;
                                    case Connection.DBType.MSSQL:
                                        SqlConnection _sqlServerConection = ConnectionRepository.sqlServerConection;

                                        if(_sqlServerConection != null && _sqlServerConection.State == ConnectionState.Closed)
                                            _sqlServerConection.Open();

                                        SqlCommand _sqlCommand = new SqlCommand();
                                        _sqlCommand.Connection = _sqlServerConection;
                                        _sqlCommand.CommandType = CommandType.Text;
                                        // ADO.NET reads CommandTimeout in seconds.
                                        _sqlCommand.CommandTimeout = 2147483;
                                        // The statement carries the same column list as the MySQL
                                        // one, with @ prefixes and unquoted names. A column added
                                        // to the table must be added to both statements and both
                                        // parameter lists.
                                        _sqlCommand.CommandText = "UPDATE stylepage SET FKIdReportStyleSP = @FKIdReportStyleSP, BackgroundImageSP = @BackgroundImageSP, HeaderPageLabelFontSP = @HeaderPageLabelFontSP, HeaderPageLabelFontSizeSP = @HeaderPageLabelFontSizeSP, HeaderPageLabelForeColorSP = @HeaderPageLabelForeColorSP, HeaderPageLabelLocationXSP = @HeaderPageLabelLocationXSP, HeaderPageLabelLocationYSP = @HeaderPageLabelLocationYSP, HeaderPageLabelMultilineSP = @HeaderPageLabelMultilineSP, FooterPageNumberFontSP = @FooterPageNumberFontSP, FooterPageNumberFontSizeSP = @FooterPageNumberFontSizeSP, FooterPageNumberForeColorSP = @FooterPageNumberForeColorSP, FooterPageCompanyFontSP = @FooterPageCompanyFontSP, FooterPageCompanyFontSizeSP = @FooterPageCompanyFontSizeSP, FooterPageCompanyForeColorSP = @FooterPageCompanyForeColorSP, ColorIconSP = @ColorIconSP WHERE IdSP = @IdSP";
                                        _sqlCommand.Parameters.Clear();
                                        _sqlCommand.Parameters.Add("@IdSP", SqlDbType.Int).Value = _row["IdSP"];
                                        _sqlCommand.Parameters.Add("@FKIdReportStyleSP", SqlDbType.Int).Value = _row["FKIdReportStyleSP"];
                                        _sqlCommand.Parameters.Add("@BackgroundImageSP", SqlDbType.VarBinary).Value = _row["BackgroundImageSP"];
                                        _sqlCommand.Parameters.Add("@HeaderPageLabelFontSP", SqlDbType.VarChar).Value = _row["HeaderPageLabelFontSP"];
                                        _sqlCommand.Parameters.Add("@HeaderPageLabelFontSizeSP", SqlDbType.Int).Value = _row["HeaderPageLabelFontSizeSP"];
                                        _sqlCommand.Parameters.Add("@HeaderPageLabelForeColorSP", SqlDbType.VarChar).Value = _row["HeaderPageLabelForeColorSP"];
                                        _sqlCommand.Parameters.Add("@HeaderPageLabelLocationXSP", SqlDbType.Float).Value = _row["HeaderPageLabelLocationXSP"];
                                        _sqlCommand.Parameters.Add("@HeaderPageLabelLocationYSP", SqlDbType.Float).Value = _row["HeaderPageLabelLocationYSP"];
                                        _sqlCommand.Parameters.Add("@HeaderPageLabelMultilineSP", SqlDbType.Int).Value = _row["HeaderPageLabelMultilineSP"];
                                        _sqlCommand.Parameters.Add("@FooterPageNumberFontSP", SqlDbType.VarChar).Value = _row["FooterPageNumberFontSP"];
                                        _sqlCommand.Parameters.Add("@FooterPageNumberFontSizeSP", SqlDbType.Int).Value = _row["FooterPageNumberFontSizeSP"];
                                        _sqlCommand.Parameters.Add("@FooterPageNumberForeColorSP", SqlDbType.VarChar).Value = _row["FooterPageNumberForeColorSP"];
                                        _sqlCommand.Parameters.Add("@FooterPageCompanyFontSP", SqlDbType.VarChar).Value = _row["FooterPageCompanyFontSP"];
                                        _sqlCommand.Parameters.Add("@FooterPageCompanyFontSizeSP", SqlDbType.Int).Value = _row["FooterPageCompanyFontSizeSP"];
                                        _sqlCommand.Parameters.Add("@FooterPageCompanyForeColorSP", SqlDbType.VarChar).Value = _row["FooterPageCompanyForeColorSP"];
                                        _sqlCommand.Parameters.Add("@ColorIconSP", SqlDbType.VarChar).Value = _row["ColorIconSP"];
                                        _sqlCommand.ExecuteNonQuery();
                                        break;
                                    default:
                                        break;
                                }
                            }
                            // The count is read from the view before selectStylePage runs, so the
                            // message gives the number of rows sent in this pass.
                            MessageBox.Show(dv.Count.ToString() + " UPDATE `stylepage` effettuato con successo!!!", Resources.NOME_APPLICAZIONE, MessageBoxButtons.OK, MessageBoxIcon.None);
                            selectStylePage();
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                // The failure message names no row; the exception text and stack trace go only to
                // the log.
                MessageBox.Show(@"UPDATE `stylepage` fallito!!!", @"Errore", MessageBoxButtons.OK, MessageBoxIcon.Error);
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        #endregion
        #region Delete
        /// <summary>
        /// Deletes the single row whose IdSP matches the id editor, after a Yes/No confirmation. It
        /// then calls selectStylePage and shows a success message.
        /// </summary>
        private void DELETE_SP_Click(object sender, EventArgs e)
        {
            try
            {
                // While _treeListStylePage_FocusedNodeChanging is true, the click does nothing and
                // shows no message.
                if(!_treeListStylePage_FocusedNodeChanging)
                {
                    using(DataView dv = new DataView(_dataTable_StylePage))
                    {
                        // The filter is built by concatenating the editor value, so 7 gives "IdSP
                        // = 7". An empty value leaves "IdSP = ", which fails to parse, throws, and
                        // lands in the catch block as a failed delete.
                        dv.RowFilter = "IdSP = " + textEditIdSP.EditValue;

                        // Only exactly one match proceeds. No match, or several rows sharing the
                        // id, ends the handler silently.
                        if(dv != null && dv.Count == 1)
                        {
                            // Answering No returns before any database work. Yes is the only other
                            // answer the dialog offers.
                            if(MessageBox.Show(@"Confermi la cancellazione del record correntemente selezionato?", @"ATTENZIONE", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                                return;

                            switch(ConnectionUtility.ConnectDB.DBAttivo)
                            {
                                case Connection.DBType.Access:
                                    break;
                                case Connection.DBType.MySQL:
                                    MySqlConnection _mySqlConnection = ConnectionRepository.mySqlConnection;
                                    if(_mySqlConnection != null && _mySqlConnection.State == ConnectionState.Closed)
                                        _mySqlConnection.Open();

                                    MySqlCommand _mySqlCommand = new MySqlCommand();
                                    _mySqlCommand.Connection = _mySqlConnection;
                                    _mySqlCommand.CommandType = CommandType.Text;
                                    // Both key values come from the matched view row, not from the
                                    // editors. The delete therefore removes a record only when its
                                    // stored IdSP and FKIdReportStyleSP both equal the row's
                                    // current values.
                                    _mySqlCommand.CommandText = "DELETE FROM `stylepage` WHERE `IdSP` = ?IdSP AND `FKIdReportStyleSP` = ?FKIdReportStyleSP;";
                                    _mySqlCommand.Parameters.Clear();
                                    _mySqlCommand.Parameters.Add("?IdSP", MySqlDbType.Int32).Value = dv[0]["IdSP"];
                                    _mySqlCommand.Parameters.Add("?FKIdReportStyleSP", MySqlDbType.Int32).Value = dv[0]["FKIdReportStyleSP"];
                                    _mySqlCommand.CommandTimeout = 2147483;
                                    _mySqlCommand.ExecuteNonQuery();
                                    // Here the reload runs before the success message, the reverse
                                    // of the update handler's order.
                                    selectStylePage();
                                    MessageBox.Show("DELETE FROM `stylepage` effettuato con successo!!!", Resources.NOME_APPLICAZIONE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    break;
                                case Connection.DBType.MSSQL:
                                    SqlConnection _sqlServerConection = ConnectionRepository.sqlServerConection;
                                    if(_sqlServerConection != null && _sqlServerConection.State == ConnectionState.Closed)
                                        _sqlServerConection.Open();

                                    SqlCommand _sqlCommand = new SqlCommand();
                                    _sqlCommand.Connection = _sqlServerConection;
                                    _sqlCommand.CommandType = CommandType.Text;
                                    _sqlCommand.CommandTimeout = 2147483;
                                    _sqlCommand.CommandText = "DELETE FROM stylepage WHERE IdSP = @IdSP AND FKIdReportStyleSP = @FKIdReportStyleSP;";
                                    _sqlCommand.Parameters.Clear();
                                    _sqlCommand.Parameters.Add("@IdSP", SqlDbType.Int).Value = dv[0]["IdSP"];
                                    _sqlCommand.Parameters.Add("@FKIdReportStyleSP", SqlDbType.Int).Value = dv[0]["FKIdReportStyleSP"];
                                    _sqlCommand.ExecuteNonQuery();
                                    selectStylePage();
                                    // This branch shows the same text as the MySQL branch but uses
                                    // a fixed caption instead of the application name.
                                    MessageBox.Show("DELETE FROM `stylepage` effettuato con successo!!!", @"INFO", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    break;
                            }
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                MessageBox.Show("DELETE FROM `stylepage` fallito!!!", @"ERRORE", MessageBoxButtons.OK, MessageBoxIcon.Error);
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        #endregion
        #region btnSavePageToMSSQL_Click
        /// <summary>
        /// Copies BackgroundImageSP from every row of _dataTable_StylePage into a SQL Server
        /// database, matching rows by IdSP. It opens its own new SqlConnection built from a
        /// settings file rather than using the shared repository connection.
        /// </summary>
        private void btnSavePageToMSSQL_Click(object sender, EventArgs e)
        {
            try
            {
                String[] commonSettings = null;
                // If the settings file is missing, the handler does nothing and shows no message.
                if(File.Exists(Application.StartupPath + "\\argsCallFromMivemex.txt"))
                {
                    // The file is read line by line, and indexes up to 10 are used below, so it
                    // must hold at least eleven lines. A shorter file throws an
                    // IndexOutOfRangeException, which ends in the failure message.
                    commonSettings = File.ReadAllLines(Application.StartupPath + "\\argsCallFromMivemex.txt");
                    /**
                     * Open SQLSERVER connect
                     */
                    SqlConnection _sqlServerConection = null;
                    SqlCommand _sqlCommand = new SqlCommand();
                    _sqlServerConection = new SqlConnection();
                    _sqlServerConection.ConnectionString = "Data Source=" + commonSettings[6] + @"," + commonSettings[7] + "; Initial Catalog=" + commonSettings[5] + "_" + commonSettings[10] + "; User Id=" + commonSettings[8] + "; Password=" + commonSettings[9] + ";";
                    _sqlServerConection.Open();
                    // Open throws when it cannot connect, so reaching this test means the
                    // connection is open.
                    if(_sqlServerConection.State == ConnectionState.Open)
                    {
                        string strSQLUP = "";
                        if(_dataTable_StyleCoverFront != null)
                        {
                            _sqlCommand.CommandType = CommandType.Text;
                            _sqlCommand.Connection = _sqlServerConection;
                            _sqlCommand.CommandTimeout = 60000;
                            // Every row is sent, whatever its RowState or RowAdded values, and
                            // only the image column is set. All other style columns in the target
                            // stay as they are.
                            foreach(DataRow row in _dataTable_StylePage.Rows)
                            {
                                strSQLUP = "";
                                strSQLUP += " UPDATE ";
                                // The name is wrapped in brackets with any ']' doubled so it
                                // parses as one identifier. For example, lines "a]b" and "1" give
                                // [a]]b_1].[stylepage].
                                strSQLUP += " [" + (commonSettings[5] + "_" + commonSettings[10]).Replace("]", "]]") + "].[stylepage]";
                                strSQLUP += " SET ";
                                strSQLUP += " BackgroundImageSP = @BackgroundImageSP";
                                strSQLUP += " WHERE";
                                strSQLUP += " IdSP = @IdSP";

                                _sqlCommand.Parameters.Clear();
                                _sqlCommand.Parameters.Add("@IdSP", SqlDbType.Int).Value = row["IdSP"];
                                // The row's image value goes through ConnectDB.NZ with
                                // DBNull.Value as the fallback before it is bound as VarBinary.
                                _sqlCommand.Parameters.Add("@BackgroundImageSP", SqlDbType.VarBinary).Value = ConnectDB.NZ(row["BackgroundImageSP"], System.DBNull.Value);

                                _sqlCommand.CommandText = strSQLUP;
                                // A row whose IdSP does not exist in the target affects zero rows,
                                // and the loop simply moves on to the next row.
                                if(_sqlCommand.ExecuteNonQuery() > 0)
                                {

                                }
                            }
                            // The success message appears once, after all rows are sent, even if
                            // some of them matched nothing.
                            MessageBox.Show(@"Aggiornamento stile pagina interna da MySql -> MsSql effettuato con successo", Resources.NOME_APPLICAZIONE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                }
            }
            catch(Exception)
            {
                // The exception is discarded here: unlike the update and delete handlers, nothing
                // is written to the log.
                MessageBox.Show(@"Aggiornamento stile pagina interna da MySql -> MsSql fallito", Resources.NOME_APPLICAZIONE, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        /// <summary>
        /// Disposes the form's components container only on an explicit dispose (disposing true),
        /// then lets the base form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if(disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
