/*
 * Main window that localizes its controls, binds a LoadVoci built from the job name and label
 * list, and reacts to messages from the view-model layer. Message-box requests are shown directly.
 * A request naming AskProvaView opens that dialog, seeds it with a ValueProvaMsg and listens for
 * the dialog's reply on a separate token. A counter keeps the reply handler registered exactly
 * once while any dialog still awaits its reply, and each reply is forwarded to
 * LoadVoci.u_modifyProvaCE.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using JaldaZa.ViewModel.Messages;
using JaldaZa.ViewModel;
using GalaSoft.MvvmLight.Messaging;
using ResourceLibrary.Messages;
using FppLogManager;
using FppTranslator;
using JaldaZa.Model;

namespace JaldaZa.View
{
    /// <summary>
    /// FpDoc 
    /// </summary>
    public partial class MainWindow : Window
    {
        private const string LOG_FILE = "JaldaZa";

        // Number of AskProvaView dialogs whose reply has not yet arrived.
        private int pendingProvaReplies;

        public MainWindow(string JobName, string labellist)
        {
            InitializeComponent();

            // Logging is initialized outside the try block so the catch below can write to the
            // log.
            LogManager.InitLog(LOG_FILE);

            try
            {

                // All three subscriptions use the view-model commands token, so only messages sent
                // with that token reach these handlers.
                Messenger.Default.Register<OpenNewViewMessageProve>(
                    this,
                    GenericConstants.MessengerToken_MainViewModelCommands,
                    openNewView);

                Messenger.Default.Register<ShowMessageBoxMessage>(
                    this,
                    GenericConstants.MessengerToken_MainViewModelCommands,
                    openMessageBox);

                Messenger.Default.Register<ConfirmMessageWithParam>(
                    this,
                    GenericConstants.MessengerToken_MainViewModelCommands,
                    openMessageBoxWithTitle);

                tabItemTestList.Header = FppTranslatorMsg.GetValue("ID_PROVE_ITT", "");
                tabItemNumberList.Header = FppTranslatorMsg.GetValue("ID_MATRICOLE", "");
                btnResetProve.Content = FppTranslatorMsg.GetValue("ID_RESET", "");
                btnAddProva.Content = FppTranslatorMsg.GetValue("AGGIUNGI", "");
                btnModProva.Content = FppTranslatorMsg.GetValue("MODIFICA", "");
                btnDelProva.Content = FppTranslatorMsg.GetValue("ELIMINA", "");
                btnGeneraMatr.Content = FppTranslatorMsg.GetValue("ID_GENERA", "");
                btnPrintMatr.Content = FppTranslatorMsg.GetValue("ID_STAMPA1", "");
                btnAddMatr.Content = FppTranslatorMsg.GetValue("AGGIUNGI", "");
                btnEditMatr.Content = FppTranslatorMsg.GetValue("MODIFICA", "");
                btnDeleteMatr.Content = FppTranslatorMsg.GetValue("ELIMINA", "");
                btnOkModMatr.Content = FppTranslatorMsg.GetValue("OK", "");
                btnCancelModMatr.Content = FppTranslatorMsg.GetValue("ANNULLA_2", "");
                lblMandatario.Content = FppTranslatorMsg.GetValue("ID_MANDATARIO", "");
                // One translated caption is assigned to all four save buttons through a chained
                // assignment.
                btnSaveCliente.Content = btnSaveCollaboratore.Content = btnSavePosatore.Content = btnSaveDataCons.Content = FppTranslatorMsg.GetValue("SALVA", "");
                chkProcess.Content = FppTranslatorMsg.GetValue("ID_XMLIDENTITY", "");
                lblCollaboratori.Content = FppTranslatorMsg.GetValue("ID_COLLABORATORE", "");
                lblPosatori.Content = FppTranslatorMsg.GetValue("ID_POSATORE", "");
                grpAnfit.Header = FppTranslatorMsg.GetValue("ID_ETICHETTAANFIT", "");
                btnSendAnfit.Content = FppTranslatorMsg.GetValue("ID_TO_WS_ANFIT", "");
                btnPrint.Content = FppTranslatorMsg.GetValue("STAMPA", "");
                btnDotmatrix.Content = FppTranslatorMsg.GetValue("ID_DOTMATRIX", "");
                btnToGest.Content = FppTranslatorMsg.GetValue("ID_GEST", "");
                btnClose.Content = FppTranslatorMsg.GetValue("ID_CHIUDI", "");
                lbldatacons.Content= FppTranslatorMsg.GetValue("ID_NO_DATA_CONS", "");
                

                // HandleProvaReply later casts DataContext to LoadVoci. If anything before this
                // assignment throws, the exception is only logged, the window still appears and
                // DataContext stays unset.
                this.DataContext = new LoadVoci(JobName, labellist);

            }
            catch (Exception ex)
            {
                LogManager.WriteLogException("(JaldaZa.View) MainWindow - EXCEPTION: " + ex.Message);
            }

        }
        private void openMessageBox(ShowMessageBoxMessage msg)
        {
            
            MessageBox.Show(msg.Text);
        }
        /// <summary>
        /// The title comes from the message; the box only informs, and no answer is returned to the
        /// sender.
        /// </summary>
        private void openMessageBoxWithTitle(ConfirmMessageWithParam msg)
        {

            MessageBox.Show(msg.Text, msg.Title);
        }

        private void openNewView(OpenNewViewMessageProve msg)
        {
            string viewName = msg.ViewName;


            try
            {
  
                // Only the AskProvaView name is handled; any other view name is ignored without
                // logging.
                if (viewName == "AskProvaView")
                {
                    // Constructing the dialog first lets its constructor subscribe before the
                    // seeding message below is sent on the main-view token.
                    var win = new AskProvaView();
                    if (win != null)
                    {
                        // The text and number fields start empty and zero; the edited values come
                        // back in the reply that HandleProvaReply receives.
                        Messenger.Default.Send<ValueProvaMsg>(
                            new ValueProvaMsg()
                            {
                                m_StringDefined = "",
                                m_IntDefined = 0,
                                SelProva=msg.SelProva,
                                isAddingState=msg.isAddingState,
                                itemId=msg.itemId,

                            },
                            GenericConstants.MessengerToken_MainView);

                        // Example: opening two dialogs moves the counter from 0 to 1, which
                        // registers the reply handler, then from 1 to 2 with no second
                        // registration, so each reply reaches this window once rather than twice.
                        pendingProvaReplies++;
                        if (pendingProvaReplies == 1)
                        {
                            Messenger.Default.Register<ValueProvaMsg>(
                                this,
                                GenericConstants.MessengerToken_AskProvaViewModel,
                                HandleProvaReply);
                        }

                        // Registration happens before showing because ShowDialog blocks until the
                        // dialog closes; a reply sent while the dialog is open would otherwise
                        // find no handler.
                        if (msg.Modal)
                        {
                            win.ShowDialog();
                        }
                        else
                        {
                            win.Show();
                        }
                    }
                }
                
            }
            catch (Exception ex)
            {
                // Any failure while creating, seeding or showing the dialog is logged by its
                // message and not rethrown.
                LogManager.WriteLogException("(JaldaZa.View) openNewView - EXCEPTION: " + ex.Message);
            }
        }

        /// <summary>
        /// The handler unregisters itself once every open dialog has replied, so each dialog
        /// passes at most one reply on to LoadVoci.
        /// </summary>
        private void HandleProvaReply(ValueProvaMsg msg)
        {
            // Continuing the example, the first of two replies leaves the count at 1 and the
            // handler registered, and the second brings it to 0 and unregisters it. Clamping to
            // zero keeps the count from going negative.
            pendingProvaReplies--;
            if (pendingProvaReplies <= 0)
            {
                pendingProvaReplies = 0;
                Messenger.Default.Unregister<ValueProvaMsg>(
                this,
                GenericConstants.MessengerToken_AskProvaViewModel,
                HandleProvaReply);
            }

            (this.DataContext as LoadVoci).u_modifyProvaCE(msg.m_StringDefined, msg.m_IntDefined, msg.SelProva, msg.isAddingState);

        }

        /// <summary>
        /// Shows a Yes/No question with the message's text and title and runs the matching callback
        /// when one is supplied; any other result runs neither callback.
        /// </summary>
        private void showQuestion(ConfirmMessage msg)
        {
            MessageBoxResult messageBoxResult = System.Windows.MessageBox.Show(msg.Text, msg.Title, System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Question);
            switch (messageBoxResult)
            {
                case MessageBoxResult.Yes:
                    if (msg.Yes != null)
                        msg.Yes();
                    break;
                case MessageBoxResult.No:
                    if (msg.No != null)
                        msg.No();
                    break;
                default:
                    break;
            }
        }

  


    }
}
