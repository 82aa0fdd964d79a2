/*
 * Lays out and fills a DevExpress print report for one series' technical sheet: a page header with
 * logo and title label, a page footer with company rich text and page numbers, and a detail band
 * holding an image and rich text. The constructor receives the template with graphic settings, and
 * the series data must be assigned through TEMPLETE_REPORT_SERIE before printing, because
 * BeforePrint reads both. BeforePrint sets the page-break policy, header, footer, detail layout
 * and fonts, in that order, and then loads the image and text. For the long and HTML layouts the
 * text is cut at form-feed characters into MyRtfObject rows that become the report's DataSource,
 * so the detail band repeats once per slice. The footer page number is written per page in the
 * PrintOnPage handler.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using DevExpress.XtraEditors;
using DevExpress.XtraReports.UI;
using FPOffer.ConnectionUtility;
using FPOffer.Utility;
using FPOffer.DATA_EXCHANGE;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraRichEdit;
using DevExpress.XtraPrinting;
using DevExpress.DataAccess.ObjectBinding;

namespace FPOffer.Stampa
{
    public partial class SR_Serie_ST : DevExpress.XtraReports.UI.XtraReport
    {
        /// <summary>
        /// Conversion factors into pixels; tenths_of_millimeter is 96 / 254, the pixels at 96 DPI
        /// in one tenth of a millimetre.
        /// </summary>
        struct PixelUnitFactor
        {
            public const double pixel = 1.0;
            public const double tenths_of_millimeter = 0.37795275590551;
        };
        /// <summary>
        /// Template with logo, font, colour, footer and caller settings; when it is null
        /// BeforePrint skips the header, footer, layout and font setup.
        /// </summary>
        TemplateReport _tr;
        private TemplateReportSerie _trs;//TEMPLETE_REPORT_SERIE
        /// <summary>
        /// Setter stores the series as given; it must be set before the report prints, since
        /// BeforePrint and setLayoutPage read it.
        /// </summary>
        public TemplateReportSerie TEMPLETE_REPORT_SERIE
        {
            get { return _trs; }
            set { _trs = value; }
        }
         
        public SR_Serie_ST(TemplateReport tr)
        {
            InitializeComponent();
            _tr = tr;
        }

        /// <summary>
        /// Everything runs inside one try, so the first exception is logged and every later step,
        /// including loading the content, is skipped.
        /// </summary>
        private void SR_Serie_ST_BeforePrint(object sender, PrintEventArgs e)
        {
            try
            {
                // utilizzato per il diverso incolonnamente nell'RTF al termine del FPDatiTecniciSchedaTecnica.txt
                this.xrRichText_TestRtfST.Text = ".";
                //..
                if (_tr != null)
                {
                    // When StampaST is set the footer band breaks the page before each occurrence
                    // except the first; otherwise it never forces a break.
                    if (_trs.StampaST)
                    {
                        this.PageFooter.PageBreak = DevExpress.XtraReports.UI.PageBreak.BeforeBandExceptFirstEntry;
                    }
                    else
                    {
                        this.PageFooter.PageBreak = DevExpress.XtraReports.UI.PageBreak.None;
                    }
                    // header page
                    setPageHeader();
                    // footer page
                    setPageFooter();
                    // layoutPage
                    setLayoutPage(_trs.STLayoutPage);
                    // font
                    setAllFont();
                }//..

                // contenuto della serie
                if (_trs != null)
                {
                    
                    if (_trs.ImmagineST != null)
                    {
                        // Bytes are turned into an image and raised above the rich text that may
                        // overlap it.
                        this.xrPictureBox_ImmagineST.Image = Utility.Utility.getImageFromByteArray(_trs.ImmagineST);
                        this.xrPictureBox_ImmagineST.BringToFront();
                        // Only in web mode and only for layouts without the long text is a
                        // disclaimer label added below the image.
                        if (Program._IS_WEB_APPLICATION)
                        {
                            if (!_trs.STLayoutPage.ToUpper().Equals("RTF_LONG") && !_trs.STLayoutPage.ToUpper().Equals("HTML_LONG"))
                            {
                                //aggiunge una label nella parte sottostante l'immagine per evitare sovrapposizione con la descrizione
                                XRLabel lbl = new XRLabel();
                                lbl.Name = "LBL_DISCALIMER";
                                lbl.Font = new Font(_tr.FontModel, 6, FontStyle.Regular);
                                // Size is given in tenths of a millimetre and converted: 1900
                                // becomes 718 and 50 becomes 19.
                                lbl.SizeF = new SizeF(DecimiMmToPx(1900), DecimiMmToPx(50));
                                // The label sits 30 units above the bottom edge of the picture;
                                // with the picture at Y 40 and height 500, 40 + 500 - 30 = 510
                                // converts to 193.
                                lbl.LocationF = new PointF(DecimiMmToPx(this.xrPictureBox_ImmagineST.LocationF.X), DecimiMmToPx(this.xrPictureBox_ImmagineST.LocationF.Y + this.xrPictureBox_ImmagineST.SizeF.Height - 30));
                                lbl.Text = XML_TO_DATASET._testoDisclaimer;
                                lbl.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
                                lbl.CanGrow = true;
                                lbl.CanShrink = false;
                                this.Detail.Controls.Add(lbl);
                                lbl.BringToFront();
                            }
                        }
                    }
                    // The long layouts get their text through the sliced DataSource built in
                    // setLayoutPage, so here the text goes only into the fixed-size rich text
                    // control.
                    if (_trs.TestRtfST != null)
                    {
                        if (!_trs.STLayoutPage.ToUpper().Equals("RTF_LONG") && !_trs.STLayoutPage.ToUpper().Equals("HTML_LONG"))
                        {
                            this.xrRichText_TestRtfST.Rtf = _trs.TestRtfST;
                            this.xrRichText_TestRtfST.BringToFront();
                        }
                    }
                }//..
            }
            catch (Exception z) { FPDLogError.writeLogMessage(z.Message, z.StackTrace, Log.LogMsgType.ERROR); }
        }

        /// <summary>
        /// Reads logo and title settings from the template and applies them to the header band
        /// controls.
        /// </summary>
        private void setPageHeader()
        {
            try
            {
                if (_tr != null)
                {
                    //Logo Immagine
                    Size logoSize = new Size();
                    Point logoLocation = new Point();
                    Logo.Image = Utility.Utility.getImageFromByteArray(_tr.LogoSP);
                    Logo.BringToFront();
                    // Template logo values are multiplied by 10 to get report units, so a width of
                    // 45 becomes 450.
                    logoSize.Width = System.Convert.ToInt32(ConnectDB.NZ(_tr.LogoWidthSP * 10, 0).ToString());
                    logoSize.Height = System.Convert.ToInt32(ConnectDB.NZ(_tr.LogoHeightSP * 10, 0).ToString());
                    Logo.Size = logoSize;
                    logoLocation.X = System.Convert.ToInt32(ConnectDB.NZ(_tr.LogoLocationXSP * 10, 0).ToString());
                    logoLocation.Y = System.Convert.ToInt32(ConnectDB.NZ(_tr.LogoLocationYSP * 10, 0).ToString());
                    // The margin offsets are subtracted so the template coordinates are measured
                    // from the page edge rather than from the band.
                    logoLocation.X = logoLocation.X - TemplateReport.OFFSET_MARGIN_X;
                    logoLocation.Y = logoLocation.Y - TemplateReport.OFFSET_MARGIN_Y;

                    Logo.LocationF = logoLocation;
                    // A logo with zero width or height is hidden instead of drawn empty.
                    if (Logo.SizeF.Width == 0 || Logo.SizeF.Height == 0)
                    {
                        Logo.Visible = false;
                    }
                    else
                    {
                        Logo.Visible = true;
                    }

                    // fontheader
                    Font labelFont = new Font(_tr.FontModel, float.Parse(ConnectDB.NZ(_tr.HeaderPageLabelFontSizeSP, 0).ToString()));
                    // The colour is stored as one packed ARGB integer.
                    Color fore = Color.FromArgb(int.Parse(ConnectDB.NZ(_tr.HeaderPageLabelForeColorSP, 0).ToString()));

                    Point point = new Point(int.Parse(ConnectDB.NZ(_tr.HeaderPageLabelLocationXSP, 0).ToString()), int.Parse(ConnectDB.NZ(_tr.HeaderPageLabelLocationYSP, 0).ToString()));

                    // In web mode the title font is two points smaller, e.g. 12 becomes 10;
                    // setAllFont, called later, then sets it to 10 anyway.
                    if (Program._IS_WEB_APPLICATION) {
                        // label
                        labelFont = new Font(_tr.FontModel, float.Parse(ConnectDB.NZ(_tr.HeaderPageLabelFontSizeSP, 0).ToString()) - 2);
                    }

                    HeaderPageLabel.Font = labelFont;
                    HeaderPageLabel.ForeColor = fore;
                    // The template X and Y become left and top padding, replacing the designer's
                    // left padding of 400.
                    HeaderPageLabel.Padding = new PaddingInfo(point.X, 0, point.Y, 0);
                    // label
                    HeaderPageLabel.Text = XtraReport_Template1.getTextTopHeaderPage(_tr, (ConnectDB.NZ(this.parameter_CodSerie.Value, "").ToString()), XtraReport_Template1.DESC_STATIC_LABEL.SPECIFICHE_TECNICHE);
                    HeaderPageLabel.Multiline = true;
                }
            }
            catch (Exception z) { FPDLogError.writeLogMessage(z.Message, z.StackTrace, Log.LogMsgType.ERROR); }
        }


        /// <summary>
        /// Sets the page-number font and colour, loads the company rich text and adjusts its
        /// padding for the caller software.
        /// </summary>
        private void setPageFooter()
        {
            try
            {
                // dati ditta campo rich text
                this.xrRichText_DatiDitta.Text = "";
                // numeri di pagine
                Font numberFont = new Font(_tr.FontModel, float.Parse(ConnectDB.NZ(_tr.FooterPageNumberFontSizeSP, 0).ToString()));
                Color fore = Color.FromArgb(int.Parse(ConnectDB.NZ(_tr.FooterPageNumberForeColorSP, 0).ToString()));
                // footer pagenumber
                this.FooterPageNumber.Font = numberFont;
                this.FooterPageNumber.ForeColor = fore;
                // Placeholder only; FooterPageNumber_PrintOnPage replaces it on every page.
                this.FooterPageNumber.Text = "0"; // label

                // footer company stile font campi
                Font companyFont = new Font(_tr.FontModel, float.Parse(ConnectDB.NZ(_tr.FooterPageCompanyFontSizeSP, 0).ToString()));
                Color companyFore = Color.FromArgb(int.Parse(ConnectDB.NZ(_tr.FooterPageCompanyForeColorSP, 0).ToString()));

                // dati ditta campo rich text
                if (_tr != null)
                {
                    //
                    if (_tr.DatiDittaRTF != null)
                    {
                        this.xrRichText_DatiDitta.Rtf = _tr.DatiDittaRTF;
                        this.xrRichText_DatiDitta.BringToFront();
                    }
                }//..
            }
            catch (Exception z) { FPDLogError.writeLogMessage(z.Message, z.StackTrace, Log.LogMsgType.ERROR); }
            // A separate try, so a failure while loading the company text does not stop the
            // padding step.
            try
            {
                // IdSwCaller is parsed as an enum name or number; a value outside the enum throws,
                // is logged, and leaves the designer padding in place.
                switch ((Utility.Utility.SOFTWARE_CHIAMANTE)Enum.Parse(typeof(Utility.Utility.SOFTWARE_CHIAMANTE), _tr.IdSwCaller.ToString()))
                {
                    case Utility.Utility.SOFTWARE_CHIAMANTE.FP_PRO:
                    case Utility.Utility.SOFTWARE_CHIAMANTE.FP_DEALER_NET:
                        // Padding is in 254 DPI units, so a top padding of 10 is 1 mm and 30 is 3
                        // mm; other callers keep the designer's 30.
                        this.xrRichText_DatiDitta.Padding = new PaddingInfo(0, 0, 10, 0, 254F);
                        break;
                    case Utility.Utility.SOFTWARE_CHIAMANTE.MIVEMEX:
                        this.xrRichText_DatiDitta.Padding = new PaddingInfo(0, 0, 30, 0, 254F);
                        break;
                }

            } catch (Exception f) { FPDLogError.writeLogMessage(f.Message, f.StackTrace, Log.LogMsgType.ERROR); }
        }


        /// <summary>
        /// Builds the page-number text from the zero-based PageIndex and the PageCount of the whole
        /// document.
        /// </summary>
        private void FooterPageNumber_PrintOnPage(object sender, DevExpress.XtraReports.UI.PrintOnPageEventArgs e)
        {
            try
            {
                // setto footer
                switch ((Utility.Utility.SOFTWARE_CHIAMANTE)Enum.Parse(typeof(Utility.Utility.SOFTWARE_CHIAMANTE), _tr.IdSwCaller.ToString()))
                {
                    case Utility.Utility.SOFTWARE_CHIAMANTE.FP_PRO:
                        // With nascondiCover the number is one-based over the full count: index 0
                        // of 5 prints "1 / 5".
                        if (_tr.nascondiCover)
                        {
                            int pageNumber = e.PageIndex + 1;
                            this.FooterPageNumber.Text = pageNumber + " / " + (e.PageCount).ToString();
                        }
                        else this.FooterPageNumber.Text = (e.PageIndex).ToString() + " / " + (e.PageCount - 2).ToString();
                        break;
                    case Utility.Utility.SOFTWARE_CHIAMANTE.MIVEMEX:
                    case Utility.Utility.SOFTWARE_CHIAMANTE.FP_DEALER_NET:

                        // numero pagine da sinistra
                        if (_tr != null)
                        {
                            // An even report type model numbers pages one-based over the full
                            // count; an odd one delegates the text to Utility.getPageNumber.
                            if (_tr.FKIdReportTypeModel % 2 == 0)
                            {
                                int pageNumber = e.PageIndex + 1;
                                this.FooterPageNumber.Text = pageNumber + " / " + (e.PageCount).ToString();
                            }
                            else
                            {
                                this.FooterPageNumber.Text = Utility.Utility.getPageNumber(e.PageIndex, e.PageCount);
                            }
                        }
                        break;
                    default:
                        // Callers not listed above use the same index over count minus 2 as FP_PRO
                        // without nascondiCover.
                        this.FooterPageNumber.Text = (e.PageIndex).ToString() + " / " + (e.PageCount - 2).ToString();
                        break;
                }
            }
            catch (Exception f) { FPDLogError.writeLogMessage(f.Message, f.StackTrace, Log.LogMsgType.ERROR); }
        }



        /// <summary>
        /// Runs after the header and footer setup, so its fonts win over theirs.
        /// </summary>
        private void setAllFont()
        {
            try
            {
                // label 
                if (Program._IS_WEB_APPLICATION) {
                    this.HeaderPageLabel.Font = new Font(_tr.FontModel, 10, FontStyle.Regular);
                }
                // numero pagina
                this.FooterPageNumber.Font = new Font(_tr.FontModel, this.FooterPageNumber.Font.Size, FontStyle.Regular);
            }
            catch (Exception z) { FPDLogError.writeLogMessage(z.Message, z.StackTrace, Log.LogMsgType.ERROR); }
        }

        /// <summary>
        /// Arranges the detail band according to the layout keyword, case-insensitively; an unknown
        /// keyword leaves the designer layout unchanged, and a null one throws and is logged.
        /// </summary>
        private void setLayoutPage(string layoutPage)
        {
            try
            {
                switch (layoutPage.ToUpper())
                {
                    case "RTF_IMG":
                        //..setto il layout della pagina..
                        // detail.. 2250
                        this.Detail.HeightF = 2250;
                        // hide xrRTF_Long_TestRtfST
                        this.xrRTF_Long_TestRtfST.Visible = false;
                        // hide breakpage
                        this.xrPageBreak1.Visible = false;
                        this.xrRichText_TestRtfST.Visible = true;
                        this.xrRichText_TestRtfST.CanGrow = false;
                        this.xrRichText_TestRtfST.Location = new Point(0, 40);                        
                        // size input parameter in mm
                        this.xrRichText_TestRtfST.Size = new Size(1858, 2010 - (int)this._trs.HeightImgST * 10);
                        // image rispetto all rtf a sotto
                        this.xrPictureBox_ImmagineST.Visible = true;
                        // The image starts 35 below the text; with text height 1210 it sits at Y
                        // 1245 and ends at 2045, inside the 2250 band.
                        this.xrPictureBox_ImmagineST.Location = new Point(0, this.xrRichText_TestRtfST.Size.Height + 35 );
                        // height ridimensionato usando il parametro HeightImgST in mm
                        this.xrPictureBox_ImmagineST.Size = new Size(1858, (int)this._trs.HeightImgST * 10);
                        break;
                    // Mirrors RTF_IMG: image at the top from Y 40, text below it with the same
                    // heights.
                    case "IMG_RTF":
                        this.Detail.HeightF = 2250;
                        this.xrRTF_Long_TestRtfST.Visible = false;
                        this.xrPageBreak1.Visible = false;
                        //
                        this.xrPictureBox_ImmagineST.Visible = true;
                        this.xrPictureBox_ImmagineST.Location = new Point(0, 40);
                        this.xrPictureBox_ImmagineST.Size = new Size(1858, (int)this._trs.HeightImgST * 10);

                        this.xrRichText_TestRtfST.Visible = true;
                        this.xrRichText_TestRtfST.CanGrow = false;
                        this.xrRichText_TestRtfST.Location = new Point(0, this.xrPictureBox_ImmagineST.Size.Height + 35 );
                        this.xrRichText_TestRtfST.Size = new Size(1858, 2010 - (int)this._trs.HeightImgST * 10);
                        break;
                    // Image on top, then the long rich text at a fixed size, fed by HTML slices
                    // through the DataSource.
                    case "IMG_HTML":
                        this.Detail.HeightF = 2250;                        
                        this.xrPictureBox_ImmagineST.Visible = true;
                        this.xrPictureBox_ImmagineST.Location = new Point(0, 40);
                        this.xrPictureBox_ImmagineST.Size = new Size(1858, (int)this._trs.HeightImgST * 10);
                        //
                        this.xrRichText_TestRtfST.Visible = false;
                        this.xrRTF_Long_TestRtfST.Visible = true;
                        this.xrRTF_Long_TestRtfST.CanGrow = false;
                        this.xrRTF_Long_TestRtfST.Location = new Point(0, this.xrPictureBox_ImmagineST.Size.Height + 35 );
                        this.xrRTF_Long_TestRtfST.Size = new Size(1858, 2010 - (int)this._trs.HeightImgST * 10);
                        this.xrPageBreak1.Visible = false;                        
                        // splitto il contenuto per i page break RTFSplitContent

                        RichEditControl reHtml = new RichEditControl();
                        reHtml.HtmlText = this._trs.TestRtfST;
                        // Every form-feed character marks a page break in the source text.
                        DocumentRange[] stResultHtml = reHtml.Document.FindAll('\f'.ToString(), SearchOptions.None);
                        DocumentPosition docPosHtml = reHtml.Document.Paragraphs[0].Range.Start;
                        List<MyRtfObject> slicesHtml = new List<MyRtfObject>();

                        foreach (DocumentRange range in stResultHtml)
                        {
                            // Each slice runs from the current position up to the form feed; the
                            // next slice starts after it, so the form feed itself is dropped.
                            // "AB\fCD" yields "AB" and "CD", and two consecutive form feeds yield
                            // an empty slice between them.
                            DocumentRange sub = reHtml.Document.CreateRange(docPosHtml, range.Start.ToInt() - docPosHtml.ToInt());
                            slicesHtml.Add(new MyRtfObject()
                            {
                                RtfSplitContent = (reHtml.Document).GetRtfText(sub)
                            });

                            docPosHtml = range.End;
                        }

                        // The last slice runs to the end of the last paragraph; with no form feed
                        // at all the whole document becomes one slice.
                        DocumentRange docRangeHtml = reHtml.Document.CreateRange(docPosHtml, reHtml.Document.Paragraphs[reHtml.Document.Paragraphs.Count - 1].Range.End.ToInt() - docPosHtml.ToInt());
                        slicesHtml.Add(new MyRtfObject()
                        {
                            RtfSplitContent = (reHtml.Document).GetRtfText(docRangeHtml)
                        });
                        // Replaces objectDataSource1, so the detail band prints once per slice
                        // with the long text bound to RtfSplitContent.
                        this.DataSource = slicesHtml;
                        this.xrRTF_Long_TestRtfST.WidthF = 1858;
                        this.xrRTF_Long_TestRtfST.ResetTextAlignment();
                        break;
                    // Hides the image and the fixed text, lets the long text grow and shows the
                    // page break, which repeats with every slice.
                    case "RTF_LONG":
                    case "HTML_LONG":
                        this.xrPictureBox_ImmagineST.Visible = false;
                        this.xrRichText_TestRtfST.Visible = false;
                        this.xrRTF_Long_TestRtfST.Visible = true;
                        this.xrRTF_Long_TestRtfST.CanGrow = true;
                        this.xrPageBreak1.Visible = true;
                        // splitto il contenuto per i page break RTFSplitContent
                        RichEditControl re = new RichEditControl();
                        // The parser is chosen by XML_TO_DATASET._stHtmlLong rather than by the
                        // layout keyword: only "HTML_LONG" is read as HTML, and any other value is
                        // read as RTF.
                        switch (XML_TO_DATASET._stHtmlLong.ToUpper())
                        {
                            case "HTML_LONG": re.HtmlText = this._trs.TestRtfST; break;
                            case "RTF_LONG": re.RtfText = this._trs.TestRtfST; break;
                            default: re.RtfText = this._trs.TestRtfST; break;
                        }
                        DocumentRange[] stResult = re.Document.FindAll('\f'.ToString(), SearchOptions.None);
                        DocumentPosition docPos = re.Document.Paragraphs[0].Range.Start;
                        List<MyRtfObject> slices = new List<MyRtfObject>();
                        foreach (DocumentRange range in stResult)
                        {
                            DocumentRange sub = re.Document.CreateRange(docPos, range.Start.ToInt() - docPos.ToInt());
                            slices.Add(new MyRtfObject()
                            {
                                RtfSplitContent = (re.Document).GetRtfText(sub)
                            });

                            docPos = range.End;
                        }

                        // docRangeHtml is declared in the IMG_HTML section and reused here because
                        // all switch sections share one scope; removing that declaration breaks
                        // this line.
                        docRangeHtml = re.Document.CreateRange(docPos, re.Document.Paragraphs[re.Document.Paragraphs.Count - 1].Range.End.ToInt() - docPos.ToInt());
                        slices.Add(new MyRtfObject()
                        {
                            RtfSplitContent = (re.Document).GetRtfText(docRangeHtml)
                        });
                        this.DataSource = slices;
                        this.xrRTF_Long_TestRtfST.WidthF = 1858;
                        break;
                }
            }
            catch (Exception z) { FPDLogError.writeLogMessage(z.Message, z.StackTrace, Log.LogMsgType.ERROR); }
        }

        /// <summary>
        /// Converts tenths of a millimetre to pixels by multiplying by the factor and rounding,
        /// then parsing the result; 100 gives 37.795, which becomes 38.
        /// </summary>
        private int DecimiMmToPx(double decimi_mm)
        {
            int valueOut = 0;

            try
            {
                // 1 tenths of a millimeter =  0.37795275590551 pixels
                decimi_mm = decimi_mm * PixelUnitFactor.tenths_of_millimeter;
                // Math.Round rounds halves to even, and a result that does not parse as an int
                // leaves valueOut at 0, the value returned on any failure.
                int.TryParse(Math.Round(decimi_mm).ToString(), out valueOut);

            }
            catch (Exception z) { FPDLogError.writeLogMessage(z.Message, z.StackTrace, Log.LogMsgType.ERROR); }

            return valueOut;
        }

        #region Generate Component

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only designer components are disposed here; the report controls go through
            // base.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SR_Serie_ST));
            this.Detail = new DevExpress.XtraReports.UI.DetailBand();
            this.xrPageBreak1 = new DevExpress.XtraReports.UI.XRPageBreak();
            this.xrRTF_Long_TestRtfST = new DevExpress.XtraReports.UI.XRRichText();
            this.xrRichText_TestRtfST = new DevExpress.XtraReports.UI.XRRichText();
            this.xrPictureBox_ImmagineST = new DevExpress.XtraReports.UI.XRPictureBox();
            this.TopMargin = new DevExpress.XtraReports.UI.TopMarginBand();
            this.BottomMargin = new DevExpress.XtraReports.UI.BottomMarginBand();
            this.xrRichText_DatiDitta = new DevExpress.XtraReports.UI.XRRichText();
            this.FooterPageNumber = new DevExpress.XtraReports.UI.XRLabel();
            this.parameter_CodSerie = new DevExpress.XtraReports.Parameters.Parameter();
            this.PageHeader = new DevExpress.XtraReports.UI.PageHeaderBand();
            this.Logo = new DevExpress.XtraReports.UI.XRPictureBox();
            this.HeaderPageLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.PageFooter = new DevExpress.XtraReports.UI.PageFooterBand();
            this.objectDataSource1 = new DevExpress.DataAccess.ObjectBinding.ObjectDataSource();
            ((System.ComponentModel.ISupportInitialize)(this.xrRTF_Long_TestRtfST)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrRichText_TestRtfST)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrRichText_DatiDitta)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.objectDataSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // Detail
            // 
            resources.ApplyResources(this.Detail, "Detail");
            this.Detail.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrPageBreak1,
            this.xrRTF_Long_TestRtfST,
            this.xrRichText_TestRtfST,
            this.xrPictureBox_ImmagineST});
            this.Detail.Name = "Detail";
            this.Detail.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 254F);
            this.Detail.StylePriority.UseBackColor = false;
            // 
            // xrPageBreak1
            // 
            resources.ApplyResources(this.xrPageBreak1, "xrPageBreak1");
            this.xrPageBreak1.Name = "xrPageBreak1";
            // 
            // xrRTF_Long_TestRtfST
            // 
            this.xrRTF_Long_TestRtfST.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Rtf", null, "RtfSplitContent")});
            resources.ApplyResources(this.xrRTF_Long_TestRtfST, "xrRTF_Long_TestRtfST");
            this.xrRTF_Long_TestRtfST.Name = "xrRTF_Long_TestRtfST";
            this.xrRTF_Long_TestRtfST.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 5, 5, 254F);
            this.xrRTF_Long_TestRtfST.SerializableRtfString = resources.GetString("xrRTF_Long_TestRtfST.SerializableRtfString");
            this.xrRTF_Long_TestRtfST.StylePriority.UseFont = false;
            this.xrRTF_Long_TestRtfST.StylePriority.UsePadding = false;
            // 
            // xrRichText_TestRtfST
            // 
            resources.ApplyResources(this.xrRichText_TestRtfST, "xrRichText_TestRtfST");
            this.xrRichText_TestRtfST.Name = "xrRichText_TestRtfST";
            this.xrRichText_TestRtfST.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 5, 5, 254F);
            this.xrRichText_TestRtfST.SerializableRtfString = resources.GetString("xrRichText_TestRtfST.SerializableRtfString");
            this.xrRichText_TestRtfST.StylePriority.UsePadding = false;
            // 
            // xrPictureBox_ImmagineST
            // 
            resources.ApplyResources(this.xrPictureBox_ImmagineST, "xrPictureBox_ImmagineST");
            this.xrPictureBox_ImmagineST.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrPictureBox_ImmagineST.Name = "xrPictureBox_ImmagineST";
            this.xrPictureBox_ImmagineST.Sizing = DevExpress.XtraPrinting.ImageSizeMode.ZoomImage;
            this.xrPictureBox_ImmagineST.StylePriority.UseBackColor = false;
            this.xrPictureBox_ImmagineST.StylePriority.UseBorders = false;
            // 
            // TopMargin
            // 
            resources.ApplyResources(this.TopMargin, "TopMargin");
            this.TopMargin.Name = "TopMargin";
            this.TopMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 254F);
            // 
            // BottomMargin
            // 
            resources.ApplyResources(this.BottomMargin, "BottomMargin");
            this.BottomMargin.Name = "BottomMargin";
            this.BottomMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 254F);
            // 
            // xrRichText_DatiDitta
            // 
            this.xrRichText_DatiDitta.CanGrow = false;
            resources.ApplyResources(this.xrRichText_DatiDitta, "xrRichText_DatiDitta");
            this.xrRichText_DatiDitta.Name = "xrRichText_DatiDitta";
            this.xrRichText_DatiDitta.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 30, 0, 254F);
            this.xrRichText_DatiDitta.SerializableRtfString = resources.GetString("xrRichText_DatiDitta.SerializableRtfString");
            this.xrRichText_DatiDitta.StylePriority.UseFont = false;
            this.xrRichText_DatiDitta.StylePriority.UsePadding = false;
            // 
            // FooterPageNumber
            // 
            this.FooterPageNumber.Borders = DevExpress.XtraPrinting.BorderSide.None;
            resources.ApplyResources(this.FooterPageNumber, "FooterPageNumber");
            this.FooterPageNumber.Name = "FooterPageNumber";
            this.FooterPageNumber.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.FooterPageNumber.StylePriority.UseBorders = false;
            this.FooterPageNumber.StylePriority.UseFont = false;
            this.FooterPageNumber.StylePriority.UseTextAlignment = false;
            this.FooterPageNumber.PrintOnPage += new DevExpress.XtraReports.UI.PrintOnPageEventHandler(this.FooterPageNumber_PrintOnPage);
            // 
            // parameter_CodSerie
            // 
            resources.ApplyResources(this.parameter_CodSerie, "parameter_CodSerie");
            this.parameter_CodSerie.Name = "parameter_CodSerie";
            this.parameter_CodSerie.Visible = false;
            // 
            // PageHeader
            // 
            this.PageHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.Logo,
            this.HeaderPageLabel});
            resources.ApplyResources(this.PageHeader, "PageHeader");
            this.PageHeader.Name = "PageHeader";
            // 
            // Logo
            // 
            this.Logo.Borders = DevExpress.XtraPrinting.BorderSide.None;
            resources.ApplyResources(this.Logo, "Logo");
            this.Logo.Name = "Logo";
            this.Logo.Sizing = DevExpress.XtraPrinting.ImageSizeMode.ZoomImage;
            this.Logo.StylePriority.UseBorders = false;
            // 
            // HeaderPageLabel
            // 
            resources.ApplyResources(this.HeaderPageLabel, "HeaderPageLabel");
            this.HeaderPageLabel.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.HeaderPageLabel.Name = "HeaderPageLabel";
            this.HeaderPageLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(400, 5, 0, 0, 254F);
            this.HeaderPageLabel.StylePriority.UseBackColor = false;
            this.HeaderPageLabel.StylePriority.UseBorders = false;
            this.HeaderPageLabel.StylePriority.UseFont = false;
            this.HeaderPageLabel.StylePriority.UsePadding = false;
            // 
            // PageFooter
            // 
            this.PageFooter.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.FooterPageNumber,
            this.xrRichText_DatiDitta});
            resources.ApplyResources(this.PageFooter, "PageFooter");
            this.PageFooter.Name = "PageFooter";
            // 
            // objectDataSource1
            // 
            this.objectDataSource1.DataSource = typeof(FPOffer.Utility.MyRtfObject);
            this.objectDataSource1.Name = "objectDataSource1";
            // 
            // SR_Serie_ST
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detail,
            this.TopMargin,
            this.BottomMargin,
            this.PageHeader,
            this.PageFooter});
            this.ComponentStorage.AddRange(new System.ComponentModel.IComponent[] {
            this.objectDataSource1});
            this.DataSource = this.objectDataSource1;
            resources.ApplyResources(this, "$this");
            this.Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] {
            this.parameter_CodSerie});
            this.Version = "15.1";
            this.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.SR_Serie_ST_BeforePrint);
            ((System.ComponentModel.ISupportInitialize)(this.xrRTF_Long_TestRtfST)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrRichText_TestRtfST)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrRichText_DatiDitta)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.objectDataSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }

        #endregion
        private XRPictureBox xrPictureBox_ImmagineST;
        /// <summary>
        /// Fixed-size text used by RTF_IMG and IMG_RTF; BeforePrint first sets it to "." before the
        /// series text is loaded.
        /// </summary>
        private XRRichText xrRichText_TestRtfST;
        /// <summary>
        /// Public so the caller can set the series code that setPageHeader puts into the title
        /// text.
        /// </summary>
        public DevExpress.XtraReports.Parameters.Parameter parameter_CodSerie;
        private XRRichText xrRichText_DatiDitta;
        /// <summary>
        /// Visible only in the long layouts, where it repeats with each slice.
        /// </summary>
        private XRPageBreak xrPageBreak1;
        /// <summary>
        /// Bound to RtfSplitContent, so it shows the current slice's text in each repetition of the
        /// detail band.
        /// </summary>
        private XRRichText xrRTF_Long_TestRtfST;
        private XRLabel HeaderPageLabel;
        /// <summary>
        /// Typed to MyRtfObject; it is the report's data source until setLayoutPage replaces it
        /// with a slice list.
        /// </summary>
        private DevExpress.DataAccess.ObjectBinding.ObjectDataSource objectDataSource1;
        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        private DevExpress.XtraReports.UI.XRLabel FooterPageNumber;
        private DevExpress.XtraReports.UI.PageHeaderBand PageHeader;
        private DevExpress.XtraReports.UI.PageFooterBand PageFooter;
        private DevExpress.XtraReports.UI.XRPictureBox Logo;

    }
}
