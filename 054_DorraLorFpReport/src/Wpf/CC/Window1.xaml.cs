/*
 * Window whose check boxes show or hide the CircularProgressBar named by each box's Tag.
 */
using System.Windows;
using System.Windows.Controls;
using DorraLor.FpPro.Dal_m;

namespace DorraLor.FpReport.Wpf.CC
{
    /// <summary>
    /// Interaction logic for Window1.xaml
    /// </summary>

    public partial class Window1 : Window
    {
        public Window1()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The Tag must hold the name of a CircularProgressBar in this window. A missing Tag throws
        /// NullReferenceException, and an unknown name does nothing.
        /// </summary>
        private void CheckBox_Checked(object sender, RoutedEventArgs e)
        {
            CircularProgressBar pBar = this.FindName((sender as FrameworkElement).Tag.ToString()) as CircularProgressBar;
            if (pBar != null)
                pBar.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Uses Hidden rather than Collapsed, so the bar keeps its layout space while invisible.
        /// </summary>
        private void CheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            CircularProgressBar pBar = this.FindName((sender as FrameworkElement).Tag.ToString()) as CircularProgressBar;
            if (pBar != null)
                pBar.Visibility = Visibility.Hidden;
        }
    }
}
