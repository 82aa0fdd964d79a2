/*
 * Prints a filler page with no data source. At print time the report header is stretched to take
 * up the page, and its single label is set to a dot so the band has content. A failure while doing
 * this is logged, and the page prints with its designer sizes.
 */
namespace FPOffer.Stampa
{
    using DevExpress.XtraPrinting;
    using DevExpress.XtraReports.UI;
    using System;
    using System.ComponentModel;
    using System.Drawing.Printing;

    /// <summary>
    /// Report that prints a blank filler page.
    /// </summary>
    public class SR_WhitePage : XtraReport
    {
        private IContainer components = null;
        private DetailBand Detail;
        private TopMarginBand TopMargin;
        private BottomMarginBand BottomMargin;
        private ReportHeaderBand ReportHeader;
        private XRLabel xrLabel1;

        public SR_WhitePage()
        {
            this.InitializeComponent();
        }

        private void SR_WhitePage_BeforePrint(object sender, PrintEventArgs e)
        {
            try
            {
                // The header is stretched to 2750 report units so that it fills the page. The dot
                // gives the otherwise empty band some content to print.
                this.ReportHeader.HeightF = 2750f;
                this.xrLabel1.Text = ".";
            }
            catch (Exception exception)
            {
                FPDLogError.writeLogMessage(exception.Message, exception.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout comes from resources. xrLabel1 is the header's only control, and BeforePrint is
        /// the only event handler attached.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(SR_WhitePage));
            this.Detail = new DetailBand();
            this.TopMargin = new TopMarginBand();
            this.BottomMargin = new BottomMarginBand();
            this.ReportHeader = new ReportHeaderBand();
            this.xrLabel1 = new XRLabel();
            ((ISupportInitialize)this).BeginInit();
            manager.ApplyResources(this.Detail, "Detail");
            this.Detail.Name = "Detail";
            this.Detail.Padding = new PaddingInfo(0, 0, 0, 0, 254f);
            manager.ApplyResources(this.TopMargin, "TopMargin");
            this.TopMargin.Name = "TopMargin";
            this.TopMargin.Padding = new PaddingInfo(0, 0, 0, 0, 254f);
            manager.ApplyResources(this.BottomMargin, "BottomMargin");
            this.BottomMargin.Name = "BottomMargin";
            this.BottomMargin.Padding = new PaddingInfo(0, 0, 0, 0, 254f);
            this.ReportHeader.Controls.AddRange(new XRControl[] { this.xrLabel1 });
            manager.ApplyResources(this.ReportHeader, "ReportHeader");
            this.ReportHeader.Name = "ReportHeader";
            manager.ApplyResources(this.xrLabel1, "xrLabel1");
            this.xrLabel1.Name = "xrLabel1";
            this.xrLabel1.Padding = new PaddingInfo(2, 2, 0, 0, 96f);
            this.Bands.AddRange(new Band[] { this.Detail, this.TopMargin, this.BottomMargin, this.ReportHeader });
            manager.ApplyResources(this, "$this");
            base.Version = "13.2";
            this.BeforePrint += new PrintEventHandler(this.SR_WhitePage_BeforePrint);
            ((ISupportInitialize)this).EndInit();
        }
    }
}
