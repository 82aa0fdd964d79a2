/*
 * Keeps the front-cover style table in step with the database and loads the back-cover style list
 * with its editors. Editor change handlers write each edited value into the in-memory row whose
 * IdSCF matches the id editor and mark that row with RowState = 1. The insert and update buttons
 * then pick rows by the RowAdded and RowState flags, send one parameterized statement per row to
 * MySQL or SQL Server as chosen by ConnectDB.DBAttivo, and reload the grid. On the back-cover
 * side, the table is read with RowState and RowAdded fixed at 0 and bound to a flat tree list, and
 * the report-style and font-size lookups are filled. Handler errors go to the error log, and the
 * three database actions also show a failure message.
 */
namespace FPOffer.Form {
    using System;
    using System.Linq;
    using System.Windows.Forms;
    using System.Data;
    using System.Data.OleDb;
    using System.Diagnostics;
    using System.Drawing;
    using FPOffer.ConnectionUtility;
    using FPOffer.Utility;
    using BRISATO;
    using FPOffer.Connection_ACCESS;

    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraTreeList.Columns;
    using DevExpress.XtraTreeList.Nodes;
    using MySql.Data.MySqlClient;
    using System.Data.SqlClient;
    using static FPOffer.Connection;
    using RALVATECLogError = FPOffer.FPDLogError;

