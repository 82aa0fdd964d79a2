/*
 * Code-behind for the result review step: after InitializeComponent it writes translated strings
 * into the grid column headers, buttons and the incomplete-elements title, and it lets the Space
 * key flip the SI_selected flag of the composed element currently highlighted in the
 * MainCompAutoViewModel that serves as DataContext.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using NorreRex.ViewModel.FppCompAuto;

namespace NorreRex.View.FppCompAuto
{
    /// <summary>
    /// Interaction logic for FinalReview.xaml
    /// </summary>
    public partial class FinalReView : UserControl
    {
        public FinalReView()
        {
            InitializeComponent();
            ID_RISULTATO.Header = FppTranslator.FppTranslatorMsg.GetValue("ID_RISULTATO", true);
            DELETE_ELEMENTS_BUTTON.Content = FppTranslator.FppTranslatorMsg.GetValue("CANCELLA_ELEMENTI", true);
            ANTEPRIMA.Content = FppTranslator.FppTranslatorMsg.GetValue("ANTEPRIMA", true);
            PLEASE_CHECK_PROFILE_CONTACT_POINTS.Content = FppTranslator.FppTranslatorMsg.GetValue("PLEASE_CHECK_PROFILE_CONTACT_POINTS", true);
            MISSING_CONTACT_BUTTON.Content = FppTranslator.FppTranslatorMsg.GetValue("SHOW_INCOMPLETE_ELEMENTS", true);
            SHOW_CREATED.Content = FppTranslator.FppTranslatorMsg.GetValue("SHOW_GENERATED_ELEM", true);

            MissingItemTitle.Text = FppTranslator.FppTranslatorMsg.GetValue("INCOMPLETE_ELEMENTS", true);
            CodeName.Header = FppTranslator.FppTranslatorMsg.GetValue("CODICE_PEZZO", true);
            MissingPointName.Header = FppTranslator.FppTranslatorMsg.GetValue("PUNTI_DI_AGGANCIO", true);
        }

        /// <summary>
        /// The view model comes from DataContext; when no composed element is selected, or a key
        /// other than Space was released, the handler does nothing.
        /// </summary>
        private void OnGridKeyUp(object sender, KeyEventArgs e)
        {
            MainCompAutoViewModel viewModel = this.DataContext as MainCompAutoViewModel;

            if (viewModel.SelectedComposedElementsItem != null && e.Key == Key.Space)
            {
                viewModel.SelectedComposedElementsItem.SI_selected = !viewModel.SelectedComposedElementsItem.SI_selected;
                // Marking the event handled stops the Space key release from bubbling to parent
                // elements once the flag has been toggled.
                e.Handled = true;
            }
        }

    }
}
