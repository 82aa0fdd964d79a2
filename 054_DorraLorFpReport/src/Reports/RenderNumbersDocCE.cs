/*
 * Builds one page per item label in a C1 print document: a header with the item's bitmap, its data
 * and a logo, followed by a row of character boxes for each string QueryHandler.GetMatMobCe
 * returns for that label. The constructor reads the page layout config, lays out all rows through
 * RenderPage and then appends this table to the document body. RenderPage fills the table one row
 * at a time, using DrawFirstPart (which calls LoadItemData) for the header and DrawSecondPart for
 * each box row. An exception is logged and leaves the table as far as it got.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using C1.C1Preview;
using DorraLor.FpPro.Dal_m;
using DorraLor.FpReport.Config;
using DorraLor.FpReport.Utilities;
using FppTranslator;

namespace DorraLor.FpReport.Reports
{
    class RenderNumbersDocCE : RenderBasePageDocCE
    {
        private DocCeItemNumbersCfg _cfgPage;
        
        /// <summary>
        /// Only the keys are used: each key is one label and gets its own page, in the dictionary's
        /// enumeration order.
        /// </summary>
        private Dictionary<string, string> _itemsLabels = new Dictionary<string, string>();
        /// <summary>
        /// Searched by label in DrawFirstPart, where only the first matching item is shown in the
        /// header.
        /// </summary>
        public List<DataSources.JobItemInfo> _jobItems = new List<DataSources.JobItemInfo>();
        
        
        public RenderNumbersDocCE() { }
        public RenderNumbersDocCE(C1PrintDocument doc, List<DataSources.JobItemInfo> jobItems, String jobName, Utilities.FpReportParamObject fprpo, DocumentCePageCfg dcpf)
            : base(doc, 2, 1, fprpo.DocCEReference, dcpf)
        {
            _itemsLabels = fprpo.DictJobItemsLabelAltDescr;
            _jobItems = jobItems;
            _jobName = jobName;
            // Must be read before RenderPage, since every drawing method takes its row heights and
            // column widths from this config.
            _cfgPage = ConfigRead.ReadItemNumDocCePageCfg();

            RenderPage();
            // Added only once all rows exist, so the document receives the finished table.
            doc.Body.Children.Add(this);
        }
        private void RenderPage()
        {
            try
            {
                // row is the next table row to fill; pageCnt counts labels handled so far, so the
                // last label can be recognised.
                Int32 row = 0;
                Int32 pageCnt = 1;
                foreach (string label in _itemsLabels.Keys)
                {
                    Cells[row, 0].RenderObject = DrawFirstPart(label);
                    Rows[row].Height = _cfgPage.BitmapH;

                    // Each Rows.Count++ paired with row++ opens a fresh row; here the header is
                    // followed by a blank spacer row.
                    Rows.Count++;
                    row++;
                    Cells[row, 0].Text = " ";
                    Rows.Count++;
                    row++;

                    List<string> matMob = QueryHandler.GetMatMobCe(_jobName, label);
                    if (matMob.Count > 0)
                    {

                        int single = 1;

                        foreach (string s in matMob)
                        {

                            Cells[row, 0].RenderObject = DrawSecondPart(s, ref row, single);

                            // Spacers go only between box rows: with 3 strings, single becomes 2
                            // and 3 after the first two (both at most 3, so spacers are added) and
                            // 4 after the last (no spacer).
                            ++single;
                            if (single <= matMob.Count)
                            {
                                Rows.Count++;
                                row++;
                                Cells[row, 0].Text = " ";
                                Rows.Count++;
                                row++;
                            }
                        }
                    }
                    else
                    {
                        // A label with no strings still gets one box row, numbered 1 and all
                        // blank.
                        Cells[row, 0].RenderObject = DrawSecondPart(string.Empty, ref row, 1);
                    }
                    // Every label except the last ends with a page break on its final row and a
                    // new row, so no empty page follows the last label.
                    if (pageCnt != _itemsLabels.Keys.Count)
                    {
                        Cells[row, 0].RenderObject.BreakAfter = BreakEnum.Page;
                        Rows.Count++;
                        row++;
                        pageCnt++;
                    }
                }
            }
            catch (Exception ex) { LogUtils.WriteLogException("(RenderNumbersDocCE) RenderPage" + " - EXCEPTION: " + ex.Message); }
        }
        
        private RenderTable DrawFirstPart(string label)
        {
            RenderTable part1 = new RenderTable(3, 2);

            try
            {
                part1.Cols[0].Width = _cfgPage.HeadBmpColW;
                // If no item carries this label, tempList[0] throws, the exception is logged and
                // the partly filled header is returned.
                List<DataSources.JobItemInfo> tempList = _jobItems.Where(x => x.label == label).ToList();

                // The item number is padded to 8 digits, e.g. item 42 loads 00000042.bmp from the
                // job's temporary bitmap folder.
                RenderImage img = new RenderImage(Image.FromFile(Path.Combine(CurrentJob.FullTempPathBitmap, string.Format("{0:D8}{1}", tempList[0].item, ".bmp"))));
                part1.Cells[0, 0].RenderObject = img;

                // The bitmap cell spans 3 rows, so the first row is given a third of the
                // configured bitmap height.
                part1.Rows[0].Height = _cfgPage.BitmapH/3;
                part1.Cells[0, 0].SpanRows = 3;

                part1.Cells[0, 0].Style.ImageAlign.AlignHorz = ImageAlignHorzEnum.Center;
                part1.Cells[0, 0].Style.ImageAlign.KeepAspectRatio = true;

                part1.Cols[1].Width = _cfgPage.HeadDataColW;
                part1.Cells[0, 1].RenderObject = LoadItemData(tempList[0]);

                part1.Cols[2].Width = _cfgPage.HeadImgColW;
                RenderImage logo2 = GetImageLogo(LogoNum.SecondLogo);
                part1.Cells[0, 2].RenderObject = logo2;
                part1.Cells[0, 2].Style.ImageAlign.AlignHorz = ImageAlignHorzEnum.Center;
                part1.Cells[0, 2].Style.ImageAlign.BestFit = true;

                // The logo spans the top 2 rows of the right-hand column and is scaled to fit its
                // cell.
                part1.Cells[0, 2].SpanRows = 2;

                return part1;
            }
            catch (Exception ex) { LogUtils.WriteLogException("(RenderNumbersDocCE) DrawFirstPart" + " - EXCEPTION: " + ex.Message); }
            return part1;
        }

        private RenderTable DrawSecondPart(string label,ref int currRow, int index)
        {
            // One row of 15 cells: the first holds the box number, the other 14 hold one character
            // each.
            RenderTable part2 = new RenderTable(1 , 15);
            
            part2.CellStyle.Borders.All = LineDef.Default;
            part2.Style.TextAlignVert = AlignVertEnum.Center;
            part2.Style.FontBold = true;
            part2.CellStyle.TextIndent = 3;
            part2.Rows[0].Height = _cfgPage.MatrTabRowH;

            try
            {
                string toAdd = string.Empty;
                char[] wordChars = label.ToCharArray();
                if (string.IsNullOrEmpty(label))
                {
                    toAdd = " ";
                }
                part2.Cols[0].Width = _cfgPage.MatrTabCol1W;
                part2.Cells[0, 0].Text = index.ToString();

                for (int cols = 1; cols < part2.Cols.Count; cols++)
                {
                    if (!string.IsNullOrEmpty(label))
                    {
                        // Characters beyond the 14th are dropped and shorter strings are padded,
                        // e.g. "AB12" fills 4 cells and leaves 10 holding a space.
                        toAdd = cols - 1 < wordChars.Length ? wordChars[cols - 1].ToString() : " ";
                    }
                    part2.Cells[0, cols].Text = toAdd; 
                    part2.Cols[cols].Width = _cfgPage.MatrTabColsW;
                }

                return part2;
            }
            catch (Exception ex) { LogUtils.WriteLogException("(RenderNumbersDocCE) DrawSecondPart" + " - EXCEPTION: " + ex.Message); }

            return part2;
        }
        private RenderTable LoadItemData(DataSources.JobItemInfo item)
        {
            RenderTable part1 = new RenderTable(3, 2);
            try
            {
                part1.Style.FontSize = _cfgPage.HeadDataFontSize;
                part1.CellStyle.FontSize = _cfgPage.HeadDataFontSize;
                part1.Cols[0].Width = _cfgPage.HeadDataColW / 3;
                // The caption column gets one third of the data column width and the value column
                // two thirds.
                part1.Cols[1].Width = (_cfgPage.HeadDataColW / 3) * 2;

                part1.Cols[0].Style.FontBold = true;
                part1.Cols[0].CellStyle.TextIndent = 5;

                part1.Cells[0, 0].Text = FppTranslatorMsg.GetValue("TIPO_2");
                part1.Cells[0, 1].Text = item.label;
                part1.Cells[1, 0].Text = FppTranslatorMsg.GetValue("TIPOLOGIA");
                // Shows the size in brackets before the description, e.g. length 1200 and height
                // 1400 give "[1200x1400] " followed by the description.
                part1.Cells[1, 1].Text ="[" + item.length.ToString() + "x" + item.height.ToString() + "] " + item.description;
                part1.Cells[2, 0].Text = FppTranslatorMsg.GetValue("NUM_STRUTTURE");
                part1.Cells[2, 1].Text = item.quantity.ToString();

                return part1;
            }
            catch (Exception ex) { LogUtils.WriteLogException("(RenderNumbersDocCE) LoadItemData" + " - EXCEPTION: " + ex.Message); }

            return part1;
        }
    }
}
