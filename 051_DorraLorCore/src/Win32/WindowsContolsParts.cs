/*
 * Visual-style part and state numbers for drawing a window's close button.
 */
namespace DorraLor.Core.Win32
{
  #region WindowsContolsParts
  public enum WindowsContolsParts : int
  {
    WP_CLOSEBUTTON = 18
  }
  public enum WindowsContolsStates : int
  {
    CBS_NORMAL = 1,
    CBS_HOT = 2,
    CBS_PUSHED = 3
  }
  #endregion
}
