/*
 * Builds a DevExpress print subreport for the opening page of an offer or order: a logo and header
 * label, company details, document number and dates, contact and site data, optional payment,
 * delivery and client-reference rows, and a block of introductory text in HTML or RTF. The
 * constructor only stores the TemplateReport. All filling happens in the BeforePrint handler,
 * which sizes the header band and then calls the setter methods in a fixed order. Layout values
 * come from the TemplateReport, while document data is read from the current rows of the quotation
 * and contact tables through XML_TO_DATASET. The page number is written later, page by page, by
 * the PrintOnPage handler, and each setter and handler catches and logs its own exceptions.
 */
#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using FPOffer.ConnectionUtility;
using FPOffer.DATA_EXCHANGE;
using FPOffer.Translator;
using FPOffer.Utility;

#endregion

namespace FPOffer.Stampa
{
	/// <summary>
	/// Subreport whose content lives entirely in the ReportHeader band; the Detail and margin bands
	/// are added but hold no controls.
	/// </summary>
	public class SR_TestoInizialeJallenix : XtraReport
	{
		/// <summary>
		/// Source of all layout settings and texts; when null, BeforePrint only resets the intro
		/// text and the designer defaults stay in place.
		/// </summary>
		private TemplateReport _tr;
		private DetailBand Detail;
		private TopMarginBand TopMargin;
		private BottomMarginBand BottomMargin;
		private XRLabel HeaderPageLabel;
		private XRPictureBox Logo;
		private XRLabel FooterPageNumber;
		private ReportHeaderBand ReportHeader;
		private XRRichText xrRichText_TestoIniziale;
		private XRLabel xrLabel_DatiContatto;
		private XRLabel xrLabel_DataPrev;
		private XRLabel xrLabel_IdPrev;
		private XRLabel xrLabel_TipoDoc;
		private XRLabel xrLabel_DenCon;
		private XRRichText xrRichText_DatiDitta;
		private XRLabel xrLabel_DataConsegna;
		private XRLabel xrLabel_DataDocumento;
		private XRLabel xrLabel_DataCons;
		private XRLabel xrLabel_ClausoleDiConsegna;
		private XRLabel xrLabel_ClausoleConsegna;
		private XRLabel xrLabel_ModalitaPagamento;
		private XRLabel xrLabel_DescTipoPag;
		private XRLabel xrLabel_CantDen;
		private XRLabel xrLabel_DatiCantiere;
		private XRLabel xrLabel_DenRifCli;
		private XRLabel xrLabel_DescrizioneOfferta;
		/// <summary>
		/// Designer container, released in Dispose.
		/// </summary>
		private IContainer components = null;

		/// <summary>
		/// InitializeComponent must run first so the controls and event wiring exist before
		/// printing; tr may be null, which later code checks.
		/// </summary>
		public SR_TestoInizialeJallenix(TemplateReport tr)
		{
			InitializeComponent();
			_tr = tr;		
		}

		/// <summary>
		/// Runs before the report renders and drives every other setter; the order of calls below
		/// matters.
		/// </summary>
		private void SR_TestoInizialeJallenix_BeforePrint(object sender, PrintEventArgs e)
		{
			try
			{
				// Replaces the designer's stored RTF with a single dot, which is what prints when
				// _tr or TestoInRTF is null.
				xrRichText_TestoIniziale.Text = ".";

				if (_tr != null)
				{
					// With StampaTestoIn the band gets a fixed height and breaks to a new page
					// before every occurrence except the first; otherwise height 0 and no page
					// break collapse it.
					if (_tr.StampaTestoIn)
					{
						ReportHeader.HeightF = 2750;
						ReportHeader.PageBreak = PageBreak.BeforeBandExceptFirstEntry;
					}
					else
					{
						ReportHeader.HeightF = 0;
						ReportHeader.PageBreak = PageBreak.None;
					}

					// setAllFont runs after setPageHeader and setPageFooter and replaces the fonts
					// they set; because each call traps its own exceptions, a failure in one still
					// lets the next one run.
					setPageHeader();
					setPageFooter();
					setDatiFirstRow();
					setDatiContatto();
					setDatiCantiere();
					setBackColorLabelFirstRow();
					setDatiModalitaPagamento_ClausoleConsegna_DenRifCli();
               
                    setAllFont();              

                    if (_tr.TestoInRTF != null)
					{
						// Content counts as HTML when its upper-cased start matches one of these
						// tag prefixes, otherwise as RTF; e.g. "<p>Hi" becomes "<P>HI" and goes to
						// Html, while "{\rtf1..." goes to Rtf. The prefixes are broad: "<S"
						// already covers "<SPAN" and "<STRONG", "<U" also covers "<UL", and "<H"
						// covers any tag starting with H.
						if ((_tr.TestoInRTF.ToUpper().StartsWith("<BODY") ||
							_tr.TestoInRTF.ToUpper().StartsWith("<P") ||
							_tr.TestoInRTF.ToUpper().StartsWith("<S") ||
							_tr.TestoInRTF.ToUpper().StartsWith("<U") ||
							_tr.TestoInRTF.ToUpper().StartsWith("<EM") ||
							_tr.TestoInRTF.ToUpper().StartsWith("<STRONG") ||
							_tr.TestoInRTF.ToUpper().StartsWith("<SPAN") ||
                            _tr.TestoInRTF.ToUpper().StartsWith("<H")) || _tr.TestoInRTF.ToUpper().StartsWith("<OL"))
						{
							//Html
							xrRichText_TestoIniziale.Html = _tr.TestoInRTF;
						}
						else
						{
							//Rtf
							xrRichText_TestoIniziale.Rtf = _tr.TestoInRTF;
						}

						// Moves the text block to the front of the band's z-order so overlapping
						// controls do not cover it.
						xrRichText_TestoIniziale.BringToFront();
					}
				}
			}
			catch (Exception ex)
			{
				FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
			}
		}

