/*
 * Static helpers for the report code: unit conversions between millimetres, screen pixels and
 * printer-resolution points, paper and report widths, a lazily created StyleRep shared through
 * RepStyle, job ID reformatting, decoding of packed angle values, barcode text encoding and
 * loading resized images. The only state is the cached StyleRep, so the helpers can be called in
 * any order. StyleRep reads its own settings back through RepStyle and passes barcode strings
 * through CodificaBC before they are drawn. The printer-resolution conversions read the DPI afresh
 * on every call.
 */
#region Using Directives

using System;
using System.Text;
using System.Drawing;
using C1.C1Preview;
using DorraLor.Core.FPPro;
using FppTranslator;

#endregion Using Directives

namespace BrareRel
{
    public static class FppUtility
    {
        private static StyleRep _styleRep;

        /// <summary>
        /// How a profile item is supplied (FPProItemData.SemiFinished): 1 for raw material cut from bars.
        /// </summary>
        public enum ProductConfiguration
        {
            FINISHED_PRODUCT = 0,
            RAW_MATERIAL_PRODUCT = 1
        }

        /// <summary>
        /// Item flag FPProItemData.ExcludeFromDriverExport: 1 keeps the item out of the export to machines.
        /// </summary>
        public enum ExcludeFromDriverExport
        {
            INCLUDE_IN_EXPORT = 0,
            EXCLUDE_FROM_EXPORT = 1
        }

        /// <summary>
        /// Cuts the value to the given number of decimals, as MathUtility.Truncate.
        /// </summary>
        public static float Truncate(float value, int precision = 1)
        {
            return MathUtility.Truncate(value, precision);
        }

        #region Convert mm - pixels
        private const double mmToPixels = 3.779527559;
        /*    Pixel = 1/96 in
                mm    = 1/25.4 in
                1 pixel = (1/96)/(1/25.4) mm
                1 pixel = 0.264583333333 mm

                1 mm = 3.779527559 pixel  */

        public static int ConvertMmToPixels(int value)
        {
            // Multiplies by the 96-per-inch factor and rounds to the nearest integer: 10 mm gives
            // 37.795, returned as 38.
            return Convert.ToInt32(value * mmToPixels);
        }

        /// <summary>
        /// Convert the input value in millimiters into a points values directed to the printer
        /// </summary>
        /// <returns>Value in printer resolution (default 600 dpi)</returns>
        public static float ConvertMmToPrinterResPoints(float value)
        {
            // A new RenderGraphics is built on every call only to read the DPI of its Graphics, so
            // the result depends on the resolution that object reports at call time.
            RenderGraphics rg = new RenderGraphics();

            // Get resolution (DPI)
            float tempDpix = rg.Graphics.DpiX;
            float tempDpiy = rg.Graphics.DpiY;

            // One DPI value serves both axes, so unequal horizontal and vertical resolution is
            // rejected with an exception instead of giving a distorted result.
            if (tempDpix != tempDpiy)
            {
                throw new Exception("Error in reporting printer resolution");
            }

            // Convert inches into points (now whe have pixel)
            Unit tempUnit = new Unit((double)value, UnitTypeEnum.Mm);
            // Millimetres become inches, then inches times DPI give device points: 25.4 mm at 600
            // DPI is 1 inch, returning 600.
            return (float)tempUnit.ConvertUnit(UnitTypeEnum.Inch) * tempDpix;
        }

        public static float ConvertPrinterResToMm(float value)
        {
            RenderGraphics rg = new RenderGraphics();

            // Get resolution (DPI)
            float tempDpix = rg.Graphics.DpiX;
            float tempDpiy = rg.Graphics.DpiY;

            if (tempDpix != tempDpiy)
            {
                throw new Exception("Error in reporting printer resolution");
            }

            // Convert into millimeters and divide by the resolution
            Unit tempUnit = new Unit((double)value, UnitTypeEnum.Inch);
            // The value is fed in as if it were inches and the millimetre result is divided by DPI
            // afterwards; both steps are linear, so this equals (value / DPI) inches in
            // millimetres: 600 at 600 DPI gives 15240 / 600 = 25.4 mm.
            float retVal = (float)tempUnit.ConvertUnit(UnitTypeEnum.Mm) / tempDpix;
            return retVal;
        }

