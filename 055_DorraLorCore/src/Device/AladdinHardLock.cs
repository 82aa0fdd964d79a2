using System.Runtime.InteropServices;

namespace DorraLor.Core.Device
{
    /// <summary>
    /// Thin wrappers over the native FppDbUtils.dll that report whether the hardware dongle and its
    /// driver are present and which edition the licence allows.
    /// </summary>
    public static class AladdinHardLock
    {

        #region FPPRO

        /// <summary>
        /// The numbers are returned by the native library, so they must not be renumbered; 17 has
        /// no member.
        /// </summary>
        public enum FPProVersion : int
        {
            None = 0,
            Light = 1,
            LightPlus = 2,
            Standard = 3,
            StandardPlus = 4,
            StandardNetwork = 5,
            Full = 6,
            FullPlus = 7,
            FullNetwork = 8,
            Belvora = 9,
            StandardExtended = 10,
            FullExtended = 11,
            Start = 12,
            StartPlus = 13,
            Enterprise = 14,
            EnterprisePlus = 15,
            EnterpriseNetwork = 16,
            FpProGS = 18
        }

        private const int _fpproVersionMinValue = 0;
        /// <summary>
        /// This must be kept equal to the highest enum value, or valid editions will read as None.
        /// </summary>
        private const int _fpproVersionMaxValue = 18;

        //Test if the assembly exists (don't check if it is loaded)
        public static bool TestFPAssembly()
        {
            // The same native call returns a status code, and each wrapper tests it for a
            // different value: 1 here, 2 for the driver and 3 for the dongle.
            return (FppDBUtils.TestFPAssembly() == 1);
        }

        public static bool TestFPAssemblyDriver()
        {
            return (FppDBUtils.TestFPAssembly() == 2);
        }

        //Test the type of FPPRO license, insert a pak with the namefull max 8 chars
        //in the same directory of fppdbutils.dll
        public static FPProVersion TestFPPro()
        {
            int value = FppDBUtils.TestFPPro();
            // Out-of-range codes map to None instead of becoming an undefined enum value; 17 falls
            // inside the range and is cast without a check.
            if (value < _fpproVersionMinValue | value > _fpproVersionMaxValue)
            {
                return FPProVersion.None;
            }
            return (FPProVersion)value;
        }

        //Clear the internal static reference to the db connection (if the package pak file was chenged while the application 
        //is running, for example using the Belvora 320, etc.
        public static void Release()
        {
            // After this call the next check reads the package file again instead of using the
            // cached connection.
            FppDBUtils.Release();
        }

        #endregion

        #region TestQualityRelease

        /// <summary>
        /// Verifica se c'è il dongle Aladdin
        /// </summary>
        /// <returns>
        /// true se esistono driver e dongle
        /// </returns>
        /// <remarks></remarks>
        public static bool TestQualityRelease()
        {
            // Only status 3 means both the driver and the dongle are present; every other code, 1
            // and 2 included, returns false.
            if ((FppDBUtils.TestFPAssembly() == 3))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        #endregion




        /// <summary>
        /// The entry point names are those exported by the native library, and the C# names only
        /// alias them.
        /// </summary>
        private static class FppDBUtils
        {
            #region FpProPak

            [DllImport("FppDbUtils.dll", EntryPoint = "cd3")]
            public static extern int TestFPAssembly();

            [DllImport("FppDbUtils.dll", EntryPoint = "dc")]
            public static extern void Release();

            [DllImport("FppDbUtils.dll", EntryPoint = "cd5")]
            public static extern int TestFPPro();

            #endregion
        }
    }
}
