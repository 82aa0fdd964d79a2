/*
 * Turns raw values into display strings in the unit system chosen once, at class initialization,
 * from the MeasurementUnit setting: metres, millimetres, kilograms and square metres, or feet,
 * inches, pounds and square feet. Distances arrive in millimetres, areas in square millimetres and
 * masses in kilograms. The Format methods convert them with the ConvertTo helpers, round,
 * optionally apply a ceiling and optionally append a translated unit label, and CurrentMassUnit
 * and CurrentDistanceUnit return the same labels on their own. A second group turns decimal inch
 * values into whole-plus-fraction strings and feet-and-inch text, reducing each fraction with a
 * subtraction-based GCD.
 */
using System;
using System.Text;


namespace BrareRel
{
    public static class MeasurementUnits
    {

        #region STATIC Members Declaration

        private static DistanceUnitType _distanceUnit;
        private static MassUnitType _massUnit;
        /// <summary>
        /// The Format and Current members check only this field; DistanceUnit and MassUnit are
        /// exposed but not consulted when formatting.
        /// </summary>
        private static MeasurementSytem _measurementSys;
        private static string _AreaUnitString;

        #endregion STATIC Members Declaration




        //*** If you have a dll project a static constructor will "fire" when you touch any part of it, 
        //*** but only during the init of the AppDomain - note this - it is guaranteed that the constructor 
        //*** will be loaded at this point. It probably won't be firing as soon as you're expecting.
        static MeasurementUnits()
        {
            //based on info read in FPPro.ini, init all needed units and measure system fileds (all measure methods will be based on  these)

            _distanceUnit = DistanceUnitType.Meter;
            _massUnit = MassUnitType.Kg;
            _measurementSys = MeasurementSytem.SI;
            // The area label is read once here, while FormatArea looks its label up on every call.
            _AreaUnitString = FppTranslator.FppTranslatorMsg.GetValue("IDL_MQ");
            
            //metric as default
            if (DorraLor.Core.FPPro.FPProIni.General.MeasurementUnit != "MM")
            {
                // Any setting other than exactly "MM", including an empty one, switches every unit
                // to imperial; an exception thrown in this constructor surfaces as a
                // TypeInitializationException on first use of the class.
                _measurementSys = MeasurementSytem.Imperial;
                _distanceUnit = DistanceUnitType.Foot;
                _massUnit = MassUnitType.Pound;
                _AreaUnitString = FppTranslator.FppTranslatorMsg.GetValue("SQFT");
            }

            
        }


        public static DistanceUnitType DistanceUnit
        {
            get { return _distanceUnit; }
        }
        public static MassUnitType MassUnit
        {
            get { return _massUnit; }
        }

        public static string AreaUnitString
        {
            get { return _AreaUnitString; }
        }


        public static string FormatDistance(double value, bool useInchOrMm = false, bool addUnit = false, int sIdigits = -1, int iMdigits = -1, bool useSiCeiling = false, bool useImCeiling = false)
        {
            // Worked value 1234.56 mm: imperial gives 48.605 inches or 4.05 feet, and SI gives
            // 1234.6 mm or 1.23 m with the default digits.
            if (_measurementSys == MeasurementSytem.Imperial)
            {
                if (useInchOrMm)
                {
                    double inches = 0;
                    if (iMdigits == -1)
                        inches = System.Math.Round(ConvertToInches(value), 3);
                    else
                        inches = System.Math.Round(ConvertToInches(value), iMdigits);
                    // The ceiling is taken after rounding and always to a whole unit, so 48.605
                    // inches becomes 49 whatever iMdigits is.
                    if (useImCeiling)
                        inches = System.Math.Ceiling(inches);
                    if (addUnit) return string.Format("{0} {1}", inches, FppTranslator.FppTranslatorMsg.GetValue("inch"));
                    return inches.ToString();
                }

                double feet = 0;
                if (iMdigits == -1)
                    feet = System.Math.Round(ConvertToInFeet(value), 3);
                else
                    feet = System.Math.Round(ConvertToInFeet(value), iMdigits);

                if (useImCeiling) feet = System.Math.Ceiling(feet);

                if (addUnit) return string.Format("{0} {1}", feet, FppTranslator.FppTranslatorMsg.GetValue("IDL_FT"));
                return feet.ToString();

            }
            else
            {
                if (useInchOrMm)
                {
                    double millimetres = 0;
                    // Default digits use Math.Round's to-even midpoint rule, while an explicit
                    // sIdigits rounds midpoints away from zero; the feet, inch and metre branches
                    // round to even in both cases.
                    if (sIdigits == -1) millimetres = System.Math.Round(value, 1);
                    else millimetres = System.Math.Round(value, sIdigits, MidpointRounding.AwayFromZero);

                    if (useSiCeiling) millimetres = System.Math.Ceiling(millimetres);
                    
                    if (addUnit) return string.Format("{0} {1}", millimetres, FppTranslator.FppTranslatorMsg.GetValue("mm"));

                    return millimetres.ToString();
                }
                else
                {
                    double metres = 0;
                    if (sIdigits == -1)
                        metres = System.Math.Round(ConvertToMeters(value), 2);
                    else
                        metres = System.Math.Round(ConvertToMeters(value), sIdigits);

                    if (useSiCeiling) metres = System.Math.Ceiling(metres);
 
                    if (addUnit) return string.Format("{0} {1}", metres, FppTranslator.FppTranslatorMsg.GetValue("IDL_M"));

                    // ToString uses the current culture, so the decimal separator follows the
                    // thread culture.
                    return metres.ToString();

                }

            }
        }

