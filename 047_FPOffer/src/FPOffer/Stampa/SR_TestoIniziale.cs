/*
 * Prints a header page from the TemplateReport given to the constructor. The constructor only
 * stores the template. SR_TestoIniziale_BeforePrint then sizes the header band, and fills the
 * logo, header text, footer font, company RTF, client data, site data and fonts, in that order. It
 * ends by loading the initial text as HTML or RTF. The page number is written page by page in
 * FooterPageNumber_PrintOnPage, using the caller software stored in the template. Each step
 * catches and logs its own exceptions, so a failure leaves the controls as that step left them and
 * printing goes on.
 */
using System;
using System.Drawing;
using DevExpress.XtraReports.UI;
using FPOffer.ConnectionUtility;
using FPOffer.Utility;
using FPOffer.DATA_EXCHANGE;
using System.Data.OleDb;
using FPOffer.Translator;
namespace FPOffer.Stampa
{
    public partial class SR_TestoIniziale : DevExpress.XtraReports.UI.XtraReport
    {
        /// <summary>
        /// Source of every layout and text value; when null, BeforePrint fills nothing except the
        /// "." placeholder.
        /// </summary>
        private TemplateReport _tr = null;
        public SR_TestoIniziale(TemplateReport tr)
        {
            // Must run before the template is stored and before any event, since it creates the
            // controls and applies the designer resources they start from.
            InitializeComponent();
            _tr = tr;
        }

