/*
 * Builds the twelve-column table for the style-and-sections list page. It follows the same
 * sequence as the single style page: translated title, page header, a line of text from the
 * per-item list file, a layout pass to measure the header, then a picture and a note and barcode
 * row. It differs in three ways: the spacer row is 2 high, the picture is requested with the flag
 * set to false, and the picture cell is told to stretch.
 */
using System;
using System.Collections.Generic;
using BrareRel;
using C1.C1Preview;
using System.IO;
using FppFileManager;
using System.Linq.Expressions;
using System.Xml.Linq;
using DorraLor.FpReport.DataSources;

namespace DorraLor.FpReport.Reports
{
    public class RenderStyleAndSectionsList : RenderStyleAndSectionsBase
    {
        /// <summary>
        /// All full-width cells span this many columns, matching the count given to the base
        /// constructor.
        /// </summary>
        private const int TOT_COLS = 12;

        public RenderStyleAndSectionsList() { }

        public RenderStyleAndSectionsList(C1PrintDocument doc, JobItemInfo jobItemInfo, int pgNo, int totPges)
          : base(5, TOT_COLS)
        {
            _jobItemInfo = jobItemInfo;

            FppUtility.RepStyle.SetSectionHeaderTitleStyleTwoCol(this, 0, true);
            CellStyle.ImageAlign.StretchHorz = true;
            CellStyle.ImageAlign.StretchVert = true;
            CellStyle.ImageAlign.BestFit = true;
            CellStyle.ImageAlign.AlignHorz = C1.C1Preview.ImageAlignHorzEnum.Center;
            Cells[2, 0].SpanCols = TOT_COLS;
            Cells[2, 0].RenderObject = TablePageHeader();


            // The first message's ")" is replaced by " - " so the second message and the closing
            // ")" fall inside the same parentheses.
            if (_jobItemInfo.IsExternalView)
                Cells[0, 0].Text = " " + FppTranslator.FppTranslatorMsg.GetValue("VISTA_ESTERNA_QUOTE_SU_ALETTA_INTERNA", "").Replace(")", " - ") + FppTranslator.FppTranslatorMsg.GetValue("VETRI_INGOMBRO_MASSIMO", "") + ") ";
            else
                Cells[0, 0].Text = " " + FppTranslator.FppTranslatorMsg.GetValue("VISTA_INTERNA_QUOTE_SU_CAMERA_ESTERNA", "").Replace(")", " - ") + FppTranslator.FppTranslatorMsg.GetValue("VETRI_INGOMBRO_MASSIMO", "") + ") ";


            TitleMessage = FppTranslator.FppTranslatorMsg.GetValue("DISEGNI_STRUTTURE_SEZIONI", "");

            Rows.Insert(3);
            // Row 3 is the thin separator whose top border is set after measuring.
            Rows[3].Height = 2;
            Cells[3, 0].SpanCols = TOT_COLS;
            Cells[1, 0].SpanCols = TOT_COLS;
            #region Table Columns dimensioning
            Cols[0].Width = 15;
            Cols[1].Width = 36 + 4;
            Cols[2].Width = 15;
            Cols[3].Width = 10;
            Cols[4].Width = 16 + 4;
            Cols[5].Width = 1;
            Cols[6].Width = 1;
            Cols[10].Width = 18 + 7;
            Cols[11].Width = 10;
            #endregion
            #region insert vf list selected
            Rows.Insert(4);
            Cells[4, 0].SpanCols = TOT_COLS;
            Cells[4, 0].Style.Borders.Bottom = FppUtility.RepStyle.GridLineSepSectionStyle;
            // For item 12 the path ends in "gplist_012.txt" inside CurrentJob.FullDxfPath.
            var txtpath = Path.Combine(CurrentJob.FullDxfPath, "gplist_" + string.Format("{0:D3}{1}", _jobItemInfo.item, ".txt"));
            string fulltesto = "";
            if (File.Exists(txtpath))
            {
                fulltesto = File.ReadAllText(txtpath);
            }
            // An empty or missing file gives an empty cell. Otherwise the leading character is
            // skipped and each "|" is shown as " ** ".
            FppUtility.RepStyle.SetCellStyle(Cells[4, 0], fulltesto.Length > 0 ? fulltesto.Substring(1).Replace("|", " ** ") : "", true, false, _currentRegularFontSize);
            #endregion

            C1PrintDocument tempDoc = new C1.C1Preview.C1PrintDocument();
            tempDoc.Clear();
            tempDoc.DefaultUnit = C1.C1Preview.UnitTypeEnum.Millimeter;
            tempDoc.ResolvedUnit = C1.C1Preview.UnitTypeEnum.Millimeter;
            tempDoc.UseGdiPlusTextRendering = true;
            // The table is laid out once in a temporary millimetre document, after its text rows
            // are filled, so the measured header bounds reflect the final layout.
            tempDoc.Body.Children.Add(this);

            tempDoc.Generate();

            RectangleD styleRect = new RectangleD();
            try
            {
                styleRect = Cells[2, 0].RenderObject.FirstFragment.BoundsOnPage;
            }
            catch (Exception)
            {
                // This fallback rectangle is used when reading the header's first fragment throws.
                styleRect = new RectangleD(25.890, 35.890, 158.190, 28);
            }

            // The table is detached so it can be added to the caller's document.
            tempDoc.Body.Children.Remove(this);
            tempDoc.Clear();

            Cells[3, 0].Style.Borders.Top = FppUtility.RepStyle.GridLineSepSectionStyle;

            Cols[5].Style.Borders.Right = FppUtility.RepStyle.GridLineSepSectionStyle;

            // The new row goes before the last one. The picture goes in the second-to-last row,
            // and its stretch flags are set on both CellStyle and Style.
            Rows.Insert(Rows.Count - 1);

            Cells[Rows.Count - 2, 0].SpanCols = TOT_COLS;
            Cells[Rows.Count - 2, 0].RenderObject = RenderStyleSectionsPicture(doc, styleRect, false);
            Cells[Rows.Count - 2, 0].CellStyle.ImageAlign.StretchHorz = true;
            Cells[Rows.Count - 2, 0].Style.ImageAlign.StretchHorz = true;
            Cells[Rows.Count - 2, 0].CellStyle.ImageAlign.StretchVert = true;
            Cells[Rows.Count - 2, 0].Style.ImageAlign.StretchVert = true;




            Cells[Rows.Count - 1, 0].SpanCols = TOT_COLS;
            Cells[Rows.Count - 1, 0].RenderObject = DrawNoteBarcodeRow();
        }

    }
}
