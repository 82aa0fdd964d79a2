/*
 * Code-behind for the PRESSORE step: the constructor sets the translated header and button labels,
 * and a key handler lets Space flip the SI_selected flag of the highlighted row in the
 * MainCompAutoViewModel supplied as DataContext.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using NorreRex.ViewModel.FppCompAuto;

namespace NorreRex.View.FppCompAuto
{
    /// <summary>
    /// Interaction logic for PressView.xaml
    /// </summary>
    public partial class PressView : UserControl
    {
        public PressView()
        {
            InitializeComponent();
            //translate
            PRESSORE_1.Header = FppTranslator.FppTranslatorMsg.GetValue("PRESSORE", true);
            ANTEPRIMA.Content = FppTranslator.FppTranslatorMsg.GetValue("ANTEPRIMA", true);
            SELEZIONA_TUTTO_1.Content = FppTranslator.FppTranslatorMsg.GetValue("SELEZIONA_TUTTO", true);
            DESELEZIONA_TUTTO_1.Content = FppTranslator.FppTranslatorMsg.GetValue("DESELEZIONA_TUTTO", true);
        }

        private void OnGridKeyUp(object sender, KeyEventArgs e)
        {
            MainCompAutoViewModel viewModel = this.DataContext as MainCompAutoViewModel;

            // The toggle runs only for the Space key and only while a row is selected; every other
            // key release passes through unhandled.
            if (viewModel.SelectedPressItem != null && e.Key == Key.Space)
            {
                viewModel.SelectedPressItem.SI_selected = !viewModel.SelectedPressItem.SI_selected;
                // Marking the release handled stops parent elements from reacting to the same
                // Space key.
                e.Handled = true;
            }
        }

    }
}
