/*
 * Code-behind for the export window. The constructor loads the given export data into the
 * FppExportVM that is mainGrid's DataContext and sets translated captions. It also gives the view
 * model a CloseAction that closes this window, unless one was already set. Driver tooltips ask the
 * view model for a description, keyed by the checkbox text. Expanding or collapsing the drivers
 * expander grows or shrinks the window by the expander's MaxHeight.
 */
using FppTranslator;
using GalaSoft.MvvmLight.Messaging;
using System.Windows;
using System.Windows.Controls;

namespace FppArchivi.View.FppExport
{
    public partial class FppExport : Window
    {
        public FppExport(Model.FppExport.FppExportMCommonData exportData)
        {
            this.InitializeComponent();
            ((ViewModel.FppExport.FppExportVM)this.mainGrid.DataContext).LoadData(exportData);

            Title = FppTranslatorMsg.GetValue("ESPORTA_2", "");
            this.grpSelDrv.Header = FppTranslatorMsg.GetValue("DRIVER_SELEZIONATI", "");

            this.itemSelAll.Header = FppTranslatorMsg.GetValue("SELEZIONA_TUTTO", "");
            this.itemDeselAll.Header = FppTranslatorMsg.GetValue("DESELEZIONA_TUTTO", "");

            this.expanderDrivers.Header = FppTranslatorMsg.GetValue("CONFIGURAZIONE_DRIVERS", "");

            this.btnCancel.Content = FppTranslatorMsg.GetValue("ANNULLA_2", "");
            this.btnSave.Content = FppTranslatorMsg.GetValue("SALVA", "");
            this.btnDeselAll.Content = FppTranslatorMsg.GetValue("DESELEZIONA_TUTTO", "");

            this.grpWorkCenter.Header = FppTranslatorMsg.GetValue("CENTRI_DI_LAVORO", "");
            this.btnConfigurator.Content = FppTranslatorMsg.GetValue("APRI_CONFIGURATORE", "");
            this.btnExport.Content = FppTranslatorMsg.GetValue("ESPORTA_2", "");
            this.btnExportCancel.Content = FppTranslatorMsg.GetValue("ANNULLA_2", "");
            this.chbLockModJob.Content = FppTranslatorMsg.GetValue("BLOCCA_MODIFICA_COMMESSA_DOPO_ESPORTAZIO", "");
            ViewModel.FppExport.FppExportVM vm = mainGrid.DataContext as ViewModel.FppExport.FppExportVM;
            // An existing CloseAction is kept. Otherwise the view model closes this window through
            // the assigned lambda.
            if (vm.CloseAction == null)
            {
                vm.CloseAction = () => { this.Close(); };
            }
        }

        private void CheckBox_ToolTipOpening(object sender, ToolTipEventArgs e)
        {
            // The checkbox content is the driver's name, the key passed to LoadDriverDescription
            // before the tooltip shows.
            CheckBox driverCheckBox = (CheckBox)sender;
            (mainGrid.DataContext as ViewModel.FppExport.FppExportVM).LoadDriverDescription(driverCheckBox.Content.ToString());
        }

        private void btnExportCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Adding and subtracting the same MaxHeight makes expand then collapse return to the
        /// starting height; for example, 400 + 200 gives 600, and collapsing goes back to 400.
        /// </summary>
        private void expanderDrivers_IsExpandedChanged(object sender, C1.WPF.PropertyChangedEventArgs<bool> e)
        {
            var expander = (C1.WPF.Extended.C1Expander)sender;
            if (expander.IsExpanded)
            {
                this.Height= this.Height + expander.MaxHeight;
            }
            else
            {
                this.Height = this.Height - expander.MaxHeight;
            }
        }
    }
}
