/*
 * Shows a print preview of an initial-text page built from a text object and a report template.
 * The constructor only stores the two objects. preview() copies the logo, the header label, the
 * footer styling and the RTF bodies onto the controls created in the designer file, then sets
 * fixed band heights. It then calls setAllFont to apply the template font family and setWATERMARK
 * to apply the background image. Last, it builds the document and shows it in a modal preview
 * form. Each method logs any exception instead of rethrowing it, so a failing step is skipped and
 * the remaining steps still run.
 */
#region Using directives

using System;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;
using FPOffer.UserContol;
using FPOffer.ConnectionUtility;
using DevExpress.XtraReports.UI;
using DevExpress.XtraPrinting.Drawing;
using FPOffer.Translator;
using FPOffer.Utility;
using DevExpress.XtraPrinting;

#endregion

namespace FPOffer.Preview
{
    /// <summary>
    /// XtraReport_TestoIniziale - Preview del testo iniziale con possibilità di salvare i dati inseriti nel db per ottenere un report personalizzato.
    /// </summary>
    public partial class XtraReport_TestoIniziale : DevExpress.XtraReports.UI.XtraReport
    {
        #region attributi provati
        /// <summary>
        /// Source of the logo, header, footer and initial-text settings through its
        /// TEMPLETE_REPORT; when null, preview leaves the designer defaults in place.
        /// </summary>
        private TestoIniziale _ti;
        /// <summary>
        /// Supplies the company-data RTF for the footer and the font family that setAllFont applies
        /// to every label.
        /// </summary>
        private TemplateReport _tr;
        /// <summary>
        /// Conversion factors used by MmToPx.
        /// </summary>
        private struct PixelUnitFactor
        {
            //un pixel ha la stessa dimensione fisica in tutti i sistemi di misura
            public const Double pixel = 1;

            /// <summary>
            /// Pixels per millimetre, equal to 96 / 25.4; MmToPx(210) gives 210 * 3.7795 ≈ 793.7,
            /// which rounds to 794.
            /// </summary>
            public const Double millimetri = 3.779527559055;
        }
        #endregion

        /// <summary>
        /// Inizializzazione dell'oggetto TestoIniziale.
        /// </summary>
        /// <param name="ti">Attraverso il parametro di ingresso viene passato l'oggetto ti proveniente dal chiamante.</param>
        /// <param name="tr">Template del report.</param>
        public XtraReport_TestoIniziale(TestoIniziale ti,TemplateReport tr)
        {
            // If InitializeComponent throws, the error is logged and both fields stay null, so
            // preview skips the template block.
            try
            {
                InitializeComponent();
                this._ti = ti;
                this._tr = tr;
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, FPOffer.Log.LogMsgType.ERROR);
            }
            
           
        }

