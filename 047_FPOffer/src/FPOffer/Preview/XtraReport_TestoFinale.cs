/*
 * Builds a print preview of a final-text report page and shows it in a modal preview form. The
 * constructor stores a TestoFinale control and a TemplateReport. preview() then reads logo, header
 * and footer settings from the control's template, loads the RTF bodies, and fixes the band
 * heights. It then calls setAllFont and setWATERMARK, renders the document and hands it to the
 * preview form. Every step logs exceptions instead of throwing, and the wait form is closed both
 * after preview() and in the AfterPrint handler.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Drawing;
using DevExpress.XtraReports.UI;
using FPOffer.ConnectionUtility;
using FPOffer.Translator;
using FPOffer.UserContol;
using FPOffer.Utility;
using static FPOffer.Log;

namespace FPOffer.Preview
{
    public partial class XtraReport_TestoFinale : DevExpress.XtraReports.UI.XtraReport
    {
        /// <summary>
        /// Source of the logo, header and footer settings and the final-text RTF; when null,
        /// preview() skips all of that and still renders the designer defaults.
        /// </summary>
        UserContol.TestoFinale _tf;
        /// <summary>
        /// Supplies the company-data RTF, the background image and the font family; setAllFont and
        /// setWATERMARK read it without a null check, so a null here makes them log an exception
        /// and leave fonts and watermark unchanged.
        /// </summary>
        FPOffer.TemplateReport _tr;

        public XtraReport_TestoFinale(UserContol.TestoFinale tf, FPOffer.TemplateReport tr)
        {
            try
            {
                InitializeComponent();
                _tf = tf;
                _tr = tr;
            }
            catch (Exception ex)
            {
                // If InitializeComponent throws, the error is only logged and _tf and _tr stay
                // unassigned.
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, LogMsgType.ERROR);
            }
        }

        public void preview()
        {
            try
            {
                var frmRibbonForm_Preview = new Form.RibbonForm_Preview();
                if (_tf != null)
                {
                    Size sizeImage = new Size();
                    Point pointImage = new Point();

                    // NZ replaces null template values with 0 in the following lines, so a missing
                    // width or height yields a zero size and hides the logo below.
                    Logo.Image = Utility.Utility.getImageFromByteArray(_tf.TEMPLETE_REPORT.LogoSP);

                    sizeImage.Width = Convert.ToInt32(ConnectDB.NZ(_tf.TEMPLETE_REPORT.LogoWidthSP * 10d, 0).ToString());
                    sizeImage.Height = Convert.ToInt32(ConnectDB.NZ(_tf.TEMPLETE_REPORT.LogoHeightSP * 10d, 0).ToString());
                    Logo.Size = sizeImage;

                    // The stored location is shifted by a tenth of the margin offset and then
                    // scaled by 10; for example X = 50 with an offset of 100 gives (50 - 10) * 10
                    // = 400.
                    pointImage.X = Convert.ToInt32(ConnectDB.NZ(_tf.TEMPLETE_REPORT.LogoLocationXSP, 0).ToString());
                    pointImage.Y = Convert.ToInt32(ConnectDB.NZ(_tf.TEMPLETE_REPORT.LogoLocationYSP, 0).ToString());
                    pointImage.X = pointImage.X - TemplateReport.OFFSET_MARGIN_X / 10;
                    pointImage.X = pointImage.X * 10;
                    pointImage.Y = pointImage.Y - TemplateReport.OFFSET_MARGIN_Y / 10;
                    pointImage.Y = pointImage.Y * 10;
                    Logo.LocationF = pointImage;

                    // A zero width or height, which is what the NZ default produces, hides the
                    // logo rather than drawing an empty box.
                    if (Logo.SizeF.Width == 0 || Logo.SizeF.Height == 0)
                        Logo.Visible = false;
                    else
                        Logo.Visible = true;


                    //**************************************  HeaderPageLabel
                    Font fontHeaderPageLabel = new Font(_tf.TEMPLETE_REPORT.FontModel, float.Parse(ConnectDB.NZ(_tf.TEMPLETE_REPORT.HeaderPageLabelFontSizeSP, 0).ToString()));
                    Color colorHeaderPageLabel = Color.FromArgb(int.Parse(ConnectDB.NZ(_tf.TEMPLETE_REPORT.HeaderPageLabelForeColorSP, 0).ToString()));
                    // The stored header location is applied as left and top padding rather than as
                    // a control position.
                    Point pointHeaderPageLabel = new Point(int.Parse(ConnectDB.NZ(_tf.TEMPLETE_REPORT.HeaderPageLabelLocationXSP, 0).ToString()), int.Parse(ConnectDB.NZ(_tf.TEMPLETE_REPORT.HeaderPageLabelLocationYSP, 0).ToString()));
                    HeaderPageLabel.Font = fontHeaderPageLabel;
                    HeaderPageLabel.ForeColor = colorHeaderPageLabel;
                    HeaderPageLabel.Padding = new PaddingInfo(pointHeaderPageLabel.X, 0, pointHeaderPageLabel.Y, 0);

                    if (_tf.TEMPLETE_REPORT.HeaderPageLabelMultilineSP)
                    {
                        // The date and the proposal number "0123456789" are fixed sample values;
                        // the multiline variant breaks the line before the proposal number.
                        HeaderPageLabel.Text = LanguageTranslate.LanguageMessage("ID_Data") + " " + DateTime.Today.ToShortDateString() + "\r\n - " + LanguageTranslate.LanguageMessage("ID_PropostaN") + " 0123456789";
                        HeaderPageLabel.Multiline = true;
                    }
                    else
                        HeaderPageLabel.Text = LanguageTranslate.LanguageMessage("ID_Data") + " " + DateTime.Today.ToShortDateString() + " - " + LanguageTranslate.LanguageMessage("ID_PropostaN") + " 0123456789";

                    //**************************************  FooterPageNumber
                    Font fontFooterPageNumber = new Font(_tf.TEMPLETE_REPORT.FontModel, float.Parse(ConnectDB.NZ(_tf.TEMPLETE_REPORT.FooterPageNumberFontSizeSP, 0).ToString()));
                    Color colorFooterPageNumber = Color.FromArgb(int.Parse(ConnectDB.NZ(_tf.TEMPLETE_REPORT.FooterPageNumberForeColorSP, 0).ToString()));
                    FooterPageNumber.Font = fontFooterPageNumber;
                    FooterPageNumber.ForeColor = colorFooterPageNumber;
                    // A fixed sample page number shown in place of real page numbering.
                    FooterPageNumber.Text = "888";

                    //**************************************  FooterPageCompany
                    Font fontFooterPageCompany = new Font(_tf.TEMPLETE_REPORT.FooterPageCompanyFontSP, float.Parse(ConnectDB.NZ(_tf.TEMPLETE_REPORT.FooterPageCompanyFontSizeSP, 0).ToString()));
                    Color colorFooterPageCompany = Color.FromArgb(int.Parse(ConnectDB.NZ(_tf.TEMPLETE_REPORT.FooterPageCompanyForeColorSP, 0).ToString()));

                    if (_tr != null)
                    {
                        // Without template RTF, the company-data text loaded from resources in
                        // InitializeComponent stays in the footer.
                        if (_tr.DatiDittaRTF != null)
                        {
                            this.xrRichText_DatiDitta.Rtf = _tr.DatiDittaRTF;
                            this.xrRichText_DatiDitta.BringToFront();
                        }
                    }

                    if (_tf.RTF_TESTO_FINALE != null)
                    {
                        this.xrRichText_TestoFinale.Rtf = _tf.RTF_TESTO_FINALE;
                        this.xrRichText_TestoFinale.BringToFront();
                    }
                }
                // Band heights are set after the content, overriding the designer sizes, and apply
                // even when _tf is null.
                PageHeader.HeightF = 300f;
                Detail.HeightF = 2400f;
                PageFooter.HeightF = 200f;

                // setAllFont runs after the per-element fonts above, so its 12-point header font
                // replaces the template header size.
                this.setAllFont();
                this.setWATERMARK();
                // The document must be created before it is handed to the preview form, which
                // displays the already built pages.
                this.CreateDocument();
                frmRibbonForm_Preview.reportToPrint(this);
                // ShowDialog blocks until the preview is closed; the form is then disposed and
                // released.
                frmRibbonForm_Preview.ShowDialog(_tf != null ? _tf.Parent : null);
                frmRibbonForm_Preview.Dispose();
                frmRibbonForm_Preview.Close();
                frmRibbonForm_Preview = null;
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, LogMsgType.ERROR);
            }
            // Runs whether preview succeeded or failed, so the wait form never stays open after an
            // exception.
            Utility.Utility.GetAttesaFRM().ChiudiAttesa();
        }

        /*
         * Watermark test and define
         */
        void setWATERMARK()
        {
            try
            {
                this.Watermark.ShowBehind = true;
                // The background image is resized to 210 by 297 mm in pixels, which is 794 by 1123
                // with the factor below, and is drawn behind the content.
                this.Watermark.Image = Utility.Utility.resizeImage(MmToPx(210), MmToPx(297), Utility.Utility.getImageFromByteArray(_tr.BackgroundImageSP));
                this.Watermark.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
                this.Watermark.ImageViewMode = ImageViewMode.Zoom;
                // With empty text, only the image is visible; the text direction, colour, font and
                // transparency have no visible effect.
                this.Watermark.Text = "";
                this.Watermark.TextDirection = DirectionMode.ForwardDiagonal;
                this.Watermark.ForeColor = System.Drawing.Color.Red;
                this.Watermark.Font = new System.Drawing.Font("Verdana", 36F, System.Drawing.FontStyle.Regular);
                this.Watermark.TextTransparency = 50;
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, LogMsgType.ERROR);
            }
        }

        private void XtraReport_TestoFinale_AfterPrint(object sender, EventArgs e)
        {
            Utility.Utility.GetAttesaFRM().ChiudiAttesa();
        }

        public int MmToPx(double mm)
        {
            int px = 0;
            try
            {
                // Example: 210 mm times 3.779527559055 is about 793.70, which rounds to 794. If
                // the rounded value cannot be parsed as an int, TryParse leaves px at 0.
                mm = mm * PixelUnitFactor.millimetri;

                int.TryParse(Math.Round(mm).ToString(), out px);
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, LogMsgType.ERROR);
            }
            return px;
        }

        void setAllFont()
        {
            try
            {
                HeaderPageLabel.Font = new Font(_tr.FontModel, 12, System.Drawing.FontStyle.Regular);
                // Only the font family changes here; the footer keeps the size set from the
                // template in preview().
                FooterPageNumber.Font = new Font(_tr.FontModel, FooterPageNumber.Font.Size, System.Drawing.FontStyle.Regular);
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, LogMsgType.ERROR);
            }
        }

        #region "Private classes"

        private struct PixelUnitFactor { public const double pixel = 1; public const double millimetri = 3.779527559055; }

        #endregion

    }
}
