/*
 * Draws a quantity table into a CAD entity list and lays out gaskets on a selected piece, as part
 * of a view model. CreateGrid turns a list of FacGridInfo rows into green grid lines and text on
 * the grid layer. It builds everything in a local TentitiesList and appends that list to the
 * caller's list only at the end, while also building a pipe-separated text version in
 * gridRowString. It reads m_FileNames, which sets the number and order of the per-name count
 * columns, and m_dxfLegendScaleFactor, which scales every text height. GetGasketPosition works in
 * place on the selected piece: it can rotate its edges and gaskets into a level frame, split
 * gaskets where component joints fall inside them, keep joint positions and sizes sorted together,
 * and tag each gasket with the edge it touches. AddBlockNameToEntitiesList stamps one block name
 * on every entity of a list.
 */
#region 命名空间引用
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.CommandWpf;
using GalaSoft.MvvmLight.Command;
using BrareRel;
using NorreRex.Model;
using System.Security;
using Microsoft.Win32;
using FppTranslator;
using System.Windows.Controls;
#endregion


namespace NorreRex.ViewModel.FacXmlToDxf {
    /// <summary>
    /// fac转换dxf对应的视图模型
    /// @Time:2017-11-28
    /// @Version:V1.0.0
    /// </summary>
    public partial class FacXmlToDxfViewModel : ViewModelBase {

