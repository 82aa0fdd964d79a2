/*
 * Public static fields that hold shared string tokens and integer codes, with nothing here
 * computing or linking them.
 */
namespace NorreRex.ViewModel.TornevioCompAuto
{
    static public class GenericConstants
    {
        /// <summary>
        /// Each token string equals its own field name, so the two tokens differ.
        /// </summary>
        static public string MessengerToken_MainViewCompAuto = "MessengerToken_MainViewCompAuto";
        static public string MessengerToken_MainViewModelCompAuto = "MessengerToken_MainViewModelCompAuto";

        /// <summary>
        /// The type codes run from 1 to 4 with no zero.
        /// </summary>
        static public int MONT_TYPE = 1;
        static public int DIST_TYPE = 2;
        static public int PRES_TYPE = 3;
        static public int CART_TYPE = 4;

        static public string DIST_TYPE_STD = "DISTANZIALE_STANDARD";
        static public string DIST_TYPE_SPACE = "DISTANZIALE_SPAZIO";

        /// <summary>
        /// These codes run from -1 to 3, which overlaps the type codes above at 1 to 3.
        /// </summary>
        static public int MISSING_CMP_NOPOINTS = -1;
        static public int MISSING_CMP_MNTTRV = 0;
        static public int MISSING_CMP_DIST = 1;
        static public int MISSING_CMP_PRESS = 2;
        static public int MISSING_CMP_CART = 3;
    }
}
