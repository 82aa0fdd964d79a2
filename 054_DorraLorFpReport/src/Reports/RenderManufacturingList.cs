/*
 * Builds the manufacturing list for one job item as a C1 preview table. The table opens with a
 * header block holding the item's picture and main data. Below it, the left side lists profiles
 * grouped by class, then glasses and panels, and the right side lists fittings grouped by
 * category. The constructor lays out a fixed skeleton of rows and column widths, then calls
 * AddProfSection (which also adds glasses and panels) and AddFittings, in that order. Every data
 * row is inserted just before the table's last row, so that row stays at the bottom. Fittings
 * reuse the rows the profile section already created, starting at the row index recorded in
 * _indexFirstProfAdded, and insert new rows only when they run past the existing ones.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Windows.Interop;
using System.Windows.Forms;
using System.Drawing;

using C1.C1Preview;
using System.Globalization;
using DorraLor.Core.FPPro;
using DorraLor.FpReport.Config;
using DorraLor.FpReport.Wpf.CC;

using BrareRel;
using FppTranslator;

namespace DorraLor.FpReport.Reports
{
    public class RenderManufacturingList : RenderTable
    {
        /// <summary>
        /// Public and mutable; the constructor overwrites the empty default with the translated
        /// title.
        /// </summary>
        public string TitleMessage = string.Empty;
        /// <summary>
        /// Number of table columns: 0-4 hold the profile, glass and panel block, 5-6 are
        /// one-unit-wide spacers whose first carries the section border, and 7-12 hold the fittings
        /// block.
        /// </summary>
        private const int TOT_COLS = 13;
        
        private MainMenuExp _mainMenuExp;
        private DataSources.JobItemInfo _jobItemInfo;

        /// <summary>
        /// Font size read from the RENDERMANUFACTURINGLIST page options and passed to every cell of
        /// this table and of the header. The coloured fitting code uses this value minus 2.
        /// </summary>
        private int _currentRegularFontSize;
        private int _currentRegularLineWidth;
        /// <summary>
        /// Row index of the first profile class heading, and 0 while no profile row has been added,
        /// which AddFittings reads as no rows to share. Any value it is set to is at least 4,
        /// because the five skeleton rows come first and the first insert lands at index 4.
        /// </summary>
        private int _indexFirstProfAdded = 0;

        /// <summary>
        /// Profile currently being merged. It is static because the static predicate
        /// FindProfByCodeAndDescr reads it inside FindIndex, so it is shared by every instance and
        /// must be assigned before each FindIndex call.
        /// </summary>
        private static ProfileManLstview _currentProf;

        /// <summary>
        /// Row cursor of the fittings block; 0 until the first fitting category is placed.
        /// </summary>
        private int _currentFitInd = 0;

        /// <summary>
        /// Builds no rows and leaves the job data, menu and font size unset.
        /// </summary>
        public RenderManufacturingList() : base() { }

        /// <summary>
        /// The base table starts with 3 rows. The two inserts below turn it into five: row 0 page
        /// header, row 1 full-width data row, row 2, row 3 a thin separator, and row 4 the last
        /// row, before which all later rows are inserted.
        /// </summary>
        public RenderManufacturingList(C1PrintDocument doc,DataSources.JobItemInfo jobItemInfo,
                   MainMenuExp mainMenuExp) : base(3, TOT_COLS)
        {
            _mainMenuExp = mainMenuExp;

            _jobItemInfo = jobItemInfo;

            // Only the font size and line width are kept from the page options.
            DrawPageOptions pageSizes = ConfigRead.ReadPageDrawOpt("RENDERMANUFACTURINGLIST", "PAGEOPTIONS");
            _currentRegularFontSize = pageSizes.pageFontSize;
            _currentRegularLineWidth = pageSizes.pageLineDrawWidth;

            TitleMessage = FppTranslatorMsg.GetValue("DISTINTA_DI_FABR", "");
            
            // Inserting at 0 pushes the three base rows down to 1-3; the header table spans all 13
            // columns.
            Rows.Insert(0); //Intestazione
            Cells[0, 0].SpanCols = TOT_COLS;
            this.Cells[0, 0].RenderObject = TablePageHeader();


            // Inserted at 3, so the previous row 3 moves to 4 and becomes the last row. Row 3 is a
            // 2-high band whose top border separates the header from the data.
            Rows.Insert(3); //riga intestazione dati utente
            Rows[3].Height = 2;
            Cells[3, 0].SpanCols = TOT_COLS;

            Cells[1, 0].SpanCols = TOT_COLS;//Riga per i dati

            // Columns 7-9 keep their default width here. Column 0 is later widened to 40 and
            // column 7 set to 20, once profile, glass, panel or fitting headings are added.
            Cols[0].Width = 15;
            Cols[1].Width = 40;
            Cols[2].Width = 15;
            Cols[3].Width = 10;
            Cols[4].Width = 20;
            Cols[5].Width = 1;
            Cols[6].Width = 1;
            Cols[10].Width = 36;
            Cols[11].Width = 12;
            Cols[12].Width = 20;

            Cells[3, 0].Style.Borders.Top = FppUtility.RepStyle.GridLineSepSectionStyle;

            // The right border of the narrow column 5 draws the vertical line between the left
            // material block and the fittings block.
            Cols[5].Style.Borders.Right = FppUtility.RepStyle.GridLineSepSectionStyle;

            //Padding sulle colonne di descrizione
            Cols[7].CellStyle.Padding.Left = 1;
            Cols[0].CellStyle.Padding.Left = 1;

            // The order matters: AddProfSection sets _indexFirstProfAdded and creates the rows
            // that AddFittings then fills in columns 7-12.
            AddProfSection();
            AddFittings();
        }
        /// <summary>
        /// intestazione contenente le info di facciata
        /// </summary>
        /// <returns></returns>
        private RenderTable TablePageHeader()
        {
            // Nine rows by eight columns, with the item picture in column 0 and label/value pairs
            // in columns 1-7. In row 0 each label and value takes one cell; from row 1 on, the
            // label sits in column 1 and the value spans columns 2-7.
            RenderTable tab = new RenderTable(9, 8);
            
            tab.Cols[0].Width = 45;
            tab.Cols[7].Width = 30;

            tab.Cells[0, 0].Image = _jobItemInfo.GetBitmap();
            tab.Cells[0, 0].Style.ImageAlign.KeepAspectRatio = true;
            // The comparison is exact and case-sensitive. With any value other than YES, the
            // picture takes all nine rows and no barcode is drawn.
            if (FPProIni.General.ShowBarCode == "YES")
            {
                tab.Cells[0, 0].SpanRows = 8;
            }
            else
            {
                tab.Cells[0, 0].SpanRows = 9;
            }

            for (int i = 1; i < 7; i++)
            {
                tab.Cols[i].Width = 20;
            }
           

            // Rows 0 and 2-7 get a fixed height; row 1 (description) and row 8 (note) keep the
            // default height.
            for (int i = 0; i < 8; i++)
            {
                if (i != 1)
                {
                    tab.Rows[i].Height = 3.7;
                }
            }

            //unisco le colonne destinate ai dati:
            for (int i = 1; i < 8; i++)
            {
                tab.Cells[i, 2].SpanCols = 6;
            }
            
            FppUtility.RepStyle.SetBoldCellStyle(tab.Cells[0, 1], FppTranslatorMsg.GetValue("VOCE_2", ""), true, _currentRegularFontSize);
            FppUtility.RepStyle.SetCellStyle(tab.Cells[0, 2], _jobItemInfo.item.ToString(), true, false, _currentRegularFontSize);
            FppUtility.RepStyle.SetBoldCellStyle(tab.Cells[0, 3], FppTranslatorMsg.GetValue("TIPO", ""), true, _currentRegularFontSize);
            FppUtility.RepStyle.SetCellStyle(tab.Cells[0, 4], _jobItemInfo.label, true, false, _currentRegularFontSize);

            FppUtility.RepStyle.SetBoldCellStyle(tab.Cells[0, 5], FppTranslatorMsg.GetValue("MISURE", ""), true, _currentRegularFontSize);
            // Dimensions are shown as length x height, each formatted by MeasurementUnits, and the
            // area follows the AREA label in the last column.
            FppUtility.RepStyle.SetCellStyle(tab.Cells[0, 6], string.Format("{0}x{1}",
                                              MeasurementUnits.FormatDistance(_jobItemInfo.length, true, false),
                                              MeasurementUnits.FormatDistance(_jobItemInfo.height, true, false) ), true, false, _currentRegularFontSize);
            FppUtility.RepStyle.SetCellStyle(tab.Cells[0, 7], string.Format("{0} {1}", FppTranslatorMsg.GetValue("AREA", ""),
                                              MeasurementUnits.FormatArea(_jobItemInfo.area,true)), true, false, _currentRegularFontSize);

            FppUtility.RepStyle.SetBoldCellStyle(tab.Cells[1, 1], FppTranslatorMsg.GetValue("DESCRIZIONE", ""), true, _currentRegularFontSize);
            FppUtility.RepStyle.SetCellStyle(tab.Cells[1, 2], _jobItemInfo.description, true, false, _currentRegularFontSize);

            FppUtility.RepStyle.SetBoldCellStyle(tab.Cells[2, 1], FppTranslatorMsg.GetValue("Quantita_ABR", ":"), true, _currentRegularFontSize);
            FppUtility.RepStyle.SetCellStyle(tab.Cells[2, 2], _jobItemInfo.quantity.ToString(), true, false, _currentRegularFontSize);

            FppUtility.RepStyle.SetBoldCellStyle(tab.Cells[3, 1], FppTranslatorMsg.GetValue("SERIE", "") , true, _currentRegularFontSize);
            // Series of the item's profiles, joined with a slash.
            FppUtility.RepStyle.SetCellStyle(tab.Cells[3, 2], _jobItemInfo.GetFilteredProfileSeries('/'), true, false, _currentRegularFontSize);

            FppUtility.RepStyle.SetBoldCellStyle(tab.Cells[4, 1], FppTranslatorMsg.GetValue("TRATTAMENTO", ":"), true, _currentRegularFontSize);
            FppUtility.RepStyle.SetCellStyle(tab.Cells[4, 2], _jobItemInfo.externalTreatment + " " + _jobItemInfo.internalTreatment, true, false, _currentRegularFontSize);

            FppUtility.RepStyle.SetBoldCellStyle(tab.Cells[5, 1], FppTranslatorMsg.GetValue("ACCESSORIO", ":"), true, _currentRegularFontSize);
            FppUtility.RepStyle.SetCellStyle(tab.Cells[5, 2], _jobItemInfo.GetFilteredFittingsSeries(), true, false, _currentRegularFontSize);

            FppUtility.RepStyle.SetBoldCellStyle(tab.Cells[6, 1], FppTranslatorMsg.GetValue("VETRO_2", ":"), true, _currentRegularFontSize);
            FppUtility.RepStyle.SetCellStyle(tab.Cells[6, 2], _jobItemInfo.GetFilteredGlassesCodeTreat(), true, false, _currentRegularFontSize);

            FppUtility.RepStyle.SetBoldCellStyle(tab.Cells[7, 1], FppTranslatorMsg.GetValue("PANNELLO_2", ":"), true, _currentRegularFontSize);
            FppUtility.RepStyle.SetCellStyle(tab.Cells[7, 2], _jobItemInfo.GetFilteredPanelsCode(), true, false, _currentRegularFontSize);

            // When shown, the barcode takes the row 8 cell of column 0 that the picture leaves
            // free, centred both ways.
            if (FPProIni.General.ShowBarCode == "YES")
            {
                FppUtility.RepStyle.SetCellBarCode(tab.Cells[8, 0], _jobItemInfo.BarCode, _jobItemInfo.item, CurrentJob.JobIsOrder);
                tab.Cells[8, 0].Style.TextAlignVert = AlignVertEnum.Center;
                tab.Cells[8, 0].Style.TextAlignHorz = AlignHorzEnum.Center;              
            }

            tab.Cells[8, 2].SpanCols = 6;
            FppUtility.RepStyle.SetBoldCellStyle(tab.Cells[8, 1], FppTranslatorMsg.GetValue("NOTE", ""), false, _currentRegularFontSize);
            FppUtility.RepStyle.SetCellStyle(tab.Cells[8, 2], _jobItemInfo.note, false, false, _currentRegularFontSize);
            tab.Cells[8, 4].SpanCols = 4;

            return tab;
        }

        /// <summary>
        /// Collects cutting-list and arc cutting-list profiles and merges entries with the same
        /// code and description. It then groups them by class and writes one heading pair per
        /// class, followed by one row per profile. Glasses and panels are appended below at the
        /// end.
        /// </summary>
        private void AddProfSection()
        {
            string classType = string.Empty;
            bool setBackColor = false;

            List<ProfileManLstview> listForClass = new List<ProfileManLstview>();
            
            for (int i = 0; i < _jobItemInfo.LSTList.Count; i++)
            {
                FPProItemData lst = _jobItemInfo.LSTList[i];
                // Length comes from Values at the index MainMenuExp gives for the cutting list;
                // multiply is used as the quantity and classe as the class.
                _currentProf = new ProfileManLstview(lst.ElementTypeDescription, lst.code, lst.Values[_mainMenuExp.GetValuesIdx_Lunghezza(MainMenuExp.ValuesIdxType.CuttingList)], lst.multiply, lst.classe);

                if (i > 0)
                {
                    // FindIndex returns the first match or -1. Each code and description pair is
                    // stored only once, since a match replaces the stored entry instead of adding
                    // one.
                    int index = listForClass.FindIndex(FindProfByCodeAndDescr);
                    if (index > -1)
                    {
                       // Measure becomes a running total length: the stored total plus this
                       // entry's length times its quantity. Example: code A with length 1000 and
                       // quantity 2 is stored as 2000; a later code A with length 1200 and
                       // quantity 1 gives 2000 + 1200 = 3200 and quantity 3.
                       _currentProf.Measure = listForClass[index].Measure + _currentProf.Measure * _currentProf.Quantity;

                       _currentProf.Quantity = listForClass[index].Quantity + _currentProf.Quantity;
                       // The merged entry replaces the stored one, so it carries the class of the
                       // latest matching item, and the grouping below uses that class.
                       listForClass[index] = _currentProf;
                    }
                    else
                    {
                        // A new entry stores its length times its quantity, e.g. 1500 x 2 = 3000.
                        _currentProf.Measure = _currentProf.Measure * _currentProf.Quantity;
                        listForClass.Add(_currentProf);                      
                    }
                }
                else
                {
                    // The first entry has nothing to merge with, so it is stored directly as a
                    // total length.
                    _currentProf.Measure = _currentProf.Measure * _currentProf.Quantity;                  
                    listForClass.Add(_currentProf);
                }
            }

            for (int i = 0; i < _jobItemInfo.LSAList.Count; i++)
            {
                FPProItemData lsa = _jobItemInfo.LSAList[i];
                // Arc profiles take their length from the CuttingListArc index, and their quantity
                // and class from quantity and classType instead of multiply and classe.
                _currentProf = new ProfileManLstview(lsa.Description, lsa.code, lsa.Values[_mainMenuExp.GetValuesIdx_Lunghezza(MainMenuExp.ValuesIdxType.CuttingListArc)], lsa.quantity, lsa.classType);

                if (listForClass.Count > 0)
                {
                    // Every entry, including the first of this list, is merged with an entry of
                    // the same code and description, even one that came from
                    // LSTList.
                    int index = listForClass.FindIndex(FindProfByCodeAndDescr);
                    if (index > -1)
                    {
                        _currentProf.Measure = listForClass[index].Measure + _currentProf.Measure * _currentProf.Quantity;
                        _currentProf.Quantity = listForClass[index].Quantity + _currentProf.Quantity;
                        listForClass[index] = _currentProf;
                    }
                    else
                    {
                        _currentProf.Measure = _currentProf.Measure * _currentProf.Quantity;    
                        listForClass.Add(_currentProf);
                    }
                }
                else
                {
                    _currentProf.Measure = _currentProf.Measure * _currentProf.Quantity;           
                    listForClass.Add(_currentProf);
                }
            }

            // GroupBy keeps groups in the order their class first appears in listForClass, and
            // keeps list order inside each group.
            var query = from lst in listForClass
                        group lst by new { lst.ClassType };


            foreach (var gr in query)
            {
                int countRow = 0;
                foreach (ProfileManLstview item in gr)
                {
                    // All items of a group share one class, so the heading pair is written only at
                    // the group's first item.
                    if (countRow == 0 || classType != gr.ElementAt(countRow).ClassType)
                    {
                        // Inserting at Count - 1 keeps the last skeleton row at the bottom, and
                        // the new row is then at Count - 2.
                        Rows.Insert(Rows.Count - 1);
                        Rows[Rows.Count - 2].Height = 3.5;

                        // Only the first heading row is recorded; the fittings block starts there.
                        if (_indexFirstProfAdded == 0)
                        {
                            _indexFirstProfAdded = Rows.Count - 2;
                        }

                        Cells[Rows.Count - 2, 0].SpanCols = 2;
                        Cells[Rows.Count - 2, 2].SpanCols = 3;

                        FppUtility.RepStyle.SetBoldCellStyle(Cells[Rows.Count - 2, 0], string.Format("{0}-{1}", FppTranslatorMsg.GetValue("PROFILI", ""), FppTranslatorMsg.GetValue("CLASSE", "").ToUpper()), false, _currentRegularFontSize);
                        // A 4-pixel white top border leaves a gap above each class heading.
                        Cells[Rows.Count - 2, 0].CellStyle.Borders.Top = new LineDef("4pix", Color.White);

                        FppUtility.RepStyle.SetCellStyle(Cells[Rows.Count - 2, 2], gr.ElementAt(countRow).ClassType, false, false, _currentRegularFontSize);

                        //aggiungo l'intestazione di colonna
                        Rows.Insert(Rows.Count - 1);
                        Rows[Rows.Count - 2].Height = 3.5;
                        FppUtility.RepStyle.SetBoldCellStyle(Cells[Rows.Count - 2, 1], FppTranslatorMsg.GetValue("DESCRIZIONE_6", ""), true, _currentRegularFontSize);
                        Cells[Rows.Count - 2, 1].SpanCols = 2;

                        // Widens column 0 from 15 to 40 for the codes, for the whole table.
                        Cols[0].Width = 40;
                        FppUtility.RepStyle.SetBoldCellStyle(Cells[Rows.Count - 2, 0], FppTranslatorMsg.GetValue("CODICE_3", ""), true, _currentRegularFontSize);
                        FppUtility.RepStyle.SetBoldCellStyle(Cells[Rows.Count - 2, 3], FppTranslatorMsg.GetValue("Quantita_ABR", ""), true, _currentRegularFontSize);
                        FppUtility.RepStyle.SetBoldCellStyle(Cells[Rows.Count - 2, 4], FppTranslatorMsg.GetValue("LUNGHEZZA_TOTALE_ABR", ""), true, _currentRegularFontSize);

                        classType = gr.ElementAt(countRow).ClassType;

                        // The first profile row of each class is drawn with the background colour,
                        // and the flag alternates after each row.
                        setBackColor = true;


                    }
                    string descr = item.Descr;
                    string code = item.Code;
                    int q = item.Quantity;
                    // Quantity is passed as text, and Measure is the summed total length, not the
                    // length of one piece.
                    AddProf(descr, code, q.ToString(), item.Measure, setBackColor);
                    countRow++;
                    setBackColor = !setBackColor;
                }
            }

            // Glasses and then panels go below all profile rows and above the last row.
            AddGlass();
            AddPanels();
        }

        /// <summary>
        /// Matches when both code and description equal those of the static _currentProf; string ==
        /// compares ordinally and is case-sensitive.
        /// </summary>
        private static bool FindProfByCodeAndDescr(ProfileManLstview prof)
        {
            if (prof.Code == _currentProf.Code && prof.Descr == _currentProf.Descr)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Writes fittings into columns 7-12 beside the material block. Each change of category
        /// adds a category heading, a single column heading follows the first category heading, and
        /// each fitting gets one row. Rows already made by the profile, glass and panel sections
        /// are reused; a new row is inserted before the last row only when the cursor passes Count
        /// - 2.
        /// </summary>
        private void AddFittings()
        {
            string category = string.Empty;
            bool setBackColor = false;
            bool setHeaderFitBack = false;

            foreach (FPProItemData fit in _jobItemInfo.FITList)
            {
                // Skips piece-type fittings whose multiplier is 0; fittings of any other type are
                // listed even with multiplier 0.
                if (fit.Type != FppTranslatorMsg.Constants.FT_PIECE || fit.FMultiply != 0)
                {
                    // Headings follow FITList order: a heading is written whenever the category
                    // differs from the previous listed fitting's category.
                    if (string.IsNullOrEmpty(category) || category != fit.category)
                    {
                        // With no profile rows, each heading row is inserted at the end, below the
                        // glasses and panels.
                        if (_indexFirstProfAdded == 0)
                        {
                            Rows.Insert(Rows.Count - 1);
                            Rows[Rows.Count - 2].Height = 3.5;
                            _currentFitInd = Rows.Count - 2;
                        }
                        else
                        {
                            
                            // When profiles exist, the first heading goes on the first profile
                            // class heading row, so both blocks start on the same line.
                            if (_currentFitInd == 0)
                            {
                                _currentFitInd = _indexFirstProfAdded;
                            }
                            else
                            {
                                _currentFitInd = _currentFitInd + 1;
                            }

                            // The cursor moves one row at a time, so passing Count - 2 means it
                            // sits on the last row. Inserting at Count - 1 then creates the new
                            // row at exactly the cursor index.
                            if (_currentFitInd > Rows.Count - 2)
                            {
                                Rows.Insert(Rows.Count - 1);
                                Rows[_currentFitInd].Height = 3.5;
                            }

                        }

                        // The category heading spans columns 7-11.
                        Cells[_currentFitInd, 7].SpanCols = 5;
                        FppUtility.RepStyle.SetBoldCellStyle(Cells[_currentFitInd, 7], fit.category, false, _currentRegularFontSize);

                        //aggiungo l'intestazione di colonna
                        if (!setHeaderFitBack)
                        {
                            // The column heading goes on the row right after the first category
                            // heading only, because setHeaderFitBack stays true afterwards.
                            _currentFitInd = _currentFitInd + 1;

                            if (_currentFitInd > Rows.Count - 2)
                            {
                                Rows.Insert(Rows.Count - 1);
                                Rows[_currentFitInd].Height = 3.5;
                            }

                            Cells[_currentFitInd, 8].SpanCols = 3;
                            FppUtility.RepStyle.SetBoldCellStyle(Cells[_currentFitInd, 8], FppTranslatorMsg.GetValue("DESCRIZIONE_6", ""), true, _currentRegularFontSize);

                            Cols[7].Width = 20;
                            FppUtility.RepStyle.SetBoldCellStyle(Cells[_currentFitInd, 7], FppTranslatorMsg.GetValue("CODICE_3", ""), true, _currentRegularFontSize);
                            FppUtility.RepStyle.SetBoldCellStyle(Cells[_currentFitInd, 11], FppTranslatorMsg.GetValue("Quantita_ABR", ""), true, _currentRegularFontSize);
                            FppUtility.RepStyle.SetBoldCellStyle(Cells[_currentFitInd, 12], FppTranslatorMsg.GetValue("LUNGHEZZA_TOTALE_ABR", ""), true, _currentRegularFontSize);
                            setHeaderFitBack = true;
                        }

                        category = fit.category;
                        // Reset so the first fitting of each category is shaded, because the flag
                        // is toggled to true just below.
                        setBackColor = false;
                    }

                    _currentFitInd = _currentFitInd + 1;
                    setBackColor = !setBackColor;

                    if (_currentFitInd > Rows.Count - 2)
                    {
                        Rows.Insert(Rows.Count - 1);
                        Rows[_currentFitInd].Height = 3.5;
                    }
                    FppUtility.RepStyle.SetCellStyle(Cells[_currentFitInd, 8], fit.Description, true, setBackColor, _currentRegularFontSize);
                    Cells[_currentFitInd, 8].SpanCols = 3;
                    // Fittings that need a colour show the code, or AltCode when not empty, with
                    // the treatment name. The treatment colour and description follow when not
                    // empty, all joined by ' - ', without word wrap and in the font size minus 2.
                    // Example: code K1, name N, colour C and empty description give 'K1 - N - C'.
                    if (fit.NeedColor != 0)
                    {
                        string s = "";
                        if (fit.AltCode != "")
                        { s = fit.AltCode + " - " + fit.treatment.name;
                          if (fit.treatment.color != "")
                            {s = s + " - " + fit.treatment.color;}
                         if (fit.treatment.description != "")
                           { s = s +" - "+ fit.treatment.description;}
                        }
                        else
                        { s =  fit.code +" - "+ fit.treatment.name;
                            if (fit.treatment.color != "")
                            { s = s + " - " + fit.treatment.color; }
                            if (fit.treatment.description != "")
                            { s = s + " - " + fit.treatment.description; }
                        }
                        Cells[_currentFitInd, 7].Style.WordWrap = false;
                        FppUtility.RepStyle.SetCellStyle(Cells[_currentFitInd, 7],
                           s , true, setBackColor, _currentRegularFontSize - 2);
                        Cells[_currentFitInd, 7].Style.TextAlignVert = AlignVertEnum.Center;
                    }
                    else
                        {FppUtility.RepStyle.SetCellStyle(Cells[_currentFitInd, 7], fit.code, true, setBackColor, _currentRegularFontSize);}
                    // Gaskets show only their length raised by the GasketsCorrection percentage,
                    // in column 11, with no total. Example: length 1000 with correction 5 gives
                    // 1050. The setting is parsed with the invariant culture, so it needs a dot as
                    // decimal separator, and a non-numeric value throws FormatException.
                    if (fit.Type == FppTranslatorMsg.Constants.FT_GASKET)
                    {
                        double lenRed = fit.length;
                        double lenWithPerc = lenRed + lenRed * Convert.ToDouble(FPProIni.General.GasketsCorrection, CultureInfo.InvariantCulture.NumberFormat) / 100;
                        string measureMM = MeasurementUnits.FormatDistance(lenWithPerc, false, true);
                        FppUtility.RepStyle.SetCellStyle(Cells[_currentFitInd, 11], measureMM, true, setBackColor, _currentRegularFontSize);
                    }
                    else if (fit.length > 0)
                    {
                        // Other fittings with a length show the unit length raised by
                        // LinearFittingsCorrection in column 11, and that length times FMultiply
                        // in column 12; e.g. 1000 with 2.5 gives 1025, and FMultiply 4 gives 4100.
                        // Fittings without a length fall to the count branch: quantity times
                        // FMultiply, or FMultiply alone when quantity is 0 or less, so 2 and 3
                        // give 6, and 0 and 3 give 3.
                        double lenRed = fit.length;
                        double lenWithPerc = lenRed + lenRed * Convert.ToDouble(FPProIni.General.LinearFittingsCorrection, CultureInfo.InvariantCulture.NumberFormat) / 100;
                        string measureMM = "0";
                        measureMM = MeasurementUnits.FormatDistance(lenWithPerc, false, true);
                        FppUtility.RepStyle.SetCellStyle(Cells[_currentFitInd, 11], measureMM, true, setBackColor, _currentRegularFontSize);
                        
                        measureMM = MeasurementUnits.FormatDistance(lenWithPerc * fit.FMultiply, false, true);
                        FppUtility.RepStyle.SetCellStyle(Cells[_currentFitInd, 12], measureMM, true, setBackColor, _currentRegularFontSize);
                    }
                    else
                        FppUtility.RepStyle.SetCellStyle(Cells[_currentFitInd, 11], (fit.quantity > 0 ? fit.quantity * fit.FMultiply : fit.FMultiply).ToString(), true, setBackColor, _currentRegularFontSize);                     
                }

            }
        }

        /// <summary>
        /// Inserts one profile row before the last row: code in column 0, description over columns
        /// 1-2, quantity in 3 and total length in 4, all with the same background flag.
        /// </summary>
        private void AddProf(string description, string code, string quantity, double length, bool setBackcolor)
        {
            Rows.Insert(Rows.Count - 1);
            Rows[Rows.Count - 2].Height = 3.5;
            FppUtility.RepStyle.SetCellStyle(Cells[Rows.Count - 2, 1], description, true, setBackcolor, _currentRegularFontSize);
            Cells[Rows.Count - 2, 1].SpanCols = 2;

            FppUtility.RepStyle.SetCellStyle(Cells[Rows.Count - 2, 0], code, true, setBackcolor, _currentRegularFontSize);
            FppUtility.RepStyle.SetCellStyle(Cells[Rows.Count - 2, 3], quantity, true, setBackcolor, _currentRegularFontSize);
            FppUtility.RepStyle.SetCellStyle(Cells[Rows.Count - 2, 4], MeasurementUnits.FormatDistance(length), true, setBackcolor, _currentRegularFontSize);
        }
        #region Glasses
        /// <summary>
        /// Adds the glass block under the current rows: a separator row with a bottom border, a
        /// title row, a column heading row, then one row per glass. Nothing is added when GLSList
        /// is empty.
        /// </summary>
        private void AddGlass()
        {
            // counter starts on the last row. Each insert at counter pushes that row down, so the
            // block always stays above it.
            int counter = Rows.Count - 1;
         
            if (_jobItemInfo.GLSList.Count() > 0)
            {
                Rows.Insert(counter);//Linea per i dati


                Rows[counter].Height = 3.5;
                Cells[counter, 0].SpanCols = 5;
                Cells[counter, 0].Style.Borders.Bottom = FppUtility.RepStyle.GridLineSepSectionStyle;

                counter++;
                Rows.Insert(counter);
                																 
                Rows[counter].Height = 3.5;
                Cells[counter, 0].SpanCols = 5;

                FppUtility.RepStyle.SetBoldCellStyle(Cells[counter, 0], FppTranslatorMsg.GetValue("VETRI", "").ToUpper(), false, _currentRegularFontSize);

                counter++;
                Rows.Insert(counter);
				Rows[counter].Height = 3.5;
                Cols[0].Width = 40;
                FppUtility.RepStyle.SetBoldCellStyle(Cells[counter, 2], FppTranslatorMsg.GetValue("FORMA", ""), true, _currentRegularFontSize);
                FppUtility.RepStyle.SetBoldCellStyle(Cells[counter, 1], FppTranslatorMsg.GetValue("DESCRIZIONE_6", ""), true, _currentRegularFontSize);
                FppUtility.RepStyle.SetBoldCellStyle(Cells[counter, 0], FppTranslatorMsg.GetValue("CODICE_3", ""), true, _currentRegularFontSize);
                FppUtility.RepStyle.SetBoldCellStyle(Cells[counter, 3], FppTranslatorMsg.GetValue("Quantita_ABR", ""), true, _currentRegularFontSize);
                FppUtility.RepStyle.SetBoldCellStyle(Cells[counter, 4], FppTranslatorMsg.GetValue("MISURE_LXH", ""), true, _currentRegularFontSize);

            }

            // The first glass row is shaded, and shading alternates from there.
            bool backColor = true;

            foreach (FPProItemData gls in _jobItemInfo.GLSList)
            {
                // Glass rows get no explicit height, unlike the heading rows above.
                counter++;
                Rows.Insert(counter);
                // ous equal to 1 shows the N_RETTANGOLARE text; any other value shows
                // RETTANGOLARE.
                if (gls.ous == 1)
                    FppUtility.RepStyle.SetCellStyle(Cells[counter, 2], FppTranslatorMsg.GetValue("N_RETTANGOLARE", ""), true, backColor, _currentRegularFontSize);
                else
                    FppUtility.RepStyle.SetCellStyle(Cells[counter, 2], FppTranslatorMsg.GetValue("RETTANGOLARE", ""), true, backColor, _currentRegularFontSize);
                FppUtility.RepStyle.SetCellStyle(Cells[counter, 1], gls.Description, true, backColor, _currentRegularFontSize);
                FppUtility.RepStyle.SetCellStyle(Cells[counter, 0], gls.code, true, backColor, _currentRegularFontSize);
                FppUtility.RepStyle.SetCellStyle(Cells[counter, 3], gls.quantity.ToString(), true, backColor, _currentRegularFontSize);
                FppUtility.RepStyle.SetCellStyle(Cells[counter, 4],
                    string.Format("{0}x{1}", MeasurementUnits.FormatDistance(gls.length, true, false),
                                             MeasurementUnits.FormatDistance(gls.height, true, false)), true, backColor, _currentRegularFontSize);
                backColor = !backColor;
            }
        }
        #endregion
        #region Panels

        /// <summary>
        /// Same layout as AddGlass, for PANList. Because it runs after AddGlass, the panel block
        /// sits below the glass block and above the last row.
        /// </summary>
        private void AddPanels()
        {
            int counter = Rows.Count - 1;

            if (_jobItemInfo.PANList.Count() > 0)
            {
                Rows.Insert(counter);//Linea per i dati

                Rows[counter].Height = 3.5;

                Cells[counter, 0].SpanCols = 5;
                Cells[counter, 0].Style.Borders.Bottom = FppUtility.RepStyle.GridLineSepSectionStyle;

                counter++;
                Rows.Insert(counter);

                Rows[counter].Height = 3.5;

                Cells[counter, 0].SpanCols = 5;
                FppUtility.RepStyle.SetBoldCellStyle(Cells[counter, 0], FppTranslatorMsg.GetValue("PANNELLI", "").ToUpper(), false, _currentRegularFontSize);

                counter++;
				Rows.Insert(counter); 
				
				Rows[counter].Height = 3.5;
                Cols[0].Width = 40;
                FppUtility.RepStyle.SetBoldCellStyle(Cells[counter, 2], FppTranslatorMsg.GetValue("FORMA", ""), true, _currentRegularFontSize);
                FppUtility.RepStyle.SetBoldCellStyle(Cells[counter, 1], FppTranslatorMsg.GetValue("DESCRIZIONE_6", ""), true, _currentRegularFontSize);
                FppUtility.RepStyle.SetBoldCellStyle(Cells[counter, 0], FppTranslatorMsg.GetValue("CODICE_3", ""), true, _currentRegularFontSize);
                FppUtility.RepStyle.SetBoldCellStyle(Cells[counter, 3], FppTranslatorMsg.GetValue("Quantita_ABR", ""), true, _currentRegularFontSize);
                FppUtility.RepStyle.SetBoldCellStyle(Cells[counter, 4], FppTranslatorMsg.GetValue("MISURE_LXH", ""), true, _currentRegularFontSize);

            }

            // The first panel row is shaded, and shading alternates from there.
            bool backColor = true;

            foreach (FPProItemData pan in _jobItemInfo.PANList)
            {
                counter++;
                Rows.Insert(counter);
                if (pan.ous == 1)
                    FppUtility.RepStyle.SetCellStyle(Cells[counter, 2], FppTranslatorMsg.GetValue("N_RETTANGOLARE", ""), true, backColor, _currentRegularFontSize);
                else
                    FppUtility.RepStyle.SetCellStyle(Cells[counter, 2], FppTranslatorMsg.GetValue("RETTANGOLARE", ""), true, backColor, _currentRegularFontSize);
                FppUtility.RepStyle.SetCellStyle(Cells[counter, 1], pan.Description, true, backColor, _currentRegularFontSize);
                FppUtility.RepStyle.SetCellStyle(Cells[counter, 0], pan.code, true, backColor, _currentRegularFontSize);
                FppUtility.RepStyle.SetCellStyle(Cells[counter, 3], pan.quantity.ToString(), true, backColor, _currentRegularFontSize);
                FppUtility.RepStyle.SetCellStyle(Cells[counter, 4],
                    string.Format("{0}x{1}", MeasurementUnits.FormatDistance(pan.length, true, false),
                                             MeasurementUnits.FormatDistance(pan.height, true, false)), true, backColor, _currentRegularFontSize);
                backColor = !backColor;
            }
        }

        #endregion
    }

}
