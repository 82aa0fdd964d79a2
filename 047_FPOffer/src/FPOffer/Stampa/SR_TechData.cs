/*
 * Just before printing, builds a grid of technical-data tiles for one item. The constructor stores
 * an optional template. The BeforePrint handler hides the detail band, applies the template's
 * colour and font to the title, filters the bound table by the item parameter and calls
 * draw_TechData for each matching row. draw_TechData places an icon, a description label and a
 * value label in the report header, four tiles per row, converting tenths of a millimetre to
 * pixels through DecimiMmToPx. Each handler and helper writes its exceptions to the error log
 * instead of throwing, so a failure leaves the report printing with whatever was added up to that
 * point.
 */
#region Using_Directives

using System;
using System.Drawing;
using System.Drawing.Printing;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.BarCode;
using DevExpress.XtraReports.UI;
using System.Data;

using System.Drawing.Drawing2D;
using DevExpress.XtraReports.Parameters;
using FPOffer.Stampa;
using BRISATO;
#endregion



namespace FPOffer.Stampa
{
    public partial class SR_TechData : DevExpress.XtraReports.UI.XtraReport
    {
        /// <summary>
        /// Layout template that supplies font and colour choices. It may be null, in which case the
        /// title colour, title font and tile fonts keep their designer or default values.
        /// </summary>
        private TemplateReport _tr;
        /// <summary>
        /// Builds the designer layout and keeps the template for use in BeforePrint. Nothing is
        /// drawn here, so the public parameter_ItemPrev can still be set after construction.
        /// </summary>
        public SR_TechData(TemplateReport tr)
        {
            InitializeComponent();
            _tr = tr;
            
        }

        private void SR_TechData_BeforePrint(object sender, PrintEventArgs e)
        {
            try
            {
                // The detail band is hidden; all visible output comes from controls placed in the
                // report header and footer.
                Detail.Visible = false;
                if (_tr != null) {
                    setBackColorLabelDetail();
                    setAllFont();
                }

                // The cast relies on the report being bound to a DataSet, as the designer binds it
                // to dataSet_Report1; any other source type throws and is logged by the outer
                // catch.
                System.Data.DataSet ds = (System.Data.DataSet)this.Report.DataSource;
                if (ds != null && ds.Tables.Count > 0)
                {
                    using (DataView dv = new DataView(ds.Tables["VociPreventiviJIF"]))
                    {
                        // The parameter value is concatenated unquoted into the filter expression,
                        // so only rows whose Item column equals it are laid out. A value the
                        // expression parser cannot accept raises an exception that ends in the
                        // outer catch.
                        dv.RowFilter = "Item = " + parameter_ItemPrev.Value;
                        
                        if (dv != null && dv.Count > 0)
                        {
                            // pos is the 1-based tile number and row the 1-based grid row. With
                            // four tiles per row, pos 1 to 4 go in row 1 and pos 5 opens row 2.
                            int pos = 0; int row = 1;
                            foreach (DataRowView dr in dv)
                            {
                                try
                                {
                                    // pos is advanced before Tipo is parsed, so a row whose Tipo
                                    // is not a member of the enum still uses up a slot and leaves
                                    // its tile position blank.
                                    pos++;
                                    var CTV = ((RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE_MIVEMEX)Enum.Parse(typeof(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE_MIVEMEX),
                                        dr["Tipo"].ToString()));

                                    draw_TechData(pos, row, CTV, dr["Descrizione"].ToString(), dr["Valore"].ToString());
                                    // After the fourth tile of a row (pos 4, 8, 12 and so on), the
                                    // next tile moves down one row.
                                    if (pos % 4 == 0)
                                        row++;
                                }
                                catch (Exception)
                                {
                                    // The same row step is repeated here so that a failing row at
                                    // a row boundary keeps the grid count in step.
                                    if (pos % 4 == 0)
                                        row++;
                                    continue;
                                }
                            }
                        }
                    }
                                                    
                }

                
                
            }
            catch (Exception ex)
            {
                // Any failure here, including in the cast or the filter, is logged, and printing
                // goes on with the tiles drawn so far.
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
                return;
            }
        }

        /// <summary>
        /// Puts the title in the template font at size 10 regular and upper-cases its resource
        /// text. It is called only when _tr is set.
        /// </summary>
        private void setAllFont() {
            try
            {
                xrLabel_Titolo.Font = new Font(_tr.FontModel, 10, FontStyle.Regular);
                xrLabel_Titolo.Text = xrLabel_Titolo.Text.ToUpper();
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
                return;
            }
        }

