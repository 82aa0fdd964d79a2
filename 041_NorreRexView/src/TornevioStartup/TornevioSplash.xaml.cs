/*
 * Shows a splash window that loads "splash.png" from a given root folder if the file exists. The
 * window closes itself about four seconds after its content is first rendered, or at once when the
 * image is clicked. The timer runs as a background task, and the close is marshalled back to the
 * window's dispatcher.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Threading;
using System.Threading.Tasks;
using System.IO;
namespace NorreRex.View.TornevioStartup
{
    /// <summary>
    /// Logica di interazione per TornevioSplash.xaml
    /// </summary>
    /// 
    public partial class TornevioSplash : Window
    {
        private string m_rootPathAndSplashFileName;
        private CancellationTokenSource tokenSource;
        private CancellationToken ctoken;
        public TornevioSplash(string rootPath)
        {
            // For example, rootPath "C:\App" gives "C:\App\splash.png". The rootPath is expected
            // without a trailing backslash.
            m_rootPathAndSplashFileName = rootPath + "\\splash.png";
            tokenSource = new CancellationTokenSource();
            ctoken = tokenSource.Token;
            InitializeComponent();
        }

        /// <summary>
        /// Cancels the token and closes at once. The token can only stop the timer task if it has
        /// not started yet.
        /// </summary>
        private void Image_MouseDown(object sender, MouseButtonEventArgs e)
        {
            tokenSource.Cancel();
            this.Close();
        }

        private void Window_ContentRendered(object sender, EventArgs e)
        {
            // ContentRendered fires after the first render, so the four seconds count from when
            // the splash is visible.
            Task starter = Task.Factory.StartNew(() =>
            {
                System.Threading.Thread.Sleep(4000);
                // The task runs off the UI thread, so the close has to go through the Dispatcher.
                this.Dispatcher.Invoke(new Action(() => { CloseSplash(); }));
            }, ctoken); 
        }

        private void CloseSplash()
        {
            this.Close();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // If the file is missing, Logo keeps whatever source the XAML gives it.
            if (File.Exists(m_rootPathAndSplashFileName))
            {
                ImageSource ii = new BitmapImage(new Uri(@"file:///" + m_rootPathAndSplashFileName));
                Logo.Source=ii;
            }

        }

    }
}
