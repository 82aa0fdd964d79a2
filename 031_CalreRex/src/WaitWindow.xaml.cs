using C1.WPF;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Threading;

namespace CalreRex
{
    /// <summary>
    /// Interaction logic for WaitWindow.xaml
    /// </summary>
    public partial class WaitWindow : Window
    {
        public WaitWindow()
        {
            InitializeComponent();
            WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen;
        }
        
        /// <summary>
        /// Show comes first so that the window exists before its content is replaced.
        /// </summary>
        public void ShowWait(string message)
        {
            this.Show();
            this.ShowProgressIndicator(message);
        }

        /// <summary>
        /// The indicator fills the window at the window's current Width and Height. A window
        /// without a set size leaves these as NaN.
        /// </summary>
        public void ShowProgressIndicator(string msg)
        {
            StackPanel sp = new StackPanel();
            
            C1ProgressIndicator pi = new C1ProgressIndicator();
            pi.Header = msg;
            pi.HeaderFontSize = 14.0;

            pi.Foreground = new SolidColorBrush(Colors.Green);

            // set the control size
            pi.Height = this.Height;
            pi.Width = this.Width;

            sp.Children.Add(pi);
            sp.Background = new SolidColorBrush(Colors.LightBlue);

            // set the control size
            sp.Height = this.Height;
            sp.Width = this.Width;
            sp.HorizontalAlignment = HorizontalAlignment.Center;
            sp.VerticalAlignment = VerticalAlignment.Center;

            // show the progress indicator before the wait
            this.Content = sp;

            // The activation is queued through the dispatcher from another thread, so it runs only
            // after this method returns. This happens after the IsActive = false below, so the
            // indicator ends up active.
            Thread newWindowThread = new Thread(new ThreadStart(() =>
            {
                // we are out of the thread dispatcher loop, ask to Activate Progress
                this.Dispatcher.BeginInvoke(new Action(() =>
                {

                    //the progress bar is activated
                    pi.IsActive = true;
                }));
            }));

            newWindowThread.Start();
            // ...and finally we set the indicator not active.
            

            pi.IsActive = false;
        }
    }
}
