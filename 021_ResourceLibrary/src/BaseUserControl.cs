using System.Windows.Controls;

namespace ResourceLibrary
{
    /// <summary>
    /// Base of the modules' user controls.
    /// </summary>
    public class BaseUserControl : UserControl
    {
    }
}