        //sets kilogram as degfault unit for mass values
        public static string FormatMass(double value, bool addUnit = false, int sIdigits = -1, int iMdigits = -1)
        {
            // Input is kilograms: 10 gives "22.05" in imperial or "10" in SI, with two digits
            // unless the matching digit count is passed.
            if (_measurementSys == MeasurementSytem.Imperial)
            {
                double pounds = 0;
                if (iMdigits != -1)
                    pounds = System.Math.Round(ConvertToPounds(value), iMdigits); //lb - double
                else
                    pounds = System.Math.Round(ConvertToPounds(value), 2); //lb - double

                if (addUnit) return string.Format("{0} {1}", pounds, FppTranslator.FppTranslatorMsg.GetValue("IDL_LB"));
                return pounds.ToString();
            }
            else
            {
                double kilograms = 0;
                if (sIdigits != -1)
                    kilograms = System.Math.Round(value, sIdigits); //Kg - double
                else
                    kilograms = System.Math.Round(value, 2); //Kg - double
                if (addUnit) return string.Format("{0} {1}", kilograms, FppTranslator.FppTranslatorMsg.GetValue("IDL_KG"));
                return kilograms.ToString();
            }
        }

        /// <summary>
        /// The area with its unit.
        /// </summary>
        public static string FormatArea(double value)
        {
            return FormatArea(value, true);
        }

        //sets sqm as degfault unit for area values
        public static string FormatArea(double value, bool addUnit, int sIdigits = -1, int iMdigits = -1)
        {
            // Input is square millimetres: 1,000,000 gives 1 square metre in SI or 10.76 square
            // feet in imperial, with two digits by default.
            if (_measurementSys == MeasurementSytem.Imperial)
            {
                double squareFeet = 0;
                if (iMdigits != -1)
                    squareFeet = System.Math.Round(ConvertToSquareFeet(value), iMdigits);
                else
                    squareFeet = System.Math.Round(ConvertToSquareFeet(value), 2);
                if (addUnit) return string.Format("{0} {1}", squareFeet, FppTranslator.FppTranslatorMsg.GetValue("SQFT"));
                return squareFeet.ToString();
            }
            else
            {
                double squareMetres = 0;
                if (sIdigits != -1)
                    squareMetres = System.Math.Round(ConvertToSquareMeters(value), sIdigits);
                else
                    squareMetres = System.Math.Round(ConvertToSquareMeters(value), 2);
                if (addUnit) return string.Format("{0} {1}", squareMetres, FppTranslator.FppTranslatorMsg.GetValue("IDL_MQ"));
                return squareMetres.ToString();
            }
        }

        public static string CurrentMassUnit
        {
            get
            {
                // Returns the same translated label that FormatMass appends.
                if (_measurementSys == MeasurementSytem.Imperial) return FppTranslator.FppTranslatorMsg.GetValue("IDL_LB");
                else return FppTranslator.FppTranslatorMsg.GetValue("IDL_KG");
            }
        }

        public static string CurrentDistanceUnit(bool useInchOrMm)
        {
            // Mirrors the labels FormatDistance appends for the same useInchOrMm value.
            if (_measurementSys == MeasurementSytem.Imperial)
            {
                if (useInchOrMm) return FppTranslator.FppTranslatorMsg.GetValue("inch");
                else return FppTranslator.FppTranslatorMsg.GetValue("IDL_FT");
            }
            else
            {
                if (useInchOrMm) return FppTranslator.FppTranslatorMsg.GetValue("mm");
                else return FppTranslator.FppTranslatorMsg.GetValue("IDL_M");
            }
            


        }



        #region Misure Conversion methods


        public static double ConvertToMeters(double value)
        {
            // Millimetres to metres; the digits overload rounds the same product with Math.Round.
            return value * 0.001;
        }

        public static double ConvertToMeters(double value, int digits)
        {
            return System.Math.Round((value * 0.001), digits);
        }





        public static double ConvertToInches(double value)
        {
            // Millimetres to inches, the factor being 1/25.4; ConvertToInFeet below uses 1/304.8.
            return value * 0.03937007874;
        }

        public static double ConvertToInches(double value, int digits)
        {
            return System.Math.Round(value * 0.03937007874, digits);
        }



