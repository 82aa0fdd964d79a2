/*
 * Prints the options of one quoted item as a DevExpress subreport over the VariantiVociPrev table
 * of DataSet_Report. It has a header with captions and the currency symbol, and one detail row per
 * option, sorted by ProgStampa then DVar. The caller passes an optional TemplateReport and sets
 * parameter_ItemPrev. BeforePrint hides the detail band and, when a template is present, applies
 * its colours and font. DataSourceRowChanged then runs for each row, shows the band only for
 * matching printable rows, and hides zero prices. The event handlers and styling helpers log
 * exceptions rather than rethrow them.
 */
namespace FPOffer.Stampa
{
    using DevExpress.XtraPrinting;
    using DevExpress.XtraReports.Parameters;
    using DevExpress.XtraReports.UI;
    using FPOffer.DATA_EXCHANGE;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Drawing.Printing;

    /// <summary>
    /// Subreport listing the options of one quoted item. A row prints only if its Item matches
    /// parameter_ItemPrev and its StampaPrev flag is set.
    /// </summary>
    public class SR_Varianti : XtraReport
    {
        /// <summary>
        /// Template that supplies the currency text, colour name and font family; the styling
        /// helpers read it only after BeforePrint has found it non-null.
        /// </summary>
        private TemplateReport _tr;
        private ReportHeaderBand ReportHeader;
        /// <summary>
        /// Public so the caller can set the item code that rows are filtered by; its Value is
        /// compared as text. InitializeComponent sets Visible to false, so it is not offered in the
        /// parameter prompt.
        /// </summary>
        public Parameter parameter_ItemPrev;
        private IContainer components = null;
        private DetailBand Detail;
        private TopMarginBand TopMargin;
        private BottomMarginBand BottomMargin;
        private XRLabel xrLabel_VARIANTI;
        private XRLabel xrLabel_PREZZO_UNITARIO;
        /// <summary>
        /// Data source the report is bound to through DataMember VariantiVociPrev; every label
        /// binding names a column of that table.
        /// </summary>
        private DataSet_Report dataSet_Report1;
        private XRLabel xrLabel_DVar;
        private XRLabel xrLabel_PREZZO;
        private XRLabel xrLabel_SIMBOLO_VALUTA;
        private XRLabel xrLabel1;

        /// <summary>
        /// tr may be null. In that case the header keeps its designer colours and fonts.
        /// </summary>
        public SR_Varianti(TemplateReport tr)
        {
            this.InitializeComponent();
            this._tr = tr;
        }

