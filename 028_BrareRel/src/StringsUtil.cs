/*
 * String helpers that split delimited text into typed arrays, join arrays with pipes, and rewrite
 * decimal inch measurements inside a text as sixteenth-inch fractions through MeasurementUnits.
 * parseInchToInchFraction collects the numbers on either side of each " x " separator, converts
 * them, then walks the original words and replaces each matching number with its fraction.
 */
using System;
using System.Linq;

namespace BrareRel
{
    public static class StringsUtil
    {

        public static TOut[] ConvertStringToIntArray<TOut>(string stringToConvert, char sep = '|')
        {
            // Each piece goes through Convert.ChangeType with the current culture, so "1|2|3"
            // gives {1, 2, 3} for int, while the empty piece in "1||2" throws FormatException.
            return Array.ConvertAll(stringToConvert.Split(sep), input => (TOut)Convert.ChangeType(input, typeof(TOut)));
        }

        public static string ConvertTInArrayToString<TIn>(TIn[] arrayToConvert, char sep = '|')
        {
            string result = string.Empty;

            for (int i = 0; i < arrayToConvert.Length; i++)
            {
                if (i == arrayToConvert.Length - 1)
                {
                    result = result + "|" + arrayToConvert[i].ToString();
                }
                else
                {
                    result = result + "|" + arrayToConvert[i].ToString();
                }
            }
            return result;
        }


        //converte in formato frazionato le misure in mm se presenti trafilature con più misure
        public static string parseInchToInchFraction(string stringToConvert)
        {
            double pollice = 25.4;
            System.Collections.Generic.List<double> misureMM = new System.Collections.Generic.List<double>();
            System.Collections.Generic.List<string> misureStrInch = new System.Collections.Generic.List<string>();
            string[] x = new string[] { " x " };
            var strInZone = stringToConvert.Split(x, StringSplitOptions.None);
            // The first zone gives one number (its last piece), each middle zone gives two (first
            // and last) and the final zone gives one (its first piece), so three zones give 4.
            var counter = (strInZone.Count() - 2) * 2 + 2;//numero di misure da convertire

            string[] measureSplitter = new string[] { " - ", "|" };
            string result = "";
            System.Globalization.NumberFormatInfo commaSeparator = new System.Globalization.NumberFormatInfo();
            // A new NumberFormatInfo has "." as its decimal separator, so "1.5" parses as 1.5
            // whatever the thread culture is.
            commaSeparator.NumberGroupSeparator = ".";


            //estrazione misure dalla stringa di input.
            for (int j = 0; j < strInZone.Count(); j++)
            {
                if (j == 0)
                {
                    //n è l'array di una misura trafilata.
                    var n = strInZone[j].Split(measureSplitter, StringSplitOptions.None);
                    var pezzettoStringaInch = n[n.Count() - 1];
                    misureStrInch.Add(pezzettoStringaInch);
                    misureMM.Add(Convert.ToDouble(pezzettoStringaInch, commaSeparator) * pollice);

                }
                else
                if (misureMM.Count() == counter - 1)//per l'ultima misura con la quale finisce la trafilatura
                {

                    // Reached when one number is still missing, that is at the final zone, which
                    // contributes only its first piece.
                    var n = strInZone[j].Split(measureSplitter, StringSplitOptions.None)[0];
                    misureStrInch.Add(n);
                    misureMM.Add(Convert.ToDouble(n, commaSeparator) * pollice);

                }
                else
                {
                    var n = strInZone[j].Split(measureSplitter, StringSplitOptions.None);
                    var pezzetto1 = n[0];
                    var pezzetto2 = n[n.Count() - 1];
                    misureStrInch.Add(pezzetto1);
                    misureStrInch.Add(pezzetto2);
                    misureMM.Add(Convert.ToDouble(pezzetto1, commaSeparator) * pollice);
                    misureMM.Add(Convert.ToDouble(pezzetto2, commaSeparator) * pollice);

                }
            }

            //conversione
            string[] tmpVal = new string[misureMM.Count()];
            for (var i = 0; i < (misureMM.Count()); i++)
            {
                // Each number goes from inches to millimetres and back, rounded to three places,
                // and is then snapped to the nearest sixteenth: 1.5 becomes "1 1/2".
                var misura = Convert.ToDecimal(MeasurementUnits.ConvertToInches(misureMM[i], 3));
                tmpVal[i] = MeasurementUnits.ConvertMMtoInchFract(misura, false, (decimal)0.0625);
            }

            //compilazione della misura spezzata in pezzi convertiti come in disegno, aggiunta | delle misure convertite (vedi DrawingInfo.vb di riferimento)
            string[] sArray = stringToConvert.Split(' ');
            int p = 0;
            foreach (var item in sArray)
            {
                // Words are matched in order against the collected numbers, by equality or
                // containment, and each match is replaced by its fraction; other words are copied
                // with a trailing space.
                if (p < misureStrInch.Count && (item == misureStrInch[p] || item.Contains(misureStrInch[p])))
                {
                    result += tmpVal[p];
                    p++;
                    // After every second replaced number except the last, a "|(n) " marker is
                    // added: "1.5 x 2 - 3 x 4" becomes "1 1/2 x 2|(2) - 3 x 4 " with a trailing
                    // space.
                    if ((p != 0) && (p % 2 == 0) && (p < counter))
                    {
                        result += "|(" + (p / 2 + 1) + ") ";
                    }
                    else
                    {
                        result += " ";
                        //Ho una misura fotonica, non una  trafilata
                    }

                }
                else
                {
                    result += item + " ";// e si aggiungono le parti di stringa non convertibili
                }


            }
            return result;
        }
    }

}
