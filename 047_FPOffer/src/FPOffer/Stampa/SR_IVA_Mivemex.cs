/*
 * Prints one row per entry of the VociIVA table in a DataSet_Report, with a header of captions, a
 * detail row of description, rate, taxable amount and tax, and a footer with a grand total bound
 * to a public parameter. The constructor keeps a TemplateReport that supplies currency text, a
 * colour theme and a font family. Before printing, and only when that template is present, the
 * report fills the currency labels, applies theme colours and then refonts the labels. As each
 * data row becomes current, the row-changed handler rewrites the caption, description and rate
 * cells from that row's columns. Every handler logs exceptions as errors instead of rethrowing, so
 * a failure leaves the designer's text and styling in place.
 */
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;
using FPOffer.DATA_EXCHANGE;
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;


namespace FPOffer.Stampa
{
    public class SR_IVA_Mivemex : DevExpress.XtraReports.UI.XtraReport
    {
        #region Private Fields

        /// <summary>
        /// Template supplying Valuta, ColorIconSP and FontModel; when it is null, BeforePrint skips
        /// all styling and the designer values print.
        /// </summary>
        private TemplateReport _tr;
        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        private DevExpress.XtraReports.UI.ReportFooterBand ReportFooter;
        private DevExpress.XtraReports.UI.XRLabel xrLabel_IVA_1;
        private DevExpress.XtraReports.UI.XRLabel xrLabel_SIMBOLO_VALUTA_1;
        private DevExpress.XtraReports.UI.XRLabel xrLabel_TotIVA;
        private DevExpress.XtraReports.UI.XRLabel xrLabel3;
        private DevExpress.XtraReports.UI.XRLabel xrLabel2;
        private DevExpress.XtraReports.UI.XRLabel xrLabel_TOTALE_FINALE;
        private DevExpress.XtraReports.UI.XRLabel xrLabel_SIMBOLO_VALUTA_3;
        private DevExpress.XtraReports.UI.XRLabel xrLabel_TotGenerale;
        private DevExpress.XtraReports.UI.XRLabel xrLabel1;
        private DevExpress.XtraReports.UI.XRLabel xrLabel_ALIQUOTA_IVA_1;
        private DevExpress.XtraReports.UI.XRLabel xrLabel_SIMBOLO_VALUTA_2;
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraReports.UI.XRLabel xrLabel_IMPONIBILE;
        private FPOffer.DATA_EXCHANGE.DataSet_Report dataSet_Report1;
        /// <summary>
        /// Public so the caller can set its value; the footer's xrLabel_TotGenerale shows it
        /// through a parameter binding, and nothing here sums the VociIVA rows.
        /// </summary>
        public DevExpress.XtraReports.Parameters.Parameter parameter_TotGeneraleIVAIncluso;
        private DevExpress.XtraReports.UI.ReportHeaderBand ReportHeader;
        private DevExpress.XtraReports.UI.XRLabel xrLabel_IVA2;
        private XRLabel xrLabel4;
        private XRLabel xrLabel5;
        private XRLabel xrLabel_IVA;
        private XRLabel xrLabel6;


        #endregion

        #region Public Constructors

        /// <summary>
        /// InitializeComponent builds the bands and wires both event handlers before the template
        /// is stored; tr may be null.
        /// </summary>
        public SR_IVA_Mivemex(TemplateReport tr)
        {
            InitializeComponent();
            _tr = tr;

        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Colours and currency text are set before fonts; an exception is logged and printing goes
        /// on with whatever was already applied.
        /// </summary>
        private void SR_IVA_Mivemex_BeforePrint(object sender, PrintEventArgs e)
        {
            try
            {
                if (_tr != null)
                {
                    setBackColorLabelDetail();
                    setAllFont();
                }
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);

            }
        }

