/*
 * Prints a subreport bound to the VociPreventivi table, with xrLabel_NoteVoce showing each row's
 * Note field. The detail band is shown only for rows whose Item equals the parameter_ItemPrev
 * value. BeforePrint first hides the band and, when a TemplateReport was passed in, applies its
 * color and font to the labels. DataSourceRowChanged then shows or hides the band for each row.
 * Every handler logs exceptions through FPDLogError instead of rethrowing them.
 */
using System;
using System.Data;
using System.Drawing;
using DevExpress.XtraReports.UI;

namespace FPOffer.Stampa
{
    public partial class SR_NoteVoce : DevExpress.XtraReports.UI.XtraReport
    {
        /// <summary>
        /// Template that supplies the color scheme name and font family; it may be null, in which
        /// case BeforePrint skips all styling.
        /// </summary>
        private TemplateReport _tr;

        #region INIT
        public SR_NoteVoce (TemplateReport tr)
        {
            InitializeComponent();
            _tr = tr;
        }
        #endregion

        #region SET

            /// <summary>
            /// Setta gli attributi della label di Detail impostando il Backcolor
            /// </summary>
            private void setBackColorLabelDetail()
            {
                try
                {
                    // Uppercases whatever text the header label already holds, so it runs again on
                    // every print.
                    xrLabel_NOTE.Text = xrLabel_NOTE.Text.ToUpper();
                    if (_tr != null)
                    {
                        // The scheme name is matched case-insensitively, so "verde" selects VERDE;
                        // a name not listed leaves the designed BackColor. A null ColorIconSP
                        // throws here, and the catch only logs it.
                        switch (_tr.ColorIconSP.ToUpper())
                        {
                            case "ARANCIO":
                                xrLabel_NOTE.BackColor = TemplateReport.ARANCIO;
                                break;
                            case "AZZURRO":
                                xrLabel_NOTE.BackColor = TemplateReport.AZZURRO;
                                break;
                            case "GRIGIO_NERO":
                                xrLabel_NOTE.BackColor = TemplateReport.GRIGIO_NERO;
                                break;
                            case "VERDE":
                                xrLabel_NOTE.BackColor = TemplateReport.VERDE;
                                break;
                            case "VIOLA":
                                xrLabel_NOTE.BackColor = TemplateReport.VIOLA;
                                break;
                            case "MIVEMEX":
                                xrLabel_NOTE.BackColor = TemplateReport.MIVEMEX;
                                break;                         
                            case "PERSONAL":
                                xrLabel_NOTE.BackColor = TemplateReport.PERSONAL;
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
            /// Setta Tutti i font delle relative label nel SUB REPORT impostando, anche se non necessario, il nuovo FONT STYLE:Regular
            /// </summary>
            private void setAllFont()
            {
                try
                {
                    // Keeps each label's designed size but swaps the family for _tr.FontModel and
                    // forces Regular style; _tr is not null-checked here and relies on the
                    // caller's check.
                    xrLabel_NOTE.Font                   = new Font(_tr.FontModel, xrLabel_NOTE.Font.Size, FontStyle.Regular);
                    xrLabel_NoteVoce.Font               = new Font(_tr.FontModel, xrLabel_NoteVoce.Font.Size, FontStyle.Regular);
                }
                catch (Exception ex)
                {
                    FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
                }
            }
        #endregion

        #region CRYSTAL_EVENT

            private void SR_NoteVoce_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
            {
                try
                {
                    // Hides the band before any row is read, so nothing shows until a row matches.
                    Detail.Visible                  = false;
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

            private void SR_NoteVoce_DataSourceRowChanged(object sender, DevExpress.XtraReports.UI.DataSourceRowEventArgs e)
            {
                try
                {
                    // Both values are uppercased before comparing, so an Item of "A1" matches a
                    // parameter of "a1" and the band becomes visible. If the parameter Value is
                    // null, ToString throws and the band keeps its previous visibility.
                    String item = ((DataRowView)GetCurrentRow()).Row["Item"].ToString();
                    String itemPrev = parameter_ItemPrev.Value.ToString();
                    if(itemPrev.ToUpper().Equals(item.ToUpper()))
                    {
                        Detail.Visible              = true;
                    }
                    else
                    {
                        Detail.Visible              = false;
                    }

                }
                catch (Exception ex)
                {
                    FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
                }
            }
        #endregion
    }
}