        /// <summary>
        /// Crea il documento e mostra l'anteprima del report.
        /// </summary>
        public void preview()
        {
            try
            {
                // The form is created before the null check, so the report is still shown when _ti
                // is null.
                FPOffer.Form.RibbonForm_Preview rforma = new FPOffer.Form.RibbonForm_Preview();

                if (this._ti != null)
                {
                    

                    Size size = new Size();
                    Point point = new Point();
                    

                    this.Logo.Image = FPOffer.Utility.Utility.getImageFromByteArray(this._ti.TEMPLETE_REPORT.LogoSP);
                    // NZ turns a null template value into 0, and the size is scaled by 10; a width
                    // of 35 becomes 350 report units.
                    size.Width = Convert.ToInt32((FPOffer.ConnectionUtility.ConnectDB.NZ(this._ti.TEMPLETE_REPORT.LogoWidthSP * 10.0, 0).ToString()));
                    size.Height = Convert.ToInt32((FPOffer.ConnectionUtility.ConnectDB.NZ(this._ti.TEMPLETE_REPORT.LogoHeightSP * 10.0, 0).ToString()));
         
                    this.Logo.Size = size;
                    // The location is reduced by the margin offset divided by 10 and only then
                    // scaled by 10; with X = 30 and an offset of 100, X becomes (30 - 10) * 10 =
                    // 200.
                    point.X = Convert.ToInt32((FPOffer.ConnectionUtility.ConnectDB.NZ(this._ti.TEMPLETE_REPORT.LogoLocationXSP, 0).ToString()));
                    point.Y = Convert.ToInt32((FPOffer.ConnectionUtility.ConnectDB.NZ(this._ti.TEMPLETE_REPORT.LogoLocationYSP, 0).ToString()));
                    point.X = point.X - (TemplateReport.OFFSET_MARGIN_X / 10);
                    point.X = point.X * 10;
                    point.Y = point.Y - (TemplateReport.OFFSET_MARGIN_Y / 10);                            
                    point.Y = point.Y * 10;
                    this.Logo.LocationF = point;

                    // A missing width or height reaches this point as 0 through NZ and hides the
                    // logo instead of drawing it with no area.
                    if (this.Logo.SizeF.Width == 0 || this.Logo.SizeF.Height == 0)
                    {
                        this.Logo.Visible = false;
                    }
                    else
                    {
                        this.Logo.Visible = true;
                    }
                    //page header
                    Font fontHeaderPageLabel = new Font(this._ti.TEMPLETE_REPORT.FontModel, float.Parse(FPOffer.ConnectionUtility.ConnectDB.NZ(this._ti.TEMPLETE_REPORT.HeaderPageLabelFontSizeSP, 0).ToString()));
                    // The template stores the colour as one ARGB integer; a null value becomes 0,
                    // which is a fully transparent black.
                    Color colorHeaderPageLabel = Color.FromArgb(int.Parse(FPOffer.ConnectionUtility.ConnectDB.NZ(this._ti.TEMPLETE_REPORT.HeaderPageLabelForeColorSP, 0).ToString()));
                    // This position is not used to move the label; the next lines apply it as the
                    // label's left and top padding.
                    Point pointHeaderPageLabel = new Point(int.Parse(FPOffer.ConnectionUtility.ConnectDB.NZ(this._ti.TEMPLETE_REPORT.HeaderPageLabelLocationXSP, 0).ToString()), int.Parse(FPOffer.ConnectionUtility.ConnectDB.NZ(this._ti.TEMPLETE_REPORT.HeaderPageLabelLocationYSP, 0).ToString()));

                    this.HeaderPageLabel.Font = fontHeaderPageLabel;
                    this.HeaderPageLabel.ForeColor = colorHeaderPageLabel;
                    this.HeaderPageLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(pointHeaderPageLabel.X, 0, pointHeaderPageLabel.Y, 0);
                    // Both branches use today's date and a fixed sample proposal number; the
                    // multiline form puts a line break before the number.
                    if (this._ti.TEMPLETE_REPORT.HeaderPageLabelMultilineSP)
                    {
                        this.HeaderPageLabel.Text = Translator.LanguageTranslate.LanguageMessage("ID_Data") + " " + DateTime.Today.ToShortDateString() + "\r\n - " + Translator.LanguageTranslate.LanguageMessage("ID_PropostaN") + " 0123456789";
                        this.HeaderPageLabel.Multiline = true;
                    }
                    else
                    {
                        this.HeaderPageLabel.Text = Translator.LanguageTranslate.LanguageMessage("ID_Data") + " " + DateTime.Today.ToShortDateString() + " - " + Translator.LanguageTranslate.LanguageMessage("ID_PropostaN") + " 0123456789";
                    }
                    
                    //page footer
                    Font fontFooterCompany = new Font(this._ti.TEMPLETE_REPORT.FontModel, float.Parse(FPOffer.ConnectionUtility.ConnectDB.NZ(this._ti.TEMPLETE_REPORT.FooterPageNumberFontSizeSP, 0).ToString()));
                    // The company footer font takes its size from the page-number size field, and
                    // its colour from the company colour field.
                    Color colorFooterCompany = Color.FromArgb(int.Parse(FPOffer.ConnectionUtility.ConnectDB.NZ(this._ti.TEMPLETE_REPORT.FooterPageCompanyForeColorSP, 0).ToString()));
                    this.FooterPageNumber.Font = fontFooterCompany;
                    this.FooterPageNumber.ForeColor = colorFooterCompany;
                    // Fixed sample text stands in for the page number in the preview.
                    this.FooterPageNumber.Text = "888";
                    Font fontFONTFooterPageNumber = new Font(this._ti.TEMPLETE_REPORT.FooterPageNumberFontSP, float.Parse(FPOffer.ConnectionUtility.ConnectDB.NZ(this._ti.TEMPLETE_REPORT.FooterPageNumberFontSizeSP, 0).ToString()));
                    Color colorFONTFooterPageNumber = Color.FromArgb(int.Parse(FPOffer.ConnectionUtility.ConnectDB.NZ(this._ti.TEMPLETE_REPORT.FooterPageNumberForeColorSP, 0).ToString()));

                        

                    // The designer's company RTF is replaced only when both the template and its
                    // DatiDittaRTF are non-null.
                    if (this._tr!=null)
                    {
                        if (this._tr.DatiDittaRTF != null)
                        {
                            this.xrRichText_DatiDitta.Rtf = this._tr.DatiDittaRTF;
                            this.xrRichText_DatiDitta.BringToFront();
                        }
                    }
                    
                    // The initial text keeps its designer RTF unless the text object carries its
                    // own.
                    if (this._ti.RTF_TESTO_INIZIALE != null)
                    {
                        this.xrRichText_TestoIniziale.Rtf = this._ti.RTF_TESTO_INIZIALE;
                        this.xrRichText_TestoIniziale.BringToFront();
                    }
                }

                //header page
                this.PageHeader.HeightF = 300F;
                //detail
                this.Detail.HeightF = 2400F;
                //footer page
                this.PageFooter.HeightF = 200F;

                // This call runs after the template settings above, so it overrides them. The
                // header font becomes the template family at 12 pt regular, whatever header size
                // was applied earlier.
                this.setAllFont();
                //set di tutti i font di default

                
                //creo il documento
                this.setWATERMARK();
                // The pages are built only after every property and the watermark are set, so they
                // reflect those values.
                CreateDocument();

                //visualizzo mostro il report
                rforma.reportToPrint(this);
                // The preview is owned by the text object's Parent when one exists, and otherwise
                // has no owner.
                rforma.ShowDialog(this._ti != null ? this._ti.Parent : null);
                rforma.Dispose();
                rforma.Close();
                rforma = null;
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, FPOffer.Log.LogMsgType.ERROR);
            }