		/// <summary>
		/// Places and sizes the logo and styles the top header label from TemplateReport settings.
		/// </summary>
		private void setPageHeader()
		{
			try
			{
				if (_tr != null)
				{
                    Size size = new Size();
                    Point location = new Point();

					Logo.Image = Utility.Utility.getImageFromByteArray((byte[])_tr.LogoSP);
					Logo.BringToFront();

                    // Stored logo values are multiplied by 10 before use; e.g. a LogoWidthSP of 6
                    // gives a width of 60.
                    size.Width = Convert.ToInt32(ConnectDB.NZ(_tr.LogoWidthSP * 10, 0).ToString());
                    size.Height = Convert.ToInt32(ConnectDB.NZ(_tr.LogoHeightSP * 10, 0).ToString());

                    Logo.Size = size;

                    location.X = Convert.ToInt32(ConnectDB.NZ(_tr.LogoLocationXSP * 10, 0).ToString());
					location.Y = Convert.ToInt32(ConnectDB.NZ(_tr.LogoLocationYSP * 10, 0).ToString());

					// The template offsets are then subtracted, so a stored X of 20 yields 200
					// minus OFFSET_MARGIN_X.
					location.X = location.X - TemplateReport.OFFSET_MARGIN_X;
					location.Y = location.Y - TemplateReport.OFFSET_MARGIN_Y;

					Logo.LocationF = location;

					// A zero width or height hides the logo instead of printing an empty box.
					if (Logo.SizeF.Width == 0 || Logo.SizeF.Height == 0)
					{
						Logo.Visible = false;
					}
					else
					{
						Logo.Visible = true;
					}

					//setto tutti parametri legati all'etichetta di testa
					Font font = new Font(_tr.FontModel, float.Parse(ConnectDB.NZ(_tr.HeaderPageLabelFontSizeSP, 0).ToString()));
                    // The stored integer is read as a packed ARGB value, so its top byte sets the
                    // alpha.
                    Color colore = Color.FromArgb(int.Parse(ConnectDB.NZ(_tr.HeaderPageLabelForeColorSP, 0).ToString()));
                    Point posizioneLabel = new Point(int.Parse(ConnectDB.NZ(_tr.HeaderPageLabelLocationXSP, 0).ToString()), int.Parse(ConnectDB.NZ(_tr.HeaderPageLabelLocationYSP, 0).ToString()));
					
					HeaderPageLabel.Font = font;
					HeaderPageLabel.ForeColor = colore;
					// The stored position is applied as padding, with X becoming the left padding
					// and Y the top padding; the label itself is not moved.
					HeaderPageLabel.Padding = new PaddingInfo(posizioneLabel.X, 0, posizioneLabel.Y, 0);
      
                    // Text comes from the shared helper on XtraReport_Template1 and may span
                    // several lines, hence Multiline.
                    HeaderPageLabel.Text = XtraReport_Template1.getTextTopHeaderPage(_tr);
                    HeaderPageLabel.Multiline = true;
                }
			}
			catch (Exception ex)
			{
				FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
			}
		}

		/// <summary>
		/// Styles the page-number label and loads the company details RTF.
		/// </summary>
		private void setPageFooter()
		{
			try
			{
				Font font = new Font(_tr.FontModel, float.Parse(ConnectDB.NZ(_tr.FooterPageNumberFontSizeSP, 0).ToString()));
				Color colore = Color.FromArgb(int.Parse(ConnectDB.NZ(_tr.FooterPageNumberForeColorSP, 0).ToString()));

				FooterPageNumber.Font = font;
				FooterPageNumber.ForeColor = colore;
				// Placeholder only; the real number is written for each page in
				// FooterPageNumber_PrintOnPage.
				FooterPageNumber.Text = "0";

				Font fontFooterPageCompany = new Font(_tr.FooterPageCompanyFontSP, float.Parse(ConnectDB.NZ(_tr.FooterPageCompanyFontSizeSP, 0).ToString()));
				Color colorFooterPageCompany = Color.FromArgb(int.Parse(ConnectDB.NZ(_tr.FooterPageCompanyForeColorSP, 0).ToString()));

            if (_tr != null)
                {
                    if (_tr.DatiDittaRTF != null)
                    {
                        // Only a non-null DatiDittaRTF replaces the designer RTF in the company
                        // block.
                        xrRichText_DatiDitta.Rtf = _tr.DatiDittaRTF;
                        xrRichText_DatiDitta.BringToFront();
                    }
                }
            }
			catch (Exception ex)
			{
				FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
			}
		}

