/*
 * Builds the economic summary page of an offer print as a DevExpress report bound to the
 * Preventivi table of a DataSet_Report. At print start, the report's BeforePrint handler styles
 * the header, footer, labels and fonts from a TemplateReport and attaches three subreports: a
 * series summary, included extra items and excluded extra items. Each subreport's own BeforePrint
 * then copies this report's DataSource into it and, for the extra-item subreports, a total taken
 * from the current Preventivi row. For each row, DataSourceRowChanged writes the offer number,
 * discount and VAT captions, and hides or moves the discount and VAT rows when they read zero.
 * Every handler catches its own exceptions and logs them through FPDLogError, so a failing step
 * leaves its controls as the designer set them.
 */
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Drawing;
using DevExpress.XtraReports.UI;
using FPOffer.ConnectionUtility;
using FPOffer.DATA_EXCHANGE;
using FPOffer.Translator;
using FPOffer.Utility;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;

namespace FPOffer.Stampa
{
    public class SR_RiepilogoEconomico : DevExpress.XtraReports.UI.XtraReport
    {
        /// <summary>
        /// Template settings that drive every styling step. When it is null, BeforePrint skips all
        /// customization, and the report prints with designer values only.
        /// </summary>
        private TemplateReport _tr;
        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        private DevExpress.XtraReports.UI.PageHeaderBand PageHeader;
        private DevExpress.XtraReports.UI.XRPictureBox Logo;
        private DevExpress.XtraReports.UI.XRLabel HeaderPageLabel;
        private DevExpress.XtraReports.UI.PageFooterBand PageFooter;
        private DevExpress.XtraReports.UI.XRLabel FooterPageNumber;
        private DevExpress.XtraReports.UI.XRSubreport xrSubreport_RIEPILOGO_SERIE;
        private DevExpress.XtraReports.UI.ReportFooterBand ReportFooter;
        private DevExpress.XtraReports.UI.XRSubreport xrSubreport_ALTRE_VOCI;
        private DevExpress.XtraReports.UI.XRLabel xrLabel2;
        /// <summary>
        /// Typed dataset assigned as DataSource in InitializeComponent; its Preventivi table feeds
        /// the data bindings and is handed on to the subreports.
        /// </summary>
        private FPOffer.DATA_EXCHANGE.DataSet_Report dataSet_Report1;
        private DevExpress.XtraReports.UI.XRLabel xrLabel3;
        private DevExpress.XtraReports.UI.XRLabel xrLabel_TOTALE;
        private DevExpress.XtraReports.UI.XRLabel xrLabel_TotImponibile;
        private DevExpress.XtraReports.UI.XRLabel xrLabel_SCONTO;
        private DevExpress.XtraReports.UI.XRLabel xrLabel6;
        private DevExpress.XtraReports.UI.XRLabel xrLabel_TotSc;
        private DevExpress.XtraReports.UI.XRLabel xrLabel_TotGenerale;
        private DevExpress.XtraReports.UI.XRLabel xrLabel_TOTALE_FINALE;
        private DevExpress.XtraReports.UI.XRLabel xrLabel_TotIVA;
        private DevExpress.XtraReports.UI.XRLabel xrLabel_IVA;
        private DevExpress.XtraReports.UI.XRRichText xrRichText_DatiDitta;
        private DevExpress.XtraReports.UI.XRLabel xrLabel1;
        private DevExpress.XtraReports.UI.XRSubreport xrSubreport_ALTRE_VOCI_OPTIONAL;
        private DevExpress.XtraReports.UI.XRLabel xrLabel10;
        private DevExpress.XtraReports.UI.XRLabel xrLabel_IDPREV;
        private DevExpress.XtraReports.UI.XRLabel xrLabel11;
        private DevExpress.XtraReports.UI.XRLabel xrLabel15;
        private DevExpress.XtraReports.UI.XRLabel xrLabel4;
        private DevExpress.XtraReports.UI.XRLabel xrLabel14;
        private DevExpress.XtraReports.UI.XRLabel xrLabel13;
        private DevExpress.XtraReports.UI.XRLabel xrLabel_IDPREV2;
        private DevExpress.XtraReports.UI.XRLabel xrLabel_SIMBOLO_VALUTA_1;
        private DevExpress.XtraReports.UI.XRLabel xrLabel_SIMBOLO_VALUTA_4;
        private DevExpress.XtraReports.UI.XRLabel xrLabel_SIMBOLO_VALUTA_3;
        private DevExpress.XtraReports.UI.XRLabel xrLabel_SIMBOLO_VALUTA_2;
        private DevExpress.XtraReports.UI.XRLabel xrLabel_TOTALE_SCONTATO;
        private DevExpress.XtraReports.UI.XRLabel xrLabel8;
        private DevExpress.XtraReports.UI.XRLabel xrLabel_ScontoApplicato;
        private DevExpress.XtraReports.UI.XRLabel xrLabel_SIMBOLO_VALUTA_5;
        /// <summary>
        /// Designer container released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The template must be stored after InitializeComponent, because the event handlers wired
        /// there read _tr only when printing starts.
        /// </summary>
        public SR_RiepilogoEconomico(TemplateReport tr)
        {
            InitializeComponent();
            _tr = tr;
        }