        public static float ConvertPrinterResToMm(float value, float scaleFactor)
        {
            RenderGraphics rg = new RenderGraphics();

            // Get resolution (DPI)
            float tempDpix = rg.Graphics.DpiX;
            float tempDpiy = rg.Graphics.DpiY;

            if (tempDpix != tempDpiy)
            {
                throw new Exception("Error in reporting printer resolution");
            }

            // Convert into millimeters and divide by the resolution
            Unit tempUnit = new Unit((double)value, UnitTypeEnum.Inch);
            float retVal = (float)tempUnit.ConvertUnit(UnitTypeEnum.Mm) / tempDpix;
            // Divides the millimetre result by scaleFactor, so 2 halves it; a zero scaleFactor
            // gives a non-finite float instead of an exception.
            retVal = retVal * (1f / scaleFactor);
            return retVal;
        }

        #endregion Convert mm - pixels

        #region Losanga Reporting
        //-----------------------------------------------
        //Paper
        //-----------------------------------------------
        private const int A4Height = 297;
        private const int A4Width = 210;
        private const int A3Height = 420;
        private const int A3Width = 297;

        public static int GetA3Height
        {
            get { return A3Height; }
        }

        public static int GetA3Width
        {
            get { return A3Width; }
        }

        public static int GetA4Height
        {
            get { return A4Height; }
        }

        public static int GetA4Width
        {
            get { return A4Width; }
        }


        //-----------------------------------------------
        //Layout
        //-----------------------------------------------
        public static int RepWidth
        {
            get { return A4Width - 20; } //- 20 sono i 10mm + 10mm di margine a sinistra e a destra del report
        }

        public static int RepWidthA3
        {
            get { return A3Width - 20; } //- 20 sono i 10mm + 10mm di margine a sinistra e a destra del report
        }
        
        public static StyleRep RepStyle
        {
            get
            {
                // Created on first access and then reused by every caller, including the StyleRep
                // methods that read their own settings through this property.
                if (_styleRep == null)
                {
                    _styleRep = new StyleRep();
                }
                return _styleRep;
            }
        }

        #endregion

        #region ID

        /// <summary>
        /// Converte l'id job in una stringa senza punti
        /// 02.4004.006500.01 -> 0240040065
        /// </summary>
        /// <param name="sid">Stringa con id job: 05.4004.008800.01</param>
        /// <returns>Senza cifra finale di controllo</returns>
        public static string ConvertOnlyDigitsId(string sid)
        {
            // Drops the last five characters, then removes every dot. "02.4004.006500.01" becomes
            // "02.4004.0065", then "0240040065". Strings shorter than five characters throw.
            return sid.Substring(0, sid.Length - 5).Replace(".", "");
        }

        /// <summary>
        /// Converte un ID vecchio con # in stringa da visualizzare a video con separatori "."
        /// </summary>
        /// <param name="sid"></param>
        /// <returns>Stringa nel formato 02.4004.006500.01</returns>
        public static string ConvertNewId(string sid)
        {
            // Only 19-character IDs are reformatted; any other length comes back unchanged, and a
            // null sid throws at the Length check.
            if (sid.Length != 19) 
                return sid;
            
            // Copies characters 0–1, 2–5, 6–7, 8–15 and 16 as groups: "ABCDEFGHIJKLMNOPQRS"
            // becomes "AB.CDEF.GH.IJKLMNOP.Q", and characters 17 and 18 are not copied.
            StringBuilder sb = new StringBuilder();
            sb.Append(sid[0]);
            sb.Append(sid[1]);
            // When FPProIni.General.IdWithoutPoint is true no separators are added, so the same
            // input gives "ABCDEFGHIJKLMNOPQ"; the setting is read again before each separator.
            if (FPProIni.General.IdWithoutPoint == false) sb.Append(".");
            sb.Append(sid[2]);
            sb.Append(sid[3]);
            sb.Append(sid[4]);
            sb.Append(sid[5]);
            if (FPProIni.General.IdWithoutPoint == false) sb.Append(".");
            sb.Append(sid[6]);
            sb.Append(sid[7]);
            if (FPProIni.General.IdWithoutPoint == false) sb.Append(".");
            sb.Append(sid[8]);
            sb.Append(sid[9]);
            sb.Append(sid[10]);
            sb.Append(sid[11]);
            sb.Append(sid[12]);
            sb.Append(sid[13]);
            sb.Append(sid[14]);
            sb.Append(sid[15]);
            if (FPProIni.General.IdWithoutPoint == false) sb.Append(".");
            sb.Append(sid[16]);

            return sb.ToString();
        }
        #endregion

        #region Bevelled angle

