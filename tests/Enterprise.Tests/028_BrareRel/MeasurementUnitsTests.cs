/*
 * Checks how MeasurementUnits formats distances, masses and areas under a metric and an imperial
 * setting, and how it writes inches as fractions. ReadSetting writes an ini through BrareRelIni
 * and re-runs the static initializer, so the process-wide DistanceUnit and MassUnit follow that
 * setting. Each test switches CurrentCulture to invariant, so that '.' is the decimal mark, and
 * restores it in finally. The first test leaves the setting metric when it ends.
 */
using System.Globalization;
using BrareRel;
using Xunit;

namespace Enterprise.Tests.BrareRelTests
{
    public class MeasurementUnitsTests
    {
        /// <summary>
        /// The system is read from GENERAL/MEASUREMENT_UNIT once per process, in the type initializer;
        /// the test runs it again under each setting.
        /// </summary>
        private static void ReadSetting(string unit)
        {
            // The ini has to exist while the initializer reads it; it is deleted once the block
            // ends.
            using (new BrareRelIni("MEASUREMENT_UNIT=" + unit + "\r\n"))
                typeof(MeasurementUnits).TypeInitializer.Invoke(null, null);
        }

        [Fact]
        public void FormatsInImperialUnitsUnlessTheSettingIsMM()
        {
            // The culture is process-wide state, so it is saved here and restored whatever the
            // assertions do.
            CultureInfo culture = CultureInfo.CurrentCulture;
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            try
            {
                ReadSetting("mm");                                               // only "MM" means metric
                Assert.Equal(DistanceUnitType.Foot, MeasurementUnits.DistanceUnit);
                Assert.Equal(MassUnitType.Pound, MeasurementUnits.MassUnit);
                // 1000 mm is 39.37 inches when the second argument is true, and 3.281 feet by
                // default.
                Assert.Equal("39.37", MeasurementUnits.FormatDistance(1000, true));
                // The extra flags turn 39.37 into the whole number 40.
                Assert.Equal("40", MeasurementUnits.FormatDistance(1000, true, false, -1, -1, false, true));
                Assert.Equal("3.281", MeasurementUnits.FormatDistance(1000));
                // 10 kg is 22.05 lb, and 1000000 mm², which is 1 m², is 10.76 sq ft.
                Assert.Equal("22.05", MeasurementUnits.FormatMass(10));
                Assert.Equal("10.76", MeasurementUnits.FormatArea(1000000, false));

                ReadSetting("MM");
                Assert.Equal(DistanceUnitType.Meter, MeasurementUnits.DistanceUnit);
                Assert.Equal(MassUnitType.Kg, MeasurementUnits.MassUnit);
                // 1234.56 mm is shown as 1.23 m by default, and as 1234.6 mm when the second
                // argument is true.
                Assert.Equal("1.23", MeasurementUnits.FormatDistance(1234.56));
                Assert.Equal("2", MeasurementUnits.FormatDistance(1234.56, false, false, -1, -1, true));
                Assert.Equal("1234.6", MeasurementUnits.FormatDistance(1234.56, true));
                Assert.Equal("0.2", MeasurementUnits.FormatDistance(0.25, true));     // to even by default
                Assert.Equal("0.3", MeasurementUnits.FormatDistance(0.25, true, false, 1)); // away from zero with digits
                // With one digit asked for, 10.499 is rounded to 10.5.
                Assert.Equal("10.5", MeasurementUnits.FormatMass(10.499, false, 1));
                // 2500000 mm² is 2.5 m².
                Assert.Equal("2.5", MeasurementUnits.FormatArea(2500000, false));
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }
        }

        [Fact]
        public void WritesInchesAsFractionsAndFeet()
        {
            CultureInfo culture = CultureInfo.CurrentCulture;
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            try
            {
                Assert.Equal("2 9/16", MeasurementUnits.ConvertMMtoInchFract(2.56m));   // to the nearest 1/16
                Assert.Equal("1/2", MeasurementUnits.ConvertMMtoInchFract(0.5m));
                Assert.Equal("3", MeasurementUnits.ConvertMMtoInchFract(3.01m));
                // 30.5 inches splits into 2 feet and 6.5 inches, and the half is written as a
                // fraction.
                Assert.Equal("2' 6'' 1/2", MeasurementUnits.ConvertInchDotToFeetAndInchFract(30.5m));
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }
        }
    }
}
