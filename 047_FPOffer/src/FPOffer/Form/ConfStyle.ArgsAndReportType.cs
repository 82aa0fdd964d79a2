/*
 * Lets the user edit the launch-argument file and maintain the reporttype table and the
 * report-style tree from a configuration form. Arguments are read from a text file in the startup
 * folder into _args and shown in a text box. After editing they are written back and reloaded
 * through the refresh button. Report types are loaded into the shared _dataTable_ReportType with
 * two query-made flag columns, RowState and RowAdded, both 0 for each row read; adding a row sets
 * both to 1 and editing sets RowState to 1, and the Insert and Update buttons send only rows whose
 * flags select them before reloading. The focused-node handlers copy a row into the edit controls
 * while a flag makes those controls' change handlers skip writing back, and each report-type load
 * also rebinds the report-type lookup used by the style side.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using FPOffer.Connection_ACCESS;
using FPOffer.ConnectionUtility;
using FPOffer.CREATEDB_MY_SQL;
using MySql.Data.MySqlClient;

namespace FPOffer.Form
{
    public partial class ConfStyle : XtraForm
    {
        #region EVENTI FORM

        /// <summary>
        /// Reloads _args from the argument file and checks its length; saveArgs_Click triggers it
        /// too, after writing the file. _args is replaced before the check, so a refused file of
        /// more than 13 lines still ends up in _args, while the text box and database name keep
        /// their old values.
        /// </summary>
        private void refreshArgs_Click(object sender, EventArgs e)
        {
            try
            {
                var pathFile = Application.StartupPath + "\\argsCallFromMivemex.txt";
                if (File.Exists(pathFile))
                {
                    _args = File.ReadAllLines(pathFile);
                    // The accepted branch also reads _args[10], so it needs 11 to 13 lines; with
                    // fewer, the index throws after the text box is filled, the catch only logs,
                    // and neither the connection check nor the info box runs.
                    if (_args.Length <= 13)
                    {
                        fillDatiGenerali();
                        // The database name is the fixed prefix plus the eleventh line, so a line
                        // "42" gives "fpofferdb_42"; it is assigned before the connection check
                        // runs with the same lines.
                        ClassInitDB_MySQL.MYSQL_DB_NAME = "fpofferdb_" + _args[10];

                        Program.CHECK_CONNECTION_TO_DB_MSSQL_MIVEMEX(_args);
                        MessageBox.Show("Il file " + pathFile + " ha un numero di righe <= 13." + Environment.NewLine + "Esso risulta compatibile!!!", "INFO", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show("Il file " + pathFile + " ha un numero di righe maggiore di 13." + Environment.NewLine + "Non è compatibile!!!", "ERRORE", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else
                {
                    MessageBox.Show("File " + pathFile + " non trovato!!!", "ERRORE", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Writes the text box lines over the argument file, then clicks refreshArgs so the saved
        /// file goes through the same line-count check and reload. The file is written before that
        /// check, so a file of more than 13 lines is saved first and only then reported as not
        /// compatible. An empty box writes nothing and triggers no reload.
        /// </summary>
        private void saveArgs_Click(object sender, EventArgs e)
        {
            try
            {
                var pathFile = Application.StartupPath + "\\argsCallFromMivemex.txt";
                if (textBoxArgs.Lines.Length > 0)
                {
                    File.WriteAllLines(pathFile, textBoxArgs.Lines);
                    refreshArgs.PerformClick();
                }
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Shows _args in textBoxArgs with one array element per line; a null _args leaves the box
        /// untouched.
        /// </summary>
        private void fillDatiGenerali()
        {
            try
            {
                if (_args != null)
                {
                    // Null marks that no element has been taken yet, so the first one goes in
                    // without a separator; an empty array leaves args null and the box is set to
                    // null, showing no text.
                    string args = null;
                    foreach (var arg in _args)
                    {
                        // Join starts on the first line, and every empty line, leading or not,
                        // is kept as a blank line.
                        if (args == null)
                        {
                            args = arg;
                        }
                        else
                        {
                            args += Environment.NewLine + arg;
                        }
                    }
                    textBoxArgs.Text = args;
                }
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }
        #endregion


        #region TAB = REPORT_TYPE + METODI

        /// <summary>
        /// Reload button for the report-type tab; the work and its error handling are in
        /// selectReportType.
        /// </summary>
        private void reloadReportType_Click(object sender, EventArgs e)
        {
            try
            {
                selectReportType();
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Fills _dataTable_ReportType from reporttype, binds it to the tree and to the report-type
        /// lookup, and focuses the last node. The Access helper and the shared MySQL/MSSQL helper
        /// both receive the current table and their result replaces it; a null result disables the
        /// report-style panel and leaves the tree bound as it was.
        /// </summary>
        private void selectReportType()
        {
            try
            {
                #region RIEMPO TABELLA

                string sqlQuery;
                switch (ConnectDB.DBAttivo)
                {
                    case Connection.DBType.Access:
                        // RowState and RowAdded are constants added by the query, not stored
                        // columns, so each row read carries 0 in both; the form sets RowState to 1
                        // for edited rows and both to 1 for rows created in memory, and Insert and
                        // Update filter on them.
                        sqlQuery = "SELECT IdReportType, DescReportType, PrezzoLordo, IdSwCaller, 0 AS RowState, 0 AS RowAdded FROM reporttype";
                        _dataTable_ReportType = ConnectDB_ACCESS.RiempiTabella_ACCESS(_dataTable_ReportType, sqlQuery, true);
                        break;
                    case Connection.DBType.MySQL:
                    case Connection.DBType.MSSQL:
                        sqlQuery = "SELECT IdReportType, DescReportType, PrezzoLordo, IdSwCaller, 0 AS RowState, 0 AS RowAdded  FROM reporttype";
                        _dataTable_ReportType = ConnectDB.RiempiTabella_MSQL(_dataTable_ReportType, sqlQuery, true);
                        break;
                }

                #endregion

                #region ABILITO FALSE PanelControlReportStyle SE NON CI SONO VALORI NELLA TABELLA ReportType && RIALIMENTO LookUpEditFKIdReportType TabRepertiStili

                // Only a null table disables the panel; an empty table still enables it and binds
                // a tree with no nodes.
                if (_dataTable_ReportType != null)
                {
                    panelControlReportStyle.Enabled = true;
                    fillLookUpEditFKIdReportType();

                    // Between BeginUpdate and EndUpdate the tree does not redraw for each setting;
                    // the root value, key and parent field names are set before the data source is
                    // assigned.
                    treeListReportType.BeginUpdate();
                    treeListReportType.RootValue = -1;
                    treeListReportType.KeyFieldName = "";
                    treeListReportType.ParentFieldName = "";
                    treeListReportType.DataSource = _dataTable_ReportType;
                    // Each designer column is pointed at the table column of the same name in the
                    // table's own spelling, since the DataColumnCollection name lookup can fall
                    // back to a case-insensitive match. A column with no match makes the indexer
                    // return null, reading ColumnName throws, and the empty catch leaves that
                    // column's field name unchanged.
                    foreach (TreeListColumn column in treeListReportType.Columns)
                    {
                        try
                        {
                            column.FieldName = _dataTable_ReportType.Columns[column.FieldName].ColumnName;
                        }
                        catch (Exception)
                        {
                        }
                    }

                    treeListReportType.BestFitColumns();
                    treeListReportType.EndUpdate();
                }
                else
                {
                    panelControlReportStyle.Enabled = false;
                }

                #endregion

                #region LEVO LE SELEZIONI NEI NODI E IMPOSTO L'ULTIMO

                // Focus is cleared before the last node is set so the focus really changes and
                // FocusedNodeChanged fires, refilling the edit controls, even when the last node
                // was already focused.
                if (treeListReportType.Nodes.Count > 0)
                {
                    treeListReportType.FocusedNode = null;
                    treeListReportType.FocusedNode = treeListReportType.Nodes[treeListReportType.Nodes.Count - 1];
                }

                #endregion
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Copies the focused row's id, description, PrezzoLordo and IdSwCaller into the edit
        /// controls. The flag stays true while they are filled so their change handlers don't write
        /// the same values back and mark the row as edited.
        /// </summary>
        private void treeListReportType_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            _treeListReportType_FocusedNodeChanging = true;
            try
            {

                groupBox1.Text = "Record Selezionato Tabella ReportType";
                if (e.Node != null)
                {
                    textEditIdReportType.EditValue = treeListReportType.FocusedNode.GetValue(IdReportType.AbsoluteIndex);
                    textEditDescReportType.EditValue = treeListReportType.FocusedNode.GetValue(DescReportType.AbsoluteIndex);
                    // The box is ticked only when the value's text is exactly "1"; 0 or any other
                    // text unticks it.
                    if (treeListReportType.FocusedNode.GetValue(PrezzoLordo.AbsoluteIndex).ToString().Equals("1"))
                    {
                        checkEditPrezzoLordo.Checked = true;
                    }
                    else
                    {
                        checkEditPrezzoLordo.Checked = false;
                    }
                    // The caller id goes in as a string, so the combo box gets "-1" rather than
                    // the number -1 for a new row.
                    cbxSwCaller.EditValue = treeListReportType.FocusedNode.GetValue(IdSwCaller.AbsoluteIndex).ToString();
                }
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
            // Reset after the try/catch rather than in a finally; the catch takes every Exception,
            // so this line is reached after an error too and the flag cannot stay set.
            _treeListReportType_FocusedNodeChanging = false;
        }

        /// <summary>
        /// Returns the next reporttype id as text: the stored maximum plus one, read through the
        /// MySQL/MSSQL helper whatever the active database. A maximum of 7 gives "8"; on an empty
        /// table MAX is NULL, its text is empty, TryParse leaves 0 and the result is "1". If the
        /// query throws, the message is shown and logged and "0" is returned; a null or rowless
        /// result also gives "0", with no message.
        /// </summary>
        private string getNewIdReportType()
        {
            string newId = "0";
            try
            {
                string sqlQuery = "SELECT MAX(IdReportType) AS LastIdReportType FROM reporttype";
                DataTable tblForQuery = new DataTable();
                tblForQuery = ConnectDB.RiempiTabella_MSQL(tblForQuery, sqlQuery, true);
                if (tblForQuery != null && tblForQuery.Rows.Count > 0)
                {
                    int newChiaveProgressiva = 0;
                    int.TryParse(tblForQuery.Rows[0]["LastIdReportType"].ToString(), out newChiaveProgressiva);
                    newChiaveProgressiva += 1;
                    newId = newChiaveProgressiva.ToString();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
            return newId;
        }

        /// <summary>
        /// Adds a row only in memory; nothing reaches the database until Insert. Both flags are 1,
        /// which puts the row in Insert's filter and keeps it out of Update's, which needs RowAdded
        /// 0. As the table is the tree's data source, the row shows in the tree at once. A null
        /// table does nothing and shows no message.
        /// </summary>
        private void AddNewRow_DataTable_ReportType_Click(object sender, EventArgs e)
        {
            try
            {
                if (_dataTable_ReportType != null)
                {
                    DataRow newRow = _dataTable_ReportType.NewRow();
                    // The local id is the in-memory maximum plus one, or 1 for an empty table;
                    // rows with ids 3 and 5 give 6. Compute returns the maximum as an object,
                    // which Convert.ToInt32 turns into an int before adding one.
                    newRow["IdReportType"] = _dataTable_ReportType.Rows.Count == 0 ? 1 : Convert.ToInt32(_dataTable_ReportType.Compute("MAX(IdReportType)", "")) + 1;
                    newRow["DescReportType"] = "";
                    newRow["PrezzoLordo"] = true;
                    newRow["IdSwCaller"] = -1;
                    newRow["RowState"] = 1;
                    newRow["RowAdded"] = 1;
                    _dataTable_ReportType.Rows.Add(newRow);

                    MessageBox.Show("Aggiunta nuovo record tabella ReportType effettuato con successo!!!", "INFO", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Aggiunta nuovo record tabella ReportType fallito!!!", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Sends each row with RowAdded 1 as an INSERT on the active connection, counting the
        /// statements run, then reloads from the database, where rows read back carry RowAdded 0.
        /// </summary>
        private void Insert_Into_Report_Type_Click(object sender, EventArgs e)
        {
            try
            {
                // The view only filters the shared table, so the rows it yields are the table's
                // own rows; it is disposed at the end of the block.
                using (DataView dataView = new DataView(_dataTable_ReportType))
                {
                    dataView.RowFilter = "RowAdded = 1";
                    if (dataView != null && dataView.Count > 0)
                    {
                        int inserted = 0;
                        foreach (DataRowView row in dataView)
                        {
                            switch (ConnectDB.DBAttivo)
                            {
                                case Connection.DBType.Access:
                                    break;
                                case Connection.DBType.MySQL:
                                    // The shared connection is opened only when its state is
                                    // Closed and is left open afterwards for later commands.
                                    MySqlConnection conn_mysql = ConnectionRepository.mySqlConnection;
                                    if (conn_mysql != null && conn_mysql.State == ConnectionState.Closed)
                                    {
                                        conn_mysql.Open();
                                    }
                                    MySqlCommand command_mysql = new MySqlCommand();
                                    command_mysql.Connection = conn_mysql;
                                    command_mysql.CommandType = CommandType.Text;
                                    command_mysql.CommandText = "INSERT INTO `reporttype` (`IdReportType`, `DescReportType`, `PrezzoLordo`, `IdSwCaller`) VALUES (?IdReportType,?DescReportType,?PrezzoLordo,?IdSwCaller);";
                                    command_mysql.Parameters.Clear();
                                    // The id sent is not the row's local id but a fresh MAX+1 read
                                    // from the database for each row, after the previous INSERT
                                    // has run; with a stored maximum of 7, two new rows are
                                    // written as 8 and 9 whatever ids the tree showed.
                                    command_mysql.Parameters.Add(new MySqlParameter("?IdReportType", MySqlDbType.Int32)).Value = getNewIdReportType();
                                    command_mysql.Parameters.Add(new MySqlParameter("?DescReportType", MySqlDbType.String)).Value = row["DescReportType"];
                                    command_mysql.Parameters.Add(new MySqlParameter("?PrezzoLordo", MySqlDbType.Int32)).Value = row["PrezzoLordo"];
                                    command_mysql.Parameters.Add(new MySqlParameter("?IdSwCaller", MySqlDbType.Int32)).Value = row["IdSwCaller"];
                                    command_mysql.CommandTimeout = 2147483;
                                    command_mysql.ExecuteNonQuery();
                                    inserted++;
                                    break;
                                case Connection.DBType.MSSQL:
                                    System.Data.SqlClient.SqlConnection conn_sqlserver = ConnectionRepository.sqlServerConection;
                                    if (conn_sqlserver != null && conn_sqlserver.State == ConnectionState.Closed)
                                    {
                                        conn_sqlserver.Open();
                                    }
                                    System.Data.SqlClient.SqlCommand command_sqlserver = new System.Data.SqlClient.SqlCommand();
                                    command_sqlserver.Connection = conn_sqlserver;
                                    command_sqlserver.CommandType = CommandType.Text;
                                    command_sqlserver.CommandTimeout = 2147483;
                                    command_sqlserver.CommandText = "INSERT INTO reporttype (IdReportType, DescReportType, PrezzoLordo, IdSwCaller) VALUES (@IdReportType,@DescReportType,@PrezzoLordo,@IdSwCaller);";
                                    command_sqlserver.Parameters.Clear();
                                    // Same per-row MAX+1 id as the MySQL branch, fetched through
                                    // the same helper.
                                    command_sqlserver.Parameters.Add("@IdReportType", SqlDbType.Int).Value = getNewIdReportType();
                                    command_sqlserver.Parameters.Add("@DescReportType", SqlDbType.VarChar).Value = row["DescReportType"];
                                    command_sqlserver.Parameters.Add("@PrezzoLordo", SqlDbType.Int).Value = row["PrezzoLordo"];
                                    command_sqlserver.Parameters.Add("@IdSwCaller", SqlDbType.Int).Value = row["IdSwCaller"];
                                    command_sqlserver.ExecuteNonQuery();
                                    inserted++;
                                    break;
                            }
                        }
                        // Reports the number of statements that ran. When none ran, nothing is
                        // shown and nothing is reloaded, so the new rows are kept.
                        if (inserted > 0)
                        {
                            MessageBox.Show(inserted + " INSERT INTO `reporttype` effettuate con successo!", "INFO", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            // An exception in the loop skips this message and the reload; rows
                            // already sent stay in the database while the table keeps their
                            // RowAdded 1.
                            selectReportType();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("INSERT INTO `reporttype` fallito!!!", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Writes the typed description into the table row whose id equals the id box and sets
        /// RowState to 1 so Update sends it; for a row still marked RowAdded, Insert sends the new
        /// text instead. It does nothing while the focus handler is filling the controls.
        /// </summary>
        private void textEditDescReportType_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                if (!_treeListReportType_FocusedNodeChanging)
                {
                    using (DataView dataView = new DataView(_dataTable_ReportType))
                    {
                        // The filter is built by concatenating the id box value; an empty value
                        // leaves the expression incomplete, the filter throws and the catch only
                        // logs. Exactly one matching row is required, so duplicate ids change
                        // nothing.
                        dataView.RowFilter = "IdReportType = " + textEditIdReportType.EditValue;
                        if (dataView != null && dataView.Count == 1)
                        {
                            dataView[0]["DescReportType"] = textEditDescReportType.EditValue;
                            dataView[0]["RowState"] = 1;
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
        /// Stores the tick as 1 or 0, which the focus handler's "1" test reads back, and marks the
        /// row edited, under the same id match and flag guard as the description handler.
        /// </summary>
        private void checkEditPrezzoLordo_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (!_treeListReportType_FocusedNodeChanging)
                {
                    using (DataView dataView = new DataView(_dataTable_ReportType))
                    {
                        dataView.RowFilter = "IdReportType = " + textEditIdReportType.EditValue;
                        if (dataView != null && dataView.Count == 1)
                        {
                            dataView[0]["PrezzoLordo"] = checkEditPrezzoLordo.Checked ? 1 : 0;
                            dataView[0]["RowState"] = 1;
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
        /// Stores the combo box value in IdSwCaller and marks the row edited; the same id match and
        /// flag guard apply as in the description handler.
        /// </summary>
        private void cbxSwCaller_SelectedValueChanged(object sender, EventArgs e)
        {
            try
            {
                if (!_treeListReportType_FocusedNodeChanging)
                {
                    using (DataView dataView = new DataView(_dataTable_ReportType))
                    {
                        dataView.RowFilter = "IdReportType = " + textEditIdReportType.EditValue;
                        if (dataView != null && dataView.Count == 1)
                        {
                            dataView[0]["IdSwCaller"] = cbxSwCaller.EditValue;
                            dataView[0]["RowState"] = 1;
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
        /// Sends an UPDATE keyed on IdReportType for each row with RowState 1 and RowAdded 0,
        /// leaving rows added in memory to Insert. A focused node is required even though the rows
        /// sent don't depend on which node it is. Afterwards the view's row count is shown and the
        /// table reloaded.
        /// </summary>
        private void Update_Report_Type_Click(object sender, EventArgs e)
        {
            try
            {
                if (treeListReportType.FocusedNode != null)
                {
                    using (DataView dataView = new DataView(_dataTable_ReportType))
                    {
                        // With three loaded rows of which one was edited, the view holds one row,
                        // one UPDATE runs and the message reads "1 UPDATE ...".
                        dataView.RowFilter = "RowState = 1 AND RowAdded = 0";
                        if (dataView != null && dataView.Count > 0)
                        {
                            foreach (DataRowView row in dataView)
                            {
                                switch (ConnectDB.DBAttivo)
                                {
                                    case Connection.DBType.Access:
                                        break;
                                    case Connection.DBType.MySQL:
                                        MySqlConnection conn_mysql = ConnectionRepository.mySqlConnection;
                                        if (conn_mysql != null && conn_mysql.State == ConnectionState.Closed)
                                        {
                                            conn_mysql.Open();
                                        }
                                        MySqlCommand command_mysql = new MySqlCommand();
                                        command_mysql.Connection = conn_mysql;
                                        command_mysql.CommandType = CommandType.Text;
                                        // All three editable fields are written for each row, not
                                        // only the one that changed.
                                        command_mysql.CommandText = "UPDATE `reporttype` SET `DescReportType` = ?DescReportType, `PrezzoLordo` = ?PrezzoLordo, `IdSwCaller` = ?IdSwCaller WHERE `IdReportType` = ?IdReportType;";
                                        command_mysql.Parameters.Clear();
                                        command_mysql.Parameters.Add(new MySqlParameter("?IdReportType", MySqlDbType.Int32)).Value = row["IdReportType"];
                                        command_mysql.Parameters.Add(new MySqlParameter("?DescReportType", MySqlDbType.String)).Value = row["DescReportType"];
                                        command_mysql.Parameters.Add(new MySqlParameter("?PrezzoLordo", MySqlDbType.Int32)).Value = row["PrezzoLordo"];
                                        command_mysql.Parameters.Add(new MySqlParameter("?IdSwCaller", MySqlDbType.Int32)).Value = row["IdSwCaller"];
                                        command_mysql.CommandTimeout = 2147483;
                                        command_mysql.ExecuteNonQuery();
                                        break;
                                    case Connection.DBType.MSSQL:
                                        System.Data.SqlClient.SqlConnection conn_sqlserver = ConnectionRepository.sqlServerConection;
                                        if (conn_sqlserver != null && conn_sqlserver.State == ConnectionState.Closed)
                                        {
                                            conn_sqlserver.Open();
                                        }
                                        System.Data.SqlClient.SqlCommand command_sqlserver = new System.Data.SqlClient.SqlCommand();
                                        command_sqlserver.Connection = conn_sqlserver;
                                        command_sqlserver.CommandType = CommandType.Text;
                                        command_sqlserver.CommandTimeout = 2147483;
                                        command_sqlserver.CommandText = "UPDATE reporttype SET DescReportType = @DescReportType, PrezzoLordo = @PrezzoLordo, IdSwCaller = @IdSwCaller WHERE IdReportType = @IdReportType;";
                                        command_sqlserver.Parameters.Clear();
                                        command_sqlserver.Parameters.Add("@IdReportType", SqlDbType.Int).Value = row["IdReportType"];
                                        command_sqlserver.Parameters.Add("@DescReportType", SqlDbType.VarChar).Value = row["DescReportType"];
                                        command_sqlserver.Parameters.Add("@PrezzoLordo", SqlDbType.Int).Value = row["PrezzoLordo"];
                                        command_sqlserver.Parameters.Add("@IdSwCaller", SqlDbType.Int).Value = row["IdSwCaller"];
                                        command_sqlserver.ExecuteNonQuery();
                                        break;
                                }
                            }
                            MessageBox.Show(dataView.Count + " UPDATE `reporttype` effettuati con successo", "INFO", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            selectReportType();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("UPDATE `reporttype` fallito!!!", "Errore", MessageBoxButtons.OK, MessageBoxIcon.Error);
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Deletes the row whose id matches the id box, after a Yes/No prompt; answering No returns
        /// before any statement runs. The table is reloaded before the success box is shown.
        /// </summary>
        private void DELETE_REPORT_TYPE_Click(object sender, EventArgs e)
        {
            try
            {
                if (treeListReportType.FocusedNode != null)
                {
                    using (DataView dataView = new DataView(_dataTable_ReportType))
                    {
                        dataView.RowFilter = "IdReportType = " + textEditIdReportType.EditValue;
                        if (dataView != null && dataView.Count == 1)
                        {
                            if (MessageBox.Show("Confermi la cancellazione del record correntemente selezionato?", "ATTENZIONE", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                            {
                                return;
                            }
                            switch (ConnectDB.DBAttivo)
                            {
                                case Connection.DBType.Access:
                                    break;
                                case Connection.DBType.MySQL:
                                    MySqlConnection conn_mysql = ConnectionRepository.mySqlConnection;
                                    if (conn_mysql != null && conn_mysql.State == ConnectionState.Closed)
                                    {
                                        conn_mysql.Open();
                                    }
                                    MySqlCommand command_mysql = new MySqlCommand();
                                    command_mysql.Connection = conn_mysql;
                                    command_mysql.CommandType = CommandType.Text;
                                    // The row is matched on both id and description, and the
                                    // description comes from the in-memory row, which typing in
                                    // the description box can change before Update saves it.
                                    command_mysql.CommandText = "DELETE FROM `reporttype` WHERE `IdReportType` = ?IdReportType AND `DescReportType` = ?DescReportType ;";
                                    command_mysql.Parameters.Clear();
                                    command_mysql.Parameters.Add(new MySqlParameter("?IdReportType", MySqlDbType.Int32)).Value = dataView[0]["IdReportType"];
                                    command_mysql.Parameters.Add(new MySqlParameter("?DescReportType", MySqlDbType.String)).Value = dataView[0]["DescReportType"];
                                    command_mysql.CommandTimeout = 2147483;
                                    command_mysql.ExecuteNonQuery();
                                    selectReportType();
                                    MessageBox.Show("DELETE FROM `reporttype` effettuato con successo", "INFO", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    break;
                                case Connection.DBType.MSSQL:
                                    System.Data.SqlClient.SqlConnection conn_sqlserver = ConnectionRepository.sqlServerConection;
                                    if (conn_sqlserver != null && conn_sqlserver.State == ConnectionState.Closed)
                                    {
                                        conn_sqlserver.Open();
                                    }
                                    System.Data.SqlClient.SqlCommand command_sqlserver = new System.Data.SqlClient.SqlCommand();
                                    command_sqlserver.Connection = conn_sqlserver;
                                    command_sqlserver.CommandType = CommandType.Text;
                                    command_sqlserver.CommandTimeout = 2147483;
                                    command_sqlserver.CommandText = "DELETE FROM reporttype WHERE IdReportType = @IdReportType AND DescReportType = @DescReportType ;";
                                    command_sqlserver.Parameters.Clear();
                                    command_sqlserver.Parameters.Add("@IdReportType", SqlDbType.Int).Value = dataView[0]["IdReportType"];
                                    command_sqlserver.Parameters.Add("@DescReportType", SqlDbType.VarChar).Value = dataView[0]["DescReportType"];
                                    command_sqlserver.ExecuteNonQuery();
                                    selectReportType();
                                    MessageBox.Show("DELETE FROM `reporttype` effettuato con successo", "INFO", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("DELETE FROM `reporttype` fallito!!!", "ERRORE", MessageBoxButtons.OK, MessageBoxIcon.Error);
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }
        #endregion



        #region METODI TAB REPORT_STYLE

        /// <summary>
        /// Reload button for the style tab; the work and its error handling are in
        /// selectReportStyle.
        /// </summary>
        private void reloadReportStyle_Click(object sender, EventArgs e)
        {
            try
            {
                selectReportStyle();
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Loads reportstyle with the same pattern as selectReportType: the query adds RowState and
        /// RowAdded as 0, a non-null result enables the three style panels and refills their
        /// lookups, binds the tree with matching column names and focuses the last node, and a null
        /// result disables all three panels.
        /// </summary>
        private void selectReportStyle()
        {
            try
            {

                #region RIEMPO TABELLA

                string sqlQuery;
                switch (ConnectDB.DBAttivo)
                {
                    case Connection.DBType.Access:
                        sqlQuery = "SELECT IdReportStyle, DescReportStyle, FKIdReportType, 0 AS RowState, 0 AS RowAdded FROM reportstyle";
                        _dataTable_ReportStyle = ConnectDB_ACCESS.RiempiTabella_ACCESS(_dataTable_ReportStyle, sqlQuery, true);
                        break;
                    case Connection.DBType.MySQL:
                    case Connection.DBType.MSSQL:
                        sqlQuery = "SELECT IdReportStyle, DescReportStyle, FKIdReportType, 0 AS RowState, 0 AS RowAdded FROM reportstyle";
                        _dataTable_ReportStyle = ConnectDB.RiempiTabella_MSQL(_dataTable_ReportStyle, sqlQuery, true);
                        break;
                }

                #endregion

                #region ABILITO FALSE PanelControlStyle* SE NON CI SONO VALORI NELLA TABELLA ReportStyle && RIALIMENTO LookUpEdit FKIdReportStyle

                if (_dataTable_ReportStyle != null)
                {
                    panelControlStyleCoverFront.Enabled = true;
                    fillLookUpEditFKIdReportStyleSCF();
                    panelControlStyleCoverBack.Enabled = true;
                    fillLookUpEditFKIdReportStyleSCB();
                    panelControlStylePage.Enabled = true;
                    fillLookUpEditFKIdReportStyleSP();

                    treeListReportStyle.BeginUpdate();
                    treeListReportStyle.RootValue = -1;
                    treeListReportStyle.KeyFieldName = "";
                    treeListReportStyle.ParentFieldName = "";
                    treeListReportStyle.DataSource = _dataTable_ReportStyle;
                    // As in the report-type tree, a column with no matching table column keeps its
                    // field name because the exception is swallowed.
                    foreach (TreeListColumn column in treeListReportStyle.Columns)
                    {
                        try
                        {
                            column.FieldName = _dataTable_ReportStyle.Columns[column.FieldName].ColumnName;
                        }
                        catch (Exception)
                        {
                        }
                    }

                    treeListReportStyle.BestFitColumns();
                    treeListReportStyle.EndUpdate();
                }
                else
                {
                    panelControlStyleCoverFront.Enabled = false;
                    panelControlStyleCoverBack.Enabled = false;
                    panelControlStylePage.Enabled = false;
                }

                #endregion

                #region LEVO LE SELEZIONI NEI NODI E IMPOSTO L'ULTIMO

                // Clearing focus first makes the change event fire even when the last node was
                // already focused.
                if (treeListReportStyle.Nodes.Count > 0)
                {
                    treeListReportStyle.FocusedNode = null;
                    treeListReportStyle.FocusedNode = treeListReportStyle.Nodes[treeListReportStyle.Nodes.Count - 1];
                }

                #endregion
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Binds the report-type lookup to _dataTable_ReportType, showing DescReportType and
        /// returning IdReportType, and preselects the first row's id. selectReportType calls it, so
        /// each report-type load refreshes this list too.
        /// </summary>
        private void fillLookUpEditFKIdReportType()
        {
            try
            {
                // Clearing the data source first means a null table leaves the lookup empty rather
                // than bound to an earlier table.
                lookUpEditFKIdReportType.Properties.DataSource = null;
                if (_dataTable_ReportType != null)
                {
                    lookUpEditFKIdReportType.Properties.DataSource = _dataTable_ReportType;
                    lookUpEditFKIdReportType.Properties.DisplayMember = _dataTable_ReportType.Columns["DescReportType"].ColumnName;
                    lookUpEditFKIdReportType.Properties.ValueMember = _dataTable_ReportType.Columns["IdReportType"].ColumnName;
                    if (_dataTable_ReportType.Rows.Count > 0)
                    {
                        // The preselected id is set as a string, while the style focus handler
                        // later sets the raw FKIdReportType value.
                        lookUpEditFKIdReportType.EditValue = _dataTable_ReportType.Rows[0]["IdReportType"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Copies the focused style's id, report-type key and description into the edit controls
        /// while the style flag is set.
        /// </summary>
        private void treeListReportStyle_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            _treeListReportStyle_FocusedNodeChanging = true;
            try
            {
                if (e.Node != null)
                {
                    textEditIdReportStyle.EditValue = treeListReportStyle.FocusedNode.GetValue(IdReportStyle.AbsoluteIndex);
                    lookUpEditFKIdReportType.EditValue = treeListReportStyle.FocusedNode.GetValue(FKIdReportType.AbsoluteIndex);
                    textEditDescReportStyle.EditValue = treeListReportStyle.FocusedNode.GetValue(DescReportStyle.AbsoluteIndex);
                }
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
            // Reached after the catch too, so an error while filling the controls cannot leave the
            // style flag set.
            _treeListReportStyle_FocusedNodeChanging = false;
        }

        /// <summary>
        /// Returns the next reportstyle id as text, computed like getNewIdReportType: the stored
        /// maximum plus one, "1" for an empty table, and "0" after an error or a null or rowless
        /// result.
        /// </summary>
        private string getNewIdReportStyle()
        {
            string newId = "0";
            try
            {
                string sqlQuery = "SELECT MAX(IdReportStyle) AS LastIdReportStyle FROM reportstyle";
                DataTable tblForQuery = new DataTable();
                tblForQuery = ConnectDB.RiempiTabella_MSQL(tblForQuery, sqlQuery, true);
                if (tblForQuery != null && tblForQuery.Rows.Count > 0)
                {
                    int newChiaveProgressiva = 0;
                    int.TryParse(tblForQuery.Rows[0]["LastIdReportStyle"].ToString(), out newChiaveProgressiva);
                    newChiaveProgressiva += 1;
                    newId = newChiaveProgressiva.ToString();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
            return newId;
        }
        #endregion
    }
}