        /// <summary>
        /// Check if an angle is bevelled
        /// </summary>
        /// <param name="angle"></param>
        /// <param name="newangle">new angle value if a bevelled angle has been passed</param>
        /// <returns>true if angle is bevelled at 00:00</returns>
        public static bool IsBevelledAngle(double angle, ref double newangle)
        {
            bool retVal = false;

            //PEZZA per gestire angoli smussati
            if (MathUtility.CheckTolerance(angle, 360d, ToleranceCheckTypeEnum.LessOrEqual, 0.01))
            {
                // Values up to 360, as judged by the tolerance check with 0.01, are plain angles:
                // passed through unchanged and reported as not bevelled.
                newangle = angle;
                return retVal;
            }

            retVal = true;

            // Larger values are read as two packed angles: the fraction is dropped and the integer
            // zero-padded to ten digits laid out as DDDMMDDDMM. For 453009000 the string is
            // "0453009000", giving 045/30 for the first pair and 090/00 for the second.
            string sangle = ((int)angle).ToString("D10");

            string sDeg1 = sangle.Substring(0, 3);
            string sMin1 = sangle.Substring(3, 2);
            string sDeg2 = sangle.Substring(5, 3);
            string sMin2 = sangle.Substring(8, 2);
            string s1 = string.Format("{0}.{1}", sDeg1, sMin1);
            string s2 = string.Format("{0}.{1}", sDeg2, sMin2);

            // A fixed '.' separator makes the parse independent of the current culture, which
            // might expect a comma.
            System.Globalization.NumberFormatInfo ni = new System.Globalization.NumberFormatInfo();
            ni.NumberDecimalSeparator = ".";

            // Only the second pair becomes newangle, with the minute digits placed after the
            // decimal point as they are: 090 and 00 give 90.0, and 30 minutes would give .30
            // rather than .5.
            newangle = Convert.ToDouble(s2, ni);

            return retVal;
        }

        #endregion

