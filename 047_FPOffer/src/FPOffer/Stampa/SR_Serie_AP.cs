/*
 * Builds a one-band report header at print time from two template objects: a company logo, a top
 * label, an RTF block of company data, one of three AP images and a page-number label. The
 * constructor stores the TemplateReport and the image choice. TEMPLETE_REPORT_SERIE supplies the
 * series data and is read in BeforePrint whenever _tr is set, so it should be assigned before
 * printing; otherwise the exception is logged and the rest of the setup is skipped. BeforePrint
 * sizes the header, then calls setPageHeader, setPageFooter and setAllFont in that order, so the
 * fonts from setAllFont win. Page numbers are written per page in FooterPageNumber_PrintOnPage,
 * and each step logs and swallows its own exceptions so printing goes on.
 */
namespace FPOffer.Stampa {
    using System;
    using DevExpress.XtraReports.UI;
    using System.Drawing;
    
    
    public partial class SR_Serie_AP : DevExpress.XtraReports.UI.XtraReport {
        
        /// <summary>
        /// Supplies the logo geometry, fonts, colours, company RTF, caller id and model id used by
        /// the header, footer and page numbering.
        /// </summary>
        private TemplateReport _tr;
        /// <summary>
        /// Supplies StampaRC and the three AP image byte arrays; read only in BeforePrint.
        /// </summary>
        private TemplateReportSerie _trs;
        /// <summary>
        /// Default only; the constructor always overwrites it.
        /// </summary>
        private TypeImage _ti = TypeImage.ImageAP1;
        private struct PixelUnitFactor
        {
            public const double pixel = 1.0;
            /// <summary>
            /// Pixels per tenth of a millimetre at 96 dpi: 96 / 254 = 0.3779527559...
            /// </summary>
            public const double tenths_of_millimeter = 0.37795275590551;
        }
        /// <summary>
        /// Selects which of the three AP images of _trs BeforePrint loads into
        /// xrPictureBox_ImmagineAP.
        /// </summary>
        public enum TypeImage
        {
            ImageAP1 = 0,
            ImageAP2 = 1,
            ImageAP3 = 2
        }

