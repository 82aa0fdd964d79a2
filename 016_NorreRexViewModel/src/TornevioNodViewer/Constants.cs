/*
 * Integer codes in two groups: four NT_ values numbered 1 to 4 and two VT_ values 0 and 1. As
 * const fields their values are copied into callers at compile time.
 */
namespace NorreRex.ViewModel.TornevioNodViewer
{
    //***************************************
    // Constantes
    //***************************************
    public static class Constants
    {
        public const int NT_SIDESIDE = 1;
        public const int NT_SIDECUT = 2;
        public const int NT_CUTCUT = 3;
        public const int NT_ANGLE = 4;
        public const int VT_HOT = 0;
        public const int VT_COLD = 1;
    }
}
