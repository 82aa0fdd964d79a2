/*
 * Prints the economic summary page of an offer as a DevExpress report bound to the "Preventivi"
 * table of a DataSet_Report. The constructor builds the designer layout and stores a
 * TemplateReport. The report's BeforePrint applies that template's logo, header, currency, colours
 * and company text, then runs setAllFont last so its fonts replace earlier ones. The same step
 * creates four subreports; each subreport's own BeforePrint later hides it, or hands it the
 * parent's data source plus a total from the current Preventivi row. When the current row changes,
 * the discount and net-price flags hide total rows and shift the remaining labels, and page
 * numbers are written page by page in PrintOnPage.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using DevExpress.XtraReports.UI;
using DevExpress.Utils;

namespace FPOffer.Stampa {
    /// <summary>
    /// Settings come from the TemplateReport given to the constructor and data from DataSource,
    /// which defaults to the designer dataset assigned in InitializeComponent.
    /// </summary>
    public class SR_RiepilogoEconomicoMivemex : DevExpress.XtraReports.UI.XtraReport {
        /// <summary>
        /// Template read during printing; when null, BeforePrint skips all setup and the footer
        /// numbering keeps its fallback format.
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
        private DevExpress.XtraReports.UI.XRLabel xrLabel2;
        /// <summary>
        /// Designer dataset set as the default DataSource; the subreport handlers only fill their
        /// subreports when DataSource is exactly this type.
        /// </summary>
        private FPOffer.DATA_EXCHANGE.DataSet_Report dataSet_Report1;
        private DevExpress.XtraReports.UI.XRLabel xrLabel3;
        private DevExpress.XtraReports.UI.XRLabel xrLabel_TOTALE;
        private DevExpress.XtraReports.UI.XRLabel Totale;
        private DevExpress.XtraReports.UI.XRLabel xrLabel_SCONTO;
        private DevExpress.XtraReports.UI.XRLabel xrLabel6;
        private DevExpress.XtraReports.UI.XRLabel xrLabel_TotSc;
        private DevExpress.XtraReports.UI.XRLabel xrLabel_TotGenerale;
        private DevExpress.XtraReports.UI.XRLabel xrLabel_TOTALE_FINALE;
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
        private DevExpress.XtraReports.UI.XRLabel xrLabel9;
        private DevExpress.XtraReports.UI.XRLabel xrLabel_TotDocumento;
        private DevExpress.XtraReports.UI.XRLabel xrLabel_TOT_DOCUMENTO;
        private DevExpress.XtraReports.UI.XRSubreport xrSubreport_ALTRE_VOCI_MIVEMEX;
        private DevExpress.XtraReports.UI.XRLabel xrLabel_SIMBOLO_VALUTA_1;
        private DevExpress.XtraReports.UI.XRLabel xrLabel_SIMBOLO_VALUTA_2;
        private DevExpress.XtraReports.UI.XRLabel xrLabel_SIMBOLO_VALUTA_3;
        private DevExpress.XtraReports.UI.XRLabel xrLabel_SIMBOLO_VALUTA_4;
        private DevExpress.XtraReports.UI.XRLabel xrLabel5;
        private DevExpress.XtraReports.UI.XRSubreport xrSubreport_IVA;
        /// <summary>
        /// Disposed in Dispose when not null; InitializeComponent never assigns it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// InitializeComponent must run first so every control exists; the template is only stored
        /// here and is first used in BeforePrint.
        /// </summary>
        public SR_RiepilogoEconomicoMivemex(TemplateReport tr) {
            InitializeComponent();
            _tr = tr;
        }

        /// <summary>
        /// Order matters: setAllSubReports creates the instances that the subreport BeforePrint
        /// handlers cast, and setAllFont comes after setPageHeader so its fixed header font
        /// replaces the template size set there.
        /// </summary>
        private void SR_RiepilogoEconomico_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e) {
            try {
                if (_tr != null) {
                    setBackColorLabelDetail();
                    setPageHeader();
                    setPageFooter();
                    setAllSubReports();
                    setAllFont();
                }
            } catch (Exception ex) {
                // Exceptions are logged and swallowed, so printing goes on with whatever settings
                // were applied before the failure.
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }
        
        /// <summary>
        /// Both other-items subreports use the same class, told apart only by TypeOfAltreVoci; the
        /// handlers below cast ReportSource to these exact types, so a type changed here needs the
        /// matching cast changed too.
        /// </summary>
        private void setAllSubReports() {
            try {
                this.xrSubreport_RIEPILOGO_SERIE.ReportSource = new SR_RiepilogoSerie(_tr);
                this.xrSubreport_ALTRE_VOCI_MIVEMEX.ReportSource = new SR_AltreVociMivemex(_tr, SR_AltreVociMivemex.TypeOfAltreVoci.Incluse);
                this.xrSubreport_ALTRE_VOCI_OPTIONAL.ReportSource = new SR_AltreVociMivemex(_tr, SR_AltreVociMivemex.TypeOfAltreVoci.Escluse);
                this.xrSubreport_IVA.ReportSource = new SR_IVA_Mivemex(_tr);
            } catch (Exception ex) {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        private void setPageHeader() {
            try {
                if (_tr != null) {
                    System.Drawing.Size size = new System.Drawing.Size();
                    System.Drawing.Point point = new System.Drawing.Point();
                    // Logo 
                    this.Logo.Image = Utility.Utility.getImageFromByteArray(_tr.LogoSP);
                    this.Logo.BringToFront();
                    // Stored logo sizes are multiplied by 10 before conversion to int, after
                    // passing through NZ with a fallback of 0; a stored width of 25 becomes 250
                    // report units.
                    size.Width = Convert.ToInt32((ConnectionUtility.ConnectDB.NZ(_tr.LogoWidthSP * 10d, 0)).ToString());
                    size.Height = Convert.ToInt32((ConnectionUtility.ConnectDB.NZ(_tr.LogoHeightSP * 10d, 0)).ToString());
                    this.Logo.Size = size;
                    point.X = Convert.ToInt32((ConnectionUtility.ConnectDB.NZ(_tr.LogoLocationXSP * 10d, 0)).ToString());
                    point.Y = Convert.ToInt32((ConnectionUtility.ConnectDB.NZ(_tr.LogoLocationYSP * 10d, 0)).ToString());
                    // The template margin offsets are subtracted from the scaled position, so a
                    // scaled X of 300 with an offset of 50 puts the logo at 250 inside the header
                    // band.
                    point.X = point.X - TemplateReport.OFFSET_MARGIN_X;
                    point.Y = point.Y - TemplateReport.OFFSET_MARGIN_Y;
                    this.Logo.LocationF = point;
                    // A zero width or height, as when the template has no logo size, hides the
                    // picture box instead of printing an empty frame.
                    if (this.Logo.SizeF.Width == 0 || this.Logo.SizeF.Height == 0) {
                        this.Logo.Visible = false;
                    } else {
                        this.Logo.Visible = true;
                    }
                    // Testo in alto
                    System.Drawing.Font _font = new System.Drawing.Font(_tr.FontModel, float.Parse(ConnectionUtility.ConnectDB.NZ(_tr.HeaderPageLabelFontSizeSP, 0).ToString()));
                    System.Drawing.Color _color = System.Drawing.Color.FromArgb(Int32.Parse(ConnectionUtility.ConnectDB.NZ(_tr.HeaderPageLabelForeColorSP, 0).ToString()));
                    System.Drawing.Point _point = new System.Drawing.Point(Int32.Parse(ConnectionUtility.ConnectDB.NZ(_tr.HeaderPageLabelLocationXSP, 0).ToString()), Int32.Parse(ConnectionUtility.ConnectDB.NZ(_tr.HeaderPageLabelLocationYSP, 0).ToString()));
                    // The web build prints the header two points smaller, so a template size of 12
                    // becomes 10.
                    if (Program._IS_WEB_APPLICATION) {
                        _font = new System.Drawing.Font(_tr.FontModel, float.Parse(ConnectionUtility.ConnectDB.NZ(_tr.HeaderPageLabelFontSizeSP, 0).ToString()) - 2);
                    }
                    this.HeaderPageLabel.Font = _font;
                    this.HeaderPageLabel.ForeColor = _color;
                    // PaddingInfo takes left, right, top, bottom, so the template X and Y shift
                    // the text through left and top padding instead of moving the label.
                    this.HeaderPageLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(_point.X, 0, _point.Y, 0);
                    this.HeaderPageLabel.Text = XtraReport_Template1.getTextTopHeaderPage(_tr, XtraReport_Template1.DESC_STATIC_LABEL.TOTALE_OFFERTA);
                    this.HeaderPageLabel.Multiline = true;
                }
            } catch (Exception ex) {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        private void setPageFooter() {
            try {
                System.Drawing.Font _fontPageNumber = new System.Drawing.Font(_tr.FontModel, float.Parse(ConnectionUtility.ConnectDB.NZ(_tr.FooterPageNumberFontSizeSP, 0).ToString()));
                System.Drawing.Color _colorPageNumber = System.Drawing.Color.FromArgb(Int32.Parse(ConnectionUtility.ConnectDB.NZ(_tr.FooterPageNumberForeColorSP, 0).ToString()));
                this.FooterPageNumber.Font = _fontPageNumber;
                this.FooterPageNumber.ForeColor = _colorPageNumber;
                // Placeholder only; FooterPageNumber_PrintOnPage rewrites this text on every page.
                this.FooterPageNumber.Text = "0";
                /**** DATI DITTA ***/
                System.Drawing.Font _fontCompanyInfo = new System.Drawing.Font(_tr.FontModel, float.Parse(ConnectionUtility.ConnectDB.NZ(_tr.FooterPageCompanyFontSizeSP, 0).ToString()));
                System.Drawing.Color _colorCompanyInfo = System.Drawing.Color.FromArgb(Int32.Parse(ConnectionUtility.ConnectDB.NZ(_tr.FooterPageCompanyForeColorSP, 0).ToString()));
                if (_tr != null) {
                    // The template's company RTF replaces the resource RTF loaded in
                    // InitializeComponent only when present; otherwise the resource text prints.
                    if (_tr.DatiDittaRTF != null) {
                        this.xrRichText_DatiDitta.Rtf = _tr.DatiDittaRTF;
                        this.xrRichText_DatiDitta.BringToFront();
                    }
                }
            } catch (Exception ex) {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        private void setBackColorLabelDetail() {
            try {
                if (_tr != null) {
                    // The currency code is uppercased and copied into all four currency labels
                    // beside the totals.
                    this.xrLabel_SIMBOLO_VALUTA_1.Text = _tr.Valuta.ToUpper();
                    this.xrLabel_SIMBOLO_VALUTA_2.Text = _tr.Valuta.ToUpper();
                    this.xrLabel_SIMBOLO_VALUTA_3.Text = _tr.Valuta.ToUpper();
                    this.xrLabel_SIMBOLO_VALUTA_4.Text = _tr.Valuta.ToUpper();
                    // ToUpper makes the colour name match case-insensitively; a name outside the
                    // six cases leaves both ID labels with their designer back colour.
                    switch (_tr.ColorIconSP.ToUpper()) {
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
                    }
                }
            } catch (Exception ex) {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Runs on each printed page. The first assignment is the format kept when no template is
        /// set: index 0 of 3 pages shows "0 / 1". With a template, an even FKIdReportTypeModel
        /// gives a one-based index over the full count ("1 / 3"), and an odd one leaves the text to
        /// Utility.getPageNumber.
        /// </summary>
        private void FooterPageNumber_PrintOnPage(object sender, PrintOnPageEventArgs e) {
            try {
                this.FooterPageNumber.Text = e.PageIndex + " / " + (e.PageCount - 2);
                if (_tr != null) {
                    if(_tr.FKIdReportTypeModel % 2 == 0) {
                        this.FooterPageNumber.Text = (e.PageIndex+1) + " / " + e.PageCount;
                    } else {
                        this.FooterPageNumber.Text = Utility.Utility.getPageNumber(e.PageIndex, e.PageCount);
                    }
                }
            } catch (Exception ex) {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Hands the parent's DataSource to the series summary with no checks; the cast needs
        /// setAllSubReports to have run first.
        /// </summary>
        private void xrSubreport_RIEPILOGO_SERIE_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e) {
            try {
                ((SR_RiepilogoSerie)((XRSubreport)sender).ReportSource).DataSource = this.DataSource;
            } catch (Exception ex) {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Hidden by default, and shown only when DataSource is exactly DataSet_Report (a subclass
        /// fails the GetType check) and its SpesePreventivi table has rows. The included-items
        /// total is the TotSpese column of the current Preventivi row, passed as a string
        /// parameter.
        /// </summary>
        private void xrSubreport_ALTRE_VOCI_MIVEMEX_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e) {
            try {
                ((SR_AltreVociMivemex)((XRSubreport)sender).ReportSource).Visible = false;
                if (this.DataSource != null) {
                    if (this.DataSource.GetType().Equals(typeof(DATA_EXCHANGE.DataSet_Report))) {
                        DataSet DS = (DATA_EXCHANGE.DataSet_Report)(this.DataSource);
                        if (DS != null) {
                            if (DS.Tables.Contains("SpesePreventivi")) {
                                if (DS.Tables["SpesePreventivi"].Rows.Count > 0) {
                                    ((SR_AltreVociMivemex)((XRSubreport)sender).ReportSource).Visible = true;
                                    ((SR_AltreVociMivemex)((XRSubreport)sender).ReportSource).DataSource = this.DataSource;
                                    ((SR_AltreVociMivemex)((XRSubreport)sender).ReportSource).parameter_TotaleAltreVoci.Value = ((DataRowView)GetCurrentRow()).Row["TotSpese"].ToString();
                                }
                            }
                        }
                    }
                }
            } catch (Exception ex) {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Same checks on the same SpesePreventivi table as the included-items handler, but the
        /// total passed is TotSpeseEscluse, matching the Escluse instance built in
        /// setAllSubReports.
        /// </summary>
        private void xrSubreport_ALTRE_VOCI_OPTIONAL_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e) {
            try {
                ((SR_AltreVociMivemex)((XRSubreport)sender).ReportSource).Visible = false;
                if (this.DataSource != null) {
                    if (this.DataSource.GetType().Equals(typeof(DATA_EXCHANGE.DataSet_Report))) {
                        DataSet DS = (DATA_EXCHANGE.DataSet_Report)(this.DataSource);
                        if (DS != null) {
                            if (DS.Tables.Contains("SpesePreventivi")) {
                                if (DS.Tables["SpesePreventivi"].Rows.Count > 0) {
                                    ((SR_AltreVociMivemex)((XRSubreport)sender).ReportSource).Visible = true;
                                    ((SR_AltreVociMivemex)((XRSubreport)sender).ReportSource).DataSource = this.DataSource;
                                    ((SR_AltreVociMivemex)((XRSubreport)sender).ReportSource).parameter_TotaleAltreVoci.Value = ((DataRowView)GetCurrentRow()).Row["TotSpeseEscluse"].ToString();
                                }
                            }
                        }
                    }
                }
            } catch (Exception ex) {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }
       
        /// <summary>
        /// The VAT breakdown prints only when the VociIVA table has rows; its grand-total parameter
        /// receives the TotIva column of the current Preventivi row as a string.
        /// </summary>
        private void xrSubreport_IVA_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e) {
            try {
                ((SR_IVA_Mivemex)((XRSubreport)sender).ReportSource).Visible = false;
                if (this.DataSource != null) {
                    if (this.DataSource.GetType().Equals(typeof(DATA_EXCHANGE.DataSet_Report))) {
                        DataSet DS = (DATA_EXCHANGE.DataSet_Report)(this.DataSource);
                        if (DS != null) {
                            if (DS.Tables.Contains("VociIVA")) {
                                if (DS.Tables["VociIVA"].Rows.Count > 0) {
                                    ((SR_IVA_Mivemex)((XRSubreport)sender).ReportSource).Visible = true;
                                    ((SR_IVA_Mivemex)((XRSubreport)sender).ReportSource).DataSource = this.DataSource;
                                    ((SR_IVA_Mivemex)((XRSubreport)sender).ReportSource).parameter_TotGeneraleIVAIncluso.Value = ((DataRowView)GetCurrentRow()).Row["TotIva"].ToString();
                                }
                            }
                        }
                    }
                }
            } catch (Exception ex) {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Runs each time the current Preventivi row changes, so the layout shifts below apply to
        /// the row about to print. Ordine and IdPrev are read through XML_TO_DATASET, while the
        /// discount and VAT values come from GetCurrentRow.
        /// </summary>
        private void SR_RiepilogoEconomico_DataSourceRowChanged(object sender, DevExpress.XtraReports.UI.DataSourceRowEventArgs e) {
            try {
                // Ordine equal to "1" picks the ID_ConfermaOrdine message, any other value
                // ID_PropostaN; the IdPrev value follows after a space.
                this.xrLabel_IDPREV.Text = (DATA_EXCHANGE.XML_TO_DATASET.getCurrentValueFromTablePreventivi("Ordine").Equals("1") ? Translator.LanguageTranslate.LanguageMessage("ID_ConfermaOrdine") : Translator.LanguageTranslate.LanguageMessage("ID_PropostaN")) + " " + DATA_EXCHANGE.XML_TO_DATASET.getCurrentValueFromTablePreventivi("IdPrev");
                string sconto = ((DataRowView)GetCurrentRow()).Row["Sconto"].ToString() + " %";
                string scontoF = "(" + ((DataRowView)GetCurrentRow()).Row["scontoForm"].ToString() + ") %";
                string iva = ((DataRowView)GetCurrentRow()).Row["Iva"].ToString() + " %";
                // The label shows scontoForm in parentheses, while the check below decides
                // visibility from Sconto.
                this.xrLabel_SCONTO.Text = Translator.LanguageTranslate.LanguageMessage("ID_Sconto") + " " + scontoF;
                // A Sconto of "0" gives "0 %". That hides the discount row and moves the
                // document-total label, value and currency symbol to y 332, at the X positions of
                // the discount row's three controls, so the document total takes the discount
                // row's place.
                if (sconto.Equals("") || sconto.Equals("0 %")) {
                    this.xrLabel_SCONTO.Visible = false;
                    this.xrLabel_TotSc.Visible = false;
                    this.xrLabel_SIMBOLO_VALUTA_2.Visible = false;
                    this.xrLabel_TOT_DOCUMENTO.LocationF = new PointF(this.xrLabel_SCONTO.LocationF.X, 332);
                    this.xrLabel_TotDocumento.LocationF = new PointF(this.xrLabel_TotSc.LocationF.X, 332);
                    this.xrLabel_SIMBOLO_VALUTA_3.LocationF = new PointF(this.xrLabel_SIMBOLO_VALUTA_2.LocationF.X, 332);
                }
                // Uppercasing comes after all texts are set, so translated messages and the
                // discount text print in capitals.
                this.xrLabel_IDPREV.Text = this.xrLabel_IDPREV.Text.ToUpper();
                this.xrLabel_TOTALE.Text = this.xrLabel_TOTALE.Text.ToUpper();
                this.xrLabel_SCONTO.Text = this.xrLabel_SCONTO.Text.ToUpper();
                this.xrLabel_TOT_DOCUMENTO.Text = this.xrLabel_TOT_DOCUMENTO.Text.ToUpper();
                this.xrLabel_TOTALE_FINALE.Text = this.xrLabel_TOTALE_FINALE.Text.ToUpper();
                // With net prices flagged "1", the total and discount rows are hidden and the two
                // ID labels move to y 278, at X 0 and 1208.
                if (DATA_EXCHANGE.XML_TO_DATASET._prezziNetti.Equals("1")) {
                    this.xrLabel_TOTALE.Visible = false;
                    this.xrLabel_SIMBOLO_VALUTA_1.Visible = false;
                    this.Totale.Visible = false;
                    this.xrLabel_SCONTO.Visible = false;
                    this.xrLabel_SIMBOLO_VALUTA_2.Visible = false;
                    this.xrLabel_TotSc.Visible = false;
                    this.xrLabel_IDPREV.LocationF = new PointF(0, 278);
                    this.xrLabel_IDPREV2.LocationF = new PointF(1208, 278);
                }
            } catch (Exception ex) {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Rebuilds fonts in the template's font family while keeping each designer size. The
        /// header is fixed at 12 points (10 for the web build), and the ID and total labels become
        /// bold.
        /// </summary>
        private void setAllFont() {
            try {
                this.HeaderPageLabel.Font = new Font(_tr.FontModel, 12, FontStyle.Regular);
                if (Program._IS_WEB_APPLICATION) {
                    this.HeaderPageLabel.Font = new Font(_tr.FontModel, 10, FontStyle.Regular);
                }
                this.FooterPageNumber.Font = new Font(_tr.FontModel, this.FooterPageNumber.Font.Size, FontStyle.Regular);
                this.xrLabel_IDPREV.Font = new Font(_tr.FontModel, this.xrLabel_IDPREV.Font.Size, FontStyle.Bold);
                this.xrLabel_IDPREV2.Font = new Font(_tr.FontModel, this.xrLabel_IDPREV2.Font.Size, FontStyle.Bold);
                // This label carries only the back colour set by setBackColorLabelDetail, so its
                // text is a single space.
                this.xrLabel_IDPREV2.Text = " ";
                this.xrLabel_TOTALE.Font = new Font(_tr.FontModel, this.xrLabel_TOTALE.Font.Size, FontStyle.Bold);
                this.xrLabel_SIMBOLO_VALUTA_1.Font = new Font(_tr.FontModel, this.xrLabel_SIMBOLO_VALUTA_1.Font.Size, FontStyle.Bold);
                this.Totale.Font = new Font(_tr.FontModel, this.Totale.Font.Size, FontStyle.Bold);
                this.xrLabel_SCONTO.Font = new Font(_tr.FontModel, this.xrLabel_SCONTO.Font.Size, FontStyle.Bold);
                this.xrLabel_SIMBOLO_VALUTA_2.Font = new Font(_tr.FontModel, this.xrLabel_SIMBOLO_VALUTA_2.Font.Size, FontStyle.Bold);
                this.xrLabel_TotSc.Font = new Font(_tr.FontModel, this.xrLabel_TotSc.Font.Size, FontStyle.Bold);
                // The document-total label and value take their sizes from the discount row's
                // label and value, so both rows print at the same size.
                this.xrLabel_TOT_DOCUMENTO.Font = new Font(_tr.FontModel, this.xrLabel_SCONTO.Font.Size, FontStyle.Bold);
                this.xrLabel_SIMBOLO_VALUTA_3.Font = new Font(_tr.FontModel, this.xrLabel_SIMBOLO_VALUTA_3.Font.Size, FontStyle.Bold);
                this.xrLabel_TotDocumento.Font = new Font(_tr.FontModel, this.xrLabel_TotSc.Font.Size, FontStyle.Bold);
                this.xrLabel_TOTALE_FINALE.Font = new Font(_tr.FontModel, this.xrLabel_TOTALE_FINALE.Font.Size, FontStyle.Bold);
                this.xrLabel_SIMBOLO_VALUTA_4.Font = new Font(_tr.FontModel, this.xrLabel_SIMBOLO_VALUTA_4.Font.Size, FontStyle.Bold);
                this.xrLabel_TotGenerale.Font = new Font(_tr.FontModel, this.xrLabel_TotGenerale.Font.Size, FontStyle.Bold);
            } catch (Exception ex) {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Disposes the components container, when one exists, before the base report.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The Detail band holds the totals and the series, included-items and VAT
        /// subreports; the ReportFooter holds the excluded-items subreport and is kept together and
        /// printed at the page bottom. Total values are bound to Preventivi.TotImponibile, TotSc,
        /// TotDocumento and TotGenerale, positions and texts come from resources, and every event
        /// handler above is attached here.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SR_RiepilogoEconomicoMivemex));
            this.Detail = new DevExpress.XtraReports.UI.DetailBand();
            this.xrSubreport_IVA = new DevExpress.XtraReports.UI.XRSubreport();
            this.xrLabel5 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel_SIMBOLO_VALUTA_4 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel_SIMBOLO_VALUTA_3 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel_SIMBOLO_VALUTA_2 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel_SIMBOLO_VALUTA_1 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrSubreport_ALTRE_VOCI_MIVEMEX = new DevExpress.XtraReports.UI.XRSubreport();
            this.xrLabel9 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel_TotDocumento = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel_TOT_DOCUMENTO = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel1 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrSubreport_RIEPILOGO_SERIE = new DevExpress.XtraReports.UI.XRSubreport();
            this.xrLabel3 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel6 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel_TOTALE_FINALE = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel_TotGenerale = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel15 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel_SCONTO = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel4 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel_TotSc = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel_TOTALE = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel14 = new DevExpress.XtraReports.UI.XRLabel();
            this.Totale = new DevExpress.XtraReports.UI.XRLabel();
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
            this.xrSubreport_IVA,
            this.xrLabel5,
            this.xrLabel_SIMBOLO_VALUTA_4,
            this.xrLabel_SIMBOLO_VALUTA_3,
            this.xrLabel_SIMBOLO_VALUTA_2,
            this.xrLabel_SIMBOLO_VALUTA_1,
            this.xrSubreport_ALTRE_VOCI_MIVEMEX,
            this.xrLabel9,
            this.xrLabel_TotDocumento,
            this.xrLabel_TOT_DOCUMENTO,
            this.xrLabel1,
            this.xrSubreport_RIEPILOGO_SERIE,
            this.xrLabel3,
            this.xrLabel6,
            this.xrLabel_TOTALE_FINALE,
            this.xrLabel_TotGenerale,
            this.xrLabel15,
            this.xrLabel_SCONTO,
            this.xrLabel4,
            this.xrLabel_TotSc,
            this.xrLabel_TOTALE,
            this.xrLabel14,
            this.Totale,
            this.xrLabel11,
            this.xrLabel2,
            this.xrLabel_IDPREV2,
            this.xrLabel_IDPREV});
            resources.ApplyResources(this.Detail, "Detail");
            this.Detail.Name = "Detail";
            this.Detail.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 254F);
            // 
            // xrSubreport_IVA
            // 
            this.xrSubreport_IVA.CanShrink = true;
            resources.ApplyResources(this.xrSubreport_IVA, "xrSubreport_IVA");
            this.xrSubreport_IVA.Name = "xrSubreport_IVA";
            this.xrSubreport_IVA.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.xrSubreport_IVA_BeforePrint);
            // 
            // xrLabel5
            // 
            resources.ApplyResources(this.xrLabel5, "xrLabel5");
            this.xrLabel5.Name = "xrLabel5";
            this.xrLabel5.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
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
            // xrSubreport_ALTRE_VOCI_MIVEMEX
            // 
            resources.ApplyResources(this.xrSubreport_ALTRE_VOCI_MIVEMEX, "xrSubreport_ALTRE_VOCI_MIVEMEX");
            this.xrSubreport_ALTRE_VOCI_MIVEMEX.Name = "xrSubreport_ALTRE_VOCI_MIVEMEX";
            this.xrSubreport_ALTRE_VOCI_MIVEMEX.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.xrSubreport_ALTRE_VOCI_MIVEMEX_BeforePrint);
            // 
            // xrLabel9
            // 
            resources.ApplyResources(this.xrLabel9, "xrLabel9");
            this.xrLabel9.Name = "xrLabel9";
            this.xrLabel9.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            // 
            // xrLabel_TotDocumento
            // 
            resources.ApplyResources(this.xrLabel_TotDocumento, "xrLabel_TotDocumento");
            this.xrLabel_TotDocumento.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "Preventivi.TotDocumento")});
            this.xrLabel_TotDocumento.Name = "xrLabel_TotDocumento";
            this.xrLabel_TotDocumento.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 5, 5, 254F);
            this.xrLabel_TotDocumento.StylePriority.UseBackColor = false;
            this.xrLabel_TotDocumento.StylePriority.UseFont = false;
            this.xrLabel_TotDocumento.StylePriority.UseForeColor = false;
            this.xrLabel_TotDocumento.StylePriority.UsePadding = false;
            this.xrLabel_TotDocumento.StylePriority.UseTextAlignment = false;
            // 
            // xrLabel_TOT_DOCUMENTO
            // 
            resources.ApplyResources(this.xrLabel_TOT_DOCUMENTO, "xrLabel_TOT_DOCUMENTO");
            this.xrLabel_TOT_DOCUMENTO.Name = "xrLabel_TOT_DOCUMENTO";
            this.xrLabel_TOT_DOCUMENTO.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 5, 5, 254F);
            this.xrLabel_TOT_DOCUMENTO.StylePriority.UseBackColor = false;
            this.xrLabel_TOT_DOCUMENTO.StylePriority.UseFont = false;
            this.xrLabel_TOT_DOCUMENTO.StylePriority.UseForeColor = false;
            this.xrLabel_TOT_DOCUMENTO.StylePriority.UsePadding = false;
            this.xrLabel_TOT_DOCUMENTO.StylePriority.UseTextAlignment = false;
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
            // xrLabel15
            // 
            resources.ApplyResources(this.xrLabel15, "xrLabel15");
            this.xrLabel15.Name = "xrLabel15";
            this.xrLabel15.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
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
            // Totale
            // 
            resources.ApplyResources(this.Totale, "Totale");
            this.Totale.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "Preventivi.TotImponibile")});
            this.Totale.Name = "Totale";
            this.Totale.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 5, 5, 254F);
            this.Totale.StylePriority.UseBackColor = false;
            this.Totale.StylePriority.UseFont = false;
            this.Totale.StylePriority.UseForeColor = false;
            this.Totale.StylePriority.UsePadding = false;
            this.Totale.StylePriority.UseTextAlignment = false;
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
            // SR_RiepilogoEconomicoMivemex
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
