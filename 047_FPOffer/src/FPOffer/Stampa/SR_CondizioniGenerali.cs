/*
 * Prints a page of general conditions of sale, laid out from the TemplateReport given to the
 * constructor. When printing starts, the BeforePrint handler either sizes the bands to show the
 * page or shrinks every band to zero height. It then calls setPageHeader, setPageFooter and
 * setAllFont in that order, and loads the conditions RTF. Page numbers are written one page at a
 * time by FooterPageNumber_PrintOnPage, in a format chosen by the calling software id. Each step
 * catches and logs its own exceptions, so a failure leaves the remaining settings at their
 * designer values and printing goes on.
 */
using System;
using DevExpress.XtraReports.Parameters;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using DevExpress.XtraReports.UI;
using DevExpress.XtraPrinting;
using FPOffer.Utility;
using FPOffer.ConnectionUtility;

namespace FPOffer.Stampa {
    public partial class SR_CondizioniGenerali : DevExpress.XtraReports.UI.XtraReport {
        /// <summary>
        /// Source of every configurable value; BeforePrint skips all configuration when it is null.
        /// </summary>
        private TemplateReport _tr;

        /// <summary>
        /// InitializeComponent must run first so the controls exist before the template is stored
        /// for BeforePrint.
        /// </summary>
        public SR_CondizioniGenerali(TemplateReport tr) {
            InitializeComponent();
            _tr = tr;
        }

        private void SR_CondizioniGenerali_BeforePrint(object sender, PrintEventArgs e) {
            
            try
            {
                // Placeholder text; if CondzioniGeneraliDiVenditaRTF is null, this dot is what the
                // detail band prints.
                this.xrRichText_CondzioniGeneraliDiVendita.Text = ".";

                if (_tr != null)
                {
                    // Ho inserito questo comando per stampare o meno la pagina delle condizioni generali
                    if (_tr.StampaCondizioniGeneraliDiVendita)
                    {
                        // The header, detail and footer bands get 310 + 2210 + 200 = 2720 units of
                        // height in total, with no report header.
                        this.ReportHeader.HeightF = 0;
                        this.PageHeader.HeightF = 310;
                        this.Detail.HeightF = 2210;

                        this.PageFooter.HeightF = 200;

                        // Forces a page break before the report header on every occurrence except
                        // the first.
                        this.ReportHeader.PageBreak = PageBreak.BeforeBandExceptFirstEntry;
                    }
                    else
                    {
                        // Every band collapses to zero height, so the page prints no content. The
                        // header and footer setters below still run.
                        this.ReportHeader.HeightF = 0;
                        this.PageHeader.HeightF = 0;
                        this.Detail.HeightF = 0;
                        this.PageFooter.HeightF = 0;
                        this.ReportHeader.PageBreak = PageBreak.None;
                    }
                    // Order matters: setAllFont runs after setPageHeader and replaces the header
                    // font size taken from HeaderPageLabelFontSizeSP with a fixed 12.
                    setPageHeader();
                    setPageFooter();
                    setAllFont();

                    if (_tr.CondzioniGeneraliDiVenditaRTF != null)

                    {
                        // The RTF replaces the placeholder dot. BringToFront keeps it above other
                        // controls in the detail band.
                        this.xrRichText_CondzioniGeneraliDiVendita.Rtf = _tr.CondzioniGeneraliDiVenditaRTF;
                        this.xrRichText_CondzioniGeneraliDiVendita.BringToFront();
                    }

                }
            }
            
            catch (Exception exc)
            {
                // The error is logged and swallowed, so the report still prints with whatever
                // settings were already applied.
                FPDLogError.writeLogMessage(exc.Message, exc.StackTrace, Log.LogMsgType.ERROR);
            }

        }

