/*
 * Prints an optional opening page of rich text and an image, configured at print time from the
 * TemplateReportSerie passed to the constructor. Before printing, the report switches that page on
 * or off, loads the picture and text, then applies one of three layouts. Two layouts stack picture
 * and text inside the header. The third hides the header and cuts the text at its page breaks into
 * a list that the Detail band prints one entry at a time. Errors are logged and never stop
 * printing.
 */
#region Using
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Text;
using DevExpress.XtraRichEdit;
using static FPOffer.Log;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
#endregion

namespace FPOffer.Preview
{
    public class XtraReport_ST : DevExpress.XtraReports.UI.XtraReport
    {
        /// <summary>
        /// Read only in BeforePrint; when it is null, the report prints with the designer's
        /// resource layout unchanged.
        /// </summary>
        private TemplateReportSerie _trs;
        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        private DevExpress.XtraReports.UI.ReportHeaderBand ReportHeader;
        public DevExpress.XtraReports.Parameters.Parameter Stampa_ST;
        private DevExpress.XtraReports.UI.XRPictureBox xrPictureBox_ImmagineST;
        private DevExpress.XtraReports.UI.XRRichText xrRichText_TestRtfST;
        private DevExpress.XtraReports.UI.FormattingRule formattingRule1;
        private DevExpress.XtraReports.UI.XRPageBreak xrPageBreak1;
        private DevExpress.XtraReports.UI.XRRichText xrRTF_Long_TestRtfST;
        private DevExpress.DataAccess.ObjectBinding.ObjectDataSource objectDataSource1;
        private System.ComponentModel.IContainer components = null;

