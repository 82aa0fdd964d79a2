/*
 * Theme part and state numbers for drawing a window close button as normal, hot or pushed.
 */
namespace DorraLor.Core.Win32
{
    public enum WindowsContolsParts : int
    {
        WP_CLOSEBUTTON = 18,
    }

    public enum WindowsContolsStates : int
    {
        CBS_NORMAL = 1,
        CBS_HOT = 2,
        CBS_PUSHED = 3,
    }
}
