/*
 * Builds CE marking labels for the items of one job as a C1 print table whose own grid holds two
 * labels per row, columns 0 and 2, with column 1 as a spacer, and a page break after each full
 * row. The constructor sizes the table and calls RenderLabels, which walks each structure label,
 * loads certificate, CE and test data through QueryHandler into instance fields, and then,
 * depending on the menu's radio selection, draws one label per item identifier or one label per
 * group of identifiers. Each label is a three-row sub-table made of an image block, a header block
 * and a tests block, and the Draw methods read the shared fields, so the data must be loaded
 * before drawing. Most methods catch exceptions, log them and return whatever they have filled so
 * far.
 */
using C1.C1Preview;
using DorraLor.Core.FPPro;
using DorraLor.FpPro.Dal_m;
using DorraLor.FpReport.Config;
using DorraLor.FpReport.DataSources;
using DorraLor.FpReport.Utilities;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using FppTranslator;
using DorraLor.FpReport.Wpf.CC;
using System.Reflection;

namespace DorraLor.FpReport.Reports
{
    /// <summary>
    /// Its own inherited Cells, Rows and Cols form the sheet grid; labels are placed only in
    /// columns 0 and 2.
    /// </summary>
    class RenderItemsDocCE : RenderBasePageDocCE
    {
        /// <summary>
        /// Index of the grid row that receives the next label; DrawPage and RenderSingleStruct
        /// raise it together with Rows.Count, so the row they write to already exists.
        /// </summary>
        int _currRows = 0;
        /// <summary>
        /// Keys are structure labels, iterated in dictionary order; values are alternate
        /// descriptions, and an empty value makes DrawCETestsAll use the structure's own
        /// description.
        /// </summary>
        Dictionary<string, string> _itemsLabels = new Dictionary<string, string>();
        /// <summary>
        /// Per-structure state shared by the Draw methods: these fields are overwritten for each
        /// structure before its labels are drawn, and DrawCEImage, DrawCEHeader and the test
        /// methods read them instead of taking parameters.
        /// </summary>
        GetJobCeObj _jobCeObj = new GetJobCeObj();
        CertificatiCeObj _certifCe = new CertificatiCeObj();
        MainMenuDocCE _mainMenuExp = new MainMenuDocCE();
        /// <summary>
        /// Looked up by label; only the first matching item is used, for the quantity and the size
        /// shown on the label.
        /// </summary>
        public List<JobItemInfo> _jobItems = new List<JobItemInfo>();
        CertifInfoObj _currentCif = new CertifInfoObj();
        List<TestsInfoObj> _currentTestsInfoStruct = new List<TestsInfoObj>();

        public RenderItemsDocCE()
        {

        }

        /// <summary>
        /// Configures style and width, fills the grid through RenderLabels, and only then adds
        /// itself to the document body.
        /// </summary>
        public RenderItemsDocCE(C1PrintDocument doc, List<JobItemInfo> jobItems, string jobName, FpReportParamObject fprpo, MainMenuDocCE mainMenuExp, DocumentCePageCfg dcpf)
            : base(doc, 1, dcpf.CeLabelCol, fprpo.DocCEReference, dcpf)
        {
            _jobName = jobName;
            _jobItems = jobItems;
            _mainMenuExp = mainMenuExp;

            this.Style.ImageAlign.AlignHorz = ImageAlignHorzEnum.Center;
            Style.FontSize = (float)_dcpf.CeFontSize;
            _itemsLabels = fprpo.DictJobItemsLabelAltDescr;
            // Two label columns plus the spacer; for example label width 90 and spacer 10 give
            // 90*2 + 10 = 190.
            Width = ((_dcpf.CeLabelWidth * 2) + _dcpf.CeLabelMidCol);

            // Must follow the _dcpf, _jobName, _jobItems and _itemsLabels assignments above,
            // because RenderLabels and every Draw method read them.
            RenderLabels();

            doc.Body.Children.Add(this);
        }

