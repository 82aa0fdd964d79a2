/*
 * Renders a report whose header shows one of three images stored on a TemplateReportSerie. The
 * constructor only stores the template and the image choice. InitializeComponent wires up the
 * BeforePrint handler, which reads those values when printing starts, sizes the header and loads
 * the chosen image bytes into the picture box. Any exception in that handler is logged, and
 * printing goes on with the designer defaults.
 */
using DevExpress.XtraPrinting.Preview;
using DevExpress.XtraReports.UI;
using FPOffer.ConnectionUtility;
using FPOffer.Form;
using static FPOffer.Log;
using FPOffer.Translator;
using FPOffer.Utility;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace FPOffer.Preview
{
    public class XtraReport_AP : DevExpress.XtraReports.UI.XtraReport
    {
        #region ENUM
        /// <summary>
        /// Selects which template image BeforePrint loads: ImageAP1 to ImageAP3 map to ImmagineAP1
        /// to ImmagineAP3.
        /// </summary>
        public enum TypeImage
        {
            ImageAP1 = 0,
            ImageAP2 = 1,
            ImageAP3 = 2
        }
        #endregion

        #region VARIABLE
        private TemplateReportSerie _trs = null; 
        private TypeImage _ti = TypeImage.ImageAP1;

        #endregion

        #region DESIGNER VARIABLE
        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        private DevExpress.XtraReports.UI.XRPictureBox xrPictureBox_ImmagineAP;
        private DevExpress.XtraReports.UI.ReportHeaderBand ReportHeader;
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region CONSTRUCTORS

        /// <summary>
        /// Both arguments are only stored here; a null trs is accepted and makes BeforePrint leave
        /// the header and the picture as designed.
        /// </summary>
        public XtraReport_AP(TemplateReportSerie trs, TypeImage ti)
        {
            InitializeComponent();

            _trs = trs;
            _ti = ti;

        }
      
        #endregion

        #region METHODS
        private void XtraReport_AP_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            try
            {
                if (_trs != null)
                {
                    // When StampaRC is set, the header is 2250 report units high and starts a new
                    // page for every entry except the first; otherwise a height of 0 collapses it
                    // and no page break is forced.
                    if (_trs.StampaRC) { ReportHeader.PageBreak = DevExpress.XtraReports.UI.PageBreak.BeforeBandExceptFirstEntry; ReportHeader.HeightF = 2250; } else { ReportHeader.PageBreak = DevExpress.XtraReports.UI.PageBreak.None; ReportHeader.HeightF = 0; }

                    switch (_ti)
                    {
                        case TypeImage.ImageAP1:
                            // A null image array skips the assignment, so the picture box keeps
                            // whatever image the resources gave it.
                            if (_trs.ImmagineAP1 != null)
                            {
                                this.xrPictureBox_ImmagineAP.Image = Utility.Utility.getImageFromByteArray(_trs.ImmagineAP1);
                                this.xrPictureBox_ImmagineAP.BringToFront();
                            }
                            break;
                        case TypeImage.ImageAP2:
                            if (_trs.ImmagineAP2 != null)
                            {
                                this.xrPictureBox_ImmagineAP.Image = Utility.Utility.getImageFromByteArray(_trs.ImmagineAP2);
                                this.xrPictureBox_ImmagineAP.BringToFront();
                            }
                            break;
                        case TypeImage.ImageAP3:
                            if (_trs.ImmagineAP3 != null)
                            {
                                this.xrPictureBox_ImmagineAP.Image = Utility.Utility.getImageFromByteArray(_trs.ImmagineAP3);
                                this.xrPictureBox_ImmagineAP.BringToFront();
                            }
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
        #endregion

        #region DESIGNER
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(XtraReport_AP));
            this.Detail = new DevExpress.XtraReports.UI.DetailBand();
            this.TopMargin = new DevExpress.XtraReports.UI.TopMarginBand();
            this.BottomMargin = new DevExpress.XtraReports.UI.BottomMarginBand();
            this.xrPictureBox_ImmagineAP = new DevExpress.XtraReports.UI.XRPictureBox();
            this.ReportHeader = new DevExpress.XtraReports.UI.ReportHeaderBand();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // Detail
            // 
            resources.ApplyResources(this.Detail, "Detail");
            this.Detail.Name = "Detail";
            this.Detail.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 254F);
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
            // xrPictureBox_ImmagineAP
            // 
            resources.ApplyResources(this.xrPictureBox_ImmagineAP, "xrPictureBox_ImmagineAP");
            this.xrPictureBox_ImmagineAP.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrPictureBox_ImmagineAP.Name = "xrPictureBox_ImmagineAP";
            this.xrPictureBox_ImmagineAP.Sizing = DevExpress.XtraPrinting.ImageSizeMode.ZoomImage;
            this.xrPictureBox_ImmagineAP.StylePriority.UseBackColor = false;
            this.xrPictureBox_ImmagineAP.StylePriority.UseBorders = false;
            // 
            // ReportHeader
            // 
            this.ReportHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrPictureBox_ImmagineAP});
            resources.ApplyResources(this.ReportHeader, "ReportHeader");
            this.ReportHeader.Name = "ReportHeader";
            // 
            // XtraReport_AP
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detail,
            this.TopMargin,
            this.BottomMargin,
            this.ReportHeader});
            resources.ApplyResources(this, "$this");
            this.Version = "13.2";
            this.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.XtraReport_AP_BeforePrint);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
        #endregion

    }
}
