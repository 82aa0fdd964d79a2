/*
 * Code-behind for the MONTANTE_TRAVERSO step: the constructor fills the group header and buttons
 * with translated text, and releasing Space toggles the SI_selected flag of the row currently
 * selected in the MainCompAutoViewModel held in DataContext.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using NorreRex.ViewModel.FppCompAuto;

namespace NorreRex.View.FppCompAuto
{
    /// <summary>
    /// Interaction logic for MntTrvView.xaml
    /// </summary>
    public partial class MntTrvView : UserControl
    {
        public MntTrvView()
        {
            InitializeComponent();
            //translate
            MONTANTE_TRAVERSO_1.Header = FppTranslator.FppTranslatorMsg.GetValue("MONTANTE_TRAVERSO", true);
            ANTEPRIMA.Content = FppTranslator.FppTranslatorMsg.GetValue("ANTEPRIMA", true);
            SELEZIONA_TUTTO_1.Content = FppTranslator.FppTranslatorMsg.GetValue("SELEZIONA_TUTTO", true);
            DESELEZIONA_TUTTO_1.Content = FppTranslator.FppTranslatorMsg.GetValue("DESELEZIONA_TUTTO", true);
        }

        private void OnGridKeyUp(object sender, KeyEventArgs e)
        {
            MainCompAutoViewModel viewModel = this.DataContext as MainCompAutoViewModel;

            // With no selected row, or any key other than Space, the event is left untouched so
            // other handlers still receive it.
            if (viewModel.SelectedMntTrvItem != null && e.Key == Key.Space)
            {
                viewModel.SelectedMntTrvItem.SI_selected = !viewModel.SelectedMntTrvItem.SI_selected;
                // Handling the event keeps the Space release from bubbling on after the flag has
                // been flipped.
                e.Handled = true;
            }
        }
    }
}