        /// <summary>
        /// Besides colours, this writes the upper-cased currency into all three currency labels and
        /// upper-cases the text already in the header caption and the final-total caption. A null
        /// Valuta or ColorIconSP makes ToUpper throw; the catch logs it, and the remaining steps
        /// here are skipped.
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
                    // The row-changed handler writes descrizioneModello into this same label
                    // without upper-casing it.
                    xrLabel_IVA.Text = xrLabel_IVA.Text.ToUpper();
                    xrLabel_TOTALE_FINALE.Text = xrLabel_TOTALE_FINALE.Text.ToUpper();
                    // The comparison ignores case, and an unknown theme keeps the designer
                    // colours. MIVEMEX colours the header captions, while the other themes colour
                    // the description and rate cells of each row.
                    switch (_tr.ColorIconSP.ToUpper())
                    {

                        case "ARANCIO":
                            xrLabel_IVA_1.BackColor = TemplateReport.ARANCIO;
                            xrLabel_ALIQUOTA_IVA_1.BackColor = TemplateReport.ARANCIO;
                            break;
                        case "AZZURRO":
                            xrLabel_IVA_1.BackColor = TemplateReport.AZZURRO;
                            xrLabel_ALIQUOTA_IVA_1.BackColor = TemplateReport.AZZURRO;
                            break;
                        case "GRIGIO_NERO":
                            xrLabel_IVA_1.BackColor = TemplateReport.GRIGIO_NERO;
                            xrLabel_ALIQUOTA_IVA_1.BackColor = TemplateReport.GRIGIO_NERO;
                            break;
                        case "VERDE":
                            xrLabel_IVA_1.BackColor = TemplateReport.VERDE;
                            xrLabel_ALIQUOTA_IVA_1.BackColor = TemplateReport.VERDE;
                            break;
                        case "VIOLA":
                            xrLabel_IVA_1.BackColor = TemplateReport.VIOLA;
                            xrLabel_ALIQUOTA_IVA_1.BackColor = TemplateReport.VIOLA;
                            break;
                        case "MIVEMEX":
                            xrLabel_IVA.BackColor = TemplateReport.MIVEMEX;
                            xrLabel_IVA2.BackColor = TemplateReport.MIVEMEX;
                            break;

                        default:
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
        /// Replaces the font family with FontModel on eleven labels, all bold. Header and detail
        /// labels are forced to 10 pt, while the three footer labels keep their designer size. An
        /// exception stops the remaining assignments, so labels after the failing one keep their
        /// old font.
        /// </summary>
        private void setAllFont()
        {
            try
            {
                xrLabel_IVA.Font = new Font(_tr.FontModel, 10, FontStyle.Bold);
                xrLabel_IVA2.Font = new Font(_tr.FontModel, 10, FontStyle.Bold);
                xrLabel_SIMBOLO_VALUTA_1.Font = new Font(_tr.FontModel, 10, FontStyle.Bold);
                xrLabel_IMPONIBILE.Font = new Font(_tr.FontModel, 10, FontStyle.Bold);
                xrLabel_IVA_1.Font = new Font(_tr.FontModel, 10, FontStyle.Bold);
                xrLabel_ALIQUOTA_IVA_1.Font = new Font(_tr.FontModel, 10, FontStyle.Bold);
                xrLabel_SIMBOLO_VALUTA_2.Font = new Font(_tr.FontModel, 10, FontStyle.Bold);
                xrLabel_TotIVA.Font = new Font(_tr.FontModel, 10, FontStyle.Bold);
                // Reading the label's current Font.Size keeps the designer's size and changes only
                // the family and style.
                xrLabel_TOTALE_FINALE.Font = new Font(_tr.FontModel, xrLabel_TOTALE_FINALE.Font.Size, FontStyle.Bold);
                xrLabel_SIMBOLO_VALUTA_3.Font = new Font(_tr.FontModel, xrLabel_SIMBOLO_VALUTA_3.Font.Size, FontStyle.Bold);
                xrLabel_TotGenerale.Font = new Font(_tr.FontModel, this.xrLabel_TotGenerale.Font.Size, FontStyle.Bold);

            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        #endregion

        #region CODE CREATE FROM DEVEXPRESS

        /// <summary>
        /// Reads three columns of the current row through a DataRowView cast, which relies on
        /// DataSource being a DataSet. A missing column throws; the exception is logged, and the
        /// rest of that row's updates are skipped.
        /// </summary>
        private void SR_IVA_Mivemex_DataSourceRowChanged(object sender, DevExpress.XtraReports.UI.DataSourceRowEventArgs e)
        {
            try
            {
                // ToString turns a DBNull value into an empty string, so a row without a model
                // description leaves the caption text as it was.
                string descrizioneModello = ((DataRowView)this.GetCurrentRow()).Row["descrizioneModello"].ToString();
                if (descrizioneModello != null && !descrizioneModello.Equals(""))
                {
                    xrLabel_IVA.Text = descrizioneModello;
                }
                string descrizione = ((DataRowView)this.GetCurrentRow()).Row["descrizione"].ToString();
                // An empty description clears the label, so the previous row's text is not
                // printed again; the anchors stay as the previous row left them.
                if (descrizione != null && !descrizione.Equals(""))
                {
                    xrLabel_IVA_1.Text = descrizione;
                    xrLabel_IVA_1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft; ;
                    // With top and bottom anchored, the rate, currency and amount cells stretch
                    // when a long description makes the row taller, so every cell in the row keeps
                    // one height.
                    xrLabel_ALIQUOTA_IVA_1.AnchorVertical = VerticalAnchorStyles.Both;
                    xrLabel_SIMBOLO_VALUTA_1.AnchorVertical = VerticalAnchorStyles.Both;
                    xrLabel_IMPONIBILE.AnchorVertical = VerticalAnchorStyles.Both;
                    xrLabel_SIMBOLO_VALUTA_2.AnchorVertical = VerticalAnchorStyles.Both;
                    xrLabel_TotIVA.AnchorVertical = VerticalAnchorStyles.Both;
                }
                else
                {
                    xrLabel_IVA_1.Text = "";
                }
                // The rate is read as raw column text, so "22" stays "22" rather than being
                // formatted by the binding.
                string aliquotaIVA = ((DataRowView)this.GetCurrentRow()).Row["AliquotaIVA"].ToString();
                int valore;
                // Only a rate that parses as a whole number gets the percent sign, e.g. "22"
                // prints "22 %". Text such as "22.5" or a code fails the parse and prints the
                // value of VociIVA.AliquotaIVA as it is.
                if (Int32.TryParse(aliquotaIVA, out valore))
                {
                    // The binding to VociIVA.AliquotaIVA is cleared so it cannot overwrite the
                    // manual " %" text. Once cleared it stays cleared, so from then on every later
                    // row, including non-numeric ones, depends on the Text set in this handler.
                    xrLabel_ALIQUOTA_IVA_1.DataBindings.Clear();
                    xrLabel_ALIQUOTA_IVA_1.Text = aliquotaIVA + " %";
                }
                else
                {
                    xrLabel_ALIQUOTA_IVA_1.Text = aliquotaIVA;
                }
            }
            catch (Exception ex)
            {
                // A row that fails keeps the label values left by the previous row.
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        #endregion

        #region Dispose method

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer's components container is disposed here; the bands, labels and
            // dataset are left to base.Dispose.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Inizialize Componment

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SR_IVA_Mivemex));
            this.Detail = new DevExpress.XtraReports.UI.DetailBand();
            this.xrLabel_ALIQUOTA_IVA_1 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel_SIMBOLO_VALUTA_2 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel_IMPONIBILE = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel3 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel_IVA_1 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel_SIMBOLO_VALUTA_1 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel_TotIVA = new DevExpress.XtraReports.UI.XRLabel();
            this.TopMargin = new DevExpress.XtraReports.UI.TopMarginBand();
            this.BottomMargin = new DevExpress.XtraReports.UI.BottomMarginBand();
            this.ReportFooter = new DevExpress.XtraReports.UI.ReportFooterBand();
            this.xrLabel2 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel_TOTALE_FINALE = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel_SIMBOLO_VALUTA_3 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel_TotGenerale = new DevExpress.XtraReports.UI.XRLabel();
            this.parameter_TotGeneraleIVAIncluso = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel1 = new DevExpress.XtraReports.UI.XRLabel();
            this.dataSet_Report1 = new FPOffer.DATA_EXCHANGE.DataSet_Report();
            this.ReportHeader = new DevExpress.XtraReports.UI.ReportHeaderBand();
            this.xrLabel6 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel_IVA2 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel4 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel5 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel_IVA = new DevExpress.XtraReports.UI.XRLabel();
            ((System.ComponentModel.ISupportInitialize)(this.dataSet_Report1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // Detail
            // 
            this.Detail.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrLabel_ALIQUOTA_IVA_1,
            this.xrLabel_SIMBOLO_VALUTA_2,
            this.xrLabel_IMPONIBILE,
            this.xrLabel3,
            this.xrLabel_IVA_1,
            this.xrLabel_SIMBOLO_VALUTA_1,
            this.xrLabel_TotIVA});
            resources.ApplyResources(this.Detail, "Detail");
            this.Detail.Name = "Detail";
            this.Detail.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 254F);
            // 
            // xrLabel_ALIQUOTA_IVA_1
            // 
            resources.ApplyResources(this.xrLabel_ALIQUOTA_IVA_1, "xrLabel_ALIQUOTA_IVA_1");
            this.xrLabel_ALIQUOTA_IVA_1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "VociIVA.AliquotaIVA")});
            this.xrLabel_ALIQUOTA_IVA_1.Name = "xrLabel_ALIQUOTA_IVA_1";
            this.xrLabel_ALIQUOTA_IVA_1.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 5, 5, 254F);
            this.xrLabel_ALIQUOTA_IVA_1.StylePriority.UseBackColor = false;
            this.xrLabel_ALIQUOTA_IVA_1.StylePriority.UseFont = false;
            this.xrLabel_ALIQUOTA_IVA_1.StylePriority.UseForeColor = false;
            this.xrLabel_ALIQUOTA_IVA_1.StylePriority.UsePadding = false;
            this.xrLabel_ALIQUOTA_IVA_1.StylePriority.UseTextAlignment = false;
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
            // xrLabel_IMPONIBILE
            // 
            resources.ApplyResources(this.xrLabel_IMPONIBILE, "xrLabel_IMPONIBILE");
            this.xrLabel_IMPONIBILE.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "VociIVA.Imponibile")});
            this.xrLabel_IMPONIBILE.Name = "xrLabel_IMPONIBILE";
            this.xrLabel_IMPONIBILE.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 5, 5, 254F);
            this.xrLabel_IMPONIBILE.StylePriority.UseBackColor = false;
            this.xrLabel_IMPONIBILE.StylePriority.UseFont = false;
            this.xrLabel_IMPONIBILE.StylePriority.UseForeColor = false;
            this.xrLabel_IMPONIBILE.StylePriority.UsePadding = false;
            this.xrLabel_IMPONIBILE.StylePriority.UseTextAlignment = false;
            // 
            // xrLabel3
            // 
            resources.ApplyResources(this.xrLabel3, "xrLabel3");
            this.xrLabel3.Name = "xrLabel3";
            this.xrLabel3.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 254F);
            this.xrLabel3.StylePriority.UsePadding = false;
            // 
            // xrLabel_IVA_1
            // 
            resources.ApplyResources(this.xrLabel_IVA_1, "xrLabel_IVA_1");
            this.xrLabel_IVA_1.Name = "xrLabel_IVA_1";
            this.xrLabel_IVA_1.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 5, 5, 254F);
            this.xrLabel_IVA_1.StylePriority.UseBackColor = false;
            this.xrLabel_IVA_1.StylePriority.UseFont = false;
            this.xrLabel_IVA_1.StylePriority.UseForeColor = false;
            this.xrLabel_IVA_1.StylePriority.UsePadding = false;
            this.xrLabel_IVA_1.StylePriority.UseTextAlignment = false;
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
            // xrLabel_TotIVA
            // 
            resources.ApplyResources(this.xrLabel_TotIVA, "xrLabel_TotIVA");
            this.xrLabel_TotIVA.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "VociIVA.Imposta")});
            this.xrLabel_TotIVA.Name = "xrLabel_TotIVA";
            this.xrLabel_TotIVA.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 5, 5, 254F);
            this.xrLabel_TotIVA.StylePriority.UseBackColor = false;
            this.xrLabel_TotIVA.StylePriority.UseFont = false;
            this.xrLabel_TotIVA.StylePriority.UseForeColor = false;
            this.xrLabel_TotIVA.StylePriority.UsePadding = false;
            this.xrLabel_TotIVA.StylePriority.UseTextAlignment = false;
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
            // ReportFooter
            // 
            this.ReportFooter.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrLabel2,
            this.xrLabel_TOTALE_FINALE,
            this.xrLabel_SIMBOLO_VALUTA_3,
            this.xrLabel_TotGenerale,
            this.xrLabel1});
            resources.ApplyResources(this.ReportFooter, "ReportFooter");
            this.ReportFooter.Name = "ReportFooter";
            // 
            // xrLabel2
            // 
            resources.ApplyResources(this.xrLabel2, "xrLabel2");
            this.xrLabel2.Name = "xrLabel2";
            this.xrLabel2.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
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
            // xrLabel_TotGenerale
            // 
            resources.ApplyResources(this.xrLabel_TotGenerale, "xrLabel_TotGenerale");
            this.xrLabel_TotGenerale.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding(this.parameter_TotGeneraleIVAIncluso, "Text", "")});
            this.xrLabel_TotGenerale.Name = "xrLabel_TotGenerale";
            this.xrLabel_TotGenerale.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 5, 5, 254F);
            this.xrLabel_TotGenerale.StylePriority.UseBackColor = false;
            this.xrLabel_TotGenerale.StylePriority.UseFont = false;
            this.xrLabel_TotGenerale.StylePriority.UseForeColor = false;
            this.xrLabel_TotGenerale.StylePriority.UsePadding = false;
            this.xrLabel_TotGenerale.StylePriority.UseTextAlignment = false;
            // 
            // parameter_TotGeneraleIVAIncluso
            // 
            this.parameter_TotGeneraleIVAIncluso.Name = "parameter_TotGeneraleIVAIncluso";
            // 
            // xrLabel1
            // 
            resources.ApplyResources(this.xrLabel1, "xrLabel1");
            this.xrLabel1.Name = "xrLabel1";
            this.xrLabel1.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            // 
            // dataSet_Report1
            // 
            this.dataSet_Report1.DataSetName = "DataSet_Report";
            this.dataSet_Report1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // ReportHeader
            // 
            this.ReportHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrLabel6,
            this.xrLabel_IVA2,
            this.xrLabel4,
            this.xrLabel5,
            this.xrLabel_IVA});
            resources.ApplyResources(this.ReportHeader, "ReportHeader");
            this.ReportHeader.Name = "ReportHeader";
            // 
            // xrLabel6
            // 
            resources.ApplyResources(this.xrLabel6, "xrLabel6");
            this.xrLabel6.Name = "xrLabel6";
            this.xrLabel6.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.xrLabel6.StylePriority.UseTextAlignment = false;
            // 
            // xrLabel_IVA2
            // 
            resources.ApplyResources(this.xrLabel_IVA2, "xrLabel_IVA2");
            this.xrLabel_IVA2.Name = "xrLabel_IVA2";
            this.xrLabel_IVA2.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 5, 5, 254F);
            this.xrLabel_IVA2.StylePriority.UseBackColor = false;
            this.xrLabel_IVA2.StylePriority.UseFont = false;
            this.xrLabel_IVA2.StylePriority.UseForeColor = false;
            this.xrLabel_IVA2.StylePriority.UsePadding = false;
            this.xrLabel_IVA2.StylePriority.UseTextAlignment = false;
            // 
            // xrLabel4
            // 
            resources.ApplyResources(this.xrLabel4, "xrLabel4");
            this.xrLabel4.Name = "xrLabel4";
            this.xrLabel4.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.xrLabel4.StylePriority.UseTextAlignment = false;
            // 
            // xrLabel5
            // 
            resources.ApplyResources(this.xrLabel5, "xrLabel5");
            this.xrLabel5.Name = "xrLabel5";
            this.xrLabel5.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.xrLabel5.StylePriority.UseTextAlignment = false;
            // 
            // xrLabel_IVA
            // 
            resources.ApplyResources(this.xrLabel_IVA, "xrLabel_IVA");
            this.xrLabel_IVA.CanGrow = false;
            this.xrLabel_IVA.Name = "xrLabel_IVA";
            this.xrLabel_IVA.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 5, 5, 254F);
            this.xrLabel_IVA.StylePriority.UseBackColor = false;
            this.xrLabel_IVA.StylePriority.UseFont = false;
            this.xrLabel_IVA.StylePriority.UseForeColor = false;
            this.xrLabel_IVA.StylePriority.UsePadding = false;
            this.xrLabel_IVA.StylePriority.UseTextAlignment = false;
            // 
            // SR_IVA_Mivemex
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detail,
            this.TopMargin,
            this.BottomMargin,
            this.ReportFooter,
            this.ReportHeader});
            this.DataMember = "VociIVA";
            this.DataSource = this.dataSet_Report1;
            resources.ApplyResources(this, "$this");
            this.Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] {
            this.parameter_TotGeneraleIVAIncluso});
            this.Version = "15.1";
            this.DataSourceRowChanged += new DevExpress.XtraReports.UI.DataSourceRowEventHandler(this.SR_IVA_Mivemex_DataSourceRowChanged);
            this.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.SR_IVA_Mivemex_BeforePrint);
            ((System.ComponentModel.ISupportInitialize)(this.dataSet_Report1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }

        #endregion
    }
}