        /*
         * Global subroutine to draw grid on cad pages
           if the data are stored in a infoSet (gridDataList) it is possible to have two kind of grid, one shows the old code and one the new code of the pieces.
         */
        public void CreateGrid(
                ref TentitiesList Tent
                , List<FacGridInfo> GridDataList
                , bool showNewCompID
                , ref string gridRowString
                , bool showBothNewCompAndStdCompID = false
                , int Precisione = 1)
        {
            // gridRowString is cleared before the null check, so a null GridDataList leaves the
            // caller with an empty string and an unchanged Tent. Otherwise the string gets a
            // header line and then one line per infoset, each starting with a newline and with
            // cells split by '|'. The drawing puts the first infoset at y = 0 and each later one
            // colHeight higher, then a legend row and a name row above them.
            gridRowString = "";

            bool showLastRow = true;
            if (GridDataList == null)
                return;

            // Only the text height is multiplied by m_dxfLegendScaleFactor; cell widths, the
            // 40-unit row height and the text offsets stay fixed, so a factor of 1.5 gives 30-unit
            // text inside a 40-unit row.
            double legendTextHeight = 20; //height of legend text
            int colWidth = 120; // width column facade
            int colHeight = 40; //height column grid
            int startingPoint = 0; //x position of the left side of the grid
            int colWidth3 = 360; //width for the col of the old codes
            int colWidth2 = 140; //width of the col of the new codes
            int colWidth4 = 160; //width for the col of quantity
            int colWidth5 = 200; //width for the col of length
            int legendTextXOffset = 10; //text x offset of legend text
            int legendTextYOffset = 8; //text y offset of legend text
            // Reassigned on each data row and again in the legend row from the display mode: 500
            // (140 + 360) when both codes are shown, 140 for the new code only, 360 for the old
            // code only. Every column to its right is placed from it.
            int codeColWidth = 0; //total width of the code columns

            int totalColWidth = 0;
            // All entities go into this local list first and reach Tent only through AppendTo at
            // the end.
            TentitiesList t = new TentitiesList();
            int row = 0;

            string fixedValue = "";

            fixedValue = FppTranslatorMsg.GetValue("CODICE_3");
            string oldCompIDValue = FppTranslatorMsg.GetValue("CODICE_PROFILO");
            // Header text for the code cells: both modes that show the new code write two header
            // cells, and the old-code-only mode writes one.
            if (showBothNewCompAndStdCompID)
            {
                gridRowString += "\n";
                gridRowString += fixedValue;
                gridRowString += "|";
                gridRowString += oldCompIDValue;
            }
            else
            {
                // In this mode the text keeps both code cells, header and rows alike, while the
                // drawing gets only the new-code column, so each text line has one more cell than
                // the drawn table.
                if (showNewCompID)
                {
                    gridRowString += "\n";
                    gridRowString += fixedValue;
                    gridRowString += "|";
                    gridRowString += oldCompIDValue;
                }
                else
                {
                    gridRowString += "\n";
                    gridRowString += oldCompIDValue;
                }
            }

            fixedValue = FppTranslatorMsg.GetValue("QUANTITA");
            gridRowString += "|";
            gridRowString += fixedValue;

            //add header rows
            for (int j = 0; j < m_FileNames.Count(); j++)
            {
                // One header cell per entry of m_FileNames, written as the translated label, a
                // space and the name; data rows later emit their counts in this same order.
                gridRowString += "|";

                fixedValue = FppTranslatorMsg.GetValue("FACCIATA");
                gridRowString += fixedValue;
                gridRowString += " ";
                gridRowString += m_FileNames[j];
            }

            fixedValue = FppTranslatorMsg.GetValue("LUNGHEZZA");
            gridRowString += "|";
            gridRowString += fixedValue;

            // Each infoset becomes one row; row counts the rows drawn so far and sets y = 40 × row
            // for all of that row's lines and text.
            foreach (FacGridInfo infoset in GridDataList)
            {
                gridRowString += "\n";

                // Right edge of the table for this mode. With two names in m_FileNames: old code
                // only gives 360 + 160 + 240 + 200 = 960, both codes add 140 for 1100, and new
                // code only swaps 360 for 140 for 740. It equals codeColWidth + colWidth4 + names
                // × colWidth + colWidth5 for the same mode.
                totalColWidth = startingPoint + colWidth3 + colWidth4 + m_FileNames.Count() * colWidth + colWidth5;
                if (showBothNewCompAndStdCompID)
                {
                    totalColWidth += colWidth2;
                }
                else
                {
                    if (showNewCompID)
                    {
                        totalColWidth = totalColWidth - colWidth3 + colWidth2;
                    }
                }

                // Horizontal line along the lower edge of this row across the full width; each
                // next row draws the line between them, and the line after the loop closes the
                // last row.
                t.CreateLine(
                    startingPoint
                    , colHeight * row
                    , totalColWidth
                    , colHeight * row
                    , TornevioFacXMLInfoConst.LAYER_INFO_GRID
                    , true
                    , 0
                    , 0
                    , TornevioFacXMLInfoConst.COLOR_GREEN
                    , ""
                    );
                // Left border of the row, from y = 40 × row up to the next row.
                t.CreateLine(
                    startingPoint
                    , colHeight * row
                    , startingPoint
                    , colHeight * row + colHeight
                    , TornevioFacXMLInfoConst.LAYER_INFO_GRID
                    , true
                    , 0
                    , 0
                    , TornevioFacXMLInfoConst.COLOR_GREEN
                    , ""
                    );

                // Both codes: the new code in the first 140-wide cell, a divider at x = 140, then
                // the old code in a 360-wide cell starting at x = 140.
                if (showBothNewCompAndStdCompID)
                {
                    gridRowString += infoset.NewCompressedID;
                    t.AddText(
                        startingPoint + legendTextXOffset
                        , colHeight * row + legendTextYOffset
                        , infoset.NewCompressedID
                        , TornevioFacXMLInfoConst.LAYER_INFO_GRID
                        , (int)TextJustifyEnum.TEXT_LEFT_ADJUST
                        , (int)TextJustifyEnum.TEXT_BASE
                        , false
                        , 0
                        , true
                        , legendTextHeight * m_dxfLegendScaleFactor);
                    t.CreateLine(
                        startingPoint + colWidth2
                        , colHeight * row
                        , startingPoint + colWidth2
                        , colHeight * row + colHeight
                        , TornevioFacXMLInfoConst.LAYER_INFO_GRID
                        , true
                        , 0
                        , 0
                        , TornevioFacXMLInfoConst.COLOR_GREEN
                        , "");

                    gridRowString += "|";
                    gridRowString += infoset.CompressedID;
                    t.AddText(
                        startingPoint + colWidth2 + legendTextXOffset
                        , colHeight * row + legendTextYOffset
                        , infoset.CompressedID
                        , TornevioFacXMLInfoConst.LAYER_INFO_GRID
                        , (int)TextJustifyEnum.TEXT_LEFT_ADJUST
                        , (int)TextJustifyEnum.TEXT_BASE
                        , false
                        , 0
                        , true
                        , legendTextHeight * m_dxfLegendScaleFactor);
                    codeColWidth = colWidth2 + colWidth3;
                }
                else if (showNewCompID)
                {
                    // The text gets both codes, but only the new one is drawn, into a single
                    // 140-wide cell.
                    gridRowString += infoset.NewCompressedID;
                    t.AddText(
                        startingPoint + legendTextXOffset
                        , colHeight * row + legendTextYOffset
                        , infoset.NewCompressedID
                        , TornevioFacXMLInfoConst.LAYER_INFO_GRID
                        , (int)TextJustifyEnum.TEXT_LEFT_ADJUST
                        , (int)TextJustifyEnum.TEXT_BASE
                        , false
                        , 0
                        , true
                        , legendTextHeight * m_dxfLegendScaleFactor);
                    gridRowString += "|";
                    gridRowString += infoset.CompressedID;
                    codeColWidth = colWidth2;
                }
                else
                {
                    // Old code only, drawn in a 360-wide cell.
                    gridRowString += infoset.CompressedID;
                    t.AddText(
                        startingPoint + legendTextXOffset
                        , colHeight * row + legendTextYOffset
                        , infoset.CompressedID
                        , TornevioFacXMLInfoConst.LAYER_INFO_GRID
                        , (int)TextJustifyEnum.TEXT_LEFT_ADJUST
                        , (int)TextJustifyEnum.TEXT_BASE
                        , false
                        , 0
                        , true
                        , legendTextHeight * m_dxfLegendScaleFactor);
                    codeColWidth = colWidth3;
                }

                // Divider after the code cells at x = codeColWidth, which is the left edge of the
                // quantity cell.
                t.CreateLine(
                    startingPoint + codeColWidth
                    , colHeight * row
                    , startingPoint + codeColWidth
                    , colHeight * row + colHeight
                    , TornevioFacXMLInfoConst.LAYER_INFO_GRID
                    , true
                    , 0
                    , 0
                    , TornevioFacXMLInfoConst.COLOR_GREEN
                    , "");
                gridRowString += "|";
                // Total quantity cell, 160 wide, starting at codeColWidth.
                gridRowString += infoset.piecesNumTot.ToString();
                t.AddText(
                    startingPoint + codeColWidth + legendTextXOffset
                    , colHeight * row + legendTextYOffset
                    , infoset.piecesNumTot.ToString()
                    , TornevioFacXMLInfoConst.LAYER_INFO_GRID
                    , (int)TextJustifyEnum.TEXT_LEFT_ADJUST
                    , (int)TextJustifyEnum.TEXT_BASE
                    , false
                    , 0
                    , true
                    , legendTextHeight * m_dxfLegendScaleFactor);

                // Right edge of the quantity cell and left edge of the first name column.
                t.CreateLine(
                    startingPoint + codeColWidth + colWidth4
                    , colHeight * row
                    , startingPoint + codeColWidth + colWidth4
                    , colHeight * row + colHeight
                    , TornevioFacXMLInfoConst.LAYER_INFO_GRID
                    , true
                    , 0
                    , 0
                    , TornevioFacXMLInfoConst.COLOR_GREEN
                    , "");
                // For each name in m_FileNames, the count comes from the matching position in
                // infoset.facade and the same index in numPiecesPerFacade, so those two lists must
                // run in parallel. The first match wins, and a name with no match shows "-".
                for (int k = 0; k < m_FileNames.Count(); k++)
                {
                    string numValue = "-";
                    for (int j = 0; j < infoset.facade.Count(); j++)
                    {
                        if (infoset.facade[j] == m_FileNames[k])
                        {
                            numValue = infoset.numPiecesPerFacade[j].ToString();
                            break;
                        }
                    }
                    gridRowString += "|";
                    gridRowString += numValue;
                    // Column k starts at codeColWidth + 160 + 120 × k; in old-code mode with k = 1
                    // the text starts at 360 + 160 + 120 + 10 = 650.
                    t.AddText(
                        startingPoint + codeColWidth + colWidth4 + legendTextXOffset + k * colWidth
                        , colHeight * row + legendTextYOffset
                        , numValue
                        , TornevioFacXMLInfoConst.LAYER_INFO_GRID
                        , (int)TextJustifyEnum.TEXT_LEFT_ADJUST
                        , (int)TextJustifyEnum.TEXT_BASE
                        , false
                        , 0
                        , true
                        , legendTextHeight * m_dxfLegendScaleFactor);
                    // Right divider of column k, which is also the left edge of column k + 1.
                    t.CreateLine(
                        startingPoint + codeColWidth + colWidth4 + (k + 1) * colWidth
                        , colHeight * row
                        , startingPoint + codeColWidth + colWidth4 + (k + 1) * colWidth
                        , colHeight * row + colHeight
                        , TornevioFacXMLInfoConst.LAYER_INFO_GRID
                        , true
                        , 0
                        , 0
                        , TornevioFacXMLInfoConst.COLOR_GREEN
                        , "");
                }
                // Standard numeric format with Precisione decimals and group separators, using the
                // current culture; with the default 1, a length of 1234.56 becomes 1,234.6 under
                // an English culture.
                string Precision = "N" + Precisione.ToString();
                gridRowString += "|";
                gridRowString += infoset.length.ToString(Precision);
                // The offset is added twice here, so the length text sits 20 units in from its
                // column edge, where the other cells use 10.
                t.AddText(
                    startingPoint + codeColWidth + colWidth4 + legendTextXOffset + m_FileNames.Count() * colWidth + legendTextXOffset
                    , colHeight * row + legendTextYOffset
                    , infoset.length.ToString(Precision)
                    , TornevioFacXMLInfoConst.LAYER_INFO_GRID
                    , (int)TextJustifyEnum.TEXT_LEFT_ADJUST
                    , (int)TextJustifyEnum.TEXT_BASE
                    , false
                    , 0
                    , true
                    , legendTextHeight * m_dxfLegendScaleFactor);

                // Right border of the row at totalColWidth.
                t.CreateLine(
                    totalColWidth
                    , colHeight * row
                    , totalColWidth
                    , colHeight * row + colHeight
                    , TornevioFacXMLInfoConst.LAYER_INFO_GRID
                    , true
                    , 0
                    , 0
                    , TornevioFacXMLInfoConst.COLOR_GREEN
                    , ""
                    );
                row += 1;
            }

            // Closes the top of the last data row. Its width is computed from the codeColWidth
            // left by the last row, which gives the same value as totalColWidth for that mode.
            t.CreateLine(
                startingPoint
                , colHeight * row
                , startingPoint + codeColWidth + colWidth4 + m_FileNames.Count() * colWidth + colWidth5
                , colHeight * row
                , TornevioFacXMLInfoConst.LAYER_INFO_GRID
                , true
                , 0
                , 0
                , TornevioFacXMLInfoConst.COLOR_GREEN
                , ""
                );
            // Legend row at index row, just above the data; it repeats the column titles in the
            // same cells the data uses.
            if (showLastRow)
            {
                t.CreateLine(
                    startingPoint
                    , colHeight * row
                    , startingPoint
                    , colHeight * row + colHeight
                    , TornevioFacXMLInfoConst.LAYER_INFO_GRID
                    , true
                    , 0
                    , 0
                    , TornevioFacXMLInfoConst.COLOR_GREEN
                    , ""
                    );

                // The translations are read again because fixedValue was overwritten while the
                // header text was built.
                fixedValue = FppTranslatorMsg.GetValue("CODICE_3");
                oldCompIDValue = FppTranslatorMsg.GetValue("CODICE_PROFILO");
                if (showBothNewCompAndStdCompID)
                {
                    // Both codes: new-code label in the 140-wide cell, old-code label after the
                    // divider at x = 140.
                    t.AddText(
                        startingPoint + legendTextXOffset
                        , colHeight * row + legendTextYOffset
                        , fixedValue
                        , TornevioFacXMLInfoConst.LAYER_INFO_GRID
                        , (int)TextJustifyEnum.TEXT_LEFT_ADJUST
                        , (int)TextJustifyEnum.TEXT_BASE
                        , false
                        , 0
                        , true
                        , legendTextHeight * m_dxfLegendScaleFactor);
                    t.CreateLine(
                        startingPoint + colWidth2
                        , colHeight * row
                        , startingPoint + colWidth2
                        , colHeight * row + colHeight
                        , TornevioFacXMLInfoConst.LAYER_INFO_GRID
                        , true
                        , 0
                        , 0
                        , TornevioFacXMLInfoConst.COLOR_GREEN
                        , ""
                        );
                    t.AddText(
                        startingPoint + colWidth2 + legendTextXOffset
                        , colHeight * row + legendTextYOffset
                        , oldCompIDValue
                        , TornevioFacXMLInfoConst.LAYER_INFO_GRID
                        , (int)TextJustifyEnum.TEXT_LEFT_ADJUST
                        , (int)TextJustifyEnum.TEXT_BASE
                        , false
                        , 0
                        , true
                        , legendTextHeight * m_dxfLegendScaleFactor);
                    codeColWidth = colWidth2 + colWidth3;
                }
                else
                {
                    // New code only: just the new-code label is drawn, matching the single drawn
                    // code column.
                    if (showNewCompID)
                    {
                        t.AddText(
                            startingPoint + legendTextXOffset
                            , colHeight * row + legendTextYOffset
                            , fixedValue
                            , TornevioFacXMLInfoConst.LAYER_INFO_GRID
                            , (int)TextJustifyEnum.TEXT_LEFT_ADJUST
                            , (int)TextJustifyEnum.TEXT_BASE
                            , false
                            , 0
                            , true
                            , legendTextHeight * m_dxfLegendScaleFactor);
                        codeColWidth = colWidth2;
                    }
                    else
                    {
                        t.AddText(
                            startingPoint + legendTextXOffset
                            , colHeight * row + legendTextYOffset
                            , oldCompIDValue
                            , TornevioFacXMLInfoConst.LAYER_INFO_GRID
                            , (int)TextJustifyEnum.TEXT_LEFT_ADJUST, (int)TextJustifyEnum.TEXT_BASE
                            , false
                            , 0
                            , true
                            , legendTextHeight * m_dxfLegendScaleFactor);
                        codeColWidth = colWidth3;
                    }
                }

                // Quantity label, placed after the divider that closes the code cells.
                fixedValue = FppTranslatorMsg.GetValue("QUANTITA");
                t.CreateLine(
                    startingPoint + codeColWidth
                    , colHeight * row
                    , startingPoint + codeColWidth
                    , colHeight * row + colHeight
                    , TornevioFacXMLInfoConst.LAYER_INFO_GRID
                    , true
                    , 0
                    , 0
                    , TornevioFacXMLInfoConst.COLOR_GREEN
                    , ""
                    );
                t.AddText(
                    startingPoint + codeColWidth + legendTextXOffset
                    , colHeight * row + legendTextYOffset
                    , fixedValue
                    , TornevioFacXMLInfoConst.LAYER_INFO_GRID
                    , (int)TextJustifyEnum.TEXT_LEFT_ADJUST
                    , (int)TextJustifyEnum.TEXT_BASE
                    , false
                    , 0
                    , true
                    , legendTextHeight * m_dxfLegendScaleFactor);
            }
            // Divider between the quantity cell and the first name column in the legend row.
            t.CreateLine(
                startingPoint + codeColWidth + colWidth4
                , colHeight * row
                , startingPoint + codeColWidth + colWidth4
                , colHeight * row + colHeight
                , TornevioFacXMLInfoConst.LAYER_INFO_GRID
                , true
                , 0
                , 0
                , TornevioFacXMLInfoConst.COLOR_GREEN
                , ""
                );
            // Each name of m_FileNames is written as its column title in the legend row, each
            // followed by its right divider.
            for (int i = 0; i < m_FileNames.Count(); i++)
            {
                t.AddText(
                    startingPoint + codeColWidth + colWidth4 + legendTextXOffset + i * colWidth
                    , colHeight * row + legendTextYOffset
                    , m_FileNames[i]
                    , TornevioFacXMLInfoConst.LAYER_INFO_GRID
                    , (int)TextJustifyEnum.TEXT_LEFT_ADJUST
                    , (int)TextJustifyEnum.TEXT_BASE
                    , false
                    , 0
                    , true
                    , legendTextHeight * m_dxfLegendScaleFactor);
                t.CreateLine(
                    startingPoint + codeColWidth + colWidth4 + (i + 1) * colWidth
                    , colHeight * row
                    , startingPoint + codeColWidth + colWidth4 + (i + 1) * colWidth
                    , colHeight * row + colHeight
                    , TornevioFacXMLInfoConst.LAYER_INFO_GRID
                    , true
                    , 0
                    , 0
                    , TornevioFacXMLInfoConst.COLOR_GREEN
                    , ""
                    );
            }
            if (showLastRow)
            {
                fixedValue = FppTranslatorMsg.GetValue("FACCIATA");
                // Extra row above the legend, at row + 1, spanning only the name columns: left and
                // right borders, the translated group label and a top line at row + 2. The code,
                // quantity and length columns have no cell at this height.
                t.CreateLine(
                    startingPoint + codeColWidth + colWidth4
                    , colHeight * (row + 1)
                    , startingPoint + codeColWidth + colWidth4
                    , colHeight * (row + 2)
                    , TornevioFacXMLInfoConst.LAYER_INFO_GRID
                    , true
                    , 0
                    , 0
                    , TornevioFacXMLInfoConst.COLOR_GREEN
                    , ""
                    );
                t.AddText(
                    startingPoint + codeColWidth + colWidth4 + legendTextXOffset
                    , colHeight * (row + 1) + legendTextYOffset
                    , fixedValue
                    , TornevioFacXMLInfoConst.LAYER_INFO_GRID
                    , (int)TextJustifyEnum.TEXT_LEFT_ADJUST
                    , (int)TextJustifyEnum.TEXT_BASE
                    , false
                    , 0
                    , true
                    , legendTextHeight * m_dxfLegendScaleFactor);
                t.CreateLine(
                    startingPoint + codeColWidth + colWidth4 + m_FileNames.Count() * colWidth
                    , colHeight * (row + 1)
                    , startingPoint + codeColWidth + colWidth4 + m_FileNames.Count() * colWidth
                    , colHeight * (row + 2)
                    , TornevioFacXMLInfoConst.LAYER_INFO_GRID
                    , true
                    , 0
                    , 0
                    , TornevioFacXMLInfoConst.COLOR_GREEN
                    , ""
                    );
                t.CreateLine(
                    startingPoint + codeColWidth + colWidth4
                    , colHeight * (row + 2)
                    , startingPoint + codeColWidth + colWidth4 + m_FileNames.Count() * colWidth
                    , colHeight * (row + 2)
                    , TornevioFacXMLInfoConst.LAYER_INFO_GRID
                    , true
                    , 0
                    , 0
                    , TornevioFacXMLInfoConst.COLOR_GREEN
                    , ""
                    );
            }
            else
            {
                t.CreateLine(
                    startingPoint + codeColWidth + colWidth4 + m_FileNames.Count() * colWidth
                    , colHeight * row
                    , startingPoint + codeColWidth + colWidth4 + m_FileNames.Count() * colWidth
                    , colHeight * row + colHeight
                    , TornevioFacXMLInfoConst.LAYER_INFO_GRID
                    , true
                    , 0
                    , 0
                    , TornevioFacXMLInfoConst.COLOR_GREEN
                    , ""
                    );
                t.CreateLine(
                    startingPoint + codeColWidth + colWidth4
                    , colHeight * (row + 1)
                    , startingPoint + codeColWidth + colWidth4 + m_FileNames.Count() * colWidth
                    , colHeight * (row + 1)
                    , TornevioFacXMLInfoConst.LAYER_INFO_GRID
                    , true
                    , 0
                    , 0
                    , TornevioFacXMLInfoConst.COLOR_GREEN
                    , ""
                    );
            }

            if (showLastRow)
            {
                fixedValue = FppTranslatorMsg.GetValue("LUNGHEZZA");
                // Length label in the last column, 10 units in, unlike the 20-unit offset of the
                // length values.
                t.AddText(
                    startingPoint + codeColWidth + colWidth4 + m_FileNames.Count() * colWidth + legendTextXOffset
                    , colHeight * row + legendTextYOffset
                    , fixedValue
                    , TornevioFacXMLInfoConst.LAYER_INFO_GRID
                    , (int)TextJustifyEnum.TEXT_LEFT_ADJUST
                    , (int)TextJustifyEnum.TEXT_BASE
                    , false
                    , 0
                    , true
                    , legendTextHeight * m_dxfLegendScaleFactor);

                // Right border of the legend row, reusing totalColWidth from the last data row.
                t.CreateLine(
                    totalColWidth
                    , colHeight * row
                    , totalColWidth
                    , colHeight * row + colHeight
                    , TornevioFacXMLInfoConst.LAYER_INFO_GRID
                    , true
                    , 0
                    , 0
                    , TornevioFacXMLInfoConst.COLOR_GREEN
                    , ""
                    );

                // Top line of the legend row across the full width.
                t.CreateLine(
                    startingPoint
                    , colHeight * (row + 1)
                    , startingPoint + codeColWidth + colWidth4 + m_FileNames.Count() * colWidth + colWidth5
                    , colHeight * (row + 1)
                    , TornevioFacXMLInfoConst.LAYER_INFO_GRID
                    , true
                    , 0
                    , 0
                    , TornevioFacXMLInfoConst.COLOR_GREEN
                    , ""
                    );
            }
            // Hands the finished grid to the caller's list.
            t.AppendTo(ref Tent);
        }