        /// <summary>
        /// Draws one tile at column (posizione - 1) % 4 and the given row, with every measure in
        /// tenths of a millimetre converted to pixels. The tile is a 478 by 100 icon with a
        /// description label and a value label, each 478 by 50, stacked under it. Each control is
        /// added to ReportHeader with a name suffixed by posizione.
        /// </summary>
        private void draw_TechData(int posizione, int row, RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE_MIVEMEX CTV, string descrizione, string valore)
        {
            try
            {
                int widthPctBox = 478;
                int left = 0;
                // Both branches give column * 478 plus a 7-unit gap for each preceding column; the
                // first column is simply 0. For posizione 6 the column is 1, so left = 478 + 7 =
                // 485, and the four columns start at 0, 485, 970 and 1455.
                if ((posizione - 1) % 4 == 0)
                {
                    left = widthPctBox * ((posizione - 1) % 4);
                }
                else {
                    left = (widthPctBox * ((posizione - 1) % 4)) + (7 * ((posizione - 1) % 4));
                }
                

                DevExpress.XtraReports.UI.XRPictureBox tempPicture = new DevExpress.XtraReports.UI.XRPictureBox();
                tempPicture.Name = "xrPictureBox_ImgTechData_" + posizione.ToString();
                tempPicture.Size = new System.Drawing.Size(DecimiMmToPx(widthPctBox), DecimiMmToPx(100));
                // Each grid row is 220 tenths of a millimetre tall and its icon starts 65 below
                // the row top: row 1 icon at 65, row 2 icon at 285.
                tempPicture.LocationF = new System.Drawing.PointF(DecimiMmToPx(left), DecimiMmToPx(((row - 1) * 220) + 65));
                tempPicture.CanGrow = false;
                tempPicture.CanShrink = false;

                // Each listed case asks getIconaCaratteristicaTecnicaMivemex for the icon of the
                // same enum value. A value that is not listed leaves the picture box without an
                // image, while both labels are still drawn.
                switch (CTV)
                {
                    case RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE_MIVEMEX.ACCIAIO:
                        tempPicture.Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnicaMivemex(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE_MIVEMEX.ACCIAIO);
                        break;
                    case RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE_MIVEMEX.ALLUMINIO:
                        tempPicture.Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnicaMivemex(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE_MIVEMEX.ALLUMINIO);
                        break;
                    case RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE_MIVEMEX.IP65:
                        tempPicture.Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnicaMivemex(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE_MIVEMEX.IP65);
                        break;
                    case RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE_MIVEMEX.PC:
                        tempPicture.Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnicaMivemex(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE_MIVEMEX.PC);
                        break;
                    case RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE_MIVEMEX.PED:
                        tempPicture.Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnicaMivemex(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE_MIVEMEX.PED);
                        break;
                    case RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE_MIVEMEX.PCTO:
                        tempPicture.Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnicaMivemex(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE_MIVEMEX.PCTO);
                        break;
                    case RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE_MIVEMEX.PEMRESSURE:
                        tempPicture.Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnicaMivemex(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE_MIVEMEX.PEMRESSURE);
                        break;
                    case RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE_MIVEMEX.CH9100_XX_N:
                        tempPicture.Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnicaMivemex(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE_MIVEMEX.CH9100_XX_N);
                        break;
                    case RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE_MIVEMEX.CH9100_XX_N_BLATT:
                        tempPicture.Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnicaMivemex(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE_MIVEMEX.CH9100_XX_N_BLATT);
                        break;
                    case RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE_MIVEMEX.CH9120_MIL_DPT:
                        tempPicture.Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnicaMivemex(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE_MIVEMEX.CH9120_MIL_DPT);
                        break;
                    case RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE_MIVEMEX.BX09_M1:
                        tempPicture.Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnicaMivemex(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE_MIVEMEX.BX09_M1);
                        break;
                    case RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE_MIVEMEX.W_VOIL:
                        tempPicture.Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnicaMivemex(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE_MIVEMEX.W_VOIL);
                        break;
                    case RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE_MIVEMEX.W_CO:
                        tempPicture.Image = RestoreRisorseEsterne.getIconaCaratteristicaTecnicaMivemex(RestoreRisorseEsterne.CARATTERISTICHE_TECNICHE_MIVEMEX.W_CO);
                        break;
                }

                // ZoomImage scales the icon to fit the fixed box while keeping its proportions.
                tempPicture.Sizing = ImageSizeMode.ZoomImage;
                ReportHeader.Controls.Add(tempPicture);

                DevExpress.XtraReports.UI.XRLabel tempDesc = new DevExpress.XtraReports.UI.XRLabel();
                tempDesc.Name = "xrLabel_DescTechData_" + posizione.ToString();
                tempDesc.SizeF = new SizeF(DecimiMmToPx(widthPctBox), DecimiMmToPx(50));
                // The description starts 175 into the row, 10 below the icon's bottom edge (65 +
                // 100); for row 2 that is 220 + 175 = 395.
                tempDesc.LocationF = new PointF(DecimiMmToPx(left), DecimiMmToPx(((row - 1) * 220) + 175));
                tempDesc.Text = descrizione;
                // Without a template, the label keeps its default font.
                if (_tr != null)
                    tempDesc.Font = new Font(_tr.FontModel, 10, FontStyle.Regular);
                tempDesc.BackColor = Color.FromKnownColor(KnownColor.Gainsboro);
                tempDesc.ForeColor = Color.Black;
                tempDesc.CanGrow = false;
                tempDesc.CanShrink = false;
                tempDesc.TextAlignment = TextAlignment.MiddleCenter;
                ReportHeader.Controls.Add(tempDesc);

                DevExpress.XtraReports.UI.XRLabel tempValue = new DevExpress.XtraReports.UI.XRLabel();
                tempValue.Name = "xrLabel_ValueTechData_" + posizione.ToString();
                tempValue.SizeF = new SizeF(DecimiMmToPx(widthPctBox), DecimiMmToPx(50));
                // The value label starts 225 into the row, exactly where the 50-high description
                // ends, and ends at 275, leaving 10 before the next row's icon at 285.
                tempValue.LocationF = new PointF(DecimiMmToPx(left), DecimiMmToPx(((row - 1) * 220) + 225));
                tempValue.Text = valore;
                if (_tr != null)
                    tempValue.Font = new Font(_tr.FontModel, 10, FontStyle.Regular);
                tempValue.BackColor = Color.Gray;
                tempValue.ForeColor = Color.White;
                tempValue.CanGrow = false;
                tempValue.CanShrink = false;
                tempValue.TextAlignment = TextAlignment.MiddleCenter;
                ReportHeader.Controls.Add(tempValue);


               
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
                return;
            }
        }