        void RenderLabels()
        {
            try
            {
                // draw
                int labelIndex = 0;
                _currRows = 0;
                int itemsIndex = 0;
                string jobItemId = string.Empty;
                bool bLastPg = false;

                // The job-wide unique id is fetched only in structure mode; in any other mode it
                // stays empty.
                if (_mainMenuExp.rdbDocCEStruttura.IsChecked.Value)
                {
                    jobItemId = QueryHandler.GetJobUniqueID(_jobName);
                }

                foreach (string label in _itemsLabels.Keys)
                {
                    string idStruct = QueryHandler.GetIdStruct(_jobName, label);
                    List<string> strLabels = QueryHandler.GetMatMobCe(_jobName, label);

                    // Loaded before any Draw call for this label, since the image, header and
                    // tests blocks read these fields.
                    _currentCif = QueryHandler.GetCertifInfo(idStruct);
                    _currentTestsInfoStruct = QueryHandler.GetTestsInfo(idStruct);

                    if (_mainMenuExp.rdbDocCEStruttura.IsChecked.Value)
                    {
                        _jobCeObj = QueryHandler.GetJobCe(idStruct);
                        _certifCe = QueryHandler.GetCertifValueCe(_jobCeObj.NumCertificato);
                        // In structure mode the image and header are built once per structure and
                        // then cloned for each identifier in RenderSingleStruct.
                        RenderTable rndTableImg = DrawCEImage();
                        RenderTable rndTableHead = DrawCEHeader();

                        if (strLabels.Count > 0)
                        {
                            RenderSingleStruct(strLabels, rndTableImg, rndTableHead, ref labelIndex, _itemsLabels[label]);
                        }
                        else
                        {
                            // Takes the quantity of the first job item with this label; if no item
                            // matches, indexing the empty list throws, and the outer catch ends
                            // processing of all remaining labels.
                            int quantity = _jobItems.Where(x => x.label == label).ToList()[0].quantity;
                            strLabels.Clear();
                            // Without a job unique id every generated identifier is the same "job
                            // - label" text; with one, a four-digit counter is appended, so id
                            // "J1", label "A" and k = 7 give "J1A0007".
                            if (string.IsNullOrEmpty(jobItemId))
                            {
                                for (int k = 1; k <= quantity; k++)
                                {
                                    string id = _jobName + " - " + label;
                                    strLabels.Add(id);
                                }
                            }
                            else
                            {
                                for (int k = 1; k <= quantity; k++)
                                {
                                    string id = jobItemId + label + string.Format("{0:0000}", k);
                                    strLabels.Add(id);
                                }
                            }

                            RenderSingleStruct(strLabels, rndTableImg, rndTableHead, ref labelIndex, _itemsLabels[label]);
                        }
                    }

                    else if (_mainMenuExp.rdbDocCEVoce.IsChecked.Value)
                    {
                        // Item mode: with no identifiers a single label is drawn and DrawCETests
                        // prints "job - label" in their place.
                        if (strLabels.Count == 0)
                        {
                            DrawPage(label, idStruct, strLabels, ref labelIndex, bLastPg);
                        }
                        else if (strLabels.Count > 0)
                        {
                            List<string> tmpMobs = new List<string>();
                            int mobCount = 0;
                            for (int k = 0; k < strLabels.Count; k++)
                            {
                                tmpMobs.Add(strLabels[k]);
                                mobCount++;

                                // Splits identifiers into groups of CeMatricoleMax, each drawn as
                                // its own label; for example 7 identifiers with a maximum of 3
                                // give labels of 3, 3 and 1.
                                if (mobCount >= _dcpf.CeMatricoleMax || k == strLabels.Count - 1)
                                {
                                    // Only the final group of the final structure is flagged as
                                    // last, which suppresses its page break and the extra grid
                                    // row.
                                    DrawPage(label, idStruct, tmpMobs, ref labelIndex, bLastPg && k == strLabels.Count - 1);
                                    mobCount = 0;
                                    tmpMobs.Clear();
                                }
                            }
                        }
                    }

                    // The flag turns on after the second-to-last label, so the last label is
                    // processed with it set; with three labels it becomes true once itemsIndex
                    // reaches 2.
                    itemsIndex++;
                    if (itemsIndex == _itemsLabels.Keys.Count - 1)
                    {
                        bLastPg = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, including one thrown from DrawPage or RenderSingleStruct, stops the
                // loop; labels already placed stay in the grid.
                LogUtils.WriteLogException("(RenderItemsDocCE) RenderLabels - EXCEPTION: " + ex.Message);
            }
        }

        /// <summary>
        /// Draws one item-mode label for a structure and a group of identifiers into the next free
        /// slot, advancing labelIndex and, after a full row, the grid row.
        /// </summary>
        void DrawPage(string label, string idStruct, List<string> strLabels, ref int labelIndex, bool bLast)
        {
            bool bNewRow = false;
            RenderTable rndTable = new RenderTable(3, 1);

            // Reloads the CE and certificate data for this structure so the image and header built
            // below match it.
            _jobCeObj = QueryHandler.GetJobCe(idStruct);
            _certifCe = QueryHandler.GetCertifValueCe(_jobCeObj.NumCertificato);

            _currentCif = QueryHandler.GetCertifInfo(idStruct);
            _currentTestsInfoStruct = QueryHandler.GetTestsInfo(idStruct);

            rndTable.Cols[0].Width = _dcpf.CeLabelWidth;
            rndTable.Rows[0].Height = _dcpf.CeLabelImageH + _dcpf.CeLabelCidentH;
            rndTable.Rows[1].Height = _dcpf.CeLabelHeaderH;
            rndTable.Rows[2].Height = _dcpf.CeLabelTestsH;

            // The image and header are rebuilt on every call, unlike structure mode, which clones
            // them.
            rndTable.Cells[0, 0].RenderObject = DrawCEImage();
            rndTable.Cells[1, 0].RenderObject = DrawCEHeader();
            RenderTable rndTableTests = DrawCETests(label, _itemsLabels[label], strLabels);
            rndTable.Cells[2, 0].RenderObject = rndTableTests;

            Cols[1].Width = _dcpf.CeLabelMidCol;

            // Slot cycle is 0 then 2: the first label goes left and moves the index to 2, the
            // second goes right and resets it to 0, marking the row complete.
            if (labelIndex <= 2)
            {
                Cells[_currRows, labelIndex].RenderObject = rndTable;
                Cols[labelIndex].Width = _dcpf.CeLabelWidth;
                if (labelIndex == 2)
                {
                    bNewRow = true;
                    labelIndex = 0;
                }
                else
                {
                    labelIndex = labelIndex + 2;
                }
            }

            // A completed row gets a page break and a new grid row, except for the last label, so
            // no empty trailing page is added.
            if (bNewRow && !bLast)
            {
                // labelIndex has already been reset to 0, so the break is set on the left cell of
                // the row just completed.
                Cells[_currRows, labelIndex].RenderObject.BreakAfter = BreakEnum.Page;
                Rows.Count = Rows.Count + 1;
                _currRows++;
                bNewRow = false;
            }
        }

        /// <summary>
        /// Structure mode: draws one label per identifier, reusing the prebuilt image and header
        /// and building a fresh tests block for each.
        /// </summary>
        void RenderSingleStruct(List<string> strLabels, RenderTable rndTableImg, RenderTable rndTableHead, ref int labelIndex, string altDescr)
        {
            try
            {
                bool bNewRow = false;
                foreach (string label in strLabels)
                {
                    RenderTable rndTable = new RenderTable(3, 1);

                    rndTable.Cols[0].Width = _dcpf.CeLabelWidth;
                    rndTable.Rows[0].Height = _dcpf.CeLabelImageH + _dcpf.CeLabelCidentH;
                    rndTable.Rows[1].Height = _dcpf.CeLabelHeaderH;
                    rndTable.Rows[2].Height = _dcpf.CeLabelTestsH;

                    // Cloned so each label cell owns its own copy of the shared image and header
                    // tables.
                    rndTable.Cells[0, 0].RenderObject = rndTableImg.Clone();
                    rndTable.Cells[1, 0].RenderObject = rndTableHead.Clone();
                    RenderTable rndTableTests = DrawCETestsSingleStruct(label, altDescr);
                    // The tests row height comes from the tests table, which
                    // DrawCETestsSingleStruct sets to CeLabelTestsH.
                    rndTable.Rows[2].Height = rndTableTests.Height;
                    rndTable.Cells[2, 0].RenderObject = rndTableTests;

                    Cols[1].Width = _dcpf.CeLabelMidCol;

                    if (labelIndex <= 2)
                    {
                        Cells[_currRows, labelIndex].RenderObject = rndTable;
                        Cols[labelIndex].Width = _dcpf.CeLabelWidth;
                        if (labelIndex == 2)
                        {
                            bNewRow = true;
                            labelIndex = 0;
                        }
                        else
                        {
                            labelIndex = labelIndex + 2;
                        }
                    }
                    // Unlike DrawPage there is no last-label check, so every completed row gets a
                    // page break and a new grid row.
                    if (bNewRow)
                    {
                        Cells[_currRows, labelIndex].RenderObject.BreakAfter = BreakEnum.Page;
                        Rows.Count = Rows.Count + 1;
                        _currRows++;
                        bNewRow = false;
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtils.WriteLogException("(RenderItemsDocCE) RenderSingleStruct - EXCEPTION: " + ex.Message);
            }
        }

        /// <summary>
        /// Builds the top block: the CE image from an embedded resource and, beneath it, an
        /// identification text derived from _certifCe.
        /// </summary>
        RenderTable DrawCEImage()
        {
            // Loaded outside the try, so a failure to read the resource propagates to the caller
            // rather than being logged here.
            Image ceImg = new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream(_dcpf.ImageNamespace + _dcpf.CeImage));
            RenderTable rndTable = new RenderTable(2, 1);
            try
            {
                RenderImage image = new RenderImage(ceImg);
                rndTable.Rows[0].Height = _dcpf.CeLabelImageH;
                rndTable.Rows[1].Height = _dcpf.CeLabelCidentH;
                rndTable.Cols[0].Width = _dcpf.CeLabelWidth;
                rndTable.Cells[0, 0].RenderObject = image;
                rndTable.Cells[0, 0].Style.ImageAlign.AlignHorz = ImageAlignHorzEnum.Center;
                rndTable.Cells[0, 0].Style.ImageAlign.KeepAspectRatio = true;

                // The first matching rule wins: the certifier name when AoC1 is "1", else a
                // nonempty NumIdentif, else a translated text for "(ALL)", else a fixed code
                // chosen by a substring of Laboratorio; with no match the cell stays empty.
                string strCertDescr = string.Empty;
                if(_certifCe.AoC1 == "1")
                {
                    strCertDescr = _certifCe.NomeCertificatore;
                }
                else if (!string.IsNullOrEmpty(_certifCe.NumIdentif))
                {
                    strCertDescr = _certifCe.NumIdentif;
                }
                else if (_certifCe.Laboratorio == "(ALL)")
                {
                    strCertDescr = FppTranslatorMsg.GetValue("ID_SECONDO_METODOTAB", "");
                }
                else if (_certifCe.Laboratorio.Contains("GIORDANO"))
                {
                    strCertDescr = "0407";
                }
                else if (_certifCe.Laboratorio.Contains("CSI"))
                {
                    strCertDescr = "0497";
                }
                else if (_certifCe.Laboratorio.Contains("TREVISO"))
                {
                    strCertDescr = "1600";
                }
                else if (_certifCe.Laboratorio.Contains("EUROFINS"))
                {
                    strCertDescr = "0477";
                }
                else if (_certifCe.Laboratorio.Contains("ISTEDIL"))
                {
                    strCertDescr = "0529";
                }
                else if (_certifCe.Laboratorio.Contains("ITC"))
                {
                    strCertDescr = "0970";
                }
                else if (_certifCe.Laboratorio.Contains("SGM"))
                {
                    strCertDescr = "1676";
                }
                else if (_certifCe.Laboratorio.Contains("IFT"))
                {
                    strCertDescr = "0757";
                }
                else if (_certifCe.Laboratorio.Contains("ICIM"))
                {
                    strCertDescr = "0425";
                }
                else if (_certifCe.Laboratorio.Contains("LEGNO LEGNO"))
                {
                    strCertDescr = "1709";
                }
                else if (_certifCe.Laboratorio.Contains("IRCCOS"))
                {
                    strCertDescr = "1994";
                }

                // Row 1 sits below the image; both rows are sized from the config values set
                // above.
                rndTable.Cells[1, 0].Text = strCertDescr;

                rndTable.Style.Borders.All = LineDef.Default;
                rndTable.Style.TextAlignHorz = AlignHorzEnum.Center;

            }
            catch (Exception ex)
            {
                LogUtils.WriteLogException("(RenderItemsDocCE) DrawCEImage - EXCEPTION: " + ex.Message);
            }

            return rndTable;
        }

        /// <summary>
        /// Builds the five-row header: firm name in bold, a blank row, the standard description in
        /// bold, the declaration number, and a trailing blank row.
        /// </summary>
        RenderTable DrawCEHeader()
        {
            RenderTable rndTable = new RenderTable(5, 1);
            bool bPRC = false;
            try
            {
                // FIRMINFO
                FirmInfoObj firmInfo = QueryHandler.GetFirmInfo();
                rndTable.Cells[0, 0].Text = firmInfo.RagioneSociale;
                rndTable.Cells[0, 0].Style.FontBold = true;

                // NORMA
                if (_certifCe.AoC1 == "1" || _certifCe.AoC1 == "2" || _certifCe.AoC1 == "3")
                {
                    bPRC = true;
                }

                rndTable.Cells[1, 0].Text = " ";

                string sNormDescr = string.Empty;
                // EN 13659 is checked before EN 14351; if the reference directive contains
                // neither, the current year as two digits is shown instead.
                if (_currentCif.DirettivaRiferimento.Contains("EN 13659"))
                {
                    sNormDescr = QueryHandler.GetFpOptionItem("EN 13659");
                }
                else if (_currentCif.DirettivaRiferimento.Contains("EN 14351"))
                {
                    if (bPRC)
                    {
                        sNormDescr = QueryHandler.GetFpOptionItem("EN 14351-1_1");
                    }
                    else
                    {
                        sNormDescr = QueryHandler.GetFpOptionItem("EN 14351-1");
                    }
                }
                else
                {
                    sNormDescr = DateTime.Now.ToString("yy");
                }
                rndTable.Cells[2, 0].Text = sNormDescr;
                rndTable.Cells[2, 0].Style.FontBold = true;

                string sDopNumber = string.Empty;

                // 431 VERIFICA SE ESISTE IL CAMPO DEL NUMERO DI DICHIARAZIONE PRESTAZIONI A LIVELLO DI STRUTTURA
                string p_sFieldValue = QueryHandler.GetJobNumDop(_jobName);
                sDopNumber = p_sFieldValue;

                if (string.IsNullOrEmpty(p_sFieldValue))
                {
                    // STRLABEL
                    DopCeObj dopCe = QueryHandler.GetDopCe(DateTime.Now.ToString("yyyy"));
                    // With no record for the current year, the text "00001" is used and stored as
                    // that year's value.
                    if (string.IsNullOrEmpty(dopCe.Anno) && string.IsNullOrEmpty(dopCe.ProgressivoCertPrest))
                    {
                        sDopNumber = string.Format("{0:00000}", 1);
                        QueryHandler.InsertValueDopCe(DateTime.Now.ToString("yyyy"), sDopNumber);
                    }
                    else
                    {
                        // Pads the stored progressive to five digits, for example 42 becomes
                        // "00042"; a non-numeric value throws and is logged, leaving rows 3 and 4
                        // unfilled.
                        sDopNumber = string.Format("{0:00000}", Convert.ToInt32(dopCe.ProgressivoCertPrest));
                    }
                }

                rndTable.Cells[3, 0].Text = sDopNumber;
                rndTable.Cells[4, 0].Text = " ";

                rndTable.Style.Borders.All = LineDef.Default;
                rndTable.Style.TextAlignHorz = AlignHorzEnum.Center;

            }
            catch (Exception ex)
            {
                LogUtils.WriteLogException("(RenderItemsDocCE) DrawCEHeader - EXCEPTION: " + ex.Message);
            }
            return rndTable;
        }

        /// <summary>
        /// Builds the tests block for item mode: directive in bold, a blank row, the identifiers,
        /// then the structure, intended use and test rows from DrawCETestsAll.
        /// </summary>
        RenderTable DrawCETests(string label, string altDescr, List<string> strLabels)
        {
            // Starts with CeTestsRows rows; the rows used depend on the identifier count and the
            // number of tests.
            RenderTable rndTable = new RenderTable(_dcpf.CeTestsRows, 1);

            try
            {

                rndTable.Style.Borders.All = LineDef.Default;
                rndTable.Style.TextAlignHorz = AlignHorzEnum.Center;
                rndTable.Style.TextAlignVert = AlignVertEnum.Top;
                // NORMA
                rndTable.Cells[0, 0].Text = _certifCe.DirettivaRiferimento;
                rndTable.Cells[0, 0].Style.FontBold = true;

                rndTable.Cells[1, 0].Text = " ";

                string tmpStr = string.Empty;
                int currRow = 2;

                //li visualizzo su più righe
                if (strLabels.Count > 0)
                {
                    int currLine = 0;
                    for (int i = 0; i < strLabels.Count; i++)
                    {
                        if (currLine < 3)
                        {
                            tmpStr = tmpStr + strLabels[i] + ",";
                            currLine++;
                        }

                        if (currLine >= 3 || i==strLabels.Count-1)
                        {
                            rndTable.Cells[currRow, 0].Text = tmpStr;
                            tmpStr = string.Empty;
                            currLine = 0;
                            currRow++;
                        }
                    }

                    if (!string.IsNullOrEmpty(tmpStr))
                    {
                        tmpStr = tmpStr.Remove(tmpStr.Length - 1);
                    }
                }
                else
                {
                    // With no identifiers the single row shows "job - label".
                    tmpStr = _jobName + " - " + label;
                    rndTable.Cells[currRow, 0].Text = tmpStr;
                    currRow++;
                }


                // TESTS
                DrawCETestsAll(ref rndTable, label, altDescr, ref currRow);

                // The height is fixed to the configured tests height whatever the number of rows
                // filled.
                rndTable.Height = _dcpf.CeLabelTestsH;
            }
            catch (Exception ex)
            {
                LogUtils.WriteLogException("(RenderItemsDocCE) DrawCETests - EXCEPTION: " + ex.Message);
            }

            return rndTable;
        }

        /// <summary>
        /// Structure-mode tests block for one identifier: directive, a blank row, the identifier on
        /// row 2, then DrawCETestsAll from row 3.
        /// </summary>
        RenderTable DrawCETestsSingleStruct(string label, string altDescr)
        {
            RenderTable rndTable = new RenderTable(_dcpf.CeTestsRows, 1);

            try
            {

                rndTable.Style.Borders.All = LineDef.Default;
                rndTable.Style.TextAlignHorz = AlignHorzEnum.Center;
                rndTable.Style.TextAlignVert = AlignVertEnum.Top;
                // NORMA
                rndTable.Cells[0, 0].Text = _certifCe.DirettivaRiferimento;
                rndTable.Cells[0, 0].Style.FontBold = true;

                rndTable.Cells[1, 0].Text = " ";

                rndTable.Cells[2, 0].Text = label;

                int currRow = 3;

                // TESTS
                DrawCETestsAll(ref rndTable, label, altDescr, ref currRow);

                rndTable.Height = _dcpf.CeLabelTestsH;
            }
            catch (Exception ex)
            {
                LogUtils.WriteLogException("(RenderItemsDocCE) DrawCETestsSingleStruct - EXCEPTION: " + ex.Message);
            }

            return rndTable;
        }

        /// <summary>
        /// Fills rows from currRow: size and description, intended use, a blank row, one row per
        /// test, and a final blank row; it changes the table it is given and returns it.
        /// </summary>
        RenderTable DrawCETestsAll(ref RenderTable rndTable, string label, string altDescr, ref int currRow)
        {
            try
            {
                 // STRUTTURA
                StatoCommesseStruttureObj structInfo = QueryHandler.GetStructInfo(_jobName, label);

                string tmpStr = string.Empty;

                // Uses the first job item with this label; with none, indexing throws and the
                // catch logs it, leaving these rows empty.
                var queryItmes = _jobItems.Where(x => x.label == label).ToList();
                // Size prefix from length and height, for example 1200 and 1400 give
                // "[1200X1400]".
                tmpStr = "[" + queryItmes[0].length.ToString() + "X" + queryItmes[0].height.ToString() + "]";

                // With no structure description, the opening type is used, or a translated
                // placeholder if that is empty; otherwise altDescr replaces the description when
                // it is not empty; the profile series is always appended.
                if (string.IsNullOrEmpty(structInfo.Descrizione))
                {
                    if (string.IsNullOrEmpty(structInfo.TipoApertura))
                    {
                        tmpStr = tmpStr + FppTranslatorMsg.GetValue("ID_NESSUNA_DESCRIZIONE", "") + " " + structInfo.SerieProfili;
                    }
                    else
                    {
                        tmpStr = tmpStr + structInfo.TipoApertura + " " + structInfo.SerieProfili;
                    }
                }
                else
                {
                    if (string.IsNullOrEmpty(altDescr))
                    {
                        tmpStr = tmpStr + structInfo.Descrizione + " " + structInfo.SerieProfili;
                    }
                    else
                    {
                        tmpStr = tmpStr + altDescr + " " + structInfo.SerieProfili;
                    }
                }

                rndTable.Cells[currRow, 0].Text = tmpStr;

                // USO PREVISTO (+/- 200 CARATTERI)
                tmpStr = string.Empty;
                tmpStr = FppTranslatorMsg.GetValue("ID_USO_PREVISTO", "") + " " + _currentCif.DescrUso;
                rndTable.Cells[currRow + 1, 0].Text = tmpStr;

                rndTable.Cells[currRow + 2, 0].Text = " ";
                // Test rows start three rows below currRow, after the description, intended use
                // and blank rows.
                int row = currRow + 3;

                // PROVE
                foreach (TestsInfoObj testObj in _currentTestsInfoStruct)
                {
                    tmpStr = string.Empty;
                    // Only the thermal transmittance value is parsed, rounded to the configured
                    // number of decimals and given a unit; for example 1.2345 with 2 decimals
                    // shows "1.23 W/m2K". Other values are printed as stored.
                    if (testObj.IdDescr == "ID_TRASM_TERMICA")
                    {
                        var tmp = Convert.ToDouble(testObj.Valore);
                        var turns = FPProIni.General.TTNumCifre;
                        tmp = Math.Round(tmp, turns);

                        tmpStr = " - " + FppTranslatorMsg.GetValue(testObj.IdDescr, "") + " " + tmp.ToString() + " W/m2K";
                    }
                    else
                    {
                        tmpStr = " - " + FppTranslatorMsg.GetValue(testObj.IdDescr, "") + " " + testObj.Valore;
                    }

                    rndTable.Cells[row, 0].Text = tmpStr;
                    rndTable.Cells[row, 0].Style.TextAlignHorz = AlignHorzEnum.Left;
                    rndTable.Cells[row, 0].CellStyle.TextIndent = 5;

                    // IMMAGINI

                    Stream myStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(_dcpf.ImageNamespace + testObj.IdDescr + ".bmp");
                    if (myStream != null)
                    {
                        Image bmp = new Bitmap(myStream);
                        rndTable.Cells[row, 0].Style.BackgroundImage = bmp;
                    }

                    row++;
                }

                // Closes the block with a blank row after the last test.
                rndTable.Cells[row, 0].Text = " ";

            }
            catch (Exception ex)
            {
                LogUtils.WriteLogException("(RenderItemsDocCE) DrawCETestsAll - EXCEPTION: " + ex.Message);
            }

            return rndTable;
        }
    }
}
