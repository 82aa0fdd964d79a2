using System.Windows.Controls;

namespace CysaRio.View
{
    /// <summary>
    /// The rails x sashes matrix of the wizard's first step; its DataContext is the window's StartWizardViewModel.
    /// </summary>
    public partial class UCBinario : UserControl
    {
        public UCBinario()
        {
            InitializeComponent();
        }
    }
}
