/*
 * Dialog whose state is filled from the first ValueProvaMsg it receives. The constructor attaches
 * an AskProvaViewModel, subscribes on the main-view token and sets translated captions. The
 * handler then copies the message's fields into the view model and calls LoadProve.
 */
using System.Windows;
using JaldaZa.ViewModel;
using JaldaZa.ViewModel.Messages;
using GalaSoft.MvvmLight.Messaging;
using FppTranslator;
using JaldaZa.Model;


namespace JaldaZa.View
{
    /// <summary>
    /// Interaction logic for AskProvaView.xaml
    /// </summary>
    public partial class AskProvaView : Window
    {
        public AskProvaView()
        {
            InitializeComponent();

            this.DataContext = new AskProvaViewModel();

            // Subscribing in the constructor matters because MainWindow creates this window and
            // only then sends the seeding message, so the handler must already be listening when
            // it arrives.
            Messenger.Default.Register<ValueProvaMsg>(
                this,
                GenericConstants.MessengerToken_MainView,
                openNewView);

            OKBtn.Content = FppTranslatorMsg.GetValue("IDL_OK", true, false);
            CancelBtn.Content = FppTranslatorMsg.GetValue("ANNULLA", true, false);
            lblVal1.Content = FppTranslatorMsg.GetValue("VALORE_4", "");
            lblVal2.Content = FppTranslatorMsg.GetValue("VALORE_4", "");
            lblDescr.Content = FppTranslatorMsg.GetValue("DESCRIZIONE_6", "");
            this.Title = FppTranslatorMsg.GetValue("ID_PRESTAZIONI", true, false);
         
        }

        private void openNewView(ValueProvaMsg msg)
        {
            // Removing the subscription first makes the handler run only once, so a ValueProvaMsg
            // sent later on the same token for another dialog does not overwrite this dialog's
            // data.
            Messenger.Default.Unregister<ValueProvaMsg>(
                 this,
                GenericConstants.MessengerToken_MainView,
                openNewView);

            (this.DataContext as AskProvaViewModel).StringDefined = msg.m_StringDefined;
            (this.DataContext as AskProvaViewModel).SelecteProva = new ProveModel(msg.SelProva);
            (this.DataContext as AskProvaViewModel).IsAddingState = msg.isAddingState;
            (this.DataContext as AskProvaViewModel).ItemID = msg.itemId;

            (this.DataContext as AskProvaViewModel).LoadProve();

        }

  
  
    }
}