        /*
           * Global subroutine to get the gasket position for all cad piece configurations
           * It's also checked if a gasket has contact with a joint and in this case it's splitted
         */

        private void GetGasketPosition(
                ref MntTrv SelectedMntTrv
                , LDPOINT MntTrvOrigin
                , double SelectedPieceAngle
                )
        {
            // Works in place on SelectedMntTrv. The piece counts as vertical only when its m_type
            // is CM_MONTANTE, and every other type takes the horizontal branches. MntTrvOrigin is
            // where the joint walk below starts. SelectedPieceAngle is compared with 90 for
            // vertical pieces and with 0 for all others to decide whether the piece is tilted.
            bool isVertical = false;
            if (SelectedMntTrv.m_type == TornevioFacXMLInfoConst.CM_MONTANTE)
            {
                isVertical = true;
            }
            //angle used to correctly show original position
            double apertureAnglePlusSelectedPieceAngle = 0;
            // Rotation that brings a tilted piece back to its upright or level frame: a vertical
            // piece at 80 gets 90 − 80 = 10, a horizontal piece at 5 gets −5, and an untilted
            // piece gets 0.
            if (isVertical && SelectedPieceAngle != 90)
            {
                apertureAnglePlusSelectedPieceAngle = (90 - SelectedPieceAngle);
            }
            else if (!isVertical && SelectedPieceAngle != 0)
            {
                apertureAnglePlusSelectedPieceAngle = (0 - SelectedPieceAngle);
            }

            MntTrvPathVertex point0;
            MntTrvPathVertex point1;
            MntTrvPathVertex point2;
            MntTrvPathVertex point3;

            // Picks the two edges used for the contact test at the end: vertical pieces take
            // vertices 0–1 and 2–3, horizontal pieces take 1–2 and last–first. ElementAt throws if
            // m_pathVertex has fewer than four vertices for a vertical piece or three for a
            // horizontal one.
            if (isVertical)
            {
                //point0, point1 = lower side
                point0 = SelectedMntTrv.m_pathVertex.ElementAt(0);
                point1 = SelectedMntTrv.m_pathVertex.ElementAt(1);
                //point2, point3 = upper side
                point2 = SelectedMntTrv.m_pathVertex.ElementAt(2);
                point3 = SelectedMntTrv.m_pathVertex.ElementAt(3);
            }
            else
            {
                //point0 = first vertex, point1 = second vertex
                point0 = SelectedMntTrv.m_pathVertex.ElementAt(1);
                point1 = SelectedMntTrv.m_pathVertex.ElementAt(2);
                //point2 = third vertex, point3 = fourth vertex
                point2 = SelectedMntTrv.m_pathVertex.Last();
                point3 = SelectedMntTrv.m_pathVertex.First();
            }

            // Amount by which rotated points are moved up in y; stays 0 when no shift is needed or
            // when the block below is skipped.
            double translationValue = 0;
            //check if there is an original position point in the mnttrv
            if (TornevioFacXMLInfoConst.SHOW_ORIGINAL_POSITION_OBL == 0)
            {
                // Runs only for a tilted piece, with the same test as the gasket rotation further
                // down, so edges and gaskets are turned by the same angle about (0, 0).
                if ((SelectedMntTrv.m_type == TornevioFacXMLInfoConst.CM_MONTANTE && SelectedPieceAngle != 90) || (SelectedMntTrv.m_type == TornevioFacXMLInfoConst.CM_TRAVERSO && SelectedPieceAngle != 0))
                {
                    Segment tempTrvSeg = new Segment();
                    // Each edge is loaded into a Segment, rotated about the origin, and its end
                    // points are written back into point0 to point3.
                    tempTrvSeg.MakeSegment(point0.m_x, point0.m_y, point1.m_x, point1.m_y);
                    //rotate the segments and move to 0,0 position
                    if (SelectedMntTrv.m_type == TornevioFacXMLInfoConst.CM_MONTANTE)
                    {
                        tempTrvSeg.RotateOnPivot(90 - SelectedPieceAngle, 0, 0);
                    }
                    else
                    {
                        tempTrvSeg.RotateOnPivot(0 - SelectedPieceAngle, 0, 0);
                    }

                    point0.m_x = tempTrvSeg.x1;
                    point0.m_y = tempTrvSeg.y1;
                    point1.m_x = tempTrvSeg.x2;
                    point1.m_y = tempTrvSeg.y2;

                    Segment tempTrvSeg2 = new Segment();
                    tempTrvSeg2.MakeSegment(point2.m_x, point2.m_y, point3.m_x, point3.m_y);
                    //rotate the segments and move to 0,0 position
                    if (SelectedMntTrv.m_type == TornevioFacXMLInfoConst.CM_MONTANTE)
                    {
                        tempTrvSeg2.RotateOnPivot(90 - SelectedPieceAngle, 0, 0);
                    }
                    else
                    {
                        tempTrvSeg2.RotateOnPivot(0 - SelectedPieceAngle, 0, 0);
                    }

                    point2.m_x = tempTrvSeg2.x1;
                    point2.m_y = tempTrvSeg2.y1;
                    point3.m_x = tempTrvSeg2.x2;
                    point3.m_y = tempTrvSeg2.y2;

                    //if the olp as the y coordinates negative then i have to make traslation
                    if (point0.m_y < 0 || point1.m_y < 0 | point2.m_y < 0 || point3.m_y < 0)
                    {
                        // If any edge point has y below 0, translationValue is taken from Lowest
                        // over the four y values, made positive with Math.Abs when negative, and
                        // added to all four; if Lowest gives −35, every y grows by 35.
                        translationValue = Lowest(new double[] { point0.m_y, point1.m_y, point2.m_y, point3.m_y });
                        if (translationValue < 0)
                        {
                            translationValue = Math.Abs(translationValue);
                        }
                        point0.m_y += translationValue;
                        point1.m_y += translationValue;
                        point2.m_y += translationValue;
                        point3.m_y += translationValue;
                    }
                }

                // listOfGasket holds the same gasket objects as m_fittingGasket, so rotating them
                // below changes the piece's own gaskets.
                var listOfGasket = new List<Fitting_Gasket>();

                foreach (var fitting_gasket in SelectedMntTrv.m_fittingGasket)
                {
                    listOfGasket.Add(fitting_gasket);
                }


                if ((SelectedMntTrv.m_type == TornevioFacXMLInfoConst.CM_MONTANTE && SelectedPieceAngle != 90) || (SelectedMntTrv.m_type == TornevioFacXMLInfoConst.CM_TRAVERSO && SelectedPieceAngle != 0))
                {
                    for (int i = 0; i < listOfGasket.Count(); i++)
                    {
                        Fitting_Gasket f0 = listOfGasket.ElementAt(i);
                        Segment f0seg = new Segment();
                        f0seg.MakeSegment(f0.m_x_begin, f0.m_y_begin, f0.m_x_end, f0.m_y_end);
                        // Each gasket is rotated about (0, 0) by the same angle as the edges and
                        // shifted by the same translationValue, keeping gaskets and edges in one
                        // frame for the contact test at the end.
                        f0seg.RotateOnPivot(apertureAnglePlusSelectedPieceAngle, 0, 0);
                        f0.m_x_begin = f0seg.x1;
                        f0.m_y_begin = f0seg.y1 + translationValue;
                        f0.m_x_end = f0seg.x2;
                        f0.m_y_end = f0seg.y2 + translationValue;
                    }
                }

            }

            // Each component splits gaskets at its joints, walking along y for CM_MONTANTE
            // components and along x for CM_TRAVERSO ones; the choice follows the component's
            // type, not the piece's.
            foreach (MntTrvComponent tempComp in SelectedMntTrv.m_components)
            {
                //Aggiungere giunti in coda
                if (tempComp.m_type == TornevioFacXMLInfoConst.CM_MONTANTE)
                {
                    // currQuoteJoint walks from the origin: half the size at index tempJoint + 1,
                    // then the joint distance, then the other half after the gaskets are checked.
                    // With origin y 0, m_componentJoint {1000, 800} and m_componentJointSize {0,
                    // 10, 6}, the joints land at 5 + 1000 = 1005 and 1010 + 3 + 800 = 1813, and
                    // the walk ends at 1816.
                    double currQuoteJoint = MntTrvOrigin.y;
                    for (int tempJoint = 0; tempJoint < tempComp.m_componentJoint.Count(); tempJoint++)
                    {
                        // Sizes are read one index ahead, so entry 0 of m_componentJointSize is
                        // never used, and a missing size adds nothing.
                        if (tempComp.m_componentJointSize.Count() > tempJoint + 1)
                        {
                            currQuoteJoint += tempComp.m_componentJointSize[tempJoint + 1] / 2;
                        }
                        currQuoteJoint += tempComp.m_componentJoint[tempJoint];

                        //TrovaGuarnizione cui appartiene il giunto
                        for (int tempGasket = 0; tempGasket < SelectedMntTrv.m_fittingGasket.Count();)
                        {
                            // The gasket list changes while it is scanned, so the index is
                            // advanced by hand rather than in the loop header.
                            Fitting_Gasket currGasket = SelectedMntTrv.m_fittingGasket.ElementAt(tempGasket);

                            //Il giunto è oltre la fine del segmento
                            if (currQuoteJoint > currGasket.m_y_end)
                            {
                                // A gasket that ends before the joint cannot contain it.
                                tempGasket += 1;
                                continue;
                            }
                            //Giunto compreso nel segmento considerato
                            if (currQuoteJoint > currGasket.m_y_begin & currQuoteJoint < currGasket.m_y_end)
                            {
                                //Dividiamo la guarnizione
                                //Creiamo due guarnizioni tipo e le inseriamo al posto della guarnizione originale
                                var upGasket = new Fitting_Gasket(currGasket.m_Brand, currGasket.m_Serie, currGasket.m_Code, currGasket.m_Descr, currGasket.m_FatherKitCode, currGasket.m_CompiledDescr, currGasket.m_FittingType, currGasket.m_Amount, currGasket.m_x_begin, currGasket.m_y_begin, currGasket.m_x_end, currGasket.m_y_end, currGasket.m_ContactGuids);
                                // Only a joint strictly between m_y_begin and m_y_end splits a
                                // gasket: a joint exactly on a gasket end, or a gasket whose begin
                                // is not below its end, is left whole. Both halves start as full
                                // copies of the original and only their y limits change.
                                var blowGasket = new Fitting_Gasket(currGasket.m_Brand, currGasket.m_Serie, currGasket.m_Code, currGasket.m_Descr, currGasket.m_FatherKitCode, currGasket.m_CompiledDescr, currGasket.m_FittingType, currGasket.m_Amount, currGasket.m_x_begin, currGasket.m_y_begin, currGasket.m_x_end, currGasket.m_y_end, currGasket.m_ContactGuids);

                                upGasket.m_y_begin = currGasket.m_y_begin;
                                upGasket.m_y_end = currQuoteJoint;
                                blowGasket.m_y_begin = currQuoteJoint;
                                blowGasket.m_y_end = currGasket.m_y_end;

                                // The original is removed and the two halves are inserted at its
                                // index, lower half first, so the list order is kept.
                                SelectedMntTrv.m_fittingGasket.Remove(currGasket);
                                SelectedMntTrv.m_fittingGasket.Insert(tempGasket, upGasket);
                                SelectedMntTrv.m_fittingGasket.Insert(tempGasket + 1, blowGasket);
                                // Each joint position is recorded only once, even if it splits
                                // several gaskets. Its size is recorded with it, so the two lists
                                // keep the same length.
                                if (!SelectedMntTrv.m_MntTrvJoint.Exists(x => x == currQuoteJoint))
                                {
                                    // ElementAtOrDefault stores the default value when the
                                    // component has no size at that index.
                                    SelectedMntTrv.m_MntTrvJoint.Add(currQuoteJoint);
                                    //carico le size delle giunzioni
                                    SelectedMntTrv.m_MntTrvJointSize.Add(tempComp.m_componentJointSize.ElementAtOrDefault(tempJoint + 1));
                                }
                            }
                            // After a split this steps onto the upper half, whose begin equals the
                            // joint, so it is not split again; the next pass moves past it.
                            tempGasket += 1;
                        }

                        // Second half of the joint size, so the next distance is measured from the
                        // far side of this joint.
                        if (tempComp.m_componentJointSize.Count() > tempJoint + 1)
                        {
                            currQuoteJoint += tempComp.m_componentJointSize[tempJoint + 1] / 2;
                        }
                    }

                }

                //Aggiungere giunti in orizzontale
                if (tempComp.m_type == TornevioFacXMLInfoConst.CM_TRAVERSO)
                {
                    // Same walk along x for CM_TRAVERSO components, starting from MntTrvOrigin.x
                    // and splitting on m_x_begin and m_x_end into a left and a right part.
                    double currQuoteJoint = MntTrvOrigin.x;
                    for (int tempJoint = 0; tempJoint < tempComp.m_componentJoint.Count(); tempJoint++)
                    {
                        if (tempComp.m_componentJointSize.Count() > tempJoint + 1)
                        {
                            currQuoteJoint += tempComp.m_componentJointSize[tempJoint + 1] / 2;
                        }

                        currQuoteJoint += tempComp.m_componentJoint[tempJoint];

                        //TrovaGuarnizione cui appartiene il giunto
                        for (int tempGasket = 0; tempGasket < SelectedMntTrv.m_fittingGasket.Count();)
                        {
                            Fitting_Gasket currGasket = SelectedMntTrv.m_fittingGasket.ElementAt(tempGasket);

                            //Il giunto è oltre la fine del segmento
                            if (currQuoteJoint > currGasket.m_x_end)
                            {
                                tempGasket += 1;
                                continue;
                            }
                            //Giunto compreso nel segmento considerato
                            if (currQuoteJoint > currGasket.m_x_begin & currQuoteJoint < currGasket.m_x_end)
                            {
                                //Dividiamo la guarnizione
                                //Creiamo due guarnizioni tipo e le inseriamo al posto della guarnizione originale
                                var leftGasket = new Fitting_Gasket(currGasket.m_Brand, currGasket.m_Serie, currGasket.m_Code, currGasket.m_Descr, currGasket.m_FatherKitCode, currGasket.m_CompiledDescr, currGasket.m_FittingType, currGasket.m_Amount, currGasket.m_x_begin, currGasket.m_y_begin, currGasket.m_x_end, currGasket.m_y_end, currGasket.m_ContactGuids);
                                var rightGasket = new Fitting_Gasket(currGasket.m_Brand, currGasket.m_Serie, currGasket.m_Code, currGasket.m_Descr, currGasket.m_FatherKitCode, currGasket.m_CompiledDescr, currGasket.m_FittingType, currGasket.m_Amount, currGasket.m_x_begin, currGasket.m_y_begin, currGasket.m_x_end, currGasket.m_y_end, currGasket.m_ContactGuids);

                                leftGasket.m_x_begin = currGasket.m_x_begin;
                                leftGasket.m_x_end = currQuoteJoint;
                                rightGasket.m_x_begin = currQuoteJoint;
                                rightGasket.m_x_end = currGasket.m_x_end;

                                SelectedMntTrv.m_fittingGasket.Remove(currGasket);
                                SelectedMntTrv.m_fittingGasket.Insert(tempGasket, leftGasket);
                                SelectedMntTrv.m_fittingGasket.Insert(tempGasket + 1, rightGasket);
                                // As for vertical joints, a position that splits several gaskets
                                // is recorded once, together with its size.
                                if (!SelectedMntTrv.m_MntTrvJoint.Exists(x => x == currQuoteJoint))
                                {
                                    SelectedMntTrv.m_MntTrvJoint.Add(currQuoteJoint);
                                    //carico le size delle giunzioni
                                    SelectedMntTrv.m_MntTrvJointSize.Add(tempComp.m_componentJointSize.ElementAtOrDefault(tempJoint + 1));
                                }
                            }
                            tempGasket += 1;
                        }
                        if (tempComp.m_componentJointSize.Count() > tempJoint + 1)
                        {
                            currQuoteJoint += tempComp.m_componentJointSize[tempJoint + 1] / 2;
                        }
                    }
                }
            }

            //Riordino le quote e le size associate ai giunti
            var JointZipped = SelectedMntTrv.m_MntTrvJoint.Zip(SelectedMntTrv.m_MntTrvJointSize, (x, y) => new { x, y });
            // Pairs each joint position with its size and sorts by position, so the two lists stay
            // aligned; entries already in the lists before this call are sorted along with the new
            // ones. Zip stops at the shorter list, so both lists need equal length for no entry to
            // be dropped.
            var orderedZip = JointZipped.OrderBy(pair => pair.x).ToList();

            SelectedMntTrv.m_MntTrvJoint = orderedZip.Select(pair => pair.x).ToList();
            SelectedMntTrv.m_MntTrvJointSize = orderedZip.Select(pair => pair.y).ToList();

            //check which gasket is in right position and top position
            foreach (var gaskTemp in SelectedMntTrv.m_fittingGasket)
            {
                //segment formed from point0 and point1 (on the top)
                Segment line = new Segment();
                // Each gasket is tested against edge point0–point1 first, then against edge
                // point2–point3. When the earlier block ran these are the rotated and shifted
                // edges, matching the rotated gaskets.
                line.MakeSegment(point0.m_x, point0.m_y, point1.m_x, point1.m_y);
                //segment of the gasket
                Segment gasketSegment = new Segment();
                gasketSegment.MakeSegment(gaskTemp.m_x_begin, gaskTemp.m_y_begin, gaskTemp.m_x_end, gaskTemp.m_y_end);

                double x = 0;
                double y = 0;
                // A non-zero result counts as contact; the x and y filled in by the call are not
                // used.
                int result = line.CheckSegmentsContact(line, gasketSegment, ref x, ref y);
                if (result != 0)
                {
                    // Contact with the first edge tags the gasket LEFT on a vertical piece and TOP
                    // on any other.
                    gaskTemp.m_position = isVertical ?
                        TornevioFacXMLInfoConst.FITTING_GASKET_POSITION_LEFT :
                        TornevioFacXMLInfoConst.FITTING_GASKET_POSITION_TOP;
                }
                else
                {
                    //segment formed from point2 and point3(on the right)
                    Segment line2 = new Segment();
                    line2.MakeSegment(point2.m_x, point2.m_y, point3.m_x, point3.m_y);
                    x = 0;
                    y = 0;
                    result = line2.CheckSegmentsContact(line2, gasketSegment, ref x, ref y);
                    if (result != 0)
                    {
                        // The second edge gives RIGHT or BOTTOM; a gasket touching neither edge
                        // keeps its previous m_position.
                        gaskTemp.m_position = isVertical ?
                            TornevioFacXMLInfoConst.FITTING_GASKET_POSITION_RIGHT :
                            TornevioFacXMLInfoConst.FITTING_GASKET_POSITION_BOTTOM;
                    }
                }
            }
        }

        //add the blockname to every entity inside a tentityList
        private void AddBlockNameToEntitiesList(ref TentitiesList entities, string BlockName)
        {
            // Entities from index 0 to EntitiesNumber − 1 are updated in place through ElementAt,
            // and an empty list is left unchanged.
            for (int i = 0; i < entities.EntitiesNumber; i++)
            {
                entities.ElementAt(i).BlockName = BlockName;
            }
        }

    }
}