        private void setPageHeader()
        {
            try
            {
                if (_tr != null)
                {
                    System.Drawing.Size cusImageSize = new System.Drawing.Size();
                    System.Drawing.Point cusImageLocation = new System.Drawing.Point();

                    Logo.Image = Utility.Utility.getImageFromByteArray(_tr.LogoSP);
                    Logo.BringToFront();            //visualizza in primo piano la foto del logo

                    // The stored value is multiplied by 10, e.g. a LogoWidthSP of 15 gives a width
                    // of 150.
                    cusImageSize.Width = Convert.ToInt32(ConnectDB.NZ(_tr.LogoWidthSP * 10, 0).ToString());     //utilizzo il moltiplicatore 10 perchè il campo lo aveva registrato con un valore diviso 10
                    cusImageSize.Height = Convert.ToInt32(ConnectDB.NZ(_tr.LogoHeightSP * 10, 0).ToString());   //utilizzo il moltiplicatore 10 perchè il campo lo aveva registrato con un valore diviso 10
                    this.Logo.Size = cusImageSize;

                    cusImageLocation.X = Convert.ToInt32(ConnectDB.NZ(_tr.LogoLocationXSP * 10, 0).ToString());
                    cusImageLocation.Y = Convert.ToInt32(ConnectDB.NZ(_tr.LogoLocationYSP * 10, 0).ToString());
                    // The template's margin offsets are subtracted, e.g. a stored X of 20 becomes
                    // 200 − OFFSET_MARGIN_X.
                    cusImageLocation.X = cusImageLocation.X - TemplateReport.OFFSET_MARGIN_X;
                    cusImageLocation.Y = cusImageLocation.Y - TemplateReport.OFFSET_MARGIN_Y;
                    this.Logo.LocationF = cusImageLocation;
                    // A zero width or height, such as a stored size of 0, hides the logo instead
                    // of printing an empty box.
                    if (Logo.SizeF.Width == 0 || Logo.SizeF.Height == 0)
                    {
                        this.Logo.Visible = false;
                    }
                    else
                    {
                        this.Logo.Visible = true;
                    }

                    Font fontpagina = new Font(_tr.FontModel, float.Parse(ConnectDB.NZ(_tr.HeaderPageLabelFontSizeSP, 0).ToString()));
                    // Color.FromArgb(int) reads the stored integer as a packed 32-bit ARGB value.
                    Color colorefont = Color.FromArgb(int.Parse(ConnectDB.NZ(_tr.HeaderPageLabelForeColorSP, 0).ToString()));
                    // This point is only used for padding: X becomes the left padding and Y the
                    // top padding of the header label.
                    Point pointtrasltaione = new Point(int.Parse(ConnectDB.NZ(_tr.HeaderPageLabelLocationXSP, 0).ToString()), int.Parse(ConnectDB.NZ(_tr.HeaderPageLabelLocationYSP, 0).ToString()));


                    //Imposto il font
                    this.HeaderPageLabel.Font = fontpagina;
                    //Imposto il colore del font
                    this.HeaderPageLabel.ForeColor = colorefont;
                    this.HeaderPageLabel.Padding = new PaddingInfo(pointtrasltaione.X, 0, pointtrasltaione.Y, 0);
                    // The header text comes from the helper on XtraReport_Template1, keyed by the
                    // general-conditions label.
                    this.HeaderPageLabel.Text = XtraReport_Template1.getTextTopHeaderPage(_tr, XtraReport_Template1.DESC_STATIC_LABEL.CONDIZIONI_GENERALI_DI_VENDITA_PER_CONTRATTI);  // il testo che vuoi
                    this.HeaderPageLabel.Multiline = true;
                }
            }
            catch (Exception exc)
            {
                FPDLogError.writeLogMessage(exc.Message, exc.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        private void setPageFooter()
        {
            try
            {
                // The page-number font size is read from FooterPageNumberFontSizeSP; setAllFont
                // later keeps this size and only resets the style.
                Font fontpagina = new Font(_tr.FontModel, float.Parse(ConnectDB.NZ(_tr.FooterPageNumberFontSizeSP, 0).ToString()));
                Color colorefont = Color.FromArgb(int.Parse(ConnectDB.NZ(_tr.FooterPageNumberForeColorSP, 0).ToString()));

                //Imposto il font
                this.FooterPageNumber.Font = fontpagina;
                // Placeholder only; FooterPageNumber_PrintOnPage writes the real text on each
                // page.
                this.FooterPageNumber.Text = "0";  // il testo che vuoi

                // Footer
                Font fontfooter = new Font(_tr.FontModel, float.Parse(ConnectDB.NZ(_tr.FooterPageCompanyFontSizeSP, 0).ToString()));
                Color colorefontfooter = Color.FromArgb(int.Parse(ConnectDB.NZ(_tr.FooterPageCompanyForeColorSP, 0).ToString()));

                if (_tr != null)
                {
                    // Carico il pie di pagina
                    if (_tr.DatiDittaRTF != null)
                    {
                        this.xrRichText_DatiDitta.Rtf = _tr.DatiDittaRTF;
                        this.xrRichText_DatiDitta.BringToFront();
                    }
                }
            }
            catch (Exception exc)
            {
                FPDLogError.writeLogMessage(exc.Message, exc.StackTrace, Log.LogMsgType.ERROR);
            }

            // A separate try block, so a failure while loading the footer RTF does not stop the
            // padding step. Enum.Parse throws for an id that is not an enum member; that is
            // logged, and the padding stays at the designer's 30.
            try
            {
                // Imposta il padding del Footer in base dell'utilizzo del software 
                switch ((Utility.Utility.SOFTWARE_CHIAMANTE)Enum.Parse(typeof(Utility.Utility.SOFTWARE_CHIAMANTE), _tr.IdSwCaller.ToString()))
                {
                    // The company footer's top padding is 30 when the cover is hidden and 10
                    // otherwise. MIVEMEX always uses 30, and other callers keep the designer
                    // value.
                    case Utility.Utility.SOFTWARE_CHIAMANTE.FP_PRO:
                    case Utility.Utility.SOFTWARE_CHIAMANTE.FP_DEALER_NET:
                        // inverto le stampe nel caso che la cover sia nascosta
                        if (_tr.nascondiCover)
                        {
                            // il numero intero rappresenta il bottom position del footer 
                            this.xrRichText_DatiDitta.Padding = new PaddingInfo(0, 0, 30, 0, 254);
                        }
                        else
                        {
                            this.xrRichText_DatiDitta.Padding = new PaddingInfo(0, 0, 10, 0, 254);
                        }
                        break;
                    case Utility.Utility.SOFTWARE_CHIAMANTE.MIVEMEX:
                        this.xrRichText_DatiDitta.Padding = new PaddingInfo(0, 0, 30, 0, 254);
                        break;
                }

            }
            catch (Exception exc)
            {
                FPDLogError.writeLogMessage(exc.Message, exc.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        private void FooterPageNumber_PrintOnPage(object sender, PrintOnPageEventArgs e)
        {
            try
            {
                // PageIndex is zero-based. With the cover hidden, index 0 of 5 pages prints "1 /
                // 5". Otherwise the format is "index / count − 2", so index 1 of 6 pages prints "1
                // / 4".
                switch ((Utility.Utility.SOFTWARE_CHIAMANTE)Enum.Parse(typeof(Utility.Utility.SOFTWARE_CHIAMANTE), _tr.IdSwCaller.ToString()))
                {
                    case Utility.Utility.SOFTWARE_CHIAMANTE.FP_PRO:
                        if (_tr.nascondiCover)
                        {
                            int paginaCorrente = e.PageIndex + 1;
                            this.FooterPageNumber.Text = paginaCorrente + " / " + e.PageCount.ToString();
                        }
                        else
                            this.FooterPageNumber.Text = e.PageIndex.ToString() + " / " + (e.PageCount - 2).ToString();
                        break;
                    case Utility.Utility.SOFTWARE_CHIAMANTE.MIVEMEX:
                    case Utility.Utility.SOFTWARE_CHIAMANTE.FP_DEALER_NET:
                        if (_tr != null)
                        {
                            // The parity of the report type id picks the format. An even id prints
                            // index + 1 over the page count, e.g. "3 / 7" for index 2 of 7. An odd
                            // id uses Utility.getPageNumber.
                            if (_tr.FKIdReportTypeModel % 2 == 0)
                            {
                                //Ho pari e visualizzo il numero corretto della pagina
                                int paginaCorrente = e.PageIndex + 1;
                                this.FooterPageNumber.Text = paginaCorrente + " / " + e.PageCount.ToString();
                            }
                            else
                            {
                                // Ho dispari e visualzzo il numero della pagina come da standard
                                this.FooterPageNumber.Text = Utility.Utility.getPageNumber(e.PageIndex, e.PageCount);
                            }
                        }
                        break;
                    default:
                        // Any other caller gets the same format as FP_PRO with the cover shown.
                        this.FooterPageNumber.Text = e.PageIndex.ToString() + " / " + (e.PageCount - 2).ToString();  // il testo che vuoi
                        break;
                }
                
            }
            catch (Exception exc)
            {
                FPDLogError.writeLogMessage(exc.Message, exc.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        private void setAllFont()
        {
            try
            {
                // The header font size is fixed at 12 regular here, overriding the size set in
                // setPageHeader.
                this.HeaderPageLabel.Font = new Font(_tr.FontModel, 12, System.Drawing.FontStyle.Regular);
                // The size set in setPageFooter is kept; only the family and style are reset.
                this.FooterPageNumber.Font = new Font(_tr.FontModel, this.FooterPageNumber.Font.Size, System.Drawing.FontStyle.Regular); 
            }
            catch (Exception exc)
            {
                FPDLogError.writeLogMessage(exc.Message, exc.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        
    }
}
