/*
 * Prints the detail of each offer item as a DevExpress report over the VociPreventivi rows whose
 * Parent equals parameter_CodSerie, grouped by Item. A TemplateReport passed to the constructor
 * supplies the colors, logo, header text, company block, fonts and calling software. BeforePrint
 * applies them in a fixed order, with the fonts last. For each row, DataSourceRowChanged resizes
 * the detail band around the picture and switches prices to net columns, and three sub-report
 * BeforePrint handlers each decide from the current row whether to build a new child report
 * filtered by Item. Page numbers are written in PrintOnPage, once the page count is known, and
 * every handler catches and logs its own exceptions so printing carries on.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using DevExpress.XtraReports.UI;
using System.Data;
using FPOffer.Utility;
using System.Drawing.Printing;

namespace FPOffer.Stampa
{
    public partial class SR_DettaglioVoci : DevExpress.XtraReports.UI.XtraReport
    {
        /// <summary>
        /// Template shared by every handler here and handed on to each child report this class
        /// creates; it may be null, in which case the guarded setup steps in BeforePrint are
        /// skipped.
        /// </summary>
        private TemplateReport _tr;
        
        /// <summary>
        /// The designer layout must exist before the template is stored, because the handlers wired
        /// in InitializeComponent read both the controls and _tr.
        /// </summary>
        public SR_DettaglioVoci(TemplateReport tr)
        {
            InitializeComponent();

            _tr = tr;
            
        }


        #region EVENTI
        /// <summary>
        /// Runs once before the report prints and turns the designer defaults into template-driven
        /// values; it is wired in InitializeComponent.
        /// </summary>
        private void SR_DettaglioVoci_BeforePrint(object sender, PrintEventArgs e)
        {
            // riporta tutti i testi dentro le relative label
            try
            {
                if (_tr != null)
                {
                    // Order matters: setAllFont runs after setPageHeader and setPageFooter, so the
                    // fonts it creates replace those set there; for example, the header label
                    // always ends at size 12 whatever HeaderPageLabelFontSizeSP holds.
                    setBackColorLabelDetail();
                    setPageHeader();
                    setPageFooter();
                    setAllFont();
                }                        
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
            
            // A separate try block, so a failure while styling above still lets the page-break
            // rule below be applied.
            try
            {
                // Enum.Parse accepts either the member name or its numeric text; a number that
                // matches no member still parses and falls to the default case, while unknown text
                // throws and is logged below.
                switch ((Utility.Utility.SOFTWARE_CHIAMANTE)Enum.Parse(typeof(Utility.Utility.SOFTWARE_CHIAMANTE), _tr.IdSwCaller.ToString()))
                {
                    // FP_PRO and FP_DEALER_NET keep the designer's page-break settings for the
                    // report header.
                    case Utility.Utility.SOFTWARE_CHIAMANTE.FP_PRO:
                        break;
                    case Utility.Utility.SOFTWARE_CHIAMANTE.FP_DEALER_NET:
                        break;
                    case Utility.Utility.SOFTWARE_CHIAMANTE.MIVEMEX:
                        {
                            // Only for MIVEMEX, each repeat of the report header after the first
                            // starts on a new page.
                            ReportHeader.PageBreak = PageBreak.BeforeBandExceptFirstEntry;
                        } break;
                    default:
                        break;
                }            
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }
        #endregion

        #region PRIVATE METHODS
        /// <summary>
        /// metodo per impostare il PageHeader
        /// </summary>
        private void setPageHeader()
        {
            // Every size, color and position below goes through NZ with a fallback of 0, so a
            // missing template value gives a zero size, a black color or the origin rather than an
            // error.
            try
            {
                if (_tr != null)
                {
                    //imposto l'immagine logo
                    //modifica del  11/03/2016 Immagine cliente aspoosizionara in prima pagina come immagine a colori (default ) e presente in tutte le prime pagine. 
                    //visualizziamo la logo 
                    Logo.Image = Utility.Utility.getImageFromByteArray(_tr.LogoSP);
                    // Brought to the front so the logo draws over the header label, which shares
                    // the band with it.
                    Logo.BringToFront();
                    Size sLogo = new Size();
                    Point pLogo = new Point();
                    // Template sizes are scaled by 10 into report units; for example, a
                    // LogoWidthSP of 4.5 gives 45. The product is turned into text and parsed as
                    // an integer, so a result with a fraction makes Convert.ToInt32 throw, and the
                    // catch then skips the rest of this header setup.
                    sLogo.Width = Convert.ToInt32(ConnectionUtility.ConnectDB.NZ(_tr.LogoWidthSP * 10.0,0).ToString());
                    sLogo.Height = Convert.ToInt32(ConnectionUtility.ConnectDB.NZ(_tr.LogoHeightSP * 10.0,0).ToString());
                    Logo.Size = sLogo;//imposto la sDìZIONE

                    pLogo.X = Convert.ToInt32(ConnectionUtility.ConnectDB.NZ(_tr.LogoLocationXSP * 10.0, 0).ToString());
                    pLogo.Y = Convert.ToInt32(ConnectionUtility.ConnectDB.NZ(_tr.LogoLocationYSP * 10.0, 0).ToString());
                    // The template offsets are subtracted so that a position stored against the
                    // page edge lands correctly inside the band; for example, an X of 300 with
                    // OFFSET_MARGIN_X of 100 places the logo at 100.
                    pLogo.X -= TemplateReport.OFFSET_MARGIN_X;
                    pLogo.Y -= TemplateReport.OFFSET_MARGIN_Y;
                    Logo.LocationF = pLogo;//posizione

                    //nascondo la logo se non ha dimensioni
                    if (Logo.SizeF.Width == 0 || Logo.SizeF.Height == 0)
                    {
                        // A zero width or height, including the NZ fallback when no size is
                        // stored, hides the logo instead of printing an empty box.
                        Logo.Visible = false;
                    }
                    else
                    {
                        Logo.Visible = true;
                    }     
               
                    Font fontHeaderPageLabel = new Font(_tr.FontModel, float.Parse(ConnectionUtility.ConnectDB.NZ(_tr.HeaderPageLabelFontSizeSP,0).ToString()));
                    // FromArgb(int) reads the alpha byte from the stored value too, so the
                    // fallback 0 is fully transparent black, not opaque black.
                    System.Drawing.Color colorHeaderPageLabel = Color.FromArgb(int.Parse(ConnectionUtility.ConnectDB.NZ(_tr.HeaderPageLabelForeColorSP, 0).ToString()));
                    //addresse label
                    Point locationAddresseLabel = new Point(int.Parse(ConnectionUtility.ConnectDB.NZ(_tr.HeaderPageLabelLocationXSP, 0).ToString()), int.Parse(ConnectionUtility.ConnectDB.NZ(_tr.HeaderPageLabelLocationYSP, 0).ToString()));        

                    HeaderPageLabel.Font = fontHeaderPageLabel;
                    HeaderPageLabel.ForeColor = colorHeaderPageLabel;
                    // The stored X and Y are not used as a location; they become the left and top
                    // padding of the label, so the text moves inside a label whose bounds stay
                    // fixed.
                    HeaderPageLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(locationAddresseLabel.X, 0, locationAddresseLabel.Y, 0);
                    // The header text is built from the template and the series code; a null
                    // parameter value is passed on as an empty string.
                    HeaderPageLabel.Text = XtraReport_Template1.getTextTopHeaderPage(_tr, ConnectionUtility.ConnectDB.NZ(parameter_CodSerie.Value, "").ToString());
                    HeaderPageLabel.Multiline = true;                                
                }     
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }
        /// <summary>
        /// metodo per impostare il PageFooter
        /// </summary>
        private void setPageFooter()
        {
            try
            {
                

                // Unlike the other helpers, this one reads _tr before any null check; a null
                // template therefore throws here, and the catch logs it.
                Font fontFooterPageNumber = new Font(_tr.FontModel, float.Parse(ConnectionUtility.ConnectDB.NZ(_tr.FooterPageNumberFontSizeSP, 0).ToString()));
                System.Drawing.Color colorFooterPageNumber = Color.FromArgb(int.Parse(ConnectionUtility.ConnectDB.NZ(_tr.FooterPageNumberForeColorSP,0).ToString()));

                FooterPageNumber.Font = fontFooterPageNumber;
                FooterPageNumber.ForeColor = colorFooterPageNumber;       
                // A placeholder only; FooterPageNumber_PrintOnPage replaces it on each page once
                // the page count is known.
                FooterPageNumber.Text = "0";

                Font fontFooterCompany = new Font(_tr.FontModel, float.Parse(ConnectionUtility.ConnectDB.NZ(_tr.FooterPageCompanyFontSizeSP,0).ToString()));
                Color colorFooterCompany = Color.FromArgb(int.Parse(ConnectionUtility.ConnectDB.NZ(_tr.FooterPageCompanyForeColorSP, 0).ToString()));                

                //imposto i dati della ditta
                if(_tr != null)
                {
                    // When no RTF is set, the company block keeps the RTF loaded from the designer
                    // resources.
                    if (_tr.DatiDittaRTF != null)
                    {
                        xrRichText_DatiDitta.Rtf = _tr.DatiDittaRTF;
                        // Brought to the front so the company text draws over the other footer
                        // controls.
                        xrRichText_DatiDitta.BringToFront();
                    }
                }
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }
        /// <summary>
        /// metodo per impostare il colore di figura e dati delle label dettaglio
        /// </summary>
        private void setBackColorLabelDetail()
        {
            try
            {
                // The column captions come from the designer resources and are upper-cased in
                // place, so calling this again leaves them unchanged.
                this.xrLabel_ITEM.Text = this.xrLabel_ITEM.Text.ToUpper();
                this.xrLabel_DESCRIZIONE_TIPOLOGIA.Text = this.xrLabel_DESCRIZIONE_TIPOLOGIA.Text.ToUpper();

                this.xrLabel_QUANTITA.Text = this.xrLabel_QUANTITA.Text.ToUpper();
                this.xrLabel_PREZZO_UNITARIO.Text = this.xrLabel_PREZZO_UNITARIO.Text.ToUpper();
                this.xrLabel_PREZZO_TOTALE_UNITARIO.Text = this.xrLabel_PREZZO_TOTALE_UNITARIO.Text.ToUpper();
                // All three currency labels show the same template currency, upper-cased; a null
                // Valuta throws here, before any background color is set.
                this.xrLabel_SIMBOLO_VALUTA_1.Text = _tr.Valuta.ToUpper();
                this.xrLabel_SIMBOLO_VALUTA_2.Text = _tr.Valuta.ToUpper();
                this.xrLabel_SIMBOLO_VALUTA_3.Text = _tr.Valuta.ToUpper();
                                                        
                this.xrLabel_PREZZO_TOTALE.Text = this.xrLabel_PREZZO_TOTALE.Text.ToUpper();

                

                if (_tr != null)
                {
                    // Only the item group header captions and the first currency label are
                    // recolored; the footer total labels keep their designer colors. A ColorIconSP
                    // value that matches no case, after upper-casing, leaves every caption with
                    // its designer color.
                    switch (_tr.ColorIconSP.ToUpper())
                    {
                        case "ARANCIO":
                            {                                
                                xrLabel_ITEM.BackColor = TemplateReport.ARANCIO;
                                xrLabel_DESCRIZIONE_TIPOLOGIA.BackColor = TemplateReport.ARANCIO;
                                xrLabel_QUANTITA.BackColor = TemplateReport.ARANCIO;
                                xrLabel_PREZZO_UNITARIO.BackColor = TemplateReport.ARANCIO;
                                xrLabel_SIMBOLO_VALUTA_1.BackColor = TemplateReport.ARANCIO;

                            }
                            break;
                        case "AZZURRO":
                            {                               
                                xrLabel_ITEM.BackColor = TemplateReport.AZZURRO;
                                xrLabel_DESCRIZIONE_TIPOLOGIA.BackColor = TemplateReport.AZZURRO;
                                xrLabel_QUANTITA.BackColor = TemplateReport.AZZURRO;
                                xrLabel_PREZZO_UNITARIO.BackColor = TemplateReport.AZZURRO;
                                xrLabel_SIMBOLO_VALUTA_1.BackColor = TemplateReport.AZZURRO;

                            }
                            break;
                        case "GRIGIO_NERO":
                            {                                
                                xrLabel_ITEM.BackColor = TemplateReport.GRIGIO_NERO;
                                xrLabel_DESCRIZIONE_TIPOLOGIA.BackColor = TemplateReport.GRIGIO_NERO;
                                xrLabel_QUANTITA.BackColor = TemplateReport.GRIGIO_NERO;
                                xrLabel_PREZZO_UNITARIO.BackColor = TemplateReport.GRIGIO_NERO;
                                xrLabel_SIMBOLO_VALUTA_1.BackColor = TemplateReport.GRIGIO_NERO;

                            }
                            break;
                        case "VERDE":
                            {                                
                                xrLabel_ITEM.BackColor = TemplateReport.VERDE;
                                xrLabel_DESCRIZIONE_TIPOLOGIA.BackColor = TemplateReport.VERDE;
                                xrLabel_QUANTITA.BackColor = TemplateReport.VERDE;
                                xrLabel_PREZZO_UNITARIO.BackColor = TemplateReport.VERDE;
                                xrLabel_SIMBOLO_VALUTA_1.BackColor = TemplateReport.VERDE;

                            }
                            break;
                        case "VIOLA":
                            {                                
                                xrLabel_ITEM.BackColor = TemplateReport.VIOLA;
                                xrLabel_DESCRIZIONE_TIPOLOGIA.BackColor = TemplateReport.VIOLA;
                                xrLabel_QUANTITA.BackColor = TemplateReport.VIOLA;
                                xrLabel_PREZZO_UNITARIO.BackColor = TemplateReport.VIOLA;
                                xrLabel_SIMBOLO_VALUTA_1.BackColor = TemplateReport.VIOLA;

                            }
                            break;
                        // Here the palette is named after the calling software, but it is picked
                        // only by ColorIconSP and not by IdSwCaller.
                        case "MIVEMEX":
                            {
                                xrLabel_ITEM.BackColor = TemplateReport.MIVEMEX;
                                xrLabel_DESCRIZIONE_TIPOLOGIA.BackColor = TemplateReport.MIVEMEX;
                                xrLabel_QUANTITA.BackColor = TemplateReport.MIVEMEX;
                                xrLabel_PREZZO_UNITARIO.BackColor = TemplateReport.MIVEMEX;
                                xrLabel_SIMBOLO_VALUTA_1.BackColor = TemplateReport.MIVEMEX;
                            }
                            break;
                        case "PERSONAL":
                            {                         
                                xrLabel_ITEM.BackColor = TemplateReport.PERSONAL;
                                xrLabel_DESCRIZIONE_TIPOLOGIA.BackColor = TemplateReport.PERSONAL;
                                xrLabel_QUANTITA.BackColor = TemplateReport.PERSONAL;
                                xrLabel_PREZZO_UNITARIO.BackColor = TemplateReport.PERSONAL;
                                xrLabel_SIMBOLO_VALUTA_1.BackColor = TemplateReport.PERSONAL;

                            }
                            break;
                    }
                }

            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }
        #region ON_PRINTONPAGE
        /// <summary>
        /// Runs as the page-number label is placed on each page, which is the first point at which
        /// PageCount is final. PageIndex is zero-based.
        /// </summary>
        private void FooterPageNumber_PrintOnPage(object sender, PrintOnPageEventArgs e)
        {
            try
            {
                switch ((Utility.Utility.SOFTWARE_CHIAMANTE)Enum.Parse(typeof(Utility.Utility.SOFTWARE_CHIAMANTE), _tr.IdSwCaller.ToString()))
                {
                    case Utility.Utility.SOFTWARE_CHIAMANTE.FP_PRO:
                        {
                            // With the cover hidden, numbering is plain: PageIndex 0 of 5 pages
                            // prints "1 / 5".
                            if (_tr.nascondiCover)
                            {
                                int numeroPagina = e.PageIndex + 1;
                                FooterPageNumber.Text = numeroPagina + " / " + e.PageCount.ToString();
                            }
                            else
                                FooterPageNumber.Text = e.PageIndex.ToString() + " / " + (e.PageCount-2).ToString();
                        } break;
                    // MIVEMEX and FP_DEALER_NET share one rule, chosen by whether the report type
                    // id is even or odd.
                    case Utility.Utility.SOFTWARE_CHIAMANTE.MIVEMEX:
                    case Utility.Utility.SOFTWARE_CHIAMANTE.FP_DEALER_NET:
                        {
                            if (_tr != null)
                            {
                                // An even FKIdReportTypeModel such as 4 gives the plain "index + 1
                                // / count" form; an odd one leaves the text to
                                // Utility.getPageNumber.
                                if (_tr.FKIdReportTypeModel % 2 == 0)
                                {
                                    //l'header della pagina comincia dalla prima pagina mentre il layout inizia da pagina "1"
                                    int numeroPagina = e.PageIndex + 1;
                                    FooterPageNumber.Text = numeroPagina + " / " + e.PageCount.ToString();
                                }
                                else
                                {
                                    FooterPageNumber.Text = Utility.Utility.getPageNumber(e.PageIndex, e.PageCount);
                                }
                            }
                        }
                        break;
                    default:
                        // Any other caller uses the same form as FP_PRO with the cover shown:
                        // PageIndex 3 of 9 pages prints "3 / 7".
                        FooterPageNumber.Text = e.PageIndex.ToString() + " / " + (e.PageCount - 2).ToString();
                        break;
                }          
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }
        #endregion
        #region ON_SHOW
        #region VARIANTI
        /// <summary>
        /// Builds the variants sub-report for the current item row, or collapses it when the item
        /// has no variants.
        /// </summary>
        private void xrSubreport_VARIANTI_BeforePrint(object sender, PrintEventArgs e)
        {
            try
            {
                //prendo la corrente riga del subreport che contiene i dati dell'aggiornamento
                string item = ((System.Data.DataRowView)this.GetCurrentRow()).Row["Item"].ToString();

                // A new SR_Varianti is made for each row, given this report's DataSource and
                // filtered through parameter_ItemPrev, so each child shows only the variants of
                // this Item.
                if (this.showXrSubreport_VARIANTI(item))
                {
                    ((XRSubreport)sender).Visible = true;
                    ((XRSubreport)sender).HeightF = 50;
                    ((XRSubreport)sender).ReportSource = new SR_Varianti(_tr);
                    ((XtraReport)((SR_Varianti)(((XRSubreport)sender).ReportSource))).DataSource = this.DataSource;
                    ((SR_Varianti)(((XRSubreport)sender).ReportSource)).parameter_ItemPrev.Value = item; //impostando il parameter passo il filtro ai subreport
                }
                else
                {
                    ((XRSubreport)sender).Visible = false;
                    ((XRSubreport)sender).HeightF = 0;

                    // The detail band is collapsed as well, so a missing sub-report leaves no
                    // blank space.
                    this.Detail.HeightF = 0;
                }
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }			
        }
        /// <summary>
        /// mewtodo per verificare se nascondere l'elenco delle varianti
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        private bool showXrSubreport_VARIANTI(string item)
        {
            bool retVal = false;
            
            try
            {
                if (FPOffer.DATA_EXCHANGE.XML_TO_DATASET._DataSet_Report.VariantiVociPrev != null)
                {
                    DataView dv = new DataView(FPOffer.DATA_EXCHANGE.XML_TO_DATASET._DataSet_Report.VariantiVociPrev);
                    // The item is put into the filter without quotes, so it is compared as a
                    // number; an empty item makes an invalid expression, which throws and makes
                    // the method return false.
                    dv.RowFilter = "Item = " + item;
                    if (dv != null)
                    {
                        if (dv.Count > 0)
                            return true;
                    }
                }
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
            
            return retVal;
        }
        #endregion
        #region NOTE
        /// <summary>
        /// Shows the notes sub-report only when the current row's Note column is non-empty; a
        /// DBNull note converts to an empty string and is hidden in the same way.
        /// </summary>
        private void xrSubreport_NOTE_VOCE_BeforePrint(object sender, PrintEventArgs e)
        {
            try
            {
                //prendo la corrente riga del subreport che contiene i dati dell'aggiornamento
                string item = ((System.Data.DataRowView)this.GetCurrentRow()).Row["Item"].ToString();
                //mostro le note della voce
                if (!((System.Data.DataRowView)(this).GetCurrentRow()).Row["Note"].ToString().Equals(""))
                {
                    ((XRSubreport)sender).Visible = true;
                    ((XRSubreport)sender).HeightF = 50;
                    ((XRSubreport)sender).ReportSource = new SR_NoteVoce(_tr);
                    ((XtraReport)((SR_NoteVoce)(((XRSubreport)sender).ReportSource))).DataSource = this.DataSource;
                    ((SR_NoteVoce)(((XRSubreport)sender).ReportSource)).parameter_ItemPrev.Value = item; //impostando il parameter passo il filtro ai subreport
                }
                else
                {
                    ((XRSubreport)sender).Visible = false;
                    ((XRSubreport)sender).HeightF = 0;

                    this.Detail.HeightF = 0;
                }
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }
        #endregion
        #region WOOD_MACHINING_PROVIDER
        /// <summary>
        /// Same pattern as the variants handler, but the decision comes from the technical-data
        /// rows of the item.
        /// </summary>
        private void xrSubreport_TechData_BeforePrint(object sender, PrintEventArgs e)
        {
            try
            {
                //prendo la corrente riga del subreport che contiene i dati dell'aggiornamento
                string item = ((System.Data.DataRowView)this.GetCurrentRow()).Row["Item"].ToString();

                if (this.showXrSubreport_TechData(item))
                {
                    ((XRSubreport)sender).Visible = true;
                    ((XRSubreport)sender).HeightF = 50;
                    ((XRSubreport)sender).ReportSource = new SR_TechData(_tr);
                    ((XtraReport)((SR_TechData)(((XRSubreport)sender).ReportSource))).DataSource = this.DataSource;
                    ((SR_TechData)(((XRSubreport)sender).ReportSource)).parameter_ItemPrev.Value = item; //impostando il parameter passo il filtro ai subreport
                }
                else
                {
                    ((XRSubreport)sender).Visible = false;
                    ((XRSubreport)sender).HeightF = 0;

                    this.Detail.HeightF = 0;
                }
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }
        /// <summary>
        /// metodo per verificare se nascondere l'elenco dei dati tecnici
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        private bool showXrSubreport_TechData(string item)
        {
            // Returns true when any technical-data row of the item has one of the listed codes,
            // compared after trimming and upper-casing.
            bool retVal = false;

            try
            {
                if (FPOffer.DATA_EXCHANGE.XML_TO_DATASET._DataSet_Report.VociPreventiviJif != null)
                {
                    DataView dv = new DataView(FPOffer.DATA_EXCHANGE.XML_TO_DATASET._DataSet_Report.VociPreventiviJif);
                    // As with the variants, the item is compared unquoted, so it must be numeric
                    // text for the filter to parse.
                    dv.RowFilter = "Item = " + item;
                    if (dv != null)
                    {
                        if (dv.Count > 0)
                        {
                            bool first_valid = false;
                            foreach (DataRowView dr in dv)
                            {
                                // A match sets first_valid, but the break in the switch leaves
                                // only the switch; the loop itself stops on the next pass. For
                                // example, codes "xx" and " ug" give true after the second row,
                                // while rows without a listed code give false.
                                if (first_valid)
                                {
                                    retVal = true;
                                    break;
                                }
                                switch (dr["Codice"].ToString().Trim().ToUpper())
                                {
                                    case "TT":
                                    case "UG":
                                    case "APR":
                                    case "RWL":
                                    case "APE":
                                    case "WT":
                                    case "BUR":
                                    case "RP":
                                    case "TL":
                                        first_valid = retVal = true;
                                        break;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }

            return retVal;
        }
        #endregion
        #region FIGURE
        /// <summary>
        /// Runs on each row change and sizes the detail band from the row's figura column, so a row
        /// with no picture takes up a short band.
        /// </summary>
        private void SR_DettaglioVoci_DataSourceRowChanged(object sender, DataSourceRowEventArgs e)
        {
            try
            {
                
                string img = ((System.Data.DataRowView)(this).GetCurrentRow()).Row["figura"].ToString();

                // Without a picture everything is 50 high and the variants start at 50, giving a
                // band of 100 (50 + 50). With a picture the text is 400 and the variants start at
                // 400, giving 450, which matches the 450 picture height.
                if (img.Equals(""))
                {
                    //riduco l'altezza di figura, dati e dettaglio
                    this.Figura.HeightF = 50;
                    this.DTip.HeightF = 50;
                    this.UM.HeightF = 50;
                    this.PrezzoUn.HeightF = 50;
                    this.xrSubreport_VARIANTI.LocationF = new System.Drawing.PointF(0, 50);
                    this.xrSubreport_VARIANTI.HeightF = 50;
                    
                    this.Detail.HeightF = 100;
                }
                else
                {
                    //imposto l'altezza piena di figura, dati e dettaglio
                    this.Figura.HeightF = 450;
                    this.DTip.HeightF = 400;
                    this.UM.HeightF = 400;
                    this.PrezzoUn.HeightF = 400;
                    this.xrSubreport_VARIANTI.LocationF = new System.Drawing.PointF(0, 400);
                    this.xrSubreport_VARIANTI.HeightF = 50;

                    this.Detail.HeightF = 450;
                }

                // When net prices are requested, the price labels are bound to the discounted
                // columns instead. This runs on every row change, so each label keeps one Text
                // binding.
                if (FPOffer.DATA_EXCHANGE.XML_TO_DATASET._prezziNetti.Equals("1"))
                {
                    Utility.Utility.setTextBinding(this.PrezzoUn, "VociPreventivi.PrezzoUnSc");
                    Utility.Utility.setTextBinding(this.xrLabel_PrezzoTotUn, "VociPreventivi.PrezzoTotUnSc");
                    Utility.Utility.setTextBinding(this.xrLabel_PrezzoTot, "VociPreventivi.PrezzoTotSc");
                }
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }
        #endregion
        #endregion
        #region FONT
        /// <summary>
        /// Called last from BeforePrint. It forces the template font family on every label, taking
        /// the size from the header label after setting that label to 12; the page-number and
        /// vertical labels keep their own sizes.
        /// </summary>
        private void setAllFont()
        {
            try
            {
                ///////////////colonne///////////////////
                this.HeaderPageLabel.Font = new Font(_tr.FontModel, 12, FontStyle.Regular);
                // This keeps the size set in setPageFooter and changes only the family and style.
                this.FooterPageNumber.Font = new Font(_tr.FontModel, FooterPageNumber.Font.Size, FontStyle.Regular);

                this.xrLabel_ITEM.Font = new Font(_tr.FontModel, HeaderPageLabel.Font.Size, FontStyle.Regular);
                this.xrLabel_Item1.Font = new Font(_tr.FontModel, HeaderPageLabel.Font.Size, FontStyle.Regular);
                this.xrLabel_DESCRIZIONE_TIPOLOGIA.Font = new Font(_tr.FontModel, HeaderPageLabel.Font.Size, FontStyle.Regular);
                this.xrLabel_QUANTITA.Font = new Font(_tr.FontModel, HeaderPageLabel.Font.Size, FontStyle.Regular);
                this.xrLabel_PREZZO_UNITARIO.Font = new Font(_tr.FontModel, HeaderPageLabel.Font.Size, FontStyle.Regular);
                this.xrLabel_SIMBOLO_VALUTA_1.Font = new Font(_tr.FontModel, HeaderPageLabel.Font.Size, FontStyle.Regular);

                this.DTip.Font = new Font(_tr.FontModel, HeaderPageLabel.Font.Size, FontStyle.Regular);
                // The vertical item label keeps its designer size instead of following the header
                // size.
                this.DESCETICHETTA.Font = new Font(_tr.FontModel, DESCETICHETTA.Font.Size, FontStyle.Regular);
                this.UM.Font = new Font(_tr.FontModel, HeaderPageLabel.Font.Size, FontStyle.Regular);
                this.PrezzoUn.Font = new Font(_tr.FontModel, HeaderPageLabel.Font.Size, FontStyle.Regular);

                this.xrLabel_PREZZO_TOTALE_UNITARIO.Font = new Font(_tr.FontModel, HeaderPageLabel.Font.Size, FontStyle.Regular);                
                this.xrLabel_SIMBOLO_VALUTA_2.Font = new Font(_tr.FontModel, HeaderPageLabel.Font.Size, FontStyle.Regular);
                this.xrLabel_PrezzoTotUn.Font = new Font(_tr.FontModel, HeaderPageLabel.Font.Size, FontStyle.Regular);

                // Only the grand total caption, its currency and its amount are bold; the other
                // column labels stay regular.
                this.xrLabel_PREZZO_TOTALE.Font = new Font(_tr.FontModel, HeaderPageLabel.Font.Size, FontStyle.Bold);
                this.xrLabel_SIMBOLO_VALUTA_3.Font = new Font(_tr.FontModel, HeaderPageLabel.Font.Size, FontStyle.Bold);
                this.xrLabel_PrezzoTot.Font = new Font(_tr.FontModel, HeaderPageLabel.Font.Size, FontStyle.Bold);
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }
        #endregion

        #endregion
    }
}