    public partial class ConfStyle : XtraForm {
        /// <summary>
        /// While true, each EditValueChanged handler below and the delete button do nothing, so
        /// editor changes made in that period neither reach the data table nor mark a row with
        /// RowState = 1.
        /// </summary>
        private bool _treeListStyleCoverFront_FocusedNodeChanging = false;
        /// <summary>
        /// Sends every in-memory row with RowAdded = 1 to the active database as an INSERT, one
        /// statement per row, each with a key from getNewIdSCF instead of the row's own IdSCF. A
        /// failure on any row stops the loop: rows already inserted stay in the database, the grid
        /// is not reloaded and a failure message is shown.
        /// </summary>
        private void Insert_Into_SCF_Click(object sender, EventArgs e) {
            try {
                using (System.Data.DataView dataView = new System.Data.DataView(_dataTable_StyleCoverFront)) {
                    // Only rows flagged as newly added are sent here; edited rows that already
                    // exist are sent by Update_SCF_Click, whose filter requires RowAdded = 0.
                    dataView.RowFilter = "RowAdded = 1";
                    // When no row is flagged as added, nothing runs and no message appears.
                    if ((dataView != null) && (dataView.Count > 0)) {
                        int inserted = 0;
                        foreach (System.Data.DataRowView dataRowView in dataView) {
                            // An Access database runs no statement here, and the row is not
                            // counted in the message below.
                            switch (ConnectDB.DBAttivo) {
                                case DBType.Access: break;
                                case DBType.MySQL:
                                    // The shared connection is opened only when it is closed; an
                                    // already open one is used as it is, and it is left open after
                                    // the statement.
                                    MySqlConnection mySqlConnection = ConnectionRepository.mySqlConnection;
                                    if ((null != mySqlConnection) && (mySqlConnection.State == ConnectionState.Closed)) {
                                        mySqlConnection.Open();
                                    }

                                    MySqlCommand mySqlCommand = new MySqlCommand();
                                    mySqlCommand.Connection = mySqlConnection;
                                    mySqlCommand.CommandType = System.Data.CommandType.Text;
                                    mySqlCommand.CommandText = "INSERT INTO `stylecoverfront` (`IdSCF`, `FKIdReportStyleSCF`, `BackgroundImageSCF`, `TitleFontSCF`, `TitleFontSizeSCF`, `TitleForeColorSCF`, `TitleLocationXSCF`, `TitleLocationYSCF`) VALUES (?IdSCF,?FKIdReportStyleSCF,?BackgroundImageSCF,?TitleFontSCF,?TitleFontSizeSCF,?TitleForeColorSCF,?TitleLocationXSCF,?TitleLocationYSCF);";
                                    mySqlCommand.Parameters.Clear();
                                    // The key comes from getNewIdSCF, not from the row, so the id
                                    // stored in the database can differ from the one in the grid
                                    // until the reload below.
                                    mySqlCommand.Parameters.Add("?IdSCF", MySqlDbType.Int32).Value = getNewIdSCF();
                                    mySqlCommand.Parameters.Add("?FKIdReportStyleSCF", MySqlDbType.Int32).Value = dataRowView["FKIdReportStyleSCF"];
                                    // The image column value is passed as it is; a DBNull in the
                                    // row sends NULL for the background image.
                                    mySqlCommand.Parameters.Add("?BackgroundImageSCF", MySqlDbType.LongBlob).Value = dataRowView["BackgroundImageSCF"];
                                    mySqlCommand.Parameters.Add("?TitleFontSCF", MySqlDbType.String).Value = dataRowView["TitleFontSCF"];
                                    mySqlCommand.Parameters.Add("?TitleFontSizeSCF", MySqlDbType.Int32).Value = dataRowView["TitleFontSizeSCF"];
                                    mySqlCommand.Parameters.Add("?TitleForeColorSCF", MySqlDbType.String).Value = dataRowView["TitleForeColorSCF"];
                                    mySqlCommand.Parameters.Add("?TitleLocationXSCF", MySqlDbType.Double).Value = dataRowView["TitleLocationXSCF"];
                                    mySqlCommand.Parameters.Add("?TitleLocationYSCF", MySqlDbType.Double).Value = dataRowView["TitleLocationYSCF"];
                                    // 2147483 seconds is about 24.8 days, so in practice a
                                    // statement is not cut off by the timeout.
                                    mySqlCommand.CommandTimeout = 2147483;
                                    mySqlCommand.ExecuteNonQuery();
                                    inserted++;
                                    break;

                                // Same INSERT for SQL Server, with @ parameters in place of
                                // MySQL's ? parameters and without backtick quoting of names.
                                case DBType.MSSQL:
                                    // The SQL Server connection is handled like the MySQL one:
                                    // opened only when closed and left open afterwards.
                                    SqlConnection sqlConnection = ConnectionRepository.sqlServerConection;
                                    if ((null != sqlConnection) && (sqlConnection.State == ConnectionState.Closed)) {
                                        sqlConnection.Open();
                                    }

                                    SqlCommand cmd = new SqlCommand();
                                    cmd.Connection = sqlConnection;
                                    cmd.CommandType = System.Data.CommandType.Text;
                                    cmd.CommandTimeout = 2147483;
                                    cmd.CommandText = "INSERT INTO stylecoverfront (IdSCF, FKIdReportStyleSCF, BackgroundImageSCF, TitleFontSCF, TitleFontSizeSCF, TitleForeColorSCF, TitleLocationXSCF, TitleLocationYSCF) VALUES (@IdSCF,@FKIdReportStyleSCF,@BackgroundImageSCF,@TitleFontSCF,@TitleFontSizeSCF,@TitleForeColorSCF,@TitleLocationXSCF,@TitleLocationYSCF);";
                                    cmd.Parameters.Clear();
                                    // As in the MySQL branch, a fresh key from getNewIdSCF
                                    // replaces the row's IdSCF.
                                    cmd.Parameters.Add("@IdSCF", SqlDbType.Int).Value = getNewIdSCF();
                                    cmd.Parameters.Add("@FKIdReportStyleSCF", SqlDbType.Int).Value = dataRowView["FKIdReportStyleSCF"];
                                    cmd.Parameters.Add("@BackgroundImageSCF", SqlDbType.VarBinary).Value = dataRowView["BackgroundImageSCF"];
                                    cmd.Parameters.Add("@TitleFontSCF", SqlDbType.VarChar).Value = dataRowView["TitleFontSCF"];
                                    cmd.Parameters.Add("@TitleFontSizeSCF", SqlDbType.Int).Value = dataRowView["TitleFontSizeSCF"];
                                    cmd.Parameters.Add("@TitleForeColorSCF", SqlDbType.VarChar).Value = dataRowView["TitleForeColorSCF"];
                                    // SqlDbType.Float is SQL Server's 8-byte floating type,
                                    // matching the MySQL Double used for the same coordinates.
                                    cmd.Parameters.Add("@TitleLocationXSCF", SqlDbType.Float).Value = dataRowView["TitleLocationXSCF"];
                                    cmd.Parameters.Add("@TitleLocationYSCF", SqlDbType.Float).Value = dataRowView["TitleLocationYSCF"];
                                    cmd.ExecuteNonQuery();
                                    inserted++;
                                    break;
                            }
                        }
                        // The count is the number of statements that ran. When none ran, the grid
                        // is not reloaded, so the new rows are kept.
                        if (inserted > 0) {
                            // Example: three added rows under MySQL give a message starting with
                            // "3 INSERT INTO".
                            MessageBox.Show(string.Concat(inserted, " INSERT INTO `stylecoverfront` effettuato con successo!!!"), "INFO", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            // Hint : ricarico la griglia
                            selectStyleCoverFront();
                        }
                    }
                }
            } catch (Exception ex) {
                // The message does not say how many rows went in before the failure; the exception
                // text and stack trace reach only the log.
                MessageBox.Show("INSERT INTO `stylecoverfront` fallito!!!", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Stores the picture editor's current image, converted by ConfStyle.setImage, in the row
        /// whose IdSCF equals the id editor's value, and marks that row as changed for
        /// Update_SCF_Click.
        /// </summary>
        private void pictureEditBackgroundImageSCF_EditValueChanged(object sender, EventArgs e) {
            try {
                if (!_treeListStyleCoverFront_FocusedNodeChanging) {
                    using (System.Data.DataView dataView = new System.Data.DataView(_dataTable_StyleCoverFront)) {
                        // The filter is built from the raw editor value, e.g. 7 gives "IdSCF = 7";
                        // a value that is not a number makes the expression invalid, so it throws
                        // and the error is only logged.
                        dataView.RowFilter = string.Concat("IdSCF = ", this.textEditIdSCF.EditValue);
                        // Only a single exact match is written; with no match, or with duplicate
                        // ids, the table is left unchanged.
                        if ((dataView != null) && (dataView.Count == 1)) {
                            dataView[0]["BackgroundImageSCF"] = ConfStyle.setImage(pictureEditBackgroundImageSCF.Image);
                            // RowState = 1 is the mark Update_SCF_Click filters on; a row that
                            // also has RowAdded = 1 keeps the mark but is sent by the insert
                            // button instead.
                            dataView[0]["RowState"] = 1;
                        }
                    }
                }
            } catch (Exception ex) {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Same pattern as the picture handler: writes the chosen report style id into
        /// FKIdReportStyleSCF of the matching row and marks it as changed.
        /// </summary>
        private void lookUpEditFKIdReportStyleSCF_EditValueChanged(object sender, EventArgs e) {
            try {
                if (!_treeListStyleCoverFront_FocusedNodeChanging) {
                    using (System.Data.DataView dataView = new System.Data.DataView(_dataTable_StyleCoverFront)) {
                        dataView.RowFilter = string.Concat("IdSCF = ", this.textEditIdSCF.EditValue);
                        if ((dataView != null) && (dataView.Count == 1)) {
                            dataView[0]["FKIdReportStyleSCF"] = this.lookUpEditFKIdReportStyleSCF.EditValue;
                            dataView[0]["RowState"] = 1;
                        }
                    }
                }
            } catch (Exception ex) {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Copies the font editor's value into TitleFontSCF of the matching row; both INSERT and
        /// UPDATE later send it as a string parameter.
        /// </summary>
        private void fontEditTitleFontSCF_EditValueChanged(object sender, EventArgs e) {
            try {
                if (!_treeListStyleCoverFront_FocusedNodeChanging) {
                    using (System.Data.DataView dataView = new System.Data.DataView(_dataTable_StyleCoverFront)) {
                        dataView.RowFilter = string.Concat("IdSCF = ", this.textEditIdSCF.EditValue);
                        if ((dataView != null) && (dataView.Count == 1)) {
                            dataView[0]["TitleFontSCF"] = this.fontEditTitleFontSCF.EditValue;
                            dataView[0]["RowState"] = 1;
                        }
                    }
                }
            } catch (Exception ex) {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Copies the size chosen in the lookup into TitleFontSizeSCF of the matching row; the
        /// database statements send it as an integer parameter.
        /// </summary>
        private void lookUpEditTitleFontSizeSCF_EditValueChanged(object sender, EventArgs e) {
            try {
                if (!_treeListStyleCoverFront_FocusedNodeChanging) {
                    using (System.Data.DataView dataView = new System.Data.DataView(_dataTable_StyleCoverFront)) {
                        dataView.RowFilter = string.Concat("IdSCF = ", this.textEditIdSCF.EditValue);
                        if ((dataView != null) && (dataView.Count == 1)) {
                            dataView[0]["TitleFontSizeSCF"] = this.lookUpEditTitleFontSizeSCF.EditValue;
                            dataView[0]["RowState"] = 1;
                        }
                    }
                }
            } catch (Exception ex) {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Stores the colour of the matching row as its 32-bit ARGB value written as decimal text,
        /// not as a colour name.
        /// </summary>
        private void colorEditTitleForeColorSCF_EditValueChanged(object sender, EventArgs e) {
            try {
                if (!_treeListStyleCoverFront_FocusedNodeChanging) {
                    using (System.Data.DataView dataView = new System.Data.DataView(_dataTable_StyleCoverFront)) {
                        dataView.RowFilter = string.Concat("IdSCF = ", this.textEditIdSCF.EditValue);
                        if ((dataView != null) && (dataView.Count == 1)) {
                            // Example: opaque red is 0xFFFF0000, which ToArgb returns as -65536,
                            // so the column receives "-65536".
                            dataView[0]["TitleForeColorSCF"] = this.colorEditTitleForeColorSCF.Color.ToArgb().ToString();
                            dataView[0]["RowState"] = 1;
                        }
                    }
                }
            } catch (Exception ex) {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Copies the X spin value into TitleLocationXSCF of the matching row; the statements send
        /// it as a double.
        /// </summary>
        private void spinEditTitleLocationXSCF_EditValueChanged(object sender, EventArgs e) {
            try {
                if (!_treeListStyleCoverFront_FocusedNodeChanging) {
                    using (System.Data.DataView dataView = new System.Data.DataView(_dataTable_StyleCoverFront)) {
                        dataView.RowFilter = string.Concat("IdSCF = ", this.textEditIdSCF.EditValue);
                        if ((dataView != null) && (dataView.Count == 1)) {
                            dataView[0]["TitleLocationXSCF"] = this.spinEditTitleLocationXSCF.EditValue;
                            dataView[0]["RowState"] = 1;
                        }
                    }
                }
            } catch (Exception ex) {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Same as the X handler, for the Y coordinate kept in TitleLocationYSCF.
        /// </summary>
        private void spinEditTitleLocationYSCF_EditValueChanged(object sender, EventArgs e) {
            try {
                if (!_treeListStyleCoverFront_FocusedNodeChanging) {
                    using (System.Data.DataView dataView = new System.Data.DataView(_dataTable_StyleCoverFront)) {
                        dataView.RowFilter = string.Concat("IdSCF = ", this.textEditIdSCF.EditValue);
                        if ((dataView != null) && (dataView.Count == 1)) {
                            dataView[0]["TitleLocationYSCF"] = this.spinEditTitleLocationYSCF.EditValue;
                            dataView[0]["RowState"] = 1;
                        }
                    }
                }
            } catch (Exception ex) {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Sends every edited row that already existed in the database (RowState = 1 and RowAdded =
        /// 0) as an UPDATE keyed on its own IdSCF, then reports the count and reloads the grid. It
        /// runs only when the tree list has a focused node, although the rows it sends are picked
        /// by flag, not by focus.
        /// </summary>
        private void Update_SCF_Click(object sender, EventArgs e) {
            try {
                if (null != treeListStyleCoverFront.FocusedNode) {
                    using (System.Data.DataView dataView = new System.Data.DataView(_dataTable_StyleCoverFront)) {
                        // Rows added in memory are left to Insert_Into_SCF_Click even if they were
                        // edited afterwards.
                        dataView.RowFilter = "RowState = 1 AND RowAdded = 0";
                        if ((dataView != null) && (dataView.Count > 0)) {
                            foreach (System.Data.DataRowView dataRowView in dataView) {
                                // Under Access no statement runs for the row, yet the row is still
                                // counted in the message below.
                                switch (ConnectDB.DBAttivo) {
                                    case DBType.Access: break;
                                    case DBType.MySQL:
                                        MySqlConnection mySqlConnection = ConnectionRepository.mySqlConnection;
                                        if ((null != mySqlConnection) && (mySqlConnection.State == ConnectionState.Closed)) {
                                            mySqlConnection.Open();
                                        }

                                        MySqlCommand mySqlCommand = new MySqlCommand();
                                        mySqlCommand.Connection = mySqlConnection;
                                        mySqlCommand.CommandType = System.Data.CommandType.Text;
                                        // Every style column is written back, not only the edited
                                        // one, so the database row ends up equal to the in-memory
                                        // row.
                                        mySqlCommand.CommandText = "UPDATE `stylecoverfront` SET `FKIdReportStyleSCF` = ?FKIdReportStyleSCF, `BackgroundImageSCF` = ?BackgroundImageSCF, `TitleFontSCF` = ?TitleFontSCF, `TitleFontSizeSCF` = ?TitleFontSizeSCF, `TitleForeColorSCF` = ?TitleForeColorSCF, `TitleLocationXSCF` = ?TitleLocationXSCF, `TitleLocationYSCF` = ?TitleLocationYSCF WHERE `IdSCF` = ?IdSCF";
                                        mySqlCommand.Parameters.Clear();
                                        // Unlike the insert, the key is the row's own IdSCF; a key
                                        // that matches no database row updates nothing and raises
                                        // no error.
                                        mySqlCommand.Parameters.Add("?IdSCF", MySqlDbType.Int32).Value = dataRowView["IdSCF"];
                                        mySqlCommand.Parameters.Add("?FKIdReportStyleSCF", MySqlDbType.Int32).Value = dataRowView["FKIdReportStyleSCF"];
                                        mySqlCommand.Parameters.Add("?BackgroundImageSCF", MySqlDbType.LongBlob).Value = dataRowView["BackgroundImageSCF"];
                                        mySqlCommand.Parameters.Add("?TitleFontSCF", MySqlDbType.String).Value = dataRowView["TitleFontSCF"];
                                        mySqlCommand.Parameters.Add("?TitleFontSizeSCF", MySqlDbType.Int32).Value = dataRowView["TitleFontSizeSCF"];
                                        mySqlCommand.Parameters.Add("?TitleForeColorSCF", MySqlDbType.String).Value = dataRowView["TitleForeColorSCF"];
                                        mySqlCommand.Parameters.Add("?TitleLocationXSCF", MySqlDbType.Double).Value = dataRowView["TitleLocationXSCF"];
                                        mySqlCommand.Parameters.Add("?TitleLocationYSCF", MySqlDbType.Double).Value = dataRowView["TitleLocationYSCF"];
                                        mySqlCommand.CommandTimeout = 2147483;
                                        mySqlCommand.ExecuteNonQuery();
                                        break;

                                    case DBType.MSSQL:
                                        SqlConnection sqlConnection = ConnectionRepository.sqlServerConection;
                                        if ((null != sqlConnection) && (sqlConnection.State == ConnectionState.Closed)) {
                                            sqlConnection.Open();
                                        }

                                        SqlCommand cmd = new SqlCommand();
                                        cmd.Connection = sqlConnection;
                                        cmd.CommandType = System.Data.CommandType.Text;
                                        cmd.CommandTimeout = 2147483;
                                        cmd.CommandText = "UPDATE stylecoverfront SET FKIdReportStyleSCF = @FKIdReportStyleSCF, BackgroundImageSCF = @BackgroundImageSCF, TitleFontSCF = @TitleFontSCF, TitleFontSizeSCF = @TitleFontSizeSCF, TitleForeColorSCF = @TitleForeColorSCF, TitleLocationXSCF = @TitleLocationXSCF, TitleLocationYSCF = @TitleLocationYSCF WHERE IdSCF = @IdSCF";
                                        cmd.Parameters.Clear();
                                        cmd.Parameters.Add("@IdSCF", SqlDbType.Int).Value = dataRowView["IdSCF"];
                                        cmd.Parameters.Add("@FKIdReportStyleSCF", SqlDbType.Int).Value = dataRowView["FKIdReportStyleSCF"];
                                        cmd.Parameters.Add("@BackgroundImageSCF", SqlDbType.VarBinary).Value = dataRowView["BackgroundImageSCF"];
                                        cmd.Parameters.Add("@TitleFontSCF", SqlDbType.VarChar).Value = dataRowView["TitleFontSCF"];
                                        cmd.Parameters.Add("@TitleFontSizeSCF", SqlDbType.Int).Value = dataRowView["TitleFontSizeSCF"];
                                        cmd.Parameters.Add("@TitleForeColorSCF", SqlDbType.VarChar).Value = dataRowView["TitleForeColorSCF"];
                                        cmd.Parameters.Add("@TitleLocationXSCF", SqlDbType.Float).Value = dataRowView["TitleLocationXSCF"];
                                        cmd.Parameters.Add("@TitleLocationYSCF", SqlDbType.Float).Value = dataRowView["TitleLocationYSCF"];
                                        cmd.ExecuteNonQuery();
                                        break;
                                }
                            }
                            // dataView.Count is the number of flagged rows, e.g. two edited rows
                            // give "2 UPDATE ..."; it is not the number of database rows affected.
                            MessageBox.Show(string.Concat(dataView.Count, " UPDATE `stylecoverfront` effettuati con successo"), "INFO", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            // Hint : ricarico la griglia
                            selectStyleCoverFront();
                        }
                    }
                }
            } catch (Exception ex) {
                // Rows updated before the failing one stay updated, and since the grid is not
                // reloaded their flags remain, so pressing the button again sends them once more.
                MessageBox.Show("UPDATE `stylecoverfront` fallito!!!", "Errore", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Deletes the database row that matches the id editor after a Yes/No confirmation, then
        /// reloads the grid and shows a success message. Under Access the question is still asked,
        /// but nothing is deleted and no message follows.
        /// </summary>
        private void DELETE_SCF_Click(object sender, EventArgs e) {
            try {
                if (!_treeListStyleCoverFront_FocusedNodeChanging) {
                    using (System.Data.DataView dataView = new System.Data.DataView(_dataTable_StyleCoverFront)) {
                        // As in the edit handlers, the row is found by the id editor's value, not
                        // by the focused tree node.
                        dataView.RowFilter = string.Concat("IdSCF = ", this.textEditIdSCF.EditValue);
                        if ((dataView != null) && (dataView.Count == 1)) {
                            // Answering No returns before any statement runs.
                            if (System.Windows.Forms.MessageBox.Show("Confermi la cancellazione del record correntemente selezionato?", "ATTENZIONE", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) {
                                return;
                            }

                            switch (ConnectDB.DBAttivo) {
                                case DBType.Access: break;
                                case DBType.MySQL:
                                    MySqlConnection mySqlConnection = ConnectionRepository.mySqlConnection;
                                    if ((null != mySqlConnection) && (mySqlConnection.State == ConnectionState.Closed)) {
                                        mySqlConnection.Open();
                                    }

                                    MySqlCommand mySqlCommand = new MySqlCommand();
                                    mySqlCommand.Connection = mySqlConnection;
                                    mySqlCommand.CommandType = System.Data.CommandType.Text;
                                    // Both the id and the report style id taken from the in-memory
                                    // row must match for the database row to be deleted; if either
                                    // differs, nothing is removed and the success message still
                                    // shows.
                                    mySqlCommand.CommandText = "DELETE FROM `stylecoverfront` WHERE `IdSCF` = ?IdSCF AND `FKIdReportStyleSCF` = ?FKIdReportStyleSCF;";
                                    mySqlCommand.Parameters.Clear();
                                    mySqlCommand.Parameters.Add("?IdSCF", MySqlDbType.Int32).Value = dataView[0]["IdSCF"];
                                    mySqlCommand.Parameters.Add("?FKIdReportStyleSCF", MySqlDbType.Int32).Value = dataView[0]["FKIdReportStyleSCF"];
                                    mySqlCommand.CommandTimeout = 2147483;
                                    mySqlCommand.ExecuteNonQuery();
                                    // The grid is reloaded before the success message, so the
                                    // deleted row is already gone from the list when the message
                                    // appears.
                                    selectStyleCoverFront();
                                    MessageBox.Show("DELETE FROM `stylecoverfront` effettuato con successo!!!", "INFO", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    break;

                                case DBType.MSSQL:
                                    SqlConnection sqlConnection = ConnectionRepository.sqlServerConection;
                                    if ((null != sqlConnection) && (sqlConnection.State == ConnectionState.Closed)) {
                                        sqlConnection.Open();
                                    }

                                    SqlCommand cmd = new SqlCommand();
                                    cmd.Connection = sqlConnection;
                                    cmd.CommandType = System.Data.CommandType.Text;
                                    cmd.CommandTimeout = 2147483;
                                    cmd.CommandText = "DELETE FROM stylecoverfront WHERE IdSCF = @IdSCF AND FKIdReportStyleSCF = @FKIdReportStyleSCF;";
                                    cmd.Parameters.Clear();
                                    // Same two-value match as the MySQL branch, read from the
                                    // single filtered row.
                                    cmd.Parameters.Add("@IdSCF", SqlDbType.Int).Value = dataView[0]["IdSCF"];
                                    cmd.Parameters.Add("@FKIdReportStyleSCF", SqlDbType.Int).Value = dataView[0]["FKIdReportStyleSCF"];
                                    cmd.ExecuteNonQuery();
                                    selectStyleCoverFront();
                                    MessageBox.Show("DELETE FROM `stylecoverfront` effettuato con successo!!!", "INFO", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    break;
                            }
                        }
                    }
                }
            } catch (Exception ex) {
                MessageBox.Show("DELETE FROM `stylecoverfront` fallito!!!", "ERRORE", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Reloads the back-cover list; selectStyleCoverBack already logs its own errors.
        /// </summary>
        private void reloadSCB_Click(object sender, EventArgs e) {
            try {
                this.selectStyleCoverBack();
            } catch (Exception ex) {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Reads all back-cover styles into _dataTable_StyleCoverBack, binds them to the back-cover
        /// tree list as a flat list and focuses the last node. The query adds RowState and RowAdded
        /// columns fixed at 0, so every loaded row starts as unchanged and not new.
        /// </summary>
        private void selectStyleCoverBack() {
            try {
                string commandText = "";

                switch (ConnectDB.DBAttivo) {
                    case DBType.Access:
                        // Access goes through its own fill helper; the query text is the same as
                        // for the server databases.
                        commandText = "SELECT IdSCB, FKIdReportStyleSCB, BackgroundImageSCB, TitleFontSCB, TitleFontSizeSCB, TitleForeColorSCB, TitleLocationXSCB, TitleLocationYSCB, 0 AS RowState, 0 AS RowAdded FROM stylecoverback";
                        this._dataTable_StyleCoverBack = ConnectDB_ACCESS.RiempiTabella_ACCESS(this._dataTable_StyleCoverBack, commandText, true);
                        break;

                    case DBType.MySQL:
                    // MySQL and SQL Server share one fill helper and one query, since the
                    // statement uses no quoting specific to either.
                    case DBType.MSSQL:
                        commandText = "SELECT IdSCB, FKIdReportStyleSCB, BackgroundImageSCB, TitleFontSCB, TitleFontSizeSCB, TitleForeColorSCB, TitleLocationXSCB, TitleLocationYSCB, 0 AS RowState, 0 AS RowAdded FROM stylecoverback";
                        this._dataTable_StyleCoverBack = ConnectDB.RiempiTabella_MSQL(this._dataTable_StyleCoverBack, commandText, true);
                        break;
                }

                // Hint : visualizzo risultati
                if (_dataTable_StyleCoverBack != null) {
                    // BeginUpdate and EndUpdate enclose the rebinding so the list is redrawn once,
                    // at the end.
                    treeListStyleCoverBack.BeginUpdate();
                    treeListStyleCoverBack.RootValue = -1;
                    // With empty key and parent field names the rows carry no hierarchy, so every
                    // row becomes a root node of a flat list.
                    treeListStyleCoverBack.KeyFieldName = "";
                    treeListStyleCoverBack.ParentFieldName = "";
                    treeListStyleCoverBack.DataSource = _dataTable_StyleCoverBack;
                    // Each column's field name is replaced with the table's own spelling: the
                    // DataColumnCollection name lookup ignores case when names are unique, so a
                    // column bound to "idscb" becomes "IdSCB". When the table has no such column
                    // the lookup gives null, the access throws, and the empty catch leaves that
                    // column unchanged.
                    foreach (TreeListColumn col in treeListStyleCoverBack.Columns) {
                        try {
                            col.FieldName = _dataTable_StyleCoverBack.Columns[col.FieldName].ColumnName;
                        } catch (Exception) {
                        }
                    }
                    // Column widths are fitted to the new data before EndUpdate repaints the list.
                    treeListStyleCoverBack.BestFitColumns();
                    treeListStyleCoverBack.EndUpdate();
                }

                if (treeListStyleCoverBack.Nodes.Count > 0) {
                    // Clearing the focus first makes the assignment below a real change even when
                    // the last node was already focused, so it counts as a focus change.
                    treeListStyleCoverBack.FocusedNode = null;
                    // The last node gets the focus, e.g. with 5 rows the node at index 4.
                    treeListStyleCoverBack.FocusedNode = treeListStyleCoverBack.Nodes[treeListStyleCoverBack.Nodes.Count - 1];
                }
            } catch (Exception ex) {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Binds the back-cover report-style lookup to _dataTable_ReportStyle, showing
        /// DescReportStyle and storing IdReportStyle, and preselects the first style.
        /// </summary>
        private void fillLookUpEditFKIdReportStyleSCB() {
            try {
                // Clearing the source first means a null report-style table leaves the lookup with
                // no source instead of old data.
                lookUpEditFKIdReportStyleSCB.Properties.DataSource = null;
                if (_dataTable_ReportStyle != null) {
                    lookUpEditFKIdReportStyleSCB.Properties.DataSource = _dataTable_ReportStyle;
                    // Reading ColumnName through the Columns indexer throws if the column is
                    // missing; the error is then only logged.
                    lookUpEditFKIdReportStyleSCB.Properties.DisplayMember = _dataTable_ReportStyle.Columns["DescReportStyle"].ColumnName;
                    lookUpEditFKIdReportStyleSCB.Properties.ValueMember = _dataTable_ReportStyle.Columns["IdReportStyle"].ColumnName;
                    if (_dataTable_ReportStyle.Rows.Count > 0) {
                        // The first report style becomes the default choice; its id is passed as
                        // text via ToString.
                        lookUpEditFKIdReportStyleSCB.EditValue = _dataTable_ReportStyle.Rows[0]["IdReportStyle"].ToString();
                    }
                }
            } catch (Exception ex) {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Fills the back-cover font-size lookup from a table built here, not read from the
        /// database: one integer column listing sizes 6 to 98 inclusive, 93 rows, used both as
        /// shown text and as value. Size 6 is preselected.
        /// </summary>
        private void fillLookUpEditTitleFontSizeSCB() {
            try {
                lookUpEditTitleFontSizeSCB.Properties.DataSource = null;
                // Hint : all'interno di questa lookup posso inserire tutte le FontSize disponibili
                System.Data.DataTable dtFontSize = new System.Data.DataTable();
                dtFontSize.Columns.Add("TitleFontSizeSCB", typeof(int));
                System.Data.DataRow dataRow;
                // Both bounds are inclusive, so 98 is the largest size offered.
                for (int fontSize = 6; fontSize <= 98; fontSize++) {
                    dataRow = dtFontSize.NewRow();
                    dataRow["TitleFontSizeSCB"] = fontSize;
                    dtFontSize.Rows.Add(dataRow);
                }
                if (dtFontSize != null) {
                    lookUpEditTitleFontSizeSCB.Properties.DataSource = dtFontSize;
                    lookUpEditTitleFontSizeSCB.Properties.DisplayMember = dtFontSize.Columns["TitleFontSizeSCB"].ColumnName;
                    lookUpEditTitleFontSizeSCB.Properties.ValueMember = dtFontSize.Columns["TitleFontSizeSCB"].ColumnName;
                    if (dtFontSize.Rows.Count > 0) {
                        // The first row holds 6, so the lookup starts at size 6, passed as text.
                        lookUpEditTitleFontSizeSCB.EditValue = dtFontSize.Rows[0]["TitleFontSizeSCB"].ToString();
                    }
                }
            } catch (Exception ex) {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Asks for a picture file in the NEW_STYLE_COVER resource folder, loads it, and shows it
        /// in the back-cover picture editor while the Tag keeps the bytes returned by
        /// ConfStyle.setImage.
        /// </summary>
        private void simpleButtonBackgroundImageSCB_Click(object sender, EventArgs e) {
            try {
                string openFileName = CommonEvents.OpenFileDialog_SelectPicture(RestoreRisorseEsterne.ForlderName.NEW_STYLE_COVER);
                // If the dialog yields no usable file path, Image.FromFile throws and the editor
                // keeps its previous image and Tag, with only a log entry.
                System.Drawing.Image image = System.Drawing.Image.FromFile(openFileName);
                byte[] imageArray = ConfStyle.setImage(image);
                // Image and Tag are set only after the conversion has succeeded, so they change
                // together.
                pictureEditBackgroundImageSCB.Image = image;
                pictureEditBackgroundImageSCB.Tag = imageArray;
            } catch (Exception ex) {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Clears the back-cover picture and its stored bytes together, so Tag never holds bytes
        /// for an image that is no longer shown.
        /// </summary>
        private void simpleButtonNULLBackgroundImageSCB_Click(object sender, EventArgs e) {
            try {
                pictureEditBackgroundImageSCB.Image = null;
                pictureEditBackgroundImageSCB.Tag = null;
            } catch (Exception ex) {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }
    }
}
