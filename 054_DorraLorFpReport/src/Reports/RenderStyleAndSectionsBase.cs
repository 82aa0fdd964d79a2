/*
 * Provides shared parts for report pages that show an item's overall drawing with its section
 * drawings: a config-driven header table of item data, a barcode and note row, and a picture grid.
 * In that grid the main drawing sits at the top left, vertical sections take the right-hand
 * columns and horizontal sections take the bottom rows. Settings come from the RENDERSTYLESECTIONS
 * config entries and the FPProIni general options. _jobItemInfo must be assigned before any method
 * runs. TablePageHeader must run before RenderStyleSectionsPicture, because it sets
 * _notesRowHeight, which the picture subtracts from the available height.
 */
using System;
using System.IO;
using System.Windows;
using System.Collections.Generic;
using DorraLor.FpReport.DataSources;
using BrareRel;
using FppTranslator;
using C1.C1Preview;

using DorraLor.Core.FPPro;
using DorraLor.FpReport.Config;
using DorraLor.FpReport.Reports;

namespace DorraLor.FpReport.Reports
{
	/// <summary>
	/// take n cols of section drawings
	/// </summary>
	public class RenderStyleAndSectionsBase : RenderTable
	{
		/// <summary>
		/// Read by every method here but assigned by none of them; callers must set it first.
		/// </summary>
		public DataSources.JobItemInfo _jobItemInfo;
		public int _currentRegularFontSize;
		private int _currentRegularLineWidth;
		/// <summary>
		/// Stays 0 until TablePageHeader sets it, and RenderStyleSectionsPicture subtracts it from
		/// the row heights.
		/// </summary>
		public int _notesRowHeight;
		public string TitleMessage = String.Empty;
        
        public RenderStyleAndSectionsBase()
        { }

        /// <summary>
        /// Font size and line width come from the RENDERSTYLESECTIONS/PAGEOPTIONS config entry.
        /// </summary>
        public RenderStyleAndSectionsBase(int rowCount, int colCount)
			: base(rowCount, colCount)
		{
			DrawPageOptions pageOptRow = ConfigRead.ReadPageDrawOpt("RENDERSTYLESECTIONS", "PAGEOPTIONS");

			_currentRegularFontSize = pageOptRow.pageFontSize;
			_currentRegularLineWidth = pageOptRow.pageLineDrawWidth;
		}

		#region 1. header table for every page

