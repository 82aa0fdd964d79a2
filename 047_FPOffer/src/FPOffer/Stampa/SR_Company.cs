/*
 * Configures the company page of a printed offer from a TemplateReport at print time. The
 * constructor only stores the template. BeforePrint then sizes the report header band, which holds
 * every control, and calls setPageHeader, setPageFooter, setAllFont and setLayoutPage in that
 * order, so later calls override earlier ones. Finally it loads the company image and text. While
 * pages render, FooterPageNumber_PrintOnPage writes the page number for each page, using the
 * calling software and report type to choose the format. Every method catches its own exceptions
 * and logs them, so a failure stops only the rest of that method.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraReports.UI;
using FPOffer.Utility;
using FPOffer.ConnectionUtility;



namespace FPOffer.Stampa
{
    public partial class SR_Company : DevExpress.XtraReports.UI.XtraReport
    {
         #region Variables

        /// <summary>
        /// Holds every setting this report applies. It is read only when the report prints; when
        /// null, BeforePrint changes nothing.
        /// </summary>
        private TemplateReport _tr;


        #endregion

        #region Constructors

        /// <summary>
        /// InitializeComponent must run first, because the event handlers use the controls and
        /// bands it creates.
        /// </summary>
        public SR_Company(TemplateReport tr)
        {
            InitializeComponent();

            this._tr = tr;
        }

        #endregion

        #region Events Methods

        private void SR_Company_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            try
            {
                ((XRControl)this.xrRichText_Comapany).Text = ".";          

                // With StampaCompany set, the header band is 2750 units tall and starts a new page
                // on every entry after the first. Otherwise its height is 0 and it adds no page
                // break, so the company page takes no space.
                if (_tr != null)
                {
                    //if stmpa la company la visualizzo
                    if (_tr.StampaCompany)
                    {
                        ((XRControl)this.ReportHeader).HeightF = 2750;
                        ((Band)this.ReportHeader).PageBreak = DevExpress.XtraReports.UI.PageBreak.BeforeBandExceptFirstEntry;
                    }
                    else
                    {
                        ((XRControl)this.ReportHeader).HeightF = 0;
                        ((Band)this.ReportHeader).PageBreak = DevExpress.XtraReports.UI.PageBreak.None;
                    }

                    // setAllFont runs after these two calls, so it replaces the header label font
                    // that setPageHeader sets.
                    setPageHeader();
                    setPageFooter();

                    setAllFont();

                    // Without a layout value, the image and text keep the positions set in the
                    // designer.
                    if (_tr.CompanyLayoutPage!=null)
                    {
                        setLayoutPage(_tr.CompanyLayoutPage);
                    }

                    if(_tr.CompanyImage!=null)
                    {
                        // BringToFront raises the image in the band's z-order so it draws over the
                        // controls added before it.
                        xrPictureBox_CompanyImage.Image = Utility.Utility.getImageFromByteArray(_tr.CompanyImage);
                        ((XRControl)xrPictureBox_CompanyImage).BringToFront();
                    }

                    // The text is upper-cased before the checks, so a leading tag such as <p>,
                    // <span>, <h1> or <body> selects the Html loader. Any other text, including
                    // text that starts with "{\rtf", is loaded as RTF.
                    if(_tr.CompanyRTF!=null)
                    {
                        //QUALORA L'RTF CONTENGA IL TAG <HTML> O <BODY>, CARICO USANDO LA INNER VIEW
                        if(_tr.CompanyRTF.ToUpper().StartsWith("<BODY") || 
                            _tr.CompanyRTF.ToUpper().StartsWith("<P") || 
                            _tr.CompanyRTF.ToUpper().StartsWith("<S") ||
                            _tr.CompanyRTF.ToUpper().StartsWith("<U") ||
                            _tr.CompanyRTF.ToUpper().StartsWith("<EM") ||
                            _tr.CompanyRTF.ToUpper().StartsWith("<STRONG") ||
                            _tr.CompanyRTF.ToUpper().StartsWith("<SPAN") ||
                            _tr.CompanyRTF.ToUpper().StartsWith("<H") ||
                            _tr.CompanyRTF.ToUpper().StartsWith("<UL") ||
                            _tr.CompanyRTF.ToUpper().StartsWith("<OL"))
                        {
                            // An exception from either loader is caught below, and the text keeps
                            // the "." set at the start.
                            xrRichText_Comapany.Html = _tr.CompanyRTF;
                           
                        }
                        else 
                        {
                            ((XRRichTextBase)xrRichText_Comapany).Rtf = _tr.CompanyRTF;
                        }

                        ((XRControl)this.xrRichText_Comapany).BringToFront();                     
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged, so the report still prints with whatever was configured
                // before the failure.
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }


        }

        private void setLayoutPage(string layoutPage)
        {
            try
            {
                // Matching ignores case. A value other than these two cases changes nothing. Both
                // layouts use the full 1858 width and stay inside the 2750 band height.
                switch(layoutPage.ToUpper())
                {
                    //IMMAGINE POSIZONATA SOTTO L'RTF
                    case "RTF_IMG":
                         ((XRControl)this.xrRichText_Comapany).Size = new Size(1858, 1430);
                         ((XRControl)this.xrRichText_Comapany).Location = new System.Drawing.Point(0,320);
                         ((XRControl)this.xrPictureBox_CompanyImage).Size = new Size(1858, 750);
                         ((XRControl)this.xrPictureBox_CompanyImage).Location = new System.Drawing.Point(0, 1780);
                         // RTF_IMG puts the text at y 320 to 1750 and the image at y 1780 to 2530.
                         break;
                    //IMMAGINE POSIZIONATA SOPRA L'RTF
                    case "IMG_RTF":
                         ((XRControl)this.xrPictureBox_CompanyImage).Size = new Size(1858, 750);
                         ((XRControl)this.xrPictureBox_CompanyImage).Location = new System.Drawing.Point(0,320);
                         ((XRControl)this.xrRichText_Comapany).Size = new Size(1858, 1430);
                         ((XRControl)this.xrRichText_Comapany).Location = new System.Drawing.Point(0, 1100);
                         // IMG_RTF puts the image at y 320 to 1070 and the text at y 1100 to 2530.
                         break;

                }
            
            }

            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        private void setPageHeader()
        {
            try
            {
                if(_tr != null)
                {
                    Size size = new Size();
                    Point point = new Point();


                    Logo.Image = Utility.Utility.getImageFromByteArray(_tr.LogoSP);
                    ((XRControl)Logo).BringToFront();


                    // Stored sizes are multiplied by 10 before use. For example, a LogoWidthSP of
                    // 35 gives a width of 350.
                    size.Width = Convert.ToInt32(ConnectionUtility.ConnectDB.NZ(_tr.LogoWidthSP * 10, 0).ToString());
                    size.Height = Convert.ToInt32(ConnectionUtility.ConnectDB.NZ(_tr.LogoHeightSP * 10, 0).ToString());

                    ((XRControl)this.Logo).Size = size;


                    // Positions are also multiplied by 10, and the template's margin offsets are
                    // then subtracted, so a LogoLocationXSP of 20 gives 200 minus OFFSET_MARGIN_X.
                    point.X = Convert.ToInt32(ConnectionUtility.ConnectDB.NZ(_tr.LogoLocationXSP * 10, 0).ToString());
                    point.Y = Convert.ToInt32(ConnectionUtility.ConnectDB.NZ(_tr.LogoLocationYSP * 10, 0).ToString());

                    point.X -= TemplateReport.OFFSET_MARGIN_X;
                    point.Y -= TemplateReport.OFFSET_MARGIN_Y;

                    ((XRControl)this.Logo).LocationF = point;

                    //SETTO VISIBILE SE LA DIMENSIONE DELL'IMMAGINE E' DIVERSA DA 0
                    if (((XRControl)this.Logo).SizeF.Width == 0 || ((XRControl)this.Logo).SizeF.Height == 0)
                    {
                        ((XRControl)this.Logo).Visible = false;
                    }
                    else
                    {
                        ((XRControl)this.Logo).Visible = true;
                    }

                    // A font size of 0 makes the Font constructor throw. The catch below then
                    // skips the rest of this method, and the label text is never set.
                    Font fontLabel = new Font(_tr.FontModel, float.Parse(ConnectionUtility.ConnectDB.NZ(_tr.HeaderPageLabelFontSizeSP, 0).ToString()));
                    // The stored integer is read as a full ARGB value, so 0 gives an alpha of 0,
                    // which is fully transparent.
                    Color colorLabel = Color.FromArgb(int.Parse(ConnectionUtility.ConnectDB.NZ(_tr.HeaderPageLabelForeColorSP, 0).ToString()));
                    // The stored label location is not used as a position. X becomes the left
                    // padding and Y the top padding of the label.
                    Point locationLabel = new Point(int.Parse(ConnectionUtility.ConnectDB.NZ(_tr.HeaderPageLabelLocationXSP, 0).ToString()), int.Parse(ConnectionUtility.ConnectDB.NZ(_tr.HeaderPageLabelLocationYSP, 0).ToString()));

                    ((XRControl)this.HeaderPageLabel).Font = fontLabel;
                    ((XRControl)this.HeaderPageLabel).ForeColor = colorLabel;
                    ((XRControl)this.HeaderPageLabel).Padding = new DevExpress.XtraPrinting.PaddingInfo(locationLabel.X, 0, locationLabel.Y, 0);

                    ((XRControl)this.HeaderPageLabel).Text = XtraReport_Template1.getTextTopHeaderPage(_tr);
                    
                    // Multiline lets line breaks in the text from getTextTopHeaderPage print as
                    // separate lines.
                    this.HeaderPageLabel.Multiline = true;


                }
            
            }
            catch(Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        private void setPageFooter()
        {
            try
            {
                // _tr is read here before the null check below.
                Font fontNumberPage = new Font(_tr.FontModel, float.Parse(ConnectionUtility.ConnectDB.NZ(_tr.FooterPageNumberFontSizeSP, 0).ToString()));
                Color colorNumberPage = Color.FromArgb(int.Parse(ConnectionUtility.ConnectDB.NZ(_tr.FooterPageNumberForeColorSP, 0).ToString()));

                ((XRControl)this.FooterPageNumber).Font = fontNumberPage;
                ((XRControl)this.FooterPageNumber).ForeColor = colorNumberPage;
                ((XRControl)this.FooterPageNumber).Text = "0";


                Font fontCompanyFace = new Font(_tr.FontModel, float.Parse(ConnectionUtility.ConnectDB.NZ(_tr.FooterPageCompanyFontSizeSP, 0).ToString()));
                Color colorCompanyFace = Color.FromArgb(int.Parse(ConnectionUtility.ConnectDB.NZ(_tr.FooterPageCompanyForeColorSP, 0).ToString()));
                


                if (_tr != null)
                {
                    // The company data is loaded as RTF only, with no HTML check like the one used
                    // for the company text.
                    if(_tr.DatiDittaRTF != null)
                    {
                        this.xrRichText_DatiDitta.Rtf = _tr.DatiDittaRTF;

                        ((XRControl)this.xrRichText_DatiDitta).BringToFront();
                       
                    }
                     

                }
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }

        }

        private void FooterPageNumber_PrintOnPage(object sender, DevExpress.XtraReports.UI.PrintOnPageEventArgs e)
        {
            try
            {
                // IdSwCaller is converted to text and parsed by name or number. A value that is
                // not a SOFTWARE_CHIAMANTE member throws, and the error is logged.
                switch((Utility.Utility.SOFTWARE_CHIAMANTE)Enum.Parse(typeof(FPOffer.Utility.Utility.SOFTWARE_CHIAMANTE), _tr.IdSwCaller.ToString()))
                {
                    // X FP PRO
                    case Utility.Utility.SOFTWARE_CHIAMANTE.FP_PRO:
                        // se nascondi la cover devo impiegare questo metodo per la numerazione pagine.
                        if (_tr.nascondiCover)
                        {
                            // With the cover hidden, numbering is 1-based over all pages, so index
                            // 0 of 5 prints "1 / 5".
                            int pagina = e.PageIndex + 1;
                            ((XRControl)this.FooterPageNumber).Text = pagina + " / " + e.PageCount.ToString();
                        }
                        else
                            ((XRControl)FooterPageNumber).Text = e.PageIndex + " / " + (e.PageCount - 2).ToString();
                        
                        break;

                    //VERSIONI PRO
                    case Utility.Utility.SOFTWARE_CHIAMANTE.MIVEMEX:
                    // MIVEMEX and FP_DEALER_NET share this branch.
                    case Utility.Utility.SOFTWARE_CHIAMANTE.FP_DEALER_NET:
                        if(_tr != null)
                        {
                            //STAMPA STANDARD NORMALE
                            if(_tr.FKIdReportTypeModel % 2 == 0)
                            {
                                // An even report type uses plain 1-based numbering; an odd one
                                // leaves the text to getPageNumber.
                                int pagina = e.PageIndex + 1;

                                ((XRControl)this.FooterPageNumber).Text = pagina + " / " + e.PageCount.ToString();
                            }
                                //STAMPA CUSTOM
                            else
                            {
                                ((XRControl)FooterPageNumber).Text = Utility.Utility.getPageNumber(e.PageIndex, e.PageCount);
                            }
                        }
                        break;
                    
                    //DEFAULT FOR OTHER APP
                    default:
                        ((XRControl)FooterPageNumber).Text = e.PageIndex + " / " + (e.PageCount - 2).ToString();
                        // Any other caller gets the same numbering as FP_PRO with the cover shown.
                        break;
                
                }
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Runs after setPageHeader and setPageFooter. The header label always ends up at size 12
        /// in the template font. The page number keeps the size set by setPageFooter, but its style
        /// is reset to Regular.
        /// </summary>
        private void setAllFont()
        {
            try
            {
                ((XRControl)HeaderPageLabel).Font = new Font(_tr.FontModel, 12, FontStyle.Regular);
                ((XRControl)FooterPageNumber).Font = new Font(_tr.FontModel, ((XRControl)FooterPageNumber).Font.Size, FontStyle.Regular);
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }
        #endregion

       
    }
}