        #region Consctructors, Destructor and Others Methods
        /// <summary>
        /// InitializeComponent runs first so that the bands and controls exist before the handler
        /// touches them; trs may be null.
        /// </summary>
        public XtraReport_ST(TemplateReportSerie trs)
        {
            InitializeComponent();
            _trs = trs;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region EventHandler
        /// <summary>
        /// The steps run in this order so that setLayoutPage comes last and its positions and sizes
        /// override the resource defaults. setLayoutPage also relies on HeightImgST and TestRtfST
        /// from the same object.
        /// </summary>
        private void XtraReport_ST_BeforePrint(object sender, PrintEventArgs e)
        {
            try
            {
                if (_trs != null)
                {
                    if (_trs.StampaST)
                    {
                        // The opening page takes a fixed height of 2250 and always ends with a
                        // page break. When it is off, it collapses to nothing.
                        ReportHeader.PageBreak = DevExpress.XtraReports.UI.PageBreak.AfterBand;
                        ReportHeader.HeightF = 2250;
                    }
                    else
                    {
                        ReportHeader.PageBreak = DevExpress.XtraReports.UI.PageBreak.None;
                        ReportHeader.HeightF = 0;
                    }
                    if (_trs.ImmagineST != null)
                    {
                        xrPictureBox_ImmagineST.Image = Utility.Utility.getImageFromByteArray(_trs.ImmagineST);
                        // Keeps the control above the other one where their bounds overlap.
                        xrPictureBox_ImmagineST.BringToFront();
                    }
                    if (_trs.TestRtfST != null)
                    {
                        xrRichText_TestRtfST.Rtf = _trs.TestRtfST;
                        xrRichText_TestRtfST.BringToFront();
                    }
                    if (_trs.STLayoutPage != null)
                    {
                        setLayoutPage(_trs.STLayoutPage);
                    }
                }

            }
            catch (Exception exc)
            {
                // Errors are logged and swallowed, so the report still prints with whatever
                // settings were applied before the failure.
                FPDLogError.writeLogMessage(exc.Message, exc.StackTrace, LogMsgType.ERROR);
            }
        }

        #endregion

        #region Metodi
        /// <summary>
        /// Coordinates are in the report's units. The width 1858 is shared by every layout, and the
        /// two stacked layouts split a text-plus-image height of 2110 between the two controls.
        /// </summary>
        private void setLayoutPage(string layoutPage)
        {

            try
            {
                // The match ignores case. Unknown values keep the designer layout.
                switch (layoutPage.ToUpper())
                {
                    case "RTF_IMG":
                        // With Detail hidden, only the opening page prints.
                        Detail.Visible = false;
                        xrRichText_TestRtfST.Location = new Point(0, 40);
                        // The image height is truncated before scaling. For example, HeightImgST
                        // 50 gives an image of 500 and text of 2110 - 500 = 1610, with the image
                        // placed at 1645.
                        xrRichText_TestRtfST.Size = new Size(1858, 2110 - ((int)_trs.HeightImgST * 10));
                        xrPictureBox_ImmagineST.Location = new Point(0, xrRichText_TestRtfST.Size.Height + 35);
                        xrPictureBox_ImmagineST.Size = new Size(1858, (int)_trs.HeightImgST * 10);
                        break;
                    case "IMG_RTF":
                        Detail.Visible = false;
                        xrPictureBox_ImmagineST.Location = new Point(0, 40);
                        // For example, HeightImgST 50 gives an image 500 high at the top, with the
                        // text at 535 and 1610 high.
                        xrPictureBox_ImmagineST.Size = new Size(1858, (int)_trs.HeightImgST * 10);
                        // Placed 35 below the image's height, measured from the top of the band
                        // rather than from the image's own top.
                        xrRichText_TestRtfST.Location = new Point(0, xrPictureBox_ImmagineST.Size.Height + 35);
                        xrRichText_TestRtfST.Size = new Size(1858, 2110 - ((int)_trs.HeightImgST * 10));
                        break;
                    case "RTF_LONG":
                        // Only the Detail rows print in this mode, not the opening page.
                        ReportHeader.Visible = false;
                        // The editor control is used only to parse the RTF and cut it into ranges;
                        // it is never shown.
                        RichEditControl richEditControl = new RichEditControl();
                        richEditControl.RtfText = _trs.TestRtfST;

                        // This searches literally for the form-feed character, which is how the
                        // editor stores page breaks.
                        var searchResults = richEditControl.Document.FindAll("\f", DevExpress.XtraRichEdit.API.Native.SearchOptions.None);

                        // The first piece starts at the beginning of the document, so text before
                        // the first break is kept.
                        DevExpress.XtraRichEdit.API.Native.DocumentPosition startPosition = richEditControl.Document.Paragraphs[0].Range.Start;
                        var splitList = new List<Utility.MyRtfObject>();

                        foreach (var range in searchResults)
                        {
                            // Each piece runs from the current start up to the form-feed page
                            // break, leaving out the break itself; the start then moves past it.
                            // Two breaks in a row give an empty piece.
                            var contentRange = richEditControl.Document.CreateRange(startPosition, range.Start.ToInt() - startPosition.ToInt());
                            splitList.Add(new Utility.MyRtfObject {  RtfSplitContent = richEditControl.Document.GetRtfText(contentRange) });
                            startPosition = range.End;
                        }
                        // The text after the last break, or the whole text when it holds no break,
                        // becomes the final piece, so the list is never empty.
                        var lastContentRange = richEditControl.Document.CreateRange(startPosition, richEditControl.Document.Paragraphs[richEditControl.Document.Paragraphs.Count - 1].Range.End.ToInt() - startPosition.ToInt());
                        splitList.Add(new Utility.MyRtfObject { RtfSplitContent = richEditControl.Document.GetRtfText(lastContentRange) });

                        // This replaces objectDataSource1: Detail prints once per piece, and its
                        // page break puts each piece on its own page.
                        this.DataSource = splitList; 
                        // The width is set here because only this layout makes the Detail text
                        // visible.
                        xrRTF_Long_TestRtfST.WidthF = 1858;
                        break;
                }

            }
            catch (Exception exc)
            {
                // A failure part way through leaves any settings already applied. For example,
                // Detail may already be hidden before the sizes are set.
                FPDLogError.writeLogMessage(exc.Message, exc.StackTrace, LogMsgType.ERROR);
            }
        }


        #endregion //Metodi

        #region Designer
        /// <summary>
        /// Builds the bands and controls, with sizes and positions taken from the resource file
        /// through ApplyResources. Detail holds the rich text bound to RtfSplitContent, followed by
        /// a page break. The header holds the text and the picture, and KeepTogether is set on it.
        /// The report starts bound to objectDataSource1, typed as MyRtfObject, until RTF_LONG
        /// replaces it. The BeforePrint handler is attached here, so the constructor alone is
        /// enough for configuration to happen.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(XtraReport_ST));
            this.Detail = new DevExpress.XtraReports.UI.DetailBand();
            this.xrRTF_Long_TestRtfST = new DevExpress.XtraReports.UI.XRRichText();
            this.xrPageBreak1 = new DevExpress.XtraReports.UI.XRPageBreak();
            this.TopMargin = new DevExpress.XtraReports.UI.TopMarginBand();
            this.BottomMargin = new DevExpress.XtraReports.UI.BottomMarginBand();
            this.ReportHeader = new DevExpress.XtraReports.UI.ReportHeaderBand();
            this.xrRichText_TestRtfST = new DevExpress.XtraReports.UI.XRRichText();
            this.xrPictureBox_ImmagineST = new DevExpress.XtraReports.UI.XRPictureBox();
            this.Stampa_ST = new DevExpress.XtraReports.Parameters.Parameter();
            this.formattingRule1 = new DevExpress.XtraReports.UI.FormattingRule();
            this.objectDataSource1 = new DevExpress.DataAccess.ObjectBinding.ObjectDataSource();
            ((System.ComponentModel.ISupportInitialize)(this.xrRTF_Long_TestRtfST)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrRichText_TestRtfST)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.objectDataSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // Detail
            // 
            this.Detail.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrRTF_Long_TestRtfST,
            this.xrPageBreak1});
            resources.ApplyResources(this.Detail, "Detail");
            this.Detail.Name = "Detail";
            this.Detail.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 254F);
            // 
            // xrRTF_Long_TestRtfST
            // 
            this.xrRTF_Long_TestRtfST.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Rtf", null, "RtfSplitContent")});
            resources.ApplyResources(this.xrRTF_Long_TestRtfST, "xrRTF_Long_TestRtfST");
            this.xrRTF_Long_TestRtfST.Name = "xrRTF_Long_TestRtfST";
            this.xrRTF_Long_TestRtfST.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 5, 5, 254F);
            this.xrRTF_Long_TestRtfST.SerializableRtfString = resources.GetString("xrRTF_Long_TestRtfST.SerializableRtfString");
            this.xrRTF_Long_TestRtfST.StylePriority.UseFont = false;
            this.xrRTF_Long_TestRtfST.StylePriority.UsePadding = false;
            // 
            // xrPageBreak1
            // 
            resources.ApplyResources(this.xrPageBreak1, "xrPageBreak1");
            this.xrPageBreak1.Name = "xrPageBreak1";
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
            // ReportHeader
            // 
            this.ReportHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrRichText_TestRtfST,
            this.xrPictureBox_ImmagineST});
            resources.ApplyResources(this.ReportHeader, "ReportHeader");
            this.ReportHeader.KeepTogether = true;
            this.ReportHeader.Name = "ReportHeader";
            // 
            // xrRichText_TestRtfST
            // 
            resources.ApplyResources(this.xrRichText_TestRtfST, "xrRichText_TestRtfST");
            this.xrRichText_TestRtfST.Name = "xrRichText_TestRtfST";
            this.xrRichText_TestRtfST.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 5, 5, 254F);
            this.xrRichText_TestRtfST.SerializableRtfString = resources.GetString("xrRichText_TestRtfST.SerializableRtfString");
            this.xrRichText_TestRtfST.StylePriority.UseFont = false;
            this.xrRichText_TestRtfST.StylePriority.UsePadding = false;
            // 
            // xrPictureBox_ImmagineST
            // 
            resources.ApplyResources(this.xrPictureBox_ImmagineST, "xrPictureBox_ImmagineST");
            this.xrPictureBox_ImmagineST.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrPictureBox_ImmagineST.Name = "xrPictureBox_ImmagineST";
            this.xrPictureBox_ImmagineST.Sizing = DevExpress.XtraPrinting.ImageSizeMode.ZoomImage;
            this.xrPictureBox_ImmagineST.StylePriority.UseBackColor = false;
            this.xrPictureBox_ImmagineST.StylePriority.UseBorders = false;
            // 
            // Stampa_ST
            // 
            resources.ApplyResources(this.Stampa_ST, "Stampa_ST");
            this.Stampa_ST.Name = "Stampa_ST";
            this.Stampa_ST.Type = typeof(bool);
            this.Stampa_ST.ValueInfo = "False";
            this.Stampa_ST.Visible = false;
            // 
            // formattingRule1
            // 
            this.formattingRule1.Name = "formattingRule1";
            // 
            // objectDataSource1
            // 
            this.objectDataSource1.DataSource = typeof(Utility.MyRtfObject);
            this.objectDataSource1.Name = "objectDataSource1";
            // 
            // XtraReport_ST
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detail,
            this.TopMargin,
            this.BottomMargin,
            this.ReportHeader});
            this.ComponentStorage.AddRange(new System.ComponentModel.IComponent[] {
            this.objectDataSource1});
            this.DataSource = this.objectDataSource1;
            resources.ApplyResources(this, "$this");
            this.FormattingRuleSheet.AddRange(new DevExpress.XtraReports.UI.FormattingRule[] {
            this.formattingRule1});
            this.Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] {
            this.Stampa_ST});
            this.Version = "15.1";
            this.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.XtraReport_ST_BeforePrint);
            ((System.ComponentModel.ISupportInitialize)(this.xrRTF_Long_TestRtfST)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrRichText_TestRtfST)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.objectDataSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }

        #endregion
    }
}
