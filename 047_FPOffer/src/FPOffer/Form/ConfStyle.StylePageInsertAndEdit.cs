/*
 * Saves the style-page rows a user has added, and copies each editor change back into the
 * in-memory style-page table. The insert handler filters _dataTable_StylePage to rows flagged
 * RowAdded and runs one INSERT per row against MySQL or SQL Server, chosen by ConnectDB.DBAttivo.
 * It then reloads through selectStylePage. Every EditValueChanged or CheckedChanged handler finds
 * the row whose IdSP matches textEditIdSP, writes one column and sets that row's RowState column
 * to 1. Those handlers do nothing while _treeListStylePage_FocusedNodeChanging is true, and each
 * of them logs exceptions instead of letting them leave the UI event.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using MySql.Data.MySqlClient;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Nodes;
using FPOffer.ConnectionUtility;
using FPOffer.Properties;

namespace FPOffer.Form
{
  public partial class ConfStyle : DevExpress.XtraEditors.XtraForm
  {
    /// <summary>
    /// Inserts new rows one at a time, in view order. Each row gets a fresh key from getNewIdSP,
    /// and the row's own IdSP column is never read. Any exception ends the loop, shows a failure
    /// box and writes to the log; statements that already ran are not undone by this method.
    /// </summary>
    private void Insert_Into_SP_Click(Object sender, EventArgs e)
    {
      try
      {
        // The view is a filtered window over _dataTable_StylePage, not a copy of it, so disposing
        // it at the end of the using block leaves the table and its rows untouched.
        using (DataView dataView = new DataView(this._dataTable_StylePage))
        {
          // RowAdded is a column of the table itself, and only rows holding 1 are sent. Rows that
          // were only edited, which the handlers below mark with RowState = 1, are not inserted by
          // this handler.
          dataView.RowFilter = "RowAdded = 1";
          if (dataView != null && dataView.Count > 0)
          {
            // Counts executed statements only; the Access branch leaves it unchanged. With two new
            // rows on MySQL it ends at 2, and the message starts with "2".
            int inserted = 0;
            foreach (DataRowView dataRowView in dataView)
            {
              switch (ConnectDB.DBAttivo)
              {
                // For Access no statement is run, and the row is not counted in the success
                // message.
                case Connection.DBType.Access:
                  break;
                case Connection.DBType.MySQL:
                  // The shared connection from ConnectionRepository is reused for every row and
                  // stays open after the loop. It is opened here only when its state is Closed, so
                  // an already open connection is used as it is.
                  MySqlConnection mySqlConnection = ConnectionRepository.mySqlConnection;
                  if (mySqlConnection != null && mySqlConnection.State == ConnectionState.Closed)
                  {
                    mySqlConnection.Open();
                  }
                  // A new command is built for every row, so no parameter value from the previous
                  // row can reach the next statement.
                  MySqlCommand mySqlCommand = new MySqlCommand();
                  mySqlCommand.Connection = mySqlConnection;
                  mySqlCommand.CommandType = CommandType.Text;
                  // MySQL Connector/NET binds the ?-prefixed placeholders by name. The backquotes
                  // quote the table and column names for MySQL.
                  mySqlCommand.CommandText = "INSERT INTO `stylepage` (`IdSP`, `FKIdReportStyleSP`, `BackgroundImageSP`, `HeaderPageLabelFontSP`, `HeaderPageLabelFontSizeSP`, `HeaderPageLabelForeColorSP`, `HeaderPageLabelLocationXSP`, `HeaderPageLabelLocationYSP`, `HeaderPageLabelMultilineSP`, `FooterPageNumberFontSP`, `FooterPageNumberFontSizeSP`, `FooterPageNumberForeColorSP`, `FooterPageCompanyFontSP`, `FooterPageCompanyFontSizeSP`, `FooterPageCompanyForeColorSP`, `ColorIconSP`) VALUES (?IdSP,?FKIdReportStyleSP,?BackgroundImageSP,?HeaderPageLabelFontSP,?HeaderPageLabelFontSizeSP,?HeaderPageLabelForeColorSP,?HeaderPageLabelLocationXSP,?HeaderPageLabelLocationYSP,?HeaderPageLabelMultilineSP,?FooterPageNumberFontSP,?FooterPageNumberFontSizeSP,?FooterPageNumberForeColorSP,?FooterPageCompanyFontSP,?FooterPageCompanyFontSizeSP,?FooterPageCompanyForeColorSP,?ColorIconSP);";
                  mySqlCommand.Parameters.Clear();
                  // getNewIdSP is called once per row, just before that row's statement, so each
                  // inserted row takes the key that this call returned.
                  mySqlCommand.Parameters.Add("?IdSP", MySqlDbType.Int32).Value = getNewIdSP();
                  // Values go straight from the DataRowView into the parameters. A DBNull cell is
                  // sent as SQL NULL. A value that cannot be converted to the declared type makes
                  // ExecuteNonQuery throw, and that ends the whole loop.
                  mySqlCommand.Parameters.Add("?FKIdReportStyleSP", MySqlDbType.Int32).Value = dataRowView["FKIdReportStyleSP"];
                  // LongBlob carries whatever pictureEditBackgroundImageSP_EditValueChanged stored
                  // in BackgroundImageSP through setImage.
                  mySqlCommand.Parameters.Add("?BackgroundImageSP", MySqlDbType.LongBlob).Value = dataRowView["BackgroundImageSP"];
                  mySqlCommand.Parameters.Add("?HeaderPageLabelFontSP", MySqlDbType.String).Value = dataRowView["HeaderPageLabelFontSP"];
                  mySqlCommand.Parameters.Add("?HeaderPageLabelFontSizeSP", MySqlDbType.Int32).Value = dataRowView["HeaderPageLabelFontSizeSP"];
                  mySqlCommand.Parameters.Add("?HeaderPageLabelForeColorSP", MySqlDbType.String).Value = dataRowView["HeaderPageLabelForeColorSP"];
                  // The label coordinates are sent as double-precision numbers. SqlDbType.Float in
                  // the SQL Server branch is the same 8-byte type, so both databases receive the
                  // same precision.
                  mySqlCommand.Parameters.Add("?HeaderPageLabelLocationXSP", MySqlDbType.Double).Value = dataRowView["HeaderPageLabelLocationXSP"];
                  mySqlCommand.Parameters.Add("?HeaderPageLabelLocationYSP", MySqlDbType.Double).Value = dataRowView["HeaderPageLabelLocationYSP"];
                  // Multiline is stored as an integer. The check-box handler below writes 1 when
                  // the box is checked and 0 when it is not.
                  mySqlCommand.Parameters.Add("?HeaderPageLabelMultilineSP", MySqlDbType.Int32).Value = dataRowView["HeaderPageLabelMultilineSP"];
                  mySqlCommand.Parameters.Add("?FooterPageNumberFontSP", MySqlDbType.String).Value = dataRowView["FooterPageNumberFontSP"];
                  mySqlCommand.Parameters.Add("?FooterPageNumberFontSizeSP", MySqlDbType.Int32).Value = dataRowView["FooterPageNumberFontSizeSP"];
                  mySqlCommand.Parameters.Add("?FooterPageNumberForeColorSP", MySqlDbType.String).Value = dataRowView["FooterPageNumberForeColorSP"];
                  mySqlCommand.Parameters.Add("?FooterPageCompanyFontSP", MySqlDbType.String).Value = dataRowView["FooterPageCompanyFontSP"];
                  mySqlCommand.Parameters.Add("?FooterPageCompanyFontSizeSP", MySqlDbType.Int32).Value = dataRowView["FooterPageCompanyFontSizeSP"];
                  mySqlCommand.Parameters.Add("?FooterPageCompanyForeColorSP", MySqlDbType.String).Value = dataRowView["FooterPageCompanyForeColorSP"];
                  // ColorIconSP holds one of the upper-case labels written by the radio-button
                  // handlers, or an empty string after a button was unchecked.
                  mySqlCommand.Parameters.Add("?ColorIconSP", MySqlDbType.String).Value = dataRowView["ColorIconSP"];
                  // CommandTimeout is in seconds, and the SQL Server branch sets the same value.
                  mySqlCommand.CommandTimeout = 2147483;
                  // The counter below only moves once this call returns without an exception.
                  mySqlCommand.ExecuteNonQuery();
                  inserted++;
                  break;
                case Connection.DBType.MSSQL:
                  // Mirrors the MySQL branch with @-prefixed parameters and SqlDbType equivalents.
                  // The column list and parameter order match that statement, so a column added to
                  // one statement has to be added to the other too.
                  SqlConnection sqlConnection = ConnectionRepository.sqlServerConection;
                  // As with MySQL, the shared connection is opened only when it is Closed and
                  // stays open for the following rows.
                  if (sqlConnection != null && sqlConnection.State == ConnectionState.Closed)
                  {
                    sqlConnection.Open();
                  }
                  SqlCommand sqlCommand = new SqlCommand();
                  sqlCommand.Connection = sqlConnection;
                  sqlCommand.CommandType = CommandType.Text;
                  sqlCommand.CommandTimeout = 2147483;
                  sqlCommand.CommandText = "INSERT INTO stylepage (IdSP, FKIdReportStyleSP, BackgroundImageSP, HeaderPageLabelFontSP, HeaderPageLabelFontSizeSP, HeaderPageLabelForeColorSP, HeaderPageLabelLocationXSP, HeaderPageLabelLocationYSP, HeaderPageLabelMultilineSP, FooterPageNumberFontSP, FooterPageNumberFontSizeSP, FooterPageNumberForeColorSP, FooterPageCompanyFontSP, FooterPageCompanyFontSizeSP, FooterPageCompanyForeColorSP, ColorIconSP) VALUES (@IdSP,@FKIdReportStyleSP,@BackgroundImageSP,@HeaderPageLabelFontSP,@HeaderPageLabelFontSizeSP,@HeaderPageLabelForeColorSP,@HeaderPageLabelLocationXSP,@HeaderPageLabelLocationYSP,@HeaderPageLabelMultilineSP,@FooterPageNumberFontSP,@FooterPageNumberFontSizeSP,@FooterPageNumberForeColorSP,@FooterPageCompanyFontSP,@FooterPageCompanyFontSizeSP,@FooterPageCompanyForeColorSP,@ColorIconSP);";
                  sqlCommand.Parameters.Clear();
                  sqlCommand.Parameters.Add("@IdSP", SqlDbType.Int).Value = this.getNewIdSP();
                  sqlCommand.Parameters.Add("@FKIdReportStyleSP", SqlDbType.Int).Value = dataRowView["FKIdReportStyleSP"];
                  // VarBinary is given without a size, so SqlClient takes the length from the
                  // value that is bound.
                  sqlCommand.Parameters.Add("@BackgroundImageSP", SqlDbType.VarBinary).Value = dataRowView["BackgroundImageSP"];
                  sqlCommand.Parameters.Add("@HeaderPageLabelFontSP", SqlDbType.VarChar).Value = dataRowView["HeaderPageLabelFontSP"];
                  sqlCommand.Parameters.Add("@HeaderPageLabelFontSizeSP", SqlDbType.Int).Value = dataRowView["HeaderPageLabelFontSizeSP"];
                  sqlCommand.Parameters.Add("@HeaderPageLabelForeColorSP", SqlDbType.VarChar).Value = dataRowView["HeaderPageLabelForeColorSP"];
                  sqlCommand.Parameters.Add("@HeaderPageLabelLocationXSP", SqlDbType.Float).Value = dataRowView["HeaderPageLabelLocationXSP"];
                  sqlCommand.Parameters.Add("@HeaderPageLabelLocationYSP", SqlDbType.Float).Value = dataRowView["HeaderPageLabelLocationYSP"];
                  sqlCommand.Parameters.Add("@HeaderPageLabelMultilineSP", SqlDbType.Int).Value = dataRowView["HeaderPageLabelMultilineSP"];
                  sqlCommand.Parameters.Add("@FooterPageNumberFontSP", SqlDbType.VarChar).Value = dataRowView["FooterPageNumberFontSP"];
                  sqlCommand.Parameters.Add("@FooterPageNumberFontSizeSP", SqlDbType.Int).Value = dataRowView["FooterPageNumberFontSizeSP"];
                  sqlCommand.Parameters.Add("@FooterPageNumberForeColorSP", SqlDbType.VarChar).Value = dataRowView["FooterPageNumberForeColorSP"];
                  sqlCommand.Parameters.Add("@FooterPageCompanyFontSP", SqlDbType.VarChar).Value = dataRowView["FooterPageCompanyFontSP"];
                  sqlCommand.Parameters.Add("@FooterPageCompanyFontSizeSP", SqlDbType.Int).Value = dataRowView["FooterPageCompanyFontSizeSP"];
                  sqlCommand.Parameters.Add("@FooterPageCompanyForeColorSP", SqlDbType.VarChar).Value = dataRowView["FooterPageCompanyForeColorSP"];
                  sqlCommand.Parameters.Add("@ColorIconSP", SqlDbType.VarChar).Value = dataRowView["ColorIconSP"];
                  // If this throws, rows inserted for earlier view entries stay in the database.
                  // The reload below is skipped, and the table is left as it was, including the
                  // RowAdded flags of rows already sent.
                  sqlCommand.ExecuteNonQuery();
                  inserted++;
                  break;
              }
            }
            // The count is the number of statements that ran. It is only reached when no insert
            // threw. When none ran, nothing is reloaded, so the new rows are kept.
            if (inserted > 0)
            {
              MessageBox.Show(inserted.ToString() + " INSERT INTO `stylepage` effettuato con successo!!!", Resources.NOME_APPLICAZIONE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
              // MessageBox.Show blocks until the user closes it, so the reload only starts after
              // the success message is dismissed.
              this.selectStylePage();
            }
          }
        }
      }
      catch (Exception ex)
      {
        // Shown for any exception in the method, including a failed connection open, and only for
        // the first row that failed, because the loop stops there.
        MessageBox.Show("INSERT INTO `stylepage` fallito!!!", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        // Only the exception message and stack trace are logged; which row failed is not recorded.
        FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
      }
    }
    /// <summary>
    /// The picture editor's Image passes through setImage before it is stored in BackgroundImageSP.
    /// The handlers below repeat the same lookup and guards, but copy their editor value instead.
    /// </summary>
    private void pictureEditBackgroundImageSP_EditValueChanged(Object sender, EventArgs e)
    {
      try
      {
        // While _treeListStylePage_FocusedNodeChanging is true the change is ignored. Editor
        // updates made while that flag is set neither alter the row nor set its RowState.
        if (this._treeListStylePage_FocusedNodeChanging == false)
        {
          using (DataView dataView = new DataView(this._dataTable_StylePage))
          {
            // The filter is built by joining the editor's value as text. With an IdSP of 7 the
            // expression is "IdSP = 7". If textEditIdSP is empty, the expression is incomplete and
            // DataView throws; the catch below logs this and the table is not touched.
            dataView.RowFilter = "IdSP = " + textEditIdSP.EditValue;
            // Exactly one match is needed. With no matching row, or with two rows sharing the
            // IdSP, the edit is dropped without any message.
            if (dataView != null && dataView.Count == 1)
            {
              dataView[0]["BackgroundImageSP"] = setImage(pictureEditBackgroundImageSP.Image);
              // RowState here is the table's own column, separate from ADO.NET's DataRow.RowState.
              // Setting it to 1 records that an editor changed this row, while the insert handler
              // above selects rows by RowAdded instead.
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
    /// Same lookup pattern, storing the selected report style key.
    /// </summary>
    private void lookUpEditFKIdReportStyleSP_EditValueChanged(Object sender, EventArgs e)
    {
      try
      {
        if (this._treeListStylePage_FocusedNodeChanging == false)
        {
          using (DataView dataView = new DataView(this._dataTable_StylePage))
          {
            dataView.RowFilter = "IdSP = " + textEditIdSP.EditValue;
            if (dataView != null && dataView.Count == 1)
            {
              // The lookup's EditValue is stored unconverted. The column's data type decides
              // whether it is accepted, and a value it rejects ends up in the log through the
              // catch.
              dataView[0]["FKIdReportStyleSP"] = lookUpEditFKIdReportStyleSP.EditValue;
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
    private void fontEditHeaderPageLabelFontSP_EditValueChanged(Object sender, EventArgs e)
    {
      try
      {
        if (this._treeListStylePage_FocusedNodeChanging == false)
        {
          using (DataView dataView = new DataView(this._dataTable_StylePage))
          {
            dataView.RowFilter = "IdSP = " + textEditIdSP.EditValue;
            if (dataView != null && dataView.Count == 1)
            {
              // The font editor's EditValue is stored as it is, and both INSERT statements later
              // bind this column as text.
              dataView[0]["HeaderPageLabelFontSP"] = fontEditHeaderPageLabelFontSP.EditValue;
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
    private void lookUpEditHeaderPageLabelFontSizeSP_EditValueChanged(Object sender, EventArgs e)
    {
      try
      {
        if (this._treeListStylePage_FocusedNodeChanging == false)
        {
          using (DataView dataView = new DataView(this._dataTable_StylePage))
          {
            dataView.RowFilter = "IdSP = " + textEditIdSP.EditValue;
            if (dataView != null && dataView.Count == 1)
            {
              // Font sizes come from a lookup. The selected value is stored without conversion and
              // later sent as an integer.
              dataView[0]["HeaderPageLabelFontSizeSP"] = lookUpEditHeaderPageLabelFontSizeSP.EditValue;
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
    private void colorEditHeaderPageLabelForeColorSP_EditValueChanged(Object sender, EventArgs e)
    {
      try
      {
        if (this._treeListStylePage_FocusedNodeChanging == false)
        {
          using (DataView dataView = new DataView(this._dataTable_StylePage))
          {
            dataView.RowFilter = "IdSP = " + textEditIdSP.EditValue;
            if (dataView != null && dataView.Count == 1)
            {
              // Colours are stored as the decimal text of the signed 32-bit ARGB value. Opaque
              // red, ARGB 0xFFFF0000, becomes "-65536", and opaque black, 0xFF000000, becomes
              // "-16777216".
              dataView[0]["HeaderPageLabelForeColorSP"] = colorEditHeaderPageLabelForeColorSP.Color.ToArgb().ToString();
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
    private void spinEditHeaderPageLabelLocationXSP_EditValueChanged(Object sender, EventArgs e)
    {
      try
      {
        if (this._treeListStylePage_FocusedNodeChanging == false)
        {
          using (DataView dataView = new DataView(this._dataTable_StylePage))
          {
            dataView.RowFilter = "IdSP = " + textEditIdSP.EditValue;
            if (dataView != null && dataView.Count == 1)
            {
              // The spin editor's value is stored unconverted. The X coordinate is later bound as
              // a double.
              dataView[0]["HeaderPageLabelLocationXSP"] = spinEditHeaderPageLabelLocationXSP.EditValue;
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
    private void spinEditHeaderPageLabelLocationYSP_EditValueChanged(Object sender, EventArgs e)
    {
      try
      {
        if (this._treeListStylePage_FocusedNodeChanging == false)
        {
          using (DataView dataView = new DataView(this._dataTable_StylePage))
          {
            dataView.RowFilter = "IdSP = " + textEditIdSP.EditValue;
            if (dataView != null && dataView.Count == 1)
            {
              // Same as the X handler, for the Y coordinate column.
              dataView[0]["HeaderPageLabelLocationYSP"] = spinEditHeaderPageLabelLocationYSP.EditValue;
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
    /// Footer company font, following the same pattern as the header font handler.
    /// </summary>
    private void fontEditFooterPageCompanyFontSP_EditValueChanged(Object sender, EventArgs e)
    {
      try
      {
        if (this._treeListStylePage_FocusedNodeChanging == false)
        {
          using (DataView dataView = new DataView(this._dataTable_StylePage))
          {
            dataView.RowFilter = "IdSP = " + textEditIdSP.EditValue;
            if (dataView != null && dataView.Count == 1)
            {
              // This handler and the ones for the footer company size and colour write into the
              // FooterPageCompany… columns.
              dataView[0]["FooterPageCompanyFontSP"] = fontEditFooterPageCompanyFontSP.EditValue;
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
    private void lookUpEditFooterPageCompanyFontSizeSP_EditValueChanged(Object sender, EventArgs e)
    {
      try
      {
        if (this._treeListStylePage_FocusedNodeChanging == false)
        {
          using (DataView dataView = new DataView(this._dataTable_StylePage))
          {
            dataView.RowFilter = "IdSP = " + textEditIdSP.EditValue;
            if (dataView != null && dataView.Count == 1)
            {
              // Stored unconverted, and later sent as an integer like the header font size.
              dataView[0]["FooterPageCompanyFontSizeSP"] = lookUpEditFooterPageCompanyFontSizeSP.EditValue;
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
    private void colorEditFooterPageCompanyForeColorSP_EditValueChanged(Object sender, EventArgs e)
    {
      try
      {
        if (this._treeListStylePage_FocusedNodeChanging == false)
        {
          using (DataView dataView = new DataView(this._dataTable_StylePage))
          {
            dataView.RowFilter = "IdSP = " + textEditIdSP.EditValue;
            if (dataView != null && dataView.Count == 1)
            {
              // Uses the same ARGB text encoding as the header colour, written into
              // FooterPageCompanyForeColorSP.
              dataView[0]["FooterPageCompanyForeColorSP"] = colorEditFooterPageCompanyForeColorSP.Color.ToArgb().ToString();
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
    private void fontEditFooterPageNumberFontSP_EditValueChanged(Object sender, EventArgs e)
    {
      try
      {
        if (this._treeListStylePage_FocusedNodeChanging == false)
        {
          using (DataView dataView = new DataView(this._dataTable_StylePage))
          {
            dataView.RowFilter = "IdSP = " + textEditIdSP.EditValue;
            if (dataView != null && dataView.Count == 1)
            {
              // This handler and the ones for the footer number size and colour write into the
              // FooterPageNumber… columns.
              dataView[0]["FooterPageNumberFontSP"] = fontEditFooterPageNumberFontSP.EditValue;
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
    private void lookUpEditFooterPageNumberFontSizeSP_EditValueChanged(Object sender, EventArgs e)
    {
      try
      {
        if (this._treeListStylePage_FocusedNodeChanging == false)
        {
          using (DataView dataView = new DataView(this._dataTable_StylePage))
          {
            dataView.RowFilter = "IdSP = " + textEditIdSP.EditValue;
            if (dataView != null && dataView.Count == 1)
            {
              // Same as the company footer size, for the page-number footer size column.
              dataView[0]["FooterPageNumberFontSizeSP"] = lookUpEditFooterPageNumberFontSizeSP.EditValue;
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
    private void colorEditFooterPageNumberForeColorSP_EditValueChanged(Object sender, EventArgs e)
    {
      try
      {
        if (this._treeListStylePage_FocusedNodeChanging == false)
        {
          using (DataView dataView = new DataView(this._dataTable_StylePage))
          {
            dataView.RowFilter = "IdSP = " + textEditIdSP.EditValue;
            if (dataView != null && dataView.Count == 1)
            {
              // Uses the same ARGB text encoding, written into FooterPageNumberForeColorSP.
              dataView[0]["FooterPageNumberForeColorSP"] = colorEditFooterPageNumberForeColorSP.Color.ToArgb().ToString();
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
    private void checkEditHeaderPageLabelMultilineSP_CheckedChanged(Object sender, EventArgs e)
    {
      try
      {
        if (this._treeListStylePage_FocusedNodeChanging == false)
        {
          using (DataView dataView = new DataView(this._dataTable_StylePage))
          {
            dataView.RowFilter = "IdSP = " + textEditIdSP.EditValue;
            if (dataView != null && dataView.Count == 1)
            {
              // Turns the check state into 1 or 0, so the column matches the integer binding used
              // by both INSERT statements.
              dataView[0]["HeaderPageLabelMultilineSP"] = checkEditHeaderPageLabelMultilineSP.Checked == true ? 1 : 0;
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
    /// Each radio-button handler writes its own label into the single ColorIconSP column when its
    /// button becomes checked, and an empty string when it becomes unchecked. A change of selection
    /// raises CheckedChanged on both buttons involved, so the column ends up holding what the
    /// handler that ran last wrote.
    /// </summary>
    private void radioButton_ColorIconSP_ARANCIO_CheckedChanged(Object sender, EventArgs e)
    {
      try
      {
        if (this._treeListStylePage_FocusedNodeChanging == false)
        {
          using (DataView dataView = new DataView(this._dataTable_StylePage))
          {
            dataView.RowFilter = "IdSP = " + textEditIdSP.EditValue;
            if (dataView != null && dataView.Count == 1)
            {
              // The labels are stored exactly as spelled in these literals, so any code that reads
              // ColorIconSP has to compare against the same upper-case strings.
              dataView[0]["ColorIconSP"] = radioButton_ColorIconSP_ARANCIO.Checked == true ? "ARANCIO" : "";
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
    /// Same pattern as the previous icon handler, storing its own label.
    /// </summary>
    private void radioButton_ColorIconSP_AZZURRO_CheckedChanged(Object sender, EventArgs e)
    {
      try
      {
        if (this._treeListStylePage_FocusedNodeChanging == false)
        {
          using (DataView dataView = new DataView(this._dataTable_StylePage))
          {
            dataView.RowFilter = "IdSP = " + textEditIdSP.EditValue;
            if (dataView != null && dataView.Count == 1)
            {
              dataView[0]["ColorIconSP"] = radioButton_ColorIconSP_AZZURRO.Checked == true ? "AZZURRO" : "";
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
    /// Same pattern again, for the next icon colour label.
    /// </summary>
    private void radioButton_ColorIconSP_GRIGIO_CheckedChanged(Object sender, EventArgs e)
    {
      try
      {
        if (this._treeListStylePage_FocusedNodeChanging == false)
        {
          using (DataView dataView = new DataView(this._dataTable_StylePage))
          {
            dataView.RowFilter = "IdSP = " + textEditIdSP.EditValue;
            if (dataView != null && dataView.Count == 1)
            {
              dataView[0]["ColorIconSP"] = radioButton_ColorIconSP_GRIGIO.Checked == true ? "GRIGIO" : "";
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
    /// Same pattern, with this button's own label.
    /// </summary>
    private void radioButton_ColorIconSP_NERO_CheckedChanged(Object sender, EventArgs e)
    {
      try
      {
        if (this._treeListStylePage_FocusedNodeChanging == false)
        {
          using (DataView dataView = new DataView(this._dataTable_StylePage))
          {
            dataView.RowFilter = "IdSP = " + textEditIdSP.EditValue;
            if (dataView != null && dataView.Count == 1)
            {
              dataView[0]["ColorIconSP"] = radioButton_ColorIconSP_NERO.Checked == true ? "NERO" : "";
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
    /// Same pattern, with this button's own label.
    /// </summary>
    private void radioButton_ColorIconSP_VERDE_CheckedChanged(Object sender, EventArgs e)
    {
      try
      {
        if (this._treeListStylePage_FocusedNodeChanging == false)
        {
          using (DataView dataView = new DataView(this._dataTable_StylePage))
          {
            dataView.RowFilter = "IdSP = " + textEditIdSP.EditValue;
            if (dataView != null && dataView.Count == 1)
            {
              dataView[0]["ColorIconSP"] = radioButton_ColorIconSP_VERDE.Checked == true ? "VERDE" : "";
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
    /// Same pattern, with this button's own label.
    /// </summary>
    private void radioButton_ColorIconSP_VIOLA_CheckedChanged(Object sender, EventArgs e)
    {
      try
      {
        if (this._treeListStylePage_FocusedNodeChanging == false)
        {
          using (DataView dataView = new DataView(this._dataTable_StylePage))
          {
            dataView.RowFilter = "IdSP = " + textEditIdSP.EditValue;
            if (dataView != null && dataView.Count == 1)
            {
              dataView[0]["ColorIconSP"] = radioButton_ColorIconSP_VIOLA.Checked == true ? "VIOLA" : "";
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
    /// The last icon handler, with the same pattern and its own label.
    /// </summary>
    private void radioButton_ColorIconSP_MIVEMEX_CheckedChanged(Object sender, EventArgs e)
    {
      try
      {
        if (this._treeListStylePage_FocusedNodeChanging == false)
        {
          using (DataView dataView = new DataView(this._dataTable_StylePage))
          {
            dataView.RowFilter = "IdSP = " + textEditIdSP.EditValue;
            if (dataView != null && dataView.Count == 1)
            {
              // As in the other icon handlers, unchecking also writes the row and sets RowState to
              // 1, so moving the selection away from this button also counts as a change to the
              // row.
              dataView[0]["ColorIconSP"] = radioButton_ColorIconSP_MIVEMEX.Checked == true ? "MIVEMEX" : "";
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
  }
}
