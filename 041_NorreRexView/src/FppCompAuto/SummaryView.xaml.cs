/*
 * Code-behind for the summary step: the constructor writes translated strings into the header and
 * the labels for each element group and the generate and cancel buttons, and a text-changed
 * handler keeps the summary text box scrolled to its end as text is added.
 */
using System.Windows;
using System.Windows.Controls;

namespace NorreRex.View.FppCompAuto
{
    /// <summary>
    /// Interaction logic for SummaryView.xaml
    /// </summary>
    public partial class SummaryView : UserControl
    {
        public SummaryView()
        {
            InitializeComponent();
            // Keys such as RIEPILOGO_INFORMAZIONI are the same ones MainCompAuto uses for its step
            // headers, so the summary labels match the step titles.
            RIEPILOGO_INFORMAZIONI.Header = FppTranslator.FppTranslatorMsg.GetValue("RIEPILOGO_INFORMAZIONI", true);
            MONTANTE_TRAVERSO.Content = FppTranslator.FppTranslatorMsg.GetValue("MONTANTE_TRAVERSO", true);
            DISTANZIALE.Content = FppTranslator.FppTranslatorMsg.GetValue("DISTANZIALE", true);
            PRESSORE.Content = FppTranslator.FppTranslatorMsg.GetValue("PRESSORE", true);
            CARTELLINA.Content = FppTranslator.FppTranslatorMsg.GetValue("CARTELLINA", true);
            GENERAZIONE_COMPOSTI_AUTOMATICA.Content = FppTranslator.FppTranslatorMsg.GetValue("GENERAZIONE_COMPOSTI_AUTOMATICA", true);
            ANNULLA.Content = FppTranslator.FppTranslatorMsg.GetValue("ANNULLA", true);
        }


        /// <summary>
        /// Automatically scroll to the end when Text is Changed
        /// </summary>
        private void TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            ((TextBox)sender).ScrollToEnd();
        }
   
    }
}
