/*
 * Builds a printable closing-text section from the TemplateReport passed to the constructor, which
 * is kept in _tr and read by every handler. Before printing, SR_TestoFinale_BeforePrint decides
 * whether the report is visible and sizes its bands. It then fills the page header and footer
 * through setPageHeader and setPageFooter, applies fonts in setAllFont, and loads the closing text
 * as HTML or RTF. FooterPageNumber_PrintOnPage rewrites the page number on each page, following
 * the calling software and template settings. Every helper and handler catches its own exceptions
 * and logs them through FPDLogError, so one failing step does not stop the others.
 */
using System;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrintingLinks;
using DevExpress.XtraReports.UI;
using FPOffer.ConnectionUtility;
using static FPOffer.Log;
using FPOffer.Stampa;
using FPOffer.Utility;
using System.Drawing;

namespace FPOffer.Stampa
{
    public partial class SR_TestoFinale : DevExpress.XtraReports.UI.XtraReport
    {

        /// <summary>
        /// Template supplying content, logo geometry, fonts and colours. When it is null,
        /// BeforePrint skips all setup and the bands keep their designer values.
        /// </summary>
        private TemplateReport _tr;

        public SR_TestoFinale(TemplateReport tr)
        {
            // Creates the bands and controls and wires the BeforePrint and PrintOnPage handlers,
            // which read _tr later.
            InitializeComponent();

            _tr = tr;



        }

