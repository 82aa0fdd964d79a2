using BrareRel;
using Xunit;

namespace Enterprise.Tests.BrareRelTests
{
    public class FppUtilityTests
    {
        [Fact]
        public void ConvertsBetweenMillimetresPixelsAndDevicePoints()
        {
            // The device is the report graphics, at 96 dots per inch.
            Assert.Equal(96f, FppUtility.ConvertMmToPrinterResPoints(25.4f), 3);
            Assert.Equal(25.4f, FppUtility.ConvertPrinterResToMm(96f), 3);
            Assert.Equal(12.7f, FppUtility.ConvertPrinterResToMm(96f, 2f), 3);
            Assert.Equal(38, FppUtility.ConvertMmToPixels(10));
        }

        [Fact]
        public void EncodesEan13ForTheBarcodeFont()
        {
            // First digit 4 picks the L G L L G G sets for the left half; check digit 1 comes last as 'q'.
            Assert.Equal("%`@63HA|SSSYSq", FppUtility.CodificaBC("400638133393", 0));
            // Short codes are padded with zeros on the right: 000000000000 has check digit 0.
            Assert.Equal("!`00000|PPPPPp", FppUtility.CodificaBC("0", 0));
            Assert.Equal("*A-12*", FppUtility.CodificaBC("A-12", 1));
            Assert.Equal("A-12", FppUtility.CodificaBC("A-12", 2));
        }

        [Fact]
        public void JobIdInDigitsKeepsTenDigits()
        {
            // The last five characters ("00.01") go, then the dots.
            Assert.Equal("0240040065", FppUtility.ConvertOnlyDigitsId("02.4004.006500.01"));
        }

        [Fact]
        public void FormatsJobIdsAndUnpacksBevelledAngles()
        {
            using (new BrareRelIni("ID_WITHOUT_POINT=NO\r\n"))
                Assert.Equal("02.4004.00.65000100.1", FppUtility.ConvertNewId("0240040065000100199"));
            using (new BrareRelIni("ID_WITHOUT_POINT=YES\r\n"))
                Assert.Equal("02400400650001001", FppUtility.ConvertNewId("0240040065000100199"));
            Assert.Equal("short", FppUtility.ConvertNewId("short"));

            double angle = 0;
            Assert.False(FppUtility.IsBevelledAngle(45, ref angle));
            Assert.Equal(45, angle);
            // Above 360 the value packs two degree.minute pairs, DDDMMdddmm; the second one is the angle.
            Assert.True(FppUtility.IsBevelledAngle(900013530, ref angle));
            Assert.Equal(135.3, angle, 6);
        }
    }
}
