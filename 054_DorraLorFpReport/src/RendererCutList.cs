/*
 * Builds the job's printed reports with the C1 preview library from a single renderer instance
 * held in the static _renderer. InitializeRender must run first: it sets up the query handler,
 * creates that instance, splits the job's data rows into per-type lists on CurrentJob and attaches
 * each row to the computed and selected job items with the same item number. GenerateReport then
 * calls Generate, which builds one C1PrintDocument per checked menu option, stamps a page-range
 * caption into its headers through SingleDocumentGenerate and appends it to the shared
 * multi-document. Ws_GeneratePdf instead exports a fixed set of PDF files into a per-job folder.
 * The menu's checkboxes drive every choice, and the manufacturing branch also reads the job's XML
 * file to group identical openings into modules with a repeat count.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using C1.C1Preview;
using System.Drawing;
using DorraLor.FpReport.Config;
using System.Drawing.Imaging;
using DorraLor.Core.FPPro;
using DorraLor.FpReport.Wpf.CC;
using DorraLor.FpReport.DataSources;
using BrareRel;
using System.Xml.Linq;
using DorraLor.FpPro.Dal_m;
using FppTranslator;
using DorraLor.FpReport.Reports;
using DorraLor.FpReport.Utilities;

namespace DorraLor.FpReport
{
    /// <summary>
    /// Report renderer built on RendererBase. Its only instance is created by the private
    /// constructor inside InitializeRender and kept in the static _renderer, so every static entry
    /// point below works on that one object and on the job state it loaded.
    /// </summary>
    public class RendererCutList : RendererBase
    {
        #region Private campi

        /// <summary>
        /// Set in InitializeRender before the base constructor's result is checked, so it is
        /// assigned even when initialization reports failure. Until then it is null, and the static
        /// wrappers other than SaveItemsData dereference it without a check.
        /// </summary>
        public static RendererCutList _renderer;
        /// <summary>
        /// Replaced on every TablePageHeader call with the entries read from the
        /// RENDERMATERIALITEM/HEADERTABLE configuration. Each entry supplies a label position (row,
        /// col), a title key, a width, a column span and a grey-background flag.
        /// </summary>
        private List<CellDetailRP> listVisibleColumns = new List<CellDetailRP>();
        /// <summary>
        /// Menu whose checkboxes and text fields select which reports are built and how items are
        /// split. Most members are read through IsChecked.Value, which throws when a checkbox's
        /// nullable state is null.
        /// </summary>
        private MainMenuExp _mainMenuExp;
        /// <summary>
        /// Table geometry for the item header (row and column counts, row height, first-column
        /// width, border flag), reloaded from configuration on each TablePageHeader call.
        /// </summary>
        private TableDrawHeadBase tableDrawData;

        #endregion

        #region Public Campi + Proprietà

        public static C1MultiDocument C1MultiDocument { get; private set; }

        #endregion

        #region CostruttoreHeaderInclusoInvethc

        /// <summary>
        /// Costruttore
        /// </summary>
        private RendererCutList(C1MultiDocument doc, MainMenuExp mainMenuExp, out bool bresult, FpReportParamObject fpParams = null, string LabelList="")
            : base(doc, out bresult, fpParams, LabelList)
        {
            // The base constructor runs first and reports success through bresult. The menu is
            // then stored both on the instance and in the static CurrentMainMenuConfig, which
            // other code can read without holding a renderer reference.
            _mainMenuExp = mainMenuExp;
            RendererCutList.CurrentMainMenuConfig = mainMenuExp;
        }
        #endregion

        #region PageFunction

        /// <summary>
        /// Builds the header table printed above one job item's material blocks, using only the
        /// first element of the list. Row 0 holds a title spanning every column, column 0 from row
        /// 1 holds the item picture, the last row's column 0 holds the barcode, and each configured
        /// entry writes a label at (row, col) and its value at (row, col + 1). The list must not be
        /// empty, and the configured row count must be at least 3 so the picture span stays
        /// positive.
        /// </summary>
        private RenderTable TablePageHeader(List<JobItemInfo> _jobItems)
        {
            // All three configuration reads happen on every call, so a header built for each item
            // rereads the same sections each time.
            int pageFontSize = ConfigRead.ReadPageDrawOpt("RENDERMATERIALITEM", "PAGEOPTIONS").pageFontSize;
            listVisibleColumns = ConfigRead.ReadCellDataRP("RENDERMATERIALITEM", "HEADERTABLE", false);
            tableDrawData = ConfigRead.ReadTabDrawDataHB("RENDERMATERIALITEM", "HEADERTABLE");

            // The table size comes entirely from configuration; every (row, col + 1) cell an entry
            // touches must lie inside these dimensions.
            RenderTable __pageHeader = new RenderTable(tableDrawData.tabRowCount, tableDrawData.tabColCount);

            __pageHeader.Rows[0].Height = tableDrawData.tabRowHeight;

            // The title cell covers the full width so the right-aligned title sits at the far
            // right of the page.
            __pageHeader.Cells[0, 0].SpanCols = tableDrawData.tabColCount;

            // The title is the translated MATERIALI PER TIPOLOGIA text followed by one of two
            // translated suffixes, chosen by chkSeparateFromItemLstOne. .Value throws if that
            // checkbox's state is null.
            if (_mainMenuExp.chkSeparateFromItemLstOne.IsChecked.Value == true)
            {
                FppUtility.RepStyle.SetBoldCellStyle(__pageHeader.Cells[0, 0], FppTranslatorMsg.GetValue("MATERIALI PER TIPOLOGIA", "(") + FppTranslatorMsg.GetValue("RESOCONTO_SINGOLO",")"),
                        true, AlignHorzEnum.Right, 10, true);
            }
            else
            {
                FppUtility.RepStyle.SetBoldCellStyle(__pageHeader.Cells[0, 0], FppTranslatorMsg.GetValue("MATERIALI PER TIPOLOGIA", "(") + FppTranslatorMsg.GetValue("RESOCONTO_COMPLESSIVO", ")"),
                        true, AlignHorzEnum.Right, 10, true);
            }
            // Only the title cell gets the bold underline; the borders of the rest of the table
            // are set inside the column loop.
            __pageHeader.Cells[0, 0].Style.Borders.Bottom = LineDef.DefaultBold;


            // Cols column [0] Fixed withd / other dynamic with
            __pageHeader.Cols[0].Width = tableDrawData.tabFstColWidth;

            // The picture comes from the first item's bitmap and keeps its aspect ratio inside the
            // spanned cell block.
            __pageHeader.Cells[1, 0].Image = _jobItems[0].GetBitmap();
            __pageHeader.Cells[1, 0].Style.ImageAlign.KeepAspectRatio = true;
            // The picture spans from row 1 down to the row before the last. With 6 configured rows
            // the span is 4, covering rows 1 to 4 and leaving row 5 free for the barcode.
            __pageHeader.Cells[1, 0].SpanRows = tableDrawData.tabRowCount - 2;

            // Per entry, the label column gets a third of the configured width and the value
            // column the full width. If an entry's col is 0, the label width replaces the fixed
            // first-column width set above.
            foreach (CellDetailRP item in listVisibleColumns)
            {
                // Label text is the translated title key, left aligned in the configured page font
                // size; the row height is then forced to the configured table row height.
                FppUtility.RepStyle.SetBoldCellStyle(__pageHeader.Cells[item.row, item.col], FppTranslatorMsg.GetValue(item.title, ""),
                        false, AlignHorzEnum.Left, pageFontSize, true);

                //ROW HEIGHT
                __pageHeader.Rows[item.row].Height = tableDrawData.tabRowHeight;

                //COL WIDTH
                __pageHeader.Cols[item.col].Width = item.colWidth / 3;

                //VALUE
                string __value = string.Empty;
                // The title key selects which field of the first item becomes the value. A title
                // not listed here leaves the value empty, so the value cell is styled but blank.
                switch (item.title)
                {
                    // The item number is printed as plain text, with no zero padding.
                    case "VOCE_2":
                        __value = _jobItems[0].item.ToString();
                        break;
                    case "TIPO":
                        __value = _jobItems[0].label;
                        break;
                    case "MISURE":
                        // Total area is area times quantity, computed in double. An item with area
                        // 1.5 and quantity 4 gives 6, printed as length x height (1.5 x 4 = 6)
                        // followed by P= and the formatted perimeter.
                        double __conPesoGrezzo = (double)_jobItems[0].area * _jobItems[0].quantity;
                        __value = string.Format("{0} x {1} ({2} x {3} = {4}) P={5}", MeasurementUnits.FormatDistance(_jobItems[0].length),
                            MeasurementUnits.FormatDistance(_jobItems[0].height),
                            MeasurementUnits.FormatArea(_jobItems[0].area), _jobItems[0].quantity.ToString(),
                            MeasurementUnits.FormatArea(__conPesoGrezzo), MeasurementUnits.FormatDistance(_jobItems[0].Perimeter, false, true, 1, -1, false, true));
                        break;
                    case "PANNELLO_2":
                        __value = _jobItems[0].GetFilteredPanelsCode();
                        break;
                    case "DESCRIZIONE":
                        __value = _jobItems[0].description;
                        break;
                    case "Quantita_ABR":
                        // With rdbMPIRs checked the quantity cell shows 1 instead of the item's
                        // real quantity; otherwise the real quantity is printed.
                        if (_mainMenuExp.rdbMPIRs.IsChecked.Value == true)
                            __value = 1.ToString();
                        else
                            __value = _jobItems[0].quantity.ToString();

                        break;
                    case "SERIE":
                        __value = _jobItems[0].GetFilteredProfileSeries('/');
                        break;
                    case "TRATTAMENTO":
                        // External and internal treatment are joined with a single space, so two
                        // empty treatments still yield one space.
                        __value = _jobItems[0].externalTreatment + " " + _jobItems[0].internalTreatment;
                        break;
                    //ACCESSORIO
                    case "ACCESSORIO":
                        __value = _jobItems[0].GetFilteredFittingsSeries();
                        break;
                    case "VETRO_2":
                        __value = _jobItems[0].GetFilteredGlassesCodeTreat();
                        break;
                    case "VARIABILI":
                        __value = _jobItems[0].GetFilteredVars();
                        break;
                    //ATTENZIONE SPAN ROW 2
                    case "NOTE":
                        // NOTE's value cell spans two rows, so the configuration must leave the
                        // cell below (row + 1, col + 1) unused by any other entry.
                        __value = _jobItems[0].note;
                        __pageHeader.Cells[item.row, item.col + 1].SpanRows = 2; //spansa due riga allegandole assieme
                        break;
                    case "AREA":
                        // AREA uses the area formatter with explicit arguments, unlike the MISURE
                        // text, which uses the formatter's defaults.
                        __value = MeasurementUnits.FormatArea(_jobItems[0].area, true, 2, 3);
                        break;
                }
                // The configured span lets a value stretch across several columns to the right of
                // its label.
                __pageHeader.Cells[item.row, item.col + 1].SpanCols = item.spanCol;
                // The value cell is styled the same way for every title; only the grey-background
                // flag comes from the entry.
                FppUtility.RepStyle.SetCellStyle(__pageHeader.Cells[item.row, item.col + 1], __value,
                false, item.isBackColoGrey, pageFontSize);

                // Label and value widths derive from the same setting: a colWidth of 30 gives a
                // label column of 10 and a value column of 30.
                __pageHeader.Cols[item.col + 1].Width = item.colWidth;

                //SET BORDER
                if (tableDrawData.tabShowBorder)
                {
                    // The whole-table border is set inside the loop with the same value on every
                    // pass, so an empty entry list leaves the table's borders at their defaults.
                    __pageHeader.Style.Borders.All = LineDef.Default;
                }
                else
                {
                    __pageHeader.Style.Borders.All = LineDef.Empty;
                }
            } //foreach


            // The barcode goes into the last row's first cell, below the picture span, and the
            // job-is-order flag computed in InitializeRender is passed along with it.
            FppUtility.RepStyle.SetCellBarCode(__pageHeader.Cells[tableDrawData.tabRowCount - 1, 0], _jobItems[0].BarCode, _jobItems[0].item, CurrentJob.JobIsOrder);

            return __pageHeader;
        }

        #endregion

        #region Public - Generate PDF

        /// <summary>
        /// Prepares the multi-document for a new run: it clears it, switches every contained print
        /// document to millimetres and records the first-page body height. It writes through the
        /// static _renderer, so it only works after InitializeRender has assigned that field, which
        /// that method does before calling it.
        /// </summary>
        public void DefaultSettings()
        {
            _doc.Clear();
            foreach (C1MultiDocumentItem item in _doc.Items)
            {
                C1PrintDocument prDoc = (C1PrintDocument)item.GetDocument();
                prDoc.DefaultUnit = UnitTypeEnum.Millimeter;
                prDoc.ResolvedUnit = UnitTypeEnum.Millimeter;
                // The height goes into the shared field read by CurrentPageBodyHeight; with
                // several documents, the last one processed wins.
                _renderer._currentPageBodyHeight = Template.Default(prDoc).BodyHeightFirstPage; //Cambiata per redendere la lista di stampe dinamiche
            }
            _doc.UseGdiPlusTextRendering = true;
            // Resets the page counter that renderers receive through out parameters and that the
            // PDF loop increments.
            _curRepPgNumber = 0;
        }

        /// <summary>
        /// Every report document in Generate and Ws_Generate_Pdf passes through here before any
        /// template call. Clear would discard templates added earlier, so this must run first.
        /// </summary>
        public void DefaultSettingsSingle(C1PrintDocument prDoc)
        {
            prDoc.Clear();
            prDoc.DefaultUnit = UnitTypeEnum.Millimeter;
            prDoc.ResolvedUnit = UnitTypeEnum.Millimeter;
            prDoc.UseGdiPlusTextRendering = true;
            _curRepPgNumber = 0;

            // Overwrites the shared body height with this document's first-page value, so after
            // Generate it holds the value of the last document prepared.
            _renderer._currentPageBodyHeight = Template.Default(prDoc).BodyHeightFirstPage;
        }

        /// <summary>
        /// Exports a fixed sequence of PDFs into a folder named after the job under CurrentJob.ws.
        /// One print document is reused, cleared and reset before each file: an item summary, the
        /// optimized cut list, the requirements file, one file per computed item and the machinings
        /// list.
        /// </summary>
        private void Ws_Generate_Pdf()
        {
            C1PrintDocument wsSkylight = new C1PrintDocument();
            string __path = "";
            __path = Path.Combine(CurrentJob.ws, CurrentJob.JobName);
            // The folder is created only when missing; existing PDFs with the same names are
            // written over by the exports below.
            if (!Directory.Exists(__path)) Directory.CreateDirectory(__path);


            #region ABACO
            // The EMF type is set after DefaultSettingsSingle, and each section below repeats this
            // pair because the document is cleared between files.
            DefaultSettingsSingle(wsSkylight);
            wsSkylight.EmfType = EmfType.EmfOnly;
            //Add Report Header/Footer with Info Job(Name...) in this (only) one cycle 

            Template.Default(wsSkylight).RenderFisrtPage();
            // Header and footer templates are applied before any body content is added.
            Template.Default(wsSkylight).RenderFooter();

            // The summary renderer reports the page number it reached through the out parameter,
            // which replaces the shared counter.
            RenderCompactedItemsList abaco = new RenderCompactedItemsList(wsSkylight, _itemsComputed, out _curRepPgNumber);
            // The summary object is placed in the body explicitly, unlike several renderers below
            // that are only constructed.
            wsSkylight.Body.Children.Add(abaco);

            // This provider object is reused by later exports in this method until a new one is
            // created.
            C1.C1Preview.Export.PdfExportProvider pdfExportProvider1 = new C1.C1Preview.Export.PdfExportProvider();
            pdfExportProvider1.CanExportRange(OutputRangeTypeEnum.All);

            string Pdfpath = "";
            Pdfpath = Path.Combine(__path, "Abaco.PDF");

            wsSkylight.Export(Pdfpath, pdfExportProvider1, new OutputRange(), true);
            #endregion ABACO

            #region DISTNTA BY ITEM
            // Clearing here and again inside DefaultSettingsSingle starts the next PDF from an
            // empty document.
            wsSkylight.Clear();
            DefaultSettingsSingle(wsSkylight);
            wsSkylight.EmfType = EmfType.EmfOnly;

            Template.Default(wsSkylight).RenderFisrtPage();
            Template.Default(wsSkylight).RenderFooter();

            // The optimized cut list file is written only when the data list has at least one row;
            // otherwise no DistintaTaglioOttimizzata file is produced.
            if (_fppFileManagerData.FpProDataList.AsEnumerable().Count() >= 1)
            {
                // The cutting list is constructed but not added to Body here; the exported file
                // contains whatever the constructor puts into wsSkylight.
                RenderCuttingList optProfiles = new RenderCuttingList(_fppFileManagerData, wsSkylight, _itemsComputed, _mainMenuExp, FPReaderType.FP_OPTIMIZED_CUT_LIST, true, true);

                pdfExportProvider1 = new C1.C1Preview.Export.PdfExportProvider();
                pdfExportProvider1.CanExportRange(OutputRangeTypeEnum.All);
                Pdfpath = "";
                Pdfpath = Path.Combine(__path, "DistintaTaglioOttimizzata.PDF");

                wsSkylight.Export(Pdfpath, pdfExportProvider1, new OutputRange(), true);
            }  
            #endregion DISTNTA BY ITEM
            #region FABBISIGNO
            // The requirements file collects glass, panel, fitting and optimization results, each
            // included only when its job list has entries.
            wsSkylight.Clear();
            DefaultSettingsSingle(wsSkylight);
            wsSkylight.EmfType = EmfType.EmfOnly;

            Template.Default(wsSkylight).RenderFisrtPage();
            Template.Default(wsSkylight).RenderFooter();

            //GLASSES
            if (CurrentJob.GLSItems.Count > 0)
            {
                // The glass and panel lists share one renderer, told apart by the reader type; an
                // empty class filter and 0 are passed.
                RenderGlassPanList glassReport = new RenderGlassPanList(wsSkylight, _itemsComputed, _mainMenuExp, string.Empty, FPReaderType.FP_EXPORT_GLS, 0);
            }  //if
            //PANELLI
            if (CurrentJob.PANItems.Count > 0)
            {
                RenderGlassPanList panList = new RenderGlassPanList(wsSkylight, _itemsComputed, _mainMenuExp, string.Empty, FPReaderType.FP_EXPORT_PAN, 0);
            }  //if
            //FITTINGS
            if (CurrentJob.FITItems.Count > 0)
            {
                // The fittings report gets true and 0, the same arguments Generate uses for the
                // full fittings document.
                RenderFittingsList fitReport = new RenderFittingsList(wsSkylight, _itemsComputed, _mainMenuExp, true, 0);
            }  //if

            // Any optimized row triggers the results report; the arc version below additionally
            // needs at least one optimized row whose isarc is 1.
            if (CurrentJob.OPTItems.AsEnumerable().Count() >= 1)
            {
                RenderOptResults optResults = new RenderOptResults(wsSkylight, _itemsComputed, _mainMenuExp);
            }

            if (CurrentJob.OPTItems.AsEnumerable().Where(x => x.isarc == 1).Count() >= 1)
            {
                RenderOptResultsArc optResults = new RenderOptResultsArc(wsSkylight, _itemsComputed, _mainMenuExp);
            }
            Pdfpath = "";
            Pdfpath = Path.Combine(__path, "Fabbisogni.PDF");

            // This export reuses whichever provider instance was created last, the one from the
            // summary file or the one from the optimized cut list file.
            wsSkylight.Export(Pdfpath, pdfExportProvider1, new OutputRange(), true);
            #endregion FABBISIGNO 

            #region DISTINTA
            // i counts processed items and drives the page-break choices further down; itPerPage
            // is passed to renderers as a running index and grows by one per item.
            wsSkylight.Clear();
            int itPerPage = 1, i = 0;
            bool redoPrint = false;
            DefaultSettingsSingle(wsSkylight);
            wsSkylight.EmfType = EmfType.EmfOnly;
            // Each computed item produces its own PDF, named after item number and label,
            // containing drawings, sections, assembly, manufacturing and the separate material
            // blocks.
            foreach (JobItemInfo objItem in _itemsComputed)
            {

                // The document is reset for every item, so each item's file starts from an empty
                // body with fresh templates.
                DefaultSettingsSingle(wsSkylight);
                wsSkylight.EmfType = EmfType.EmfOnly;
                _curRepPgNumber = 0;
                // Since the counter is zeroed just above, the first-page header and footer are the
                // ones rendered for every item.
                if (_curRepPgNumber == 0)
                {
                    Template.Default(wsSkylight).RenderFisrtPage();
                    Template.Default(wsSkylight).RenderFooter();
                }
                else
                {
                    Template.Default(wsSkylight).RenderDefaultPage();
                    Template.Default(wsSkylight).RenderFooter();
                }
                //Create o Render Page Body with objects.. assemble and paste them in Render Body
                RenderStyle style = new RenderStyle(wsSkylight, objItem, itPerPage, _itemsComputed.AsEnumerable().Count());
                // The style drawing is the first body element of every item's file.
                wsSkylight.Body.Children.Add(style);
                _curRepPgNumber++;
                // Height is measured at a width of 190 mm. If it exceeds the body height of the
                // current page kind the counter gains one more page: a 300 mm drawing on a 250 mm
                // body counts as two pages.
                SizeD __height = style.CalcSize(190, Unit.Auto);
                if (_curRepPgNumber == 1)
                {
                    if (Template.Default(wsSkylight).BodyHeightFirstPage < __height.Height)
                        _curRepPgNumber++;
                }
                else
                {
                    if (Template.Default(wsSkylight).BodyHeightDefaultPage < __height.Height)
                        _curRepPgNumber++;
                }

                // Marks that content was added, so the page-break block further down inserts a
                // break for this item.
                redoPrint = true;

                // Section files are counted in the job's DXF folder with the item number padded to
                // three digits: item 7 matches _007_SECT*_H*.PRN and _007_SECT*_V*.PRN.
                DirectoryInfo diBoth = new DirectoryInfo(CurrentJob.FullDxfPath);
                string patternB = "";
                patternB = "_" + string.Format("{0:D3}", objItem.item) + "_SECT*_H*.PRN";
                double contP = diBoth.GetFiles(patternB).AsEnumerable().Count();

                patternB = "_" + string.Format("{0:D3}", objItem.item) + "_SECT*_V*.PRN";
                double contL = diBoth.GetFiles(patternB).AsEnumerable().Count();

                // Sections per page come from the menu text box. Convert.ToInt32 throws on
                // non-numeric text, and a zero value makes the double division give infinity, or
                // NaN when no files exist, instead of throwing.
                int __numItems = Convert.ToInt32(_mainMenuExp.TxTQtaForPage.Text);
                double totSections = (contP + contL) / __numItems;
                int totalPag = 0;
                // The page count rounds up. 8 files at 4 per page give 2.0 and 2 pages. 10 files
                // give 2.5, which differs from its Int16 rounding, so 3 pages. An odd whole result
                // such as 3.0 falls to the last branch and stays 3. With no files the result is 0
                // and no section pages are made.
                if (totSections % 2 == 0 && totSections >= 1)
                {
                    totalPag = (int)totSections;
                }
                else if (totSections > 1 && __numItems > 1 &&
                    totSections != Convert.ToInt16(totSections))
                {
                    totalPag = (int)totSections + 1;

                }
                else totalPag = (int)totSections;
                // When there are fewer files than the per-page setting the quotient truncates to
                // 0. For 3 files at 4 per page this branch makes a single page holding all 3
                // sections.
                if (contP + contL > 0 && totalPag == 0)
                {
                    __numItems = (int)(contP + contL);
                    totalPag = 1;
                }

                // start is the 1-based index of the first section on each page: at 4 per page the
                // pages begin at sections 1, 5 and 9. The text box is parsed again on each page.
                int start = 1;
                for (int x = 1; x <= totalPag; x++)
                {
                    Template.Default(wsSkylight).RenderDefaultPage();
                    RenderSectionsList sectionList = new RenderSectionsList(wsSkylight, objItem, x, totalPag, __numItems, diBoth, start);
                    start += Convert.ToInt32(_mainMenuExp.TxTQtaForPage.Text);
                    wsSkylight.Body.Children.Add(sectionList);
                    _curRepPgNumber++;
                    SizeD __heightSecList = sectionList.CalcSize(190, Unit.Auto);
                    if (_curRepPgNumber == 1)
                    {
                        if (Template.Default(wsSkylight).BodyHeightFirstPage < __heightSecList.Height)
                            _curRepPgNumber++;
                    }
                    else
                    {
                        if (Template.Default(wsSkylight).BodyHeightDefaultPage < __heightSecList.Height)
                            _curRepPgNumber++;
                    }
                    redoPrint = true;
                }
                // The default page template precedes the assembly drawing, as it does the section
                // pages.
                Template.Default(wsSkylight).RenderDefaultPage();

                RenderAssembly assembly = new RenderAssembly(wsSkylight, objItem, itPerPage, _itemsComputed.AsEnumerable().Count());

                wsSkylight.Body.Children.Add(assembly);
                _curRepPgNumber++;
                SizeD __heightAss = style.CalcSize(190, Unit.Auto);
                if (_curRepPgNumber == 1)
                {
                    if (Template.Default(wsSkylight).BodyHeightFirstPage < __heightAss.Height)
                        _curRepPgNumber++;
                }
                else
                {
                    if (Template.Default(wsSkylight).BodyHeightDefaultPage < __heightAss.Height)
                        _curRepPgNumber++;
                }
                redoPrint = true;

                Template.Default(wsSkylight).RenderDefaultPage();

                // The manufacturing list follows the assembly on the item's default-page layout.
                RenderManufacturingList manuList = new RenderManufacturingList(wsSkylight, objItem, _mainMenuExp);
                wsSkylight.Body.Children.Add(manuList);
                _curRepPgNumber++;
                SizeD __heightManu = style.CalcSize(190, Unit.Auto);
                if (_curRepPgNumber == 1)
                {
                    if (Template.Default(wsSkylight).BodyHeightFirstPage < __heightManu.Height)
                        _curRepPgNumber++;
                }
                else
                {
                    if (Template.Default(wsSkylight).BodyHeightDefaultPage < __heightManu.Height)
                        _curRepPgNumber++;
                }
                redoPrint = true;

                Template.Default(wsSkylight).RenderDefaultPage();

                // The counter is at least 1 by this point after the increments above, so the
                // default page template is applied here.
                if (_curRepPgNumber == 0)
                {
                    Template.Default(wsSkylight).RenderFisrtPage();
                }
                else
                {
                    Template.Default(wsSkylight).RenderDefaultPage();
                }
                // redoPrint is true at this point for every item, so an empty text with a page
                // break always ends the drawing part before the material blocks.
                if ((_curRepPgNumber != 0 && i == 0) || redoPrint)
                {
                    RenderText emptyText = new RenderText();
                    emptyText.Text = "";
                    emptyText.BreakAfter = BreakEnum.Page;
                    wsSkylight.Body.Children.Add(emptyText);
                    redoPrint = false;
                }

                // A one-element list holding just this item, for TablePageHeader and the list
                // renderers that take a collection.
                List<JobItemInfo> itemsComputed = new List<JobItemInfo>();
                i++;

                itemsComputed.Clear();
                itemsComputed.Add(objItem);

                #region LST GLS PAN FIT MAC IS SEPARATE


                // Separate material blocks are printed when any list with content has its
                // separation checkbox on. Arcs count whenever chkNoArcs is unchecked, with no
                // separate arcs checkbox.
                if (((objItem.LSTList.Count > 0 && _mainMenuExp.chkSeparateFromItemProfiles.IsChecked.Value == true) ||
                    (objItem.LSAList.Count > 0 && !_mainMenuExp.chkNoArcs.IsChecked.Value) ||
                    (objItem.GLSList.Count > 0 && _mainMenuExp.chkSeparateFromItemGlasses.IsChecked.Value == true) ||
                    (objItem.PANList.Count > 0 && _mainMenuExp.chkSeparateFromItemPanels.IsChecked.Value == true) ||
                    (objItem.FITList.Count > 0 && _mainMenuExp.chkSeparateFromItemFittings.IsChecked.Value == true) ||
                    (objItem.MACList.Count > 0 && _mainMenuExp.chkSeparateFromItemMacs.IsChecked.Value == true)))
                {
                    // The item header is built from the single-item list and measured at 190 mm;
                    // the measured size is not used afterwards.
                    RenderTable pageHeader = TablePageHeader(itemsComputed);
                    wsSkylight.Body.Children.Add(pageHeader);
                    pageHeader.CalcSize(190, Unit.Auto);

                    // Inside the block each list prints when it has content, even if its own
                    // separation checkbox is off, as long as some other list triggered the block.
                    if (objItem.LSTList.Count > 0)
                    {
                        // The section title is a two-row table of 4 mm rows with the translated
                        // caption in the second row over a bold bottom line.
                        RenderTable LSTMessage = new RenderTable(2, 1);
                        LSTMessage.Rows[0].Height = 4;
                        LSTMessage.Rows[1].Height = 4;
                        LSTMessage.Style.TextAlignHorz = AlignHorzEnum.Center;
                        LSTMessage.Style.FontBold = true;
                        LSTMessage.Cells[1, 0].CellStyle.Borders.Bottom = LineDef.DefaultBold;
                        LSTMessage.Cells[1, 0].Text = FppTranslatorMsg.GetValue("PROFILI", "");

                        wsSkylight.Body.Children.Add(LSTMessage);

                        // As in the other PDF sections, the cutting list is constructed without
                        // being added to Body here.
                        RenderCuttingList listProfiles = new RenderCuttingList(_fppFileManagerData, wsSkylight, itemsComputed, _mainMenuExp, FPReaderType.FP_EXPORT_LST, false, false);
                    }
                    if (objItem.LSAList.Count > 0)
                    {
                        // Arcs also require chkNoArcs to be enabled, so the outer test can pass on
                        // arcs alone and still print no arc block here.
                        if (_mainMenuExp.chkNoArcs.IsChecked.Value == false && _mainMenuExp.chkNoArcs.IsEnabled == true) //No Arcs
                        {
                            RenderTable LSAMessage = new RenderTable(2, 1);
                            LSAMessage.Rows[0].Height = 4;
                            LSAMessage.Rows[1].Height = 4;
                            LSAMessage.Style.TextAlignHorz = AlignHorzEnum.Center;
                            LSAMessage.Style.FontBold = true;
                            LSAMessage.Cells[1, 0].CellStyle.Borders.Bottom = LineDef.DefaultBold;
                            LSAMessage.Cells[1, 0].Text = FppTranslatorMsg.GetValue("ARCHI", "");

                            wsSkylight.Body.Children.Add(LSAMessage);

                            RenderUnOptArcsCuttingList listProfiles = new RenderUnOptArcsCuttingList(wsSkylight, itemsComputed, _mainMenuExp, false);

                            // The arcs list is added to Body explicitly, unlike the profile,
                            // fitting and machining renderers in this block.
                            wsSkylight.Body.Children.Add(listProfiles);

                        }
                    }
                    if (objItem.GLSList.Count > 0)
                    {
                        // The glass title uses three 4 mm rows instead of two, which adds a blank
                        // row under the caption.
                        RenderTable GLSMessage = new RenderTable(3, 1);
                        GLSMessage.Rows[0].Height = 4;
                        GLSMessage.Rows[1].Height = 4;
                        GLSMessage.Rows[2].Height = 4;
                        GLSMessage.Style.TextAlignHorz = AlignHorzEnum.Center;
                        GLSMessage.Style.FontBold = true;
                        GLSMessage.Cells[1, 0].CellStyle.Borders.Bottom = LineDef.DefaultBold;
                        GLSMessage.Cells[1, 0].Text = FppTranslatorMsg.GetValue("VETRI", "");

                        wsSkylight.Body.Children.Add(GLSMessage);

                        // The height of the style drawing measured earlier is passed to the glass
                        // and panel renderers.
                        RenderStyleGlassPan styleGLS = new RenderStyleGlassPan(wsSkylight, objItem, itPerPage,
                                                                                  _itemsComputed.AsEnumerable().Count(),
                                                                              _mainMenuExp, FPReaderType.FP_EXPORT_GLS, __height.Height);
                        wsSkylight.Body.Children.Add(styleGLS);
                    }
                    if (objItem.PANList.Count > 0)
                    {
                        RenderTable PANMessage = new RenderTable(2, 1);
                        PANMessage.Rows[0].Height = 4;
                        PANMessage.Rows[1].Height = 4;
                        PANMessage.Style.TextAlignHorz = AlignHorzEnum.Center;
                        PANMessage.Style.FontBold = true;
                        PANMessage.Cells[1, 0].CellStyle.Borders.Bottom = LineDef.DefaultBold;
                        PANMessage.Cells[1, 0].Text = FppTranslatorMsg.GetValue("PANNELLI", "");

                        wsSkylight.Body.Children.Add(PANMessage);

                        RenderStyleGlassPan stylePan = new RenderStyleGlassPan(wsSkylight, objItem, itPerPage,
                                                                                  _itemsComputed.AsEnumerable().Count(),
                                                                                  _mainMenuExp, FPReaderType.FP_EXPORT_PAN, __height.Height);
                        wsSkylight.Body.Children.Add(stylePan);
                    }
                    if (objItem.FITList.Count > 0)
                    {
                        RenderTable FITMessage = new RenderTable(2, 1);
                        FITMessage.Rows[0].Height = 4;
                        FITMessage.Rows[1].Height = 4;
                        FITMessage.Style.TextAlignHorz = AlignHorzEnum.Center;
                        FITMessage.Style.FontBold = true;
                        FITMessage.Cells[1, 0].CellStyle.Borders.Bottom = LineDef.DefaultBold;
                        FITMessage.Cells[1, 0].Text = FppTranslatorMsg.GetValue("ACCESSORI", "");

                        wsSkylight.Body.Children.Add(FITMessage);

                        // Fittings and machinings renderers get false and the style drawing
                        // height, unlike the true, 0 used for job-wide lists.
                        RenderFittingsList fitList = new RenderFittingsList(wsSkylight, itemsComputed, _mainMenuExp, false,
                                                                            __height.Height);
                    }
                    if (objItem.MACList.Count > 0)
                    {
                        RenderTable MACMessage = new RenderTable(2, 1);
                        MACMessage.Rows[0].Height = 4;
                        MACMessage.Rows[1].Height = 4;
                        MACMessage.Style.TextAlignHorz = AlignHorzEnum.Center;
                        MACMessage.Style.FontBold = true;
                        MACMessage.Cells[1, 0].CellStyle.Borders.Bottom = LineDef.DefaultBold;
                        MACMessage.Cells[1, 0].Text = FppTranslatorMsg.GetValue("LAVORAZIONI", "");


                        wsSkylight.Body.Children.Add(MACMessage);

                        RenderMachiningsList macList = new RenderMachiningsList(wsSkylight, itemsComputed, _mainMenuExp, false,
                                                                                __height.Height);
                    }

                    // i was incremented at the start of this block. With 3 items the first pass
                    // has i = 1 and inserts a break, the second has i = 2 and breaks only if the
                    // last item has any list, and the third matches neither branch.
                    if (i < _itemsComputed.AsEnumerable().Count() - 1)
                    {
                        RenderText emptyText = new RenderText();
                        emptyText.Text = "";
                        emptyText.BreakAfter = BreakEnum.Page;
                        wsSkylight.Body.Children.Add(emptyText);
                    }
                    else if (i == _itemsComputed.AsEnumerable().Count() - 1)
                    {
                        if (_itemsComputed[_itemsComputed.AsEnumerable().Count() - 1].LSTList.Count > 0
                           || _itemsComputed[_itemsComputed.AsEnumerable().Count() - 1].LSAList.Count > 0
                           || _itemsComputed[_itemsComputed.AsEnumerable().Count() - 1].GLSList.Count > 0
                           || _itemsComputed[_itemsComputed.AsEnumerable().Count() - 1].PANList.Count > 0
                           || _itemsComputed[_itemsComputed.AsEnumerable().Count() - 1].FITList.Count > 0
                           || _itemsComputed[_itemsComputed.AsEnumerable().Count() - 1].MACList.Count > 0)
                        {
                            RenderText emptyText = new RenderText();
                            emptyText.Text = "";
                            emptyText.BreakAfter = BreakEnum.Page;
                            wsSkylight.Body.Children.Add(emptyText);
                            // Pushing i past the last index keeps the last item's pass from
                            // inserting another break.
                            i++;
                        }
                    }
                } //if each ... 
                #endregion



                // itPerPage grows by one per item, giving the next item's renderers its running
                // index.
                itPerPage++;
                Pdfpath = "";
                // The file name is item number, underscore, label, then a fixed suffix, written
                // into the job folder. Characters in the label end up in the file name unchanged.
                Pdfpath = Path.Combine(__path, objItem.item.ToString() + "_" + objItem.label.ToString() + "_DistintaMaterialiPerVoce.PDF");
                wsSkylight.Export(Pdfpath, pdfExportProvider1, new OutputRange(), true);
                // Clearing after export leaves an empty document for the next item and for the
                // sections that follow.
                wsSkylight.Clear();

            } //foreach
            
            wsSkylight.Clear();
            #endregion DISTINTA

            #region LISTA Lavorazioni
            // The machinings file is written only when at least one data row has applied
            // machinings; this document gets a footer but no first-page template.
            if (CurrentJob.MACItems.Count > 0)
            {
                DefaultSettingsSingle(wsSkylight);
                wsSkylight.EmfType = EmfType.EmfOnly;

                Template.Default(wsSkylight).RenderFooter();

                RenderMachiningsList manufacturingList = new RenderMachiningsList(wsSkylight, _itemsComputed, _mainMenuExp, true, 0);

                Pdfpath = "";
                Pdfpath = Path.Combine(__path, "ListaLavorazioni.PDF");

                wsSkylight.Export(Pdfpath, pdfExportProvider1, new OutputRange(), true);
                wsSkylight.Clear();
            }
            #endregion LISTA Lavorazioni
        }

        /// <summary>
        /// Builds the on-screen report set. Each checked option becomes its own C1PrintDocument,
        /// prepared by DefaultSettingsSingle, filled by a renderer, captioned and counted by
        /// SingleDocumentGenerate, and appended to _doc in the fixed order below. The
        /// multi-document is generated only if at least one was added.
        /// </summary>
        private void Generate()
        {
            _doc.EmfType = EmfType.EmfOnly ;
            // Running page offset shared by all documents in this run; SingleDocumentGenerate
            // reads it for each caption and then adds that document's page count.
            _countPagesNum = 0;
            if(_mainMenuExp.chkLstVoci.IsChecked.Value == true)
            {
                C1PrintDocument logicalItems = new C1PrintDocument();
                DefaultSettingsSingle(logicalItems);
                Template.Default(logicalItems).RenderFisrtPage();
                Template.Default(logicalItems).RenderDefaultPage();
                Template.Default(logicalItems).RenderFooter();

                string __title = string.Empty;
                // The summary renderer also returns a page number through the out parameter. It
                // replaces _curRepPgNumber, which the per-item section reads later.
                RenderCompactedItemsList newLogicalTable = new RenderCompactedItemsList(logicalItems, _itemsComputed, out _curRepPgNumber);
                logicalItems.Body.Children.Add(newLogicalTable);
                // Each document's caption is the renderer's title message; SingleDocumentGenerate
                // appends the page range to it.
                __title = newLogicalTable.TitleMessage;
                
                SingleDocumentGenerate(logicalItems, __title);

                // Documents are added after generation and captioning, so _doc receives documents
                // whose page count is already known.
                _doc.Items.Add(logicalItems);
            }
            // itPerPage is not changed in this method, so every renderer below receives 1; i and
            // redoPrint are used only by the per-item section.
            int itPerPage = 1, i = 0;
            bool redoPrint = false;

            if (_mainMenuExp.chkStyleSections.IsChecked.Value == true)
            {
                C1PrintDocument wsStyleSect = new C1PrintDocument();
                DefaultSettingsSingle(wsStyleSect);
                Template.Default(wsStyleSect).RenderFisrtPage();
                Template.Default(wsStyleSect).RenderDefaultPage();
                Template.Default(wsStyleSect).RenderFooter();

                string __title = string.Empty;
                foreach (JobItemInfo objItem in _itemsComputed)
                {

                    // Comparing the nullable IsChecked with true treats a null state as unchecked,
                    // unlike the .Value reads elsewhere, which throw on null.
                    if (_mainMenuExp.DISEGNI_STRUTT_SEZIONE.IsChecked == true)
                    {
                        // The combined style-and-sections renderer replaces the plain style
                        // drawing when DISEGNI_STRUTT_SEZIONE is checked. The caption is the title
                        // of the last item rendered.
                        RenderStyleAndSectionsList style = new RenderStyleAndSectionsList(wsStyleSect, objItem, itPerPage, _itemsComputed.AsEnumerable().Count());

                        wsStyleSect.Body.Children.Add(style);
                        __title = style.TitleMessage;
                    }
                    else
                    {
                        RenderStyle style = new RenderStyle(wsStyleSect, objItem, itPerPage, _itemsComputed.AsEnumerable().Count());

                        wsStyleSect.Body.Children.Add(style);
                        __title = style.TitleMessage;
                    }


                }
                SingleDocumentGenerate(wsStyleSect, __title);

                _doc.Items.Add(wsStyleSect);

            }
            if (_mainMenuExp.chkAssemblyList.IsChecked == true)
            {
                C1PrintDocument wsAssembly = new C1PrintDocument();
                DefaultSettingsSingle(wsAssembly);
                Template.Default(wsAssembly).RenderFisrtPage();
                Template.Default(wsAssembly).RenderDefaultPage();
                Template.Default(wsAssembly).RenderFooter();

                string __title = string.Empty;
                foreach (JobItemInfo objItem in _itemsComputed)
                {
                    RenderAssembly assembly = new RenderAssembly(wsAssembly, objItem, itPerPage, _itemsComputed.AsEnumerable().Count());

                    wsAssembly.Body.Children.Add(assembly);
                    __title = assembly.TitleMessage;
                }

                SingleDocumentGenerate(wsAssembly, __title);

                _doc.Items.Add(wsAssembly);
            }
            // Uses the same file count and page rounding as the PDF export. The document is added
            // only when at least one section page set a title, so a job without section files
            // produces no sections document.
            if (_mainMenuExp.chkSectionLst.IsChecked == true)
            {
                C1PrintDocument wsSections = new C1PrintDocument();
                DefaultSettingsSingle(wsSections);
                Template.Default(wsSections).RenderFisrtPage();
                Template.Default(wsSections).RenderDefaultPage();
                Template.Default(wsSections).RenderFooter();

                string __title = string.Empty;

                foreach (JobItemInfo objItem in _itemsComputed)
                {
                    DirectoryInfo diBoth = new DirectoryInfo(CurrentJob.FullDxfPath);
                    string patternB = "";
                    patternB = "_" + string.Format("{0:D3}", objItem.item) + "_SECT*_H*.PRN";
                    double contP = diBoth.GetFiles(patternB).AsEnumerable().Count();

                    patternB = "_" + string.Format("{0:D3}", objItem.item) + "_SECT*_V*.PRN";
                    double contL = diBoth.GetFiles(patternB).AsEnumerable().Count();

                    int __numItems = Convert.ToInt32(_mainMenuExp.TxTQtaForPage.Text);
                    double totSections = (contP + contL) / __numItems;
                    int totalPag = 0;
                    if (totSections % 2 == 0 && totSections >= 1)
                    {
                        totalPag = (int)totSections;
                    }
                    else if (totSections > 1 && __numItems > 1 &&
                        totSections != Convert.ToInt16(totSections))
                    {
                        totalPag = (int)totSections + 1;

                    }
                    else totalPag = (int)totSections;
                    if (contP + contL > 0 && totalPag == 0)
                    {
                        __numItems = (int)(contP + contL);
                        totalPag = 1;
                    }

                    // start moves ahead by the text-box value on each page, giving each page its
                    // first section index.
                    int start = 1;
                    for (int x = 1; x <= totalPag; x++)
                    {
                        Template.Default(wsSections).RenderDefaultPage();
                        RenderSectionsList sectionList = new RenderSectionsList(wsSections, objItem, x, totalPag, __numItems, diBoth, start);
                        start += Convert.ToInt32(_mainMenuExp.TxTQtaForPage.Text);
                        wsSections.Body.Children.Add(sectionList);
                        __title = sectionList.TitleMessage;
                    }

                }
                // An empty title means no section page was rendered for any item.
                if (__title.Length > 0)
                {
                    SingleDocumentGenerate(wsSections, __title);

                    _doc.Items.Add(wsSections);
                }
            }

            // Only items with Barrotillo equal to 1 are drawn; newPage turns false on the first
            // one, and the document is added only then.
            if (_mainMenuExp.chkBarrotillosList.IsChecked == true)
            {
                C1PrintDocument wsGeorgian = new C1PrintDocument();
                DefaultSettingsSingle(wsGeorgian);
                Template.Default(wsGeorgian).RenderFisrtPage();
                Template.Default(wsGeorgian).RenderDefaultPage();
                Template.Default(wsGeorgian).RenderFooter();

                string __title = string.Empty;
                bool newPage = true;
                foreach (JobItemInfo objItem in _itemsComputed)
                {
                    if (objItem.Barrotillo == 1)
                    {
                        RenderGeorgian georgian = new RenderGeorgian(wsGeorgian, objItem, itPerPage, _itemsComputed.AsEnumerable().Count());
                        wsGeorgian.Body.Children.Add(georgian);
                        __title = georgian.TitleMessage;
                        newPage = false;
                    }
                }
                if (!newPage)
                {
                    SingleDocumentGenerate(wsGeorgian, __title);

                    _doc.Items.Add(wsGeorgian);
                }
            }

            if (_mainMenuExp.chkManufacturingLst.IsChecked == true)
            {
                C1PrintDocument wsManufacturingList = new C1PrintDocument();
                DefaultSettingsSingle(wsManufacturingList);
                Template.Default(wsManufacturingList).RenderFisrtPage();
                // This document uses the complete header template instead of the default page and
                // footer templates used by the others.
                Template.Default(wsManufacturingList).RenderCompleteHeader();

                string __title = string.Empty;
                // s is the position of the current item within _itemsComputed, used to suppress
                // the final page break.
                int s = 0;

                foreach (JobItemInfo objItem in _itemsComputed)
                {
                    if (_mainMenuExp.chkManufacturingLstEx.IsChecked == true)
                    {
                        RenderManufacturingListEx manufacturing = new RenderManufacturingListEx(wsManufacturingList, objItem, _mainMenuExp);
                        // Each item's list ends with a page break, except the last item's when
                        // neither module option is checked, so no blank page trails the document.
                        manufacturing.BreakAfter = BreakEnum.Page;
                        if (s == _itemsComputed.Count - 1 &&
                            _mainMenuExp.chkManufacturingLstModuleStyle.IsChecked.Value == false &&
                            _mainMenuExp.chkManufacturingLstModuleFac.IsChecked.Value == false)
                            manufacturing.BreakAfter = BreakEnum.None;
                        wsManufacturingList.Body.Children.Add(manufacturing);
                        __title = manufacturing.TitleMessage;
                    }
                    else
                    {
                        RenderManufacturingList manufacturing = new RenderManufacturingList(wsManufacturingList, objItem, _mainMenuExp);
                        manufacturing.BreakAfter = BreakEnum.Page;
                        if (s == _itemsComputed.Count - 1 &&
                            _mainMenuExp.chkManufacturingLstModuleStyle.IsChecked.Value == false &&
                            _mainMenuExp.chkManufacturingLstModuleFac.IsChecked.Value == false)
                            manufacturing.BreakAfter = BreakEnum.None;
                        wsManufacturingList.Body.Children.Add(manufacturing);
                        __title = manufacturing.TitleMessage;
                    }
                    // With either module option checked, the item's openings are read from the job
                    // XML and grouped into module pages, plus pages for the remaining nodes.
                    if (_mainMenuExp.chkManufacturingLstModuleStyle.IsChecked.Value == true ||
                       _mainMenuExp.chkManufacturingLstModuleFac.IsChecked.Value == true)
                    {
                        //Articoli di tipo Modulare e Facciata
                        string __xmlPath = Path.Combine(FPProIni.System.JobPath, CurrentJob.JobName, CurrentJob.JobName + ".xml");
                        // When the job XML is missing, the item prints only its manufacturing
                        // list, with no module or node pages.
                        if (File.Exists(__xmlPath))
                        {
                            // The XML is loaded again for every item. Elements added below change
                            // only this in-memory tree.
                            XDocument xDoc = XDocument.Load(__xmlPath);
                            List<XElement> modulesList = new List<XElement>();
                            List<XElement> nodesList = new List<XElement>();
                            // The item number is padded to three digits, so item 7 looks for
                            // faclist_007.txt in the DXF folder.
                            string facListPath = Path.Combine(CurrentJob.FullDxfPath, "faclist_" + string.Format("{0:D3}{1}", objItem.item, ".txt"));
                            // isFacade becomes 1 when an XML item with this label has item_type
                            // UNITIZED FACADE. Labels and types are compared with case-sensitive
                            // string equality.
                            int isFacade = 0;

                            // The breaks at each level stop the scan at the first match. An item
                            // element without label or item_type throws a NullReferenceException
                            // on .Value.
                            foreach (XElement lot in xDoc.Descendants("lot"))
                            {
                                if (isFacade == 1) break;
                                foreach (XElement job in lot.Descendants("job"))
                                {
                                    if (isFacade == 1) break;
                                    foreach (XElement xmlItem in job.Descendants("item"))
                                    {
                                        if (xmlItem.Element("label").Value == objItem.label && xmlItem.Element("item_type").Value == "UNITIZED FACADE")
                                        {
                                            isFacade = 1;
                                            break;
                                        }
                                    }
                                }
                            }

                            // Opening-based grouping runs when there is no facade list file and
                            // the style option is on, or when the item is a facade and the facade
                            // option is on. The facade-list branch runs otherwise if the file
                            // exists and the facade option is on; in any other case both lists
                            // stay empty.
                            if ((!File.Exists(facListPath) && _mainMenuExp.chkManufacturingLstModuleStyle.IsChecked.Value == true) ||
                                (isFacade == 1 && _mainMenuExp.chkManufacturingLstModuleFac.IsChecked.Value == true))
                            {
                                #region MODULI DA APERTURE
                                foreach (XElement lot in xDoc.Descendants("lot"))
                                {
                                    foreach (XElement job in lot.Descendants("job"))
                                    {
                                        foreach (XElement xmlItem in job.Descendants("item"))
                                        {
                                            // Each matching XML item restarts both lists, so when
                                            // several XML items share a label only the last one's
                                            // modules and nodes remain.
                                            if (xmlItem.Element("label").Value == objItem.label)
                                            {
                                                modulesList.Clear();
                                                nodesList.Clear();
                                                // Openings are visited in document order including
                                                // nested ones, so an inner opening can become a
                                                // module of its own or a repeat of one.
                                                foreach (XElement opening in xmlItem.DescendantsAndSelf("opening"))
                                                {
                                                    // Descendants never returns null, so only the count
                                                    // decides whether the opening has pieces.
                                                    IEnumerable<XElement> pieces = opening.DescendantsAndSelf("pieces");
                                                    if (pieces != null && pieces.Count() > 0)
                                                    {
                                                        // Only groups under the first pieces element are
                                                        // checked. An opening without groups, or of type
                                                        // MACRO_TELAIO, is not turned into a module.
                                                        IEnumerable<XElement> groups = opening.DescendantsAndSelf("pieces").ElementAt(0).DescendantsAndSelf("group");
                                                        if (groups != null && groups.Count() > 0 && opening.Attribute("op_type").Value != "MACRO_TELAIO")
                                                        {
                                                            // The first qualifying opening starts the list
                                                            // unless it is MACRO_TELAIO_FACCIATA; an opening of
                                                            // that type instead takes the comparison branch,
                                                            // finds no match and becomes a module there.
                                                            if (modulesList.Count == 0 && opening.Attribute("op_type").Value != "MACRO_TELAIO_FACCIATA")
                                                            {
                                                                if (opening.Element("modcode") != null)
                                                                {
                                                                    // The code is the item number times ten concatenated
                                                                    // with the modcode padded to three digits: item 12
                                                                    // with modcode 5 gives 120 followed by 005, that is
                                                                    // 120005. Convert.ToInt16 throws on non-numeric text
                                                                    // or values beyond Int16.
                                                                    string moduleCode = objItem.item * 10 + string.Format("{0:000}", Convert.ToInt16(opening.Element("modcode").Value));
                                                                    opening.Add(new XElement("fp_module", moduleCode));
                                                                }
                                                                modulesList.Add(opening);
                                                                // modulesList[0] is the opening just added, so its
                                                                // repeat count starts at 1.
                                                                modulesList[0].Add(new XElement("fp_multiply", "1"));
                                                            }
                                                            else if (isFacade == 0 || (isFacade == 1 && opening.Attribute("op_type").Value != "MACRO_MULTIBATTENTE"))
                                                            {
                                                                int sameFound = 0;
                                                                XElement sameModule = null;
                                                                foreach (XElement moduleItem in modulesList)
                                                                {
                                                                    // Two openings match when the symmetric differences
                                                                    // of their fittings and of their pieces are both
                                                                    // empty. Except works on distinct elements, so how
                                                                    // many times a fitting repeats is not compared.
                                                                    IEnumerable<XElement> diffFittings = moduleItem.Descendants("fitting").Except(opening.Descendants("fitting"), new XElementFittingComparer())
                                                                        .Union(opening.Descendants("fitting").Except(moduleItem.Descendants("fitting"), new XElementFittingComparer()));
                                                                    IEnumerable<XElement> diffPieces = moduleItem.Descendants("piece").Except(opening.Descendants("piece"), new XElementPieceComparer())
                                                                        .Union(opening.Descendants("piece").Except(moduleItem.Descendants("piece"), new XElementPieceComparer()));
                                                                    if (diffFittings.Count() == 0 && diffPieces.Count() == 0)
                                                                    {
                                                                        sameFound = 1;
                                                                        sameModule = moduleItem;
                                                                        break;
                                                                    }
                                                                }
                                                                if (sameFound == 1)
                                                                {
                                                                    // A repeat is stored as a stub opening holding
                                                                    // copies of xinsert and yinsert plus op_type. The
                                                                    // node pass below matches on those three values. A
                                                                    // missing xinsert or yinsert makes the XElement copy
                                                                    // constructor throw.
                                                                    XElement newOpening = new XElement("opening");
                                                                    newOpening.Add(new XElement(opening.Element("xinsert")));
                                                                    newOpening.Add(new XElement(opening.Element("yinsert")));
                                                                    newOpening.Add(new XAttribute("op_type", opening.Attribute("op_type").Value));
                                                                    // A second match raises the count from 1 to 2 and
                                                                    // appends the new code with a space, for example
                                                                    // 120005 becomes 120005 120007.
                                                                    int multiply = Convert.ToInt16(sameModule.Element("fp_multiply").Value);
                                                                    sameModule.Element("fp_multiply").SetValue(multiply + 1);
                                                                    if (opening.Element("modcode") != null)
                                                                    {
                                                                        string modules = sameModule.Element("fp_module").Value;
                                                                        string moduleCode = objItem.item * 10 + string.Format("{0:000}", Convert.ToInt16(opening.Element("modcode").Value));
                                                                        sameModule.Element("fp_module").SetValue(modules + " " + moduleCode);
                                                                    }
                                                                    // The stub is nested inside the matched module, so
                                                                    // the module's own descendants include the positions
                                                                    // of all its repeats.
                                                                    sameModule.Add(newOpening);
                                                                }
                                                                else
                                                                {
                                                                    // An opening with no match becomes a new module with
                                                                    // a count of 1 and, when it has a modcode, its own
                                                                    // code.
                                                                    XElement multiplyElement = new XElement("fp_multiply", "1");
                                                                    if (opening.Element("modcode") != null)
                                                                    {
                                                                        string moduleCode = objItem.item * 10 + string.Format("{0:000}", Convert.ToInt16(opening.Element("modcode").Value));
                                                                        opening.Add(new XElement("fp_module", moduleCode));
                                                                    }
                                                                    opening.Add(multiplyElement);
                                                                    modulesList.Add(opening);
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            // After grouping, every opening of the item that does
                                            // not appear in any module by xinsert, yinsert and
                                            // op_type becomes node content for the extra node
                                            // pages.
                                            bool found = false;
                                            foreach (XElement node in xmlItem.DescendantsAndSelf("opening"))
                                            {
                                                if (xmlItem.Element("label").Value == objItem.label)
                                                {
                                                    found = false;
                                                    foreach (XElement moduleItem in modulesList)
                                                    {
                                                        foreach (XElement moduleOpening in moduleItem.DescendantsAndSelf("opening"))
                                                        {
                                                            // Both sides must carry xinsert and yinsert for a
                                                            // match; openings lacking them never count as found
                                                            // and can end up as nodes.
                                                            if (node.Element("xinsert") != null && moduleOpening.Element("xinsert") != null &&
                                                                node.Element("yinsert") != null && moduleOpening.Element("yinsert") != null &&
                                                                node.Element("xinsert").Value == moduleOpening.Element("xinsert").Value &&
                                                                node.Element("yinsert").Value == moduleOpening.Element("yinsert").Value &&
                                                                node.Attribute("op_type").Value == moduleOpening.Attribute("op_type").Value)
                                                            {
                                                                found = true;
                                                                break;
                                                            }
                                                        }
                                                        if (found) break;
                                                    }
                                                    // NODO_CHIUSO and NODO_VUOTO openings are left out
                                                    // of the node pages even when no module holds them.
                                                    if (!found && node.Attribute("op_type").Value != "NODO_CHIUSO" && node.Attribute("op_type").Value != "NODO_VUOTO")
                                                    {
                                                        // The copy is stripped of nested openings by
                                                        // repeatedly removing the first direct child opening
                                                        // until none remain, so only the node's own data is
                                                        // kept.
                                                        XElement nodeCopy = new XElement(node);
                                                        IEnumerable<XElement> innerOpenings = nodeCopy.Descendants("opening");
                                                        while (innerOpenings != null && innerOpenings.Count() > 0)
                                                        {
                                                            nodeCopy.Element("opening").Remove();
                                                            innerOpenings = nodeCopy.Descendants("opening");
                                                        }
                                                        // The first node copy becomes a container and later
                                                        // copies are nested inside it, so in this branch
                                                        // nodesList holds at most one element and yields one
                                                        // node page.
                                                        if (nodesList.Count == 0)
                                                            nodesList.Add(nodeCopy);
                                                        else
                                                            nodesList[0].Add(nodeCopy);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                #endregion
                            }
                            else if (File.Exists(facListPath) && _mainMenuExp.chkManufacturingLstModuleFac.IsChecked.Value == true)
                            {
                                #region FACCIATE
                                foreach (XElement lot in xDoc.Descendants("lot"))
                                {
                                    foreach (XElement job in lot.Descendants("job"))
                                    {
                                        foreach (XElement xmlItem in job.Descendants("item"))
                                        {
                                            if (xmlItem.Element("label").Value == objItem.label)
                                            {
                                                modulesList.Clear();
                                                nodesList.Clear();
                                                // Facade grouping looks only at openings whose
                                                // father_ref equals 0::0; openings without that
                                                // attribute are skipped.
                                                foreach (XElement opening in xmlItem.Descendants("opening").Where(op => op.Attribute("father_ref") != null && op.Attribute("father_ref").Value == "0::0"))
                                                {
                                                    // Openings with groups under their pieces become
                                                    // modules; the others go to nodesList, which here
                                                    // can hold several entries.
                                                    IEnumerable<XElement> groups = opening.Descendants("pieces").Descendants("group");
                                                    if (groups != null && groups.Count() > 0)
                                                    {
                                                        if (modulesList.Count == 0)
                                                        {
                                                            modulesList.Add(opening);
                                                            XElement multiplyElement = new XElement("fp_multiply", "1");
                                                            if (opening.Element("modcode") != null)
                                                            {
                                                                string moduleCode = objItem.item * 10 + string.Format("{0:000}", Convert.ToInt16(opening.Element("modcode").Value));
                                                                modulesList[0].Add(new XElement("fp_module", moduleCode));
                                                            }
                                                            modulesList[0].Add(multiplyElement);
                                                        }
                                                        else
                                                        {
                                                            int sameFound = 0;
                                                            XElement sameModule = null;
                                                            // Unlike the opening branch, a match needs only
                                                            // identical fittings or only identical pieces, and
                                                            // the fitting test runs first.
                                                            foreach (XElement moduleItem in modulesList)
                                                            {
                                                                if (moduleItem.Descendants("fitting").Except(opening.Descendants("fitting"), new XElementFittingComparer())
                                                                        .Union(opening.Descendants("fitting").Except(moduleItem.Descendants("fitting"), new XElementFittingComparer())).Count() == 0)
                                                                {
                                                                    sameFound = 1;
                                                                    sameModule = moduleItem;
                                                                    break;
                                                                }
                                                                if (moduleItem.Descendants("piece").Except(opening.Descendants("piece"), new XElementPieceComparer())
                                                                        .Union(opening.Descendants("piece").Except(moduleItem.Descendants("piece"), new XElementPieceComparer())).Count() == 0)
                                                                {
                                                                    sameFound = 1;
                                                                    sameModule = moduleItem;
                                                                    break;
                                                                }
                                                            }
                                                            if (sameFound == 1)
                                                            {
                                                                // Facade repeat stubs carry xinsert and yinsert but
                                                                // no op_type attribute.
                                                                XElement newOpening = new XElement("opening");
                                                                newOpening.Add(new XElement(opening.Element("xinsert")));
                                                                newOpening.Add(new XElement(opening.Element("yinsert")));
                                                                // The repeat count is raised the same way as in the
                                                                // opening branch.
                                                                int multiply = Convert.ToInt16(sameModule.Element("fp_multiply").Value);
                                                                sameModule.Element("fp_multiply").SetValue(multiply + 1);
                                                                // This checks modcode on both the module and the
                                                                // opening. Repeats add to fp_module only when both
                                                                // carry a modcode element.
                                                                if (sameModule.Element("modcode") != null && opening.Element("modcode") != null)
                                                                {
                                                                    string modules = sameModule.Element("fp_module").Value;
                                                                    string moduleCode = objItem.item * 10 + string.Format("{0:000}", Convert.ToInt16(opening.Element("modcode").Value));
                                                                    sameModule.Element("fp_module").SetValue(modules + " " + moduleCode);
                                                                }
                                                                sameModule.Add(newOpening);
                                                            }
                                                            else
                                                            {
                                                                XElement multiplyElement = new XElement("fp_multiply", "1");
                                                                if (opening.Element("modcode") != null)
                                                                {
                                                                    string moduleCode = objItem.item * 10 + string.Format("{0:000}", Convert.ToInt16(opening.Element("modcode").Value));
                                                                    opening.Add(new XElement("fp_module", moduleCode));
                                                                }
                                                                opening.Add(multiplyElement);
                                                                modulesList.Add(opening);
                                                            }
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // These nodes are rendered only for items that are
                                                        // not facades, because of the isFacade test after
                                                        // the module pages.
                                                        nodesList.Add(opening);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                #endregion
                            }

                            int moduleIndex = 0;
                            foreach (XElement moduleItem in modulesList)
                            {
                                RenderManufacturingListModule moduleRender = new RenderManufacturingListModule(wsManufacturingList, objItem, _mainMenuExp, moduleItem);
                                moduleRender.BreakAfter = BreakEnum.Page;
                                // The page break after the last module is dropped only when this
                                // is the last item and no nodes follow.
                                if (s == _itemsComputed.Count - 1 && moduleIndex == modulesList.Count - 1 && nodesList.Count == 0)
                                    moduleRender.BreakAfter = BreakEnum.None;
                                wsManufacturingList.Body.Children.Add(moduleRender);
                                moduleIndex++;
                            }
                            // Node pages print only when the item is not a facade; the caption
                            // becomes the last node's title.
                            if (isFacade == 0)
                            {
                                int nodeIndex = 0;
                                foreach (XElement node in nodesList)
                                {
                                    RenderManufacturingListModule nodeRender = new RenderManufacturingListModule(wsManufacturingList, objItem, _mainMenuExp, node);
                                    nodeRender.BreakAfter = BreakEnum.Page;
                                    if (s == _itemsComputed.Count - 1 && nodeIndex == nodesList.Count - 1)
                                        nodeRender.BreakAfter = BreakEnum.None;
                                    wsManufacturingList.Body.Children.Add(nodeRender);
                                    __title = nodeRender.TitleMessage;
                                    nodeIndex++;
                                }
                            }
                        }
                    }
                    // s advances for every item, including items whose XML was missing.
                    s++;
                }
                SingleDocumentGenerate(wsManufacturingList, __title);

                _doc.Items.Add(wsManufacturingList);
            }
            // The per-item material document walks _itemsSelected, not _itemsComputed. Each item
            // gets optional drawing pages followed by the header and the separate material blocks.
            if (_mainMenuExp.chkForItem.IsChecked == true)
            {
                C1PrintDocument wsForItem = new C1PrintDocument();
                DefaultSettingsSingle(wsForItem);
                Template.Default(wsForItem).RenderFisrtPage();
                Template.Default(wsForItem).RenderDefaultPage();
                Template.Default(wsForItem).RenderFooter();
                string __title = string.Empty;
                foreach (JobItemInfo objItem in _itemsSelected)
                {
                    // On the first pass i is 0, so a nonzero page number left by the item summary
                    // renderer inserts an opening page break.
                    if ((_curRepPgNumber != 0 && i == 0) || redoPrint)
                    {
                        RenderText emptyText = new RenderText();
                        emptyText.Text = "";
                        emptyText.BreakAfter = BreakEnum.Page;
                        wsForItem.Body.Children.Add(emptyText);
                        redoPrint = false;
                    }

                    // A one-element list of the current item, used for the header and the
                    // collection-based renderers.
                    List<JobItemInfo> itemsComputed = new List<JobItemInfo>();
                    i++;

                    itemsComputed.Clear();
                    itemsComputed.Add(objItem);
                    // Records whether any drawing was added for this item, so a page break
                    // separates the drawings from the material header.
                    bool _needNewPageRender = false;

                    #region PRINT GLS STYLE & SECTION
                    // Style, assembly, section and bar drawings each print only when their own
                    // separation checkbox is on.
                    if (_mainMenuExp.chkSeparateFromItemStyleSec.IsChecked.Value == true ||
                        _mainMenuExp.chkSeparateFromItemSections.IsChecked.Value == true ||
                        _mainMenuExp.chkSeparateFromItemAssembly.IsChecked.Value == true ||
                        _mainMenuExp.chkSeparateFromItemGeorgianBars.IsChecked.Value == true)
                    {
                        if (_mainMenuExp.chkSeparateFromItemStyleSec.IsChecked.Value == true)
                        {
                            if (_mainMenuExp.DISEGNI_STRUTT_SEZIONE.IsChecked.Value == true)
                            {
                                _needNewPageRender = true;
                                RenderStyleAndSectionsList style = new RenderStyleAndSectionsList(wsForItem, objItem, itPerPage, _itemsSelected.AsEnumerable().Count());

                                wsForItem.Body.Children.Add(style);
                                __title = style.TitleMessage;
                            }
                            else
                            {
                                _needNewPageRender = true;
                                RenderStyle style = new RenderStyle(wsForItem, objItem, itPerPage, _itemsSelected.AsEnumerable().Count());

                                wsForItem.Body.Children.Add(style);
                                __title = style.TitleMessage;
                            }
                        }
                        if (_mainMenuExp.chkSeparateFromItemAssembly.IsChecked.Value == true)
                        {
                            _needNewPageRender = true;
                            RenderAssembly assembly = new RenderAssembly(wsForItem, objItem, itPerPage, _itemsSelected.AsEnumerable().Count());

                            wsForItem.Body.Children.Add(assembly);
                            __title = assembly.TitleMessage;
                        }
                        // Same file count, page rounding and start indexing as the sections
                        // document, applied to this one item.
                        if (_mainMenuExp.chkSeparateFromItemSections.IsChecked.Value == true)
                        {                           
                            DirectoryInfo diBoth = new DirectoryInfo(CurrentJob.FullDxfPath);
                            string patternB = "";
                            patternB = "_" + string.Format("{0:D3}", objItem.item) + "_SECT*_H*.PRN";
                            double contP = diBoth.GetFiles(patternB).AsEnumerable().Count();

                            patternB = "_" + string.Format("{0:D3}", objItem.item) + "_SECT*_V*.PRN";
                            double contL = diBoth.GetFiles(patternB).AsEnumerable().Count();

                            int __numItems = Convert.ToInt32(_mainMenuExp.TxTQtaForPage.Text);
                            double totSections = (contP + contL) / __numItems;
                            int totalPag = 0;
                            if (totSections % 2 == 0 && totSections >= 1)
                            {
                                totalPag = (int)totSections;
                            }
                            else if (totSections > 1 && __numItems > 1 &&
                                totSections != Convert.ToInt16(totSections))
                            {
                                totalPag = (int)totSections + 1;

                            }
                            else totalPag = (int)totSections;
                            if (contP + contL > 0 && totalPag == 0)
                            {
                                __numItems = (int)(contP + contL);
                                totalPag = 1;
                            }

                            int start = 1;
                            for (int x = 1; x <= totalPag; x++)
                            {
                                _needNewPageRender = true;
                                Template.Default(wsForItem).RenderDefaultPage();
                                RenderSectionsList sectionList = new RenderSectionsList(wsForItem, objItem, x, totalPag, __numItems, diBoth, start);
                                start += Convert.ToInt32(_mainMenuExp.TxTQtaForPage.Text);
                                wsForItem.Body.Children.Add(sectionList);
                                __title = sectionList.TitleMessage;
                            }
                        }
                        // Bar drawings also need the item's Barrotillo flag to be 1.
                        if (_mainMenuExp.chkSeparateFromItemGeorgianBars.IsChecked.Value == true && objItem.Barrotillo == 1)
                        {
                            _needNewPageRender = true;
                            RenderGeorgian georgian = new RenderGeorgian(wsForItem, objItem, itPerPage, _itemsSelected.AsEnumerable().Count());
                            wsForItem.Body.Children.Add(georgian);
                            __title = georgian.TitleMessage;
                        }
                    }


                    #endregion

                    #region LST GLS PAN FIT MAC IS SEPARATE


                    // Same trigger as in the PDF export; here each block below also checks its own
                    // separation checkbox before printing.
                    if (((objItem.LSTList.Count > 0 && _mainMenuExp.chkSeparateFromItemProfiles.IsChecked.Value == true) ||
                        (objItem.LSAList.Count > 0 && !_mainMenuExp.chkNoArcs.IsChecked.Value) ||
                        (objItem.GLSList.Count > 0 && _mainMenuExp.chkSeparateFromItemGlasses.IsChecked.Value == true) ||
                        (objItem.PANList.Count > 0 && _mainMenuExp.chkSeparateFromItemPanels.IsChecked.Value == true) ||
                        (objItem.FITList.Count > 0 && _mainMenuExp.chkSeparateFromItemFittings.IsChecked.Value == true) ||
                        (objItem.MACList.Count > 0 && _mainMenuExp.chkSeparateFromItemMacs.IsChecked.Value == true)))
                    {
                        if (_needNewPageRender)
                        {
                            RenderText emptyText = new RenderText();
                            emptyText.Text = "";
                            emptyText.BreakAfter = BreakEnum.Page;
                            wsForItem.Body.Children.Add(emptyText);
                        }

                        //NEW PATH WITH HEADER
                        Template.Default(wsForItem).RenderFisrtPage();
                        Template.Default(wsForItem).RenderFooter();
                        RenderTable pageHeader = TablePageHeader(itemsComputed);
                        wsForItem.Body.Children.Add(pageHeader);
                        // The header height is passed to the glass, panel, fitting and machining
                        // renderers instead of the style drawing height used in the PDF export.
                        SizeD __headerHeight = pageHeader.CalcSize(190, Unit.Auto);

                        if (objItem.LSTList.Count > 0)
                        {
                            if (_mainMenuExp.chkSeparateFromItemProfiles.IsChecked.Value == true)
                            {
                                RenderTable LSTMessage = new RenderTable(2, 1);
                                LSTMessage.Rows[0].Height = 4;
                                LSTMessage.Rows[1].Height = 4;
                                LSTMessage.Style.TextAlignHorz = AlignHorzEnum.Center;
                                LSTMessage.Style.FontBold = true;
                                LSTMessage.Cells[1, 0].CellStyle.Borders.Bottom = LineDef.DefaultBold;
                                LSTMessage.Cells[1, 0].Text = FppTranslatorMsg.GetValue("PROFILI", "");

                                wsForItem.Body.Children.Add(LSTMessage);

                                RenderCuttingList listProfiles = new RenderCuttingList(_fppFileManagerData, wsForItem, itemsComputed, _mainMenuExp, FPReaderType.FP_EXPORT_LST, false, false);
                            }
                        }
                        if (objItem.LSAList.Count > 0)
                        {
                            // Arcs print only when chkNoArcs is unchecked and enabled.
                            if (_mainMenuExp.chkNoArcs.IsChecked.Value == false && _mainMenuExp.chkNoArcs.IsEnabled == true) //No Arcs
                            {
                                RenderTable LSAMessage = new RenderTable(2, 1);
                                LSAMessage.Rows[0].Height = 4;
                                LSAMessage.Rows[1].Height = 4;
                                LSAMessage.Style.TextAlignHorz = AlignHorzEnum.Center;
                                LSAMessage.Style.FontBold = true;
                                LSAMessage.Cells[1, 0].CellStyle.Borders.Bottom = LineDef.DefaultBold;
                                LSAMessage.Cells[1, 0].Text = FppTranslatorMsg.GetValue("ARCHI", "");

                                wsForItem.Body.Children.Add(LSAMessage);

                                RenderUnOptArcsCuttingList listProfiles = new RenderUnOptArcsCuttingList(wsForItem, itemsComputed, _mainMenuExp, false);
                            }
                        }
                        if (objItem.GLSList.Count > 0)
                        {
                            if (_mainMenuExp.chkSeparateFromItemGlasses.IsChecked.Value == true)
                            {
                                RenderTable GLSMessage = new RenderTable(3, 1);
                                GLSMessage.Rows[0].Height = 4;
                                GLSMessage.Rows[1].Height = 4;
                                GLSMessage.Rows[2].Height = 4;
                                GLSMessage.Style.TextAlignHorz = AlignHorzEnum.Center;
                                GLSMessage.Style.FontBold = true;
                                GLSMessage.Cells[1, 0].CellStyle.Borders.Bottom = LineDef.DefaultBold;
                                GLSMessage.Cells[1, 0].Text = FppTranslatorMsg.GetValue("VETRI", "");

                                wsForItem.Body.Children.Add(GLSMessage);

                                RenderStyleGlassPan styleGLS = new RenderStyleGlassPan(wsForItem, objItem, itPerPage,
                                                                                          _itemsSelected.AsEnumerable().Count(),
                                                                                          _mainMenuExp, FPReaderType.FP_EXPORT_GLS, __headerHeight.Height);
                            }
                        }
                        if (objItem.PANList.Count > 0)
                        {
                            if (_mainMenuExp.chkSeparateFromItemPanels.IsChecked.Value == true)
                            {
                                RenderTable PANMessage = new RenderTable(2, 1);
                                PANMessage.Rows[0].Height = 4;
                                PANMessage.Rows[1].Height = 4;
                                PANMessage.Style.TextAlignHorz = AlignHorzEnum.Center;
                                PANMessage.Style.FontBold = true;
                                PANMessage.Cells[1, 0].CellStyle.Borders.Bottom = LineDef.DefaultBold;
                                PANMessage.Cells[1, 0].Text = FppTranslatorMsg.GetValue("PANNELLI", "");

                                wsForItem.Body.Children.Add(PANMessage);

                                RenderStyleGlassPan stylePan = new RenderStyleGlassPan(wsForItem, objItem, itPerPage,
                                                                                          _itemsSelected.AsEnumerable().Count(),
                                                                                          _mainMenuExp, FPReaderType.FP_EXPORT_PAN, __headerHeight.Height);
                            }
                        }
                        if (objItem.FITList.Count > 0)
                        {
                            if (_mainMenuExp.chkSeparateFromItemFittings.IsChecked.Value == true)
                            {
                                RenderTable FITMessage = new RenderTable(2, 1);
                                FITMessage.Rows[0].Height = 4;
                                FITMessage.Rows[1].Height = 4;
                                FITMessage.Style.TextAlignHorz = AlignHorzEnum.Center;
                                FITMessage.Style.FontBold = true;
                                FITMessage.Cells[1, 0].CellStyle.Borders.Bottom = LineDef.DefaultBold;
                                FITMessage.Cells[1, 0].Text = FppTranslatorMsg.GetValue("ACCESSORI", "");

                                wsForItem.Body.Children.Add(FITMessage);

                                RenderFittingsList fitList = new RenderFittingsList(wsForItem, itemsComputed,
                                                                                    _mainMenuExp, false,
                                                                                    __headerHeight.Height);
                            }
                        }
                        if (objItem.MACList.Count > 0)
                        {
                            if (_mainMenuExp.chkSeparateFromItemMacs.IsChecked.Value == true)
                            {
                                RenderTable MACMessage = new RenderTable(2, 1);
                                MACMessage.Rows[0].Height = 4;
                                MACMessage.Rows[1].Height = 4;
                                MACMessage.Style.TextAlignHorz = AlignHorzEnum.Center;
                                MACMessage.Style.FontBold = true;
                                MACMessage.Cells[1, 0].CellStyle.Borders.Bottom = LineDef.DefaultBold;
                                MACMessage.Cells[1, 0].Text = FppTranslatorMsg.GetValue("LAVORAZIONI", "");


                                wsForItem.Body.Children.Add(MACMessage);

                                RenderMachiningsList macList = new RenderMachiningsList(wsForItem, itemsComputed, _mainMenuExp, false,
                                                                                        __headerHeight.Height);
                            }
                        }

                        // i has already moved past the current item, so _itemsSelected[i] is the
                        // next item. A break is added only when that next item will also print a
                        // material block.
                        if (i < _itemsSelected.AsEnumerable().Count() - 1)
                        {
                            if (_mainMenuExp.chkSeparateFromItemProfiles.IsChecked.Value == true && _itemsSelected[i].LSTList.Count > 0
                               || (_mainMenuExp.chkNoArcs.IsChecked.Value == false && _itemsSelected[i].LSAList.Count > 0)
                               || _mainMenuExp.chkSeparateFromItemGlasses.IsChecked.Value == true && _itemsSelected[i].GLSList.Count > 0
                               || _mainMenuExp.chkSeparateFromItemPanels.IsChecked.Value == true && _itemsSelected[i].PANList.Count > 0
                               || _mainMenuExp.chkSeparateFromItemFittings.IsChecked.Value == true && _itemsSelected[i].FITList.Count > 0
                               || _mainMenuExp.chkSeparateFromItemMacs.IsChecked.Value == true && _itemsSelected[i].MACList.Count > 0)
                            {
                                RenderText emptyText = new RenderText();
                                emptyText.Text = "";
                                emptyText.BreakAfter = BreakEnum.Page;
                                wsForItem.Body.Children.Add(emptyText);
                            }
                        }
                        else if (i == _itemsSelected.AsEnumerable().Count() - 1)
                        {
                            // When the current item is second to last, the last item is checked;
                            // after a break i is pushed past the end so the last item's pass adds
                            // none.
                            if (_itemsSelected[_itemsSelected.AsEnumerable().Count() - 1].LSTList.Count > 0 && _mainMenuExp.chkSeparateFromItemProfiles.IsChecked.Value == true
                               || (_itemsSelected[_itemsSelected.AsEnumerable().Count() - 1].LSAList.Count > 0 && _mainMenuExp.chkNoArcs.IsChecked.Value == false)
                               || _itemsSelected[_itemsSelected.AsEnumerable().Count() - 1].GLSList.Count > 0 && _mainMenuExp.chkSeparateFromItemGlasses.IsChecked.Value == true
                               || _itemsSelected[_itemsSelected.AsEnumerable().Count() - 1].PANList.Count > 0 && _mainMenuExp.chkSeparateFromItemPanels.IsChecked.Value == true
                               || _itemsSelected[_itemsSelected.AsEnumerable().Count() - 1].FITList.Count > 0 && _mainMenuExp.chkSeparateFromItemFittings.IsChecked.Value == true
                               || _itemsSelected[_itemsSelected.AsEnumerable().Count() - 1].MACList.Count > 0 && _mainMenuExp.chkSeparateFromItemMacs.IsChecked.Value == true)
                            {
                                RenderText emptyText = new RenderText();
                                emptyText.Text = "";
                                emptyText.BreakAfter = BreakEnum.Page;
                                wsForItem.Body.Children.Add(emptyText);
                                i++;
                            }
                        }
                    } //if each ... 
                    #endregion
                } //for each itemSelected
                // The caption is fixed to the translated MATERIALI PER TIPOLOGIA text, replacing
                // any title set by the drawing renderers.
                __title = FppTranslatorMsg.GetValue("MATERIALI PER TIPOLOGIA", "");
                SingleDocumentGenerate(wsForItem, __title);

                _doc.Items.Add(wsForItem);
            } //if


            // The unoptimized cutting list document is added only when the job has LST rows,
            // although its templates are rendered either way.
            if (_mainMenuExp.chkUnOptCuttingList.IsChecked == true)
            {
                C1PrintDocument wsCuttingList = new C1PrintDocument();
                DefaultSettingsSingle(wsCuttingList);
                Template.Default(wsCuttingList).RenderFisrtPage();
                Template.Default(wsCuttingList).RenderDefaultPage();
                Template.Default(wsCuttingList).RenderFooter();

                string __title = string.Empty;
                if (CurrentJob.LSTItems.Count > 0)
                {
                    // Unchecks chkSeparateFromItemLst on the menu before rendering. The change
                    // stays on the menu after this method returns.
                    _mainMenuExp.chkSeparateFromItemLst.IsChecked = false;
                    RenderCuttingList cutList = new RenderCuttingList(_fppFileManagerData, wsCuttingList, _itemsComputed,
                                                                      _mainMenuExp, FPReaderType.FP_EXPORT_LST, true, true);
                    // Set after construction, so vertical splitting applies to the cutting list as
                    // placed in the document.
                    cutList.SplitVertBehavior = SplitBehaviorEnum.Always;
                    __title = cutList.TitleMessage;

                    SingleDocumentGenerate(wsCuttingList, __title);

                    _doc.Items.Add(wsCuttingList);
                }
            }
            if (_mainMenuExp.chkGlassLst.IsChecked == true && CurrentJob.GLSItems.Count > 0)
            {
                // A single glass document covers all classes; otherwise one document is built per
                // classType, with the class taken from the first row of each group.
                if (_mainMenuExp.chkPrintGlsDivByClass.IsChecked == false)
                {
                    C1PrintDocument wsGlassList = new C1PrintDocument();
                    DefaultSettingsSingle(wsGlassList);
                    Template.Default(wsGlassList).RenderFisrtPage();
                    Template.Default(wsGlassList).RenderDefaultPage();
                    RenderGlassPanList glassList = new RenderGlassPanList(wsGlassList, _itemsComputed, _mainMenuExp,
                                                                          string.Empty, FPReaderType.FP_EXPORT_GLS, 0);

                    string __title = glassList.TitleMessage;
                    SingleDocumentGenerate(wsGlassList, __title);

                    _doc.Items.Add(wsGlassList);
                }
                else
                {
                    // Grouping follows the order classes first appear in the GLS list, and
                    // documents are appended in that order.
                    var __GLategList = CurrentJob.GLSItems.GroupBy(FPProGlsItemData => FPProGlsItemData.classType);

                    string __title = string.Empty;

                    foreach (var __gCategItem in __GLategList)
                    {
                        C1PrintDocument wsGlassList = new C1PrintDocument();
                        DefaultSettingsSingle(wsGlassList);
                        Template.Default(wsGlassList).RenderFisrtPage();
                        Template.Default(wsGlassList).RenderDefaultPage();
                        RenderGlassPanList glassList = new RenderGlassPanList(wsGlassList, _itemsComputed, _mainMenuExp,
                                                                              __gCategItem.First().classType,
                                                                              FPReaderType.FP_EXPORT_GLS, 0);
                        __title = glassList.TitleMessage;
                        SingleDocumentGenerate(wsGlassList, __title);

                        _doc.Items.Add(wsGlassList);
                    }
                }
            }
            if (_mainMenuExp.chkPanLst.IsChecked == true && CurrentJob.PANItems.Count > 0)
            {
                if (_mainMenuExp.chkPrintPanDivByClass.IsChecked == false)
                {
                    C1PrintDocument wsPanelList = new C1PrintDocument();
                    DefaultSettingsSingle(wsPanelList);
                    Template.Default(wsPanelList).RenderFisrtPage();
                    Template.Default(wsPanelList).RenderDefaultPage();
                    RenderGlassPanList panList = new RenderGlassPanList(wsPanelList, _itemsComputed, _mainMenuExp, string.Empty, FPReaderType.FP_EXPORT_PAN, 0);
                    string __title = panList.TitleMessage;
                    SingleDocumentGenerate(wsPanelList, __title);

                    _doc.Items.Add(wsPanelList);
                }
                else
                {
                    // Panels follow the same class split as glasses, one document per classType
                    // group.
                    var __PanCategList = CurrentJob.PANItems.GroupBy(FPProPanItemData => FPProPanItemData.classType);

                    string __title = string.Empty;

                    foreach (var _panCategItem in __PanCategList)
                    {
                    C1PrintDocument wsPanelList = new C1PrintDocument();
                    DefaultSettingsSingle(wsPanelList);
                    Template.Default(wsPanelList).RenderFisrtPage();
                    Template.Default(wsPanelList).RenderDefaultPage();
                        RenderGlassPanList panList = new RenderGlassPanList(wsPanelList, _itemsComputed, _mainMenuExp,
                                                                               _panCategItem.First().classType, FPReaderType.FP_EXPORT_PAN, 0);
                        __title = panList.TitleMessage;
                        SingleDocumentGenerate(wsPanelList, __title);

                        _doc.Items.Add(wsPanelList);
                    }
                }
            }
            // The fittings document is added only when the job has FIT rows; its first-page
            // template is rendered even when it is not.
            if (_mainMenuExp.chkFittingsLst.IsChecked == true)
            {
                C1PrintDocument wsFitList = new C1PrintDocument();
                DefaultSettingsSingle(wsFitList);
                Template.Default(wsFitList).RenderFisrtPage();
                if (CurrentJob.FITItems.Count > 0)
                {
                    Template.Default(wsFitList).RenderDefaultPage();
                    Template.Default(wsFitList).RenderFooter();

                    string __title = string.Empty;

                    RenderFittingsList fitList = new RenderFittingsList(wsFitList, _itemsComputed, _mainMenuExp, true, 0);
                    __title = fitList.TitleMessage;
                    SingleDocumentGenerate(wsFitList, __title);

                    _doc.Items.Add(wsFitList);
                }
            }
            // Optimization results need optimized or arc-optimized rows. Profile and arc results
            // become separate documents, each created only when its own list is not empty.
            if (_mainMenuExp.chkOptRes.IsChecked == true)
            {
                if (CurrentJob.OPTItems.Count > 0 || CurrentJob.OPAItems.Count > 0)
                {
                    // The checkbox chooses between the by-class renderers and the plain ones; both
                    // paths produce the same pair of documents.
                    if (_mainMenuExp.chkPrintProfilesByClassOpt.IsChecked == true)
                    {
                        string __title = string.Empty;
                        if (CurrentJob.OPTItems.AsEnumerable().Count() >= 1)
                        {
                            C1PrintDocument wsOptResult = new C1PrintDocument();
                            DefaultSettingsSingle(wsOptResult);
                            Template.Default(wsOptResult).RenderFisrtPage();
                            Template.Default(wsOptResult).RenderDefaultPage();

                            Template.Default(wsOptResult).RenderFooter();

                            __title = string.Empty;
                            RenderOptResultsByClass optResults = new RenderOptResultsByClass(wsOptResult, _itemsComputed, _mainMenuExp);
                            __title = optResults.TitleMessage;
                            SingleDocumentGenerate(wsOptResult, __title);

                            _doc.Items.Add(wsOptResult);
                        }

                        if (CurrentJob.OPAItems.AsEnumerable().Count() >= 1)
                        {
                            C1PrintDocument wsOptResultArc = new C1PrintDocument();
                            DefaultSettingsSingle(wsOptResultArc);
                            Template.Default(wsOptResultArc).RenderFisrtPage();
                            Template.Default(wsOptResultArc).RenderDefaultPage();

                            Template.Default(wsOptResultArc).RenderFooter();

                            __title = string.Empty;

                            RenderOptResultsByClassArc optResultsArc = new RenderOptResultsByClassArc(wsOptResultArc, _itemsComputed, _mainMenuExp);
                            __title = optResultsArc.TitleMessage;
                            SingleDocumentGenerate(wsOptResultArc, __title);

                            _doc.Items.Add(wsOptResultArc);
                        }
                    }
                    else
                    {
                        
                        string __title = string.Empty;
                        if (CurrentJob.OPTItems.AsEnumerable().Count() >= 1)
                        {
                            C1PrintDocument wsOptResult = new C1PrintDocument();
                            DefaultSettingsSingle(wsOptResult);
                            Template.Default(wsOptResult).RenderFisrtPage();
                            Template.Default(wsOptResult).RenderDefaultPage();

                            Template.Default(wsOptResult).RenderFooter();

                            __title = string.Empty;
                            RenderOptResults optResults = new RenderOptResults(wsOptResult, _itemsComputed, _mainMenuExp);
                            __title = optResults.TitleMessage;
                            SingleDocumentGenerate(wsOptResult, __title);

                            _doc.Items.Add(wsOptResult);
                        }

                        if (CurrentJob.OPAItems.AsEnumerable().Count() >= 1)
                        {
                            C1PrintDocument wsOptResultArc = new C1PrintDocument();
                            DefaultSettingsSingle(wsOptResultArc);
                            Template.Default(wsOptResultArc).RenderFisrtPage();
                            Template.Default(wsOptResultArc).RenderDefaultPage();

                            Template.Default(wsOptResultArc).RenderFooter();

                            __title = string.Empty;

                            RenderOptResultsArc optResultsArc = new RenderOptResultsArc(wsOptResultArc, _itemsComputed, _mainMenuExp);
                            __title = optResultsArc.TitleMessage;
                            SingleDocumentGenerate(wsOptResultArc, __title);

                            _doc.Items.Add(wsOptResultArc);
                        }
                    }
                }
            }
            // Profile and arc optimized cut lists get separate documents, each added only when its
            // renderer reports a non-empty page.
            if (_mainMenuExp.chkOptCuttingList.IsChecked == true)
            {   
                if (CurrentJob.OPTItems.Count > 0 || CurrentJob.OPAItems.Count > 0)
                {
                       
                C1PrintDocument wsOptCuttingListProfiles = new C1PrintDocument();
                DefaultSettingsSingle(wsOptCuttingListProfiles);
                Template.Default(wsOptCuttingListProfiles).RenderFisrtPage();
                Template.Default(wsOptCuttingListProfiles).RenderDefaultPage();
                Template.Default(wsOptCuttingListProfiles).RenderFooter();
                string __title = string.Empty;

                RenderCuttingList newCutList = new RenderCuttingList(_fppFileManagerData, wsOptCuttingListProfiles, _itemsComputed, _mainMenuExp, FPReaderType.FP_OPTIMIZED_CUT_LIST, true, true);
                if (newCutList.IsPageEmpty == false)
                {
                    __title = newCutList.TitleMessage;
                    SingleDocumentGenerate(wsOptCuttingListProfiles, __title);
                    _doc.Items.Add(wsOptCuttingListProfiles);
                }
                // The arcs document is built whenever either optimized list has rows, and skipped
                // only through IsPageEmpty.
                C1PrintDocument wsOptCuttingListArch = new C1PrintDocument();
                DefaultSettingsSingle(wsOptCuttingListArch);
                Template.Default(wsOptCuttingListArch).RenderFisrtPage();
                Template.Default(wsOptCuttingListArch).RenderDefaultPage();
                Template.Default(wsOptCuttingListArch).RenderFooter();
                RenderCuttingList newCutListArch = new RenderCuttingList(_fppFileManagerData, wsOptCuttingListArch, _itemsComputed, _mainMenuExp, FPReaderType.FP_OPTIMIZED_ARCS_CUT_LIST, true, true);
                if (newCutListArch.IsPageEmpty == false)
                {
                    __title = newCutListArch.TitleMessage;
                    SingleDocumentGenerate(wsOptCuttingListArch, __title);

                    _doc.Items.Add(wsOptCuttingListArch);

                }
            }

            }
            // The arcs list document is added only when the job has LSA rows.
            if (_mainMenuExp.chkListArcs.IsChecked == true)
            {
                C1PrintDocument wsArcs = new C1PrintDocument();
                DefaultSettingsSingle(wsArcs);
                Template.Default(wsArcs).RenderFisrtPage();
                if (CurrentJob.LSAItems.Count > 0)
                {
                   Template.Default(wsArcs).RenderDefaultPage();
                    Template.Default(wsArcs).RenderFooter();

                    string __title = string.Empty;

                    RenderUnOptArcsCuttingList listArcs = new RenderUnOptArcsCuttingList(wsArcs, _itemsComputed, _mainMenuExp, true);

                    __title = listArcs.TitleMessage;

                    SingleDocumentGenerate(wsArcs, __title);

                    _doc.Items.Add(wsArcs);
                }

            }

            // The composite list needs optimized rows, and the document is added only when the
            // renderer reports a non-empty list.
            if (_mainMenuExp.chkMenuDistintaComposti.IsChecked == true)
            {
                if (CurrentJob.OPTItems.Count > 0)
                {
                    C1PrintDocument wsListaComposti = new C1PrintDocument();
                    DefaultSettingsSingle(wsListaComposti);
                    Template.Default(wsListaComposti).RenderFisrtPage();
                    Template.Default(wsListaComposti).RenderDefaultPage();
                    Template.Default(wsListaComposti).RenderFooter();

                    string __title = string.Empty;

                    RenderOptComposti listaComposti = new RenderOptComposti(wsListaComposti, _itemsComputed, _mainMenuExp);
                    __title = listaComposti.TitleMessage;

                    if (listaComposti.EmptyList == false)
                    {    
                        SingleDocumentGenerate(wsListaComposti, __title);

                        _doc.Items.Add(wsListaComposti);  
                    }
                }
            }
            // The machinings document is added only when some row has applied machinings.
            if (_mainMenuExp.chkMachiningsLst.IsChecked == true)
            {
                C1PrintDocument wsMacsList = new C1PrintDocument();
                DefaultSettingsSingle(wsMacsList);
                Template.Default(wsMacsList).RenderFisrtPage();
                if (CurrentJob.MACItems.Count > 0)
                {
            
                    Template.Default(wsMacsList).RenderDefaultPage();
                    Template.Default(wsMacsList).RenderFooter();

                    string __title = string.Empty;

                    RenderMachiningsList macList = new RenderMachiningsList(wsMacsList, _itemsComputed, _mainMenuExp, true, 0);
                    __title = macList.TitleMessage;

                    SingleDocumentGenerate(wsMacsList, __title);
     
      
                    _doc.Items.Add(wsMacsList);
                }
            }

            // The installation checklist and the measures report below are added whenever their
            // checkbox is on, with no check on the job's data.
            if (_mainMenuExp.chkMenuCheckListInstallazione.IsChecked == true)
            {
                C1PrintDocument wsListaInstallazione = new C1PrintDocument();
                DefaultSettingsSingle(wsListaInstallazione);
                Template.Default(wsListaInstallazione).RenderFisrtPage();
                Template.Default(wsListaInstallazione).RenderDefaultPage();
                Template.Default(wsListaInstallazione).RenderFooter();

                string __title = string.Empty;

                RenderCheckListInstallazione listaInstallazione = new RenderCheckListInstallazione(wsListaInstallazione, _itemsComputed, _mainMenuExp);
                    __title = listaInstallazione.TitleMessage;

                    SingleDocumentGenerate(wsListaInstallazione, __title);

                    _doc.Items.Add(wsListaInstallazione);  

            }
            if (_mainMenuExp.chkMenuReportFinestreMisure.IsChecked == true)
            {
                C1PrintDocument wsReportFinestreMisure = new C1PrintDocument();
                DefaultSettingsSingle(wsReportFinestreMisure);
                Template.Default(wsReportFinestreMisure).RenderFisrtPage();
                Template.Default(wsReportFinestreMisure).RenderDefaultPage();
                Template.Default(wsReportFinestreMisure).RenderFooter();

                string __title = string.Empty;

                RenderReportFinestreMisure listaInstallazione = new RenderReportFinestreMisure(wsReportFinestreMisure, _itemsComputed, _mainMenuExp);
                __title = listaInstallazione.TitleMessage;

                SingleDocumentGenerate(wsReportFinestreMisure, __title);

                _doc.Items.Add(wsReportFinestreMisure);

            }

            // DOG rows reuse the glass and panel list renderer, selected by the FP_EXPORT_DOG
            // reader type.
            if (_mainMenuExp.chkMenuReportDoghe.IsChecked == true && CurrentJob.DOGItems.Count > 0)
            {
                C1PrintDocument wsWindowBar = new C1PrintDocument();
                DefaultSettingsSingle(wsWindowBar);
                Template.Default(wsWindowBar).RenderFisrtPage();
                Template.Default(wsWindowBar).RenderDefaultPage();
                Template.Default(wsWindowBar).RenderFooter();
                string __title = string.Empty;

                RenderGlassPanList glassList = new RenderGlassPanList(wsWindowBar, _itemsComputed, _mainMenuExp, string.Empty, FPReaderType.FP_EXPORT_DOG, 0);
                __title = glassList.TitleMessage;
                SingleDocumentGenerate(wsWindowBar, __title);

                _doc.Items.Add(wsWindowBar);
            }

            // The multi-document is generated only when at least one report was added.
            if (_doc.Items.Count > 0)
            {
                _doc.Generate();
            }
            else
            {
                // With nothing selected, a single document holding only the first-page template is
                // added, and it is not generated here.
                C1PrintDocument wsGlassList = new C1PrintDocument();
                DefaultSettingsSingle(wsGlassList);
                Template.Default(wsGlassList).RenderFisrtPage();
                _doc.Items.Add(wsGlassList);
            }
        }
        #endregion

        #region Public - Task

        /// <summary>
        /// Static entry point; needs InitializeRender to have assigned _renderer first.
        /// </summary>
        public static bool CheckPageIsSelected()
        {
            return _renderer._CheckPageIsSelected();
        }

        /// <summary>
        /// Returns false only when all eighteen checkboxes tested below are unchecked; any one
        /// checked gives true. Each .Value throws if that checkbox's state is null.
        /// </summary>
        private bool _CheckPageIsSelected()
        {
            bool result = true;
            if (_mainMenuExp.chkLstVoci.IsChecked.Value == false)
            {
                if (_mainMenuExp.chkStyleSections.IsChecked.Value == false)
                {
                    if (_mainMenuExp.chkAssemblyList.IsChecked.Value == false)
                    {
                        if (_mainMenuExp.chkSectionLst.IsChecked.Value == false)
                        {
                            if (_mainMenuExp.chkBarrotillosList.IsChecked.Value == false)
                            {
                                if (_mainMenuExp.chkManufacturingLst.IsChecked.Value == false)
                                {
                                    if (_mainMenuExp.chkForItem.IsChecked.Value == false)
                                    {
                                        if (_mainMenuExp.chkUnOptCuttingList.IsChecked.Value == false)
                                        {
                                            if (_mainMenuExp.chkListArcs.IsChecked.Value == false)
                                            {
                                                if (_mainMenuExp.chkGlassLst.IsChecked.Value == false)
                                                {
                                                    if (_mainMenuExp.chkPanLst.IsChecked.Value == false)
                                                    {
                                                        if (_mainMenuExp.chkFittingsLst.IsChecked.Value == false)
                                                        {
                                                            if (_mainMenuExp.chkOptRes.IsChecked.Value == false)
                                                            {
                                                                if (_mainMenuExp.chkOptCuttingList.IsChecked.Value == false)
                                                                {
                                                                    if (_mainMenuExp.chkMenuDistintaComposti.IsChecked.Value == false)
                                                                    {
                                                                        if (_mainMenuExp.chkMachiningsLst.IsChecked.Value == false)
                                                                        {
                                                                            if (_mainMenuExp.chkMenuCheckListInstallazione.IsChecked.Value == false)
                                                                            {
                                                                                if (_mainMenuExp.chkMenuReportFinestreMisure.IsChecked.Value == false)
                                                                                {
                                                                                    result = false;
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Generates the document, builds its caption from the title and the page range, appends it
        /// as a new bottom row to the page header and to the first-page header tables, then reflows
        /// so the added rows are laid out.
        /// </summary>
        private void SingleDocumentGenerate(C1PrintDocument prDoc, string message)
        {
            prDoc.Generate();
            // The caption is the title followed by the running offset and the translated di text
            // with this document's page count: offset 5 and 3 pages give Title ([PageNo - 5] di
            // 3), with di translated.
            message += " ([PageNo - " + _countPagesNum + "] " + FppTranslatorMsg.GetValue("di", "") + " " + prDoc.Pages.Count + ")";
            // The next document's caption starts from this running total.
            _countPagesNum += prDoc.Pages.Count;
            int lastRow;
            // Both headers are cast to RenderTable, so a header of any other element type throws
            // InvalidCastException.
            if (prDoc.PageLayout.PageHeader != null)
            {
                // A header with more than one row gets a bold, right-aligned caption row; a
                // one-row header also gets a light grey background on the new row.
                if (((RenderTable)prDoc.PageLayout.PageHeader).Rows.Count > 1)
                {

                    // lastRow is the old row count, which is the index of the row added next: a
                    // three-row header gets its caption at index 3.
                    lastRow = ((RenderTable)prDoc.PageLayout.PageHeader).Rows.Count;
                    ((RenderTable)prDoc.PageLayout.PageHeader).Rows.Count += 1;
                    ((RenderTable)prDoc.PageLayout.PageHeader).Cells[lastRow, 0].Text = message;
                    ((RenderTable)prDoc.PageLayout.PageHeader).Cells[lastRow, 0].SpanCols = ((RenderTable)prDoc.PageLayout.PageHeader).Cols.Count;
                    ((RenderTable)prDoc.PageLayout.PageHeader).Cells[lastRow, 0].Style.FontBold = true;
                    ((RenderTable)prDoc.PageLayout.PageHeader).Cells[lastRow, 0].Style.TextAlignHorz = AlignHorzEnum.Right;
                }
                else
                {
                    lastRow = ((RenderTable)prDoc.PageLayout.PageHeader).Rows.Count;
                    ((RenderTable)prDoc.PageLayout.PageHeader).Rows.Count += 1;
                    ((RenderTable)prDoc.PageLayout.PageHeader).Cells[lastRow, 0].Text = message;
                    ((RenderTable)prDoc.PageLayout.PageHeader).Cells[lastRow, 0].SpanCols = ((RenderTable)prDoc.PageLayout.PageHeader).Cols.Count;
                    ((RenderTable)prDoc.PageLayout.PageHeader).Cells[lastRow, 0].Style.FontBold = true;
                    ((RenderTable)prDoc.PageLayout.PageHeader).Cells[lastRow, 0].Style.BackColor = Color.LightGray;
                    ((RenderTable)prDoc.PageLayout.PageHeader).Cells[lastRow, 0].Style.TextAlignHorz = AlignHorzEnum.Right;
                }
            }
            if (prDoc.PageLayouts.FirstPage.PageHeader != null)
            {
                // On the first-page header the caption starts in column 1 and spans the remaining
                // columns, leaving column 0 untouched.
                lastRow = ((RenderTable)prDoc.PageLayouts.FirstPage.PageHeader).Rows.Count;
                ((RenderTable)prDoc.PageLayouts.FirstPage.PageHeader).Rows.Count += 1;
                ((RenderTable)prDoc.PageLayouts.FirstPage.PageHeader).Cells[lastRow, 1].Text = message;
                ((RenderTable)prDoc.PageLayouts.FirstPage.PageHeader).Cells[lastRow, 1].SpanCols = ((RenderTable)prDoc.PageLayouts.FirstPage.PageHeader).Cols.Count - 1;
                ((RenderTable)prDoc.PageLayouts.FirstPage.PageHeader).Cells[lastRow, 1].Style.FontBold = true;
                ((RenderTable)prDoc.PageLayouts.FirstPage.PageHeader).Cells[lastRow, 1].Style.TextAlignHorz = AlignHorzEnum.Right;
            }
            prDoc.Reflow();
        }

        public static MainMenuExp CurrentMainMenuConfig { get; internal set; }

        /// <summary>
        /// Sets up the whole job for rendering: query handler, renderer instance, default document
        /// settings, per-type item lists on CurrentJob, the order flag, and the rows attached to
        /// each computed and selected job item. It must complete before GenerateReport or
        /// Ws_GeneratePdf.
        /// </summary>
        public static void InitializeRender(C1MultiDocument doc, MainMenuExp mainMenuExp, out bool bResult, FpReportParamObject fpParams = null, string LabelList="")
        {
            try
            {
                string __conStr = FPPDbConnIni.FPPro.ConnectionString;
                // For a MySQL database type the MySQL connection string replaces the default one.
                if (FPProIni.System.DbType == (int)ConfigHelper.DBType.DB_MYSQL) __conStr = FPPDbConnIni.FPProMySql.ConnectionString;

                QueryHandler.InitQueryHandler(__conStr,
                                              FPProIni.System.MdbPath,
                                              FPProIni.System.DbType, FPProIni.System.SQLPath);

                CurrentJob.Details.Name = CurrentJob.JobName;
                CurrentJob.LabelList = LabelList;
                RendererCutList._renderer = new RendererCutList(doc, mainMenuExp,out bResult, fpParams, LabelList);
                // When the base constructor reports failure the method returns early, with
                // _renderer already assigned but DefaultSettings not run and no lists loaded.
                if (bResult == false)
                {
                    return;
                }

                // DefaultSettings writes through _renderer, which is why it runs only after the
                // assignment above.
                _renderer.DefaultSettings();

                LogUtils.WriteLogDebug("InitializeRender - Inizio fase 'GET delle liste di items'");

                CurrentJob.JobState = QueryHandler.GetJobState(CurrentJob.JobName);
                // The optimization cycle count and the description come from the file manager
                // data; JobItemsList must hold at least one entry for the indexer to succeed.
                CurrentJob.NumCyclesOpt = _fppFileManagerData.GetOptCycleCuts();
                CurrentJob.Description = _fppFileManagerData.JobItemsList[0].jobDescription;

                // Each list keeps the data rows of one reader type. MACItems is chosen by
                // AppliedMachinings > 0 regardless of type, so a row can appear in both MACItems
                // and another list.
                CurrentJob.DOGItems = _fppFileManagerData.FpProDataList.AsEnumerable().Where(x => x.readerType == FPReaderType.FP_EXPORT_DOG).Select(x => x).ToList();
                CurrentJob.FITItems = _fppFileManagerData.FpProDataList.AsEnumerable().Where(x => x.readerType == FPReaderType.FP_EXPORT_FIT).Select(x => x).ToList();
                // Selected variants exist only for fittings, glasses and panels and are read from
                // FpProDataListSelected.
                CurrentJob.FITItemsSelected = _fppFileManagerData.FpProDataListSelected.AsEnumerable().Where(x => x.readerType == FPReaderType.FP_EXPORT_FIT).Select(x => x).ToList();
                CurrentJob.GLSItems = _fppFileManagerData.FpProDataList.AsEnumerable().Where(x => x.readerType == FPReaderType.FP_EXPORT_GLS).Select(x => x).ToList();
                CurrentJob.GLSItemsSelected = _fppFileManagerData.FpProDataListSelected.AsEnumerable().Where(x => x.readerType == FPReaderType.FP_EXPORT_GLS).Select(x => x).ToList();
                CurrentJob.LSAItems = _fppFileManagerData.FpProDataList.AsEnumerable().Where(x => x.readerType == FPReaderType.FP_EXPORT_LSA).Select(x => x).ToList();
                CurrentJob.LSTItems = _fppFileManagerData.FpProDataList.AsEnumerable().Where(x => x.readerType == FPReaderType.FP_EXPORT_LST).Select(x => x).ToList();
                CurrentJob.MACItems = _fppFileManagerData.FpProDataList.AsEnumerable().Where(x => x.AppliedMachinings > 0).Select(x => x).ToList();
                CurrentJob.OPAItems = _fppFileManagerData.FpProDataList.AsEnumerable().Where(x => x.readerType == FPReaderType.FP_OPTIMIZED_ARCS_CUT_LIST).Select(x => x).ToList();
                CurrentJob.OPTItems = _fppFileManagerData.FpProDataList.AsEnumerable().Where(x => x.readerType == FPReaderType.FP_OPTIMIZED_CUT_LIST).Select(x => x).ToList();
                CurrentJob.PANItems = _fppFileManagerData.FpProDataList.AsEnumerable().Where(x => x.readerType == FPReaderType.FP_EXPORT_PAN).Select(x => x).ToList();
                CurrentJob.PANItemsSelected = _fppFileManagerData.FpProDataListSelected.AsEnumerable().Where(x => x.readerType == FPReaderType.FP_EXPORT_PAN).Select(x => x).ToList();
                CurrentJob.VARItems = _fppFileManagerData.VarItemsList;

                LogUtils.WriteLogDebug("InitializeRender - Fine fase 'GET delle liste di items'");

                CurrentJob.JobIsOrder = 0;
                // The job counts as an order when the first LST row's barCode differs from the
                // empty string; a null barCode also passes this test.
                if (CurrentJob.LSTItems != null && CurrentJob.LSTItems.AsEnumerable().Count() != 0
                    && CurrentJob.LSTItems.First().barCode != "") CurrentJob.JobIsOrder = 1;

                LogUtils.WriteLogDebug("InitializeRender - Inizio fase 'Riempio le liste di items correnti'");

                #region FOR EACH
                // Each computed item collects every row whose item number equals its own, in list
                // order, one pass per list, so the work grows with items times rows.
                foreach (JobItemInfo objItem in _renderer._itemsComputed)
                {


                    foreach (FPProItemData item in CurrentJob.LSTItems)
                    {
                        if (objItem.item == item.item)
                        {
                            objItem.AddLst(item);
                        }
                    }
                    foreach (FPProItemData item in CurrentJob.LSAItems)
                    {
                        if (objItem.item == item.item)
                        {
                            objItem.AddLsaItemData(item);
                        }
                    }
                    foreach (FPProItemData item in CurrentJob.FITItems)
                    {
                        if (objItem.item == item.item)
                        {
                            objItem.AddFitting(item);
                        }
                    }
                    foreach (FPProItemData item in CurrentJob.OPTItems)
                    {
                        if (objItem.item == item.item)
                        {
                            objItem.AddOpt(item);
                        }
                    }
                    foreach (FPProItemData item in CurrentJob.GLSItems)
                    {
                        if (objItem.item == item.item)
                        {
                            objItem.AddGlass(item);
                        }
                    }
                    foreach (FPProItemData item in CurrentJob.PANItems)
                    {
                        if (objItem.item == item.item)
                        {
                            objItem.AddPanel(item);
                        }
                    }
                    foreach (FPProItemData item in CurrentJob.MACItems)
                    {
                        if (objItem.item == item.item)
                        {
                            objItem.AddLstMac(item);
                        }
                    }
                    foreach (VarItemData item in CurrentJob.VARItems)
                    {
                        if (objItem.item == item.item)
                        {
                            objItem.AddLstVar(item);
                        }
                    }

                }
                #endregion
                #region Prima era for each
                // Selected items receive rows from the same full job lists as computed items, not
                // from the selected variants.
                foreach (JobItemInfo objItem in _renderer._itemsSelected)
                {


                    foreach (FPProItemData item in CurrentJob.LSTItems)
                    {
                        if (objItem.item == item.item)
                        {
                            objItem.AddLst(item);
                        }
                    }
                    foreach (FPProItemData item in CurrentJob.LSAItems)
                    {
                        if (objItem.item == item.item)
                        {
                            objItem.AddLsaItemData(item);
                        }
                    }
                    foreach (FPProItemData item in CurrentJob.FITItems)
                    {
                        if (objItem.item == item.item)
                        {
                            objItem.AddFitting(item);
                        }
                    }
                    foreach (FPProItemData item in CurrentJob.OPTItems)
                    {
                        if (objItem.item == item.item)
                        {
                            objItem.AddOpt(item);
                        }
                    }
                    foreach (FPProItemData item in CurrentJob.GLSItems)
                    {
                        if (objItem.item == item.item)
                        {
                            objItem.AddGlass(item);
                        }
                    }
                    foreach (FPProItemData item in CurrentJob.PANItems)
                    {
                        if (objItem.item == item.item)
                        {
                            objItem.AddPanel(item);
                        }
                    }
                    foreach (FPProItemData item in CurrentJob.MACItems)
                    {
                        if (objItem.item == item.item)
                        {
                            objItem.AddLstMac(item);
                        }
                    }
                    foreach (VarItemData item in CurrentJob.VARItems)
                    {
                        if (objItem.item == item.item)
                        {
                            objItem.AddLstVar(item);
                        }
                    }

                }
                #endregion
                LogUtils.WriteLogDebug("InitializeRender - Fine fase 'Riempio le liste di items correnti'");
            }
            catch (Exception ex)
            {
                // Any exception reaches the caller unchanged in type; nothing is logged here.
                throw ex;
            }

        }

        /// <summary>
        /// Static entry point; builds the on-screen report set from the state loaded by
        /// InitializeRender.
        /// </summary>
        public static void GenerateReport()
        {
            _renderer.Generate();
        }

        /// <summary>
        /// Both arguments are ignored; the export uses the renderer's own state and the menu stored
        /// at initialization.
        /// </summary>
        public static void Ws_GeneratePdf(C1PrintDocument doc, MainMenuExp mainMenuExp)
        {
            _renderer.Ws_Generate_Pdf();
        }
        #endregion

        #region Public - Tag

        public abstract class BaseProduct
        {
            public abstract string Id { get; set; }
        }

        /// <summary>
        /// Equality comparer used with Except when comparing the fittings of two openings.
        /// </summary>
        public class XElementFittingComparer : IEqualityComparer<XElement>
        {
            /// <summary>
            /// Two fittings are equal when brand, series, code, description, class, category and
            /// qty child values all match as strings. A fitting missing any of these children
            /// throws a NullReferenceException on .Value.
            /// </summary>
            public bool Equals(XElement x, XElement y)
            {
                string _brand1 = x.Element("brand").Value;
                string _brand2 = y.Element("brand").Value;
                string _serie1 = x.Element("series").Value;
                string _serie2 = y.Element("series").Value;
                string _code1 = x.Element("code").Value;
                string _code2 = y.Element("code").Value;
                string _description1 = x.Element("description").Value;
                string _description2 = y.Element("description").Value;
                string _class1 = x.Element("class").Value;
                string _class2 = y.Element("class").Value;
                string _category1 = x.Element("category").Value;
                string _category2 = y.Element("category").Value;
                string _qty1 = x.Element("qty").Value;
                string _qty2 = y.Element("qty").Value;


                if (_brand1 == _brand2 && _serie1 == _serie2 && _code1 == _code2 && _description1 == _description2
                    && _class1 == _class2 && _category1 == _category2 && _qty1 == _qty2)
                    return true;

                return false;
            }

            /// <summary>
            /// Hashes the element's full text content, which concatenates the text of all its
            /// descendants.
            /// </summary>
            public int GetHashCode(XElement x)
            {
                return x.Value.GetHashCode();
            }
        }
        /// <summary>
        /// Equality comparer for pieces, used with Except when comparing the pieces of two
        /// openings.
        /// </summary>
        public class XElementPieceComparer : IEqualityComparer<XElement>
        {
            /// <summary>
            /// Pieces are equal when their compressed_id values match; other child values are
            /// ignored. A missing compressed_id throws on .Value.
            /// </summary>
            public bool Equals(XElement x, XElement y)
            {
                string _compressed_id1 = x.Element("compressed_id").Value;
                string _compressed_id2 = y.Element("compressed_id").Value;


                if (_compressed_id1 == _compressed_id2)
                    return true;

                return false;
            }

            /// <summary>
            /// The hash uses the same compressed_id value as Equals, so equal pieces hash alike.
            /// </summary>
            public int GetHashCode(XElement x)
            {
                return x.Element("compressed_id").Value.GetHashCode();
            }
        }
        #endregion

        #region PROPERTY
        /// <summary>
        /// Both properties read from _renderer and throw a NullReferenceException before
        /// InitializeRender has run.
        /// </summary>
        public static float CurrentPageBodyHeight { get { return _renderer._currentPageBodyHeight; } }
        public static int CurrentRepPageNumber { get { return _renderer._curRepPgNumber; } }

        #endregion

        #region Save item data

        /// <summary>
        /// Before any renderer exists there is nothing to save, and the call reports success.
        /// </summary>
        public static bool SaveItemsData()
        {
            return _renderer == null ? true : _renderer._saveItemsData();
        }

        /// <summary>
        /// Sets the file manager's save flags from the menu's options and then writes all items. It
        /// returns false after logging when any step throws.
        /// </summary>
        private bool _saveItemsData()
        {
            bool __rVal = true;
            try
            {
                // WriteAllItems runs only when these three checkboxes exist; otherwise the method
                // returns true without writing.
                if (_mainMenuExp.chkOptCuttingList != null && _mainMenuExp.chkListArcs != null && _mainMenuExp.chkFittingsLst != null)
                {
                    // Checking the optimized cutting list enables saving of optimized data; the
                    // unoptimized list or the arcs list enables LST saving; the fittings list
                    // enables fitting saving.
                    if (_mainMenuExp.chkOptCuttingList.IsChecked.Value == true)
                    {
                        _fppFileManagerData.SaveOPTA = true;                        
                    }

                    if (_mainMenuExp.chkUnOptCuttingList.IsChecked.Value == true || _mainMenuExp.chkListArcs.IsChecked.Value == true)
                    {
                        _fppFileManagerData.SaveLSTA = true;                        
                    }

                    if (_mainMenuExp.chkFittingsLst.IsChecked.Value == true)
                    {
                        _fppFileManagerData.SaveFIT = true;
                    }

                // Writing happens even when no flag was set in this call.
                _fppFileManagerData.WriteAllItems();
            }


            }
            catch (Exception ex)
            {
                // Only the exception message is logged.
                __rVal = false;
                LogUtils.WriteLogException("SaveItemsData - EXCEPTION: " + ex.Message);
            }
            return __rVal;
        }

        #endregion
    }
}
