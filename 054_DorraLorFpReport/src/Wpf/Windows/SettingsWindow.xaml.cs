/*
 * Hosts two settings panels that the radio buttons switch between. Each panel is created on its
 * first selection and added to mainStkPnl, and is afterwards only shown or collapsed, with
 * _currentUIELement tracking the visible one. OK commits the classes panel when it reports
 * changes, then closes.
 */
using System.Data;
using System.Windows;
using System.Windows.Controls;
using DorraLor.FpReport.Config;
using DorraLor.FpReport.Wpf.CC;
using DorraLor.FpReport.Wpf.VisualSettings;

namespace DorraLor.FpReport.Wpf.Windows
{
    /// <summary>
    /// Interaction logic for SettingsWindow.xaml
    /// </summary>
    public partial class SettingsWindow : Window
    {
        private const int _Zorder = 100;
        private SettingsClassesUC settingCalsses;
        private VisualConfigUC visualConfig;
        /// <summary>
        /// The panel shown now; it is collapsed when another radio button is picked, so only one
        /// panel is visible at a time.
        /// </summary>
        private UIElement _currentUIELement;
        public SettingsWindow()
        {
            InitializeComponent();
            // CAMBIO NOME CAMPI
            rdbClassiStampabile.Content = FppTranslator.FppTranslatorMsg.GetValue("CLASSI", "");
            rdbPageVisualOpt.Content = FppTranslator.FppTranslatorMsg.GetValue("VISUAL_OPTIONS", "");
            btnOk.Content = FppTranslator.FppTranslatorMsg.GetValue("IDL_OK", "");
            btnClose.Content = FppTranslator.FppTranslatorMsg.GetValue("CHIUDI", "");
        }

        private void rdbClassiStampabile_Checked(object sender, RoutedEventArgs e)
        {
            // Created once and kept, so its unsaved edits survive switching to the other panel and
            // back.
            if (settingCalsses == null)
            {
                settingCalsses = new SettingsClassesUC();
                mainStkPnl.Children.Add(settingCalsses);
            }
            if (_currentUIELement != null)
            {
                _currentUIELement.Visibility = System.Windows.Visibility.Collapsed;
            }
            settingCalsses.Visibility = Visibility.Visible;
            _currentUIELement = settingCalsses;
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            // Commit runs only when IsChanged is set, and the window closes either way.
            if (settingCalsses.IsChanged)
            {
                settingCalsses.Commit();
            }
            this.Close();
        }

        private void rdbPageVisualOpt_Checked(object sender, RoutedEventArgs e)
        {
            if (visualConfig == null)
            {
                visualConfig = new VisualConfigUC();
                mainStkPnl.Children.Add(visualConfig);
            }
            _currentUIELement.Visibility = System.Windows.Visibility.Collapsed;
            visualConfig.Visibility = Visibility.Visible;
            _currentUIELement = visualConfig;
        }
    }
}
