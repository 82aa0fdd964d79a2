/*
 * Builds one report page listing an item's section drawings as full-width rows of a 12-column
 * table: a header of item data, a line of group text read from a file, a grid of section drawings,
 * and a barcode and note row. The constructor fills these rows in order. Before it builds the
 * grid, it lays the table out once in a throwaway document to measure the header, because the grid
 * height is the page body height less that header. SectionRender draws only the section files
 * numbered sectnum to sectnum + QtaForPage - 1, so a caller can spread many sections over pages by
 * passing successive start numbers.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;

using DorraLor.FpReport.DataSources;

using BrareRel;
using FppTranslator;

using C1.C1Preview;
using System.Windows;
using DorraLor.FpReport.Config;

namespace DorraLor.FpReport.Reports
{
    /// <summary>
    /// The parameterized constructor starts from 5 rows and inserts three more; the last two rows
    /// then receive the section grid and the barcode and note row.
    /// </summary>
    public class RenderSectionsList : RenderTable
	{
        /// <summary>
        /// Column count of the outer table; every content row spans all of them, so each block gets
        /// the full report width.
        /// </summary>
        private const int TOT_COLS = 12;
        private DataSources.JobItemInfo _jobItemInfo;
		/// <summary>
		/// Set from the RENDERSECTIONS/PAGEOPTIONS config entry and used for every text cell built
		/// in this class.
		/// </summary>
		private int _currentRegularFontSize;
		/// <summary>
		/// Line width passed to each section drawing call.
		/// </summary>
		private int _currentRegularLineWidth;
		/// <summary>
		/// Computed in TablePageHeader.
		/// </summary>
		private int _notesRowHeight;
		public string TitleMessage = String.Empty;

        public RenderSectionsList()
        { }

        /// <summary>
        /// sectnum is the 1-based position, among all matching section files, of the first section
        /// drawn on this page, and QtaForPage is how many are drawn at most; dir is the folder
        /// searched for the section files.
        /// </summary>
        public RenderSectionsList(C1PrintDocument doc, DataSources.JobItemInfo jobItemInfo, int pgNo, int totPges, int QtaForPage, DirectoryInfo dir, int sectnum)
        : base(5, TOT_COLS)
        {
            // Must be assigned before TablePageHeader and DrawNoteBarcodeRow run, since both read
            // it.
            _jobItemInfo = jobItemInfo;

            DrawPageOptions row = ConfigRead.ReadPageDrawOpt("RENDERSECTIONS", "PAGEOPTIONS");

			_currentRegularFontSize = row.pageFontSize;
			_currentRegularLineWidth = row.pageLineDrawWidth;

            // tab title
            FppUtility.RepStyle.SetSectionHeaderTitleStyle(this, 0, true);

            CellStyle.ImageAlign.StretchHorz = true;
            CellStyle.ImageAlign.StretchVert = true;
            CellStyle.ImageAlign.BestFit = true;
            CellStyle.ImageAlign.AlignHorz = C1.C1Preview.ImageAlignHorzEnum.Center;

			// Stored for callers; this class does not place it in any cell.
			TitleMessage = FppTranslatorMsg.GetValue("DISEGNI_SEZIONI","");
            // tab header table
            Cells[2, 0].SpanCols = TOT_COLS;
            // Row 2 holds the item header table; its laid-out height later decides how tall the
            // section grid can be.
            Cells[2, 0].RenderObject = TablePageHeader();

            // gp list
            Rows.Insert(3);
            // Row 3 stays empty and carries a top separator line; row 4 holds the group text with
            // a bottom separator.
            Rows.Insert(4);
 
            Cells[4, 0].SpanCols = TOT_COLS;
            Cells[4, 0].Style.Borders.Bottom = FppUtility.RepStyle.GridLineSepSectionStyle;

            // The file name pads the item number to three digits, so item 7 reads gplist_007.txt
            // from the job's DXF folder; File.ReadAllText throws if the file is missing, which
            // aborts construction.
            string sGpList = System.IO.File.ReadAllText(Path.Combine(CurrentJob.FullDxfPath, "gplist_" + string.Format("{0:D3}{1}", _jobItemInfo.item, ".txt")));

            // The first character of the file is skipped and every "|" separator becomes " ** ",
            // so "|A|B" is shown as "A ** B". An empty file gives an empty line.
            FppUtility.RepStyle.SetCellStyle(Cells[4, 0], (sGpList.Length > 0 ? sGpList.Substring(1) : sGpList).Replace("|", " ** "), true, false, _currentRegularFontSize);
            Cells[3, 0].Style.Borders.Top = FppUtility.RepStyle.GridLineSepSectionStyle;

            // borders and paddings
            Cols[5].Style.Borders.Right = FppUtility.RepStyle.GridLineSepSectionStyle;
            Cols[7].CellStyle.Padding.Left = 1;
            Cols[0].CellStyle.Padding.Left = 1;

            // Adds a row before the last one, so the table ends in two empty rows for the section
            // grid and the note row.
            Rows.Insert(Rows.Count - 1);
			// Units are set to millimetres so the measured header bounds are in millimetres.
			C1PrintDocument measureDoc = new C1PrintDocument();
			measureDoc.Clear();
			measureDoc.DefaultUnit = UnitTypeEnum.Mm;
			measureDoc.ResolvedUnit = UnitTypeEnum.Mm;
			measureDoc.UseGdiPlusTextRendering = true;
			measureDoc.Body.Children.Add(this);
			// Generating lays out the content, which gives the header table a first fragment with
			// a position on the page.
			measureDoc.Generate();
	
			RectangleD rectBoundOnPage;
			rectBoundOnPage = new RectangleD();
			try
			{
				// Only the height of this rectangle is used later, by SectionRender.
				rectBoundOnPage = Cells[2, 0].RenderObject.FirstFragment.BoundsOnPage;
			}
			catch (Exception)
			{
				// If no fragment was produced, a fixed rectangle of height 28 lets the grid still
				// be sized.
				rectBoundOnPage = new	RectangleD(25.89, 35.89, 158.19, 28);
			}
			// Detaches the table so it can be added to the caller's document, then drops the
			// generated measurement pages.
			measureDoc.Body.Children.Remove(this);
			measureDoc.Clear();

            // section
            Cells[Rows.Count - 2, 0].SpanCols = TOT_COLS;
            // The grid goes in the second-to-last row and is sized to fill the body height left
            // below the measured header.
            Cells[Rows.Count - 2, 0].RenderObject = SectionRender(QtaForPage, doc, dir, sectnum, rectBoundOnPage);

            // barcode and note
            Cells[Rows.Count - 1, 0].SpanCols = TOT_COLS;
            Cells[Rows.Count - 1, 0].RenderObject = DrawNoteBarcodeRow();
        }

        #region tab. 1
        /// <summary>
        /// first page table
        /// </summary>
        /// <returns></returns>
        private RenderTable TablePageHeader()
        {
            // The RENDERSECTIONS/HEADERTABLE config decides which fields appear and where; each
            // entry fills a label cell at (row, col) and its value cell at (row, col + 1).
            List<CellDetailRP> guiDataList = DorraLor.FpReport.Config.ConfigRead.ReadCellDataRP("RENDERSECTIONS", "HEADERTABLE", false);
			TableDrawStSe rowCol = ConfigRead.ReadTabDrawDataStSe("RENDERSECTIONS", "HEADERTABLE");
			RenderTable page = new RenderTable(rowCol.tabRowCount,rowCol.tabColCount);

            page.Cols[0].Width = rowCol.tabFirstColwidth;
            // The item picture fills the first column across all header rows.
            page.Cells[0, 0].Image = _jobItemInfo.GetBitmap();
            page.Cells[0, 0].SpanRows = rowCol.tabRowCount;

			// Integer division drops the half. For example, row height 7 and 3 note rows give (7 /
			// 2) * 3 = 3 * 3 = 9.
			_notesRowHeight = (rowCol.tabRowHeight / 2) * rowCol.tabMaxNoteRows;
            foreach (CellDetailRP cellDetail in guiDataList)
            {
                string guiTitle = FppTranslatorMsg.GetValue(cellDetail.title,"");
				
				// Makes every translated label end with a colon unless it already has one.
				if (guiTitle.Contains(":") == false)
                {
					guiTitle += ":";
                }

                // For PEZZO the label becomes the translation of the key PEZZI_2, with no colon
                // added by this code.
                if (cellDetail.title == "PEZZO")
                {
                    guiTitle = "PEZZI_2";
                }

                FppUtility.RepStyle.SetBoldCellStyle(page.Cells[cellDetail.row, cellDetail.col], FppTranslatorMsg.GetValue(guiTitle,""), false, AlignHorzEnum.Default, _currentRegularFontSize, true);
                page.Rows[cellDetail.row].Height = rowCol.tabRowHeight;
				page.Cols[cellDetail.col].Width = cellDetail.colWidth ;
                string guiValue = string.Empty;

                // Titles not listed here leave the value cell empty.
                switch (cellDetail.title)
                {
                    case "VOCE_2":
                        guiValue = _jobItemInfo.item.ToString();
                        break;
                    case "TIPO":
                        guiValue = _jobItemInfo.label;
                        break;
                    case "PEZZO":
                        guiValue = _jobItemInfo.quantity.ToString();
                        break;

                    case "MISURE":
                        // Shown as length x height, each formatted by MeasurementUnits.
                        guiValue = String.Format("{0}x{1}", MeasurementUnits.FormatDistance(_jobItemInfo.length, true, false, -1, -1, false, false), MeasurementUnits.FormatDistance(_jobItemInfo.height, true, false, -1, -1, false, false));
                        break;
                    case "AREA":
                        guiValue = MeasurementUnits.FormatArea(_jobItemInfo.area, true, 2, 3);
                        break;
                    case "TRATTAMENTO":
                        guiValue = _jobItemInfo.externalTreatment + " " + _jobItemInfo.internalTreatment;
                        break;
                    case "DESCRIZIONE":
                        guiValue = _jobItemInfo.description;
						// This row gets twice the configured height, overriding the height set
						// just above.
						page.Rows[cellDetail.row].Height = rowCol.tabRowHeight * 2;
                        break;
                    case "SERIE":
                        guiValue = _jobItemInfo.GetFilteredProfileSeries('/');
                        break;
                    case "ACCESSORIO":
                        guiValue = _jobItemInfo.GetFilteredFittingsSeries();
                        break;
                    case "VETRO_2":
                        guiValue = _jobItemInfo.GetFilteredGlassesCodeTreat();
                        break;
                    case "PANNELLO_2":
                        guiValue = _jobItemInfo.GetFilteredPanelsCode();
						break;
                    case "VARIABILI":
                        guiValue = _jobItemInfo.GetFilteredVars();
                        break;
					case "COLORE_ACC":
						guiValue = _jobItemInfo.fitTreatment;
						break;
               }

				FppUtility.RepStyle.SetCellStyle(
                    page.Cells[cellDetail.row, cellDetail.col + 1], 
                    guiValue, 
                    false, 
                    cellDetail.isBackColoGrey,
					_currentRegularFontSize);
                    
				// Label and value columns both get the entry's colWidth; a later entry sharing a
				// column overwrites an earlier width.
				page.Cols[cellDetail.col + 1].Width = cellDetail.colWidth;
                page.Cells[cellDetail.row, cellDetail.col + 1].SpanCols = cellDetail.spanCol;

                // Reapplied on every pass with the same result; an empty config list leaves the
                // table's borders untouched.
                if (rowCol.tabShowBorder)
                {
                    page.Style.Borders.All = LineDef.Default;
                }
                else
                {
                    page.Style.Borders.All = LineDef.Empty;
                }
            }

            return page;
        }

        public RenderTable DrawNoteBarcodeRow()
        {
			// Reads the same config entry as the header, so this row has the same column count.
			TableDrawStSe rowCol = ConfigRead.ReadTabDrawDataStSe("RENDERSECTIONS", "HEADERTABLE");
			RenderTable noteBarcodeRow = new RenderTable(1, rowCol.tabColCount);

            //barcode
            FppUtility.RepStyle.SetCellBarCode(noteBarcodeRow.Cells[0, 0],_jobItemInfo.BarCode,_jobItemInfo.item,CurrentJob.JobIsOrder);
            noteBarcodeRow.Cols[0].Width = rowCol.tabBarcodeRowW;

			if (rowCol.tabShowNote)
			{
				//note
				FppUtility.RepStyle.SetBoldCellStyle(noteBarcodeRow.Cells[0, 1], FppTranslatorMsg.GetValue("NOTE",""), false, _currentRegularFontSize);
				FppUtility.RepStyle.SetCellStyle(noteBarcodeRow.Cells[0, 2], _jobItemInfo.note, false, false, _currentRegularFontSize);
				// The note text fills the columns after the label; with 6 columns it spans columns
				// 2 to 5.
				noteBarcodeRow.Cells[0, 2].SpanCols = rowCol.tabColCount - 2;
	
				noteBarcodeRow.Cells[0, 1].Style.TextAlignHorz = AlignHorzEnum.Right;
	
				noteBarcodeRow.Cols[1].Width = rowCol.tabNoteLabelW;
			}

            return noteBarcodeRow;
        }
        #endregion

        #region tab. 3
        /// <summary>
        /// section list, all!!
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="dir"></param>
        /// <returns></returns>
        /// 
        private RenderTable SectionRender(int QtaForPage, C1PrintDocument doc, DirectoryInfo dir, int sectnum, RectangleD rect)
        {
            // The grid is square with Q/2 + 1 cells per side; for QtaForPage 4 that gives 3 x 3 =
            // 9 cells, enough for the 4 drawings.
            int qCol = ((QtaForPage / 2) + 1);
            int qRow = ((QtaForPage / 2) + 1);
            RenderTable tableSection = new RenderTable(qCol, qRow);
            // Height left for the grid: first-page body height minus the header's measured height,
            // twice the footer height and the first-page header height.
            tableSection.Height = Template.Default(doc).BodyHeightFirstPage - rect.Height - doc.PageLayout.PageFooter.Height*2 - doc.PageLayouts.FirstPage.PageHeader.Height;
            tableSection.Width = (double)FppUtility.RepWidth;
            int i = 0;
			int c = 0;
			int r = 0;

			// Integer division; a font size of 10 gives a scale factor of 3.
			int scalefactor = _currentRegularFontSize/3; 

			// For item 12 the pattern is "_012_SECT*_H*"; the loop then keeps only names that also
			// contain "_H" and "PRN". .NET does not guarantee the order of GetFiles results, so
			// section numbering follows the order the directory returns.
			string fname = "_" + string.Format("{0:D3}", _jobItemInfo.item) + "_SECT*_H*";
			foreach (FileInfo file in dir.GetFiles(fname))
            {
                if (file.Name.Contains("_H") && file.Name.Contains("PRN"))
                {
                    i++;
                    // i counts every matching file before this check, so the first file is 1. With
                    // sectnum 5 and QtaForPage 4, files 5 to 8 are drawn.
                    if (i >= sectnum && i < (QtaForPage + sectnum))
                    {
                        RenderGraphics prnsection = new RenderGraphics();
						DxfDocument dxf = new DxfDocument();
						// Each drawing is sized to one grid cell, table width / qCol by table
						// height / qRow, truncated to whole units.
						dxf.DrawDXFProfileDirectly(prnsection.Graphics, 180, 0, (int)tableSection.Width.Value / qCol, (int)tableSection.Height.Value / qRow, file.FullName, false, false, false, 0, "", scalefactor,false, _currentRegularLineWidth, false);
                        RenderTable tableSection2 = new RenderTable(2, 1);
						tableSection2.Rows[0].Height = 5;
                        string name = file.FullName;
						// The caption is the translated SEZIONE word in upper case followed by the
						// two characters after the first "_SECT_" in the full path.
						int idstart = name.IndexOf("_SECT_")+6;
						tableSection2.Cells[0, 0].Style.TextAlignHorz = AlignHorzEnum.Left;
						tableSection2.Cells[0, 0].CellStyle.FontBold = true;
						tableSection2.Cells[0, 0].Style.FontName = FppUtility.RepStyle.RepFontName;
						tableSection2.Cells[0, 0].CellStyle.FontName = FppUtility.RepStyle.RepFontName;
						tableSection2.Cells[0, 0].Text = FppTranslatorMsg.GetValue("SEZIONE"," ").ToUpper()+name.Substring(idstart, 2);

                        tableSection2.Cells[1, 0].RenderObject = prnsection;

                        tableSection.Cells[r, c].RenderObject = tableSection2;
                        // Cells fill row by row: with qCol 3 the order is (0,0), (0,1), (0,2),
                        // (1,0). After the last column, c returns to 0 and r moves down.
                        if (c < qCol - 1)
                        {
                            c++;
                        }
                        else if ((c < qCol - 1) && r == qRow - 1)
                        {
                            r = 0;
                        }
                        else
                        {
                            if (c == qCol - 1 && r < qRow - 1)
                            {
                                c = 0;
                                r++;
                            }
                            else
                            {
                                r++;
                                c = 0;
                            }
                        }
                    }
                }
            }

            // Vertical section files come next; i, r and c carry over, so their numbering and grid
            // positions continue after the horizontal ones.
            fname = "_" + string.Format("{0:D3}", _jobItemInfo.item) + "_SECT*_V*";
            foreach (FileInfo file in dir.GetFiles(fname))
            {
                if (file.Name.Contains("_V") && file.Name.Contains("PRN"))
                {
                    i++;
                    if (i >= sectnum && i < (QtaForPage + sectnum))
                    {
                        RenderGraphics prnsection = new RenderGraphics();
						DxfDocument dxf = new DxfDocument();
						dxf.DrawDXFProfileDirectly(prnsection.Graphics, 180, 0, (int)tableSection.Width.Value / qCol, (int)tableSection.Height.Value / qRow, file.FullName, false, false, false, 0, "", scalefactor,false, _currentRegularLineWidth, false);
                        RenderTable tableSection2 = new RenderTable(2, 1);
						tableSection2.Rows[0].Height = 5;
                        string name = file.FullName;
						int idstart = name.IndexOf("_SECT_")+6;
						tableSection2.Cells[0, 0].Style.TextAlignHorz = AlignHorzEnum.Left;
						tableSection2.Cells[0, 0].CellStyle.FontBold = true;
						tableSection2.Cells[0, 0].Style.FontName = FppUtility.RepStyle.RepFontName;
						tableSection2.Cells[0, 0].CellStyle.FontName = FppUtility.RepStyle.RepFontName;
						tableSection2.Cells[0, 0].Text = FppTranslatorMsg.GetValue("SEZIONE"," ").ToUpper()+name.Substring(idstart, 2);

                        tableSection2.Cells[1, 0].RenderObject = prnsection;

                        tableSection.Cells[r, c].RenderObject = tableSection2;
                        if (c < qCol - 1)
                        {
                            c++;
                        }
                        else if ((c < qCol - 1) && r == qRow - 1)
                        {
                            r = 0;
                        }
                        else
                        {
                            if (c == qCol - 1 && r < qRow - 1)
                            {
                                c = 0;
                                r++;
                            }
                            else
                            {
                                r++;
                                c = 0;
                            }
                        }
                    }
                }
            }

            return tableSection;
        }
        #endregion    
    }
}
