/*
 * Builds a twelve-column report table that shows a translated view title, a page header, a line of
 * text read from a per-item list file, and a picture of style sections, followed by a note and
 * barcode row. The constructor sets the header and list rows first. It then lays the table out in
 * a temporary document to measure where the header cell lands. That measured rectangle sizes the
 * picture placed in the second-to-last row.
 */
using System;
using System.Collections.Generic;
using BrareRel;
using C1.C1Preview;
using System.IO;
using FppFileManager;
using System.Linq.Expressions;
using DorraLor.FpReport.DataSources;

namespace DorraLor.FpReport.Reports
{
    public class RenderStyle : RenderStyleAndSectionsBase
    {
        /// <summary>
        /// Every full-width cell spans TOT_COLS columns, so this value must match the column count
        /// passed to the base constructor.
        /// </summary>
        private const int TOT_COLS = 12;

        /// <summary>
        /// Initializes a new instance of the <see cref="RenderStyle" /> class.
        /// </summary>
        public RenderStyle() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="RenderStyle" /> class.
        /// </summary>
        /// <param name="doc">The doc.</param>
        /// <param name="jobItemInfo">The job item info.</param>
        /// <param name="pgNo">The pg no.</param>
        /// <param name="totPges">The tot pges.</param>
        public RenderStyle(C1PrintDocument doc, JobItemInfo jobItemInfo, int pgNo, int totPges)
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


            // The Replace turns ")" in the first message into " - ", and the appended text ends
            // with ")". Messages "(A)" and "B" give " (A - B) ".
            if (_jobItemInfo.IsExternalView)
                Cells[0, 0].Text = " " + FppTranslator.FppTranslatorMsg.GetValue("VISTA_ESTERNA_QUOTE_SU_ALETTA_INTERNA", "").Replace(")", " - ") + FppTranslator.FppTranslatorMsg.GetValue("VETRI_INGOMBRO_MASSIMO", "") + ") ";
            else
                Cells[0, 0].Text = " " + FppTranslator.FppTranslatorMsg.GetValue("VISTA_INTERNA_QUOTE_SU_CAMERA_ESTERNA", "").Replace(")", " - ") + FppTranslator.FppTranslatorMsg.GetValue("VETRI_INGOMBRO_MASSIMO", "") + ") ";


            TitleMessage = FppTranslator.FppTranslatorMsg.GetValue("DISEGNI_STRUTTURE_SEZIONI", "");

            // Inserting at index 3 pushes the later rows down, so the header cell set in row 2
            // keeps its place.
            Rows.Insert(3);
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

            Rows.Insert(4);
            Cells[4, 0].SpanCols = TOT_COLS;
            Cells[4, 0].Style.Borders.Bottom = FppUtility.RepStyle.GridLineSepSectionStyle;
            // The list file name is zero-padded to three digits: item 7 gives "gplist_007.txt"
            // under CurrentJob.FullDxfPath.
            var txtpath = Path.Combine(CurrentJob.FullDxfPath, "gplist_" + string.Format("{0:D3}{1}", _jobItemInfo.item, ".txt"));
            string fulltesto = "";
            if (File.Exists(txtpath))
            {
                fulltesto = File.ReadAllText(txtpath);
            }
            // A missing or empty file leaves the cell blank. Otherwise the first character is
            // dropped and "|" becomes " ** ", so "xA|B" shows "A ** B".
            FppUtility.RepStyle.SetCellStyle(Cells[4, 0], fulltesto.Length > 0 ? fulltesto.Substring(1).Replace("|", " ** ") : "", true, false, _currentRegularFontSize);

            C1PrintDocument tempDoc = new C1.C1Preview.C1PrintDocument();
            tempDoc.Clear();
            tempDoc.DefaultUnit = C1.C1Preview.UnitTypeEnum.Millimeter;
            tempDoc.ResolvedUnit = C1.C1Preview.UnitTypeEnum.Millimeter;
            tempDoc.UseGdiPlusTextRendering = true;
            // The table is generated in a throwaway millimetre document so the header cell's
            // position on the page can be read before the picture is built.
            tempDoc.Body.Children.Add(this);

            tempDoc.Generate();

            RectangleD styleRect = new RectangleD();
            try
            {
                styleRect = Cells[2, 0].RenderObject.FirstFragment.BoundsOnPage;
            }
            catch (Exception)
            {
                // If layout gave the header no fragment, reading its bounds throws, and this fixed
                // rectangle is used instead.
                styleRect = new RectangleD(25.890, 35.890, 158.190, 28);
            }

            // The table is removed from the temporary document so it can be placed in the real
            // document later.
            tempDoc.Body.Children.Remove(this);
            tempDoc.Clear();

            Cells[3, 0].Style.Borders.Top = FppUtility.RepStyle.GridLineSepSectionStyle;

            Cols[5].Style.Borders.Right = FppUtility.RepStyle.GridLineSepSectionStyle;
            Cols[7].CellStyle.Padding.Left = 1;
            Cols[0].CellStyle.Padding.Left = 1;

            // Inserting at Rows.Count - 1 adds a row before the last one. The new second-to-last
            // row gets the picture, with the flag set to true, and the last row gets the note and
            // barcode.
            Rows.Insert(Rows.Count - 1);
            Cells[Rows.Count - 2, 0].SpanCols = TOT_COLS;
            Cells[Rows.Count - 2, 0].RenderObject = RenderStyleSectionsPicture(doc, styleRect, true);
            Cells[Rows.Count - 1, 0].SpanCols = TOT_COLS;
            Cells[Rows.Count - 1, 0].RenderObject = DrawNoteBarcodeRow();
        }

    }
}