        #region Barcode
        /// <summary>
        /// Turns a numeric code into the text to draw with a barcode font: Type 0 builds a
        /// 14-character glyph sequence with a computed check digit, Type 1 wraps the code in
        /// asterisks.
        /// </summary>
        public static string CodificaBC(string BC, Int16 Type)
        {
            string brc = BC;

            if (Type == 0)
            {
                string bc;

                string pad = "000000000000";

                int pari = 0;
                int disp = 0;
                char n12 = '\0';

                int len = BC.Length;
                // Right-pads with zeros to exactly 12 characters, so "12345" becomes
                // "123450000000"; a code longer than 12 characters gives Substring a negative
                // length and throws.
                brc += pad.Substring(0, 12 - len);
                bc = brc;

                int i;
                // Characters at odd positions are weighted 3 and those at even positions 1; each
                // is turned into its value by subtracting 48, so the code is expected to hold
                // ASCII digits.
                for (i = 0; i < 12; i++)
                {
                    if (i % 2 != 0) pari = pari + ((int)bc[i] - 48);
                    else disp = disp + ((int)bc[i] - 48);
                }
                pari = pari * 3;

                // The check digit tops the weighted sum up to a multiple of ten: for
                // "123456789012" the even positions sum to 26, the odd ones to 22 × 3 = 66, the
                // total is 92 and the digit is (10 - 2) % 10 = 8; the outer % 10 turns a would-be
                // 10 into 0.
                n12 = (char)(48 + (10 - ((disp + pari) % 10)) % 10);

                // Defaults to the raw characters 2–6, which stay in place if the first character
                // is not a digit 0–9 and no case matches.
                char n1 = bc[2];
                char n2 = bc[3];
                char n3 = bc[4];
                char n4 = bc[5];
                char n5 = bc[6];
                // The first digit picks, for each of characters 2–6, offset 48 (unchanged '0'–'9')
                // or offset 64 ('@'–'I'); with '0' all five stay digits, with '1' they come out
                // digit, letter, digit, letter, letter.
                switch (bc[0])
                {
                    case '0':
                        n1 = (char)(48 + bc[2] - 48);
                        n2 = (char)(48 + bc[3] - 48);
                        n3 = (char)(48 + bc[4] - 48);
                        n4 = (char)(48 + bc[5] - 48);
                        n5 = (char)(48 + bc[6] - 48);
                        break;

                    case '1':
                        n1 = (char)(48 + bc[2] - 48);
                        n2 = (char)(64 + bc[3] - 48);
                        n3 = (char)(48 + bc[4] - 48);
                        n4 = (char)(64 + bc[5] - 48);
                        n5 = (char)(64 + bc[6] - 48);
                        break;

                    case '2':
                        n1 = (char)(48 + bc[2] - 48);
                        n2 = (char)(64 + bc[3] - 48);
                        n3 = (char)(64 + bc[4] - 48);
                        n4 = (char)(48 + bc[5] - 48);
                        n5 = (char)(64 + bc[6] - 48);

                        break;

                    case '3':
                        n1 = (char)(48 + bc[2] - 48);
                        n2 = (char)(64 + bc[3] - 48);
                        n3 = (char)(64 + bc[4] - 48);
                        n4 = (char)(64 + bc[5] - 48);
                        n5 = (char)(48 + bc[6] - 48);
                        break;

                    case '4':
                        n1 = (char)(64 + bc[2] - 48);
                        n2 = (char)(48 + bc[3] - 48);
                        n3 = (char)(48 + bc[4] - 48);
                        n4 = (char)(64 + bc[5] - 48);
                        n5 = (char)(64 + bc[6] - 48);
                        break;

                    case '5':
                        n1 = (char)(64 + bc[2] - 48);
                        n2 = (char)(64 + bc[3] - 48);
                        n3 = (char)(48 + bc[4] - 48);
                        n4 = (char)(48 + bc[5] - 48);
                        n5 = (char)(64 + bc[6] - 48);
                        break;

                    case '6':
                        n1 = (char)(64 + bc[2] - 48);
                        n2 = (char)(64 + bc[3] - 48);
                        n3 = (char)(64 + bc[4] - 48);
                        n4 = (char)(48 + bc[5] - 48);
                        n5 = (char)(48 + bc[6] - 48);
                        break;

                    case '7':
                        n1 = (char)(64 + bc[2] - 48);
                        n2 = (char)(48 + bc[3] - 48);
                        n3 = (char)(64 + bc[4] - 48);
                        n4 = (char)(48 + bc[5] - 48);
                        n5 = (char)(64 + bc[6] - 48);
                        break;

                    case '8':
                        n1 = (char)(64 + bc[2] - 48);
                        n2 = (char)(48 + bc[3] - 48);
                        n3 = (char)(64 + bc[4] - 48);
                        n4 = (char)(64 + bc[5] - 48);
                        n5 = (char)(48 + bc[6] - 48);
                        break;

                    case '9':
                        n1 = (char)(64 + bc[2] - 48);
                        n2 = (char)(64 + bc[3] - 48);
                        n3 = (char)(48 + bc[4] - 48);
                        n4 = (char)(64 + bc[5] - 48);
                        n5 = (char)(48 + bc[6] - 48);
                        break;
                }


                // Characters 7–11 are shifted by 80 into 'P'–'Y'; they are taken from the end
                // backwards but concatenated n10 to n6 below, so they keep their original order.
                char n6 = (char)(80 + bc[11] - 48);
                char n7 = (char)(80 + bc[10] - 48);
                char n8 = (char)(80 + bc[9] - 48);
                char n9 = (char)(80 + bc[8] - 48);
                char n10 = (char)(80 + bc[7] - 48);
                char n0 = (char)(33 + bc[0] - 48);
                char n11 = (char)(96 + bc[1] - 48);
                char n13 = (char)124;
                // The first digit maps from '!' upward, the second from '`' upward, and the check
                // digit is shifted by 112 into 'p'–'y'.
                char n14 = (char)(112 + n12 - 48);
                // Output order: first digit, second digit, characters 2–6, the fixed character
                // 124, characters 7–11, check digit.
                brc = n0.ToString() + n11.ToString();
                brc += n1.ToString() + n2.ToString() + n3.ToString() + n4.ToString() + n5.ToString();
                brc += n13.ToString();
                brc += n10.ToString() + n9.ToString() + n8.ToString() + n7.ToString() + n6.ToString() + n14.ToString();
            }

            else if (Type == 1)
                brc = "*" + BC + "*";

            // Only Types 0 and 1 alter the string; any other Type returns BC exactly as passed.
            return brc;
        }
        #endregion

        #region Immagine
        /// <summary>
        /// Returns a new width × height bitmap owned by the caller: blank when filePath is null or
        /// empty, otherwise the file's image scaled to that size.
        /// </summary>
        public static Image GetImageFromFile(int width, int height, string filePath)
        {
            if (string.IsNullOrEmpty(filePath))
            {
                return new Bitmap(width, height); //Blank Bitmap
            }

            // The loaded image is disposed as soon as the scaled copy exists, which releases the
            // lock Image.FromFile keeps on the file; a missing or unreadable file throws from
            // FromFile.
            using (Image img = Image.FromFile(filePath))
            {
                return new Bitmap(img, width, height);
            }
        }
        #endregion
    }
}
