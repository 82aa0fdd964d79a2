/*
 * Loads the stylepage rows into a tree list, copies the focused row into the detail editors,
 * handles the background image as a byte array kept in the picture editor's Tag, and appends new
 * rows with default values. selectStylePage chooses a fill routine by database type, binds the
 * result, then focuses the last node, which raises treeListStylePage_FocusedNodeChanged to load
 * that row into the editors. The three font-size lookups each get their own table of sizes 6 to
 * 98. New rows are added only to _dataTable_StylePage in memory, marked with RowState and RowAdded
 * set to 1. Every exception is caught and logged, and some are also shown in a message box.
 */
namespace FPOffer.Form {
	public partial class ConfStyle : DevExpress.XtraEditors.XtraForm {
		private void selectStylePage() {
			try {
				string strSQL = "";
				// Access rows come from the Access fill routine, while MySQL and MSSQL share
				// RiempiTabella_MSQL. Any other type matches no query, so _dataTable_StylePage
				// keeps its previous value, which may be null.
				switch (FPOffer.ConnectionUtility.ConnectDB.DBAttivo) {
				case Connection.DBType.Access:
					// The two constant columns give every loaded row RowState and RowAdded of 0,
					// unlike rows added by AddNewRow_DataTable_SP_Click, which get 1.
					strSQL = "SELECT IdSP, FKIdReportStyleSP, BackgroundImageSP, HeaderPageLabelFontSP, HeaderPageLabelFontSizeSP, HeaderPageLabelForeColorSP, HeaderPageLabelLocationXSP, HeaderPageLabelLocationYSP, HeaderPageLabelMultilineSP, FooterPageNumberFontSP, FooterPageNumberFontSizeSP, FooterPageNumberForeColorSP, FooterPageCompanyFontSP, FooterPageCompanyFontSizeSP, FooterPageCompanyForeColorSP, ColorIconSP, 0 AS RowState, 0 AS RowAdded FROM stylepage";
					_dataTable_StylePage = FPOffer.Connection_ACCESS.ConnectDB_ACCESS.RiempiTabella_ACCESS(_dataTable_StylePage, strSQL, true);
					break;
				case Connection.DBType.MySQL:
				case Connection.DBType.MSSQL:
					strSQL = "SELECT IdSP, FKIdReportStyleSP, BackgroundImageSP, HeaderPageLabelFontSP, HeaderPageLabelFontSizeSP, HeaderPageLabelForeColorSP, HeaderPageLabelLocationXSP, HeaderPageLabelLocationYSP, HeaderPageLabelMultilineSP, FooterPageNumberFontSP, FooterPageNumberFontSizeSP, FooterPageNumberForeColorSP, FooterPageCompanyFontSP, FooterPageCompanyFontSizeSP, FooterPageCompanyForeColorSP, ColorIconSP, 0 AS RowState, 0 AS RowAdded FROM stylepage";
					_dataTable_StylePage = FPOffer.ConnectionUtility.ConnectDB.RiempiTabella_MSQL(_dataTable_StylePage, strSQL, true);
					break;
				default:
					break;
				}
				// A null table skips binding, but the focus step below still runs against whatever
				// nodes the tree already holds.
				if (_dataTable_StylePage != null) {
					// BeginUpdate and EndUpdate wrap the rebinding so the tree redraws once. Empty
					// key and parent field names mean no parent-child links are built from the
					// data.
					this.treeListStylePage.BeginUpdate();
					this.treeListStylePage.RootValue = -1;
					this.treeListStylePage.KeyFieldName = "";
					this.treeListStylePage.ParentFieldName = "";
					this.treeListStylePage.DataSource = _dataTable_StylePage;
					// Each designer column's FieldName is replaced by the table's own spelling of
					// that column. The DataTable lookup ignores case when the name is unique, so a
					// designer name "idsp" becomes "IdSP". A column with no match in the table
					// throws and is skipped by the empty catch.
					foreach (DevExpress.XtraTreeList.Columns.TreeListColumn column in this.treeListStylePage.Columns) {
						try {
							column.FieldName = _dataTable_StylePage.Columns[column.FieldName].ColumnName;
						}
						catch (System.Exception) {
						}

					}
					this.treeListStylePage.BestFitColumns();
					this.treeListStylePage.EndUpdate();
				}
				// Setting FocusedNode to null first forces a real focus change, so the
				// focused-node handler refreshes the editors even when the last node was already
				// focused.
				if (treeListStylePage.Nodes.Count > 0) {
					this.treeListStylePage.FocusedNode = null;
					this.treeListStylePage.FocusedNode = this.treeListStylePage.Nodes[this.treeListStylePage.Nodes.Count - 1];
				}
			}
			catch (System.Exception ex) {
				FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
			}
		}
		/// <summary>
		/// The lookup shows DescReportStyle and stores IdReportStyle, and it preselects the first
		/// report style's id as a string. When _dataTable_ReportStyle is null, the lookup is left
		/// with no data source. A missing column makes the ColumnName access throw, and that
		/// exception is logged.
		/// </summary>
		private void fillLookUpEditFKIdReportStyleSP() {
			try {
				lookUpEditFKIdReportStyleSP.Properties.DataSource = null;
				if (_dataTable_ReportStyle != null) {
					lookUpEditFKIdReportStyleSP.Properties.DataSource = _dataTable_ReportStyle;
					lookUpEditFKIdReportStyleSP.Properties.DisplayMember = _dataTable_ReportStyle.Columns["DescReportStyle"].ColumnName;
					lookUpEditFKIdReportStyleSP.Properties.ValueMember = _dataTable_ReportStyle.Columns["IdReportStyle"].ColumnName;
					if (_dataTable_ReportStyle.Rows.Count > 0) {
						lookUpEditFKIdReportStyleSP.EditValue = _dataTable_ReportStyle.Rows[0]["IdReportStyle"].ToString();
					}
				}
			}
			catch (System.Exception ex) {
				FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
			}
		}
		/// <summary>
		/// The loop adds 93 rows, sizes 6 through 98 inclusive, and the first one, 6, is
		/// preselected. The column is named TitleFontSizeSCF, and the other two size lookups use
		/// the same name.
		/// </summary>
		private void fillLookUpEditHeaderPageLabelFontSizeSP() {
			try {
				lookUpEditHeaderPageLabelFontSizeSP.Properties.DataSource = null;
				System.Data.DataTable dataTableFontSize = new System.Data.DataTable();
				dataTableFontSize.Columns.Add("TitleFontSizeSCF", typeof(int));
				System.Data.DataRow row;
				for (int i = 6; i <= 98; i++) {
					row = dataTableFontSize.NewRow();
					row["TitleFontSizeSCF"] = i;
					dataTableFontSize.Rows.Add(row);
				}
				if (dataTableFontSize != null) {
					lookUpEditHeaderPageLabelFontSizeSP.Properties.DataSource = dataTableFontSize;
					lookUpEditHeaderPageLabelFontSizeSP.Properties.DisplayMember = dataTableFontSize.Columns["TitleFontSizeSCF"].ColumnName;
					lookUpEditHeaderPageLabelFontSizeSP.Properties.ValueMember = dataTableFontSize.Columns["TitleFontSizeSCF"].ColumnName;
					if (dataTableFontSize.Rows.Count > 0) {
						lookUpEditHeaderPageLabelFontSizeSP.EditValue = dataTableFontSize.Rows[0]["TitleFontSizeSCF"].ToString();
					}
				}
			}
			catch (System.Exception ex) {
				FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
			}
		}
		/// <summary>
		/// Despite its name, this fills lookUpEditFooterPageNumberFontSizeSP, using its own new
		/// table with the same 6 to 98 range.
		/// </summary>
		private void fillLookUpEditHeaderPageValueFontSizeSP() {
			try {
				lookUpEditFooterPageNumberFontSizeSP.Properties.DataSource = null;
				System.Data.DataTable dataTableFontSize = new System.Data.DataTable();
				dataTableFontSize.Columns.Add("TitleFontSizeSCF", typeof(int));
				System.Data.DataRow row;
				for (int i = 6; i <= 98; i++) {
					row = dataTableFontSize.NewRow();
					row["TitleFontSizeSCF"] = i;
					dataTableFontSize.Rows.Add(row);
				}
				if (dataTableFontSize != null) {
					lookUpEditFooterPageNumberFontSizeSP.Properties.DataSource = dataTableFontSize;
					lookUpEditFooterPageNumberFontSizeSP.Properties.DisplayMember = dataTableFontSize.Columns["TitleFontSizeSCF"].ColumnName;
					lookUpEditFooterPageNumberFontSizeSP.Properties.ValueMember = dataTableFontSize.Columns["TitleFontSizeSCF"].ColumnName;
					if (dataTableFontSize.Rows.Count > 0) {
						lookUpEditFooterPageNumberFontSizeSP.EditValue = dataTableFontSize.Rows[0]["TitleFontSizeSCF"].ToString();
					}
				}
			}
			catch (System.Exception ex) {
				FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
			}
		}
		/// <summary>
		/// Fills lookUpEditFooterPageCompanyFontSizeSP with its own new 6 to 98 size table.
		/// </summary>
		private void filllookUpEditFooterPageValueFontSizeSP() {
			try {
				lookUpEditFooterPageCompanyFontSizeSP.Properties.DataSource = null;
				System.Data.DataTable dataTableFontSize = new System.Data.DataTable();
				dataTableFontSize.Columns.Add("TitleFontSizeSCF", typeof(int));
				System.Data.DataRow row;
				for (int i = 6; i <= 98; i++) {
					row = dataTableFontSize.NewRow();
					row["TitleFontSizeSCF"] = i;
					dataTableFontSize.Rows.Add(row);
				}
				if (dataTableFontSize != null) {
					lookUpEditFooterPageCompanyFontSizeSP.Properties.DataSource = dataTableFontSize;
					lookUpEditFooterPageCompanyFontSizeSP.Properties.DisplayMember = dataTableFontSize.Columns["TitleFontSizeSCF"].ColumnName;
					lookUpEditFooterPageCompanyFontSizeSP.Properties.ValueMember = dataTableFontSize.Columns["TitleFontSizeSCF"].ColumnName;
					if (dataTableFontSize.Rows.Count > 0) {
						lookUpEditFooterPageCompanyFontSizeSP.EditValue = dataTableFontSize.Rows[0]["TitleFontSizeSCF"].ToString();
					}
				}
			}
			catch (System.Exception ex) {
				FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
			}
		}
		/// <summary>
		/// The chosen file is shown in the editor, and its bytes from setImage go into Tag, which
		/// is where the save button and the row loader look for the image. If FromFile or setImage
		/// throws, neither Image nor Tag changes.
		/// </summary>
		private void simpleButtonBackgroundImageSP_Click(object sender, System.EventArgs e) {
			try {
				System.Drawing.Image img = System.Drawing.Image.FromFile(FPOffer.Utility.CommonEvents.OpenFileDialog_SelectPicture(BRISATO.RestoreRisorseEsterne.ForlderName.Page_Form));
				byte[] bytImage = setImage(img);
				this.pictureEditBackgroundImageSP.Image = img;
				this.pictureEditBackgroundImageSP.Tag = bytImage;
			}
			catch (System.Exception ex) {
				FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
			}
		}
		/// <summary>
		/// The exported image is rebuilt from the bytes in Tag, not taken from the displayed Image.
		/// Nothing happens unless Tag holds exactly a byte[] that decodes to a non-null image.
		/// </summary>
		private void simpleButtonSave_Click(object sender, System.EventArgs e) {
			try {
				if (pictureEditBackgroundImageSP.Tag != null) {
					if (pictureEditBackgroundImageSP.Tag.GetType().Equals(typeof(byte[]))) {
						System.Drawing.Image img = FPOffer.Utility.Utility.getImageFromByteArray((byte[])pictureEditBackgroundImageSP.Tag);
						if (img != null) {
							System.Windows.Forms.SaveFileDialog saveDialog = new System.Windows.Forms.SaveFileDialog();
							saveDialog.Filter = "JPG|*.jpg";
							saveDialog.InitialDirectory = BRISATO.RestoreRisorseEsterne._PATH_FOLDER_PAGE;
							saveDialog.AddExtension = true;
							saveDialog.FileName = "StylePage";
							if (saveDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
								img.Save(saveDialog.FileName);
								System.Windows.Forms.MessageBox.Show("Salvataggio effettuato con successo!");
							}
						}
					}
				}
			}
			catch (System.Exception ex) {
				// Unlike most handlers here, a failure is shown to the user as well as logged.
				System.Windows.Forms.MessageBox.Show(ex.Message);
				FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
			}
		}
		/// <summary>
		/// Clearing Tag as well as Image makes the save button do nothing until a new image is
		/// chosen or a row is focused.
		/// </summary>
		private void simpleButtonNULLBackgroundImageSP_Click(object sender, System.EventArgs e) {
			try {
				this.pictureEditBackgroundImageSP.Image = null;
				this.pictureEditBackgroundImageSP.Tag = null;
			}
			catch (System.Exception ex) {
				FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
			}
		}
		/// <summary>
		/// _treeListStylePage_FocusedNodeChanging is true only while this handler copies row values
		/// into the editors. It is reset after the try block, so it also goes back to false when an
		/// exception is caught and logged.
		/// </summary>
		private void treeListStylePage_FocusedNodeChanged(object sender, DevExpress.XtraTreeList.FocusedNodeChangedEventArgs e) {
			_treeListStylePage_FocusedNodeChanging = true;
			try {
				if (e.Node != null) {
					// Each value is read from the focused node by the designer column's
					// AbsoluteIndex, so the tree columns must exist even if they are hidden.
					textEditIdSP.EditValue = treeListStylePage.FocusedNode.GetValue(IdSP.AbsoluteIndex);
					lookUpEditFKIdReportStyleSP.EditValue = treeListStylePage.FocusedNode.GetValue(FKIdReportStyleSP.AbsoluteIndex);
					// Tag receives the raw cell value. The picture is decoded only when that value
					// is a byte[], and it is cleared only when the value is null.
					pictureEditBackgroundImageSP.Tag = treeListStylePage.FocusedNode.GetValue(BackgroundImageSP.AbsoluteIndex);
					if (treeListStylePage.FocusedNode.GetValue(BackgroundImageSP.AbsoluteIndex) != null) {
						if (treeListStylePage.FocusedNode.GetValue(BackgroundImageSP.AbsoluteIndex).GetType().Equals(typeof(byte[]))) {
							pictureEditBackgroundImageSP.Image = FPOffer.Utility.Utility.getImageFromByteArray((byte[])treeListStylePage.FocusedNode.GetValue(BackgroundImageSP.AbsoluteIndex));
						}
					}
					else {
						pictureEditBackgroundImageSP.Image = null;
					}
					fontEditHeaderPageLabelFontSP.EditValue = treeListStylePage.FocusedNode.GetValue(HeaderPageLabelFontSP.AbsoluteIndex);
					// Convert.ToInt32 turns the stored size into an int, which is the type of the
					// lookup's value column. A null value gives 0, which matches no entry in the
					// list.
					lookUpEditHeaderPageLabelFontSizeSP.EditValue = System.Convert.ToInt32(treeListStylePage.FocusedNode.GetValue(HeaderPageLabelFontSizeSP.AbsoluteIndex));
					// Colours are stored as packed ARGB integers and rebuilt with Color.FromArgb.
					// A null value leaves the colour editor showing the previous row's colour.
					if (treeListStylePage.FocusedNode.GetValue(HeaderPageLabelForeColorSP.AbsoluteIndex) != null) {
						colorEditHeaderPageLabelForeColorSP.Color = System.Drawing.Color.FromArgb(System.Convert.ToInt32(treeListStylePage.FocusedNode.GetValue(HeaderPageLabelForeColorSP.AbsoluteIndex)));
					}
					spinEditHeaderPageLabelLocationXSP.EditValue = treeListStylePage.FocusedNode.GetValue(HeaderPageLabelLocationXSP.AbsoluteIndex);
					spinEditHeaderPageLabelLocationYSP.EditValue = treeListStylePage.FocusedNode.GetValue(HeaderPageLabelLocationYSP.AbsoluteIndex);
					// object.Equals compares type as well as value, so only a cell holding the
					// string "1" checks the box, and any other value or type unchecks it.
					if (treeListStylePage.FocusedNode.GetValue(HeaderPageLabelMultilineSP.AbsoluteIndex).Equals("1")) {
						checkEditHeaderPageLabelMultilineSP.Checked = true;
					}
					else {
						checkEditHeaderPageLabelMultilineSP.Checked = false;
					}
					fontEditFooterPageNumberFontSP.EditValue = treeListStylePage.FocusedNode.GetValue(FooterPageNumberFontSP.AbsoluteIndex);
					lookUpEditFooterPageNumberFontSizeSP.EditValue = System.Convert.ToInt32(treeListStylePage.FocusedNode.GetValue(FooterPageNumberFontSizeSP.AbsoluteIndex));
					if (treeListStylePage.FocusedNode.GetValue(FooterPageNumberForeColorSP.AbsoluteIndex) != null) {
						colorEditFooterPageNumberForeColorSP.Color = System.Drawing.Color.FromArgb(System.Convert.ToInt32(treeListStylePage.FocusedNode.GetValue(FooterPageNumberForeColorSP.AbsoluteIndex)));
					}
					fontEditFooterPageCompanyFontSP.EditValue = treeListStylePage.FocusedNode.GetValue(FooterPageCompanyFontSP.AbsoluteIndex);
					lookUpEditFooterPageCompanyFontSizeSP.EditValue = System.Convert.ToInt32(treeListStylePage.FocusedNode.GetValue(FooterPageCompanyFontSizeSP.AbsoluteIndex));
					if (treeListStylePage.FocusedNode.GetValue(FooterPageCompanyForeColorSP.AbsoluteIndex) != null) {
						colorEditFooterPageCompanyForeColorSP.Color = System.Drawing.Color.FromArgb(System.Convert.ToInt32(treeListStylePage.FocusedNode.GetValue(FooterPageCompanyForeColorSP.AbsoluteIndex)));
					}
					// The listed icon buttons are cleared before the stored name is matched.
					radioButton_ColorIconSP_ARANCIO.Checked = false;
					radioButton_ColorIconSP_AZZURRO.Checked = false;
					radioButton_ColorIconSP_GRIGIO.Checked = false;
					radioButton_ColorIconSP_VERDE.Checked = false;
					radioButton_ColorIconSP_VIOLA.Checked = false;
					radioButton_ColorIconSP_MIVEMEX.Checked = false;
					// The stored name is upper-cased, so "Verde" and "VERDE" select the same
					// button. A name matching no case checks no button.
					switch (treeListStylePage.FocusedNode.GetValue(ColorIconSP.AbsoluteIndex).ToString().ToUpper()) {
						case "ARANCIO":
							radioButton_ColorIconSP_ARANCIO.Checked = true;
							break;
						case "AZZURRO":
							radioButton_ColorIconSP_AZZURRO.Checked = true;
							break;
						case "GRIGIO":
							radioButton_ColorIconSP_GRIGIO.Checked = true;
							break;
						case "NERO":
							radioButton_ColorIconSP_NERO.Checked = true;
							break;
						case "VERDE":
							radioButton_ColorIconSP_VERDE.Checked = true;
							break;
						case "VIOLA":
							radioButton_ColorIconSP_VIOLA.Checked = true;
							break;
						case "MIVEMEX":
							radioButton_ColorIconSP_MIVEMEX.Checked = true;
							break;
					}
				}
			}
			catch (System.Exception ex) {
				FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
			}
			_treeListStylePage_FocusedNodeChanging = false;
		}
		/// <summary>
		/// MAX(IdSP) is always read through RiempiTabella_MSQL, whatever database type is active.
		/// On an empty table MAX yields no value, TryParse leaves 0, and the result is "1". After
		/// an error the method returns "0".
		/// </summary>
		private string getNewIdSP() {
			string maxID = "0";
			try {
				string strSQL = "SELECT MAX(IdSP) AS LastIdSP FROM stylepage";
				System.Data.DataTable dataTableSP = new System.Data.DataTable();
				dataTableSP = FPOffer.ConnectionUtility.ConnectDB.RiempiTabella_MSQL(dataTableSP, strSQL, true);
				if (dataTableSP != null && dataTableSP.Rows.Count > 0) {
					int intLastIdSP = 0;
					System.Int32.TryParse(dataTableSP.Rows[0]["LastIdSP"].ToString(), out intLastIdSP);
					intLastIdSP++;
					maxID = intLastIdSP.ToString();
				}
			}
			catch (System.Exception ex) {
				System.Windows.Forms.MessageBox.Show(ex.Message);
				FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
			}
			return maxID;
		}
		private void AddNewRow_DataTable_SP_Click(object sender, System.EventArgs e) {
			try {
				if (_dataTable_StylePage != null) {
					System.Data.DataRow newRow = _dataTable_StylePage.NewRow();
					// The new id is the highest IdSP in the table plus one, so with ids 1, 2 and 5
					// loaded the new row gets IdSP 6.
					object maxIdSP = _dataTable_StylePage.Compute("MAX(IdSP)", "");
					// An empty table makes Compute return DBNull, so the first added row gets IdSP
					// 1.
					newRow["IdSP"] = ((maxIdSP == null || maxIdSP == System.DBNull.Value) ? 0 : System.Convert.ToInt32(maxIdSP)) + 1;
					// The foreign key comes from the current report-style selection, which is the
					// first report style right after fillLookUpEditFKIdReportStyleSP runs, unless
					// the user has changed it.
					newRow["FKIdReportStyleSP"] = lookUpEditFKIdReportStyleSP.EditValue;
					newRow["BackgroundImageSP"] = null;
					// These defaults match what the focused-node handler reads back: font names as
					// strings, sizes that fall within the 6 to 98 lookup range, and colours as
					// ARGB integers.
					newRow["HeaderPageLabelFontSP"] = "Tahoma";
					newRow["HeaderPageLabelFontSizeSP"] = 8;
					newRow["HeaderPageLabelForeColorSP"] = -16777216;
					newRow["FooterPageNumberFontSP"] = "Tahoma";
					newRow["FooterPageNumberFontSizeSP"] = 10;
					newRow["FooterPageNumberForeColorSP"] = 16777216;
					newRow["FooterPageCompanyFontSP"] = "Tahoma";
					newRow["FooterPageCompanyFontSizeSP"] = 8;
					newRow["FooterPageCompanyForeColorSP"] = 16777216;
					newRow["HeaderPageLabelLocationXSP"] = 0;
					newRow["HeaderPageLabelLocationYSP"] = 40;
					newRow["HeaderPageLabelMultilineSP"] = false;
					newRow["ColorIconSP"] = "MIVEMEX";
					// Setting RowState and RowAdded to 1 separates this row from loaded rows,
					// which carry 0. The row only goes into the bound table here and is not
					// written to the database.
					newRow["RowState"] = 1;
					newRow["RowAdded"] = 1;
					_dataTable_StylePage.Rows.Add(newRow);
					System.Windows.Forms.MessageBox.Show("Aggiunta nuovo record tabella StylePage effettuato con successo!!!", "INFO", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
				}
			}
			catch (System.Exception ex) {
				System.Windows.Forms.MessageBox.Show("Aggiunta nuovo record tabella StyleCoverFront fallito!!!", "ERROR", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
				FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
			}
		}
	}
}