		/// <summary>
		/// first page table
		/// </summary>
		/// <returns></returns>
		public RenderTable TablePageHeader()
		{
			// Each config entry places a label at (row, col) and its value at (row, col + 1); this
			// header has no picture column.
			List<CellDetailRP> guiDataList = ConfigRead.ReadCellDataRP("RENDERSTYLESECTIONS", "HEADERTABLE", false);
			TableDrawStSe rowCol = ConfigRead.ReadTabDrawDataStSe("RENDERSTYLESECTIONS", "HEADERTABLE");
			RenderTable page = new RenderTable(rowCol.tabRowCount, rowCol.tabColCount);

			// Half the configured row height, using integer division, times the maximum number of
			// note rows.
			_notesRowHeight = (rowCol.tabRowHeight / 2) * rowCol.tabMaxNoteRows;
			foreach (CellDetailRP cellDetail in guiDataList)
			{
				string guiTitle = FppTranslatorMsg.GetValue(cellDetail.title, "");
				
				// Appends a colon to labels that lack one; for PEZZO the key PEZZI_2 is translated
				// instead, with no colon added.
				if (guiTitle.Contains(":") == false)
                {
					guiTitle += ":";
                }

                if (cellDetail.title == "PEZZO")
                {
                    guiTitle = "PEZZI_2";
                }

				FppUtility.RepStyle.SetBoldCellStyle(page.Cells[cellDetail.row, cellDetail.col], FppTranslatorMsg.GetValue(guiTitle, ""), false, AlignHorzEnum.Default, _currentRegularFontSize, true);
				page.Rows[cellDetail.row].Height = rowCol.tabRowHeight;
				page.Cols[cellDetail.col].Width = cellDetail.colWidth;
				string guiValue = string.Empty;

				// Titles not listed leave the value empty. Unlike the sections-list page, the
				// external and internal finishes are separate fields here, and location is shown.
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
						guiValue = String.Format("{0}x{1}", MeasurementUnits.FormatDistance(_jobItemInfo.length, true, false, -1, -1, false, false), MeasurementUnits.FormatDistance(_jobItemInfo.height, true, false, -1, -1, false, false));
						break;
					case "AREA":
						guiValue = MeasurementUnits.FormatArea(_jobItemInfo.area, true, 2, 3);
						break;
					case "DESCRIZIONE":
						guiValue = _jobItemInfo.description;
						break;
                    case "ID_UBICAZIONE":
                        guiValue = _jobItemInfo.location.ToString();
                        break;
                    case "SERIE":
						guiValue = _jobItemInfo.GetFilteredProfileSeries('/');
                        break;
                    case "FINIT_ESTER":
                        guiValue = _jobItemInfo.externalTreatment;
                        break;
                    case "FINIT_INTER":
                        guiValue = _jobItemInfo.internalTreatment;
                        break;
					case "COLORE_ACC":
                        guiValue = _jobItemInfo.fitTreatment;
                        break;
                    case "VETRO_2":
						guiValue = _jobItemInfo.GetFilteredGlassesSeries();
                        break;
                    case "PANNELLO_2":
						guiValue = _jobItemInfo.GetFilteredPanelsSeries();
						break;
					case "VARIABILI":
						guiValue = _jobItemInfo.GetFilteredVars();
						break;
				}

				// The span is set before styling, and both columns of the pair take the entry's
				// colWidth.
				page.Cells[cellDetail.row, cellDetail.col + 1].SpanCols = cellDetail.spanCol;
				FppUtility.RepStyle.SetCellStyle(
					page.Cells[cellDetail.row, cellDetail.col + 1],
					guiValue,
					false,
					cellDetail.isBackColoGrey,
					_currentRegularFontSize);

                page.Cols[cellDetail.col + 1].Width = cellDetail.colWidth;
				
				// Reapplied on each pass; an empty config list leaves the borders untouched.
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
			TableDrawStSe rowCol = ConfigRead.ReadTabDrawDataStSe("RENDERSTYLESECTIONS","HEADERTABLE");
			RenderTable noteBarcodeRow = new RenderTable(1, rowCol.tabColCount);

			int postBarCode = 0;
			int postNote = 1;
			// Only the exact string "YES" enables the barcode, and it shifts the note cells one
			// column right. With 6 columns and a barcode, the label goes in column 1 and the text
			// spans columns 2 to 5; without it, the label is in column 0 and the text spans
			// columns 1 to 5.
			if (FPProIni.General.ShowBarCode == "YES")
			{
				//barcode
				FppUtility.RepStyle.SetCellBarCode(noteBarcodeRow.Cells[0, 0], _jobItemInfo.BarCode, _jobItemInfo.item, CurrentJob.JobIsOrder);
				noteBarcodeRow.Cols[0].Width = rowCol.tabBarcodeRowW;
				postBarCode++;
				postNote++;
			}

			if (rowCol.tabShowNote)
			{
				//note
				FppUtility.RepStyle.SetBoldCellStyle(noteBarcodeRow.Cells[0, postBarCode], FppTranslatorMsg.GetValue("NOTE", ""), false, _currentRegularFontSize);
				FppUtility.RepStyle.SetCellStyle(noteBarcodeRow.Cells[0, postNote], _jobItemInfo.note, false, false, _currentRegularFontSize);
				noteBarcodeRow.Cells[0, postNote].SpanCols = rowCol.tabColCount - postNote;

				noteBarcodeRow.Cells[0, postBarCode].Style.TextAlignHorz = AlignHorzEnum.Right;

				noteBarcodeRow.Cols[postBarCode].Width = rowCol.tabNoteLabelW;
			}

			return noteBarcodeRow;
		}

		#endregion

		#region 6 style

