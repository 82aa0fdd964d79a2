/*
 * Code-behind for the DISTANZIALE step: the constructor fills the labels with translated strings,
 * a key handler lets Space toggle the selection of the highlighted grid row in the
 * MainCompAutoViewModel taken from DataContext, and a preview handler lets only digits, dots and
 * minus signs be typed.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Text.RegularExpressions;
using NorreRex.ViewModel.FppCompAuto;
using NorreRex.Model.FppCompAuto;

namespace NorreRex.View.FppCompAuto
{
    /// <summary>
    /// Interaction logic for DistView.xaml
    /// </summary>
    public partial class DistView : UserControl
    {
        public DistView()
        {
            InitializeComponent();
            //translate
            DISTANZIALE_1.Content = FppTranslator.FppTranslatorMsg.GetValue("DISTANZIALE", true);
            ANTEPRIMA.Content = FppTranslator.FppTranslatorMsg.GetValue("ANTEPRIMA", true);
            IMPOSTAZIONE_INTERVALLO_NO_DIST.Content = FppTranslator.FppTranslatorMsg.GetValue("IMPOSTAZIONE_INTERVALLO_NO_DIST", true);
            SELEZIONA_TUTTO_1.Content = FppTranslator.FppTranslatorMsg.GetValue("SELEZIONA_TUTTO", true);
            DESELEZIONA_TUTTO_1.Content = FppTranslator.FppTranslatorMsg.GetValue("DESELEZIONA_TUTTO", true);
        }

        private void OnGridKeyUp(object sender, KeyEventArgs e)
        {
            MainCompAutoViewModel viewModel = this.DataContext as MainCompAutoViewModel;

            // Nothing happens when no row is selected or another key was released; marking the
            // event handled keeps the Space release from bubbling further up the tree.
            if (viewModel.SelectedDistItem != null && e.Key == Key.Space)
            {
                viewModel.SelectedDistItem.SI_selected = !viewModel.SelectedDistItem.SI_selected;
                e.Handled = true;
            }
        }

        private void PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Setting Handled to true cancels the typed text, so "12.5" or "-3" goes through while
            // "1a" is refused as a whole because the regex finds "a".
            e.Handled = !IsTextAllowed(e.Text); 
        }

        private static bool IsTextAllowed(string text)
        {
            // The negated class matches any run of characters other than digits, '.' and '-'; only
            // the character set is checked, so "1.-2" passes, and empty text has no match and is
            // allowed.
            Regex regex = new Regex("[^0-9.-]+"); //regex that matches disallowed text
            return !regex.IsMatch(text);
        }
    }
}