        // imposto logo e intestazione
        private void setPageHeader()
        {
            try
            {
                if (_tr != null)
                {
                    // inizializzo i controlli
                    Size mySize = new Size();
                    Point myLocation = new Point();

                    // imposto logo
                    Logo.Image = Utility.Utility.getImageFromByteArray(_tr.LogoSP);
                    Logo.BringToFront();
                    // Template sizes are multiplied by 10 and round-tripped through a string, so
                    // the product must be integral for Convert.ToInt32. For example, a width of 35
                    // gives 350, while 3.55 gives "35.5", which throws and ends the method in the
                    // catch.
                    mySize.Width = Convert.ToInt32(ConnectDB.NZ(_tr.LogoWidthSP * 10, 0).ToString());
                    mySize.Height = Convert.ToInt32(ConnectDB.NZ(_tr.LogoHeightSP * 10, 0).ToString());
                    Logo.Size = mySize;
                    myLocation.X = Convert.ToInt32(ConnectDB.NZ(_tr.LogoLocationXSP * 10, 0).ToString());
                    myLocation.Y = Convert.ToInt32(ConnectDB.NZ(_tr.LogoLocationYSP * 10, 0).ToString());
                    // The template position is shifted by the margin offsets so that it lands
                    // relative to the band, not the page edge.
                    myLocation.X = myLocation.X - TemplateReport.OFFSET_MARGIN_X;
                    myLocation.Y = myLocation.Y - TemplateReport.OFFSET_MARGIN_Y;
                    Logo.LocationF = myLocation;
                    // A logo with a zero width or height, for example one whose template sizes are
                    // 0, is hidden rather than printed as an empty box.
                    if(Logo.SizeF.Width == 0 || Logo.SizeF.Height == 0)
                        Logo.Visible = false;
                    else
                        Logo.Visible = true;
                    // imposto font
                    Font font = new Font(_tr.FontModel, float.Parse(ConnectDB.NZ(_tr.HeaderPageLabelFontSizeSP, 0).ToString()));
                    // FromArgb takes one packed ARGB integer, so a stored 0 gives alpha 0, which
                    // is fully transparent text.
                    Color color = System.Drawing.Color.FromArgb(int.Parse(ConnectDB.NZ(_tr.HeaderPageLabelForeColorSP, 0).ToString()));
                    // Set Location of ControlY
                    Point loc = new Point(int.Parse(ConnectDB.NZ(_tr.HeaderPageLabelLocationXSP, 0).ToString()),
                                                int.Parse(ConnectDB.NZ(_tr.HeaderPageLabelLocationYSP, 0).ToString()));
                    // imposto font
                    HeaderPageLabel.Font = font;
                    HeaderPageLabel.ForeColor = color;
                    // The template X/Y values become the left and top padding of the label; the
                    // label itself is not moved.
                    HeaderPageLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(loc.X, 0, loc.Y, 0);

                    // The header text is built by the helper shared with XtraReport_Template1 from
                    // the same template.
                    HeaderPageLabel.Text = XtraReport_Template1.getTextTopHeaderPage(_tr);

                    HeaderPageLabel.Multiline = true;
                }

            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        // imposto il piede di pagina
        // numero pagina
        // dati ditta
        private void setPageFooter()
        {
           // imposto il numero di pagina
           try
            {
                // imposto font
                Font font = new Font(_tr.FontModel,
                            float.Parse(ConnectDB.NZ(_tr.FooterPageNumberFontSizeSP,0).ToString()));
                // The footer number font and colour come from the template; only the text is
                // replaced later, on each page.
                Color color = System.Drawing.Color.FromArgb(int.Parse(ConnectDB.NZ(_tr.FooterPageNumberForeColorSP, 0).ToString()));
                FooterPageNumber.Font = font;
                FooterPageNumber.ForeColor = color;
                // Placeholder only; FooterPageNumber_PrintOnPage overwrites it on every page it
                // prints.
                FooterPageNumber.Text = "0";

                // imposto font
                font = new Font(_tr.FooterPageCompanyFontSP, 
                            float.Parse(ConnectDB.NZ(_tr.FooterPageCompanyFontSizeSP, 0).ToString()));
                color = System.Drawing.Color.FromArgb(int.Parse(ConnectDB.NZ(_tr.FooterPageCompanyForeColorSP, 0).ToString()));
                
                // The designer's company RTF stays in place unless the template supplies
                // DatiDittaRTF.
                if (_tr != null)
                {
                    if (_tr.DatiDittaRTF != null)
                    {
                        xrRichText_DatiDitta.Rtf = _tr.DatiDittaRTF;
                        xrRichText_DatiDitta.BringToFront();
                    }
                }
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        // popolo i dati del cliente in Detail
        private void setDatiContatto()
        {
            // Both values are read from the current row of the contacts table: DenCon for the name
            // and ConInd for the contact block.
            try
            {
                // imposto nome cliente
                xrLabel_DenCon.Text = XML_TO_DATASET.getCurrentValueFromTableContatti("DenCon");
                // imposto informazioni di contatto
                xrLabel_DatiContatto.Text = XML_TO_DATASET.getCurrentValueFromTableContatti("ConInd");
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        // popolo i dati del cantiere in Detail
        private void setDatiCantiere()
        {
            try
            {
                //imposto i dati del cantiere
                if (Program._IS_WEB_APPLICATION == false)
                {
                    // This branch is for the desktop build: the label shows the site city, or
                    // "..." when the city is empty.
                    string cantCitta = XML_TO_DATASET.getCurrentValueFromTablePreventivi("CantCitta");
                    if (cantCitta.Length > 0)
                    {
                        xrLabel_CantCitta.Text = cantCitta;
                    }
                    else // il cantiere non esiste metto i puntini
                        xrLabel_CantCitta.Text = "...";

                    string dataPrev = XML_TO_DATASET.getCurrentValueFromTablePreventivi("DataPrev");
                    if (dataPrev.Length > 0)
                    {
                        // TryParse leaves MinValue when parsing fails, so MinValue marks a date
                        // that can't be read and shows "...". The parse and the short date format
                        // both follow the current culture.
                        DateTime purchDate = DateTime.MinValue;
                        DateTime.TryParse(dataPrev, out purchDate);
                        if (purchDate != DateTime.MinValue)
                            xrLabel_DataPrev.Text = purchDate.ToShortDateString();
                        else
                            xrLabel_DataPrev.Text = "...";
                    }
                    else
                        xrLabel_DataPrev.Text = "...";
                }
                else
                {
                    // In the web build the city label shows the translated ID_Data text instead of
                    // a city; the date is handled as in the desktop branch.
                    xrLabel_CantCitta.Text = LanguageTranslate.LanguageMessage("ID_Data");
                    string dataPrev = XML_TO_DATASET.getCurrentValueFromTablePreventivi("DataPrev");
                    if (dataPrev.Length > 0)
                    {
                        DateTime purchDate = DateTime.MinValue;
                        DateTime.TryParse(dataPrev, out purchDate);
                        if (purchDate != DateTime.MinValue)
                            xrLabel_DataPrev.Text = purchDate.ToShortDateString();
                        else
                            xrLabel_DataPrev.Text = "...";
                    }
                    else
                        xrLabel_DataPrev.Text = "...";

                }

                // imposto il tipo documento
                xrLabel_TipoDoc.Text = XML_TO_DATASET.getCurrentValueFromTablePreventivi("Ordine").Equals("1") == true ? LanguageTranslate.LanguageMessage("ID_ConfermaOrdine") : LanguageTranslate.LanguageMessage("ID_PropostaN");
                // imposto il numero proposta
                xrLabel_IdPrev.Text = XML_TO_DATASET.getCurrentValueFromTablePreventivi("IdPrev");
            }
            catch (Exception ex)
            {
                // The lines above also set the document type: the order-confirmation text when the
                // quotation's Ordine field is "1", the proposal text otherwise, then the proposal
                // id.
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Swaps in the template font family on each label and keeps each label's current size,
        /// except the header label. It must run after setPageHeader, so that the 12 pt regular
        /// header font here replaces the size from the template.
        /// </summary>
        private void setAllFont()
        {
            // imposto fonts
            try
            {
                HeaderPageLabel.Font = new System.Drawing.Font(_tr.FontModel, 12, System.Drawing.FontStyle.Regular);
                // Reading the control's own Font.Size keeps the size from the designer resources;
                // only the family and the style change.
                xrLabel_CantCitta.Font = new System.Drawing.Font(_tr.FontModel, xrLabel_CantCitta.Font.Size, System.Drawing.FontStyle.Bold);
                xrLabel_TipoDoc.Font = new System.Drawing.Font(_tr.FontModel, xrLabel_TipoDoc.Font.Size, System.Drawing.FontStyle.Bold);
                xrLabel_Spettle.Font = new System.Drawing.Font(_tr.FontModel, xrLabel_Spettle.Font.Size, System.Drawing.FontStyle.Bold);
                xrLabel_DenCon.Font = new System.Drawing.Font(_tr.FontModel, xrLabel_DenCon.Font.Size, System.Drawing.FontStyle.Bold);
                xrLabel_DataPrev.Font = new System.Drawing.Font(_tr.FontModel, xrLabel_DataPrev.Font.Size, System.Drawing.FontStyle.Regular);
                xrLabel_IdPrev.Font = new System.Drawing.Font(_tr.FontModel, xrLabel_IdPrev.Font.Size, System.Drawing.FontStyle.Regular);
                xrLabel_DatiContatto.Font = new System.Drawing.Font(_tr.FontModel, xrLabel_DatiContatto.Font.Size, System.Drawing.FontStyle.Regular);
                // Keeps the size set by setPageFooter, since that method has already run when this
                // line reads FooterPageNumber.Font.Size.
                FooterPageNumber.Font = new System.Drawing.Font(_tr.FontModel, FooterPageNumber.Font.Size, System.Drawing.FontStyle.Regular);
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Runs once before the report is generated and drives the whole fill sequence; the helpers
        /// depend on the controls as InitializeComponent left them.
        /// </summary>
        private void SR_TestoIniziale_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            try
            {
                //bisogna sempre riempirlo sennò lasca il placeHolder
                xrRichText_TestoIniziale.Text = ".";
                if (_tr != null)
                {
                    // With StampaTestoIn set, the band gets a height of 2750 and a page break
                    // before it on every entry except the first. Without it, the band collapses to
                    // height 0 with no break.
                    if (_tr.StampaTestoIn == true)
                    {
                        ReportHeader.HeightF = 2750;
                        ReportHeader.PageBreak = PageBreak.BeforeBandExceptFirstEntry;
                    }
                    else
                    {
                        ReportHeader.HeightF = 0;
                        ReportHeader.PageBreak = PageBreak.None;
                    }
                    // imposto intestazione
                    setPageHeader();
                    // imposto il numero pagina
                    setPageFooter();
                    // imposto i dati del contatto
                    setDatiContatto();
                    // imposto i dati del cantiere
                    setDatiCantiere();
                    // imposto i fonts
                    setAllFont();
                    // Case-insensitive prefix test: text starting with one of the listed tags goes
                    // to Html, anything else to Rtf. For example, "<p>text</p>" is loaded as HTML
                    // and "{\rtf1...}" as RTF. Leading whitespace before a tag makes the text go
                    // to Rtf.
                    if (_tr.TestoInRTF != null)
                    {
                        if (_tr.TestoInRTF.ToUpper().StartsWith("<BODY") || _tr.TestoInRTF.ToUpper().StartsWith("<P") || _tr.TestoInRTF.ToUpper().StartsWith("<S") || _tr.TestoInRTF.ToUpper().StartsWith("<U") ||
                            _tr.TestoInRTF.ToUpper().StartsWith("<EM") || _tr.TestoInRTF.ToUpper().StartsWith("<STRONG") || _tr.TestoInRTF.ToUpper().StartsWith("<SPAN") || _tr.TestoInRTF.ToUpper().StartsWith("<H") || _tr.TestoInRTF.ToUpper().StartsWith("<OL"))
                        {
                            xrRichText_TestoIniziale.Html = _tr.TestoInRTF;
                        }
                        else
                        { 
                            xrRichText_TestoIniziale.Rtf = _tr.TestoInRTF;

                        }
                        // lo riporto davanti per sicurezza
                        xrRichText_TestoIniziale.BringToFront();
                    }
                }
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        // valorizzo il numero pagina
        // in base al software chiamante
        private void FooterPageNumber_PrintOnPage(object sender, PrintOnPageEventArgs e)
        {
            try
            {
                // switch sul software chiamante associato al report
                switch ((Utility.Utility.SOFTWARE_CHIAMANTE)Enum.Parse(typeof(Utility.Utility.SOFTWARE_CHIAMANTE), _tr.IdSwCaller.ToString()))
                {
                    // Enum.Parse throws on a name the enum doesn't define, which leaves "0" on the
                    // page; a numeric value with no matching name falls to default. For FP_PRO
                    // with the cover hidden, PageIndex is zero-based, so page index 3 of 10 shows
                    // "4 / 10". With the cover shown it shows the raw index over the count minus
                    // 2, "3 / 8".
                    case Utility.Utility.SOFTWARE_CHIAMANTE.FP_PRO:
                        if (_tr.nascondiCover == true)
                        {
                            int int_pageIndex = e.PageIndex + 1;
                            FooterPageNumber.Text = int_pageIndex + " / " + e.PageCount.ToString();
                        }
                        else
                            FooterPageNumber.Text = e.PageIndex.ToString() + " / " + (e.PageCount - 2).ToString();
                        break;
                    case Utility.Utility.SOFTWARE_CHIAMANTE.MIVEMEX:
                    case Utility.Utility.SOFTWARE_CHIAMANTE.FP_DEALER_NET:
                        if (_tr != null)
                        {
                            // An even report type model uses the 1-based format, and an odd one
                            // uses the raw-index, count-minus-2 format. For example, type 4 on
                            // index 0 of 5 shows "1 / 5", and type 3 shows "0 / 3".
                            if ((_tr.FKIdReportTypeModel % 2) == 0)
                            {
                                int int_pageIndex = e.PageIndex + 1;
                                FooterPageNumber.Text = int_pageIndex + " / " + e.PageCount.ToString();
                            }
                            else
                                FooterPageNumber.Text = e.PageIndex.ToString() + " / " + (e.PageCount - 2).ToString();
                        }
                        break;
                    default:
                        // Any other caller uses the raw-index, count-minus-2 format, so on a
                        // 10-page document index 2 shows "2 / 8".
                        FooterPageNumber.Text = e.PageIndex.ToString() + " / " + (e.PageCount - 2).ToString();
                        break;
                }
            }
            catch (Exception ex)
            {
                // When an exception is caught, the label keeps the text it had from the previous
                // page or the "0" placeholder.
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }
    } //end class
} // end namespace
