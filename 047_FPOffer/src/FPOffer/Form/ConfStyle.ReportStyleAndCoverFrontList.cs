/*
 * Stages edits to the reportstyle and stylecoverfront tables in the form's DataTables, then writes
 * ReportStyle changes to the database when the user clicks a button. New rows are first added in
 * memory with a placeholder id and the flags RowState = 1 and RowAdded = 1. Editor changes set
 * RowState = 1. The insert, update and delete handlers choose rows by these flags or by the id in
 * textEditIdReportStyle, and they run parameterized SQL on the MySQL or SQL Server connection that
 * ConnectDB.DBAttivo names. The focus-change handler fills the editors from the focused tree node
 * while a flag is set, so the edit handlers skip those loaded values. Every method catches and
 * logs its own exceptions through FPDLogError.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using MySql.Data.MySqlClient;
using static FPOffer.Connection;
using FPOffer.ConnectionUtility;
using FPOffer.Connection_ACCESS;
using FPOffer.Utility;
namespace FPOffer.Form
{
    public partial class ConfStyle : DevExpress.XtraEditors.XtraForm
    {
        #region METODI

        #region ReportStyle

        #region AddNewRow_DataTable_ReportStyle_Click

        /// <summary>
        /// Adds a ReportStyle row to _dataTable_ReportStyle in memory only; nothing reaches the
        /// database until Insert_Into_Report_Style_Click runs. If the table has not been loaded
        /// yet, the click does nothing.
        /// </summary>
        private void AddNewRow_DataTable_ReportStyle_Click(object sender, EventArgs e)
        {
            try
            {
                if (_dataTable_ReportStyle != null)
                {
                    DataRow _dataRow = _dataTable_ReportStyle.NewRow();
                    // This is only a local placeholder so the new row can be found by RowFilter
                    // and shown in the tree. It is one above the highest id in the table. The insert
                    // ignores it and asks getNewIdReportStyle for the stored key.
                    object _maxIdReportStyle = _dataTable_ReportStyle.Compute("MAX(IdReportStyle)", "");
                    // For example, with ids 3, 8 and 12 the new row gets 13. In an empty table MAX
                    // returns DBNull, so the row gets 1.
                    _dataRow["IdReportStyle"] = (_maxIdReportStyle == DBNull.Value ? 0 : Convert.ToInt32(_maxIdReportStyle)) + 1;
                    // An empty description, not DBNull, so the description editor and the INSERT
                    // start from an empty string.
                    _dataRow["DescReportStyle"] = "";
                    // The report type is whatever the lookup holds at the moment of the click, so
                    // the user picks the type before adding the row.
                    _dataRow["FKIdReportType"] = lookUpEditFKIdReportType.EditValue;
                    // RowAdded = 1 puts the row in the insert handler's filter and keeps it out of
                    // the update handler's "RowAdded = 0" filter. RowState = 1 marks it as
                    // changed.
                    _dataRow["RowState"] = 1;
                    _dataRow["RowAdded"] = 1;
                    _dataTable_ReportStyle.Rows.Add(_dataRow);
                    // The message only confirms the in-memory add; the database still lacks the
                    // row.
                    MessageBox.Show("Aggiunta nuovo record tabella ReportStyle effettuato con successo!!!", "INFO",
                                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                // Any exception while building or adding the row, for example a lookup value that
                // does not convert to the FKIdReportType column type, lands here.
                MessageBox.Show("Aggiunta nuovo record tabella ReportStyle fallito!!!", "ERROR", MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }//AddNewRow_DataTable_ReportStyle_Click

        #endregion

        #region Insert_Into_Report_Style_Click

        /// <summary>
        /// Writes every row flagged RowAdded = 1 to reportstyle, one INSERT per row, on the engine
        /// ConnectDB.DBAttivo names. The statements are not wrapped in a transaction here, so rows
        /// already inserted stay written if a later row fails.
        /// </summary>
        private void Insert_Into_Report_Style_Click(object sender, EventArgs e)
        {
            try
            {
                // The view is built over the shared _dataTable_ReportStyle and disposed at the end
                // of the block. Its filter keeps only the rows added locally since the last load.
                using (DataView _dataView = new DataView(_dataTable_ReportStyle))
                {
                    _dataView.RowFilter = "RowAdded = 1";  
                    // With no added rows, nothing runs and no message is shown.
                    if (_dataView != null && _dataView.Count > 0)
                    {
                        
                        int inserted = 0;
                        foreach (DataRowView _DataRowView in _dataView)
                        {
                            // The row is written by whichever engine ConnectDB.DBAttivo names.
                            // Access rows fall through without a write, and they are not counted
                            // in the success message below.
                            switch (ConnectDB.DBAttivo)
                            {
                                case DBType.Access:
                                    break;
                                case DBType.MySQL:
                                    // The connection is shared through ConnectionRepository and is
                                    // only opened here when it is Closed; it is not closed
                                    // afterwards.
                                    MySqlConnection _conn_MySQL = ConnectionRepository.mySqlConnection;
                                    if (_conn_MySQL != null)
                                    {
                                        if (_conn_MySQL.State.Equals(ConnectionState.Closed))
                                        {
                                            _conn_MySQL.Open();
                                        }
                                    }
                                    // If the repository returned null, the command has no
                                    // connection, and ExecuteNonQuery throws into the catch below.
                                    MySqlCommand sqlCmd_CommandsMySQL = new MySqlCommand();
                                    sqlCmd_CommandsMySQL.Connection = _conn_MySQL;
                                    sqlCmd_CommandsMySQL.CommandType = CommandType.Text;
                                    sqlCmd_CommandsMySQL.CommandText =
                                        "INSERT INTO `reportstyle` (`IdReportStyle`, `DescReportStyle`, `FKIdReportType`) VALUES (?IdReportStyle,?DescReportStyle,?FKIdReportType);";
                                    
                                    sqlCmd_CommandsMySQL.Parameters.Clear();
                                    // The key is not the row's placeholder IdReportStyle but the
                                    // value getNewIdReportStyle returns at this point. It is asked
                                    // again for each row in the loop.
                                    sqlCmd_CommandsMySQL.Parameters.Add(
                                        new MySqlParameter("?IdReportStyle", MySqlDbType.Int32)).Value =
                                        getNewIdReportStyle();
                                    sqlCmd_CommandsMySQL.Parameters.Add(
                                        new MySqlParameter("?DescReportStyle", MySqlDbType.String)).Value =
                                        _DataRowView["DescReportStyle"];
                                    sqlCmd_CommandsMySQL.Parameters.Add(
                                        new MySqlParameter("?FKIdReportType", MySqlDbType.Int32)).Value =
                                        _DataRowView["FKIdReportType"];
                                    // CommandTimeout is in seconds, so this value lets the
                                    // statement wait a very long time before timing out.
                                    sqlCmd_CommandsMySQL.CommandTimeout = 2147483;
                                    sqlCmd_CommandsMySQL.ExecuteNonQuery();
                                    // The counter goes up only after ExecuteNonQuery returns
                                    // without throwing.
                                    inserted++;
                                    
                                    break;
                                case DBType.MSSQL:
                                    System.Data.SqlClient.SqlConnection _conn_MSSQL = ConnectionRepository.sqlServerConection;
                                    if (_conn_MSSQL != null)
                                    {
                                        if (_conn_MSSQL.State.Equals(ConnectionState.Closed))
                                        {
                                            _conn_MSSQL.Open();
                                        }
                                    }
                                    System.Data.SqlClient.SqlCommand sqlCmd_CommandsMSSQL = new System.Data.SqlClient.SqlCommand();
                                    sqlCmd_CommandsMSSQL.Connection = _conn_MSSQL;
                                    sqlCmd_CommandsMSSQL.CommandType = CommandType.Text;
                                    sqlCmd_CommandsMSSQL.CommandTimeout = 2147483;
                                    sqlCmd_CommandsMSSQL.CommandText =
                                        "INSERT INTO reportstyle (IdReportStyle, DescReportStyle, FKIdReportType) VALUES (@IdReportStyle,@DescReportStyle,@FKIdReportType);";

                                    sqlCmd_CommandsMSSQL.Parameters.Clear();
                                    sqlCmd_CommandsMSSQL.Parameters.Add("@IdReportStyle", SqlDbType.Int).Value = getNewIdReportStyle();
                                    sqlCmd_CommandsMSSQL.Parameters.Add("@DescReportStyle", SqlDbType.VarChar).Value =  _DataRowView["DescReportStyle"];
                                    sqlCmd_CommandsMSSQL.Parameters.Add("@FKIdReportType", SqlDbType.Int).Value =  _DataRowView["FKIdReportType"];
                                    sqlCmd_CommandsMSSQL.ExecuteNonQuery();
                                    inserted++;
                                    
                                    break;
                            }
                        }//foreach (DataRowView _DataRowView in _dataView)

                        // The count is the number of statements that ran, not the number of rows
                        // the database reported as affected. When none ran, the new rows are kept.
                        if (inserted > 0)
                        {
                            MessageBox.Show(inserted + " INSERT INTO `reportstyle` effettuate con successo!",
                                            "INFO", MessageBoxButtons.OK, MessageBoxIcon.Information);

                            // selectReportStyle runs only when at least one statement ran, so
                            // added rows stay flagged if the active engine wrote nothing.
                            selectReportStyle();
                        }

                    }//if (_dataView != null && _dataView.Count > 0)
                }//using (DataView _dataView = new DataView(_dataTable_ReportStyle))
            }
            catch (Exception ex)
            {
                // The raw exception text is shown here, unlike the fixed messages in the other
                // handlers. selectReportStyle is still called afterwards.
                MessageBox.Show(ex.Message);
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
                selectReportStyle();
            }
        } //Insert_Into_Report_Style_Click

        #endregion

        #region textEditDescReportStyle_KeyUp

        /// <summary>
        /// Copies the description editor's text into the matching row of _dataTable_ReportStyle on
        /// every key release and marks it changed, so the UPDATE later sends it.
        /// </summary>
        private void textEditDescReportStyle_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                // While _treeListReportStyle_FocusedNodeChanging is true, editor changes are not
                // copied into the table. This keeps values loaded from the tree from counting as
                // user edits.
                if (!_treeListReportStyle_FocusedNodeChanging)
                {
                    using (DataView _dataView = new DataView(_dataTable_ReportStyle))
                    {
                        // The filter is built from the id editor's text, e.g. id 7 gives
                        // "IdReportStyle = 7". An empty or null id leaves "IdReportStyle = ",
                        // which the filter parser rejects; the catch only logs it.
                        _dataView.RowFilter = "IdReportStyle = " + textEditIdReportStyle.EditValue;

                        // The copy happens only when exactly one row has that id. Duplicate ids
                        // among local placeholder rows mean no row gets the change.
                        if (_dataView != null && _dataView.Count == 1)
                        {
                            _dataView[0]["DescReportStyle"] = textEditDescReportStyle.EditValue;
                            // RowState is set on a row that may also have RowAdded = 1. The update
                            // filter still skips that row, and the insert picks up the new
                            // description.
                            _dataView[0]["RowState"] = 1;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }//textEditDescReportStyle_KeyUp

        #endregion

        #region lookUpEditFKIdReportType_EditValueChanged

        /// <summary>
        /// Mirrors the description handler for the report type lookup. It uses the same focus guard
        /// and the same single-row match on the id editor.
        /// </summary>
        private void lookUpEditFKIdReportType_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                if (!_treeListReportStyle_FocusedNodeChanging)
                {
                    using (DataView _dataView = new DataView(_dataTable_ReportStyle))
                    {
                        _dataView.RowFilter = "IdReportStyle = " + textEditIdReportStyle.EditValue;

                        if (_dataView != null && _dataView.Count == 1)
                        {
                            // The new report type goes into the row's FKIdReportType. The UPDATE
                            // later writes that column as it now stands in the row.
                            _dataView[0]["FKIdReportType"] = lookUpEditFKIdReportType.EditValue;
                            // Marking the row changed is what puts it in
                            // Update_Report_Style_Click's "RowState = 1 AND RowAdded = 0" filter.
                            _dataView[0]["RowState"] = 1;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        } //lookUpEditFKIdReportType_EditValueChanged

        #endregion

        #region Update_Report_Style_Click

        /// <summary>
        /// Sends one UPDATE for every loaded row edited since the last load, not just the focused
        /// one. A focused tree node is still required before anything runs.
        /// </summary>
        private void Update_Report_Style_Click(object sender, EventArgs e)
        {
            try
            {
                if (treeListReportStyle.FocusedNode != null)
                {
                    using (DataView _dataView = new DataView(_dataTable_ReportStyle))
                    {
                        // Rows added locally are excluded, because they have no database row to
                        // update yet; the insert handler writes them.
                        _dataView.RowFilter = "RowState = 1 AND RowAdded = 0";
                        if (_dataView != null && _dataView.Count > 0)
                        {
                            // Each row is written with its own id, description and report type as
                            // they now stand in _dataTable_ReportStyle.
                            foreach (DataRowView _DataRowView in _dataView)
                            {
                                switch (ConnectDB.DBAttivo)
                                {
                                    case DBType.Access:
                                        break;
                                    case DBType.MySQL:
                                        MySqlConnection _conn_MySQL = ConnectionRepository.mySqlConnection;
                                        if (_conn_MySQL != null)
                                        {
                                            if (_conn_MySQL.State.Equals(ConnectionState.Closed))
                                            {
                                                _conn_MySQL.Open();
                                            }
                                        }
                                        MySqlCommand sqlCmd_CommandsMySQL = new MySqlCommand();
                                        sqlCmd_CommandsMySQL.Connection = _conn_MySQL;
                                        sqlCmd_CommandsMySQL.CommandType = CommandType.Text;
                                        // DescReportStyle and the report type are written. The row
                                        // is matched by its id.
                                        sqlCmd_CommandsMySQL.CommandText =
                                            "UPDATE `reportstyle` SET `DescReportStyle` = ?DescReportStyle, `FKIdReportType` = ?FKIdReportType WHERE `IdReportStyle` = ?IdReportStyle;";

                                        // Parameters are added by name, so their order here does
                                        // not have to match the order of the placeholders in the
                                        // SQL text.
                                        sqlCmd_CommandsMySQL.Parameters.Clear();
                                        sqlCmd_CommandsMySQL.Parameters.Add(
                                            new MySqlParameter("?IdReportStyle", MySqlDbType.Int32)).Value =
                                           _DataRowView["IdReportStyle"];
                                        sqlCmd_CommandsMySQL.Parameters.Add(
                                            new MySqlParameter("?DescReportStyle", MySqlDbType.String)).Value =
                                           _DataRowView["DescReportStyle"];
                                        sqlCmd_CommandsMySQL.Parameters.Add(
                                            new MySqlParameter("?FKIdReportType", MySqlDbType.Int32)).Value =
                                           _DataRowView["FKIdReportType"];
                                        sqlCmd_CommandsMySQL.CommandTimeout = 2147483;
                                        // ExecuteNonQuery's affected-row count is not read, so an
                                        // id that no longer exists in the database updates nothing
                                        // without an error.
                                        sqlCmd_CommandsMySQL.ExecuteNonQuery();

                                        break;
                                    case DBType.MSSQL:
                                        System.Data.SqlClient.SqlConnection _conn_MSSQL = ConnectionRepository.sqlServerConection;
                                        if (_conn_MSSQL != null)
                                        {
                                            if (_conn_MSSQL.State.Equals(ConnectionState.Closed))
                                            {
                                                _conn_MSSQL.Open();
                                            }
                                        }
                                        System.Data.SqlClient.SqlCommand sqlCmd_CommandsMSSQL = new System.Data.SqlClient.SqlCommand();
                                        sqlCmd_CommandsMSSQL.Connection = _conn_MSSQL;
                                        sqlCmd_CommandsMSSQL.CommandType = CommandType.Text;
                                        sqlCmd_CommandsMSSQL.CommandTimeout = 2147483;
                                        sqlCmd_CommandsMSSQL.CommandText =
                                            "UPDATE reportstyle SET DescReportStyle = @DescReportStyle, FKIdReportType = @FKIdReportType WHERE IdReportStyle = @IdReportStyle;";

                                        sqlCmd_CommandsMSSQL.Parameters.Clear();
                                        sqlCmd_CommandsMSSQL.Parameters.Add("@IdReportStyle", SqlDbType.Int).Value = _DataRowView["IdReportStyle"];
                                        sqlCmd_CommandsMSSQL.Parameters.Add("@DescReportStyle", SqlDbType.VarChar).Value = _DataRowView["DescReportStyle"];
                                        sqlCmd_CommandsMSSQL.Parameters.Add("@FKIdReportType", SqlDbType.Int).Value = _DataRowView["FKIdReportType"];
                                        sqlCmd_CommandsMSSQL.ExecuteNonQuery();

                                        break;
                                }
                            }//foreach (DataRowView _DataRowView in _dataView)

                            // The number shown is how many rows the filter matched, taken from the
                            // view before selectReportStyle runs.
                            MessageBox.Show(_dataView.Count + " UPDATE `reportstyle` effettuati con successo",
                                            "INFO", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            selectReportStyle();
                        }//if (_dataView != null && _dataView.Count > 0)
                    }//using (DataView _dataView = new DataView(_dataTable_ReportStyle))
                }//if (treeListReportStyle.FocusedNode != null) 
            }
            catch (Exception ex)
            {
                // One failing row stops the loop. Rows updated before it stay written, and
                // selectReportStyle is not called on this path.
                MessageBox.Show("UPDATE `reportstyle` fallito!!!", "Errore", MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        } //Update_Report_Style_Click

        #endregion

        #region DELETE_REPORT_STYLE_Click

        /// <summary>
        /// Deletes, after a Yes/No confirmation, the reportstyle row whose id is in
        /// textEditIdReportStyle. The delete runs only when exactly one local row has that id.
        /// </summary>
        private void DELETE_REPORT_STYLE_Click(object sender, EventArgs e)
        {
            try
            {
                if (treeListReportStyle.FocusedNode != null)
                {
                    using (DataView _dataView = new DataView(_dataTable_ReportStyle))
                    {
                        // The same id-based filter as the edit handlers. An empty id editor makes
                        // the filter throw into the catch.
                        _dataView.RowFilter = "IdReportStyle = " + textEditIdReportStyle.EditValue;
                        if (_dataView != null && _dataView.Count == 1)
                        {
                            // Only an explicit No cancels; the dialog offers no other answer, so
                            // Yes goes ahead.
                            if (
                                MessageBox.Show(
                                    "Confermi la cancellazione del record correntemente selezionato?",
                                    "ATTENZIONE", MessageBoxButtons.YesNo, MessageBoxIcon.Question) ==
                                DialogResult.No)
                            {
                                return;
                            }
                            // The database row must match both the id and the report type; if
                            // either differs from what is stored, nothing is deleted and the
                            // success message still appears.
                            switch (ConnectDB.DBAttivo)
                            {
                                case DBType.Access:
                                    break;
                                case DBType.MySQL:
                                    MySqlConnection _conn_MySQL = ConnectionRepository.mySqlConnection;
                                    if (_conn_MySQL != null)
                                    {
                                        if (_conn_MySQL.State.Equals(ConnectionState.Closed))
                                        {
                                            _conn_MySQL.Open();
                                        }
                                    }
                                    MySqlCommand sqlCmd_CommandsMySQL = new MySqlCommand();
                                    sqlCmd_CommandsMySQL.Connection = _conn_MySQL;
                                    sqlCmd_CommandsMySQL.CommandType = CommandType.Text;
                                    sqlCmd_CommandsMySQL.CommandText =
                                        "DELETE FROM `reportstyle` WHERE `IdReportStyle` = ?IdReportStyle AND `FKIdReportType` = ?FKIdReportType ;";
                                    
                                    sqlCmd_CommandsMySQL.Parameters.Clear();
                                    // The MySQL branch reads both keys from the editors and parses
                                    // them with int.Parse, so non-numeric editor text throws a
                                    // FormatException into the catch.
                                    sqlCmd_CommandsMySQL.Parameters.Add(
                                        new MySqlParameter("?IdReportStyle", MySqlDbType.Int32)).Value =
                                        int.Parse(textEditIdReportStyle.EditValue.ToString());

                                    sqlCmd_CommandsMySQL.Parameters.Add(
                                        new MySqlParameter("?FKIdReportType", MySqlDbType.Int32)).Value =
                                        int.Parse(lookUpEditFKIdReportType.EditValue.ToString());
                                    sqlCmd_CommandsMySQL.CommandTimeout = 2147483;
                                    sqlCmd_CommandsMySQL.ExecuteNonQuery();
                                    // selectReportStyle is called before the message, on both
                                    // engines.
                                    selectReportStyle();
                                    MessageBox.Show("DELETE FROM `reportstyle` effettuata con successo!!!", "INFO",
                                                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    break;
                                case DBType.MSSQL:
                                    System.Data.SqlClient.SqlConnection  _conn_MSSQL = ConnectionRepository.sqlServerConection;
                                    if (_conn_MSSQL != null)
                                    {
                                        if (_conn_MSSQL.State.Equals(ConnectionState.Closed))
                                        {
                                            _conn_MSSQL.Open();
                                        }
                                    }
                                    System.Data.SqlClient.SqlCommand sqlCmd_CommandsMSSQL = new System.Data.SqlClient.SqlCommand();
                                    sqlCmd_CommandsMSSQL.Connection = _conn_MSSQL;
                                    sqlCmd_CommandsMSSQL.CommandType = CommandType.Text;
                                    sqlCmd_CommandsMSSQL.CommandTimeout = 2147483;
                                    sqlCmd_CommandsMSSQL.CommandText =
                                        "DELETE FROM reportstyle WHERE IdReportStyle = @IdReportStyle AND FKIdReportType = @FKIdReportType ;";

                                    sqlCmd_CommandsMSSQL.Parameters.Clear();
                                    // The SQL Server branch takes both keys from the matched local
                                    // row instead of the editors.
                                    sqlCmd_CommandsMSSQL.Parameters.Add("@IdReportStyle", SqlDbType.Int).Value = _dataView[0]["IdReportStyle"];
                                    sqlCmd_CommandsMSSQL.Parameters.Add("@FKIdReportType", SqlDbType.Int).Value = _dataView[0]["FKIdReportType"];
                                    sqlCmd_CommandsMSSQL.ExecuteNonQuery();
                                    selectReportStyle();
                                    MessageBox.Show("DELETE FROM `reportstyle` effettuata con successo!!!", "INFO",
                                                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    break;
                            }
                        }//if (_dataView != null && _dataView.Count == 1)

                    }//using (DataView _dataView = new DataView(_dataTable_ReportStyle))
                }//if (treeListReportStyle.FocusedNode != null)
            }
            catch (Exception ex)
            {
                MessageBox.Show("DELETE FROM `reportstyle` fallito!!!", "ERRORE", MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        } //DELETE_REPORT_STYLE_Click

        #endregion

        #region StyleCoverFront

        #region reloadSCF_Click

        /// <summary>
        /// Reloads the StyleCoverFront table and tree on demand. Any unhandled error is only
        /// logged.
        /// </summary>
        private void reloadSCF_Click(object sender, EventArgs e)
        {
            try
            {
                selectStyleCoverFront();
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }//reloadSCF_Click


        #endregion

        #region selectStyleCoverFront

        /// <summary>
        /// Loads stylecoverfront into _dataTable_StyleCoverFront through the helper for the active
        /// engine, binds it to treeListStyleCoverFront and focuses the last node.
        /// </summary>
        private void selectStyleCoverFront()
        {
            try
            {
                // If DBAttivo matches none of the cases, the query stays empty and the table keeps
                // its previous contents.
                String strQuery = "";
                // All three engines use the same SELECT; only the fill helper differs. The
                // constant columns RowState and RowAdded start every loaded row at 0, so freshly
                // loaded rows count as neither edited nor added.
                switch (ConnectDB.DBAttivo)
                {
                    case DBType.Access:
                        strQuery = "SELECT " + 
                                          "IdSCF"
                                          + ", FKIdReportStyleSCF"
                                          + ", BackgroundImageSCF"
                                          + ", TitleFontSCF"
                                          + ", TitleFontSizeSCF"
                                          + ", TitleForeColorSCF"
                                          + ", TitleLocationXSCF"
                                          + ", TitleLocationYSCF"
                                          + ", 0 AS RowState"
                                          + ", 0 AS RowAdded"
                                    + " FROM stylecoverfront";
                        _dataTable_StyleCoverFront = ConnectDB_ACCESS.RiempiTabella_ACCESS(_dataTable_StyleCoverFront,
                                                                                    strQuery, true);
                        break;
                    case DBType.MySQL:
                    case DBType.MSSQL:
                        strQuery = "SELECT " +
                                          "IdSCF"
                                          + ", FKIdReportStyleSCF"
                                          + ", BackgroundImageSCF"
                                          + ", TitleFontSCF"
                                          + ", TitleFontSizeSCF"
                                          + ", TitleForeColorSCF"
                                          + ", TitleLocationXSCF"
                                          + ", TitleLocationYSCF"
                                          + ", 0 AS RowState"
                                          + ", 0 AS RowAdded"
                                    + " FROM stylecoverfront";
                        _dataTable_StyleCoverFront = ConnectDB.RiempiTabella_MSQL(_dataTable_StyleCoverFront,
                                                                                    strQuery, true);
                        break;
                }
                // If the fill returns null, binding is skipped, but the focus step below still
                // runs on whatever nodes the tree already has.
                if (_dataTable_StyleCoverFront != null)
                {
                    // BeginUpdate and EndUpdate group the rebinding and column changes into one
                    // repaint.
                    treeListStyleCoverFront.BeginUpdate();
                    // No key or parent field is set, so the tree gets no parent-child link from
                    // the table's columns.
                    treeListStyleCoverFront.RootValue = -1;
                    treeListStyleCoverFront.KeyFieldName = "";
                    treeListStyleCoverFront.ParentFieldName = "";
                    treeListStyleCoverFront.DataSource = _dataTable_StyleCoverFront;

                    // For each column, the lookup by name in DataColumnCollection also matches a
                    // name that differs only in case, so the column takes the table's exact
                    // spelling. A column name missing from the table returns null; the empty catch
                    // swallows the exception and leaves that column as it was.
                    foreach (DevExpress.XtraTreeList.Columns.TreeListColumn _treeListColumn in
                        treeListStyleCoverFront.Columns)
                    {
                        try
                        {
                            _treeListColumn.FieldName =
                                _dataTable_StyleCoverFront.Columns[_treeListColumn.FieldName].ColumnName;
                        }
                        catch (Exception)
                        {
                        }
                    }

                    treeListStyleCoverFront.BestFitColumns();
                    treeListStyleCoverFront.EndUpdate();
                }//if (_dataTable_StyleCoverFront != null)
                //FInisco col Fucuse sull'ultima riga
                if (treeListStyleCoverFront.Nodes.Count > 0)
                {
                    // Clearing the focus first makes the next assignment raise FocusedNodeChanged
                    // even when the last node was already focused, so the editors are refilled
                    // after every reload. With five nodes, Nodes[4] gets the focus.
                    treeListStyleCoverFront.FocusedNode = null;
                    treeListStyleCoverFront.FocusedNode = treeListStyleCoverFront.Nodes[(treeListStyleCoverFront.Nodes.Count - 1)];
                }
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        } //selectStyleCoverFront

        #endregion

        #region fillLookUpEditFKIdReportStyleSCF

        /// <summary>
        /// Binds the report style lookup on the StyleCoverFront page to the same
        /// _dataTable_ReportStyle instance the ReportStyle page edits. Rows added there in memory,
        /// with their placeholder ids, therefore also appear as choices here.
        /// </summary>
        private void fillLookUpEditFKIdReportStyleSCF()
        {
            try
            {
                // Clearing the source first leaves the lookup empty if the ReportStyle table is
                // null.
                lookUpEditFKIdReportStyleSCF.Properties.DataSource = null;
                if (_dataTable_ReportStyle != null)
                {
                    // Display is the description and the stored value is the id. A missing column
                    // name would make Columns[...] return null and throw into the catch.
                    lookUpEditFKIdReportStyleSCF.Properties.DataSource = _dataTable_ReportStyle;
                    lookUpEditFKIdReportStyleSCF.Properties.DisplayMember = _dataTable_ReportStyle.Columns["DescReportStyle"].ColumnName;
                    lookUpEditFKIdReportStyleSCF.Properties.ValueMember = _dataTable_ReportStyle.Columns["IdReportStyle"].ColumnName;
                    if (_dataTable_ReportStyle.Rows.Count > 0)
                    {
                        // The first row's id is preselected as a string.
                        lookUpEditFKIdReportStyleSCF.EditValue = _dataTable_ReportStyle.Rows[0]["IdReportStyle"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        } //fillLookUpEditFKIdReportStyleSCF

        #endregion

        #region fillLookUpEditTitleFontSizeSCF

        /// <summary>
        /// Fills the title font size lookup with a generated one-column table of integers. Each
        /// number is both the displayed text and the value.
        /// </summary>
        private void fillLookUpEditTitleFontSizeSCF()
        {
            try
            {
                lookUpEditTitleFontSizeSCF.Properties.DataSource = null;

                DataTable _dataTable = new DataTable();
                _dataTable.Columns.Add("TitleFontSizeSCF", typeof (int));
                DataRow _dataRow;

                // Bounds 6 and 98 are both included, giving 93 rows. The default of 70 in
                // AddNewRow_DataTable_SCF_Click falls inside this range.
                for (int i = 6; i <= 98; i++)
                {
                    _dataRow = _dataTable.NewRow();
                    _dataRow["TitleFontSizeSCF"] = i;
                    _dataTable.Rows.Add(_dataRow);
                }

                // _dataTable was just created, so this check always passes.
                if (_dataTable != null)
                {
                    lookUpEditTitleFontSizeSCF.Properties.DataSource = _dataTable;
                    lookUpEditTitleFontSizeSCF.Properties.DisplayMember = _dataTable.Columns["TitleFontSizeSCF"].ColumnName;
                    lookUpEditTitleFontSizeSCF.Properties.ValueMember = _dataTable.Columns["TitleFontSizeSCF"].ColumnName;
                    if (_dataTable.Rows.Count > 0)
                    {
                        // The default is the first row, 6, set as a string.
                        lookUpEditTitleFontSizeSCF.EditValue = _dataTable.Rows[0]["TitleFontSizeSCF"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        } //fillLookUpEditTitleFontSizeSCF

        #endregion

        #region simpleButtonBackgroundImageSCF_Click

        /// <summary>
        /// Lets the user pick a picture file and shows it in pictureEditBackgroundImageSCF. The
        /// editor's Tag keeps the bytes that setImage builds from it.
        /// </summary>
        private void simpleButtonBackgroundImageSCF_Click(object sender, EventArgs e)
        {
            try
            {
                // Image.FromFile throws for a missing path or a file it cannot decode. The catch
                // only logs, and the previous image and Tag stay in place.
                Image _image =
                    Image.FromFile(FPOffer.Utility.CommonEvents.OpenFileDialog_SelectPicture(
                        BRISATO.RestoreRisorseEsterne.ForlderName.Range));
                // setImage runs before either property is set, so a failure there leaves both the
                // preview and Tag unchanged.
                Byte[] _byoARR_Immagine = setImage(_image);
                pictureEditBackgroundImageSCF.Image = _image;
                // Tag carries the byte form of the image beside the displayed Image; the focus
                // handler fills it the same way from the tree.
                pictureEditBackgroundImageSCF.Tag = _byoARR_Immagine;
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        } //simpleButtonBackgroundImageSCF_Click

        #endregion

        #region simpleButtonNULLBackgroundImageSCF_Click

        /// <summary>
        /// Removes the background image by clearing both the preview and the bytes in Tag, so the
        /// two stay in step.
        /// </summary>
        private void simpleButtonNULLBackgroundImageSCF_Click(object sender, EventArgs e)
        {
            try
            {
                pictureEditBackgroundImageSCF.Image = null;
                pictureEditBackgroundImageSCF.Tag = null;
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        } //simpleButtonNULLBackgroundImageSCF_Click


        #endregion

        #region treeListStyleCoverFront_FocusedNodeChanged

        /// <summary>
        /// Copies the focused StyleCoverFront node into the page's editors. The
        /// _treeListStyleCoverFront_FocusedNodeChanging flag stays true for the whole copy and is
        /// reset after the try/catch, so it is cleared even when a value fails to convert.
        /// </summary>
        private void treeListStyleCoverFront_FocusedNodeChanged(object sender, DevExpress.XtraTreeList.FocusedNodeChangedEventArgs e)
        {
            //     Utilizzo BOOL var per impedire la chiamata tra i vari controlli per l'update del DataView
            _treeListStyleCoverFront_FocusedNodeChanging = true;
            try
            {
                // A focus cleared to null, as selectStyleCoverFront does before refocusing, leaves
                // the editors as they are.
                if (e.Node != null)
                {
                    textEditIdSCF.EditValue = treeListStyleCoverFront.FocusedNode.GetValue(IdSCF.AbsoluteIndex);
                    lookUpEditFKIdReportStyleSCF.EditValue = treeListStyleCoverFront.FocusedNode.GetValue(FKIdReportStyleSCF.AbsoluteIndex);
                    // Values are read by each tree column's AbsoluteIndex, so these lines depend
                    // on the tree columns bound to those fields. Tag receives the raw cell value
                    // before any type check.
                    pictureEditBackgroundImageSCF.Tag = treeListStyleCoverFront.FocusedNode.GetValue(BackgroundImageSCF.AbsoluteIndex);

                    // A byte array is decoded into the preview. Any other non-null value leaves
                    // the current preview unchanged.
                    if (treeListStyleCoverFront.FocusedNode.GetValue(BackgroundImageSCF.AbsoluteIndex) != null)
                    {
                        if (
                            treeListStyleCoverFront.FocusedNode.GetValue(BackgroundImageSCF.AbsoluteIndex).GetType().Equals(typeof(Byte[])))
                        {
                            pictureEditBackgroundImageSCF.Image =
                                FPOffer.Utility.Utility.getImageFromByteArray(
                                    (Byte[]) treeListStyleCoverFront.FocusedNode.GetValue(BackgroundImageSCF.AbsoluteIndex));
                        }
                    }
                    else
                    {
                        // A null cell clears the preview; Tag was already set to null above.
                        pictureEditBackgroundImageSCF.Image = null;
                    }
                    fontEditTitleFontSCF.EditValue = treeListStyleCoverFront.FocusedNode.GetValue(TitleFontSCF.AbsoluteIndex);
                    // Convert.ToInt32 gives 0 for null but throws for DBNull. In that case the
                    // catch skips the color and location editors for this node.
                    lookUpEditTitleFontSizeSCF.EditValue =
                        Convert.ToInt32(treeListStyleCoverFront.FocusedNode.GetValue(TitleFontSizeSCF.AbsoluteIndex));

                    if (treeListStyleCoverFront.FocusedNode.GetValue(TitleForeColorSCF.AbsoluteIndex) != null)
                    {
                        // The color is kept as one ARGB integer; for example -1, with every bit
                        // set, becomes opaque white.
                        colorEditTitleForeColorSCF.Color =
                            System.Drawing.Color.FromArgb(
                                Convert.ToInt32(treeListStyleCoverFront.FocusedNode.GetValue(TitleForeColorSCF.AbsoluteIndex)));
                    }

                    // The title location goes to the two spin editors unconverted, as the raw cell
                    // values.
                    spinEditTitleLocationXSCF.EditValue = treeListStyleCoverFront.FocusedNode.GetValue(TitleLocationXSCF.AbsoluteIndex);
                    spinEditTitleLocationYSCF.EditValue = treeListStyleCoverFront.FocusedNode.GetValue(TitleLocationYSCF.AbsoluteIndex);
                }
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
            //     Utilizzo BOOL var per impedire la chiamata tra i vari controlli per l'update del DataView
            _treeListStyleCoverFront_FocusedNodeChanging = false;
        } //treeListStyleCoverFront_FocusedNodeChanged

        #endregion

        #region GetNewId

        /// <summary>
        /// Returns, as a string, one more than the largest IdSCF currently in stylecoverfront. For
        /// example, a maximum of 41 gives "42".
        /// </summary>
        private string getNewIdSCF()
        {
            // "0" is what the method returns if the query throws.
            string _numID = "0";
            try
            {
                String strQuery = "SELECT MAX(IdSCF) AS LastIdSCF FROM stylecoverfront";

                DataTable _dataTable_temp = new DataTable();
                // The query always goes through ConnectDB.RiempiTabella_MSQL, whatever engine is
                // active.
                _dataTable_temp = ConnectDB.RiempiTabella_MSQL(_dataTable_temp, strQuery, true);

                if ((_dataTable_temp != null) && (_dataTable_temp.Rows.Count > 0))
                {
                    int _numIdtemp = 0;
                    // On an empty table MAX returns DBNull, whose text is empty. TryParse then
                    // fails and leaves 0, so the result is "1".
                    int.TryParse(_dataTable_temp.Rows[0]["LastIdSCF"].ToString(), out _numIdtemp);
                    _numIdtemp++;
                    _numID = _numIdtemp.ToString();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
            // The increment is not reserved in the database, so two callers reading before either
            // inserts get the same id.
            return _numID;
        } //GetNewId

        #endregion

        #region AddNewRow_DataTable_SCF_Click

        /// <summary>
        /// Adds a StyleCoverFront row in memory with fixed defaults and the flags RowState = 1 and
        /// RowAdded = 1; the database is not touched here.
        /// </summary>
        private void AddNewRow_DataTable_SCF_Click(object sender, EventArgs e)
        {
            try
            {
                if (_dataTable_StyleCoverFront != null)
                {
                    DataRow _dataRow = _dataTable_StyleCoverFront.NewRow();
                    // This is a local placeholder id, one above the highest id in the table, for
                    // display and lookup only.
                    object _maxIdSCF = _dataTable_StyleCoverFront.Compute("MAX(IdSCF)", "");
                    _dataRow["IdSCF"] = (_maxIdSCF == DBNull.Value ? 0 : Convert.ToInt32(_maxIdSCF)) + 1;
                    // The report style comes from the lookup's current value, which
                    // fillLookUpEditFKIdReportStyleSCF sets to the first style's id.
                    _dataRow["FKIdReportStyleSCF"] = lookUpEditFKIdReportStyleSCF.EditValue;
                    _dataRow["BackgroundImageSCF"]  = null;
                    // Defaults for a new cover: Tahoma at size 70, with the title placed 20 by 20.
                    _dataRow["TitleFontSCF"] = "Tahoma";
                    _dataRow["TitleFontSizeSCF"] = 70;
                    // -1 is read by Color.FromArgb as opaque white when the focus handler loads
                    // this row.
                    _dataRow["TitleForeColorSCF"] = -1;
                    _dataRow["TitleLocationXSCF"] = 20;
                    _dataRow["TitleLocationYSCF"] = 20;
                    // Both flags at 1 follow the same convention as
                    // AddNewRow_DataTable_ReportStyle_Click, marking the row as added locally and
                    // not yet saved.
                    _dataRow["RowState"] = 1;
                    _dataRow["RowAdded"] = 1;
                    _dataTable_StyleCoverFront.Rows.Add(_dataRow);
                    MessageBox.Show("Aggiunta nuovo record tabella StyleCoverFront effettuato con successo!!!", "INFO",
                                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Aggiunta nuovo record tabella StyleCoverFront fallito!!!", "ERROR", MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }//AddNewRow_DataTable_SCF_Click

        #endregion

        #endregion

        #endregion

        #endregion
    }
}