		/// <summary>
		/// Fills the top row: document type, number, and the document and delivery dates with their
		/// captions.
		/// </summary>
		private void setDatiFirstRow()
		{
			try
			{
				// An Ordine value of "1" selects the order-confirmation caption; any other value
				// selects the proposal caption.
				xrLabel_TipoDoc.Text = XML_TO_DATASET.getCurrentValueFromTablePreventivi("Ordine").Equals("1") ? LanguageTranslate.LanguageMessage("ID_ConfermaOrdine") : LanguageTranslate.LanguageMessage("ID_PropostaN");
				xrLabel_IdPrev.Text = XML_TO_DATASET.getCurrentValueFromTablePreventivi("IdPrev");
				xrLabel_DataDocumento.Text = LanguageTranslate.LanguageMessage("ID_DataDoc");

				string valoreDataPrev = XML_TO_DATASET.getCurrentValueFromTablePreventivi("DataPrev");

				// Date fallback: a parsable value prints as a short date in the current culture,
				// an unparsable one prints its first space-separated token (e.g. "abc 10:00"
				// prints "abc"), and an empty one prints "...".
				if (valoreDataPrev.Length > 0)
				{
					// On failure TryParse leaves MinValue, which is the signal tested below.
					DateTime dt = DateTime.MinValue;
					DateTime.TryParse(valoreDataPrev, out dt);

					if (dt != DateTime.MinValue)
					{
						xrLabel_DataPrev.Text = dt.ToShortDateString();
					}
					else
					{
						if (valoreDataPrev.Equals(""))
						{
							xrLabel_DataPrev.Text = "...";
						}
						else
						{
							string[] outPutSP = valoreDataPrev.Split(" ".ToCharArray());
							if (outPutSP.Length > 0)
							{
								xrLabel_DataPrev.Text = outPutSP[0].Trim();
							}
							else
							{
								xrLabel_DataPrev.Text = "...";
							}
						}

					}
				}
				else
				{
					xrLabel_DataPrev.Text = "...";
				}

				xrLabel_DataConsegna.Text = LanguageTranslate.LanguageMessage("ID_DataCons");

				string valoreDataCons = XML_TO_DATASET.getCurrentValueFromTablePreventivi("DataCons");

				// Same fallback as the document date, except that an empty delivery date blanks
				// both the value and its caption with a single space instead of printing "...".
				if (valoreDataCons.Length > 0)
				{
					DateTime dt = DateTime.MinValue;
					DateTime.TryParse(valoreDataCons, out dt);

					if (dt != DateTime.MinValue)
					{
						xrLabel_DataCons.Text = dt.ToShortDateString();
					}
					else
					{
						if (valoreDataCons.Equals(""))
						{
							xrLabel_DataCons.Text = " ";
							xrLabel_DataConsegna.Text = " ";
						}
						else
						{
							string[] outPutSP = valoreDataCons.Split(" ".ToCharArray());
							if (outPutSP.Length > 0)
							{
								xrLabel_DataCons.Text = outPutSP[0].Trim();
							}
							else
							{
								xrLabel_DataCons.Text = " ";
								xrLabel_DataConsegna.Text = " ";
							}
						}

					}
				}
				else
				{
					xrLabel_DataCons.Text = " ";
					xrLabel_DataConsegna.Text = " ";
				}
			}
			catch (Exception ex)
			{
				FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
			}
		}

		/// <summary>
		/// Contact block: the denomination goes into one label, prefixed by the translated
		/// salutation and a space, and the address goes into the other; a missing field leaves its
		/// label empty.
		/// </summary>
		private void setDatiContatto()
		{
			try
			{
				string normaleText = "";
				string boldText = "";

				if (XML_TO_DATASET.getCurrentValueFromTableContatti("DenCon").Equals(""))
				{
				}
				else
				{
					normaleText = LanguageTranslate.LanguageMessage("ID_SPETTLE") +" " + XML_TO_DATASET.getCurrentValueFromTableContatti("DenCon");
				}

				if (XML_TO_DATASET.getCurrentValueFromTableContatti("ConInd").Equals(""))
				{
				}
				else
				{
					boldText = XML_TO_DATASET.getCurrentValueFromTableContatti("ConInd");
				}
				xrLabel_DenCon.Text = normaleText;
				xrLabel_DatiContatto.Text = boldText;
			}
			catch (Exception ex)
			{
				FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
			}
		}

		/// <summary>
		/// Site block: the name follows the translated caption, and address and city are joined
		/// with " - ", e.g. address "A" and city "B" give "A - B", while a city alone gives "B".
		/// </summary>
		private void setDatiCantiere()
		{
			try
			{
				string normaleText = "";
				string boldText = "";

				if (XML_TO_DATASET.getCurrentValueFromTablePreventivi("CantDen").Equals(""))
				{
				}
				else
				{
					normaleText = LanguageTranslate.LanguageMessage("ID_Cantiere") + " " + XML_TO_DATASET.getCurrentValueFromTablePreventivi("CantDen");
				}

				if (XML_TO_DATASET.getCurrentValueFromTablePreventivi("CantInd").Equals(""))
				{
				}
				else
				{
					boldText = XML_TO_DATASET.getCurrentValueFromTablePreventivi("CantInd");

				}

				if (XML_TO_DATASET.getCurrentValueFromTablePreventivi("CantCitta").Equals(""))
				{
				}
				else
				{
					if (boldText.Equals(""))
					{
						boldText = XML_TO_DATASET.getCurrentValueFromTablePreventivi("CantCitta");
					}
					else
					{
						boldText = boldText + " - " + XML_TO_DATASET.getCurrentValueFromTablePreventivi("CantCitta");					
					}
				}

				xrLabel_CantDen.Text = normaleText;
				xrLabel_DatiCantiere.Text = boldText;
			}
			catch (Exception ex)
			{
				FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
			}
		}

