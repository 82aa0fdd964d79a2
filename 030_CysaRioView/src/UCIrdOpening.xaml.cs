/*
 * A user control whose customise button opens a new modal DlgIrdEditor for its Orientation, which
 * defaults to 0.
 */
using System.Windows;
using System.Windows.Controls;
using CysaRio.ViewModel;
using ResourceLibrary;

namespace CysaRio.View
{
    /// <summary>
    /// Interaction logic for UCIrdOpening.xaml
    /// </summary>
    public partial class UCIrdOpening : BaseUserControl
    {
        public int Orientation { get; set; }

        public UCIrdOpening()
        {
            Orientation=0;
            InitializeComponent();
        }

        /// <summary>
        /// Each click builds a new editor. ShowDialog returns once that editor hides itself on
        /// close.
        /// </summary>
        private void btnPersonalizzaIrd_Click(object sender, RoutedEventArgs e)
        {

            DlgIrdEditor DlgIrd = new DlgIrdEditor(Orientation);
            DlgIrd.ShowDialog();

        }


    }
}