        private void SR_TestoFinale_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            try
            {
                // Starts from a single "." so that, when _tr or TestoFiRTF is null, the detail
                // band prints this instead of the RTF from the designer resources.
                xrRichText_TestoFinale.Text = ".";
                if (_tr != null)
                {
                    // The section is shown only when printing is enabled and there is text. Header
                    // and footer are still set up when the report is hidden.
                    if (_tr.StampaTestoFi && !string.IsNullOrEmpty(_tr.TestoFiRTF))
                    {
                        this.Visible = true;
                        // The ReportHeader is collapsed to zero, and the fixed heights 310 + 2210
                        // + 200 give 2720 report units for header, detail and footer.
                        this.ReportHeader.HeightF = 0;
                        this.PageHeader.HeightF = 310f;
                        this.Detail.HeightF = 2210f;
                        this.PageFooter.HeightF = 200f;
                        this.ReportHeader.PageBreak = PageBreak.BeforeBandExceptFirstEntry;
                    }
                    else
                    {
                        this.Visible = false;
                    }

                    // Order matters: setAllFont runs after setPageHeader and setPageFooter and
                    // overrides the fonts they set.
                    setPageHeader();
                    setPageFooter();
                    setAllFont();
                   
                     

                    if (_tr.TestoFiRTF != null)
                        {
                            // A case-insensitive prefix test picks the format. For example,
                            // "<p>Testo</p>" becomes "<P>TESTO</P>", matches "<P" and is assigned
                            // as Html. Any other text, such as one starting with "{", goes to Rtf,
                            // and so does text with leading spaces.
                            if (_tr.TestoFiRTF.ToUpper().StartsWith("<BODY") ||
                                _tr.TestoFiRTF.ToUpper().StartsWith("<P") ||
                                _tr.TestoFiRTF.ToUpper().StartsWith("<S") ||
                                _tr.TestoFiRTF.ToUpper().StartsWith("<U") ||
                                _tr.TestoFiRTF.ToUpper().StartsWith("<EM") ||
                                _tr.TestoFiRTF.ToUpper().StartsWith("<STRONG") ||
                                 _tr.TestoFiRTF.ToUpper().StartsWith("<SPAN") ||
                                 _tr.TestoFiRTF.ToUpper().StartsWith("<H") ||
                                 _tr.TestoFiRTF.ToUpper().StartsWith("<OL"))
                            {
                                xrRichText_TestoFinale.Html = _tr.TestoFiRTF;
                              
                                
                            }
                        else
                        {
                            xrRichText_TestoFinale.Rtf = _tr.TestoFiRTF;
                        }
                        // Keeps the rich text above any other control in the detail band.
                        xrRichText_TestoFinale.BringToFront();
                    


                }
                

                }

            }
            catch (System.Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        private void ReportFooter_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            try
            {
                // Requests a page break before the ReportFooter on every entry except the first.
                // With PrintAtBottom set in the designer, the footer sits at the bottom of its
                // page.
                ReportFooter.PageBreak = PageBreak.BeforeBandExceptFirstEntry;
            }
            catch (System.Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Places the logo and styles the header label from template values. Stored sizes and
        /// positions are multiplied by 10, and the template's margin offsets are then subtracted.
        /// </summary>
        private void setPageHeader()
        {
            try
            {
                if (_tr != null)
                {

                    System.Drawing.Size size = new System.Drawing.Size();
                    System.Drawing.Point point = new System.Drawing.Point();

                    Logo.Image = Utility.Utility.getImageFromByteArray(_tr.LogoSP);
                    Logo.BringToFront();

                    // Example: LogoWidthSP 4 gives a width of 40, and LogoLocationXSP 3 gives X =
                    // 30 - OFFSET_MARGIN_X.
                    size.Width = Convert.ToInt32(ConnectDB.NZ((_tr.LogoWidthSP * 10), 0).ToString());
                    size.Height = Convert.ToInt32(ConnectDB.NZ((_tr.LogoHeightSP * 10), 0).ToString());
                    Logo.Size = size;

                    point.X = Convert.ToInt32(ConnectDB.NZ((_tr.LogoLocationXSP * 10), 0).ToString());
                    point.Y = Convert.ToInt32(ConnectDB.NZ((_tr.LogoLocationYSP * 10), 0).ToString());

                    point.X = point.X - TemplateReport.OFFSET_MARGIN_X;
                    point.Y = point.Y - TemplateReport.OFFSET_MARGIN_Y;

                    Logo.LocationF = point;

                    // A zero width or height hides the logo, so a template without logo dimensions
                    // prints no image.
                    if (Logo.SizeF.Width == 0 || Logo.SizeF.Height == 0)
                    {
                        Logo.Visible = false;
                    }
                    else
                    {
                        Logo.Visible = true;
                    }

                    System.Drawing.Font font = new System.Drawing.Font(_tr.FontModel, float.Parse(ConnectDB.NZ(_tr.HeaderPageLabelFontSizeSP, 0).ToString()));
                    // The colour is built from a packed ARGB int, so a value of 0 gives black with
                    // alpha 0, which is fully transparent.
                    System.Drawing.Color foreColor = System.Drawing.Color.FromArgb(int.Parse(ConnectDB.NZ(_tr.HeaderPageLabelForeColorSP, 0).ToString()));
                    System.Drawing.Point location = new System.Drawing.Point(
                                                                             int.Parse(ConnectDB.NZ(_tr.HeaderPageLabelLocationXSP, 0).ToString()),
                                                                             int.Parse(ConnectDB.NZ(_tr.HeaderPageLabelLocationYSP, 0).ToString()));

                    HeaderPageLabel.Font = font;
                    HeaderPageLabel.ForeColor = foreColor;
                    // The stored label location becomes the label's left and top padding, not its
                    // position.
                    HeaderPageLabel.Padding = new PaddingInfo(location.X, 0, location.Y, 0);

                    // Header text comes from the same builder that XtraReport_Template1 uses.
                    HeaderPageLabel.Text = XtraReport_Template1.getTextTopHeaderPage(_tr);
                    HeaderPageLabel.Multiline = true;
                }
            }
            catch (System.Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Styles the page number and loads the company-data RTF. The padding step sits in a
        /// separate try block, so it still runs when the first block throws.
        /// </summary>
        private void setPageFooter()
        {
            try
            {

                System.Drawing.Font font = new System.Drawing.Font(_tr.FontModel, float.Parse(ConnectDB.NZ(_tr.FooterPageNumberFontSizeSP, 0).ToString()));
                System.Drawing.Color foreColor = System.Drawing.Color.FromArgb(int.Parse(ConnectDB.NZ(_tr.FooterPageNumberForeColorSP, 0).ToString()));

                FooterPageNumber.Font = font;
                FooterPageNumber.ForeColor = foreColor;
                // This placeholder is replaced on every page by FooterPageNumber_PrintOnPage.
                FooterPageNumber.Text = "0";

                System.Drawing.Font companyFont = new System.Drawing.Font(_tr.FontModel, float.Parse(ConnectDB.NZ(_tr.FooterPageCompanyFontSizeSP, 0).ToString()));
                System.Drawing.Color companyForeColor = System.Drawing.Color.FromArgb(int.Parse(ConnectDB.NZ(_tr.FooterPageCompanyForeColorSP, 0).ToString()));

                if (_tr != null)
                {
                    if (_tr.DatiDittaRTF != null)
                    {
                        xrRichText_DatiDitta.Rtf = _tr.DatiDittaRTF;
                        xrRichText_DatiDitta.BringToFront();
                    }
                }



            }
            catch (System.Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
            try
            {

                // Converts IdSwCaller to the enum through its string form, accepting either a
                // member name or a number. A number with no matching member falls to the default
                // case.
                switch ((Utility.Utility.SOFTWARE_CHIAMANTE)Enum.Parse(typeof(Utility.Utility.SOFTWARE_CHIAMANTE), _tr.IdSwCaller.ToString()))
                {
                    case Utility.Utility.SOFTWARE_CHIAMANTE.FP_PRO:
                    case Utility.Utility.SOFTWARE_CHIAMANTE.FP_DEALER_NET:
                        // The top padding is 30 when the cover is hidden and 10 otherwise. MIVEMEX
                        // always gets 30, and other callers keep the designer value of 30.
                        if (_tr.nascondiCover)
                            xrRichText_DatiDitta.Padding = new PaddingInfo(0, 0, 30, 0, 254f);
                        else
                            xrRichText_DatiDitta.Padding = new PaddingInfo(0, 0, 10, 0, 254f);
                        break;
                    case Utility.Utility.SOFTWARE_CHIAMANTE.MIVEMEX:
                        xrRichText_DatiDitta.Padding = new PaddingInfo(0, 0, 30, 0, 254f);
                        break;
                    default:
                        break;
                }

            }
            catch (System.Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }

        }

        /// <summary>
        /// Computes the footer page text each time the label prints on a page.
        /// </summary>
        private void FooterPageNumber_PrintOnPage(object sender, PrintOnPageEventArgs e)
        {
            try
            {



                switch ((Utility.Utility.SOFTWARE_CHIAMANTE)Enum.Parse(typeof(Utility.Utility.SOFTWARE_CHIAMANTE), _tr.IdSwCaller.ToString()))
                {
                    case Utility.Utility.SOFTWARE_CHIAMANTE.FP_PRO:
                        // With the cover hidden, PageIndex 0 of 5 prints "1 / 5". With the cover
                        // shown, the raw index is paired with PageCount - 2: PageIndex 2 of 7
                        // prints "2 / 5".
                        if (_tr.nascondiCover)
                        {
                            int pagenum = (e.PageIndex + 1);
                            FooterPageNumber.Text = pagenum + " / " + e.PageCount.ToString();
                        }
                        else
                            FooterPageNumber.Text = e.PageIndex.ToString() + " / " + (e.PageCount - 2).ToString();
                        break;
                    case Utility.Utility.SOFTWARE_CHIAMANTE.MIVEMEX:
                    case Utility.Utility.SOFTWARE_CHIAMANTE.FP_DEALER_NET:
                        if (_tr != null)
                        {

                            // For an even model id the numbering is plain 1-based. For an odd id
                            // the text comes from Utility.getPageNumber.
                            if (_tr.FKIdReportTypeModel % 2 == 0)
                            {
                                int pagenum = (e.PageIndex + 1);
                                FooterPageNumber.Text = pagenum + " / " + e.PageCount.ToString();
                            }
                            else
                            {
                                FooterPageNumber.Text = Utility.Utility.getPageNumber(e.PageIndex, e.PageCount);
                            }
                        }
                        break;
                    default:
                        FooterPageNumber.Text = e.PageIndex.ToString() + " / " + (e.PageCount - 2).ToString();
                        break;
                }
                
            }
            catch (System.Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Forces the header label to 12 pt Regular, discarding the size from setPageHeader. The
        /// page number keeps the size set in setPageFooter but becomes Regular.
        /// </summary>
        private void setAllFont()
        {


            try
            {
                HeaderPageLabel.Font = new System.Drawing.Font(_tr.FontModel, 12.0F, System.Drawing.FontStyle.Regular);
                FooterPageNumber.Font = new System.Drawing.Font(_tr.FontModel, FooterPageNumber.Font.Size, System.Drawing.FontStyle.Regular);
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }
    }
}
