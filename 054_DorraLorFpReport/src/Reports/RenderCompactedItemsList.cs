/*
 * Lays out a list of job items as a C1 preview table, four items side by side per group of rows,
 * each item taking a narrow label column and a wider value column. The constructor reads report
 * settings, then RenderItems walks the items four at a time and fills cells through AddItem,
 * AddOption, AddOptionBarCode and AddQtySizeRow. While doing so it measures the table to decide
 * where page breaks go, and it finishes with AddTot for the totals. AddQtySizeRow adds to area,
 * perimeter and weight totals kept in instance fields that AddTot reads, so the totals must be
 * rendered after every group. The page count leaves through the constructor's out parameter and a
 * title text through TitleMessage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DorraLor.FpReport.DataSources;
using C1.C1Preview;
using DorraLor.FpReport.Config;
using BrareRel;
using System.Drawing;
using FppTranslator;
using DorraLor.Core.FPPro;

namespace DorraLor.FpReport.Reports
{
    /// <summary>
    /// Each instance renders itself once, inside its constructor. Apart from section headers, rows
    /// are added by inserting before the last row, which keeps one unused row at the bottom of the
    /// table that every insertion pushes down.
    /// </summary>
    public class RenderCompactedItemsList : RenderTable
    {
        /// <summary>
        /// Items to render, read in groups of four. The first item of each group must not be null
        /// because its quantity is read before any null check; the other three are skipped when
        /// null.
        /// </summary>
        private List<JobItemInfo> _items;
        /// <summary>
        /// Page counter starting at 1. RenderItems increments it each time it decides a page break,
        /// and the constructor hands the final value back as totPages.
        /// </summary>
        private int _currPage = 1;
        /// <summary>
        /// Base font size read from the page options. Item headers use it plus 2, the quantity/size
        /// sub-table uses it minus 1, and option and totals cells use it unchanged.
        /// </summary>
        private int _currentRegularFontSize;
        /// <summary>
        /// Set at the end of RenderItems to the translated list label, the total quantity and the
        /// translated pieces label. It stays empty when there are no items.
        /// </summary>
        public string TitleMessage = string.Empty;
        /// <summary>
        /// Maps configured column titles to their visibility. An optional row is drawn only when
        /// its key is present and true, so a key missing from the configuration hides that row.
        /// </summary>
        private Dictionary<string, Boolean> _dictCheck = new Dictionary<string, bool>();

        /// <summary>
        /// Running sums of area times quantity and perimeter times quantity over every rendered
        /// item; AddQtySizeRow adds to them and AddTot prints them.
        /// </summary>
        private double totcommarea = 0.0;
        private double totcommperimetro = 0.0;
        /// <summary>
        /// Weight sum, added to only when FPProIni.General.ShowWeight is on.
        /// </summary>
        double totcommpeso = 0.0;

        /// <summary>
        /// Leaves the table without rows, columns or items; nothing is rendered and the totals stay
        /// at zero.
        /// </summary>
        public RenderCompactedItemsList()
        {
        }

        /// <summary>
        /// Creates a table of 4 rows and 8 columns, configures it and renders every item right
        /// away; totPages receives the number of pages RenderItems counted.
        /// </summary>
        public RenderCompactedItemsList(C1PrintDocument doc,
            List<JobItemInfo> items, out int totPages)
            : base(4, 8)
        {
            _items = items;


            // Makes column widths
            this.Width = 190;
            // The eight columns form four label/value pairs, one pair per item of a group: even
            // columns (17 wide) hold labels, odd columns (32.5 wide) hold values.
            this.Cols[0].Width = this.Cols[2].Width =
            this.Cols[4].Width = this.Cols[6].Width = 17.0;

            this.Cols[1].Width = this.Cols[3].Width =
            this.Cols[5].Width = this.Cols[7].Width = 32.5;

            this.RowSizingMode = TableSizingModeEnum.Compress;
            this.Style.Padding.Top = 1;

            // Both the page options and the column list come from the RENDERCOMPACTEDITEMSLIST
            // section of the configuration.
            DrawPageOptions drawOpt = ConfigRead.ReadPageDrawOpt("RENDERCOMPACTEDITEMSLIST", "PAGEOPTIONS");
            _currentRegularFontSize = drawOpt.pageFontSize;

            List<ColumnDetailCompItems> l_colCompIt = ConfigRead.ReadColDataCompItems("RENDERCOMPACTEDITEMSLIST", "ITEMLISTTABLE");

            // Dictionary.Add throws ArgumentException when two configured columns share a title,
            // which stops the constructor before anything is rendered.
            foreach (var item in l_colCompIt)
            {
                _dictCheck.Add(item.title, item.isVisible);
            }

            // Rendering must come before totPages is assigned, because RenderItems is what
            // advances _currPage.
            RenderItems(doc);
            totPages = _currPage;
        }


        /// <summary>
        /// Fills the table one group of four items at a time: a header row and an image row, the
        /// optional rows enabled in _dictCheck, then the quantity/size row. After each group it
        /// estimates the vertical space used and, when the next group would not fit, flags a break.
        /// The break takes effect at the start of that next group, which gets a section header with
        /// a forced page break. The method ends with a spacer row, the totals table and
        /// TitleMessage.
        /// </summary>
        private void RenderItems(C1PrintDocument doc)
        {
            // Row being filled. When a new group starts it still points at the last row used by
            // the previous group.
            int rowIndex = 0;
            // Row indexes where section headers were inserted, starting with row 0 for the first
            // group.
            List<int> listaSalti = new List<int>();
            // Height of the table after the first group, header included, truncated to int and
            // increased by 1.
            int primariga_O = 0;
            // Height one group adds, measured once after the second group is filled and reused for
            // every later group.
            int rigaInMMperSalto = 0;
            // Set at the end of a group when the next group will not fit, and cleared once the
            // next group has inserted its header.
            Boolean salto = false;
            // Number of groups placed on the current page after page 1; reset to 0 whenever a
            // break header is inserted.
            int contIgualealDefaultPage = 0;
            // Sum of the quantities of every non-null item across all groups; it ends up in
            // TitleMessage.
            int qtaTot = 0;

            // item is the index of the first item of the current group: 0, 4, 8 and so on.
            for (int item = 0; item < _items.Count(); item = item + 4)
            {
                // One-based group number: items 0-3 form group 1, items 4-7 group 2, and so on.
                int ite = item / 4 + 1;
                JobItemInfo jobItemInfoA = null;
                // The first item of the group fills columns 0-1; A, C and D fill columns 2-3, 4-5
                // and 6-7.
                JobItemInfo jobItemInfoB = _items[item];
                JobItemInfo jobItemInfoC = null;
                JobItemInfo jobItemInfoD = null;
                int qta = jobItemInfoB.quantity;

                qtaTot += qta;

               
                // Each of the next three items is taken only if it exists and is not null. For
                // example, with 6 items the second group has only B and A, and columns 4-7 stay
                // empty.
                if (_items.Count() > item + 1)
                {
                    if (_items[item + 1] != null)
                    {
                        jobItemInfoA = _items[item + 1];
                        qtaTot += jobItemInfoA.quantity;
                    }
                }
                if (_items.Count() > item + 2)
                {
                    if (_items[item + 2] != null)
                    {
                        jobItemInfoC = _items[item + 2];
                        qtaTot += jobItemInfoC.quantity;
                    }
                }
                if (_items.Count() > item + 3)
                {
                    if (_items[item + 3] != null)
                    {
                        jobItemInfoD = _items[item + 3];
                        qtaTot += jobItemInfoD.quantity;
                    }
                }
 
                // From the second group on, three rows are inserted before the spare row for the
                // header, image and quantity rows. rowIndex then moves to the first of them.
                if (item > 3)
                {
                    // Insert a new row at current position
                    Rows.Insert(Rows.Count - 1);
                    Rows.Insert(Rows.Count - 1);
                    Rows.Insert(Rows.Count - 1);
                    rowIndex++;
                    // A break was flagged by the previous group. A section header with a forced
                    // page break is inserted here, and it pushes this group's rows down by two
                    // (header plus spacer).
                    if (salto == true)
                    {
                        // Insert the page section title row 
                        InsertSectionPageHeaderTitle(rowIndex, true);
                        // The recorded header rows are used only by the TitleMessage loop at the
                        // end.
                        listaSalti.Add(rowIndex);
                        rowIndex = rowIndex + 2;
                        contIgualealDefaultPage = 0;
                        salto = false;
                    }
                    else
                    {
                        // Without a break, a top border on the group's first row separates it from
                        // the group above.
                        for (int col = 0; col < 8; col++)
                        {
                            this.Cells[rowIndex, col].Style.Borders.Top = LineDef.Default;
                        }
                    }
                }
                else
                {
                    // The first group gets a section header at row 0 without a forced break; rows
                    // 2 and 3 then take the item header and image.
                    if (item == 0)
                    {
                        InsertSectionPageHeaderTitle(0, false);
                        rowIndex = rowIndex + 2;
                        listaSalti.Add(0);
                    }
                }

                // first titeminfo row  and image row ///////////////////////////////////////////////////////
                AddItem(rowIndex, 0, jobItemInfoB);


                // Counted only after page 1, so contIgualealDefaultPage tracks the groups on the
                // current later page, this one included.
                if (_currPage > 1)
                {
                    contIgualealDefaultPage++;
                }


                if (jobItemInfoA != null)
                {
                    AddItem(rowIndex, 2, jobItemInfoA);
                }

                if (jobItemInfoC != null)
                {
                    AddItem(rowIndex, 4, jobItemInfoC);
                }

                if (jobItemInfoD != null)
                {
                    AddItem(rowIndex, 6, jobItemInfoD);
                }


                // rowIndex now points at the image row. Each optional row below inserts one row
                // before the spare row and advances rowIndex before filling it.
                rowIndex++;
                // second item info row/////////////////////////////////////////////////////////////////////
                if (_dictCheck.ContainsKey("TIPO_2") && _dictCheck["TIPO_2"])
                {
                    Rows.Insert(Rows.Count - 1);
                    rowIndex++;
                    AddOption(rowIndex, 0, FppTranslatorMsg.GetValue("TIPO_2", ":"), jobItemInfoB.label);

                    if (jobItemInfoA != null)
                    {
                        AddOption(rowIndex, 2, FppTranslatorMsg.GetValue("TIPO_2", ":"), jobItemInfoA.label);
                    }

                    if (jobItemInfoC != null)
                    {
                        AddOption(rowIndex, 4, FppTranslatorMsg.GetValue("TIPO_2", ":"), jobItemInfoC.label);
                    }

                    if (jobItemInfoD != null)
                    {
                        AddOption(rowIndex, 6, FppTranslatorMsg.GetValue("TIPO_2", ":"), jobItemInfoD.label);
                    }

                }

                if (_dictCheck.ContainsKey("SERIE_PROF") && _dictCheck["SERIE_PROF"])
                {
                    Rows.Insert(Rows.Count - 1);
                    rowIndex++;
                    string filePath = FppTranslatorMsg.GetValue("SERIE_PROF", ":");
                    // The first item passes '/' explicitly, while the other three call
                    // GetFilteredProfileSeries with its default argument.
                    AddOption(rowIndex, 0, filePath, jobItemInfoB.GetFilteredProfileSeries('/'));
                    if (jobItemInfoA != null)
                    {
                        AddOption(rowIndex, 2, filePath, jobItemInfoA.GetFilteredProfileSeries());
                    }

                    if (jobItemInfoC != null)
                    {
                        AddOption(rowIndex, 4, filePath, jobItemInfoC.GetFilteredProfileSeries());
                    }

                    if (jobItemInfoD != null)
                    {
                        AddOption(rowIndex, 6, filePath, jobItemInfoD.GetFilteredProfileSeries());
                    }

                }
                // Moves to the row after the last one used. With no optional rows above, this is
                // the third of the three rows inserted for the group.
                rowIndex++;
                // third   Item Info row / quantity length x height row//////////////////////////////////
                AddQtySizeRow(rowIndex, 0, jobItemInfoB);
                if (jobItemInfoA != null)
                {
                    AddQtySizeRow(rowIndex, 2, jobItemInfoA);
                }

                if (jobItemInfoC != null)
                {
                    AddQtySizeRow(rowIndex, 4, jobItemInfoC);
                }

                if (jobItemInfoD != null)
                {
                    AddQtySizeRow(rowIndex, 6, jobItemInfoD);
                }

                // This optional row and the ones after it sit below the quantity/size row.
                if (_dictCheck.ContainsKey("FINIT_ESTER") && _dictCheck["FINIT_ESTER"])
                {
                    string FiniturEst = FppTranslatorMsg.GetValue("FINIT_ESTER", ":");
                    Rows.Insert(Rows.Count - 1);
                    rowIndex++;
                    AddOption(rowIndex, 0, FiniturEst, jobItemInfoB.externalTreatment);
                    if (jobItemInfoA != null)
                    {
                        AddOption(rowIndex, 2, FiniturEst, jobItemInfoA.externalTreatment);
                    }

                    if (jobItemInfoC != null)
                    {
                        AddOption(rowIndex, 4, FiniturEst, jobItemInfoC.externalTreatment);
                    }

                    if (jobItemInfoD != null)
                    {
                        AddOption(rowIndex, 6, FiniturEst, jobItemInfoD.externalTreatment);
                    }

                }
               

                // internal treatment row and fit treatment row
                if (_dictCheck.ContainsKey("FINIT_INTER") && _dictCheck["FINIT_INTER"])
                {
                    string FiniturInt = FppTranslatorMsg.GetValue("FINIT_INTER", ":");
                    Rows.Insert(Rows.Count - 1);
                    rowIndex++;
                    AddOption(rowIndex, 0, FiniturInt, jobItemInfoB.internalTreatment);
                    if (jobItemInfoA != null)
                    {
                        AddOption(rowIndex, 2, FiniturInt, jobItemInfoA.internalTreatment);
                    }

                    if (jobItemInfoC != null)
                    {
                        AddOption(rowIndex, 4, FiniturInt, jobItemInfoC.internalTreatment);
                    }

                    if (jobItemInfoD != null)
                    {
                        AddOption(rowIndex, 6, FiniturInt, jobItemInfoD.internalTreatment);
                    }

                }
                if (_dictCheck.ContainsKey("COLORI_ACC") && _dictCheck["COLORI_ACC"])
                {
                    Rows.Insert(Rows.Count - 1);
                    rowIndex++;
                    string Finitraltro = FppTranslatorMsg.GetValue("COLORI_ACC", ":");

                    AddOption(rowIndex, 0, Finitraltro, jobItemInfoB.fitTreatment);
                    if (jobItemInfoA != null)
                    {
                        AddOption(rowIndex, 2, Finitraltro, jobItemInfoA.fitTreatment);
                    }
                    if (jobItemInfoC != null)
                    {
                        AddOption(rowIndex, 4, Finitraltro, jobItemInfoC.fitTreatment);
                    }
                    if (jobItemInfoD != null)
                    {
                        AddOption(rowIndex, 6, Finitraltro, jobItemInfoD.fitTreatment);
                    }
                }

                // Builds one text per item from its GLSList: 'code(treatment) ' when the treatment
                // name is not empty, otherwise 'code '. mydict rejects repeats because Add throws
                // ArgumentException before the text is appended, so a repeated entry is logged and
                // left out. For example, G1 with T, G1 with T and G2 without treatment give 'G1(T)
                // G2 '.
                if (_dictCheck.ContainsKey("VETRI") && _dictCheck["VETRI"])
                {
                    Rows.Insert(Rows.Count - 1);
                    rowIndex++;
                    string glassCodes = "";
                    Dictionary<string, string> mydict = new Dictionary<string, string>();
                    for (int i = 0; i < jobItemInfoB.GLSList.Count; i++)
                    {
                        // Only ArgumentException is caught here; any other exception raised while
                        // reading an entry ends the rendering.
                        try
                        {
                            if (jobItemInfoB.GLSList.ElementAt(i).treatment.name != "")
                            {
                                mydict.Add(jobItemInfoB.GLSList.ElementAt(i).code + jobItemInfoB.GLSList.ElementAt(i).treatment.name.ToString(), jobItemInfoB.GLSList.ElementAt(i).code + "(" + jobItemInfoB.GLSList.ElementAt(i).treatment.name.ToString() + ") ");
                                glassCodes = glassCodes + jobItemInfoB.GLSList.ElementAt(i).code + "(" + jobItemInfoB.GLSList.ElementAt(i).treatment.name.ToString() + ") ";
                            }
                            else
                            {
                                mydict.Add(jobItemInfoB.GLSList.ElementAt(i).code, jobItemInfoB.GLSList.ElementAt(i).code);
                                glassCodes = glassCodes + jobItemInfoB.GLSList.ElementAt(i).code + " ";
                            }
                        }
                        catch (ArgumentException)
                        {
                            System.Console.WriteLine("An element with Key = \"txt\" already exists.");
                        }

                    }
                    AddOption(rowIndex, 0, FppTranslatorMsg.GetValue("VETRI", ":"), glassCodes);
                    if (jobItemInfoA != null)
                    {
                        glassCodes = "";
                        // Clearing the dictionary limits duplicate detection to one item's list;
                        // the same code on two different items is shown for both.
                        mydict.Clear();
                        for (int i = 0; i < jobItemInfoA.GLSList.Count; i++)
                        {
                            try
                            {
                                if (jobItemInfoA.GLSList.ElementAt(i).treatment.name != "")
                                {
                                    mydict.Add(jobItemInfoA.GLSList.ElementAt(i).code + jobItemInfoA.GLSList.ElementAt(i).treatment.name.ToString(), jobItemInfoA.GLSList.ElementAt(i).code + "(" + jobItemInfoA.GLSList.ElementAt(i).treatment.name.ToString() + ") ");
                                    glassCodes = glassCodes + jobItemInfoA.GLSList.ElementAt(i).code + "(" + jobItemInfoA.GLSList.ElementAt(i).treatment.name.ToString() + ") ";
                                }
                                else
                                {
                                    mydict.Add(jobItemInfoA.GLSList.ElementAt(i).code, jobItemInfoA.GLSList.ElementAt(i).code);
                                    glassCodes = glassCodes + jobItemInfoA.GLSList.ElementAt(i).code + " ";
                                }
                            }
                            catch (ArgumentException)
                            {
                                System.Console.WriteLine("An element with Key = \"txt\" already exists.");
                            }
                        }
                        AddOption(rowIndex, 2, FppTranslatorMsg.GetValue("VETRI", ":"), glassCodes);
                    }
                    if (jobItemInfoC != null)
                    {
                        glassCodes = "";
                        mydict.Clear();
                        for (int i = 0; i < jobItemInfoC.GLSList.Count; i++)
                        {
                            try
                            {
                                if (jobItemInfoC.GLSList.ElementAt(i).treatment.name != "")
                                {
                                    mydict.Add(jobItemInfoC.GLSList.ElementAt(i).code + jobItemInfoC.GLSList.ElementAt(i).treatment.name.ToString(), jobItemInfoC.GLSList.ElementAt(i).code + "(" + jobItemInfoC.GLSList.ElementAt(i).treatment.name.ToString() + ") ");
                                    glassCodes = glassCodes + jobItemInfoC.GLSList.ElementAt(i).code + "(" + jobItemInfoC.GLSList.ElementAt(i).treatment.name.ToString() + ") ";
                                }
                                else
                                {
                                    mydict.Add(jobItemInfoC.GLSList.ElementAt(i).code, jobItemInfoC.GLSList.ElementAt(i).code);
                                    glassCodes = glassCodes + jobItemInfoC.GLSList.ElementAt(i).code + " ";
                                }
                            }
                            catch (ArgumentException)
                            {
                                System.Console.WriteLine("An element with Key = \"txt\" already exists.");
                            }
                        }
                        AddOption(rowIndex, 4, FppTranslatorMsg.GetValue("VETRI", ":"), glassCodes);
                    }
                    if (jobItemInfoD != null)
                    {
                        glassCodes = "";
                        mydict.Clear();
                        for (int i = 0; i < jobItemInfoD.GLSList.Count; i++)
                        {
                            try
                            {
                                if (jobItemInfoD.GLSList.ElementAt(i).treatment.name != "")
                                {
                                    mydict.Add(jobItemInfoD.GLSList.ElementAt(i).code + jobItemInfoD.GLSList.ElementAt(i).treatment.name.ToString(), jobItemInfoD.GLSList.ElementAt(i).code + "(" + jobItemInfoD.GLSList.ElementAt(i).treatment.name.ToString() + ") ");
                                    glassCodes = glassCodes + jobItemInfoD.GLSList.ElementAt(i).code + "(" + jobItemInfoD.GLSList.ElementAt(i).treatment.name.ToString() + ") ";
                                }
                                else
                                {
                                    mydict.Add(jobItemInfoD.GLSList.ElementAt(i).code, jobItemInfoD.GLSList.ElementAt(i).code);
                                    glassCodes = glassCodes + jobItemInfoD.GLSList.ElementAt(i).code + " ";
                                }
                            }
                            catch (ArgumentException)
                            {
                                System.Console.WriteLine("An element with Key = \"txt\" already exists.");
                            }
                        }
                        AddOption(rowIndex, 6, FppTranslatorMsg.GetValue("VETRI", ":"), glassCodes);
                    }

                }

                // Same duplicate-skipping concatenation as the VETRI row, applied to PANList.
                if (_dictCheck.ContainsKey("PANNELLI_2") && _dictCheck["PANNELLI_2"])
                {
                    Rows.Insert(Rows.Count - 1);
                    rowIndex++;
                    string panelCodes = "";
                    Dictionary<string, string> mydict = new Dictionary<string, string>();
                    for (int i = 0; i < jobItemInfoB.PANList.Count; i++)
                    {
                        try
                        {
                            if (jobItemInfoB.PANList.ElementAt(i).treatment.name != "")
                            {
                                mydict.Add(jobItemInfoB.PANList.ElementAt(i).code + jobItemInfoB.PANList.ElementAt(i).treatment.name.ToString(), jobItemInfoB.PANList.ElementAt(i).code + "(" + jobItemInfoB.PANList.ElementAt(i).treatment.name.ToString() + ") ");
                                panelCodes = panelCodes + jobItemInfoB.PANList.ElementAt(i).code + "(" + jobItemInfoB.PANList.ElementAt(i).treatment.name.ToString() + ") ";
                            }
                            else
                            {
                                mydict.Add(jobItemInfoB.PANList.ElementAt(i).code, jobItemInfoB.PANList.ElementAt(i).code);
                                panelCodes = panelCodes + jobItemInfoB.PANList.ElementAt(i).code + " ";
                            }
                        }
                        catch (ArgumentException)
                        {
                            System.Console.WriteLine("An element with Key = \"txt\" already exists.");
                        }
                    }
                    AddOption(rowIndex, 0, FppTranslatorMsg.GetValue("PANNELLI_2", ""), panelCodes);
                    if (jobItemInfoA != null)
                    {
                        panelCodes = "";
                        mydict.Clear();
                        for (int i = 0; i < jobItemInfoA.PANList.Count; i++)
                        {
                            try
                            {
                                if (jobItemInfoA.PANList.ElementAt(i).treatment.name != "")
                                {
                                    mydict.Add(jobItemInfoA.PANList.ElementAt(i).code + jobItemInfoA.PANList.ElementAt(i).treatment.name.ToString(), jobItemInfoA.PANList.ElementAt(i).code + "(" + jobItemInfoA.PANList.ElementAt(i).treatment.name.ToString() + ") ");
                                    panelCodes = panelCodes + jobItemInfoA.PANList.ElementAt(i).code + "(" + jobItemInfoA.PANList.ElementAt(i).treatment.name.ToString() + ") ";
                                }
                                else
                                {
                                    mydict.Add(jobItemInfoA.PANList.ElementAt(i).code, jobItemInfoA.PANList.ElementAt(i).code);
                                    panelCodes = panelCodes + jobItemInfoA.PANList.ElementAt(i).code + " ";
                                }
                            }
                            catch (ArgumentException)
                            {
                                System.Console.WriteLine("An element with Key = \"txt\" already exists.");
                            }
                        }
                        AddOption(rowIndex, 2, FppTranslatorMsg.GetValue("PANNELLI_2", ""), panelCodes);
                    }
                    if (jobItemInfoC != null)
                    {
                        panelCodes = "";
                        mydict.Clear();
                        for (int i = 0; i < jobItemInfoC.PANList.Count; i++)
                        {
                            try
                            {
                                if (jobItemInfoC.PANList.ElementAt(i).treatment.name != "")
                                {
                                    mydict.Add(jobItemInfoC.PANList.ElementAt(i).code + jobItemInfoC.PANList.ElementAt(i).treatment.name.ToString(), jobItemInfoC.PANList.ElementAt(i).code + "(" + jobItemInfoC.PANList.ElementAt(i).treatment.name.ToString() + ") ");
                                    panelCodes = panelCodes + jobItemInfoC.PANList.ElementAt(i).code + "(" + jobItemInfoC.PANList.ElementAt(i).treatment.name.ToString() + ") ";
                                }
                                else
                                {
                                    mydict.Add(jobItemInfoC.PANList.ElementAt(i).code, jobItemInfoC.PANList.ElementAt(i).code);
                                    panelCodes = panelCodes + jobItemInfoC.PANList.ElementAt(i).code + " ";
                                }
                            }
                            catch (ArgumentException)
                            {
                                System.Console.WriteLine("An element with Key = \"txt\" already exists.");
                            }
                        }
                        AddOption(rowIndex, 4, FppTranslatorMsg.GetValue("PANNELLI_2", ""), panelCodes);
                    }
                    if (jobItemInfoD != null)
                    {
                        panelCodes = "";
                        mydict.Clear();
                        for (int i = 0; i < jobItemInfoD.PANList.Count; i++)
                        {
                            try
                            {
                                if (jobItemInfoD.PANList.ElementAt(i).treatment.name != "")
                                {
                                    mydict.Add(jobItemInfoD.PANList.ElementAt(i).code + jobItemInfoD.PANList.ElementAt(i).treatment.name.ToString(), jobItemInfoD.PANList.ElementAt(i).code + "(" + jobItemInfoD.PANList.ElementAt(i).treatment.name.ToString() + ") ");
                                    panelCodes = panelCodes + jobItemInfoD.PANList.ElementAt(i).code + "(" + jobItemInfoD.PANList.ElementAt(i).treatment.name.ToString() + ") ";
                                }
                                else
                                {
                                    mydict.Add(jobItemInfoD.PANList.ElementAt(i).code, jobItemInfoD.PANList.ElementAt(i).code);
                                    panelCodes = panelCodes + jobItemInfoD.PANList.ElementAt(i).code + " ";
                                }
                            }
                            catch (ArgumentException)
                            {
                                System.Console.WriteLine("An element with Key = \"txt\" already exists.");
                            }
                        }
                        AddOption(rowIndex, 6, FppTranslatorMsg.GetValue("PANNELLI_2", ""), panelCodes);
                    }

                    
                }
                if (_dictCheck.ContainsKey("ID_UBICAZIONE") && _dictCheck["ID_UBICAZIONE"])
                {
                    Rows.Insert(Rows.Count - 1);
                    rowIndex++;
                    string filePath = FppTranslatorMsg.GetValue("ID_UBICAZIONE", ":");
                    AddOption(rowIndex, 0, filePath, jobItemInfoB.location);
                    if (jobItemInfoA != null)
                    {
                        AddOption(rowIndex, 2, filePath, jobItemInfoA.location);
                    }

                    if (jobItemInfoC != null)
                    {
                        AddOption(rowIndex, 4, filePath, jobItemInfoC.location);
                    }
                    
                    if (jobItemInfoD != null)
                    {
                        AddOption(rowIndex, 6, filePath, jobItemInfoD.location);
                    }

                }

                if (_dictCheck.ContainsKey("CODICE_3") && _dictCheck["CODICE_3"])
                {

                    // The barcode row is added only when CODICE_3 is enabled and the current job
                    // is an order (JobIsOrder == 1).
                    if (CurrentJob.JobIsOrder == 1)
                    {
                        Rows.Insert(Rows.Count - 1);
                        rowIndex++;

                        // barcode row
                        {
                            // An ArgumentException from AddOptionBarCode is logged and rendering
                            // goes on. Whatever that call already set before the exception stays
                            // in its cells.
                            try
                            {
                                AddOptionBarCode(rowIndex, 0, FppTranslatorMsg.GetValue("CODICE_3", ""),
                                    jobItemInfoB.BarCode, jobItemInfoB.item);
                            }
                            catch (ArgumentException)
                            {
                                System.Console.WriteLine("An element with Key = \"txt\" already exists.");
                            }
                            if (jobItemInfoA != null)
                            {
                                try
                                {
                                    AddOptionBarCode(rowIndex, 2, FppTranslatorMsg.GetValue("CODICE_3", ""),
                                        jobItemInfoA.BarCode, jobItemInfoA.item);
                                }
                                catch (ArgumentException)
                                {
                                    System.Console.WriteLine("An element with Key = \"txt\" already exists.");
                                }
                            }

                            if (jobItemInfoC != null)
                            {
                                try
                                {
                                    AddOptionBarCode(rowIndex, 4, FppTranslatorMsg.GetValue("CODICE_3", ""),
                                        jobItemInfoC.BarCode, jobItemInfoC.item);
                                }
                                catch (ArgumentException)
                                {
                                    System.Console.WriteLine("An element with Key = \"txt\" already exists.");
                                }
                            }

                            if (jobItemInfoD != null)
                            {
                                try
                                {
                                    AddOptionBarCode(rowIndex, 6, FppTranslatorMsg.GetValue("CODICE_3", ""),
                                        jobItemInfoD.BarCode, jobItemInfoD.item);
                                }
                                catch (ArgumentException)
                                {
                                    System.Console.WriteLine("An element with Key = \"txt\" already exists.");
                                }
                            }

                        }
                    }
                }

                // To measure, the table is briefly added to the document body, sized at width 190
                // with automatic height, then removed again. After group 1 this gives the
                // first-group height. After group 2 the difference gives the height of one more
                // group.
                if (item == 0)
                {

                    doc.Body.Children.Add(this);
                    SizeD sizergo = this.CalcSize(190, Unit.Auto);
                    primariga_O = (int)sizergo.Height + 1;
                    doc.Body.Children.Remove(this);
                }
                else
                {
                    if (item == 4)
                    {
                        doc.Body.Children.Add(this);
                        rigaInMMperSalto = (int)this.CalcSize(190, Unit.Auto).Height - primariga_O;
                        doc.Body.Children.Remove(this);

                    }
                }



                // From group 2 on, decide whether the next group fits. On page 1 the space needed
                // is primariga_O + ite × rigaInMMperSalto, i.e. the groups so far plus one more.
                // Example: with 60 for the first group, 50 per group and a first-page body of 250,
                // group 3 needs 210 and group 4 needs 260. The break is therefore flagged after
                // group 4, and group 5 starts the new page.
                if (ite > 1)
                {
                    int totpag = 0;
                    totpag = Template.Default(doc).BodyHeightFirstPage;
                    int spaziocheserveD = 0;
                    spaziocheserveD = rigaInMMperSalto * (ite - 1) + primariga_O + rigaInMMperSalto;
                    if (spaziocheserveD > totpag && _currPage == 1)
                    {
                        salto = true;
                        _currPage++;
                        // Only the break from page 1 to page 2 calls RenderDefaultPage on the
                        // template.
                        Template.Default(doc).RenderDefaultPage();
                    }
                    else
                    {
                        // On later pages the check is (groups on this page + 1) × group height
                        // against the default body height. Example: with 50 per group and 270
                        // available, after the fifth group 6 × 50 = 300 exceeds 270, so the sixth
                        // group opens a new page.
                        int bodyHeightDefaultPage = Template.Default(doc).BodyHeightDefaultPage;
                        if (rigaInMMperSalto * (contIgualealDefaultPage + 1) > bodyHeightDefaultPage && _currPage > 1)
                        {
                            salto = true;
                            _currPage++;
                        }
                    }
                }
            }

            // After the last group come a spacer row of height 5, then a row whose cells from
            // column 3 hold the totals table.
            Rows.Insert(Rows.Count - 1);
            rowIndex++;
            Rows[rowIndex].Height = 5;
            Rows.Insert(Rows.Count - 1);
            rowIndex++;
            AddTot(rowIndex, 3);
            // Each pass assigns the same string, so TitleMessage is set whenever at least one
            // header was recorded, that is whenever there was at least one item. Example: a total
            // quantity of 12 gives the list label, then '-12 ', then the pieces label.
            for (int f = 0; f < listaSalti.Count; f++)
            {
                TitleMessage = string.Format("{0}-{1} {2}", FppTranslatorMsg.GetValue("LISTA_VOCI_3", ""), qtaTot, FppTranslatorMsg.GetValue("PEZZI_2", ""));
            }
        }

        
        // Inserts a row containing the page title 
        private void InsertSectionPageHeaderTitle(int rowIndex, bool mustBreakPage)
        {
            // Insert the header detail rows
            Rows.Insert(rowIndex);
            // MustBreak makes the paginator start a new page at this row; this is how breaks
            // flagged in RenderItems take effect.
            if (mustBreakPage)
            {
                Rows[rowIndex].PageBreakBehavior = PageBreakBehaviorEnum.MustBreak;
            }

            // The bold bottom border is set before the spacer row is inserted below, so it stays
            // on the header row.
            for (int col = 0; col < 8; col++)
            {
                this.Cells[rowIndex, col].CellStyle.Borders.Bottom = LineDef.DefaultBold;
            }

            // A spacer row of height 3 goes below the header. Together the two rows explain why
            // callers advance rowIndex by 2.
            Rows.Insert(rowIndex + 1);
            Rows[rowIndex].Style.BackColor = FppUtility.RepStyle.SectionHeaderBackgroundColor;
            Rows[rowIndex + 1].Height = 3;

            // Make the title cell to span the whole row
            this.Cells[rowIndex, 0].SpanCols = Cols.Count;
            Rows[rowIndex].Height = FppUtility.RepStyle.RowSectionTitleHeight;
            this.Cells[rowIndex, 0].Style.BackColor = FppUtility.RepStyle.SectionHeaderBackgroundColor;
            // The left and right borders are 3 pixels wide and drawn in the header's own
            // background color, so they merge with the colored band instead of showing as lines.
            this.Cells[rowIndex, 0].CellStyle.Borders.Left = new LineDef(
               (Unit)("3pix"),
                FppUtility.RepStyle.SectionHeaderBackgroundColor);
            this.Cells[rowIndex, 0].CellStyle.Borders.Right = new LineDef(
                (Unit)("3pix"),
                FppUtility.RepStyle.SectionHeaderBackgroundColor);

            this.Cells[rowIndex, 0].CellStyle.Padding.Right = 1;
            this.Cells[rowIndex, 0].Style.TextAlignHorz = AlignHorzEnum.Right;
            this.Cells[rowIndex, 0].Style.TextAlignVert = AlignVertEnum.Center;
            this.Cells[rowIndex, 0].Style.Font = FppUtility.RepStyle.SectionHeaderFontTitle;
        }

        /// <summary>
        /// Fills the top row of an item's pair. The label column gets the translated prefix plus
        /// the item number in bold at font size + 2, and the value column gets the description on
        /// the section background color.
        /// </summary>
        private void AddHeaderItem(int row, int col, JobItemInfo jobItemInfo)
        {

            Cells[row, col].Style.Font = FontCache.GetFontObject(FppUtility.RepStyle.RepFontName, _currentRegularFontSize + 2, FontStyle.Bold);

            Cells[row, col].Text = FppTranslatorMsg.GetValue("VOCE_2", " ") + jobItemInfo.item.ToString();
            Cells[row, col].CellStyle.Spacing.Left = 1;

            // Columns 6-7 are the last pair, so they get no separator on the right. Every fill
            // method in this class applies the same rule.
            if (col != 6)
            {
                Cells[row, col + 1].Style.Borders.Right = FppUtility.RepStyle.GridLineSepSectionStyle;
            }

            Cells[row, col + 1].CellStyle.BackColor = FppUtility.RepStyle.SectionHeaderBackgroundColor;
            FppUtility.RepStyle.SetBoldCellStyle(Cells[row, col + 1], jobItemInfo.description, false, _currentRegularFontSize);


        }

        /// <summary>
        /// Writes the label into the pair's left column and the value into its right column, both
        /// at the regular font size.
        /// </summary>
        private void AddOption(int row, int col, string label,
            string value)
        {
            FppUtility.RepStyle.SetCellStyle(
                this.Cells[row, col], label, true, false, _currentRegularFontSize);
            FppUtility.RepStyle.SetCellStyle(
                this.Cells[row, col + 1], value, true, false, _currentRegularFontSize);
            if (col != 6)
            {
                Cells[row, col + 1].Style.Borders.Right =
                    FppUtility.RepStyle.GridLineSepSectionStyle;
            }
        }

        /// <summary>
        /// Works like AddOption, except that the right cell gets a barcode built from Code, the
        /// item id and the job's order flag, plus a dashed bottom border.
        /// </summary>
        private void AddOptionBarCode(int row, int col, string label,
            string Code, int id)
        {
            FppUtility.RepStyle.SetCellStyle(
                this.Cells[row, col], label, true, false, _currentRegularFontSize);
            FppUtility.RepStyle.SetCellBarCode(
                this.Cells[row, col + 1], Code, id, CurrentJob.JobIsOrder);
            Cells[row, col + 1].CellStyle.Borders.Bottom =
                    FppUtility.RepStyle.GridLineDashedStyle;


            if (col != 6)
            {
                Cells[row, col + 1].Style.Borders.Right =
                    FppUtility.RepStyle.GridLineSepSectionStyle;
            }
        }

        /// <summary>
        /// Spans the pair with a nested one-column table of up to four lines. The first line shows
        /// quantity and length × height; the next ones show area, perimeter and, if ShowWeight,
        /// weight, each as quantity × unit value = product. Example: quantity 3 and area 1.5 add
        /// 4.5 to totcommarea and print 3x1.5 = 4.5 in the configured units.
        /// </summary>
        private void AddQtySizeRow(int row, int col, JobItemInfo jobItemInfo)
        {
            this.Cells[row, col].SpanCols = 2;
            this.Cells[row, col].Style.BackColor = FppUtility.RepStyle.SectionHeaderBackgroundColor;
            RenderTable t = new RenderTable(4, 1);
            FppUtility.RepStyle.SetBoldCellStyle(t.Cells[0, 0],
                    FppTranslatorMsg.GetValue("Quantita_ABR", "") + ": " + jobItemInfo.quantity.ToString() +
                    ", " + FppTranslatorMsg.GetValue("MISURE_LXH", "") + ": " + MeasurementUnits.FormatDistance(jobItemInfo.length, true, false) + "x" + MeasurementUnits.FormatDistance(jobItemInfo.height, true, false),
                    false, _currentRegularFontSize - 1);

            // Totals are added here, so AddTot shows correct figures only after every group has
            // been filled.
            totcommarea += jobItemInfo.area * jobItemInfo.quantity;
            totcommperimetro += jobItemInfo.Perimeter * jobItemInfo.quantity;


            FppUtility.RepStyle.SetBoldCellStyle(t.Cells[1, 0],
                    FppTranslatorMsg.GetValue("AREA_TOTALE", ": ") + jobItemInfo.quantity + "x" + MeasurementUnits.FormatArea(jobItemInfo.area, true, 1, 1) + " = " + MeasurementUnits.FormatArea(jobItemInfo.area * jobItemInfo.quantity, true, 1, 1),
                    false, _currentRegularFontSize - 1);

            FppUtility.RepStyle.SetBoldCellStyle(t.Cells[2, 0],
                    FppTranslatorMsg.GetValue("PERIMETRO_2", ": ") + jobItemInfo.quantity + "x" + MeasurementUnits.FormatDistance(jobItemInfo.Perimeter, false, true, 1, -1, false, true) + " = " + MeasurementUnits.FormatDistance(jobItemInfo.Perimeter * jobItemInfo.quantity, false, true, 1, -1, false, true),
                    false, _currentRegularFontSize - 1);

            // When ShowWeight is off, the fourth line of the nested table stays empty and the
            // weight total is not touched.
            if (FPProIni.General.ShowWeight)
            {

                    FppUtility.RepStyle.SetBoldCellStyle(t.Cells[3, 0],
                        FppTranslatorMsg.GetValue("PESO_TOTALE_2", ": ") + jobItemInfo.quantity + "x" + MeasurementUnits.FormatMass(jobItemInfo.Weight, true, 1, 1) + " = " + MeasurementUnits.FormatMass(jobItemInfo.Weight * jobItemInfo.quantity, true, 1, 1),
                        true, _currentRegularFontSize - 1);
                    totcommpeso += jobItemInfo.Weight * jobItemInfo.quantity;
            }

            if (col != 6)
            {
                // The separator goes on the spanning cell itself, since that cell covers both
                // columns.
                Cells[row, col].Style.Borders.Right =
                    FppUtility.RepStyle.GridLineSepSectionStyle;
            }

            Cells[row, col].RenderObject = t;
        }

        /// <summary>
        /// Uses two rows: the header at row and the item's bitmap at row + 1. The bitmap spans both
        /// columns with its aspect ratio kept, so the caller must have both rows available.
        /// </summary>
        private void AddItem(int row, int col, JobItemInfo jobItemInfo)
        {
            AddHeaderItem(row, col, jobItemInfo);

            Cells[row + 1, col].SpanCols = 2;
            Cells[row + 1, col].Image = jobItemInfo.GetBitmap();
            Cells[row + 1, col].Style.ImageAlign.KeepAspectRatio = true;

            if (col != 6)
            {
                Cells[row + 1, col].Style.Borders.Right =
                    FppUtility.RepStyle.GridLineSepSectionStyle;
            }
        }

        /// <summary>
        /// Builds a nested 4×2 table: a centered TOTALI title spanning both columns, then
        /// label/value rows for area, perimeter and, if ShowWeight, weight, taken from the running
        /// totals.
        /// </summary>
        private void AddTot(int row, int col)
        {
            RenderTable t = new RenderTable(4, 2);
            t.CellStyle.Borders.All = null;
            t.Cols[0].Width = 150.0;
            t.Cols[1].Width = 150.0;
            t.Cells[0, 0].SpanCols = 2;
            t.Cells[0, 0].CellStyle.Borders.Bottom =
                    LineDef.DefaultBold;
            FppUtility.RepStyle.SetBoldCellStyle(t.Cells[0, 0], FppTranslatorMsg.GetValue("TOTALI", ""), false, AlignVertEnum.Center, AlignHorzEnum.Center, _currentRegularFontSize, true);
            FppUtility.RepStyle.SetBoldCellStyle(t.Cells[1, 0], FppTranslatorMsg.GetValue("AREA\t", ""), false, AlignVertEnum.Center, AlignHorzEnum.Left, _currentRegularFontSize, false);
            FppUtility.RepStyle.SetBoldCellStyle(t.Cells[2, 0], FppTranslatorMsg.GetValue("PERIMETRO", ""), false, AlignVertEnum.Center, AlignHorzEnum.Left, _currentRegularFontSize, true);
            if (FPProIni.General.ShowWeight)
            {
                FppUtility.RepStyle.SetBoldCellStyle(t.Cells[3, 0], FppTranslatorMsg.GetValue("PESO", ""), false, AlignVertEnum.Center, AlignHorzEnum.Left, _currentRegularFontSize, false);
            }
            FppUtility.RepStyle.SetBoldCellStyle(t.Cells[1, 1], MeasurementUnits.FormatArea(totcommarea, true, 2, 1), false, AlignVertEnum.Center, AlignHorzEnum.Left, _currentRegularFontSize, false);
            FppUtility.RepStyle.SetBoldCellStyle(t.Cells[2, 1], MeasurementUnits.FormatDistance(totcommperimetro, false, true, 2, -1, false, true), false, AlignVertEnum.Center, AlignHorzEnum.Left, _currentRegularFontSize, true);
            if (FPProIni.General.ShowWeight)
            {
                FppUtility.RepStyle.SetBoldCellStyle(t.Cells[3, 1], MeasurementUnits.FormatMass(totcommpeso, true, 2, 1), false, AlignVertEnum.Center, AlignHorzEnum.Left, _currentRegularFontSize, false);
            }

            Cells[row, col].RenderObject = t;
            // The host cell spans three columns, so RenderItems' call with column 3 places the
            // totals across columns 3-5, centered and framed with default borders.
            Cells[row, col].SpanCols = 3;
            Cells[row, col].CellStyle.TextAlignHorz = AlignHorzEnum.Center;
            Cells[row, col].CellStyle.Borders.All = LineDef.Default;
        }
    }
}
