/*
 * Builds and shows a print preview of a company presentation page as a DevExpress report: the
 * header holds a logo and a date label, the detail band holds company RTF text and a company
 * image, and the footer holds company-data RTF and a page number. The constructor only stores a
 * Company and a TemplateReport. preview() applies the company template's logo, colour and font
 * settings, loads the RTF and image content, fixes band heights, adds the watermark and fonts, and
 * renders the document into a modal preview form. Every method logs exceptions through FPDLogError
 * and swallows them.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;

using DevExpress.XtraReports.UI;
using System.Data.SqlClient;
using DevExpress.XtraPrinting;
using FPOffer.UserContol;

namespace FPOffer.Preview
{
    /// <summary>
    ///  REPORT STAMPA DITTA
    /// </summary>
    public partial class XtraReport_Company : DevExpress.XtraReports.UI.XtraReport
    {
        // COMPANY //
        Company _c = null;

        //TEMPLATE REPORT//
        TemplateReport _tr = null;

        /// <summary>
        /// Conversion factors used by MmToPx; millimetri is 96 / 25.4, the number of pixels in one
        /// millimetre at 96 DPI.
        /// </summary>
        private struct PixelUnitFactor
        {
            public const double pixel = 1;
            public const double millimetri = 3.779527559055;
        }
        /// <summary>
        /// Both arguments are only stored here and are read later by preview(), setWATERMARK and
        /// setAllFont.
        /// </summary>
        public XtraReport_Company(Company c,TemplateReport tr)
        {
            try
            {

                InitializeComponent();

                this._c = c;

                this._tr = tr;

            }
            catch (Exception ex)
            {
                // If InitializeComponent throws, the exception is only logged, and the object is
                // returned with _c and _tr still null.
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }

        }

      
        #region METHOD
       
        /// <summary>
        /// Without a company object, only the band heights, watermark and fonts are applied before
        /// the preview is shown; the wait form is closed at the end either way.
        /// </summary>
        public void preview()
        {
            try
            {
                FPOffer.Form.RibbonForm_Preview frmPreview = new FPOffer.Form.RibbonForm_Preview();

                //SE SONO PRESENTI GLI OGGETTI DITTA
                if (_c!=null)
                {
                  
                    Size sizeLogo = new Size();

                    Point pointLogo = new Point();

                    //LOGO
                    //AZZERA FORMATTAZIONE PREDEFINITA
                    Logo.BackColor = Color.FromKnownColor(System.Drawing.KnownColor.Transparent);

                    Logo.Borders = DevExpress.XtraPrinting.BorderSide.None;

                    //CARICO IL LOGO
                    Logo.Image = FPOffer.Utility.Utility.getImageFromByteArray(_c.TEMPLETE_REPORT.LogoSP);

                    //CARICO LARGHEZZA LOGO
                    sizeLogo.Width = Convert.ToInt32(FPOffer.ConnectionUtility.ConnectDB.NZ(_c.TEMPLETE_REPORT.LogoWidthSP * 10, 0).ToString());

                    //CARICO ALTEZZA LOGO
                    sizeLogo.Height = Convert.ToInt32(FPOffer.ConnectionUtility.ConnectDB.NZ(_c.TEMPLETE_REPORT.LogoHeightSP * 10, 0).ToString());

                    //SETTO L'OGGETTO LOGO CON LE DIMENSIONI
                    Logo.Size = sizeLogo;

                    //CARICO COORDINATA X
                    pointLogo.X = Convert.ToInt32(FPOffer.ConnectionUtility.ConnectDB.NZ(_c.TEMPLETE_REPORT.LogoLocationXSP, 0).ToString());

                    //CARICO COORDINATA Y
                    pointLogo.Y = Convert.ToInt32(FPOffer.ConnectionUtility.ConnectDB.NZ(_c.TEMPLETE_REPORT.LogoLocationYSP, 0).ToString());

                    // The logo position is stored in units a tenth of the report's, like its size.
                    // The margin offset is removed before scaling, so a stored X of 30 with an
                    // offset term of 5 gives (30 - 5) * 10 = 250.
                    pointLogo.X = pointLogo.X - TemplateReport.OFFSET_MARGIN_X / 10;
                    pointLogo.X = pointLogo.X * 10;

                    pointLogo.Y = pointLogo.Y - TemplateReport.OFFSET_MARGIN_Y / 10;
                    pointLogo.Y = pointLogo.Y * 10;
                    //MODIFICA COORDINATE
                    Logo.LocationF = pointLogo;

                    //SE L'OGGETTO LOGO HA LE DIMENSIONI A 0 IMPOSTO VISIBLE FALSE
                    if (Logo.SizeF.Width==0 || Logo.SizeF.Height==0)
                    {
                        // A zero width or height hides the logo, so no empty box is printed.
                        Logo.Visible = false;
                    }
                    else
                    {
                        Logo.Visible = true;
                    }

                    //FORMATTAZIONE ETICHETTA HEADERPAGELABEL
                    Font f = new Font(_c.TEMPLETE_REPORT.FontModel, float.Parse(FPOffer.ConnectionUtility.ConnectDB.NZ(_c.TEMPLETE_REPORT.HeaderPageLabelFontSizeSP,0).ToString()));

                    // FromArgb(int) reads a packed 32-bit ARGB value, so a stored 0 gives fully
                    // transparent black and the text does not show.
                    Color fc = Color.FromArgb(Int32.Parse(FPOffer.ConnectionUtility.ConnectDB.NZ(_c.TEMPLETE_REPORT.HeaderPageLabelForeColorSP, 0).ToString()));

                    // X becomes the left padding and Y the top padding of the header label, in
                    // that order, in the PaddingInfo below.
                    Point textPadding = new Point(Int32.Parse(FPOffer.ConnectionUtility.ConnectDB.NZ(_c.TEMPLETE_REPORT.HeaderPageLabelLocationXSP,0).ToString()), Int32.Parse(FPOffer.ConnectionUtility.ConnectDB.NZ(_c.TEMPLETE_REPORT.HeaderPageLabelLocationYSP,0).ToString()));

                    HeaderPageLabel.Font = f;
                    HeaderPageLabel.ForeColor = fc;
                    HeaderPageLabel.Padding = new PaddingInfo(textPadding.X, 0, textPadding.Y,0);
                    // Both branches build the same text from the translated ID_Data and
                    // ID_PropostaN strings, today's short date and a fixed number; the multiline
                    // branch breaks the line before the dash.
                    if (_c.TEMPLETE_REPORT.HeaderPageLabelMultilineSP)
                    {
                        HeaderPageLabel.Text = Translator.LanguageTranslate.LanguageMessage("ID_Data") + " " + DateTime.Today.ToShortDateString() + "\r\n - " + Translator.LanguageTranslate.LanguageMessage("ID_PropostaN") + " 0123456789";
                        // Without Multiline the \r\n in the text would not start a new line in the
                        // label.
                        HeaderPageLabel.Multiline = true;
                    }
                    else
                    {
                        HeaderPageLabel.Text = Translator.LanguageTranslate.LanguageMessage("ID_Data") + " " + DateTime.Today.ToShortDateString() + " - " + Translator.LanguageTranslate.LanguageMessage("ID_PropostaN") + " 0123456789";
                    }


                    //FORMATTAZIONE ETICHETTA PAGINA

                    Font fp = new Font(_c.TEMPLETE_REPORT.FontModel, float.Parse(FPOffer.ConnectionUtility.ConnectDB.NZ(_c.TEMPLETE_REPORT.FooterPageNumberFontSizeSP, 0).ToString()));

                    Color fpc = Color.FromArgb(Int32.Parse(FPOffer.ConnectionUtility.ConnectDB.NZ(_c.TEMPLETE_REPORT.FooterPageNumberForeColorSP, 0).ToString()));

                    FooterPageNumber.Font = fp;
                    FooterPageNumber.ForeColor = fpc;
                    FooterPageNumber.Text = "888";

                    //FORMATTAZIONE ETICHETTA DATI DITTA PRESA AL PIEDE DELLA PAGINA

                    Font fcf = new Font(_c.TEMPLETE_REPORT.FontModel, float.Parse(FPOffer.ConnectionUtility.ConnectDB.NZ(_c.TEMPLETE_REPORT.FooterPageCompanyFontSizeSP, 0).ToString()));

                    Color fcc = Color.FromArgb(Int32.Parse(FPOffer.ConnectionUtility.ConnectDB.NZ(_c.TEMPLETE_REPORT.FooterPageCompanyForeColorSP, 0).ToString()));

                    //CARICA TESTO RTF DATI DITTA SE PRESENTE
                    if (_tr!=null)
                    {
                        // The designer's resource RTF stays in place unless the template supplies
                        // its own. BringToFront raises it above the page number where the two
                        // overlap.
                        if (_tr.DatiDittaRTF != null)
                        {
                            xrRichText_DatiDitta.Rtf = _tr.DatiDittaRTF;
                            xrRichText_DatiDitta.BringToFront();
                        }

                        //CARICA LAYOUT OFFER
                        if (_tr.CompanyLayoutPage!=null)
                        {
                            // This only moves and resizes the detail controls, so it can run
                            // before their image and RTF content are loaded.
                            setLayoutPage(_tr.CompanyLayoutPage);
                        }
                    }

                    

                    //CARICA IMMAGINE SE PRESENTE
                    if (_c.LOGO_COMPANY != null)
                    {
                        xrPictureBox_LogoCompany.Image = FPOffer.Utility.Utility.getImageFromByteArray(_c.LOGO_COMPANY);
                        xrPictureBox_LogoCompany.BringToFront();
                    }


                    //CARICA TESTO RTF DITTA SE PRESENTE
                    if (_c.RTF_COMPANY != null)
                    {
                        // The RTF is brought to front after the image, so it is drawn on top
                        // wherever the two overlap.
                        xrRichText_Company.Rtf = _c.RTF_COMPANY;
                        xrRichText_Company.BringToFront();

                    }
                    

                }

                // These heights replace the designer values on every preview. A detail height of
                // 2400 holds either layout from setLayoutPage, since both end at 2250 (1500 + 750,
                // or 800 + 1450).
                PageHeader.HeightF = 300;
                Detail.HeightF = 2400;
                PageFooter.HeightF = 200;

                // These run after the template formatting, so their font choices win; setAllFont
                // resets the header label to size 12 whatever size the template gave.
                setWATERMARK();
                setAllFont();

                // The pages are built here, before the form gets the report, so the preview opens
                // already rendered.
                this.CreateDocument();
                frmPreview.reportToPrint((XtraReport)this);
                // The preview is modal, so the form is disposed only after the user closes it.
                // Without the company object it opens with no owner.
                frmPreview.ShowDialog(this._c != null ? this._c.Parent : null);
                frmPreview.Dispose();
                frmPreview.Close();
                frmPreview = null;

            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }

            // Placed after the try/catch, so the wait form is closed even when building the
            // preview failed.
            FPOffer.Utility.Utility.GetAttesaFRM().ChiudiAttesa();
        }
       
        /// <param name="layoutPage"></param>
        private void setLayoutPage(string layoutPage)
        {
            try
            {
                // ToUpper makes the match case-insensitive. Any other value leaves the designer
                // positions unchanged.
                switch (layoutPage.ToUpper())
                {
                    // Text on top from Y 40 to 1490, then the image from 1500 to 2250, both 1858
                    // wide.
                    case "RTF_IMG":

                        xrRichText_Company.Size = new Size(1858, 1450);
                        xrRichText_Company.Location = new Point(0, 40);

                        xrPictureBox_LogoCompany.Size = new Size(1858, 750);
                        xrPictureBox_LogoCompany.Location = new Point(0, 1500);

                        break;

                    // The reverse order: the image from Y 40 to 790, then the text from 800 to
                    // 2250.
                    case "IMG_RTF":

                        xrPictureBox_LogoCompany.Size = new Size(1858, 750);
                        xrPictureBox_LogoCompany.Location = new Point(0, 40);

                        xrRichText_Company.Size = new Size(1858, 1450);
                        xrRichText_Company.Location = new Point(0, 800);

                        break;
                }
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }


        }

       
        /// <summary>
        /// Fits the template's background image to an A4 page of 210 × 297 mm, which MmToPx turns
        /// into 794 × 1123 pixels (793.70 and 1122.52 rounded). If _tr is null the exception is
        /// logged and no watermark is set.
        /// </summary>
        private void setWATERMARK()
        {
            try
            {

                //CARICA IMMAGINE WARTERMARK
                this.Watermark.Image = Utility.Utility.resizeImage(MmToPx(210), MmToPx(297), Utility.Utility.getImageFromByteArray( _tr.BackgroundImageSP));

                this.Watermark.ImageAlign = ContentAlignment.MiddleCenter;

                this.Watermark.ImageViewMode = DevExpress.XtraPrinting.Drawing.ImageViewMode.Zoom;

                // Draws the watermark behind the band contents, so the text and images stay
                // readable over it.
                this.Watermark.ShowBehind = true;
                this.Watermark.TextDirection = DevExpress.XtraPrinting.Drawing.DirectionMode.ForwardDiagonal;

                this.Watermark.ForeColor = System.Drawing.Color.Red;
                this.Watermark.Font = new Font(_tr.FontModel, 36, FontStyle.Regular);
                this.Watermark.TextTransparency = 50;

            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }

        }

        #endregion

        #region EVENT

        /// <summary>
        /// CHIUDI FORM ATTESA DOPO LA STAMPA
        /// </summary>
        private void XtraReport_Company_AfterPrint(object sender, EventArgs e)
        {
            // Wired to AfterPrint in the designer, so the wait form also closes when the user
            // prints from the preview.
            FPOffer.Utility.Utility.GetAttesaFRM().ChiudiAttesa();
        }

        #endregion

        #region METHOD
        /// <summary>
        /// Multiplies by 3.7795 and rounds with Math.Round's default round-half-to-even. For
        /// example, 210 mm gives 793.70, which rounds to 794.
        /// </summary>
        public int MmToPx(double mm)
        {
            int value = 0;
            try
            {
                mm *= (PixelUnitFactor.millimetri);
                // The rounded value is converted to text and parsed back. If the value is too
                // large for an int, or its text is in exponent form, TryParse fails and 0 is
                // returned.
                int.TryParse(Math.Round(mm).ToString(), out value);
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }

            return value;
        }

        /// <summary>
        /// Applies the template's font family to both labels. The header label is forced to size
        /// 12, and the page number keeps its current size.
        /// </summary>
        private void setAllFont()
        {
            try
            {
                HeaderPageLabel.Font = new Font(_tr.FontModel, 12, FontStyle.Regular);
                FooterPageNumber.Font = new Font(_tr.FontModel, FooterPageNumber.Font.Size, FontStyle.Regular);
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        #endregion
    }
}