		private void setDatiModalitaPagamento_ClausoleConsegna_DenRifCli()
		{
			try
			{
                // Runs only when Program._IS_WEB_APPLICATION is set; otherwise these six labels
                // keep their designer visibility and text.
                if (Program._IS_WEB_APPLICATION)
                {
                    string valoreDescTipoPag = XML_TO_DATASET.getCurrentValueFromTablePreventivi("DescTipoPag");

                    // Each optional row shows or hides its caption together with its value, so a
                    // caption never appears without data.
                    if (valoreDescTipoPag.Length > 0)
                    {
                        xrLabel_DescTipoPag.Visible = true;
                        xrLabel_ModalitaPagamento.Visible = true;
                        xrLabel_DescTipoPag.Text = valoreDescTipoPag;
                    }
                    else
                    {
                        xrLabel_DescTipoPag.Visible = false;
                        xrLabel_ModalitaPagamento.Visible = false;
                    }
                    //---------------------------
                    string valoreClausoleConsegna = XML_TO_DATASET.getCurrentValueFromTableContatti("ClausoleConsegna");

                    // Delivery clauses come from the contact table and are hidden when empty or
                    // equal to "0".
                    if (valoreClausoleConsegna.Length > 0 && !valoreClausoleConsegna.Equals("0"))
                    {
                        xrLabel_ClausoleConsegna.Visible = true;
                        xrLabel_ClausoleDiConsegna.Visible = true;
                        xrLabel_ClausoleConsegna.Text = valoreClausoleConsegna;
                    }
                    else
                    {
                        xrLabel_ClausoleConsegna.Visible = false;
                        xrLabel_ClausoleDiConsegna.Visible = false;
                    }
                    //--------------------------------------------
                    string denRifCli = XML_TO_DATASET.getCurrentValueFromTablePreventivi("DenRifCli");
                    string tipoDocumento = XML_TO_DATASET.getCurrentValueFromTablePreventivi("Ordine");

                    // The reference caption follows the document type: an Ordine value of "1" uses
                    // the order wording, and anything else uses the quotation wording.
                    if (denRifCli.Length > 0)
                    {
                        if (tipoDocumento.Equals("1"))
                        {
                            xrLabel_DescrizioneOfferta.Text = LanguageTranslate.LanguageMessage("ID_DenRifCli_Ord");
                        }
                        else
                        {
                            xrLabel_DescrizioneOfferta.Text = LanguageTranslate.LanguageMessage("ID_DenRifCli_Pre");
                        }
                        xrLabel_DescrizioneOfferta.Visible = true;
                        xrLabel_DenRifCli.Visible = true;
                        xrLabel_DenRifCli.Text = denRifCli;
                    }
                    else
                    {
                        xrLabel_DescrizioneOfferta.Visible = false;
                        xrLabel_DenRifCli.Visible = false;
                    }
                }
			}
			catch (Exception ex)
			{
				FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
			}
		}

		/// <summary>
		/// Called as each page prints; e.PageIndex is zero-based and e.PageCount is the total.
		/// </summary>
		private void FooterPageNumber_PrintOnPage(object sender, PrintOnPageEventArgs e)
		{
			try
			{
				// This text survives only when _tr is null; e.g. index 2 of 5 pages gives "2 / 3".
				FooterPageNumber.Text = e.PageIndex.ToString() + " / " + (e.PageCount-2).ToString();

				if (_tr != null)
				{
					// An even FKIdReportTypeModel numbers pages from one over the full count, e.g.
					// index 0 of 3 gives "1 / 3"; odd values hand the format to
					// Utility.getPageNumber.
					if (_tr.FKIdReportTypeModel % 2 == 0)
					{
						FooterPageNumber.Text = ((e.PageIndex + 1)) + " / " + e.PageCount.ToString();
					}
					else
					{
                        FooterPageNumber.Text = Utility.Utility.getPageNumber(e.PageIndex, e.PageCount);
                    }
				}
			}
			catch (Exception ex)
			{
				FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
			}
		}