        /// <summary>
        /// Runs once when printing starts. Its steps run in order: labels and colors, header,
        /// footer, subreports, then fonts. setAllFont comes last, so it overrides the header font
        /// size chosen in setPageHeader.
        /// </summary>
        private void SR_RiepilogoEconomico_BeforePrint(object sender, PrintEventArgs e)
        {
            try
            {
                if (_tr != null)
                {
                    this.setBackColorLabelDetail();
                    this.setPageHeader();
                    this.setPageFooter();
                    this.setAllSubReports();
                    this.setAllFont();

                    // When the global flag _hideEsclusoIva is "1", each total caption is cut
                    // before its first "(" and trimmed. For example, "Totale (abc)" becomes
                    // "Totale". A caption with no "(" is left unchanged.
                    if (XML_TO_DATASET._hideEsclusoIva.Equals("1"))
                    {
                        if (xrLabel_TOTALE.Text.ToUpper().Contains("("))
                            xrLabel_TOTALE.Text = xrLabel_TOTALE.Text.Substring(0, xrLabel_TOTALE.Text.IndexOf("(")).Trim();
                        if (xrLabel_TOTALE_SCONTATO.Text.ToUpper().Contains("("))
                            xrLabel_TOTALE_SCONTATO.Text = xrLabel_TOTALE_SCONTATO.Text.Substring(0, xrLabel_TOTALE_SCONTATO.Text.IndexOf("(")).Trim();
                        if (xrLabel_TOTALE_FINALE.Text.ToUpper().Contains("("))
                            xrLabel_TOTALE_FINALE.Text = xrLabel_TOTALE_FINALE.Text.Substring(0, xrLabel_TOTALE_FINALE.Text.IndexOf("(")).Trim();
                    }
                }
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Creates new subreport instances on every print, each bound to the same template. The
        /// subreport BeforePrint handlers below cast ReportSource to these exact types. If no
        /// source was assigned, the resulting exception is logged and the subreport keeps no data.
        /// </summary>
        private void setAllSubReports()
        {
            try
            {
                this.xrSubreport_RIEPILOGO_SERIE.ReportSource = new SR_RiepilogoSerie(_tr);
                // The same SR_AltreVoci class serves both lists. The Incluse or Escluse argument
                // selects which items it shows.
                this.xrSubreport_ALTRE_VOCI.ReportSource = new SR_AltreVoci(_tr, SR_AltreVoci.TypeOfAltreVoci.Incluse);
                this.xrSubreport_ALTRE_VOCI_OPTIONAL.ReportSource = new SR_AltreVoci(_tr, SR_AltreVoci.TypeOfAltreVoci.Escluse);
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Places the logo and styles the header caption from template values. The logo image comes
        /// from a byte array in the template.
        /// </summary>
        private void setPageHeader()
        {
            try
            {
                if (_tr != null)
                {
                    Size size = new Size();
                    Point point = new Point();

                    Logo.Image = Utility.Utility.getImageFromByteArray(_tr.LogoSP);
                    Logo.BringToFront();

                    // Stored logo sizes and positions are multiplied by 10 before use, with 0 as
                    // the ConnectDB.NZ fallback. For example, a stored width of 5 gives 50 report
                    // units.
                    size.Width = Convert.ToInt32(ConnectDB.NZ(_tr.LogoWidthSP * 10, 0).ToString());
                    size.Height = Convert.ToInt32(ConnectDB.NZ(_tr.LogoHeightSP * 10, 0).ToString());
                    Logo.Size = size;

                    point.X = Convert.ToInt32(ConnectDB.NZ(_tr.LogoLocationXSP * 10, 0).ToString());
                    point.Y = Convert.ToInt32(ConnectDB.NZ(_tr.LogoLocationYSP * 10, 0).ToString());

                    // The template offsets are subtracted, so a stored X of 30 becomes 300 minus
                    // OFFSET_MARGIN_X.
                    point.X = point.X - TemplateReport.OFFSET_MARGIN_X;
                    point.Y = point.Y - TemplateReport.OFFSET_MARGIN_Y;

                    Logo.LocationF = point;

                    // A zero width or height, including the 0 fallback for a missing value, hides
                    // the logo instead of printing an empty box.
                    if (Logo.SizeF.Width == 0 || Logo.SizeF.Height == 0)
                    {
                        Logo.Visible = false;
                    }
                    else
                    {
                        Logo.Visible = true;
                    }

                    // Unlike the logo values, font size, color and position here are used without
                    // the factor of 10. The color is a packed ARGB integer.
                    Font font = new Font(_tr.FontModel, float.Parse(ConnectDB.NZ(_tr.HeaderPageLabelFontSizeSP, 0).ToString()));
                    Color color = Color.FromArgb(int.Parse(ConnectDB.NZ(_tr.HeaderPageLabelForeColorSP, 0).ToString()));
                    Point p = new Point(int.Parse(ConnectDB.NZ(_tr.HeaderPageLabelLocationXSP, 0).ToString()),
                                        int.Parse(ConnectDB.NZ(_tr.HeaderPageLabelLocationYSP, 0).ToString()));

                    HeaderPageLabel.Font = font;
                    HeaderPageLabel.ForeColor = color;
                    // The label is not moved. The configured X and Y become its left and top
                    // padding, shifting the text inside a fixed box.
                    HeaderPageLabel.Padding = new PaddingInfo(p.X, 0, p.Y, 0); //Eseguo un padding invertito per via delle colonne
                    // The caption text is built by XtraReport_Template1 for the TOTALE_OFFERTA
                    // static label, so every page header shows the same text.
                    HeaderPageLabel.Text = XtraReport_Template1.getTextTopHeaderPage(_tr, XtraReport_Template1.DESC_STATIC_LABEL.TOTALE_OFFERTA);
                    HeaderPageLabel.Multiline = true;
                }
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Styles the page-number label, loads the company data rich text, then sets that text's
        /// top padding according to the calling software.
        /// </summary>
        private void setPageFooter()
        {
            try
            {
                Font font = new Font(_tr.FontModel, float.Parse(ConnectDB.NZ(_tr.FooterPageNumberFontSizeSP, 0).ToString()));
                Color color = Color.FromArgb(int.Parse(ConnectDB.NZ(_tr.FooterPageNumberForeColorSP, 0).ToString()));

                FooterPageNumber.Font = font;
                FooterPageNumber.ForeColor = color;
                // The text "0" is only a starting value; FooterPageNumber_PrintOnPage rewrites it
                // on every page.
                FooterPageNumber.Text = "0";

                Font companyFont = new Font(_tr.FontModel, float.Parse(ConnectDB.NZ(_tr.FooterPageCompanyFontSizeSP, 0).ToString()));
                Color companyColor = Color.FromArgb(int.Parse(ConnectDB.NZ(_tr.FooterPageCompanyForeColorSP, 0).ToString()));

                if (_tr != null)
                {
                    // A null RTF leaves the rich text loaded from resources in
                    // InitializeComponent.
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

            // This second try block is separate from the first, so a styling failure above does
            // not stop the padding choice.
            try
            {
                // IdSwCaller is parsed as a SOFTWARE_CHIAMANTE name or number. A number with no
                // named member matches no case here, and the designer padding of 30 stays in
                // place.
                switch ((Utility.Utility.SOFTWARE_CHIAMANTE)Enum.Parse(typeof(Utility.Utility.SOFTWARE_CHIAMANTE), _tr.IdSwCaller.ToString()))
                {
                    case Utility.Utility.SOFTWARE_CHIAMANTE.FP_PRO:
                    case Utility.Utility.SOFTWARE_CHIAMANTE.FP_DEALER_NET:
                        // For FP_PRO and FP_DEALER_NET, the top padding is 40 tenths of a
                        // millimetre when nascondiCover is set and 10 otherwise. MIVEMEX always
                        // uses 30.
                        if (_tr.nascondiCover)
                        {
                            xrRichText_DatiDitta.Padding = new PaddingInfo(0, 0, 40, 0, GraphicsDpi.TenthsOfAMillimeter);
                        }
                        else
                        {
                            xrRichText_DatiDitta.Padding = new PaddingInfo(0, 0, 10, 0, GraphicsDpi.TenthsOfAMillimeter);
                        }
                        break;
                    case Utility.Utility.SOFTWARE_CHIAMANTE.MIVEMEX:
                        xrRichText_DatiDitta.Padding = new PaddingInfo(0, 0, 30, 0, GraphicsDpi.TenthsOfAMillimeter);
                        break;
                }
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Despite the method name, it also writes the currency code, uppercased, into all five
        /// currency-symbol labels before coloring the offer-number bands.
        /// </summary>
        private void setBackColorLabelDetail()
        {
            try
            {
                if (_tr != null)
                {
                    xrLabel_SIMBOLO_VALUTA_1.Text = _tr.Valuta.ToUpper();
                    xrLabel_SIMBOLO_VALUTA_2.Text = _tr.Valuta.ToUpper();
                    xrLabel_SIMBOLO_VALUTA_3.Text = _tr.Valuta.ToUpper();
                    xrLabel_SIMBOLO_VALUTA_4.Text = _tr.Valuta.ToUpper();
                    xrLabel_SIMBOLO_VALUTA_5.Text = _tr.Valuta.ToUpper();

                    // ColorIconSP is matched case-insensitively against seven names, each mapped
                    // to a TemplateReport color applied to both IDPREV labels. Any other name
                    // leaves the designer back color.
                    switch (_tr.ColorIconSP.ToUpper())
                    {
                        case "ARANCIO":
                            xrLabel_IDPREV.BackColor = TemplateReport.ARANCIO;
                            xrLabel_IDPREV2.BackColor = TemplateReport.ARANCIO;

                            break;
                        case "AZZURRO":
                            xrLabel_IDPREV.BackColor = TemplateReport.AZZURRO;
                            xrLabel_IDPREV2.BackColor = TemplateReport.AZZURRO;

                            break;
                        case "GRIGIO_NERO":
                            xrLabel_IDPREV.BackColor = TemplateReport.GRIGIO_NERO;
                            xrLabel_IDPREV2.BackColor = TemplateReport.GRIGIO_NERO;

                            break;
                        case "VERDE":
                            xrLabel_IDPREV.BackColor = TemplateReport.VERDE;
                            xrLabel_IDPREV2.BackColor = TemplateReport.VERDE;

                            break;
                        case "VIOLA":
                            xrLabel_IDPREV.BackColor = TemplateReport.VIOLA;
                            xrLabel_IDPREV2.BackColor = TemplateReport.VIOLA;

                            break;
                        case "MIVEMEX":
                            xrLabel_IDPREV.BackColor = TemplateReport.MIVEMEX;
                            xrLabel_IDPREV2.BackColor = TemplateReport.MIVEMEX;

                            break;
                        case "PERSONAL":
                            xrLabel_IDPREV.BackColor = TemplateReport.PERSONAL;
                            xrLabel_IDPREV2.BackColor = TemplateReport.PERSONAL;

                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Writes "current / total" for each page. One of two schemes applies. Scheme one shows
        /// PageIndex + 1 over PageCount: index 3 of 10 prints "4 / 10". Scheme two shows PageIndex
        /// over PageCount - 2: index 3 of 10 prints "3 / 8". Scheme two numbers the second page as
        /// 1 and leaves two pages out of the total.
        /// </summary>
        private void FooterPageNumber_PrintOnPage(object sender, PrintOnPageEventArgs e)
        {
            try
            {
                switch ((Utility.Utility.SOFTWARE_CHIAMANTE)Enum.Parse(typeof(Utility.Utility.SOFTWARE_CHIAMANTE), _tr.IdSwCaller.ToString()))
                {
                    case Utility.Utility.SOFTWARE_CHIAMANTE.FP_PRO:
                        // FP_PRO uses scheme one only when nascondiCover is set; otherwise it uses
                        // scheme two.
                        if (_tr.nascondiCover)
                        {
                            int page = e.PageIndex + 1;
                            FooterPageNumber.Text = page + " / " + e.PageCount.ToString();
                        }
                        else
                            FooterPageNumber.Text = e.PageIndex.ToString() + " / " + (e.PageCount - 2).ToString();

                        break;
                    case Utility.Utility.SOFTWARE_CHIAMANTE.MIVEMEX:
                    case Utility.Utility.SOFTWARE_CHIAMANTE.FP_DEALER_NET:
                        if (_tr != null)
                        {
                            // MIVEMEX and FP_DEALER_NET choose by the parity of
                            // FKIdReportTypeModel: even model ids use scheme one, odd ids use
                            // scheme two. If _tr is null, the label keeps its earlier text.
                            if (_tr.FKIdReportTypeModel % 2 == 0)
                            {
                                int page = e.PageIndex + 1;
                                FooterPageNumber.Text = page + " / " + e.PageCount.ToString();
                            }
                            else
                                FooterPageNumber.Text = e.PageIndex.ToString() + " / " + (e.PageCount - 2).ToString();
                        }
                        break;
                    // Unparsed-to-a-case callers, including numeric values with no named member,
                    // always use scheme two.
                    default:
                        FooterPageNumber.Text = e.PageIndex.ToString() + " / " + (e.PageCount - 2).ToString();
                        break;
                }
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Hands the whole parent DataSource to the series subreport at the moment it prints, so it
        /// reads the same dataset as this report.
        /// </summary>
        private void xrSubreport_RIEPILOGO_SERIE_BeforePrint(object sender, PrintEventArgs e)
        {
            try
            {
                ((SR_RiepilogoSerie)((XRSubreport)sender).ReportSource).DataSource = this.DataSource;
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Besides sharing the DataSource, this passes the current Preventivi row's TotSpese column
        /// as text into the subreport's total parameter.
        /// </summary>
        private void xrSubreport_ALTRE_VOCI_BeforePrint(object sender, PrintEventArgs e)
        {
            try
            {
                ((SR_AltreVoci)((XRSubreport)sender).ReportSource).DataSource = this.DataSource;
                ((SR_AltreVoci)((XRSubreport)sender).ReportSource).parameter_TotaleAltreVoci.Value = ((DataRowView)this.GetCurrentRow()).Row["TotSpese"].ToString();
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Same as the included-items handler but reads TotSpeseEscluse. This subreport sits in the
        /// ReportFooter, which InitializeComponent sets to print at the page bottom and keep
        /// together.
        /// </summary>
        private void xrSubreport_ALTRE_VOCI_OPTIONAL_BeforePrint(object sender, PrintEventArgs e)
        {
            try
            {
                ((SR_AltreVoci)((XRSubreport)sender).ReportSource).DataSource = this.DataSource;
                ((SR_AltreVoci)((XRSubreport)sender).ReportSource).parameter_TotaleAltreVoci.Value = ((DataRowView)this.GetCurrentRow()).Row["TotSpeseEscluse"].ToString();
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Runs for each Preventivi row and rebuilds the captions from that row. Its label hiding
        /// and moving is never undone, so it carries over to any later rows.
        /// </summary>
        private void SR_RiepilogoEconomico_DataSourceRowChanged(object sender, DataSourceRowEventArgs e)
        {
            try
            {
                // An Ordine value of "1" selects the ID_ConfermaOrdine text; any other value
                // selects ID_PropostaN. IdPrev is then appended after a space.
                xrLabel_IDPREV.Text = (XML_TO_DATASET.getCurrentValueFromTablePreventivi("Ordine").Equals("1") ? LanguageTranslate.LanguageMessage("ID_ConfermaOrdine") : LanguageTranslate.LanguageMessage("ID_PropostaN")) + " " + XML_TO_DATASET.getCurrentValueFromTablePreventivi("IdPrev");

                // Both values always gain a " %" suffix. For example, a Sconto of 10 gives "10 %"
                // and a Sconto of 0 gives "0 %".
                String SCONTO = ((DataRowView)this.GetCurrentRow()).Row["Sconto"].ToString() + " %";
                String IVA = ((DataRowView)this.GetCurrentRow()).Row["Iva"].ToString() + " %";

                xrLabel_SCONTO.Text = LanguageTranslate.LanguageMessage("ID_Sconto") + " " + SCONTO;
                xrLabel_IVA.Text = LanguageTranslate.LanguageMessage("ID_Iva") + " " + IVA;

                // A zero discount hides its caption, currency symbol, applied-discount value,
                // discounted-total row and amount. The VAT and final-total rows are then moved up
                // to fixed Y positions to close the gap.
                if (SCONTO.Equals("") || SCONTO.Equals("0 %"))
                {
                    xrLabel_SCONTO.Visible = false;
                    xrLabel_SIMBOLO_VALUTA_2.Visible = false;
                    xrLabel_ScontoApplicato.Visible = false;
                    xrLabel_TOTALE_SCONTATO.Visible = false;
                    xrLabel_SIMBOLO_VALUTA_5.Visible = false;
                    xrLabel_TotSc.Visible = false;

                    xrLabel_IVA.LocationF = new PointF(xrLabel_IVA.LocationF.X, 332F);
                    xrLabel_SIMBOLO_VALUTA_3.LocationF = new PointF(xrLabel_SIMBOLO_VALUTA_3.LocationF.X, 332F);
                    xrLabel_TotIVA.LocationF = new PointF(xrLabel_TotIVA.LocationF.X, 332F);

                    xrLabel_TOTALE_FINALE.LocationF = new PointF(xrLabel_TOTALE_FINALE.LocationF.X, 417F);
                    xrLabel_SIMBOLO_VALUTA_4.LocationF = new PointF(xrLabel_SIMBOLO_VALUTA_4.LocationF.X, 417F);
                    xrLabel_TotGenerale.LocationF = new PointF(xrLabel_TotGenerale.LocationF.X, 417F);
                }

                // The VAT rows and the final total are hidden only when VAT reads zero and
                // _hideEsclusoIva is "1". Unlike the discount case, nothing is repositioned.
                if ((IVA.Equals("") || IVA.Equals("0 %")) && XML_TO_DATASET._hideEsclusoIva.Equals("1"))
                {
                    xrLabel_IVA.Visible = false;
                    xrLabel_SIMBOLO_VALUTA_3.Visible = false;
                    xrLabel_TotIVA.Visible = false;
                    xrLabel_TOTALE_FINALE.Visible = false;
                    xrLabel_SIMBOLO_VALUTA_4.Visible = false;
                    xrLabel_TotGenerale.Visible = false;
                }

                // Uppercasing runs after all captions are composed, so translated texts and the
                // appended percentages print in capitals.
                xrLabel_IDPREV.Text = xrLabel_IDPREV.Text.ToUpper();
                xrLabel_TOTALE.Text = xrLabel_TOTALE.Text.ToUpper();
                xrLabel_SCONTO.Text = xrLabel_SCONTO.Text.ToUpper();
                xrLabel_TOTALE_SCONTATO.Text = xrLabel_TOTALE_SCONTATO.Text.ToUpper();
                xrLabel_IVA.Text = xrLabel_IVA.Text.ToUpper();
                xrLabel_TOTALE_FINALE.Text = xrLabel_TOTALE_FINALE.Text.ToUpper();
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Swaps every styled label to the template font face and keeps each label's current size.
        /// The header is the exception: it is forced to 12 points regular.
        /// </summary>
        private void setAllFont()
        {
            try
            {
                HeaderPageLabel.Font = new Font(_tr.FontModel, 12, FontStyle.Regular);
                FooterPageNumber.Font = new Font(_tr.FontModel, FooterPageNumber.Font.Size, FontStyle.Regular);

                xrLabel_IDPREV.Font = new Font(_tr.FontModel, xrLabel_IDPREV.Font.Size, FontStyle.Bold);
                xrLabel_IDPREV2.Font = new Font(_tr.FontModel, xrLabel_IDPREV2.Font.Size, FontStyle.Bold);
                // A single space leaves this label blank, so only the back color set in
                // setBackColorLabelDetail shows.
                xrLabel_IDPREV2.Text = " ";

                xrLabel_TOTALE.Font = new Font(_tr.FontModel, xrLabel_TOTALE.Font.Size, FontStyle.Bold);
                xrLabel_SIMBOLO_VALUTA_1.Font = new Font(_tr.FontModel, xrLabel_SIMBOLO_VALUTA_1.Font.Size, FontStyle.Bold);
                xrLabel_TotImponibile.Font = new Font(_tr.FontModel, xrLabel_TotImponibile.Font.Size, FontStyle.Bold);

                xrLabel_SCONTO.Font = new Font(_tr.FontModel, xrLabel_SCONTO.Font.Size, FontStyle.Bold);
                xrLabel_SIMBOLO_VALUTA_2.Font = new Font(_tr.FontModel, xrLabel_SIMBOLO_VALUTA_2.Font.Size, FontStyle.Bold);
                xrLabel_TotSc.Font = new Font(_tr.FontModel, xrLabel_TotSc.Font.Size, FontStyle.Bold);

                xrLabel_TOTALE_SCONTATO.Font = new Font(_tr.FontModel, xrLabel_SCONTO.Font.Size, FontStyle.Bold);
                xrLabel_SIMBOLO_VALUTA_5.Font = new Font(_tr.FontModel, xrLabel_SIMBOLO_VALUTA_2.Font.Size, FontStyle.Bold);
                xrLabel_TotSc.Font = new Font(_tr.FontModel, xrLabel_TotSc.Font.Size, FontStyle.Bold);

                xrLabel_IVA.Font = new Font(_tr.FontModel, xrLabel_IVA.Font.Size, FontStyle.Bold);
                xrLabel_SIMBOLO_VALUTA_3.Font = new Font(_tr.FontModel, xrLabel_SIMBOLO_VALUTA_3.Font.Size, FontStyle.Bold);
                xrLabel_TotIVA.Font = new Font(_tr.FontModel, xrLabel_TotIVA.Font.Size, FontStyle.Bold);

                xrLabel_TOTALE_FINALE.Font = new Font(_tr.FontModel, xrLabel_TOTALE_FINALE.Font.Size, FontStyle.Bold);
                xrLabel_SIMBOLO_VALUTA_4.Font = new Font(_tr.FontModel, xrLabel_SIMBOLO_VALUTA_4.Font.Size, FontStyle.Bold);
                xrLabel_TotGenerale.Font = new Font(_tr.FontModel, xrLabel_TotGenerale.Font.Size, FontStyle.Bold);
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Standard designer dispose. It releases components only when disposing is true, then
        /// defers to the base report.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-built layout. It binds the total labels to Preventivi columns, sets Preventivi
        /// as the DataMember over dataSet_Report1 and wires the BeforePrint, PrintOnPage and
        /// DataSourceRowChanged handlers above. Most positions and texts come from the resource
        /// file. Padding values use 254 dpi, that is tenths of a millimetre.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SR_RiepilogoEconomico));
            this.Detail = new DevExpress.XtraReports.UI.DetailBand();
            this.xrLabel8 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel_ScontoApplicato = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel_SIMBOLO_VALUTA_5 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel_TOTALE_SCONTATO = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel_SIMBOLO_VALUTA_4 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel_SIMBOLO_VALUTA_3 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel_SIMBOLO_VALUTA_2 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel_SIMBOLO_VALUTA_1 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel1 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrSubreport_RIEPILOGO_SERIE = new DevExpress.XtraReports.UI.XRSubreport();
            this.xrSubreport_ALTRE_VOCI = new DevExpress.XtraReports.UI.XRSubreport();
            this.xrLabel3 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel6 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel_TOTALE_FINALE = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel_TotGenerale = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel_IVA = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel15 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel_TotIVA = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel_SCONTO = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel4 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel_TotSc = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel_TOTALE = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel14 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel_TotImponibile = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel11 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel2 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel_IDPREV2 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel_IDPREV = new DevExpress.XtraReports.UI.XRLabel();
            this.TopMargin = new DevExpress.XtraReports.UI.TopMarginBand();
            this.BottomMargin = new DevExpress.XtraReports.UI.BottomMarginBand();
            this.PageHeader = new DevExpress.XtraReports.UI.PageHeaderBand();
            this.Logo = new DevExpress.XtraReports.UI.XRPictureBox();
            this.HeaderPageLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.PageFooter = new DevExpress.XtraReports.UI.PageFooterBand();
            this.xrRichText_DatiDitta = new DevExpress.XtraReports.UI.XRRichText();
            this.FooterPageNumber = new DevExpress.XtraReports.UI.XRLabel();
            this.ReportFooter = new DevExpress.XtraReports.UI.ReportFooterBand();
            this.xrLabel10 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrSubreport_ALTRE_VOCI_OPTIONAL = new DevExpress.XtraReports.UI.XRSubreport();
            this.xrLabel13 = new DevExpress.XtraReports.UI.XRLabel();
            this.dataSet_Report1 = new FPOffer.DATA_EXCHANGE.DataSet_Report();
            ((System.ComponentModel.ISupportInitialize)(this.xrRichText_DatiDitta)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSet_Report1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // Detail
            // 
            this.Detail.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrLabel8,
            this.xrLabel_ScontoApplicato,
            this.xrLabel_SIMBOLO_VALUTA_5,
            this.xrLabel_TOTALE_SCONTATO,
            this.xrLabel_SIMBOLO_VALUTA_4,
            this.xrLabel_SIMBOLO_VALUTA_3,
            this.xrLabel_SIMBOLO_VALUTA_2,
            this.xrLabel_SIMBOLO_VALUTA_1,
            this.xrLabel1,
            this.xrSubreport_RIEPILOGO_SERIE,
            this.xrSubreport_ALTRE_VOCI,
            this.xrLabel3,
            this.xrLabel6,
            this.xrLabel_TOTALE_FINALE,
            this.xrLabel_TotGenerale,
            this.xrLabel_IVA,
            this.xrLabel15,
            this.xrLabel_TotIVA,
            this.xrLabel_SCONTO,
            this.xrLabel4,
            this.xrLabel_TotSc,
            this.xrLabel_TOTALE,
            this.xrLabel14,
            this.xrLabel_TotImponibile,
            this.xrLabel11,
            this.xrLabel2,
            this.xrLabel_IDPREV2,
            this.xrLabel_IDPREV});
            resources.ApplyResources(this.Detail, "Detail");
            this.Detail.Name = "Detail";
            this.Detail.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 254F);
            // 
            // xrLabel8
            // 
            resources.ApplyResources(this.xrLabel8, "xrLabel8");
            this.xrLabel8.Name = "xrLabel8";
            this.xrLabel8.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            // 
            // xrLabel_ScontoApplicato
            // 
            resources.ApplyResources(this.xrLabel_ScontoApplicato, "xrLabel_ScontoApplicato");
            this.xrLabel_ScontoApplicato.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "Preventivi.ScontoApplicato")});
            this.xrLabel_ScontoApplicato.Name = "xrLabel_ScontoApplicato";
            this.xrLabel_ScontoApplicato.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 5, 5, 254F);
            this.xrLabel_ScontoApplicato.StylePriority.UseBackColor = false;
            this.xrLabel_ScontoApplicato.StylePriority.UseFont = false;
            this.xrLabel_ScontoApplicato.StylePriority.UseForeColor = false;
            this.xrLabel_ScontoApplicato.StylePriority.UsePadding = false;
            this.xrLabel_ScontoApplicato.StylePriority.UseTextAlignment = false;
            // 
            // xrLabel_SIMBOLO_VALUTA_5
            // 
            resources.ApplyResources(this.xrLabel_SIMBOLO_VALUTA_5, "xrLabel_SIMBOLO_VALUTA_5");
            this.xrLabel_SIMBOLO_VALUTA_5.Name = "xrLabel_SIMBOLO_VALUTA_5";
            this.xrLabel_SIMBOLO_VALUTA_5.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 5, 5, 254F);
            this.xrLabel_SIMBOLO_VALUTA_5.StylePriority.UseBackColor = false;
            this.xrLabel_SIMBOLO_VALUTA_5.StylePriority.UseFont = false;
            this.xrLabel_SIMBOLO_VALUTA_5.StylePriority.UseForeColor = false;
            this.xrLabel_SIMBOLO_VALUTA_5.StylePriority.UsePadding = false;
            this.xrLabel_SIMBOLO_VALUTA_5.StylePriority.UseTextAlignment = false;
            // 
            // xrLabel_TOTALE_SCONTATO
            // 
            resources.ApplyResources(this.xrLabel_TOTALE_SCONTATO, "xrLabel_TOTALE_SCONTATO");
            this.xrLabel_TOTALE_SCONTATO.Name = "xrLabel_TOTALE_SCONTATO";
            this.xrLabel_TOTALE_SCONTATO.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 5, 5, 254F);
            this.xrLabel_TOTALE_SCONTATO.StylePriority.UseBackColor = false;
            this.xrLabel_TOTALE_SCONTATO.StylePriority.UseFont = false;
            this.xrLabel_TOTALE_SCONTATO.StylePriority.UseForeColor = false;
            this.xrLabel_TOTALE_SCONTATO.StylePriority.UsePadding = false;
            this.xrLabel_TOTALE_SCONTATO.StylePriority.UseTextAlignment = false;
            // 
            // xrLabel_SIMBOLO_VALUTA_4
            // 
            resources.ApplyResources(this.xrLabel_SIMBOLO_VALUTA_4, "xrLabel_SIMBOLO_VALUTA_4");
            this.xrLabel_SIMBOLO_VALUTA_4.Name = "xrLabel_SIMBOLO_VALUTA_4";
            this.xrLabel_SIMBOLO_VALUTA_4.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 5, 5, 254F);
            this.xrLabel_SIMBOLO_VALUTA_4.StylePriority.UseBackColor = false;
            this.xrLabel_SIMBOLO_VALUTA_4.StylePriority.UseFont = false;
            this.xrLabel_SIMBOLO_VALUTA_4.StylePriority.UseForeColor = false;
            this.xrLabel_SIMBOLO_VALUTA_4.StylePriority.UsePadding = false;
            this.xrLabel_SIMBOLO_VALUTA_4.StylePriority.UseTextAlignment = false;
            // 
            // xrLabel_SIMBOLO_VALUTA_3
            // 
            resources.ApplyResources(this.xrLabel_SIMBOLO_VALUTA_3, "xrLabel_SIMBOLO_VALUTA_3");
            this.xrLabel_SIMBOLO_VALUTA_3.Name = "xrLabel_SIMBOLO_VALUTA_3";
            this.xrLabel_SIMBOLO_VALUTA_3.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 5, 5, 254F);
            this.xrLabel_SIMBOLO_VALUTA_3.StylePriority.UseBackColor = false;
            this.xrLabel_SIMBOLO_VALUTA_3.StylePriority.UseFont = false;
            this.xrLabel_SIMBOLO_VALUTA_3.StylePriority.UseForeColor = false;
            this.xrLabel_SIMBOLO_VALUTA_3.StylePriority.UsePadding = false;
            this.xrLabel_SIMBOLO_VALUTA_3.StylePriority.UseTextAlignment = false;
            // 
            // xrLabel_SIMBOLO_VALUTA_2
            // 
            resources.ApplyResources(this.xrLabel_SIMBOLO_VALUTA_2, "xrLabel_SIMBOLO_VALUTA_2");
            this.xrLabel_SIMBOLO_VALUTA_2.Name = "xrLabel_SIMBOLO_VALUTA_2";
            this.xrLabel_SIMBOLO_VALUTA_2.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 5, 5, 254F);
            this.xrLabel_SIMBOLO_VALUTA_2.StylePriority.UseBackColor = false;
            this.xrLabel_SIMBOLO_VALUTA_2.StylePriority.UseFont = false;
            this.xrLabel_SIMBOLO_VALUTA_2.StylePriority.UseForeColor = false;
            this.xrLabel_SIMBOLO_VALUTA_2.StylePriority.UsePadding = false;
            this.xrLabel_SIMBOLO_VALUTA_2.StylePriority.UseTextAlignment = false;
            // 
            // xrLabel_SIMBOLO_VALUTA_1
            // 
            resources.ApplyResources(this.xrLabel_SIMBOLO_VALUTA_1, "xrLabel_SIMBOLO_VALUTA_1");
            this.xrLabel_SIMBOLO_VALUTA_1.Name = "xrLabel_SIMBOLO_VALUTA_1";
            this.xrLabel_SIMBOLO_VALUTA_1.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 5, 5, 254F);
            this.xrLabel_SIMBOLO_VALUTA_1.StylePriority.UseBackColor = false;
            this.xrLabel_SIMBOLO_VALUTA_1.StylePriority.UseFont = false;
            this.xrLabel_SIMBOLO_VALUTA_1.StylePriority.UseForeColor = false;
            this.xrLabel_SIMBOLO_VALUTA_1.StylePriority.UsePadding = false;
            this.xrLabel_SIMBOLO_VALUTA_1.StylePriority.UseTextAlignment = false;
            // 
            // xrLabel1
            // 
            resources.ApplyResources(this.xrLabel1, "xrLabel1");
            this.xrLabel1.Name = "xrLabel1";
            this.xrLabel1.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            // 
            // xrSubreport_RIEPILOGO_SERIE
            // 
            resources.ApplyResources(this.xrSubreport_RIEPILOGO_SERIE, "xrSubreport_RIEPILOGO_SERIE");
            this.xrSubreport_RIEPILOGO_SERIE.Name = "xrSubreport_RIEPILOGO_SERIE";
            this.xrSubreport_RIEPILOGO_SERIE.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.xrSubreport_RIEPILOGO_SERIE_BeforePrint);
            // 
            // xrSubreport_ALTRE_VOCI
            // 
            resources.ApplyResources(this.xrSubreport_ALTRE_VOCI, "xrSubreport_ALTRE_VOCI");
            this.xrSubreport_ALTRE_VOCI.Name = "xrSubreport_ALTRE_VOCI";
            this.xrSubreport_ALTRE_VOCI.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.xrSubreport_ALTRE_VOCI_BeforePrint);
            // 
            // xrLabel3
            // 
            resources.ApplyResources(this.xrLabel3, "xrLabel3");
            this.xrLabel3.Name = "xrLabel3";
            this.xrLabel3.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            // 
            // xrLabel6
            // 
            resources.ApplyResources(this.xrLabel6, "xrLabel6");
            this.xrLabel6.Name = "xrLabel6";
            this.xrLabel6.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            // 
            // xrLabel_TOTALE_FINALE
            // 
            resources.ApplyResources(this.xrLabel_TOTALE_FINALE, "xrLabel_TOTALE_FINALE");
            this.xrLabel_TOTALE_FINALE.Name = "xrLabel_TOTALE_FINALE";
            this.xrLabel_TOTALE_FINALE.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 5, 5, 254F);
            this.xrLabel_TOTALE_FINALE.StylePriority.UseBackColor = false;
            this.xrLabel_TOTALE_FINALE.StylePriority.UseFont = false;
            this.xrLabel_TOTALE_FINALE.StylePriority.UseForeColor = false;
            this.xrLabel_TOTALE_FINALE.StylePriority.UsePadding = false;
            this.xrLabel_TOTALE_FINALE.StylePriority.UseTextAlignment = false;
            // 
            // xrLabel_TotGenerale
            // 
            resources.ApplyResources(this.xrLabel_TotGenerale, "xrLabel_TotGenerale");
            this.xrLabel_TotGenerale.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "Preventivi.TotGenerale")});
            this.xrLabel_TotGenerale.Name = "xrLabel_TotGenerale";
            this.xrLabel_TotGenerale.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 5, 5, 254F);
            this.xrLabel_TotGenerale.StylePriority.UseBackColor = false;
            this.xrLabel_TotGenerale.StylePriority.UseFont = false;
            this.xrLabel_TotGenerale.StylePriority.UseForeColor = false;
            this.xrLabel_TotGenerale.StylePriority.UsePadding = false;
            this.xrLabel_TotGenerale.StylePriority.UseTextAlignment = false;
            // 
            // xrLabel_IVA
            // 
            resources.ApplyResources(this.xrLabel_IVA, "xrLabel_IVA");
            this.xrLabel_IVA.Name = "xrLabel_IVA";
            this.xrLabel_IVA.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 5, 5, 254F);
            this.xrLabel_IVA.StylePriority.UseBackColor = false;
            this.xrLabel_IVA.StylePriority.UseFont = false;
            this.xrLabel_IVA.StylePriority.UseForeColor = false;
            this.xrLabel_IVA.StylePriority.UsePadding = false;
            this.xrLabel_IVA.StylePriority.UseTextAlignment = false;
            // 
            // xrLabel15
            // 
            resources.ApplyResources(this.xrLabel15, "xrLabel15");
            this.xrLabel15.Name = "xrLabel15";
            this.xrLabel15.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            // 
            // xrLabel_TotIVA
            // 
            resources.ApplyResources(this.xrLabel_TotIVA, "xrLabel_TotIVA");
            this.xrLabel_TotIVA.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "Preventivi.TotIVA")});
            this.xrLabel_TotIVA.Name = "xrLabel_TotIVA";
            this.xrLabel_TotIVA.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 5, 5, 254F);
            this.xrLabel_TotIVA.StylePriority.UseBackColor = false;
            this.xrLabel_TotIVA.StylePriority.UseFont = false;
            this.xrLabel_TotIVA.StylePriority.UseForeColor = false;
            this.xrLabel_TotIVA.StylePriority.UsePadding = false;
            this.xrLabel_TotIVA.StylePriority.UseTextAlignment = false;
            // 
            // xrLabel_SCONTO
            // 
            resources.ApplyResources(this.xrLabel_SCONTO, "xrLabel_SCONTO");
            this.xrLabel_SCONTO.Name = "xrLabel_SCONTO";
            this.xrLabel_SCONTO.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 5, 5, 254F);
            this.xrLabel_SCONTO.StylePriority.UseBackColor = false;
            this.xrLabel_SCONTO.StylePriority.UseFont = false;
            this.xrLabel_SCONTO.StylePriority.UseForeColor = false;
            this.xrLabel_SCONTO.StylePriority.UsePadding = false;
            this.xrLabel_SCONTO.StylePriority.UseTextAlignment = false;
            // 
            // xrLabel4
            // 
            resources.ApplyResources(this.xrLabel4, "xrLabel4");
            this.xrLabel4.Name = "xrLabel4";
            this.xrLabel4.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            // 
            // xrLabel_TotSc
            // 
            resources.ApplyResources(this.xrLabel_TotSc, "xrLabel_TotSc");
            this.xrLabel_TotSc.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "Preventivi.TotSc")});
            this.xrLabel_TotSc.Name = "xrLabel_TotSc";
            this.xrLabel_TotSc.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 5, 5, 254F);
            this.xrLabel_TotSc.StylePriority.UseBackColor = false;
            this.xrLabel_TotSc.StylePriority.UseFont = false;
            this.xrLabel_TotSc.StylePriority.UseForeColor = false;
            this.xrLabel_TotSc.StylePriority.UsePadding = false;
            this.xrLabel_TotSc.StylePriority.UseTextAlignment = false;
            // 
            // xrLabel_TOTALE
            // 
            resources.ApplyResources(this.xrLabel_TOTALE, "xrLabel_TOTALE");
            this.xrLabel_TOTALE.Name = "xrLabel_TOTALE";
            this.xrLabel_TOTALE.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 5, 5, 254F);
            this.xrLabel_TOTALE.StylePriority.UseBackColor = false;
            this.xrLabel_TOTALE.StylePriority.UseFont = false;
            this.xrLabel_TOTALE.StylePriority.UseForeColor = false;
            this.xrLabel_TOTALE.StylePriority.UsePadding = false;
            this.xrLabel_TOTALE.StylePriority.UseTextAlignment = false;
            // 
            // xrLabel14
            // 
            resources.ApplyResources(this.xrLabel14, "xrLabel14");
            this.xrLabel14.Name = "xrLabel14";
            this.xrLabel14.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            // 
            // xrLabel_TotImponibile
            // 
            resources.ApplyResources(this.xrLabel_TotImponibile, "xrLabel_TotImponibile");
            this.xrLabel_TotImponibile.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "Preventivi.TotImponibile")});
            this.xrLabel_TotImponibile.Name = "xrLabel_TotImponibile";
            this.xrLabel_TotImponibile.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 5, 5, 254F);
            this.xrLabel_TotImponibile.StylePriority.UseBackColor = false;
            this.xrLabel_TotImponibile.StylePriority.UseFont = false;
            this.xrLabel_TotImponibile.StylePriority.UseForeColor = false;
            this.xrLabel_TotImponibile.StylePriority.UsePadding = false;
            this.xrLabel_TotImponibile.StylePriority.UseTextAlignment = false;
            // 
            // xrLabel11
            // 
            resources.ApplyResources(this.xrLabel11, "xrLabel11");
            this.xrLabel11.Name = "xrLabel11";
            this.xrLabel11.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.xrLabel11.StylePriority.UseTextAlignment = false;
            // 
            // xrLabel2
            // 
            resources.ApplyResources(this.xrLabel2, "xrLabel2");
            this.xrLabel2.Name = "xrLabel2";
            this.xrLabel2.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            // 
            // xrLabel_IDPREV2
            // 
            resources.ApplyResources(this.xrLabel_IDPREV2, "xrLabel_IDPREV2");
            this.xrLabel_IDPREV2.Name = "xrLabel_IDPREV2";
            this.xrLabel_IDPREV2.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 5, 5, 254F);
            this.xrLabel_IDPREV2.StylePriority.UseBackColor = false;
            this.xrLabel_IDPREV2.StylePriority.UseFont = false;
            this.xrLabel_IDPREV2.StylePriority.UsePadding = false;
            // 
            // xrLabel_IDPREV
            // 
            resources.ApplyResources(this.xrLabel_IDPREV, "xrLabel_IDPREV");
            this.xrLabel_IDPREV.Name = "xrLabel_IDPREV";
            this.xrLabel_IDPREV.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 5, 5, 254F);
            this.xrLabel_IDPREV.StylePriority.UseBackColor = false;
            this.xrLabel_IDPREV.StylePriority.UseFont = false;
            this.xrLabel_IDPREV.StylePriority.UseForeColor = false;
            this.xrLabel_IDPREV.StylePriority.UsePadding = false;
            this.xrLabel_IDPREV.StylePriority.UseTextAlignment = false;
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
            this.HeaderPageLabel.StylePriority.UsePadding = false;
            // 
            // PageFooter
            // 
            this.PageFooter.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrRichText_DatiDitta,
            this.FooterPageNumber});
            resources.ApplyResources(this.PageFooter, "PageFooter");
            this.PageFooter.Name = "PageFooter";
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
            this.FooterPageNumber.StylePriority.UseTextAlignment = false;
            this.FooterPageNumber.PrintOnPage += new DevExpress.XtraReports.UI.PrintOnPageEventHandler(this.FooterPageNumber_PrintOnPage);
            // 
            // ReportFooter
            // 
            this.ReportFooter.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrLabel10,
            this.xrSubreport_ALTRE_VOCI_OPTIONAL,
            this.xrLabel13});
            resources.ApplyResources(this.ReportFooter, "ReportFooter");
            this.ReportFooter.KeepTogether = true;
            this.ReportFooter.Name = "ReportFooter";
            this.ReportFooter.PrintAtBottom = true;
            // 
            // xrLabel10
            // 
            resources.ApplyResources(this.xrLabel10, "xrLabel10");
            this.xrLabel10.Name = "xrLabel10";
            this.xrLabel10.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            // 
            // xrSubreport_ALTRE_VOCI_OPTIONAL
            // 
            resources.ApplyResources(this.xrSubreport_ALTRE_VOCI_OPTIONAL, "xrSubreport_ALTRE_VOCI_OPTIONAL");
            this.xrSubreport_ALTRE_VOCI_OPTIONAL.Name = "xrSubreport_ALTRE_VOCI_OPTIONAL";
            this.xrSubreport_ALTRE_VOCI_OPTIONAL.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.xrSubreport_ALTRE_VOCI_OPTIONAL_BeforePrint);
            // 
            // xrLabel13
            // 
            resources.ApplyResources(this.xrLabel13, "xrLabel13");
            this.xrLabel13.Name = "xrLabel13";
            this.xrLabel13.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            // 
            // dataSet_Report1
            // 
            this.dataSet_Report1.DataSetName = "DataSet_Report";
            this.dataSet_Report1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // SR_RiepilogoEconomico
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detail,
            this.TopMargin,
            this.BottomMargin,
            this.PageHeader,
            this.PageFooter,
            this.ReportFooter});
            this.DataMember = "Preventivi";
            this.DataSource = this.dataSet_Report1;
            resources.ApplyResources(this, "$this");
            this.Version = "15.1";
            this.DataSourceRowChanged += new DevExpress.XtraReports.UI.DataSourceRowEventHandler(this.SR_RiepilogoEconomico_DataSourceRowChanged);
            this.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.SR_RiepilogoEconomico_BeforePrint);
            ((System.ComponentModel.ISupportInitialize)(this.xrRichText_DatiDitta)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSet_Report1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
    }
}
