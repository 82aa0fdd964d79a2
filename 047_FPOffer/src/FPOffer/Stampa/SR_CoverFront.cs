/*
 * Prepares the front cover page of a report from a TemplateReport just before it prints. The
 * BeforePrint handler, wired in the designer, may hide the header band depending on the calling
 * program. Otherwise it applies the template's logo image, size and position, then the title text,
 * font, colour and offset. MmToPx is a separate millimetre-to-pixel helper.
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
	public partial class SR_CoverFront : DevExpress.XtraReports.UI.XtraReport
	{
		/// <summary>
		/// When this is null, the handler leaves the designer layout untouched.
		/// </summary>
		private TemplateReport _tr;

		public SR_CoverFront(TemplateReport tr)
		{
			InitializeComponent();
			this._tr = tr;
		}

		private struct PixelUnitFactor
		{
			public const double pixel = 1;
			public const double millimetri = 3.779527559055;
		}

		private void SR_CoverFront_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
		{
			try
			{
				if (this._tr != null)
				{
					// Text that is neither a member name nor a number makes Enum.Parse throw, and
					// the catch below logs it. FP_PRO and unlisted callers skip the visibility
					// check.
					switch ((Utility.Utility.SOFTWARE_CHIAMANTE)Enum.Parse(typeof(Utility.Utility.SOFTWARE_CHIAMANTE), this._tr.IdSwCaller.ToString()))
					{
						case Utility.Utility.SOFTWARE_CHIAMANTE.FP_PRO:
							break;
						case Utility.Utility.SOFTWARE_CHIAMANTE.FP_DEALER_NET:
						case Utility.Utility.SOFTWARE_CHIAMANTE.MIVEMEX:
							// The first character of _showCover controls the front cover. For "01"
							// it is "0", so the band is hidden. Strings under two characters leave
							// it shown.
							if (!XML_TO_DATASET._showCover.Equals(""))
							{
								if (XML_TO_DATASET._showCover.Length >= 2)
								{
									if (XML_TO_DATASET._showCover.Substring(0, 1).Equals("0"))
									{
										// Zeroing the height and page break stops the hidden band
										// from taking room or starting a page. The return skips
										// all remaining setup.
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

					this.LogoCover.Visible = this._tr.ShowLogoSCF;
					this.LogoCover.BackColor = Color.FromKnownColor(KnownColor.Transparent);
					this.LogoCover.Borders = DevExpress.XtraPrinting.BorderSide.None;
					this.LogoCover.Sizing = DevExpress.XtraPrinting.ImageSizeMode.ZoomImage;
					this.LogoCover.Image = Utility.Utility.getImageFromByteArray(this._tr.LogoSCF);
					this.LogoCover.BringToFront();

					// Width and height are the template values times 10, so a height of 4 becomes
					// 40.
					s.Width = Convert.ToInt32(ConnectDB.NZ((_tr.LogoWidthSCF * 10), 0).ToString());
					s.Height = Convert.ToInt32(ConnectDB.NZ((_tr.LogoHeightSCF * 10), 0).ToString());

					this.LogoCover.Size = s;

					punto.X = Convert.ToInt32(ConnectDB.NZ((_tr.LogoLocationXSCF * 10), 0).ToString());
					// After the same ×10 scaling, the margin offsets are subtracted, so Y 2
					// becomes 20 minus OFFSET_MARGIN_Y.
					punto.X = punto.X - TemplateReport.OFFSET_MARGIN_X;
					punto.Y = Convert.ToInt32(ConnectDB.NZ((_tr.LogoLocationYSCF * 10), 0).ToString());
					punto.Y = punto.Y - TemplateReport.OFFSET_MARGIN_Y;

					this.LogoCover.LocationF = punto;
					// This runs after Size is set, so a zero dimension hides the logo whatever
					// ShowLogoSCF says.
					if (this.LogoCover.SizeF.Width == 0f || this.LogoCover.SizeF.Height == 0f)
					{
						this.LogoCover.Visible = false;
					}
					this.TitleSCF.Visible = true;
					this.TitleSCF.Text = this._tr.TitleSCF;

					System.Drawing.Font fontTitolo = new Font(this._tr.FontModel, float.Parse(ConnectDB.NZ(this._tr.TitleFontSizeSCF, 0).ToString()));
					// ARGB packing means the fallback 0 yields a transparent colour.
					System.Drawing.Color foreColorTitolo = Color.FromArgb(int.Parse(ConnectDB.NZ(this._tr.TitleForeColorSCF, 0).ToString()));
					System.Drawing.Point locationTitolo = new Point(int.Parse(ConnectDB.NZ(this._tr.TitleLocationXSCF, 0).ToString()), int.Parse(ConnectDB.NZ(this._tr.TitleLocationYSCF, 0).ToString()));

					this.TitleSCF.Font = fontTitolo;
					this.TitleSCF.ForeColor = foreColorTitolo;
					// The title moves by padding, not location: X goes to the left padding and Y
					// to the top padding.
					this.TitleSCF.Padding = new DevExpress.XtraPrinting.PaddingInfo(locationTitolo.X, 0, locationTitolo.Y, 0);
				}
			}
			catch (Exception ex)
			{
				// Errors are logged only, so printing continues with the partial setup.
				FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
			}
		}

		public int MmToPx(double mm)
		{
			int pixel = 0;
			try
			{
				// For example, 5 mm gives 18.897…, which rounds to 19.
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