		/// <summary>
		/// Applies FontModel to every control: the header label at a fixed size of 12 and all
		/// others at their current size. Caption labels and the contact and site name labels are
		/// bold, value labels regular. Running after setPageHeader and setPageFooter, it keeps the
		/// footer's configured size but replaces the header label's configured size with 12.
		/// </summary>
		private void setAllFont()
		{
			try
			{
                HeaderPageLabel.Font = new Font(_tr.FontModel, 12, FontStyle.Regular);

                FooterPageNumber.Font = new Font(_tr.FontModel, FooterPageNumber.Font.Size, FontStyle.Regular);

                xrLabel_TipoDoc.Font = new Font(_tr.FontModel, xrLabel_TipoDoc.Font.Size, FontStyle.Bold);

                xrLabel_IdPrev.Font = new Font(_tr.FontModel, xrLabel_IdPrev.Font.Size, FontStyle.Regular);

                xrLabel_DataDocumento.Font = new Font(_tr.FontModel, xrLabel_DataDocumento.Font.Size, FontStyle.Bold);

                xrLabel_DataPrev.Font = new Font(_tr.FontModel, xrLabel_DataPrev.Font.Size, FontStyle.Regular);

                xrLabel_DataConsegna.Font = new Font(_tr.FontModel, xrLabel_DataConsegna.Font.Size, FontStyle.Bold);

                xrLabel_DataCons.Font = new Font(_tr.FontModel, xrLabel_DataCons.Font.Size, FontStyle.Regular);

                xrLabel_DenCon.Font = new Font(_tr.FontModel, xrLabel_DenCon.Font.Size, FontStyle.Bold);

                xrLabel_CantDen.Font = new Font(_tr.FontModel, xrLabel_CantDen.Font.Size, FontStyle.Bold);

                xrLabel_DatiContatto.Font = new Font(_tr.FontModel, xrLabel_DatiContatto.Font.Size, FontStyle.Regular);

                xrLabel_DatiCantiere.Font = new Font(_tr.FontModel, xrLabel_DatiCantiere.Font.Size, FontStyle.Regular);

                xrLabel_ModalitaPagamento.Font = new Font(_tr.FontModel, xrLabel_ModalitaPagamento.Font.Size, FontStyle.Bold);

                xrLabel_DescTipoPag.Font = new Font(_tr.FontModel, xrLabel_DescTipoPag.Font.Size, FontStyle.Regular);

                xrLabel_ClausoleDiConsegna.Font = new Font(_tr.FontModel, xrLabel_ClausoleDiConsegna.Font.Size, FontStyle.Bold);

                xrLabel_ClausoleConsegna.Font = new Font(_tr.FontModel, xrLabel_ClausoleConsegna.Font.Size, FontStyle.Regular);

                xrLabel_DescrizioneOfferta.Font = new Font(_tr.FontModel, xrLabel_DescrizioneOfferta.Font.Size, FontStyle.Bold);

                xrLabel_DenRifCli.Font = new Font(_tr.FontModel, xrLabel_DenRifCli.Font.Size, FontStyle.Regular);

            }
            catch (Exception ex)
			{
				FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
			}
		}