        /// <summary>
        /// rect is the measured header area, and only its height is used. When styleOnly is true,
        /// no section cells are drawn and the main drawing takes the whole grid.
        /// </summary>
        public RenderTable RenderStyleSectionsPicture(C1PrintDocument doc, RectangleD rect, bool styleOnly)
        {
            bool mirror = false;

            // Comma-separated list passed to the main drawing call; QUOTE is added when
            // ShowQuoteEnabled is on.
            string s_style_lmt_drw_done = "_MODEL,_PRM,_SECTLINE,LABEL,GPLABEL";
            if (FPProIni.General.ShowQuoteEnabled == true)
            {
                s_style_lmt_drw_done = "_MODEL,QUOTE,_PRM,_SECTLINE,LABEL,GPLABEL";
            }

            string dirname = Path.Combine(new string[] { CurrentJob.FullDxfPath });
            string fname = "_" + string.Format("{0:D3}", _jobItemInfo.item) + "_SECT*_V.PRN";
            // Counts vertical and then horizontal section files, including those in subfolders, to
            // decide how many grid columns and rows the sections take.
            int Qsectionsv = Directory.GetFiles(dirname, fname, SearchOption.AllDirectories).Length;
            fname = "_" + string.Format("{0:D3}", _jobItemInfo.item) + "_SECT*_H.PRN";
            int Qsectionsh = Directory.GetFiles(dirname, fname, SearchOption.AllDirectories).Length;
            int sectV = 1;
            int sectH = 1;
            int bodyHeight;
            // The first report page uses the first-page body height and later pages the default
            // body height.
            if (RendererCutList.CurrentRepPageNumber == 0)
            {
                bodyHeight = Template.Default(doc).BodyHeightFirstPage;
            }
            else
            {
                bodyHeight = Template.Default(doc).BodyHeightDefaultPage;
            }

            // bug fix - show only one section
            TableDrawImgStSe rowCol = ConfigRead.ReadTabDrawImgDataStSe("RENDERSTYLESECTIONS", "STYLESECTIONSPICTURE");
            // When only one kind of section exists and the config allows just one of that kind,
            // the grid is forced to 2 x 2.
            if ((Qsectionsv == 0 && Qsectionsh >= 1 && rowCol.tabHSectionsNum == 1) || (Qsectionsv >= 1 && Qsectionsh == 0 && rowCol.tabVSectionsNum == 1))
            {
                rowCol.tabColCount = 2;
                rowCol.tabRowCount = 2;
            }

            RenderTable tableStyleSections = new RenderTable(rowCol.tabRowCount, rowCol.tabColCount);
            if (mirror == true)
            {
                tableStyleSections.CellStyle.Borders.All = LineDef.Default;
                tableStyleSections.Style.Borders.All = LineDef.DefaultBold;
            }
            // Section counts are capped at the configured maxima.
            if (Qsectionsv > rowCol.tabVSectionsNum) Qsectionsv = rowCol.tabVSectionsNum;
            if (Qsectionsh > rowCol.tabHSectionsNum) Qsectionsh = rowCol.tabHSectionsNum;
            if (styleOnly)
            {
                Qsectionsv = 0;
                Qsectionsh = 0;
            }
            // Worked example: a 3 x 3 grid with one vertical and one horizontal section gives
            // sectH 2 and sectV 2, so the main drawing covers the top-left 2 x 2 cells, the
            // vertical section column 2 and the horizontal section row 2.
            sectH = rowCol.tabColCount - Qsectionsv;
            sectV = rowCol.tabRowCount - Qsectionsh;

            for (int r = 0; r < tableStyleSections.Rows.Count; r++)
            {
                // Rows split evenly the body height left after the header, the first-page header,
                // the footer and the notes area.
                tableStyleSections.Rows[r].Height = (bodyHeight - rect.Height - doc.PageLayouts.FirstPage.PageHeader.Height - doc.PageLayout.PageFooter.Height - _notesRowHeight) / rowCol.tabRowCount;
            }
            for (int r = 0; r < tableStyleSections.Cols.Count; r++)
            {
                tableStyleSections.Cols[r].Width = (double)(FppUtility.RepWidth / rowCol.tabColCount);
            }

			int scalefactor = _currentRegularFontSize/3;

            RenderGraphics prn = new RenderGraphics();
            // The main drawing is sized to the block of cells it spans.
            int prnWidth = (int)(tableStyleSections.Cols[0].Width.Value * sectH);
            int prnHeight = (int)(tableStyleSections.Rows[0].Height.Value * sectV);
            // The main drawing file is the item number padded to three digits, such as _012.PRN in
            // the job's DXF folder.
            string fpath = Path.Combine(CurrentJob.FullDxfPath, "_" + string.Format("{0:D3}{1}", _jobItemInfo.item, ".PRN"));
            DxfDocument dxf = new DxfDocument();
			dxf.DrawDXFProfileDirectly(prn.Graphics, 50, -100, prnWidth, prnHeight, fpath, false, false, false, 0, s_style_lmt_drw_done, scalefactor, mirror, _currentRegularLineWidth, false);
           
            tableStyleSections.Cells[0, 0].Style.ImageAlign.KeepAspectRatio = true;
            tableStyleSections.Cells[0, 0].CellStyle.ImageAlign.KeepAspectRatio = true;

            tableStyleSections.Cells[0, 0].RenderObject = prn;
            tableStyleSections.Cells[0, 0].Style.ImageAlign.AlignVert = ImageAlignVertEnum.Top;
            tableStyleSections.Cells[0, 0].Style.ImageAlign.AlignHorz = ImageAlignHorzEnum.Center;
            tableStyleSections.Cells[0, 0].SpanCols = sectH;
            tableStyleSections.Cells[0, 0].SpanRows = sectV;

            string folder = CurrentJob.FullDxfPath;
			DirectoryInfo di = new DirectoryInfo(folder);
            int v = 0;
            int h = 0;
            bool toltalV = false;
            bool toltalH = false;

			if (!styleOnly)
			{
				//extra section number
				if (_jobItemInfo.length > _jobItemInfo.height)
				{
					if (sectH < rowCol.tabColCount) sectH++;
				}
				else
				{
					if (sectV < rowCol.tabRowCount) sectV++;
				}


				// This scan is not recursive, unlike the counts above, and stops once both section
				// kinds reach their configured maxima.
				foreach (FileInfo fil in di.GetFiles())
				{
					if (toltalV && toltalH) break;

					fname = "_" + string.Format("{0:D3}", _jobItemInfo.item) + "_SECT";
					if (fil.Name.Contains(fname.ToString()))
					{
						// Horizontal section files with LEVEL in the name are skipped, and at most
						// Qsectionsh are placed.
						if (fil.Name.Contains("_H") && fil.Name.Contains("PRN") && !fil.Name.Contains("LEVEL") && toltalV == false && v < Qsectionsh)
						{
							// Horizontal sections fill rows from tabRowCount - Qsectionsh
							// downwards. The config must keep this index inside the grid.
							int numr = rowCol.tabRowCount - Qsectionsh + v;
							RenderGraphics prnSection = new RenderGraphics();
							int prnSectionWidth = (int)(tableStyleSections.Cols[0].Width.Value * sectH);
							int prnSectionHeight = (int)tableStyleSections.Rows[numr].Height.Value;
							DxfDocument dxfSection = new DxfDocument();
							dxfSection.DrawDXFProfileDirectly(prnSection.Graphics, 0, -90, prnSectionWidth, prnSectionHeight, fil.FullName, false, false, false, 0, "", scalefactor, mirror, _currentRegularLineWidth, true);

							tableStyleSections.Cells[numr, 0].Style.ImageAlign.BestFit = true;
							tableStyleSections.Cells[numr, 0].Style.ImageAlign.AlignHorz = ImageAlignHorzEnum.Center;
							tableStyleSections.Cells[numr, 0].RenderObject = prnSection;
							tableStyleSections.Cells[numr, 0].SpanCols = sectH;
							v++;
							// toltalV stops horizontal sections once v reaches the configured
							// horizontal maximum.
							if (v >= rowCol.tabHSectionsNum)
							{
								toltalV = true;
							}
						}

						// Vertical section files with LEVEL in the name are skipped, and at most
						// Qsectionsv are placed.
						if (fil.Name.Contains("_V") && fil.Name.Contains("PRN") && !fil.Name.Contains("LEVEL") && toltalH == false && h < Qsectionsv)
						{
							// Vertical sections fill columns from tabColCount - Qsectionsv to
							// the right, each spanning sectV rows from the top.
							int numc = rowCol.tabColCount - Qsectionsv + h;
							RenderGraphics prnSection = new RenderGraphics();
							int prnSectionWidth = (int)tableStyleSections.Cols[numc].Width.Value;
							int prnSectionHeight = (int)(tableStyleSections.Rows[0].Height.Value * sectV);
							DxfDocument dxfSection = new DxfDocument();
							dxfSection.DrawDXFProfileDirectly(prnSection.Graphics, 500, 0, prnSectionWidth, prnSectionHeight, fil.FullName, false, false, false, 0, "", scalefactor, mirror, _currentRegularLineWidth, true);

							tableStyleSections.Cells[0, numc].Style.ImageAlign.BestFit = true;
							tableStyleSections.Cells[0, numc].Style.ImageAlign.AlignHorz = ImageAlignHorzEnum.Center;
							tableStyleSections.Cells[0, numc].SpanRows = sectV;
							tableStyleSections.Cells[0, numc].RenderObject = prnSection;
							h++;
							// toltalH stops vertical sections once h reaches the configured
							// vertical maximum.
							if (h >= rowCol.tabVSectionsNum)
							{
								toltalH = true;
							}
						}
					}
				}
			}
            return tableStyleSections;
        }
		#endregion
	}
}