        private void SR_Varianti_BeforePrint(object sender, PrintEventArgs e)
        {
            try
            {
                // The detail starts hidden. DataSourceRowChanged then decides, row by row, whether
                // the band is shown.
                this.Detail.Visible = false;
                if (this._tr != null)
                {
                    // Both helpers catch their own exceptions, so a failure while colouring still
                    // lets the fonts be applied.
                    this.setBackColorLabelDetail();
                    this.setAllFont();
                }
            }
            catch (Exception exception)
            {
                // Errors are only logged, so the report still prints with whatever styling was
                // applied.
                FPDLogError.writeLogMessage(exception.Message, exception.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        private void setBackColorLabelDetail()
        {
            try
            {
                // Captions loaded from resources are upper-cased at print time, so the header
                // always prints in capitals whatever the resource text; the currency label is
                // filled from the template's Valuta the same way.
                this.xrLabel_VARIANTI.Text = this.xrLabel_VARIANTI.Text.ToUpper();
                this.xrLabel_PREZZO_UNITARIO.Text = this.xrLabel_PREZZO_UNITARIO.Text.ToUpper();
                this.xrLabel_SIMBOLO_VALUTA.Text = this._tr.Valuta.ToUpper();
                if (this._tr != null)
                {
                    // Matching ignores case. An unknown colour name leaves the designer back
                    // colours in place.
                    switch (this._tr.ColorIconSP.ToUpper())
                    {
                        case "ARANCIO":
                            this.xrLabel_VARIANTI.BackColor = TemplateReport.ARANCIO;
                            this.xrLabel_PREZZO_UNITARIO.BackColor = TemplateReport.ARANCIO;
                            this.xrLabel_SIMBOLO_VALUTA.BackColor = TemplateReport.ARANCIO;
                            break;

                        case "AZZURRO":
                            this.xrLabel_VARIANTI.BackColor = TemplateReport.AZZURRO;
                            this.xrLabel_PREZZO_UNITARIO.BackColor = TemplateReport.AZZURRO;
                            this.xrLabel_SIMBOLO_VALUTA.BackColor = TemplateReport.AZZURRO;
                            break;

                        case "GRIGIO_NERO":
                            this.xrLabel_VARIANTI.BackColor = TemplateReport.GRIGIO_NERO;
                            this.xrLabel_PREZZO_UNITARIO.BackColor = TemplateReport.GRIGIO_NERO;
                            this.xrLabel_SIMBOLO_VALUTA.BackColor = TemplateReport.GRIGIO_NERO;
                            break;

                        case "VERDE":
                            this.xrLabel_VARIANTI.BackColor = TemplateReport.VERDE;
                            this.xrLabel_PREZZO_UNITARIO.BackColor = TemplateReport.VERDE;
                            this.xrLabel_SIMBOLO_VALUTA.BackColor = TemplateReport.VERDE;
                            break;

                        case "VIOLA":
                            this.xrLabel_VARIANTI.BackColor = TemplateReport.VIOLA;
                            this.xrLabel_PREZZO_UNITARIO.BackColor = TemplateReport.VIOLA;
                            this.xrLabel_SIMBOLO_VALUTA.BackColor = TemplateReport.VIOLA;
                            break;

                        case "MIVEMEX":
                            this.xrLabel_VARIANTI.BackColor = TemplateReport.MIVEMEX;
                            this.xrLabel_PREZZO_UNITARIO.BackColor = TemplateReport.MIVEMEX;
                            this.xrLabel_SIMBOLO_VALUTA.BackColor = TemplateReport.MIVEMEX;
                            break;

                        case "PERSONAL":
                            this.xrLabel_VARIANTI.BackColor = TemplateReport.PERSONAL;
                            this.xrLabel_PREZZO_UNITARIO.BackColor = TemplateReport.PERSONAL;
                            this.xrLabel_SIMBOLO_VALUTA.BackColor = TemplateReport.PERSONAL;
                            break;
                    }
                }
            }
            catch (Exception exception)
            {
                FPDLogError.writeLogMessage(exception.Message, exception.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Runs for each data row. The Detail.Visible value set here decides whether that row
        /// prints.
        /// </summary>
        private void SR_Varianti_DataSourceRowChanged(object sender, DataSourceRowEventArgs e)
        {
            try
            {
                // When this flag is "1", the price label's Text is bound to the discounted row
                // total TotRigaSc.
                if (DATA_EXCHANGE.XML_TO_DATASET._prezziNetti.Equals("1"))
                {
                    // The binding is reapplied on every row while the flag is "1". The visibility
                    // test below still reads the Prezzo column, so a row can show TotRigaSc yet be
                    // hidden because its Prezzo amount is zero.
                    Utility.Utility.setTextBinding(this.xrLabel_PREZZO, "VariantiVociPrev.TotRigaSc");
                }
                // GetCurrentRow gives the DataRowView of the row being printed; a DBNull Item
                // turns into an empty string and then matches only an empty parameter value.
                string item = ((DataRowView)base.GetCurrentRow()).Row["Item"].ToString();
                // The comparison ignores case, and rows belonging to other items are hidden.
                if (item.ToUpper().Equals(this.parameter_ItemPrev.Value.ToString().ToUpper()))
                {
                    bool result = false;
                    // "True" or "False" in any case parse directly, and "1" also counts as true.
                    // Anything else, including "0" and empty, hides the row.
                    bool parsed = bool.TryParse(((DataRowView)base.GetCurrentRow()).Row["StampaPrev"].ToString(), out result);
                    if (!parsed && ((DataRowView)base.GetCurrentRow()).Row["StampaPrev"].ToString().Equals("1"))
                    {
                        result = true;
                    }
                    if (result)
                    {
                        this.Detail.Visible = true;
                        // Prezzo is expected as two space-separated parts with the amount second.
                        // For example, "EUR 0" hides the price and "EUR 12.50" shows it.
                        string[] prezzoParts = ((DataRowView)base.GetCurrentRow()).Row["Prezzo"].ToString().Split(new char[] { char.Parse(" ") });
                        if (prezzoParts != null)
                        {
                            // Any other part count leaves the price label's visibility as the
                            // previous row set it.
                            if (prezzoParts.Length == 2)
                            {
                                double amount;
                                // Parsing uses the current culture. A failed parse leaves 0, so an
                                // unreadable amount is hidden like a zero price.
                                double.TryParse(prezzoParts[1], out amount);
                                if (amount == 0.0)
                                {
                                    this.xrLabel_PREZZO.Visible = false;
                                }
                                else
                                {
                                    this.xrLabel_PREZZO.Visible = true;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Set explicitly on every path because Detail.Visible carries over from
                        // the previous row.
                        this.Detail.Visible = false;
                    }
                }
                else
                {
                    this.Detail.Visible = false;
                }
            }
            catch (Exception exception)
            {
                FPDLogError.writeLogMessage(exception.Message, exception.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Each label keeps its designed size, takes the template's font family and is forced to
        /// regular style.
        /// </summary>
        private void setAllFont()
        {
            try
            {
                // Header labels and both detail labels are restyled here; xrLabel1 is not in the
                // list and keeps its designer font.
                this.xrLabel_VARIANTI.Font = new Font(this._tr.FontModel, this.xrLabel_VARIANTI.Font.Size, FontStyle.Regular);
                this.xrLabel_PREZZO_UNITARIO.Font = new Font(this._tr.FontModel, this.xrLabel_PREZZO_UNITARIO.Font.Size, FontStyle.Regular);
                this.xrLabel_SIMBOLO_VALUTA.Font = new Font(this._tr.FontModel, this.xrLabel_SIMBOLO_VALUTA.Font.Size, FontStyle.Regular);
                this.xrLabel_DVar.Font = new Font(this._tr.FontModel, this.xrLabel_DVar.Font.Size, FontStyle.Regular);
                this.xrLabel_PREZZO.Font = new Font(this._tr.FontModel, this.xrLabel_PREZZO.Font.Size, FontStyle.Regular);
            }
            catch (Exception exception)
            {
                FPDLogError.writeLogMessage(exception.Message, exception.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Releases the designer components container, when one exists, before the base report is
        /// disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the designer layout. The detail band holds DVar (multiline) and Prezzo, and
        /// KeepTogether stops a row from splitting across pages. The header holds the caption,
        /// currency and title labels. StylePriority flags set to false let each label's own
        /// colours, font and alignment win over report styles. The two event handlers are wired at
        /// the end, so they run for any instance built by the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(SR_Varianti));
            this.Detail = new DetailBand();
            this.xrLabel_DVar = new XRLabel();
            this.xrLabel_PREZZO = new XRLabel();
            this.TopMargin = new TopMarginBand();
            this.BottomMargin = new BottomMarginBand();
            this.xrLabel_VARIANTI = new XRLabel();
            this.xrLabel_PREZZO_UNITARIO = new XRLabel();
            this.dataSet_Report1 = new DataSet_Report();
            this.parameter_ItemPrev = new Parameter();
            this.ReportHeader = new ReportHeaderBand();
            this.xrLabel1 = new XRLabel();
            this.xrLabel_SIMBOLO_VALUTA = new XRLabel();
            ((ISupportInitialize)this.dataSet_Report1).BeginInit();
            ((ISupportInitialize)this).BeginInit();
            manager.ApplyResources(this.Detail, "Detail");
            this.Detail.Controls.AddRange(new XRControl[] { this.xrLabel_DVar, this.xrLabel_PREZZO });
            this.Detail.KeepTogether = true;
            this.Detail.Name = "Detail";
            this.Detail.Padding = new PaddingInfo(0, 0, 0, 0, 254f);
            this.Detail.SortFields.AddRange(new GroupField[] { new GroupField("ProgStampa", XRColumnSortOrder.Ascending), new GroupField("DVar", XRColumnSortOrder.Ascending) });
            this.Detail.StylePriority.UseBackColor = false;
            manager.ApplyResources(this.xrLabel_DVar, "xrLabel_DVar");
            this.xrLabel_DVar.DataBindings.AddRange(new XRBinding[] { new XRBinding("Text", null, "VariantiVociPrev.DVar") });
            this.xrLabel_DVar.Multiline = true;
            this.xrLabel_DVar.Name = "xrLabel_DVar";
            this.xrLabel_DVar.Padding = new PaddingInfo(5, 5, 0, 0, 254f);
            this.xrLabel_DVar.StylePriority.UseBackColor = false;
            this.xrLabel_DVar.StylePriority.UseBorderColor = false;
            this.xrLabel_DVar.StylePriority.UseFont = false;
            this.xrLabel_DVar.StylePriority.UseForeColor = false;
            this.xrLabel_DVar.StylePriority.UseTextAlignment = false;
            manager.ApplyResources(this.xrLabel_PREZZO, "xrLabel_PREZZO");
            this.xrLabel_PREZZO.DataBindings.AddRange(new XRBinding[] { new XRBinding("Text", null, "VariantiVociPrev.Prezzo") });
            this.xrLabel_PREZZO.Name = "xrLabel_PREZZO";
            this.xrLabel_PREZZO.Padding = new PaddingInfo(5, 5, 0, 0, 254f);
            this.xrLabel_PREZZO.StylePriority.UseBackColor = false;
            this.xrLabel_PREZZO.StylePriority.UseBorderColor = false;
            this.xrLabel_PREZZO.StylePriority.UseFont = false;
            this.xrLabel_PREZZO.StylePriority.UseForeColor = false;
            this.xrLabel_PREZZO.StylePriority.UseTextAlignment = false;
            manager.ApplyResources(this.TopMargin, "TopMargin");
            this.TopMargin.Name = "TopMargin";
            this.TopMargin.Padding = new PaddingInfo(0, 0, 0, 0, 254f);
            manager.ApplyResources(this.BottomMargin, "BottomMargin");
            this.BottomMargin.Name = "BottomMargin";
            this.BottomMargin.Padding = new PaddingInfo(0, 0, 0, 0, 254f);
            manager.ApplyResources(this.xrLabel_VARIANTI, "xrLabel_VARIANTI");
            this.xrLabel_VARIANTI.Name = "xrLabel_VARIANTI";
            this.xrLabel_VARIANTI.Padding = new PaddingInfo(5, 5, 0, 0, 254f);
            this.xrLabel_VARIANTI.StylePriority.UseBackColor = false;
            this.xrLabel_VARIANTI.StylePriority.UseFont = false;
            this.xrLabel_VARIANTI.StylePriority.UseForeColor = false;
            this.xrLabel_VARIANTI.StylePriority.UseTextAlignment = false;
            manager.ApplyResources(this.xrLabel_PREZZO_UNITARIO, "xrLabel_PREZZO_UNITARIO");
            this.xrLabel_PREZZO_UNITARIO.Name = "xrLabel_PREZZO_UNITARIO";
            this.xrLabel_PREZZO_UNITARIO.Padding = new PaddingInfo(5, 5, 0, 0, 254f);
            this.xrLabel_PREZZO_UNITARIO.StylePriority.UseBackColor = false;
            this.xrLabel_PREZZO_UNITARIO.StylePriority.UseFont = false;
            this.xrLabel_PREZZO_UNITARIO.StylePriority.UseForeColor = false;
            this.xrLabel_PREZZO_UNITARIO.StylePriority.UseTextAlignment = false;
            this.dataSet_Report1.DataSetName = "DataSet_Report";
            this.dataSet_Report1.SchemaSerializationMode = SchemaSerializationMode.IncludeSchema;
            manager.ApplyResources(this.parameter_ItemPrev, "parameter_ItemPrev");
            this.parameter_ItemPrev.Name = "parameter_ItemPrev";
            this.parameter_ItemPrev.Visible = false;
            this.ReportHeader.Controls.AddRange(new XRControl[] { this.xrLabel1, this.xrLabel_SIMBOLO_VALUTA, this.xrLabel_VARIANTI, this.xrLabel_PREZZO_UNITARIO });
            manager.ApplyResources(this.ReportHeader, "ReportHeader");
            this.ReportHeader.Name = "ReportHeader";
            manager.ApplyResources(this.xrLabel1, "xrLabel1");
            this.xrLabel1.Name = "xrLabel1";
            this.xrLabel1.Padding = new PaddingInfo(5, 5, 0, 0, 254f);
            this.xrLabel1.StylePriority.UseTextAlignment = false;
            manager.ApplyResources(this.xrLabel_SIMBOLO_VALUTA, "xrLabel_SIMBOLO_VALUTA");
            this.xrLabel_SIMBOLO_VALUTA.Name = "xrLabel_SIMBOLO_VALUTA";
            this.xrLabel_SIMBOLO_VALUTA.Padding = new PaddingInfo(5, 5, 0, 0, 254f);
            this.xrLabel_SIMBOLO_VALUTA.StylePriority.UseBackColor = false;
            this.xrLabel_SIMBOLO_VALUTA.StylePriority.UseFont = false;
            this.xrLabel_SIMBOLO_VALUTA.StylePriority.UseForeColor = false;
            this.xrLabel_SIMBOLO_VALUTA.StylePriority.UseTextAlignment = false;
            this.Bands.AddRange(new Band[] { this.Detail, this.TopMargin, this.BottomMargin, this.ReportHeader });
            this.DataMember = "VariantiVociPrev";
            this.DataSource = this.dataSet_Report1;
            manager.ApplyResources(this, "$this");
            this.Parameters.AddRange(new Parameter[] { this.parameter_ItemPrev });
            base.Version = "15.1";
            this.DataSourceRowChanged += new DataSourceRowEventHandler(this.SR_Varianti_DataSourceRowChanged);
            this.BeforePrint += new PrintEventHandler(this.SR_Varianti_BeforePrint);
            ((ISupportInitialize)this.dataSet_Report1).EndInit();
            ((ISupportInitialize)this).EndInit();
        }
    }
}