        /// <summary>
        /// Sets the title background from the template's ColorIconSP name, compared upper-cased. A
        /// name outside the seven listed keeps the designer colour, and a null name throws on
        /// ToUpper and is logged.
        /// </summary>
        private void setBackColorLabelDetail() {
            try
            {
               
                if (_tr != null)
                {
                    switch (_tr.ColorIconSP.ToUpper())
                    {
                        case "ARANCIO":
                            xrLabel_Titolo.BackColor = TemplateReport.ARANCIO;
                            break;
                        case "AZZURRO":
                            xrLabel_Titolo.BackColor = TemplateReport.AZZURRO;
                            break;
                        case "GRIGIO_NERO":
                            xrLabel_Titolo.BackColor = TemplateReport.GRIGIO_NERO;
                            break;
                        case "VERDE":
                            xrLabel_Titolo.BackColor = TemplateReport.VERDE;
                            break;
                        case "VIOLA":
                            xrLabel_Titolo.BackColor = TemplateReport.VIOLA;
                            break;
                        case "MIVEMEX":
                            xrLabel_Titolo.BackColor = TemplateReport.MIVEMEX;
                            break;
                        case "PERSONAL":
                            xrLabel_Titolo.BackColor = TemplateReport.PERSONAL;
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
                return;
            }
        }

        private void SR_TechData_DataSourceRowChanged(object sender, DataSourceRowEventArgs e)
        {
            try
            {
                
                
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
                return;
            }
        }

        /// <summary>
        /// Converts tenths of a millimetre to whole pixels at 96 dpi; the factor is 96 / 254, since
        /// an inch is 254 tenths of a millimetre. For 478 the product is 180.66, rounded to 181;
        /// 100 gives 37.80, rounded to 38.
        /// </summary>
        private int DecimiMmToPx(double decimi_mm) {
            int val = 0;
            try
            {
                
                decimi_mm = decimi_mm * (PixelUnitFactor.tenths_of_millimeter);
                // Math.Round rounds half to even by default, so an exact .5 goes to the even
                // integer. If the parse fails, val stays at 0.
                int.TryParse( Math.Round(decimi_mm).ToString() , out val);


            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
                return 0;
            }
            return val;
        }

        /// <summary>
        /// Factors that convert each unit to pixels; pixel is 1, and only the tenths-of-millimetre
        /// factor is used in this class.
        /// </summary>
        private struct PixelUnitFactor
        {
            public const double pixel = 1d;
            public const double tenths_of_millimeter = 0.37795275590551;
        }

        
    }
}
