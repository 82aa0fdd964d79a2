/*
 * Turns an integer error code into a translated message for display, and turns a file path into
 * its bare name. ErrorConverter looks up each message text through FppTranslatorMsg on every call,
 * then builds the string for codes -1 to -8. ConvertFileNameToFileNameWithoutExtension strips the
 * folder and the extension. Both ConvertBack methods pass a non-empty string through and give ""
 * otherwise.
 */
using System;
using System.Windows.Data;



namespace NorreRex.View.FppLoadSave.Converters
{
    class ErrorConverter : IValueConverter
    {
        public Object Convert(Object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {
            string errorString = "";
            // The texts are fetched again each time Convert runs, so a change of language shows on
            // the next conversion.
            string errorString_1 = FppTranslator.FppTranslatorMsg.GetValue("DIMENSI_ERRATE_VERIFIC_I_LIMITI_MINIMO_E", "");
            string errorString_2 = FppTranslator.FppTranslatorMsg.GetValue("DATI_ERRATI_LA_DIMENSI_MINIMA_MAGGIOR_DI", "");

            string h_StringLarghezzo = FppTranslator.FppTranslatorMsg.GetValue("LARGHEZZA", "");
            string h_StringAltezza = FppTranslator.FppTranslatorMsg.GetValue("ALTEZZA", "");
            string h_StringLarghezza = FppTranslator.FppTranslatorMsg.GetValue("LARGHEZZA", "");
            string h_StringLarMin = FppTranslator.FppTranslatorMsg.GetValue("LMIN", "");
            string h_StringLarMax = FppTranslator.FppTranslatorMsg.GetValue("LMAX", "");
            string h_StringAltezza_2 = FppTranslator.FppTranslatorMsg.GetValue("ALTEZZA_3", "");
            string h_StringAltMin = FppTranslator.FppTranslatorMsg.GetValue("HMIN", "");
            string h_StringAltMax = FppTranslator.FppTranslatorMsg.GetValue("HMAX", "");

            string h_StringErrore = FppTranslator.FppTranslatorMsg.GetValue("ERRORE", "");


            // value must be a boxed int; null or another type makes this cast throw. Zero and
            // positive codes skip the switch and give an empty string, so no message shows.
            int errorVal = (int)value;
            if (errorVal < 0)
            {
                // -1, -2 and any unknown negative code give the bare ERRORE text. Codes -3 to -6
                // start with the first error text, and -7 and -8 start with the second. Odd codes
                // then name the LARGHEZZA range and even codes the ALTEZZA range. Example: -4
                // gives the first error text, a line break, the ALTEZZA text, then " [" + HMIN
                // text + " .. " + HMAX text + "]".
                switch (errorVal)
                {
                    case -1:
                        errorString = h_StringErrore;
                        break;
                    case -2:
                        errorString = h_StringErrore;
                        break;
                    case -3:
                        errorString = errorString_1 + "\n" + h_StringLarghezzo + " [" + h_StringLarMin + " .. " + h_StringLarMax + "]";
                        break;
                    case -4:
                        errorString = errorString_1 + "\n" + h_StringAltezza + " [" + h_StringAltMin + " .. " + h_StringAltMax + "]";
                        break;
                    case -5:
                        // -5 and -6 put two labels before the range; for -6 these are the ALTEZZA
                        // text and then the ALTEZZA_3 text.
                        errorString = errorString_1 + "\n" + h_StringLarghezzo + " " + h_StringLarghezza + " [" + h_StringLarMin + " .. " + h_StringLarMax + "]";
                        break;
                    case -6:
                        errorString = errorString_1 + "\n" + h_StringAltezza + " " + h_StringAltezza_2 + " [" + h_StringAltMin + " .. " + h_StringAltMax + "]";
                        break;
                    case -7:
                        errorString = errorString_2 + "\n" + h_StringLarghezza + " [" + h_StringLarMin + " .. " + h_StringLarMax + "]";
                        break;
                    case -8:
                        errorString = errorString_2 + "\n" + h_StringAltezza + " [" + h_StringAltMin + " .. " + h_StringAltMax + "]";
                        break;
                    default:
                        errorString = h_StringErrore;
                        break;

                }
            }
            return errorString;
        }

        public Object ConvertBack(Object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {
            if (!string.IsNullOrEmpty(value as string))
            {
                return value as string;
            }
            return "";
        }
    }

    #region ConvertFileNameToFileNameWithoutExtension
    class ConvertFileNameToFileNameWithoutExtension : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string fileName_full = value as string;

            if (!String.IsNullOrEmpty(fileName_full))
            {
                // Example: "C:\\Blk\\a.fpp" gives "a". Only the last extension is removed, so
                // "a.b.fpp" gives "a.b". Null or empty input gives "".
                return System.IO.Path.GetFileNameWithoutExtension(fileName_full);

            }

            return "";
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (!string.IsNullOrEmpty(value as string))
            {
                return value as string;
            }
            return "";
        }
    }
    #endregion
}
