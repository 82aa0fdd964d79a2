/*
 * A DevExpress report whose detail band prints one block per row of the "Serie" table in a
 * DataSet_Report: the series caption, the item count, and the series total with a currency symbol.
 * The constructor stores a TemplateReport, which supplies the currency text, a colour-scheme name
 * and a font family. In BeforePrint the report uppercases the label texts and applies the colours
 * and bold fonts. It also cuts the total caption at its first "(" when
 * XML_TO_DATASET._hideEsclusoIva is "1". For each data row, DataSourceRowChanged rebuilds the
 * series and item captions from translated messages. When net prices are on, it rebinds the total
 * to a different column.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using MySql.Data.MySqlClient;
using FPOffer.DATA_EXCHANGE;
using FPOffer.Translator;
using FPOffer.ConnectionUtility;
using FPOffer.Connection_ACCESS;

namespace FPOffer.Stampa
{
    public class SR_RiepilogoSerie : DevExpress.XtraReports.UI.XtraReport
    {
        #region PROPERTY

        /// <summary>
        /// Template read in BeforePrint for Valuta, ColorIconSP and FontModel; it is set once in
        /// the constructor.
        /// </summary>
        private TemplateReport _tr;

        private DetailBand Detail;
        private TopMarginBand TopMargin;
        private BottomMarginBand BottomMargin;
        private DataSet_Report dataSet_Report1;
        private XRLabel xrLabel1;
        private XRLabel xrLabel2;
        private XRLabel xrLabel_TOTALE_SERIE;
        private XRLabel TotSerie;
        private XRLabel xrLabel_ITEM;
        private XRLabel xrLabel5;
        private XRLabel xrLabel_SERIE;
        private XRLabel xrLabel3;
        private XRLabel xrLabel_SIMBOLO_VALUTA_1;
        private System.ComponentModel.IContainer components = null;

        #endregion
        #region COSTRUTTORE
        /// <summary>
        /// InitializeComponent creates the bands and labels and attaches both event handlers before
        /// the template is stored.
        /// </summary>
        public SR_RiepilogoSerie(TemplateReport tr)
        {
            InitializeComponent();
            _tr = tr;
        }
        #endregion
        #region METODI

        /// <summary>
        /// Uppercases the label texts and copies the template's currency text into the currency
        /// label. It then picks a back colour for the series and item labels. Any exception is
        /// logged and skips the remaining steps.
        /// </summary>
        private void setBackColorLabelDetail()
        {
            try
            {
                xrLabel_SERIE.Text = xrLabel_SERIE.Text.ToUpper();

                xrLabel_SIMBOLO_VALUTA_1.Text = _tr.Valuta.ToUpper();

                xrLabel_ITEM.Text = xrLabel_ITEM.Text.ToUpper();

                xrLabel_TOTALE_SERIE.Text = xrLabel_TOTALE_SERIE.Text.ToUpper();

                TotSerie.Text = TotSerie.Text.ToUpper();

                if (_tr != null)
                {
                    // The scheme name is uppercased before matching, so "verde" selects
                    // TemplateReport.VERDE. A name matching none of the seven cases leaves the
                    // designer colours unchanged.
                    switch (_tr.ColorIconSP.ToUpper())
                    {
                        case "ARANCIO":
                            xrLabel_SERIE.BackColor = TemplateReport.ARANCIO;
                            xrLabel_ITEM.BackColor = TemplateReport.ARANCIO;

                            break;

                        case "AZZURRO":
                            xrLabel_SERIE.BackColor = TemplateReport.AZZURRO;
                            xrLabel_ITEM.BackColor = TemplateReport.AZZURRO;

                            break;

                        case "GRIGIO_NERO":
                            xrLabel_SERIE.BackColor = TemplateReport.GRIGIO_NERO;
                            xrLabel_ITEM.BackColor = TemplateReport.GRIGIO_NERO;

                            break;

                        case "VERDE":
                            xrLabel_SERIE.BackColor = TemplateReport.VERDE;
                            xrLabel_ITEM.BackColor = TemplateReport.VERDE;
                           
                            break;

                        case "VIOLA":
                            xrLabel_SERIE.BackColor = TemplateReport.VIOLA;
                            xrLabel_ITEM.BackColor = TemplateReport.VIOLA;

                            break;

                        case "MIVEMEX":
                            xrLabel_SERIE.BackColor = TemplateReport.MIVEMEX;
                            xrLabel_ITEM.BackColor = TemplateReport.MIVEMEX;

                            break;

                        case "PERSONAL":
                            xrLabel_SERIE.BackColor = TemplateReport.PERSONAL;
                            xrLabel_ITEM.BackColor = TemplateReport.PERSONAL;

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
        /// Order matters: texts and colours first, then fonts, then the caption trim. Each step
        /// works on the label state left by the one before.
        /// </summary>
        private void SR_RiepilogoSerie_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            try
            {
                setBackColorLabelDetail();
                setAllFont();

                if (XML_TO_DATASET._hideEsclusoIva.Equals("1"))
                {
                    if (xrLabel_TOTALE_SERIE.Text.ToUpper().Contains("("))
                    {
                        // Keeps only the text before the first "(" and trims it, so "Total (excl.
                        // VAT)" becomes "Total". A caption without "(" is left as it is.
                        xrLabel_TOTALE_SERIE.Text = xrLabel_TOTALE_SERIE.Text.Substring(0, xrLabel_TOTALE_SERIE.Text.IndexOf("(")).Trim();
                    }
                }
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Runs for each record of the "Serie" data member and reads the current row through
        /// GetCurrentRow as a DataRowView.
        /// </summary>
        private void SR_RiepilogoSerie_DataSourceRowChanged(object sender, DevExpress.XtraReports.UI.DataSourceRowEventArgs e)
        {
            try
            {
                string nomeSerie = ((DataRowView)GetCurrentRow()).Row["DescSerie"].ToString();

                // The result is uppercased again here because BeforePrint's uppercasing has
                // already run for this label.
                xrLabel_SERIE.Text = LanguageTranslate.LanguageMessage("ID_Serie") + ": " + nomeSerie; 
                xrLabel_SERIE.Text = xrLabel_SERIE.Text.ToUpper();

                string countItem = ((DataRowView)GetCurrentRow()).Row["CountItem"].ToString();

                int number = 0;
                // A failed parse leaves number at 0. A count of "1" selects the singular key,
                // while "3" or an empty value selects "ID_Items". The raw string is printed in
                // both cases.
                Int32.TryParse(countItem, out number);

                if (number == 1)
                {
                    xrLabel_ITEM.Text = LanguageTranslate.LanguageMessage("ID_Item") + ": " + countItem;
                }
                else
                {
                    xrLabel_ITEM.Text = LanguageTranslate.LanguageMessage("ID_Items") + ": " + countItem;
                }
                xrLabel_ITEM.Text = xrLabel_ITEM.Text.ToUpper();

                if (XML_TO_DATASET._prezziNetti.Equals("1"))
                {
                    // Replaces the Text binding of TotSerie with "Serie.TotSerieSc" when net prices
                    // are on, so only one Text binding is kept.
                    Utility.Utility.setTextBinding(TotSerie, "Serie.TotSerieSc");
                }
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Each label keeps its designer font size but gets the template's family and bold style.
        /// For example, a 9pt label becomes 9pt bold in FontModel.
        /// </summary>
        private void setAllFont()
        {
            try
            {
                xrLabel_SERIE.Font = new Font(_tr.FontModel, xrLabel_SERIE.Font.Size, FontStyle.Bold);
                xrLabel_ITEM.Font = new Font(_tr.FontModel, xrLabel_ITEM.Font.Size, FontStyle.Bold);
                xrLabel_TOTALE_SERIE.Font = new Font(_tr.FontModel, xrLabel_TOTALE_SERIE.Font.Size, FontStyle.Bold);
                xrLabel_SIMBOLO_VALUTA_1.Font = new Font(_tr.FontModel, xrLabel_SIMBOLO_VALUTA_1.Font.Size, FontStyle.Bold);
                TotSerie.Font = new Font(_tr.FontModel, TotSerie.Font.Size, FontStyle.Bold);
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        #endregion
        #region DESIGNER

        /// <summary>
        /// Disposes the designer container only on explicit disposal, then defers to the base
        /// report.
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
        /// Layout and static texts come from the resources. TotSerie is bound to "Serie.TotSerie",
        /// and the report reads the "Serie" member of dataSet_Report1. The two handlers are
        /// attached at the end of this method.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SR_RiepilogoSerie));
            this.Detail = new DetailBand();
            this.xrLabel_SIMBOLO_VALUTA_1 = new XRLabel();
            this.xrLabel1 = new XRLabel();
            this.xrLabel2 = new XRLabel();
            this.xrLabel_TOTALE_SERIE = new XRLabel();
            this.TotSerie = new XRLabel();
            this.xrLabel_ITEM = new XRLabel();
            this.xrLabel5 = new XRLabel();
            this.xrLabel_SERIE = new XRLabel();
            this.xrLabel3 = new XRLabel();
            this.TopMargin = new TopMarginBand();
            this.BottomMargin = new BottomMarginBand();
            this.dataSet_Report1 = new DataSet_Report();
            ((System.ComponentModel.ISupportInitialize)(this.dataSet_Report1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // Detail
            // 
            this.Detail.Controls.AddRange(new XRControl[] {
                this.xrLabel_SIMBOLO_VALUTA_1,
                this.xrLabel1,
                this.xrLabel2,
                this.xrLabel_TOTALE_SERIE,
                this.TotSerie,
                this.xrLabel_ITEM,
                this.xrLabel5,
                this.xrLabel_SERIE,
                this.xrLabel3});
            resources.ApplyResources(this.Detail, "Detail");
            this.Detail.Name = "Detail";
            this.Detail.Padding = new PaddingInfo(0, 0, 0, 0, 254F);
            this.Detail.StylePriority.UseFont = false;
            // 
            // xrLabel_SIMBOLO_VALUTA_1
            // 
            resources.ApplyResources(this.xrLabel_SIMBOLO_VALUTA_1, "xrLabel_SIMBOLO_VALUTA_1");
            this.xrLabel_SIMBOLO_VALUTA_1.Name = "xrLabel_SIMBOLO_VALUTA_1";
            this.xrLabel_SIMBOLO_VALUTA_1.Padding = new PaddingInfo(5, 5, 5, 5, 254F);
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
            this.xrLabel1.Padding = new PaddingInfo(5, 5, 0, 0, 254F);
            this.xrLabel1.StylePriority.UseTextAlignment = false;
            // 
            // xrLabel2
            // 
            resources.ApplyResources(this.xrLabel2, "xrLabel2");
            this.xrLabel2.Name = "xrLabel2";
            this.xrLabel2.Padding = new PaddingInfo(5, 5, 0, 0, 254F);
            this.xrLabel2.StylePriority.UseTextAlignment = false;
            // 
            // xrLabel_TOTALE_SERIE
            // 
            resources.ApplyResources(this.xrLabel_TOTALE_SERIE, "xrLabel_TOTALE_SERIE");
            this.xrLabel_TOTALE_SERIE.Name = "xrLabel_TOTALE_SERIE";
            this.xrLabel_TOTALE_SERIE.Padding = new PaddingInfo(5, 5, 5, 5, 254F);
            this.xrLabel_TOTALE_SERIE.StylePriority.UseBackColor = false;
            this.xrLabel_TOTALE_SERIE.StylePriority.UseFont = false;
            this.xrLabel_TOTALE_SERIE.StylePriority.UseForeColor = false;
            this.xrLabel_TOTALE_SERIE.StylePriority.UsePadding = false;
            this.xrLabel_TOTALE_SERIE.StylePriority.UseTextAlignment = false;
            // 
            // TotSerie
            // 
            resources.ApplyResources(this.TotSerie, "TotSerie");
            this.TotSerie.DataBindings.AddRange(new XRBinding[] {
                new XRBinding("Text", null, "Serie.TotSerie")});
            this.TotSerie.Name = "TotSerie";
            this.TotSerie.Padding = new PaddingInfo(5, 5, 5, 5, 254F);
            this.TotSerie.StylePriority.UseBackColor = false;
            this.TotSerie.StylePriority.UseFont = false;
            this.TotSerie.StylePriority.UsePadding = false;
            this.TotSerie.StylePriority.UseTextAlignment = false;
            // 
            // xrLabel_ITEM
            // 
            this.xrLabel_ITEM.AnchorVertical = VerticalAnchorStyles.Both;
            resources.ApplyResources(this.xrLabel_ITEM, "xrLabel_ITEM");
            this.xrLabel_ITEM.Borders = BorderSide.None;
            this.xrLabel_ITEM.CanGrow = false;
            this.xrLabel_ITEM.Multiline = true;
            this.xrLabel_ITEM.Name = "xrLabel_ITEM";
            this.xrLabel_ITEM.Padding = new PaddingInfo(5, 5, 5, 5, 254F);
            this.xrLabel_ITEM.StylePriority.UseBackColor = false;
            this.xrLabel_ITEM.StylePriority.UseBorderColor = false;
            this.xrLabel_ITEM.StylePriority.UseBorders = false;
            this.xrLabel_ITEM.StylePriority.UseFont = false;
            this.xrLabel_ITEM.StylePriority.UseForeColor = false;
            this.xrLabel_ITEM.StylePriority.UsePadding = false;
            this.xrLabel_ITEM.StylePriority.UseTextAlignment = false;
            // 
            // xrLabel5
            // 
            resources.ApplyResources(this.xrLabel5, "xrLabel5");
            this.xrLabel5.Name = "xrLabel5";
            this.xrLabel5.Padding = new PaddingInfo(5, 5, 0, 0, 254F);
            // 
            // xrLabel_SERIE
            // 
            resources.ApplyResources(this.xrLabel_SERIE, "xrLabel_SERIE");
            this.xrLabel_SERIE.Borders = BorderSide.None;
            this.xrLabel_SERIE.CanShrink = true;
            this.xrLabel_SERIE.Multiline = true;
            this.xrLabel_SERIE.Name = "xrLabel_SERIE";
            this.xrLabel_SERIE.Padding = new PaddingInfo(5, 5, 5, 5, 254F);
            this.xrLabel_SERIE.StylePriority.UseBackColor = false;
            this.xrLabel_SERIE.StylePriority.UseBorderColor = false;
            this.xrLabel_SERIE.StylePriority.UseBorders = false;
            this.xrLabel_SERIE.StylePriority.UseFont = false;
            this.xrLabel_SERIE.StylePriority.UseForeColor = false;
            this.xrLabel_SERIE.StylePriority.UsePadding = false;
            this.xrLabel_SERIE.StylePriority.UseTextAlignment = false;
            // 
            // xrLabel3
            // 
            resources.ApplyResources(this.xrLabel3, "xrLabel3");
            this.xrLabel3.Name = "xrLabel3";
            this.xrLabel3.Padding = new PaddingInfo(5, 5, 0, 0, 254F);
            this.xrLabel3.StylePriority.UseTextAlignment = false;
            // 
            // TopMargin
            // 
            resources.ApplyResources(this.TopMargin, "TopMargin");
            this.TopMargin.Name = "TopMargin";
            this.TopMargin.Padding = new PaddingInfo(0, 0, 0, 0, 254F);
            // 
            // BottomMargin
            // 
            resources.ApplyResources(this.BottomMargin, "BottomMargin");
            this.BottomMargin.Name = "BottomMargin";
            this.BottomMargin.Padding = new PaddingInfo(0, 0, 0, 0, 254F);
            // 
            // dataSet_Report1
            // 
            this.dataSet_Report1.DataSetName = "DataSet_Report";
            this.dataSet_Report1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // SR_RiepilogoSerie
            // 
            this.Bands.AddRange(new Band[] {
                this.Detail,
                this.TopMargin,
                this.BottomMargin});
            this.DataMember = "Serie";
            this.DataSource = this.dataSet_Report1;
            resources.ApplyResources(this, "$this");
            this.Version = "15.1";
            this.DataSourceRowChanged += new DataSourceRowEventHandler(this.SR_RiepilogoSerie_DataSourceRowChanged);
            this.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.SR_RiepilogoSerie_BeforePrint);
            ((System.ComponentModel.ISupportInitialize)(this.dataSet_Report1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }

        #endregion
    }
}
