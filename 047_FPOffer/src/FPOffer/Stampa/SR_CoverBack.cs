/*
 * Prepares the back cover page of a report from a TemplateReport just before it prints. The
 * constructor stores the template. The BeforePrint handler, wired in the designer, either hides
 * the header band for some calling programs or sizes and places the logo and styles the title from
 * template values.
 */
using System;
using System.Drawing;
using DevExpress.XtraReports.UI;

using System.Diagnostics;

using FPOffer.Utility;
using FPOffer.DATA_EXCHANGE;
using FPOffer.ConnectionUtility;

namespace FPOffer.Stampa
{
	public partial class SR_CoverBack : DevExpress.XtraReports.UI.XtraReport
	{
		private TemplateReport _tr;

		public SR_CoverBack(TemplateReport tr)
		{
			// Builds the bands and controls before the BeforePrint handler edits them.
			InitializeComponent();
			this._tr = tr;
		}

		private struct PixelUnitFactor
		{
			public const double pixel = 1;
			public const double millimetri = 3.779527559055;
		}

		private void SR_CoverBack_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
		{
			try
			{
				if (this._tr != null)
				{
					// Enum.Parse accepts a member name or a number, and any other text throws and
					// is logged below. FP_PRO and unlisted callers go straight to the logo setup.
					switch ((Utility.Utility.SOFTWARE_CHIAMANTE)Enum.Parse(typeof(Utility.Utility.SOFTWARE_CHIAMANTE), this._tr.IdSwCaller.ToString()))
					{
						case Utility.Utility.SOFTWARE_CHIAMANTE.FP_PRO:
							break;
						case Utility.Utility.SOFTWARE_CHIAMANTE.MIVEMEX:
						case Utility.Utility.SOFTWARE_CHIAMANTE.FP_DEALER_NET:
							// For these callers the second character of _showCover controls the
							// back cover. With "10" that character is "0", so the band is hidden.
							// Shorter strings keep it.
							if (!XML_TO_DATASET._showCover.Equals(""))
							{
								if (XML_TO_DATASET._showCover.Length >= 2)
								{
									if (XML_TO_DATASET._showCover.Substring(1, 1).Equals("0"))
									{
										// Height and page break are cleared along with visibility
										// so the band takes no room and forces no page, and the
										// return skips the logo and title setup.
										this.ReportHeader.Visible = false;
										this.ReportHeader.HeightF = 0;
										this.ReportHeader.PageBreak = DevExpress.XtraReports.UI.PageBreak.None;
										return;
									}
								}
							}
							break;
					}

					Size s = new Size();
					Point punto = new Point();

					this.LogoCover.Visible = this._tr.ShowLogoSCB;
					this.LogoCover.BackColor = Color.FromKnownColor(KnownColor.Transparent);
					this.LogoCover.Borders = DevExpress.XtraPrinting.BorderSide.None;
					this.LogoCover.Sizing = DevExpress.XtraPrinting.ImageSizeMode.ZoomImage;
					this.LogoCover.Image = Utility.Utility.getImageFromByteArray(this._tr.LogoSCB);
					this.LogoCover.BringToFront();

					// Template sizes are scaled by 10, so a width of 5 becomes 50.
					s.Width = Convert.ToInt32(ConnectDB.NZ((_tr.LogoWidthSCB * 10), 0).ToString());
					s.Height = Convert.ToInt32(ConnectDB.NZ((_tr.LogoHeightSCB * 10), 0).ToString());

					this.LogoCover.Size = s;

					punto.X = Convert.ToInt32(ConnectDB.NZ((_tr.LogoLocationXSCB * 10), 0).ToString());
					// The location gets the same scaling and is then shifted by the margin
					// offsets, so X 3 becomes 30 minus OFFSET_MARGIN_X.
					punto.X = punto.X - TemplateReport.OFFSET_MARGIN_X;
					punto.Y = Convert.ToInt32(ConnectDB.NZ((_tr.LogoLocationYSCB * 10), 0).ToString());
					punto.Y = punto.Y - TemplateReport.OFFSET_MARGIN_Y;

					this.LogoCover.LocationF = punto;
					// A zero width or height hides the logo even when ShowLogoSCB is true.
					if (this.LogoCover.SizeF.Width == 0f || this.LogoCover.SizeF.Height == 0f)
					{
						this.LogoCover.Visible = false;
					}
					this.TitleSCB.Visible = true;
					this.TitleSCB.Text = this._tr.TitleSCB;

					System.Drawing.Font fontTitolo = new Font(this._tr.FontModel, float.Parse(ConnectDB.NZ(this._tr.TitleFontSizeSCB, 0).ToString()));
					// The colour is a packed ARGB integer, so the fallback 0 gives a fully
					// transparent colour.
					System.Drawing.Color foreColorTitolo = Color.FromArgb(int.Parse(ConnectDB.NZ(this._tr.TitleForeColorSCB, 0).ToString()));
					System.Drawing.Point locationTitolo = new Point(int.Parse(ConnectDB.NZ(this._tr.TitleLocationXSCB, 0).ToString()), int.Parse(ConnectDB.NZ(this._tr.TitleLocationYSCB, 0).ToString()));

					this.TitleSCB.Font = fontTitolo;
					this.TitleSCB.ForeColor = foreColorTitolo;
					// The title is placed through padding, with X as left padding and Y as top
					// padding.
					this.TitleSCB.Padding = new DevExpress.XtraPrinting.PaddingInfo(locationTitolo.X, 0, locationTitolo.Y, 0);
				}
			}
			catch (Exception ex)
			{
				// A failure is only logged, and the report prints with whatever settings were
				// applied before it.
				FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
			}
		}

		public int MmToPx(double mm)
		{
			int pixel = 0;
			try
			{
				// For example, 10 mm gives 37.795…, which rounds to 38.
				mm = (mm * PixelUnitFactor.millimetri);
				int.TryParse(Math.Round(mm).ToString(), out pixel);
			}
			catch (Exception ex)
			{
				FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
			}
			return pixel;
		}
	}
}