        public SR_Serie_AP(TemplateReport tr,TypeImage ti)
        {
            InitializeComponent();
            _tr = tr;
            _ti = ti;
        }
        public TemplateReportSerie TEMPLETE_REPORT_SERIE
        {
            get { return _trs; }
            set { _trs = value; }
        }
        /// <summary>
        /// Runs once before the document is built, so every value set here applies to every page.
        /// </summary>
        private void SR_SERIE_AP_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e) {
            try {
                if (_tr != null)
                {
                    // With StampaRC the header is 2750 report units tall and starts a new page on
                    // every entry but the first; without it the band collapses to zero height and
                    // adds no break.
                    if (_trs.StampaRC)
                    {
                        this.ReportHeader.HeightF = 2750F;
                        this.ReportHeader.PageBreak = DevExpress.XtraReports.UI.PageBreak.BeforeBandExceptFirstEntry;
                    }
                    else
                    {
                        this.ReportHeader.HeightF = 0F;
                        this.ReportHeader.PageBreak = DevExpress.XtraReports.UI.PageBreak.None;
                    }
                    setPageHeader();
                    setPageFooter();
                    setAllFont();

                }
                if (_trs != null)
                {
                    // A null byte array for the chosen image leaves whatever image the designer
                    // resources set.
                    switch(_ti)
                    {
                        case TypeImage.ImageAP1:
                            if (_trs.ImmagineAP1 != null)
                            {
                                this.xrPictureBox_ImmagineAP.Image = FPOffer.Utility.Utility.getImageFromByteArray(_trs.ImmagineAP1);
                                this.xrPictureBox_ImmagineAP.BringToFront();
                            }
                            break;
                        case TypeImage.ImageAP2:
                            if (_trs.ImmagineAP2 != null)
                            {
                                this.xrPictureBox_ImmagineAP.Image = FPOffer.Utility.Utility.getImageFromByteArray(_trs.ImmagineAP2);
                                this.xrPictureBox_ImmagineAP.BringToFront();
                            }
                            break;
                        case TypeImage.ImageAP3:
                            if (_trs.ImmagineAP3 != null)
                            {
                                this.xrPictureBox_ImmagineAP.Image = FPOffer.Utility.Utility.getImageFromByteArray(_trs.ImmagineAP3);
                                this.xrPictureBox_ImmagineAP.BringToFront();
                            }
                            break;
                    }
                    // In the web build a disclaimer label is laid over the AP image: same X, and Y
                    // = image top + image height − 50, so its 50-unit height covers the bottom
                    // strip of the picture.
                    if(Program._IS_WEB_APPLICATION)
                    {
                        XRLabel label=new XRLabel();
                        label.Name = "LBL_DISCALIMER";
                        label.Font = new System.Drawing.Font(_tr.FontModel, 6);
                        // 1900 × 50 tenths of a millimetre, given directly in report units.
                        label.SizeF = new SizeF(1900, 50);
                        label.LocationF = new System.Drawing.PointF(this.xrPictureBox_ImmagineAP.LocationF.X , this.xrPictureBox_ImmagineAP.LocationF.Y + this.xrPictureBox_ImmagineAP.SizeF.Height-50);
                        label.Text = DATA_EXCHANGE.XML_TO_DATASET._testoDisclaimer;
                        label.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
                        label.CanGrow = true;
                        label.CanShrink = false;
                        this.ReportHeader.Controls.Add(label);
                        // Brought to front after being added so it draws above the AP image, which
                        // was itself brought forward above.
                        label.BringToFront();

                    }
                }
            }
            catch (Exception er) {
                FPDLogError.writeLogMessage(er.Message, er.StackTrace,Log.LogMsgType.ERROR);
            }    
        }
        /// <summary>
        /// Logo values are stored in a unit ten times coarser than the report's, so each is
        /// multiplied by 10, e.g. LogoWidthSP 5 gives width 50; the location is then shifted by the
        /// template margin offsets.
        /// </summary>
        private void setPageHeader() {
            try {
                if (_tr != null) {
                    System.Drawing.Size _size = new Size();
                    System.Drawing.Point _point = new Point();
                    this.Logo.Image = FPOffer.Utility.Utility.getImageFromByteArray(_tr.LogoSP);
                    this.Logo.BringToFront();
                    _size.Width = System.Convert.ToInt32(FPOffer.ConnectionUtility.ConnectDB.NZ(_tr.LogoWidthSP * 10, 0).ToString());
                    _size.Height = System.Convert.ToInt32(FPOffer.ConnectionUtility.ConnectDB.NZ(_tr.LogoHeightSP * 10, 0).ToString());
                    this.Logo.Size = _size;
                    _point.X = System.Convert.ToInt32(FPOffer.ConnectionUtility.ConnectDB.NZ(_tr.LogoLocationXSP * 10, 0).ToString());
                    _point.Y = System.Convert.ToInt32(FPOffer.ConnectionUtility.ConnectDB.NZ(_tr.LogoLocationYSP * 10, 0).ToString());
                    _point.X -= TemplateReport.OFFSET_MARGIN_X;
                    _point.Y -= TemplateReport.OFFSET_MARGIN_Y;
                    this.Logo.LocationF = _point;
                    // A zero width or height, such as when NZ falls back to 0, hides the logo
                    // instead of printing an empty box.
                    if (this.Logo.SizeF.Width == 0 || this.Logo.SizeF.Height == 0)
                    {
                        this.Logo.Visible = false;
                    }
                    else
                    {
                        this.Logo.Visible = true;
                    }
                    System.Drawing.Font _font = new System.Drawing.Font(_tr.FontModel, float.Parse(FPOffer.ConnectionUtility.ConnectDB.NZ(_tr.HeaderPageLabelFontSizeSP, 0).ToString()));
                    // The stored colour is a packed ARGB integer.
                    System.Drawing.Color _color = Color.FromArgb(int.Parse(FPOffer.ConnectionUtility.ConnectDB.NZ(_tr.HeaderPageLabelForeColorSP, 0).ToString()));
                    // These values are used as padding below, X as left and Y as top, rather than
                    // as a control location.
                    System.Drawing.Point _point_hpl = new Point(int.Parse(FPOffer.ConnectionUtility.ConnectDB.NZ(_tr.HeaderPageLabelLocationXSP, 0).ToString()), int.Parse(FPOffer.ConnectionUtility.ConnectDB.NZ(_tr.HeaderPageLabelLocationYSP, 0).ToString()));
                    this.HeaderPageLabel.Font = _font;
                    this.HeaderPageLabel.ForeColor = _color;
                    this.HeaderPageLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(_point_hpl.X,0,_point_hpl.Y,0);
                    // The series code parameter falls back to an empty string, and the text comes
                    // from the shared template helper with the RENDERING_COMMERCIALI label set.
                    this.HeaderPageLabel.Text = XtraReport_Template1.getTextTopHeaderPage(_tr,FPOffer.ConnectionUtility.ConnectDB.NZ(this.parameter_CodSerie.Value, "").ToString(),XtraReport_Template1.DESC_STATIC_LABEL.RENDERING_COMMERCIALI);
                    this.HeaderPageLabel.Multiline = true;
                }
            }
            catch (Exception er) {
                FPDLogError.writeLogMessage(er.Message, er.StackTrace,Log.LogMsgType.ERROR);
            }
        }
        /// <summary>
        /// Applies the template font and colour to the page-number label; the company data itself
        /// comes from the RTF below.
        /// </summary>
        private void setPageFooter() {
            try {
                System.Drawing.Font _font_pn = new System.Drawing.Font(_tr.FontModel, float.Parse(FPOffer.ConnectionUtility.ConnectDB.NZ(_tr.FooterPageNumberFontSizeSP, 0).ToString()));
                System.Drawing.Color _color_pn = Color.FromArgb(int.Parse(FPOffer.ConnectionUtility.ConnectDB.NZ(_tr.FooterPageNumberForeColorSP, 0).ToString()));
                this.FooterPageNumber.Font = _font_pn;
                this.FooterPageNumber.ForeColor = _color_pn;
                // Placeholder only; FooterPageNumber_PrintOnPage replaces it on every page.
                this.FooterPageNumber.Text = "0";
                System.Drawing.Font _font_cl = new System.Drawing.Font(_tr.FontModel, float.Parse(FPOffer.ConnectionUtility.ConnectDB.NZ(_tr.FooterPageCompanyFontSizeSP, 0).ToString()));
                System.Drawing.Color _color_cl = Color.FromArgb(int.Parse(FPOffer.ConnectionUtility.ConnectDB.NZ(_tr.FooterPageCompanyForeColorSP, 0).ToString()));
                if (_tr != null)
                {
                    // A null RTF keeps the RTF loaded from the designer resources.
                    if (_tr.DatiDittaRTF != null)
                    {
                        xrRichText_DatiDitta.Rtf = _tr.DatiDittaRTF;
                        xrRichText_DatiDitta.BringToFront();
                    }
                }
            }
            catch (Exception er) {
                FPDLogError.writeLogMessage(er.Message, er.StackTrace,Log.LogMsgType.ERROR);
            }
        }
        /// <summary>
        /// Called for each page the label prints on, with e.PageIndex zero-based.
        /// </summary>
        private void FooterPageNumber_PrintOnPage(object sender, DevExpress.XtraReports.UI.PrintOnPageEventArgs e) {
            try {
                // IdSwCaller is turned into the enum through its string form, so it may hold
                // either a member name or its numeric value; anything else throws and is logged,
                // keeping the previous text.
                switch ((Utility.Utility.SOFTWARE_CHIAMANTE)Enum.Parse(typeof(Utility.Utility.SOFTWARE_CHIAMANTE), _tr.IdSwCaller.ToString())) {
                    case Utility.Utility.SOFTWARE_CHIAMANTE.FP_PRO:
                        // With the cover hidden, numbering is one-based over all pages; with it
                        // shown, the zero-based index is printed against PageCount − 2, e.g. index
                        // 1 of 5 pages gives "1 / 3".
                        if (_tr.nascondiCover)
                        {
                            int _num_page = e.PageIndex + 1;
                            this.FooterPageNumber.Text = _num_page + " / " + e.PageCount.ToString();
                        }
                        else
                        {
                            this.FooterPageNumber.Text = e.PageIndex.ToString() + " / " + (e.PageCount-2).ToString();
                        }
                        break;
                    case Utility.Utility.SOFTWARE_CHIAMANTE.MIVEMEX:
                    case Utility.Utility.SOFTWARE_CHIAMANTE.FP_DEALER_NET:
                        if (_tr != null)
                        {
                            // Even model ids get plain one-based "n / total" numbering; odd ones
                            // use Utility.getPageNumber.
                            if (_tr.FKIdReportTypeModel % 2 == 0)
                            {
                                int _num_page;
                                _num_page = e.PageIndex + 1;
                                this.FooterPageNumber.Text = _num_page + " / " + e.PageCount.ToString();
                            }
                            else
                            {
                                this.FooterPageNumber.Text = Utility.Utility.getPageNumber(e.PageIndex, e.PageCount);
                            }
                        }
                        break;
                    // Any other caller uses the same cover-adjusted numbering as FP_PRO with the
                    // cover shown.
                    default:
                        this.FooterPageNumber.Text = e.PageIndex.ToString() + " / " + (e.PageCount - 2).ToString();
                        break;
                }
            }
            catch(Exception er) {
                FPDLogError.writeLogMessage(er.Message, er.StackTrace,Log.LogMsgType.ERROR);
            }
        }
        /// <summary>
        /// Runs after setPageHeader, so the header font is fixed at size 12 whatever
        /// HeaderPageLabelFontSizeSP says; the footer keeps its size but takes the template font
        /// family.
        /// </summary>
        private void setAllFont() {
            try {
                this.HeaderPageLabel.Font = new System.Drawing.Font(_tr.FontModel, 12);
                this.FooterPageNumber.Font = new System.Drawing.Font(_tr.FontModel, this.FooterPageNumber.Font.Size);
            }
            catch(Exception er) {
                FPDLogError.writeLogMessage(er.Message,er.StackTrace,Log.LogMsgType.ERROR);
            }
        }
        /// <summary>
        /// Converts tenths of a millimetre to pixels, e.g. 100 (one centimetre) × 0.37795 = 37.795,
        /// rounded to 38.
        /// </summary>
        private int DecimiMmToPx(double decimi_mm)
        {
            int distance = 0;
            try
            {
                decimi_mm = decimi_mm * PixelUnitFactor.tenths_of_millimeter;
                // Math.Round rounds halves to even by default; if the rounded value does not parse
                // as an int, distance stays 0.
                int.TryParse(Math.Round(decimi_mm).ToString(), out distance);
            }
            catch (Exception er)
            {
                FPDLogError.writeLogMessage(er.Message, er.StackTrace, Log.LogMsgType.ERROR);
            }
            return distance;
        }
    }
}