            // This sits outside the try block, so the wait form is closed whether the preview
            // succeeded or failed.
            FPOffer.Utility.Utility.GetAttesaFRM().ChiudiAttesa();
        }

        /// <summary>
        /// Inizializzazione del watermark.
        /// </summary>
        private void setWATERMARK()
        {
            try
            {
                // Draws the watermark behind the report content rather than over it.
                this.Watermark.ShowBehind = true;

                // The background image is resized to A4 in pixels, 210 × 297 mm, which is 794 ×
                // 1123. If _ti is null, the exception is logged and no watermark is set.
                this.Watermark.Image = FPOffer.Utility.Utility.resizeImage(MmToPx(210), MmToPx(297), FPOffer.Utility.Utility.getImageFromByteArray(this._ti.TEMPLETE_REPORT.BackgroundImageSP));
                this.Watermark.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
                this.Watermark.ImageViewMode = ImageViewMode.Zoom;
                this.Watermark.TextDirection = DevExpress.XtraPrinting.Drawing.DirectionMode.ForwardDiagonal;
                this.Watermark.ForeColor = Color.Red;
                this.Watermark.Font = new Font("Verdana", 36);
                this.Watermark.TextTransparency = 50;
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, FPOffer.Log.LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Evento che chiude la schermata di attesa.
        /// </summary>
        /// <param name="sender">Attraverso il parametro di ingresso viene passato il chiamante dell'evento.</param>
        private void XtraReport_TestoIniziale_AfterPrint(object sender, EventArgs e)
        {
            // This handler also closes the wait form after printing, independent of the call at
            // the end of preview.
            FPOffer.Utility.Utility.GetAttesaFRM().ChiudiAttesa();
        }

        /// <summary>
        /// Trasformatione in pixel.
        /// </summary>
        /// <param name="mm">Attraverso mm viene passata la grandezza da trasformare in pixel.</param>
        /// <returns>Torna il valore tramutato in pixel.</returns>
        public int MmToPx(double mm)
        {
            // Stays 0 when the conversion fails, so callers get 0 rather than an exception.
            int pictureboxpx = 0;
            try
            {
                mm = mm * PixelUnitFactor.millimetri;

                // The value is rounded and then parsed from its text; 297 mm becomes 1122.52 and
                // rounds to 1123. A result outside the int range fails to parse and leaves 0.
                int.TryParse(Math.Round(mm).ToString(), out pictureboxpx);
             }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, FPOffer.Log.LogMsgType.ERROR);
            }

            return pictureboxpx;
        }

        /// <summary>
        /// Setto tutti i campi del report con il font del template.
        /// </summary>
        private void setAllFont()
        {

            // Any exception, for example from a null template, stops the remaining assignments and
            // leaves those controls with their earlier fonts.
            try
            {
                //PAGE HEADER
                this.HeaderPageLabel.Font = new Font(this._tr.FontModel, 12F, System.Drawing.FontStyle.Regular );
                //DETAIL
                this.xrLabel_CantCitta.Font = new Font(this._tr.FontModel,this.xrLabel_CantCitta.Font.Size, System.Drawing.FontStyle.Bold );
                // Each detail label keeps its current point size and changes only its family;
                // these four labels use bold.
                this.xrLabel_TipoDoc.Font = new Font(this._tr.FontModel, this.xrLabel_TipoDoc.Font.Size, System.Drawing.FontStyle.Bold);
                this.xrLabel_Spettle.Font = new Font(this._tr.FontModel, this.xrLabel_Spettle.Font.Size, System.Drawing.FontStyle.Bold);
                this.xrLabel_DenCon.Font = new Font(this._tr.FontModel, this.xrLabel_DenCon.Font.Size, System.Drawing.FontStyle.Bold);

                // The date, id and contact labels keep their size and use the regular style.
                this.xrLabel_DataPrev.Font = new Font(this._tr.FontModel, this.xrLabel_DataPrev.Font.Size, System.Drawing.FontStyle.Regular);
                this.xrLabel_IdPrev.Font = new Font(this._tr.FontModel, this.xrLabel_IdPrev.Font.Size, System.Drawing.FontStyle.Regular);
                this.xrLabel_DatiContatto.Font = new Font(this._tr.FontModel, this.xrLabel_DatiContatto.Font.Size, System.Drawing.FontStyle.Regular);


                //PAGE FOOTER
                this.FooterPageNumber.Font = new Font(this._tr.FontModel, this.FooterPageNumber.Font.Size, System.Drawing.FontStyle.Regular);
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, FPOffer.Log.LogMsgType.ERROR);
            }
          
        }
    }
}