        public static double ConvertToInFeet(double value)
        {
            return value * 0.0032808399;
        }

        public static double ConvertToInFeet(double value, int digits)
        {
            return System.Math.Round(value * 0.0032808399, digits);
        }



        public static double ConvertToPounds(double value)
        {
            return value * 2.204624420183;
        }


        public static double ConvertToSquareMeters(double value)
        {
            return value * 0.000001;
        }

        public static double ConvertToSquareFeet(double value)
        {
            // Square millimetres to square feet, one square foot being 92,903.04 square
            // millimetres.
            return value * 0.000010763910449;
        }
        
        
        
        /// <summary>
        /// Euclid's algorithm by repeated subtraction, so (3125, 10000) steps down to 625; a zero
        /// on one side returns the other value, and two zeros return 0.
        /// </summary>
        static uint GreatestCommonDivisor(uint valA, uint valB)
        {
            if (valA == 0 && valB == 0) return 0;
            if (valA == 0 && valB != 0) return valB;
            if (valA != 0 && valB == 0) return valA;

            uint r = valA;
            uint i = valB;
            while (r != i)
            {
                if (r > i)
                {
                    r = r - i;
                }
                else
                    i = i - r;

            }
            return r;
        }

        private static decimal DecimalRound(decimal val, decimal places)
        {
            // Turns the step into a fraction string, so 0.0625 becomes "1/16", and takes its
            // denominator; val is then rounded to the nearest multiple of the step: 2.30 times 16
            // is 36.8, which rounds to 37, and 37 divided by 16 gives 2.3125.
            var tmpVal = ConvertMMtoInchFract(places, true, (decimal)0.0625);

            var pos = tmpVal.Split('/');

            // A whole-number step produces no "/", so the value comes back unrounded.
            if (pos.Length == 2)
            {
                int d = Convert.ToInt32(pos[1]);

                return System.Math.Round(val * d) / d;
            }
            else
                return val;
        }

        public static string ConvertInchDotToFeetAndInchFract(decimal pvalue, bool skip_rounding = false, decimal dplaces = (decimal)0.0625)
        {
            // Builds on ConvertMMtoInchFract: 30.5 gives "30 1/2", whose whole part 30 is split
            // into 2 feet and 6 inches, giving "2' 6'' 1/2". A value below one inch yields a bare
            // fraction with a "/" in its first token, which is returned as it is, and zero gives
            // "0''".
            var TmpValue = ConvertMMtoInchFract(pvalue, skip_rounding, dplaces);

            var strBuilder = TmpValue.Split(' ');
            if (!strBuilder[0].Contains("/"))
            {
                int valInch = Convert.ToInt32(strBuilder[0]) % 12;
                int valFeet = Convert.ToInt32(strBuilder[0]) / 12;

                // Feet are left out below 12 whole inches, so 7.25 gives "7'' 1/4".
                if (valFeet != 0) TmpValue = valFeet.ToString() + "'" + " " + valInch.ToString() + "''";
                else TmpValue = valInch.ToString() + "''";

                if (strBuilder.Length == 2) TmpValue += " " + strBuilder[1];
            }

            return TmpValue;

        }

        public static string ConvertMMtoInchFract(decimal pvalue, bool skip_rounding = false, decimal dplaces = (decimal)0.0625)
        {
            decimal newVal = pvalue;
            // Unless skip_rounding is set, the value is first snapped to the dplaces step, which
            // is sixteenths by default.
            if (skip_rounding == false)
                newVal = DecimalRound(pvalue, dplaces);

            // No need to bother with fractions in these cases.
            if (newVal == System.Math.Round(newVal, 0))
                return newVal.ToString();

            // Truncate splits 2.3125 into the whole part 2 and the fraction 0.3125.
            decimal val = System.Math.Truncate(newVal);
            decimal fraction = (newVal - val);

            uint divisor = 0;
            uint val2 = 1;
            if (fraction > 0)
            {

                // The fraction's decimal digits become the numerator over the matching power of
                // ten, and both are then divided by their GCD: 3125/10000 becomes 5/16.
                string d = fraction.ToString().Remove(0, 2);//0.12345678 = 12345678
                uint ld = (uint)d.Length;


                divisor = (uint)System.Math.Pow(10, ld);
                uint.TryParse(d, out val2);
                uint gcd = GreatestCommonDivisor(val2, divisor);

                divisor /= gcd;
                val2 /= gcd;
            }

            StringBuilder sb = new StringBuilder();
            // A zero whole part is left out, so 0.5 yields "1/2" rather than "0 1/2", while 2.3
            // with default rounding yields "2 5/16".
            if (val > 0)
            {
                sb.Append(val);
            }
            if (fraction > 0)
            {
                if (sb.Length > 0) sb.Append(" ");
                sb.Append(val2);
                sb.Append("/");
                sb.Append(divisor);
            }
            return sb.ToString();
        }

        #endregion Misure Conversion methods





    }
}