		/// <summary>
		/// Colours the first row: value labels get dark gray, and caption labels take the theme
		/// colour named by ColorIconSP with white text. The name is compared upper-cased, so
		/// "verde" matches "VERDE", and an unknown name leaves the designer colours on the
		/// captions.
		/// </summary>
		private void setBackColorLabelFirstRow()
		{
			try
			{
				if (_tr != null)
				{
					xrLabel_IdPrev.BackColor = Color.DarkGray;
					xrLabel_DataPrev.BackColor = Color.DarkGray;
					xrLabel_DataCons.BackColor = Color.DarkGray;

					switch (_tr.ColorIconSP.ToUpper())
					{
						case "ARANCIO":
							xrLabel_TipoDoc.BackColor = TemplateReport.ARANCIO;
							xrLabel_DataDocumento.BackColor = TemplateReport.ARANCIO;
							xrLabel_DataConsegna.BackColor = TemplateReport.ARANCIO;

							//colore carattere
							xrLabel_TipoDoc.ForeColor = Color.White;
							xrLabel_DataDocumento.ForeColor = Color.White;
							xrLabel_DataConsegna.ForeColor = Color.White;
							break;
						case "AZZURRO":
							xrLabel_TipoDoc.BackColor = TemplateReport.AZZURRO;
							xrLabel_DataDocumento.BackColor = TemplateReport.AZZURRO;
							xrLabel_DataConsegna.BackColor = TemplateReport.AZZURRO;

							//colore carattere
							xrLabel_TipoDoc.ForeColor = Color.White;
							xrLabel_DataDocumento.ForeColor = Color.White;
							xrLabel_DataConsegna.ForeColor = Color.White;
							break;
						case "GRIGIO_NERO":
							xrLabel_TipoDoc.BackColor = TemplateReport.GRIGIO_NERO;
							xrLabel_DataDocumento.BackColor = TemplateReport.GRIGIO_NERO;
							xrLabel_DataConsegna.BackColor = TemplateReport.GRIGIO_NERO;

							//colore carattere
							xrLabel_TipoDoc.ForeColor = Color.White;
							xrLabel_DataDocumento.ForeColor = Color.White;
							xrLabel_DataConsegna.ForeColor = Color.White;
							break;
						case "VERDE":
							xrLabel_TipoDoc.BackColor = TemplateReport.VERDE;
							xrLabel_DataDocumento.BackColor = TemplateReport.VERDE;
							xrLabel_DataConsegna.BackColor = TemplateReport.VERDE;

							//colore carattere
							xrLabel_TipoDoc.ForeColor = Color.White;
							xrLabel_DataDocumento.ForeColor = Color.White;
							xrLabel_DataConsegna.ForeColor = Color.White;
							break;
						case "VIOLA":
							xrLabel_TipoDoc.BackColor = TemplateReport.VIOLA;
							xrLabel_DataDocumento.BackColor = TemplateReport.VIOLA;
							xrLabel_DataConsegna.BackColor = TemplateReport.VIOLA;

							//colore carattere
							xrLabel_TipoDoc.ForeColor = Color.White;
							xrLabel_DataDocumento.ForeColor = Color.White;
							xrLabel_DataConsegna.ForeColor = Color.White;
							break;
						case "MIVEMEX":
							xrLabel_TipoDoc.BackColor = TemplateReport.MIVEMEX;
							xrLabel_DataDocumento.BackColor = TemplateReport.MIVEMEX;
							xrLabel_DataConsegna.BackColor = TemplateReport.MIVEMEX;

							//colore carattere
							xrLabel_TipoDoc.ForeColor = Color.White;
							xrLabel_DataDocumento.ForeColor = Color.White;
							xrLabel_DataConsegna.ForeColor = Color.White;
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
		/// Releases the designer container before the base report's own disposal.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer-built layout: it creates the controls, loads positions, sizes and stored RTF
		/// from the resource file, places every control in the ReportHeader band, and wires
		/// BeforePrint and the PrintOnPage handler of FooterPageNumber. Padding values use 254 dpi,
		/// that is tenths of a millimetre. The BeginInit/EndInit pairs hold back the rich-text
		/// controls and the report until all properties are set.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(SR_TestoInizialeJallenix));
			Detail = new DetailBand();
			TopMargin = new TopMarginBand();
			BottomMargin = new BottomMarginBand();
			HeaderPageLabel = new XRLabel();
			Logo = new XRPictureBox();
			FooterPageNumber = new XRLabel();
			ReportHeader = new ReportHeaderBand();
			xrLabel_CantDen = new XRLabel();
			xrLabel_DatiCantiere = new XRLabel();
			xrLabel_ClausoleDiConsegna = new XRLabel();
			xrLabel_ClausoleConsegna = new XRLabel();
			xrLabel_ModalitaPagamento = new XRLabel();
			xrLabel_DescTipoPag = new XRLabel();
			xrLabel_DataConsegna = new XRLabel();
			xrLabel_DataDocumento = new XRLabel();
			xrLabel_DataCons = new XRLabel();
			xrRichText_DatiDitta = new XRRichText();
			xrLabel_DatiContatto = new XRLabel();
			xrLabel_DataPrev = new XRLabel();
			xrLabel_IdPrev = new XRLabel();
			xrLabel_TipoDoc = new XRLabel();
			xrLabel_DenCon = new XRLabel();
			xrRichText_TestoIniziale = new XRRichText();
			xrLabel_DescrizioneOfferta = new XRLabel();
			xrLabel_DenRifCli = new XRLabel();
			((ISupportInitialize)xrRichText_DatiDitta).BeginInit();
			((ISupportInitialize)xrRichText_TestoIniziale).BeginInit();
			((ISupportInitialize)this).BeginInit();
			// 
			// Detail
			// 
			resources.ApplyResources(Detail, "Detail");
			Detail.Name = "Detail";
			Detail.Padding = new PaddingInfo(0, 0, 0, 0, 254F);
			// 
			// TopMargin
			// 
			resources.ApplyResources(TopMargin, "TopMargin");
			TopMargin.Name = "TopMargin";
			TopMargin.Padding = new PaddingInfo(0, 0, 0, 0, 254F);
			// 
			// BottomMargin
			// 
			resources.ApplyResources(BottomMargin, "BottomMargin");
			BottomMargin.Name = "BottomMargin";
			BottomMargin.Padding = new PaddingInfo(0, 0, 0, 0, 254F);
			// 
			// HeaderPageLabel
			// 
			resources.ApplyResources(HeaderPageLabel, "HeaderPageLabel");
			HeaderPageLabel.Borders = BorderSide.None;
			HeaderPageLabel.Name = "HeaderPageLabel";
			HeaderPageLabel.Padding = new PaddingInfo(400, 5, 0, 0, 254F);
			HeaderPageLabel.StylePriority.UseBackColor = false;
			HeaderPageLabel.StylePriority.UseBorders = false;
			HeaderPageLabel.StylePriority.UsePadding = false;
			// 
			// Logo
			// 
			resources.ApplyResources(Logo, "Logo");
			Logo.Borders = BorderSide.None;
			Logo.Name = "Logo";
			Logo.Sizing = ImageSizeMode.ZoomImage;
			Logo.StylePriority.UseBackColor = false;
			Logo.StylePriority.UseBorders = false;
			// 
			// FooterPageNumber
			// 
			FooterPageNumber.Borders = BorderSide.None;
			resources.ApplyResources(FooterPageNumber, "FooterPageNumber");
			FooterPageNumber.Name = "FooterPageNumber";
			FooterPageNumber.Padding = new PaddingInfo(5, 5, 0, 0, 254F);
			FooterPageNumber.StylePriority.UseBorders = false;
			FooterPageNumber.StylePriority.UseTextAlignment = false;
			FooterPageNumber.PrintOnPage += new PrintOnPageEventHandler(FooterPageNumber_PrintOnPage);
			// 
			// ReportHeader
			// 
			ReportHeader.Controls.AddRange(new XRControl[] {
				xrLabel_DenRifCli,
				xrLabel_DescrizioneOfferta,
				xrLabel_CantDen,
				xrLabel_DatiCantiere,
				xrLabel_ClausoleDiConsegna,
				xrLabel_ClausoleConsegna,
				xrLabel_ModalitaPagamento,
				xrLabel_DescTipoPag,
				xrLabel_DataConsegna,
				xrLabel_DataDocumento,
				xrLabel_DataCons,
				xrRichText_DatiDitta,
				xrLabel_DatiContatto,
				xrLabel_DataPrev,
				xrLabel_IdPrev,
				xrLabel_TipoDoc,
				xrLabel_DenCon,
				xrRichText_TestoIniziale,
				HeaderPageLabel,
				Logo,
				FooterPageNumber});
			resources.ApplyResources(ReportHeader, "ReportHeader");
			ReportHeader.KeepTogether = true;
			ReportHeader.Name = "ReportHeader";
			// 
			// xrLabel_CantDen
			// 
			xrLabel_CantDen.CanGrow = false;
			resources.ApplyResources(xrLabel_CantDen, "xrLabel_CantDen");
			xrLabel_CantDen.Name = "xrLabel_CantDen";
			xrLabel_CantDen.Padding = new PaddingInfo(5, 5, 0, 0, 254F);
			xrLabel_CantDen.StylePriority.UseFont = false;
			xrLabel_CantDen.StylePriority.UseTextAlignment = false;
			// 
			// xrLabel_DatiCantiere
			// 
			xrLabel_DatiCantiere.CanGrow = false;
			resources.ApplyResources(xrLabel_DatiCantiere, "xrLabel_DatiCantiere");
			xrLabel_DatiCantiere.Multiline = true;
			xrLabel_DatiCantiere.Name = "xrLabel_DatiCantiere";
			xrLabel_DatiCantiere.Padding = new PaddingInfo(5, 5, 0, 0, 254F);
			xrLabel_DatiCantiere.StylePriority.UseFont = false;
			xrLabel_DatiCantiere.StylePriority.UseTextAlignment = false;
			// 
			// xrLabel_ClausoleDiConsegna
			// 
			resources.ApplyResources(xrLabel_ClausoleDiConsegna, "xrLabel_ClausoleDiConsegna");
			xrLabel_ClausoleDiConsegna.Name = "xrLabel_ClausoleDiConsegna";
			xrLabel_ClausoleDiConsegna.Padding = new PaddingInfo(5, 5, 0, 0, 254F);
			xrLabel_ClausoleDiConsegna.StylePriority.UseFont = false;
			xrLabel_ClausoleDiConsegna.StylePriority.UseTextAlignment = false;
			// 
			// xrLabel_ClausoleConsegna
			// 
			xrLabel_ClausoleConsegna.CanGrow = false;
			resources.ApplyResources(xrLabel_ClausoleConsegna, "xrLabel_ClausoleConsegna");
			xrLabel_ClausoleConsegna.Name = "xrLabel_ClausoleConsegna";
			xrLabel_ClausoleConsegna.Padding = new PaddingInfo(5, 5, 0, 0, 254F);
			xrLabel_ClausoleConsegna.StylePriority.UseFont = false;
			xrLabel_ClausoleConsegna.StylePriority.UseTextAlignment = false;
			// 
			// xrLabel_ModalitaPagamento
			// 
			resources.ApplyResources(xrLabel_ModalitaPagamento, "xrLabel_ModalitaPagamento");
			xrLabel_ModalitaPagamento.Name = "xrLabel_ModalitaPagamento";
			xrLabel_ModalitaPagamento.Padding = new PaddingInfo(5, 5, 0, 0, 254F);
			xrLabel_ModalitaPagamento.StylePriority.UseFont = false;
			xrLabel_ModalitaPagamento.StylePriority.UseTextAlignment = false;
			// 
			// xrLabel_DescTipoPag
			// 
			xrLabel_DescTipoPag.CanGrow = false;
			resources.ApplyResources(xrLabel_DescTipoPag, "xrLabel_DescTipoPag");
			xrLabel_DescTipoPag.Name = "xrLabel_DescTipoPag";
			xrLabel_DescTipoPag.Padding = new PaddingInfo(5, 5, 0, 0, 254F);
			xrLabel_DescTipoPag.StylePriority.UseFont = false;
			xrLabel_DescTipoPag.StylePriority.UseTextAlignment = false;
			// 
			// xrLabel_DataConsegna
			// 
			xrLabel_DataConsegna.CanGrow = false;
			resources.ApplyResources(xrLabel_DataConsegna, "xrLabel_DataConsegna");
			xrLabel_DataConsegna.Name = "xrLabel_DataConsegna";
			xrLabel_DataConsegna.Padding = new PaddingInfo(5, 5, 0, 0, 254F);
			xrLabel_DataConsegna.StylePriority.UseFont = false;
			xrLabel_DataConsegna.StylePriority.UseTextAlignment = false;
			// 
			// xrLabel_DataDocumento
			// 
			xrLabel_DataDocumento.CanGrow = false;
			resources.ApplyResources(xrLabel_DataDocumento, "xrLabel_DataDocumento");
			xrLabel_DataDocumento.Name = "xrLabel_DataDocumento";
			xrLabel_DataDocumento.Padding = new PaddingInfo(5, 5, 0, 0, 254F);
			xrLabel_DataDocumento.StylePriority.UseFont = false;
			xrLabel_DataDocumento.StylePriority.UseTextAlignment = false;
			// 
			// xrLabel_DataCons
			// 
			xrLabel_DataCons.CanGrow = false;
			resources.ApplyResources(xrLabel_DataCons, "xrLabel_DataCons");
			xrLabel_DataCons.Name = "xrLabel_DataCons";
			xrLabel_DataCons.Padding = new PaddingInfo(5, 5, 0, 0, 254F);
			xrLabel_DataCons.StylePriority.UseFont = false;
			xrLabel_DataCons.StylePriority.UseTextAlignment = false;
			// 
			// xrRichText_DatiDitta
			// 
			xrRichText_DatiDitta.CanGrow = false;
			resources.ApplyResources(xrRichText_DatiDitta, "xrRichText_DatiDitta");
			xrRichText_DatiDitta.Name = "xrRichText_DatiDitta";
			xrRichText_DatiDitta.Padding = new PaddingInfo(0, 0, 30, 0, 254F);
			xrRichText_DatiDitta.SerializableRtfString = resources.GetString("xrRichText_DatiDitta.SerializableRtfString");
			xrRichText_DatiDitta.StylePriority.UseFont = false;
			xrRichText_DatiDitta.StylePriority.UsePadding = false;
			// 
			// xrLabel_DatiContatto
			// 
			xrLabel_DatiContatto.CanGrow = false;
			resources.ApplyResources(xrLabel_DatiContatto, "xrLabel_DatiContatto");
			xrLabel_DatiContatto.Multiline = true;
			xrLabel_DatiContatto.Name = "xrLabel_DatiContatto";
			xrLabel_DatiContatto.Padding = new PaddingInfo(5, 5, 0, 0, 254F);
			xrLabel_DatiContatto.StylePriority.UseFont = false;
			// 
			// xrLabel_DataPrev
			// 
			xrLabel_DataPrev.CanGrow = false;
			resources.ApplyResources(xrLabel_DataPrev, "xrLabel_DataPrev");
			xrLabel_DataPrev.Name = "xrLabel_DataPrev";
			xrLabel_DataPrev.Padding = new PaddingInfo(5, 5, 0, 0, 254F);
			xrLabel_DataPrev.StylePriority.UseFont = false;
			xrLabel_DataPrev.StylePriority.UseTextAlignment = false;
			// 
			// xrLabel_IdPrev
			// 
			xrLabel_IdPrev.CanGrow = false;
			resources.ApplyResources(xrLabel_IdPrev, "xrLabel_IdPrev");
			xrLabel_IdPrev.Multiline = true;
			xrLabel_IdPrev.Name = "xrLabel_IdPrev";
			xrLabel_IdPrev.Padding = new PaddingInfo(5, 5, 0, 0, 254F);
			xrLabel_IdPrev.StylePriority.UseFont = false;
			xrLabel_IdPrev.StylePriority.UseTextAlignment = false;
			// 
			// xrLabel_TipoDoc
			// 
			xrLabel_TipoDoc.CanGrow = false;
			resources.ApplyResources(xrLabel_TipoDoc, "xrLabel_TipoDoc");
			xrLabel_TipoDoc.Name = "xrLabel_TipoDoc";
			xrLabel_TipoDoc.Padding = new PaddingInfo(5, 5, 0, 0, 254F);
			xrLabel_TipoDoc.StylePriority.UseFont = false;
			xrLabel_TipoDoc.StylePriority.UseTextAlignment = false;
			// 
			// xrLabel_DenCon
			// 
			xrLabel_DenCon.CanGrow = false;
			resources.ApplyResources(xrLabel_DenCon, "xrLabel_DenCon");
			xrLabel_DenCon.Name = "xrLabel_DenCon";
			xrLabel_DenCon.Padding = new PaddingInfo(5, 5, 0, 0, 254F);
			xrLabel_DenCon.StylePriority.UseFont = false;
			xrLabel_DenCon.StylePriority.UseTextAlignment = false;
			// 
			// xrRichText_TestoIniziale
			// 
			xrRichText_TestoIniziale.Borders = BorderSide.None;
			xrRichText_TestoIniziale.CanGrow = false;
			resources.ApplyResources(xrRichText_TestoIniziale, "xrRichText_TestoIniziale");
			xrRichText_TestoIniziale.Name = "xrRichText_TestoIniziale";
			xrRichText_TestoIniziale.SerializableRtfString = resources.GetString("xrRichText_TestoIniziale.SerializableRtfString");
			xrRichText_TestoIniziale.StylePriority.UseBorders = false;
			// 
			// xrLabel_DescrizioneOfferta
			// 
			resources.ApplyResources(xrLabel_DescrizioneOfferta, "xrLabel_DescrizioneOfferta");
			xrLabel_DescrizioneOfferta.Name = "xrLabel_DescrizioneOfferta";
			xrLabel_DescrizioneOfferta.Padding = new PaddingInfo(5, 5, 0, 0, 254F);
			xrLabel_DescrizioneOfferta.StylePriority.UseFont = false;
			xrLabel_DescrizioneOfferta.StylePriority.UseTextAlignment = false;
			// 
			// xrLabel_DenRifCli
			// 
			xrLabel_DenRifCli.CanGrow = false;
			resources.ApplyResources(xrLabel_DenRifCli, "xrLabel_DenRifCli");
			xrLabel_DenRifCli.Name = "xrLabel_DenRifCli";
			xrLabel_DenRifCli.Padding = new PaddingInfo(5, 5, 0, 0, 254F);
			xrLabel_DenRifCli.StylePriority.UseFont = false;
			xrLabel_DenRifCli.StylePriority.UseTextAlignment = false;
			// 
			// SR_TestoInizialeJallenix
			// 
			Bands.AddRange(new Band[] {
				Detail,
				TopMargin,
				BottomMargin,
				ReportHeader});
			resources.ApplyResources(this, "$this");
			Version = "15.1";
			BeforePrint += new PrintEventHandler(SR_TestoInizialeJallenix_BeforePrint);
			((ISupportInitialize)xrRichText_DatiDitta).EndInit();
			((ISupportInitialize)xrRichText_TestoIniziale).EndInit();
			((ISupportInitialize)this).EndInit();
		}
	}
}
