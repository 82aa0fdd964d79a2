/*
 * Shows the node files of one directory for browsing and editing, with all texts translated. The
 * constructor fills the labels, passes the node directory and DXF path to the view model that the
 * XAML sets as DataContext, and subscribes to OpenNewViewMessage. After the first render, the view
 * model loads the node files. On closing, unsaved changes must be confirmed, and the subscription
 * ends only when the close goes ahead. Messages from the view models arrive in openNewView, which
 * shows a success box for two known message names.
 */
using System;
using System.Linq;
using Microsoft.Win32;

using System.Windows;
using System.Windows.Controls;

using NorreRex.ViewModel.TornevioNodViewer;
using System.ComponentModel;
using NorreRex.Model.FppNodViewer;
using ResourceLibrary.Messages;
using GalaSoft.MvvmLight.Messaging;
using System.Windows.Threading;

namespace NorreRex.View.TornevioNodViewer
{
    /// <summary>
    /// Interaction logic for MainView.xaml
    /// </summary>
    public partial class MainNodViewer : Window
    {
        /// <summary>
        /// After InitializeComponent the DataContext must already be a MainNodViewerViewModel,
        /// because the two paths are written straight into it; loading the files waits until
        /// OnContentRendered.
        /// </summary>
        public MainNodViewer(string nodPath, string dxfPath)
        {
            InitializeComponent();

            // Ties openNewView to messages sent with the MainViewModelCommands token;
            // Window_Closing removes this only when the close is not cancelled.
            Messenger.Default.Register<OpenNewViewMessage>(this, GenericConstants.MessengerToken_MainViewModelCommands, openNewView);

            //nomi dinamici
            this.Title = FppTranslator.FppTranslatorMsg.GetValue("STRUTTURA_BLOCCO", true);

            LabelNumElem.Content = FppTranslator.FppTranslatorMsg.GetValue("ELEMENTI_3", true);
            LabelNumElem.Content = FppTranslator.FppTranslatorMsg.GetValue("ELEMENTI_3", true);
            DeleteSelectedNodBtn.Content = FppTranslator.FppTranslatorMsg.GetValue("CANCELLA_ELEMENTI", true);
            ExprotNODBtn.Content = FppTranslator.FppTranslatorMsg.GetValue("NOD_ESPORTA", true);
            ExprotTXTBtn.Content = FppTranslator.FppTranslatorMsg.GetValue("TXT_ESPORTA", true);

            label.Content = FppTranslator.FppTranslatorMsg.GetValue("NODFILES", true);
            ClearFilterDXFBtn.Content = FppTranslator.FppTranslatorMsg.GetValue("ELIMINA_FILTRI", true);
            SelectAllDxfMissingNodBtn.Content = FppTranslator.FppTranslatorMsg.GetValue("DXF_MISSING", true);
            RecoverNODBtn.Content = FppTranslator.FppTranslatorMsg.GetValue("RECUPERA_ULTIMO_BACKUP", true);
            DeleteSelectedNodBtn.Content = FppTranslator.FppTranslatorMsg.GetValue("CANCELLAZIONE_ELEMENTI", true);
            SelectAllDxfNodBtn.Content = FppTranslator.FppTranslatorMsg.GetValue("SELEZIONA_TUTTO", true);
            ExitBtn.Content = FppTranslator.FppTranslatorMsg.GetValue("CHIUDI", true);
            FilterDXFBtn.Content = FppTranslator.FppTranslatorMsg.GetValue("ATTIVA_FILTRO", true);
            LabelNumElemSkipped.Content = FppTranslator.FppTranslatorMsg.GetValue("SKIPPED", true);
            filtersGroupBox.Header = FppTranslator.FppTranslatorMsg.GetValue("FILTRI", true);
            fileDxf1.Text = FppTranslator.FppTranslatorMsg.GetValue("FILE_DXF_2", true);
            fileDxf2.Text = FppTranslator.FppTranslatorMsg.GetValue("FILE_DXF_2", true);
            fileDxf3.Text = FppTranslator.FppTranslatorMsg.GetValue("FILE_DXF_2", true);

            (this.DataContext as MainNodViewerViewModel).RootNodDirectory = nodPath;
            (this.DataContext as MainNodViewerViewModel).DXFPath = dxfPath;

            DispatcherTimer timer = new DispatcherTimer();
            timer.Interval = new TimeSpan( 0,0,1);
            timer.Tick += new EventHandler(timer_Tick);
            timer.Start();
        }

        /// <summary>
        /// Called on dispatcher timer tick event
        /// </summary>
        void timer_Tick(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Loads from the RootNodDirectory set in the constructor, once the window is first on
        /// screen.
        /// </summary>
        protected override void OnContentRendered(EventArgs e)
        {
            base.OnContentRendered(e);

            (this.DataContext as MainNodViewerViewModel).LoadNodFilesFromDir((this.DataContext as MainNodViewerViewModel).RootNodDirectory);
        }

        private void ExitBtn_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Answering No cancels the close; answering Yes, or having no unsaved changes, lets it
        /// proceed.
        /// </summary>
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            //se è stato fatto qualche cambiamento , chiedo all'utente se vuole uscire senza salvare le modifiche

            if ((this.DataContext as MainNodViewerViewModel).IsModifiedFlag)
            {
                string caption = FppTranslator.FppTranslatorMsg.GetValue("DEFINIZIONE_NODI", true);
                if (MessageBox.Show(FppTranslator.FppTranslatorMsg.GetValue("NODFILE_MODIFIED_NOT_SAVED", true),
                                                caption,
                                                MessageBoxButton.YesNo) == MessageBoxResult.No)
                {
                    e.Cancel = true;
                }
            }

            // A cancelled close keeps the subscription, so the still-open window goes on receiving
            // messages.
            if (!e.Cancel)
                Messenger.Default.Unregister<OpenNewViewMessage>(this, GenericConstants.MessengerToken_MainViewModelCommands, openNewView);
        }

        /// <summary>
        /// Process the OpenNewViewMessage coming from ViewModels layer
        /// and shows the matching confirmation message to the user.
        /// </summary>
        /// <param name="msg"></param>
        private void openNewView(ResourceLibrary.Messages.OpenNewViewMessage msg)
        {
            // MessageBox.Show runs a modal message loop, so messages can still be dispatched while
            // a box is open; unregistering for the duration keeps a second message with this token
            // from reaching this handler until the box is closed.
            Messenger.Default.Unregister<OpenNewViewMessage>(this, GenericConstants.MessengerToken_MainViewModelCommands, openNewView);

            string t = msg.ViewName;

            // Any ViewName other than these two is ignored.
            if (t == "ExportNodTxtOK")
                MessageBox.Show(FppTranslator.FppTranslatorMsg.GetValue("ESPORTAZIONE_AVVENUTA_CON_SUCCESSO", true));

            if (t == "OperazioneOK")
                MessageBox.Show(FppTranslator.FppTranslatorMsg.GetValue("OPERAZIONE_TERMINATA_CON_SUCCESSO", true));

            Messenger.Default.Register<OpenNewViewMessage>(this, GenericConstants.MessengerToken_MainViewModelCommands, openNewView);
        }
    }
}
