/*
 * Builds a settings panel of checkboxes and two radio buttons whose labels come from the
 * translation table and whose checked states are read from and written to ConfigRead under the
 * RENDERDCOUMENTCE section, plus a combo box of languages found on disk. Each option pairs an
 * Initialized handler that restores its stored state with a Click handler that stores the new
 * state under the same key, so the key strings must match within each pair. The language panel is
 * shown or collapsed by the ChooseCeLang setting, and Init fills the combo box from the file
 * extensions in the DocCe folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using DorraLor.Core.FPPro;
using DorraLor.FpReport.Config;
using System.Windows.Documents;


namespace DorraLor.FpReport.Wpf.CC
{
    /// <summary>
    /// Interaction logic for MainMenuDocCE.xaml
    /// </summary>
    public partial class MainMenuDocCE : System.Windows.Controls.UserControl
    {
        public MainMenuDocCE()
        {
            InitializeComponent();
            this.chDocAccompagnamento.Content = FppTranslator.FppTranslatorMsg.GetValue("DOC_ACCOMPAGNAMENTO", "");
            this.rdbDocCEVoce.Content = FppTranslator.FppTranslatorMsg.GetValue("VOCE_LABEL", "");
            this.rdbDocCEStruttura.Content = FppTranslator.FppTranslatorMsg.GetValue("STRUTTURA", "");
            this.chEticMinima.Content = FppTranslator.FppTranslatorMsg.GetValue("ETIC_MINIMA", "");
            this.chDicPrestazione.Content = FppTranslator.FppTranslatorMsg.GetValue("DIC_PRESTAZIONE", "");
            this.chIstrUsoMan.Content = FppTranslator.FppTranslatorMsg.GetValue("ISTR_USO_MANUTENZIONE", "");
            this.chMatricole.Content = FppTranslator.FppTranslatorMsg.GetValue("MATRICOLE", "");
            this.chDicAssSostPer.Content = FppTranslator.FppTranslatorMsg.GetValue("DIC_ASSENZA_SOST_PER", "");
            this.lblRefDocCE.Content =FppTranslator.FppTranslatorMsg.GetValue("RIFERIMENTO", "");
            this.lblLangDocCE.Content = FppTranslator.FppTranslatorMsg.GetValue("ID_LINGUA", "");
            // Visibility is decided once at construction, so a later change to ChooseCeLang does
            // not affect an existing control.
            if (FPDbIni.CertificatiCE.ChooseCeLang){
                this.pnlLanguage.Visibility = Visibility.Visible;
            }else{
                this.pnlLanguage.Visibility = Visibility.Collapsed;
            }

        }

        /// <summary>
        /// Has an event-handler signature so it can be attached to an event; the combo box stays
        /// empty until it is called.
        /// </summary>
        public void Init(object sender, EventArgs e)
        {
            LoadLanguages();
        }

      
        private void LoadLanguages()
        {
            //Cerca i file nella cartella DocCE e popola la combobox con le lingue
            List<string> lst = new List<string>();
            DirectoryInfo ddrInfo = new DirectoryInfo(FPProIni.System.DocCePath);
            // Each distinct extension is taken as a language code: files a.it, b.IT, c.en and
            // d.rtf yield IT then EN, in the order GetFiles returns them, since ToUpper makes the
            // check case-insensitive and RTF files are skipped.
            foreach (FileInfo currFile in ddrInfo.GetFiles())
            {
                string ext = currFile.Extension.ToUpper().TrimStart('.');
                // lst mirrors the combo box items to detect duplicates; being local, it only
                // guards against repeats within one call.
                if (!lst.Contains(ext) && ext != "RTF")
                {
                    lst.Add(ext);
                    this.cmboxLanguageDocCE.Items.Add(ext);
                }
            }
            //Al termine del popolamento imposta la prima lingua quale voce di default
            this.cmboxLanguageDocCE.SelectedIndex = 0;

        }

        private void chDocAccompagnamento_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // OriginalSource is the toggle that raised Click, and its nullable IsChecked is cast
            // to bool, so it must hold a value here; the other checkbox Click handlers follow the
            // same pattern.
            ConfigRead.SetIsCheckItems("RENDERDCOUMENTCE", "CheckDocAccompagnamento", (bool)((System.Windows.Controls.Primitives.ToggleButton)(e.OriginalSource)).IsChecked);
        }

        private void chDocAccompagnamento_Initialized(object sender, EventArgs e)
        {
            // Runs when the checkbox finishes initializing and restores the value stored by
            // chDocAccompagnamento_Click under the same key.
            this.chDocAccompagnamento.IsChecked = ConfigRead.GetIsCheckItems("RENDERDCOUMENTCE", "CheckDocAccompagnamento");
        }

        private void rdbDocCEVoce_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Both keys are written so that only one of CheckDocCEVoce and CheckDocCEStruttura is
            // stored as true, keeping the two Initialized handlers, which read their keys
            // separately, consistent on the next load.
            ConfigRead.SetIsCheckItems("RENDERDCOUMENTCE", "CheckDocCEVoce", true);
            ConfigRead.SetIsCheckItems("RENDERDCOUMENTCE", "CheckDocCEStruttura", false);

        }
        private void rdbDocCEVoce_Initialized(object sender, EventArgs e)
        {
            this.rdbDocCEVoce.IsChecked = ConfigRead.GetIsCheckItems("RENDERDCOUMENTCE", "CheckDocCEVoce");
        }
  
        private void rdbDocCEStruttura_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Mirror of rdbDocCEVoce_Click with the two values swapped.
            ConfigRead.SetIsCheckItems("RENDERDCOUMENTCE", "CheckDocCEStruttura", true);
            ConfigRead.SetIsCheckItems("RENDERDCOUMENTCE", "CheckDocCEVoce", false);

        }
        private void rdbDocCEStruttura_Initialized(object sender, EventArgs e)
        {
            this.rdbDocCEStruttura.IsChecked = ConfigRead.GetIsCheckItems("RENDERDCOUMENTCE", "CheckDocCEStruttura");
        }

        private void chEticMinima_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            ConfigRead.SetIsCheckItems("RENDERDCOUMENTCE", "CheckEticMinima", (bool)((System.Windows.Controls.Primitives.ToggleButton)(e.OriginalSource)).IsChecked);
        }
        private void chEticMinima_Initialized(object sender, EventArgs e)
        {
            this.chEticMinima.IsChecked = ConfigRead.GetIsCheckItems("RENDERDCOUMENTCE", "CheckEticMinima");
        }

        private void chDicPrestazione_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            ConfigRead.SetIsCheckItems("RENDERDCOUMENTCE", "CheckDicPrestazione", (bool)((System.Windows.Controls.Primitives.ToggleButton)(e.OriginalSource)).IsChecked);
        }
        private void chDicPrestazione_Initialized(object sender, EventArgs e)
        {
            this.chDicPrestazione.IsChecked = ConfigRead.GetIsCheckItems("RENDERDCOUMENTCE", "CheckDicPrestazione");
        }

        private void chIstrUsoMan_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            ConfigRead.SetIsCheckItems("RENDERDCOUMENTCE", "CheckIstrUsoMan", (bool)((System.Windows.Controls.Primitives.ToggleButton)(e.OriginalSource)).IsChecked);
        }
        private void chIstrUsoMan_Initialized(object sender, EventArgs e)
        {
            this.chIstrUsoMan.IsChecked = ConfigRead.GetIsCheckItems("RENDERDCOUMENTCE", "CheckIstrUsoMan");
        }
   
        private void chMatricole_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            ConfigRead.SetIsCheckItems("RENDERDCOUMENTCE", "CheckMatricole", (bool)((System.Windows.Controls.Primitives.ToggleButton)(e.OriginalSource)).IsChecked);
        }
        private void chMatricole_Initialized(object sender, EventArgs e)
        {
            this.chMatricole.IsChecked = ConfigRead.GetIsCheckItems("RENDERDCOUMENTCE", "CheckMatricole");
        }
     
        private void chDicAssSostPer_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Stores under CheckDicAssSostPer, the key that chDicAssSostPer_Initialized reads
            // back.
            ConfigRead.SetIsCheckItems("RENDERDCOUMENTCE", "CheckDicAssSostPer", (bool)((System.Windows.Controls.Primitives.ToggleButton)(e.OriginalSource)).IsChecked);

        }
 
        private void chDicAssSostPer_Initialized(object sender, EventArgs e)
        {
            this.chDicAssSostPer.IsChecked = ConfigRead.GetIsCheckItems("RENDERDCOUMENTCE", "CheckDicAssSostPer");
        }
     
       
      


        private void cmboxLanguageDocCE_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            
        }

    }
}
