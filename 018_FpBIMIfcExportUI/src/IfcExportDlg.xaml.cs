/*
 * Shows a WPF dialog that lists job names read from the database and lets the user export the
 * selected job or open its file in a viewer window. The constructor starts logging, sets the
 * translated labels, then calls LoadJobs, which initializes QueryHandler before reading the names.
 * Both button handlers then query the same QueryHandler using the selected job name. Every failure
 * is caught and only logged.
 */
using DorraLor.Core.FPPro;
using DorraLor.FpPro.Dal_m;
using FppLogManager;
using FppTranslator;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;

namespace FpBIM.IfcExportUI
{
    /// <summary>
    /// Logica di interazione per IfcExportDlg.xaml
    /// </summary>
    public partial class IfcExportDlg : Window
    {
        private const string LOG_FILE = "IfcExportUI";
        /// <summary>
        /// Filled once by LoadJobs and shown through viewSource rather than bound directly.
        /// </summary>
        public ObservableCollection<string> listJobs = new ObservableCollection<string>();
        System.Windows.Data.CollectionViewSource viewSource = new System.Windows.Data.CollectionViewSource();

        public IfcExportDlg()
        {
            // Runs before LoadJobs so that exceptions during loading can already be logged.
            LogManager.InitLog(LOG_FILE);

            InitializeComponent();
            this.colName.Header = FppTranslatorMsg.GetValue("ESPORTAZIONE_COMMESSA", "");
            this.btnExport.Content = FppTranslatorMsg.GetValue("ESPORTA_2", "");
            LoadJobs();
        }

        private void LoadJobs()
        {
            try
            {
                // Inizializzo la QueryHandler
                string sqlConnString = FPPDbConnIni.FPPro.ConnectionString;
                // When the configured database type is MySQL, its connection string replaces the
                // default one.
                if (FPProIni.System.DbType == (int)ConfigHelper.DBType.DB_MYSQL)
                    sqlConnString = FPPDbConnIni.FPProMySql.ConnectionString;
                // Must run before any QueryHandler query, including the ones in both button
                // handlers.
                QueryHandler.InitQueryHandler(sqlConnString, FPProIni.System.MdbPath, FPProIni.System.DbType, FPProIni.System.SQLPath);

                // Carico l'elenco con i nomi delle commesse
                List<string> nomiCommesse = QueryHandler.GetJobNameExpIFC();
                // Items are appended without clearing, which works because LoadJobs is called only
                // from the constructor.
                foreach (var item in nomiCommesse)
                    listJobs.Add(item);
                //popolo la lista
                this.viewSource.Source = listJobs;
                this.lvJobs.ItemsSource = viewSource.View;
            }
            catch (Exception ex)
            {
                LogManager.WriteLogException("FpBIM.IfcExportUI: LoadJobs EXCEPTION - " + ex.Message);
            }
        }

        /// <summary>
        /// With no selection, SelectedItem is null, so ToString throws; the catch logs it and no
        /// export runs.
        /// </summary>
        private void btnExport_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Ottengo il nome della commessa di cui effettuare l'export
                string jobName = this.lvJobs.SelectedItem.ToString();
                // Cambio il cursore
                System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
                // Avvio l'esportazione
                var exporter = new IfcExport.IfcExport(jobName);
                exporter.ExportData();
                // Riporto il cursore allo stato iniziale
                System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Arrow;
                // Apro la messageBox
                MessageBox.Show(FppTranslatorMsg.GetValue("ESPORTAZIONE_AVVENUTA_CON_SUCCESSO", ""));
            }
            catch (Exception ex)
            {
                // The success path resets the cursor only after the export, so an exception would
                // otherwise leave the wait cursor on.
                System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Arrow;
                LogManager.WriteLogException("FpBIM.IfcExportUI: btnExport_Click EXCEPTION - " + ex.Message);
            }
        }

        private void btnView_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The file is looked up by the selected job name; with no selection this throws
                // and is only logged.
                View.MainWindow mwin = new View.MainWindow(QueryHandler.GetJobIfcFile(this.lvJobs.SelectedItem.ToString()), "");
                mwin.ShowDialog();
            }
            catch (Exception ex)
            {
                LogManager.WriteLogException("FpBIM.IfcExportUI: btnView_Click EXCEPTION - " + ex.Message);
            }
        }
    }
}
