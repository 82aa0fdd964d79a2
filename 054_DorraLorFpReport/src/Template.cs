/*
 * Loads report template files (.frpx) into a Report model and lays them out on a C1PrintDocument.
 * It builds a first-page layout from the report header, a default layout for the following pages
 * from either the page header or the report header, and a footer. Header and footer tables are
 * converted cell by cell into RenderTables, and placeholder cell texts are swapped for current job
 * data, the print date, a barcode or translated labels. The two-argument constructor picks one
 * template from the report data folder and only loads it, so callers must then call the public
 * Render methods. The one-argument constructor gathers every template in a templates folder and
 * renders a preview of the first; GetNextReport and GetPreviousReport then step through that list,
 * and SetAsSedault copies the shown file onto the default path. The static default path and
 * default instance are shared by all instances.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using C1.C1Preview;
using DorraLor.Core.FPPro;
using FppTranslator;
using BrareRel;
using DorraLor.FpReport.Templates;

#endregion

namespace DorraLor.FpReport
{
    public class Template
    {
        #region Data Members

        /// <summary>
        /// Template file paths, in the order the directory listing returned them; _repCounter and
        /// _currIndex index into this list.
        /// </summary>
        readonly List<string> _files = new List<string>();
        /// <summary>
        /// Static and so shared by every instance. The two-argument constructor sets it to the
        /// report data folder, the one-argument constructor sets it to report.frpx inside that
        /// folder, and SetAsSedault copies onto whichever value was set last.
        /// </summary>
        private static string _defaultReport = String.Empty;
        /// <summary>
        /// Model of the loaded template; every Render method reads its header, footer and margins
        /// from here.
        /// </summary>
        private Report _currRep;
        /// <summary>
        /// Target document; the one-argument constructor clears and renders into it, while the
        /// two-argument constructor only stores it for later Render calls.
        /// </summary>
        private C1PrintDocument _doc;
        /// <summary>
        /// Last instance built by Default or ChangeDefault.
        /// </summary>
        private static Template _defaultTemplate;
        /// <summary>
        /// Index of the next file GetNextReport would show; it stays 0 until the first step,
        /// because file 0 is already shown by the constructor.
        /// </summary>
        private int _repCounter;
        /// <summary>
        /// Index in _files of the template currently rendered; GetPreviousReport and SetAsSedault
        /// both read it.
        /// </summary>
        private int _currIndex;

        /// <summary>
        /// Encoded barcode for the current job, computed once in the two-argument constructor and
        /// used for the textbarcode cell; the one-argument constructor leaves it empty.
        /// </summary>
        private string jobBarcodeGlobal = String.Empty;

        #endregion

        /// <summary>
        /// Picks one template from the report data folder without rendering it, preferring
        /// reportpers.frpx and falling back to report.frpx. The fullPath argument is overwritten
        /// before use, so the file found here is what gets loaded. A missing folder makes GetFiles
        /// throw, and an empty search throws FileNotFoundException; neither is caught here.
        /// </summary>
        public Template(C1PrintDocument doc, string fullPath)
        {
            if (FPProIni.General.ShowBarCode == "YES")
            {
                if ((CurrentJob.LSTItems != null) && (CurrentJob.LSTItems.Count > 0) && (CurrentJob.LSTItems.First().barCode != ""))
                {
                    String barCode = CurrentJob.LSTItems.First().barCode;
                    string newBarCode = barCode.Replace(".", "").Substring(0, 6) + "000000";

                    jobBarcodeGlobal = FppUtility.CodificaBC(newBarCode, 0);
                }
            }

            const string fileName = "reportpers.frpx";
            const string defaultFileName = "report.frpx";

            // The shared default path is set to the folder itself, with a trailing separator, and
            // both searches below look inside it.
            _defaultReport = Path.Combine(FPProIni.System.StartPath, @"fpreport\Data\Report\");
            var folderPath = _defaultReport;
            var di = new DirectoryInfo(folderPath);
            foreach (FileInfo fi in di.GetFiles(fileName))
            {
                _files.Add(fi.FullName);
            }
            // No reportpers.frpx was found, so look for report.frpx in the same folder.
            if (_files.Count() == 0)
            {
                var di2 = new DirectoryInfo(_defaultReport);
                foreach (FileInfo fi2 in di2.GetFiles(defaultFileName))
                {
                    _files.Add(fi2.FullName);
                }
                if (_files.Count() == 0)
                {
                    //Se non ci sono template nel path specificato 
                    //si segnala errore
                    throw new FileNotFoundException("No Template found");
                }
                fullPath = _files[0];
                _doc = doc;
                // Only the model is loaded; the document is neither cleared nor laid out until a
                // Render method is called.
                _currRep = new Report(fullPath);
            }
            else
            {
                fullPath = _files[0];
                _doc = doc;
                _currRep = new Report(fullPath);
            }
        }

        /// <summary>
        /// Collects every .frpx file in the templates folder and renders the first as a preview.
        /// Any failure inside the try is caught and only reported with a message box: an absent
        /// folder, no templates, or an error while loading or rendering. The instance keeps
        /// whatever state was set before the failure.
        /// </summary>
        public Template(C1PrintDocument doc)
        {
            // Unlike the two-argument constructor, this sets the shared default path to the
            // report.frpx file itself, which is where SetAsSedault copies to.
            _defaultReport = Path.Combine(FPProIni.System.StartPath, @"fpreport\Data\Report\report.frpx");
            var folderPath = Path.Combine(FPProIni.System.StartPath, @"fpreport\templates");
            var di = new DirectoryInfo(folderPath);
            try
            {
                foreach (FileInfo fi in di.GetFiles("*.frpx"))
                {
                    _files.Add(fi.FullName);
                }
                if (_files.Count() == 0)
                {
                    //Se non ci sono template nel path specificato 
                    //si segnala errore
                    throw new FileNotFoundException("No Template found");
                }
                _doc = doc;
                DefaultSettings();
                // _repCounter and _currIndex both stay 0 here, and GetNextReport relies on that to
                // skip file 0.
                RenderReport(_files[0]);
            }
            catch (Exception)
            {
                System.Windows.Forms.MessageBox.Show("Folder Template not Found");
            }
        }

        /// <summary>
        /// Clears the document so each render starts from an empty body, then sets display units
        /// and GDI+ text rendering.
        /// </summary>
        private void DefaultSettings()
        {
            _doc.Clear();
            _doc.DefaultUnit = UnitTypeEnum.Display;
            _doc.ResolvedUnit = UnitTypeEnum.Display;
            _doc.UseGdiPlusTextRendering = true;
        }

        /// <summary>
        /// Renders the next file in the list. With three files, the counter starts at 0 after the
        /// constructor and is bumped to 1, so file 1 is rendered, _currIndex becomes 1 and the
        /// counter 2. The next call renders file 2 and leaves the counter at 3, and a further call
        /// finds 3 not below 3 and does nothing.
        /// </summary>
        public void GetNextReport()
        {
            if (_repCounter == 0)
            {
                ++_repCounter;
            }

            // After the bump above the lower bound always holds; past the last file the call
            // leaves the shown template unchanged.
            if (_repCounter < _files.Count && _repCounter >= 1)
            {
                RenderReport(_files[_repCounter]);
                _currIndex = _repCounter;
                ++_repCounter;
            }
        }

        /// <summary>
        /// Creates and stores a new instance with the two-argument constructor, which ignores the
        /// passed path because it searches the report data folder itself. The call also resets the
        /// shared default path to that folder.
        /// </summary>
        public static Template Default(C1PrintDocument doc)
        {
            _defaultTemplate = new Template(doc, _defaultReport);
            return _defaultTemplate;
        }

        /// <summary>
        /// Does exactly what Default does: a fresh instance replaces the stored one.
        /// </summary>
        public static Template ChangeDefault(C1PrintDocument doc)
        {
            _defaultTemplate = new Template(doc, _defaultReport);
            return _defaultTemplate;
        }

        /// <summary>
        /// Full preview pipeline for one template: clear the document, load the model, set the
        /// first-page layout, add the body, set the following-page layout and reflow.
        /// </summary>
        private void RenderReport(String fullPath)
        {
            DefaultSettings();
            _currRep = new Report(fullPath);
            RenderReportHeader();

            // The file path is written across the first page in red and rotated 46 degrees, so the
            // preview shows which template is displayed.
            var text = new RenderText
            {
                Style =
                {
                    TextAngle = 46f,
                    TextColor = Color.Red,
                    Font = new Font("Courier", 25)
                },
                Text = fullPath
            };

            _doc.Body.Children.Add(text);

            // Each call adds an empty area that starts on a new page, so the body spans three
            // pages: the first-page layout shows on page one and the default layout on the next
            // two.
            RenderMockGraphics();
            RenderMockGraphics();
            // Sets the default layout after the first-page layout; Reflow then regenerates the
            // pages with both layouts in place.
            RenderPagesHeader();
            _doc.Reflow();
        }

        /// <summary>
        /// The counter is first brought back to the file currently shown, then moved one step back.
        /// Afterwards it points just past the rendered file, as GetNextReport leaves it.
        /// </summary>
        public void GetPreviousReport()
        {
            if (_repCounter != _currIndex)
            {
                _repCounter = _currIndex;
            }

            // Example: after file 2 is shown the counter is 3, so it is reset to 2, decremented to
            // 1, file 1 is rendered and the counter ends at 2. When file 0 is shown the counter
            // becomes 0, this test fails and nothing changes.
            if (_repCounter > 0)
            {
                --_repCounter;
                RenderReport(_files[_repCounter]);
                _currIndex = _repCounter;
                ++_repCounter;
            }
        }

        /// <summary>
        /// Builds the first-page layout with the report header table as page header, A4 paper, the
        /// report's margins and the footer. The header is 5 units taller than the template height
        /// and copies all four header borders.
        /// </summary>
        private void RenderReportHeader()
        {
            _doc.PageLayouts.FirstPage = new PageLayout {PageHeader = RenderRepTable(_currRep.ReportHeader.Table)};
            _doc.PageLayouts.FirstPage.PageSettings = new C1PageSettings();

            _doc.PageLayouts.FirstPage.PageSettings.PaperKind = PaperKind.A4;

            _doc.PageLayouts.FirstPage.PageSettings.BottomMargin = (Unit)_currRep.Style.Margin.Bottom;
            _doc.PageLayouts.FirstPage.PageSettings.LeftMargin = (Unit)_currRep.Style.Margin.Left;
            _doc.PageLayouts.FirstPage.PageSettings.TopMargin = (Unit)_currRep.Style.Margin.Top;
            _doc.PageLayouts.FirstPage.PageSettings.RightMargin = (Unit)_currRep.Style.Margin.Right;

            _doc.PageLayouts.FirstPage.PageHeader.Height = (Unit)(_currRep.ReportHeader.Height + 5);
            _doc.PageLayouts.FirstPage.PageHeader.Style.Borders.Left = _currRep.ReportHeader.Style.Borders.Left;
            _doc.PageLayouts.FirstPage.PageHeader.Style.Borders.Top = _currRep.ReportHeader.Style.Borders.Top;
            _doc.PageLayouts.FirstPage.PageHeader.Style.Borders.Bottom = _currRep.ReportHeader.Style.Borders.Bottom;
            _doc.PageLayouts.FirstPage.PageHeader.Style.Borders.Right = _currRep.ReportHeader.Style.Borders.Right;
            RenderReportFooter(_doc.PageLayouts.FirstPage);
        }

        /// <summary>
        /// Same settings as RenderReportHeader but on the default layout, so the report header, not
        /// the page header, repeats on the pages after the first.
        /// </summary>
        public void RenderCompleteHeader()
        {
            _doc.PageLayouts.Default = new PageLayout {PageHeader = RenderRepTable(_currRep.ReportHeader.Table)};
            _doc.PageLayouts.Default.PageSettings = new C1PageSettings();

            _doc.PageLayouts.Default.PageSettings.PaperKind = PaperKind.A4;

            _doc.PageLayouts.Default.PageSettings.BottomMargin = (Unit)_currRep.Style.Margin.Bottom;
            _doc.PageLayouts.Default.PageSettings.LeftMargin = (Unit)_currRep.Style.Margin.Left;
            _doc.PageLayouts.Default.PageSettings.TopMargin = (Unit)_currRep.Style.Margin.Top;
            _doc.PageLayouts.Default.PageSettings.RightMargin = (Unit)_currRep.Style.Margin.Right;

            _doc.PageLayouts.Default.PageHeader.Height = (Unit)(_currRep.ReportHeader.Height + 5);
            _doc.PageLayouts.Default.PageHeader.Style.Borders.Left = _currRep.ReportHeader.Style.Borders.Left;
            _doc.PageLayouts.Default.PageHeader.Style.Borders.Top = _currRep.ReportHeader.Style.Borders.Top;
            _doc.PageLayouts.Default.PageHeader.Style.Borders.Bottom = _currRep.ReportHeader.Style.Borders.Bottom;
            _doc.PageLayouts.Default.PageHeader.Style.Borders.Right = _currRep.ReportHeader.Style.Borders.Right;
            RenderReportFooter(_doc.PageLayouts.Default);
        }

        /// <summary>
        /// Puts the footer table into the given layout. The footer's margins become spacing around
        /// it, and its height is taken as is, without the 5 units added to headers.
        /// </summary>
        private void RenderReportFooter(PageLayout pageLayout)
        {
            pageLayout.PageFooter = RenderRepTable(_currRep.Footer.Table);
            pageLayout.PageFooter.Height = (Unit)_currRep.Footer.Height;

            pageLayout.PageFooter.Style.Spacing.Top = (Unit)_currRep.Footer.Style.Margin.Top;
            pageLayout.PageFooter.Style.Spacing.Right = (Unit)_currRep.Footer.Style.Margin.Right;
            pageLayout.PageFooter.Style.Spacing.Left = (Unit)_currRep.Footer.Style.Margin.Left;
            pageLayout.PageFooter.Style.Spacing.Bottom = (Unit)_currRep.Footer.Style.Margin.Bottom;
        }

        /// <summary>
        /// Default layout for the pages after the first, using the page header table; only the
        /// bottom border of the header style is copied, whereas the report header copies all four.
        /// </summary>
        private void RenderPagesHeader()
        {
            _doc.PageLayouts.Default = new PageLayout {PageHeader = RenderRepTable(_currRep.PageHeader.Table)};
            _doc.PageLayouts.Default.PageSettings = new C1PageSettings();

            _doc.PageLayouts.Default.PageSettings.PaperKind = PaperKind.A4;

            _doc.PageLayouts.Default.PageSettings.BottomMargin = (Unit)_currRep.Style.Margin.Bottom;
            _doc.PageLayouts.Default.PageSettings.LeftMargin = (Unit)_currRep.Style.Margin.Left;
            _doc.PageLayouts.Default.PageSettings.TopMargin = (Unit)_currRep.Style.Margin.Top;
            _doc.PageLayouts.Default.PageSettings.RightMargin = (Unit)_currRep.Style.Margin.Right;

             _doc.PageLayouts.Default.PageHeader.Height = (Unit)(_currRep.PageHeader.Height + 5);

            _doc.PageLayouts.Default.PageHeader.Style.Borders.Bottom = _currRep.PageHeader.Style.Borders.Bottom;
            RenderReportFooter(_doc.PageLayouts.Default);
        }

        /// <summary>
        /// Default layout with paper size and margins only; no header or footer is assigned.
        /// </summary>
        private void RenderPages()
        {
            _doc.PageLayouts.Default = new PageLayout();
            _doc.PageLayouts.Default.PageSettings = new C1PageSettings();

            _doc.PageLayouts.Default.PageSettings.PaperKind = PaperKind.A4;

            _doc.PageLayouts.Default.PageSettings.BottomMargin = (Unit)_currRep.Style.Margin.Bottom;
            _doc.PageLayouts.Default.PageSettings.LeftMargin = (Unit)_currRep.Style.Margin.Left;
            _doc.PageLayouts.Default.PageSettings.TopMargin = (Unit)_currRep.Style.Margin.Top;
            _doc.PageLayouts.Default.PageSettings.RightMargin = (Unit)_currRep.Style.Margin.Right;
        }

        /// <summary>
        /// Converts a template table into a RenderTable. Each entry of Rows becomes a row, and each
        /// entry in a row list goes to the column equal to its index in that list. Spans are copied
        /// to the cell but do not shift later entries. Placeholder texts are replaced before the
        /// cell is filled.
        /// </summary>
        private RenderTable RenderRepTable(TableRep table)
        {
            // Creo la tabella e la imposto
            var rt = new RenderTable(table.GetRowsCount(), table.GetColumnsCount())
            {
                Style =
                {
                    TextAlignHorz = table.Style.AlignHorz,
                    TextAlignVert = table.Style.AlignVert,
                }
            };

            if (table.ShowGridLines)
            {
                rt.Style.GridLines.All = table.GridStyle;
            }

            // Imposto le colonne
            for (int i = 0; i < table.ColumnDefs.Count(); ++i)
            {
                // Widths are set for as many columns as ColumnDefs holds, against a table created
                // with GetColumnsCount columns.
                rt.Cols[i].Width = table.ColumnDefs[i].Width;
            }

            // Aggiungo le righe e ci scrivo o disegno immagini

            var counterRow = 0;
            var counterCell = 0;
            foreach (List<TableCellRep> rows in table.Rows)
            {
                // A null row definition keeps the table's default height for that row.
                if (table.RowDefs[counterRow] != null)
                {
                    rt.Rows[counterRow].Height = table.RowDefs[counterRow].RowHeight;
                }

                counterCell = 0;
                foreach (TableCellRep current in rows)
                {
                    // Only whole-text matches count: a cell whose entire text is a placeholder key
                    // gets job data, the date, a barcode or a translated label. The new text is
                    // written back onto the template cell object, so if that same object is
                    // rendered again the key is gone and the first value stays.
                    switch (current.Text)
                    {
                        case "textjob":
                            current.Text = CurrentJob.JobName;
                            break;

                        case "textdescr":
                            current.Text = CurrentJob.Details.Description;
                            break;
                        case "textcliente":
                            current.Text = CurrentJob.Details.Customer;
                            break;
                        case "textuser":
                            current.Text = CurrentJob.Details.User;
                            break;
                        case "textdate":
                            // DateTime.MinValue marks a missing delivery date, which is shown as
                            // an empty cell.
                            if (!CurrentJob.Details.DeliveryDate.Equals(DateTime.MinValue))
                            {
                                current.Text = CurrentJob.Details.DeliveryDate.ToShortDateString();
                            }
                            else
                            {
                                current.Text = "";
                            }
                            break;
                        case "textragsoc":
                            // Firm holds fields separated by '|', and the first part is shown
                            // here; "Name|Street 1" gives "Name".
                            string[] value = CurrentJob.Details.Firm.Split('|');
                            current.Text = value[0];
                            break;
                        case "textindirizzo":
                            // Second part of Firm: "Name|Street 1" gives "Street 1". A Firm
                            // without '|' splits into one part only, so index 1 throws
                            // IndexOutOfRangeException.
                            string[] value1 = CurrentJob.Details.Firm.Split('|');
                            current.Text = value1[1];
                            break;
                        case "textbarcode":
                            if (FPProIni.General.ShowBarCode == "YES")
                            {
                                // A null list passes here and falls to the zero-filled code below.
                                if (CurrentJob.LSTItems == null || CurrentJob.LSTItems.Count > 0)
                                {
                                    // A non-empty list gets the precomputed code when its first
                                    // item has a barcode, and empty text otherwise. An empty,
                                    // non-null list already failed the outer test and was cleared.
                                    if ((CurrentJob.LSTItems != null) && (CurrentJob.LSTItems.Count > 0))
                                    {
                                        if (CurrentJob.LSTItems.First().barCode != "")
                                        {
                                            // Empty when this instance came from the one-argument
                                            // constructor, which never computes it.
                                            current.Text = jobBarcodeGlobal;
                                        }
                                        else
                                        {
                                            current.Text = "";
                                        }
                                    }
                                    else
                                    {
                                        current.Text = FppUtility.CodificaBC("000000000000", 0);
                                    }
                                }
                                else
                                {
                                    current.Text = "";
                                }
                            }
                            else
                            {
                                current.Text = "";
                            }
                            break;
                        // Literal Italian label texts in the template are swapped for translated
                        // strings; some of them get a trailing ':' appended here.
                        case "Commessa:":
                            current.Text = FppTranslatorMsg.GetValue("COMMESSA", "");
                            break;

                        case "Data Consegna:":
                            current.Text = FppTranslatorMsg.GetValue("DATA_DI_CONSEGNA", "") + ":";
                            break;

                        case "Cliente:":
                            current.Text = FppTranslatorMsg.GetValue("CLIENTE_CANTIERE", "");
                            break;

                        case "Utente:":
                            current.Text = FppTranslatorMsg.GetValue("UTENTE_2", "") + ":";
                            break;

                        case "Descrizione:":
                            current.Text = FppTranslatorMsg.GetValue("DESCRIZIONE", "");
                            break;

                        case "DATA_ORA":
                            current.Text = FppTranslatorMsg.GetValue("DATA_ORA_STAMPA", "") + " ";
                            break;
                            
                        // The case matches only when the whole text is "[DatePrint]", so Replace
                        // turns it into today's short date, a space and the current short time.
                        // When debug is true and ws is empty, the key is left as it is.
                        case "[DatePrint]":
                            // aggiunto controllo per web 
                            if (CurrentJob.debug == false)
                            {
                                string jData;
                                jData = current.Text;
                                jData = jData.Replace("[DatePrint]", System.DateTime.Today.ToShortDateString() + " " + System.DateTime.Now.ToShortTimeString());
                                current.Text = jData;
                            }
                            else if (CurrentJob.ws != "")
                            {
                                string jData;
                                jData = current.Text;
                                jData = jData.Replace("[DatePrint]", System.DateTime.Today.ToShortDateString() + " " + System.DateTime.Now.ToShortTimeString());
                                current.Text = jData;
                            }
                            break;

                        case "Indirizzo:":
                            current.Text = FppTranslatorMsg.GetValue("INDIRIZZO", "") + ":";
                            break;

                        case "RagSoc:":
                            current.Text = FppTranslatorMsg.GetValue("RAGIONE_SOCIALE", "") + ":";
                            break;

                        default:
                            break;
                    }
                    TableCell tc = rt.Cells[counterRow, counterCell];

                    tc.SpanRows = current.SpanRows;
                    tc.SpanCols = current.SpanCols;
                    // Without a style object the cell keeps the table-wide alignment and gets no
                    // colours, borders, font, padding or image settings.
                    if (current.Style != null)
                    {
                        tc.Style.TextAlignHorz =  current.Style.AlignHorz;
                        tc.Style.TextAlignVert =  current.Style.AlignVert;
                        tc.Style.TextColor =  current.Style.ForeColor;

                        tc.CellStyle.BackColor = current.Style.BackColor;

                        if (current.Style.Borders != null)
                        {
                            tc.Style.Borders.Left = current.Style.Borders.Left;
                            tc.Style.Borders.Top = current.Style.Borders.Top;
                            tc.Style.Borders.Right = current.Style.Borders.Right;
                            tc.Style.Borders.Bottom = current.Style.Borders.Bottom;
                        }

                        if (current.Style.Font != null) tc.Style.Font = current.Style.Font;

                        // Padding is nullable, and only a value that is set is copied, side by
                        // side.
                        if (current.Style.Padding != null && current.Style.Padding.HasValue)
                        {
                            tc.CellStyle.Padding.Top = (Unit)current.Style.Padding.Value.Top;
                            tc.CellStyle.Padding.Right = (Unit)current.Style.Padding.Value.Right;
                            tc.CellStyle.Padding.Left = (Unit)current.Style.Padding.Value.Left;
                            tc.CellStyle.Padding.Bottom = (Unit)current.Style.Padding.Value.Bottom;
                        }

                        if (current.Style.BackgroundImage != null)
                        {
                            tc.Style.BackgroundImage = current.Style.BackgroundImage;
                            // Maps the template layout onto C1 flags. Tile repeats the image both
                            // ways and Stretch fills both ways. Center and Zoom both centre it
                            // without stretching or tiling, and None turns all of these off. Any
                            // other value leaves the image alignment at its defaults.
                            switch (current.Style.BackgroundImageLayout)
                            {
                                case BackgroundImageLayoutRep.None:
                                    tc.Style.BackgroundImageAlign.StretchHorz = false;
                                    tc.Style.BackgroundImageAlign.StretchVert = false;
                                    tc.Style.BackgroundImageAlign.TileHorz = false;
                                    tc.Style.BackgroundImageAlign.TileVert = false;
                                    tc.Style.BackgroundImageAlign.KeepAspectRatio = false;
                                    break;
                                case BackgroundImageLayoutRep.Tile:
                                    tc.Style.BackgroundImageAlign.StretchHorz = false;
                                    tc.Style.BackgroundImageAlign.StretchVert = false;
                                    tc.Style.BackgroundImageAlign.TileHorz = true;
                                    tc.Style.BackgroundImageAlign.TileVert = true;
                                    tc.Style.BackgroundImageAlign.KeepAspectRatio = false;
                                    break;
                                case BackgroundImageLayoutRep.Center:
                                    tc.Style.BackgroundImageAlign.StretchHorz = false;
                                    tc.Style.BackgroundImageAlign.StretchVert = false;
                                    tc.Style.BackgroundImageAlign.TileHorz = false;
                                    tc.Style.BackgroundImageAlign.TileVert = false;
                                    tc.Style.BackgroundImageAlign.KeepAspectRatio = false;
                                    tc.Style.BackgroundImageAlign.AlignHorz = ImageAlignHorzEnum.Center;
                                    tc.Style.BackgroundImageAlign.AlignVert = ImageAlignVertEnum.Center;
                                    break;
                                case BackgroundImageLayoutRep.Stretch:
                                    tc.Style.BackgroundImageAlign.StretchHorz = true;
                                    tc.Style.BackgroundImageAlign.StretchVert = true;
                                    tc.Style.BackgroundImageAlign.TileHorz = false;
                                    tc.Style.BackgroundImageAlign.TileVert = false;
                                    tc.Style.BackgroundImageAlign.KeepAspectRatio = false;
                                    break;
                                case BackgroundImageLayoutRep.Zoom:
                                    tc.Style.BackgroundImageAlign.StretchHorz = false;
                                    tc.Style.BackgroundImageAlign.StretchVert = false;
                                    tc.Style.BackgroundImageAlign.TileHorz = false;
                                    tc.Style.BackgroundImageAlign.TileVert = false;
                                    tc.Style.BackgroundImageAlign.KeepAspectRatio = false;
                                    tc.Style.BackgroundImageAlign.AlignHorz = ImageAlignHorzEnum.Center;
                                    tc.Style.BackgroundImageAlign.AlignVert = ImageAlignVertEnum.Center;
                                    break;
                            }
                        }
                    }

                    // Text takes priority: an image is loaded only when the cell text, after
                    // substitution, is empty.
                    if (!String.IsNullOrEmpty(current.Text))
                    {
                        tc.Text = current.Text;
                    }
                    else if (!String.IsNullOrEmpty(current.ImageSource))
                    {
                        tc.Style.ImageAlign.AlignHorz = ImageAlignHorzEnum.Center;
                        tc.Style.ImageAlign.AlignVert = ImageAlignVertEnum.Center;
                        tc.CellStyle.ImageAlign.AlignHorz = ImageAlignHorzEnum.Center;
                        tc.CellStyle.ImageAlign.AlignVert = ImageAlignVertEnum.Center;
                        // Image.FromFile throws for a missing or unreadable file, and the cell
                        // then shows the image path in red in place of the image.
                        try
                        {
                            tc.Image = Image.FromFile(current.ImageSource);
                        }
                        catch (Exception)
                        {
                            tc.CellStyle.TextColor = Color.Red;
                            tc.Style.TextColor = Color.Red;
                            tc.Text = current.ImageSource.ToString();
                        }
                    }

                    counterCell++;
                }
                counterRow++;
            }

            return rt;
        }

        /// <summary>
        /// Body height left on the first page: A4 height minus report header, footer and the top
        /// and bottom margins. With an A4 height of 1100, header 150, footer 50 and margins 40 and
        /// 40, the result is 1100 - 280 = 820.
        /// </summary>
        public int BodyHeightFirstPage
        {
            get
            {
                return FppUtility.GetA4Height - (_currRep.ReportHeader.Height + _currRep.Footer.Height + _currRep.Style.Margin.Top + _currRep.Style.Margin.Bottom);
            }
        }

        /// <summary>
        /// Same calculation for later pages, using the page header height plus the 5 units added in
        /// RenderPagesHeader. With page header 100 and the other figures above: 1100 - (100 + 5 +
        /// 50 + 40 + 40) = 865.
        /// </summary>
        public int BodyHeightDefaultPage
        {
            get
            {
                return FppUtility.GetA4Height - (_currRep.PageHeader.Height + 5 + _currRep.Footer.Height + _currRep.Style.Margin.Top + _currRep.Style.Margin.Bottom);
            }
        }

        /// <summary>
        /// Adds an empty area with a light grey border and a page break before it, giving the
        /// preview one more page.
        /// </summary>
        private void RenderMockGraphics()
        {
            var area = new RenderArea
            {
                Width = Unit.Auto,
                Height = Unit.Auto,
                Style =
                {
                    Borders = { All = new LineDef("1pix", Color.LightGray) }
                },
                BreakBefore = BreakEnum.Page,
            };

            _doc.Body.Children.Add(area);
        }

        /// <summary>
        /// Copies the currently shown template onto the shared default path. The old file is
        /// deleted first because File.Copy without the overwrite flag throws when the target
        /// exists.
        /// </summary>
        public void SetAsSedault()
        {
            if (File.Exists(_defaultReport))
            {
                File.Delete(_defaultReport);
            }
            // _currIndex stays 0 until a Next or Previous call, so without navigation the first
            // listed file is copied.
            File.Copy(_files[_currIndex], _defaultReport);
        }

        /// <summary>
        /// Entry point for callers of the two-argument constructor, which loads the model without
        /// laying out the document.
        /// </summary>
        public void RenderFisrtPage()
        {
            RenderReportHeader();
        }

        public void RenderDefaultPage()
        {
            RenderPagesHeader();
        }

        /// <summary>
        /// Adds the footer to whatever default layout is currently set on the document.
        /// </summary>
        public void RenderFooter()
        {
            RenderReportFooter(_doc.PageLayouts.Default);
        }

        /// <summary>
        /// Default layout with margins only, leaving the pages after the first without header or
        /// footer.
        /// </summary>
        public void RenderDefaultPageNoHeader()
        {
            RenderPages();
        }
    }
}
