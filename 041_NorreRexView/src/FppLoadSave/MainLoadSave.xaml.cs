/*
 * Hosts a dialog for loading and saving structure files and passes its result back to the caller
 * through public fields. The constructor registers MvvmLight messenger handlers, translates the
 * labels and hands its arguments to the MainLoadSaveViewModel in DataContext. The view model then
 * asks the window, through messages, to confirm, show text, print or open a child dialog. Each
 * child dialog gets a setup message and a one-off reply handler, which unregisters itself and
 * forwards the answer to the view model. On close, Window_Closed copies the outcome into
 * m_retDialogValue, m_fileName and m_filePath and drops every registration.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;

using GalaSoft.MvvmLight.Messaging;

using FppTranslator;

using NorreRex.ViewModel.FppLoadSave;
using NorreRex.ViewModel.TornevioLoadSave.Messages;
using NorreRex.Model.FppLoadSave;


using ResourceLibrary.Messages;

using NorreRex.View.FppLoadSave.Converters;
using NorreRex.View.TornevioLoadSave;
using System.Windows.Controls.Primitives;
#endregion


namespace NorreRex.View.FppLoadSave
{
    /// <summary>
    /// Interaction logic for MainLoadSave.xaml
    /// </summary>
    public partial class MainLoadSave : Window
    {

        /// <summary>
        /// These are read by the caller after the window closes; until then they hold the "" and 0
        /// set in the constructor.
        /// </summary>
        public string                   m_filePath;
        public string                   m_fileName;
        public int                      m_retDialogValue;

        /// <summary>
        /// The five arguments are stored on the view model after the try block, and inFileExtension
        /// also ends the title. The handlers are registered before InitializeComponent, so messages
        /// sent with these tokens while the XAML is being built are already handled.
        /// </summary>
        public MainLoadSave(string inStrBlkPath, string inFileExtension, bool inSaveBehaviourNeeded, bool LoadCancelOnly_ForLoadSaveFunct, string fileNameIn)
        {
            // These handlers fire only for messages sent with the same token. They are
            // unregistered when the window closes.
            GalaSoft.MvvmLight.Messaging.Messenger.Default.Register<ConfirmMessageWithParam>(this, (GenericConstants.MessengerToken_MainViewModelCommands), showQuestionWithParam);
            GalaSoft.MvvmLight.Messaging.Messenger.Default.Register<ConfirmMessage>(this, (GenericConstants.MessengerToken_MainViewModelCommands), showQuestion);
            GalaSoft.MvvmLight.Messaging.Messenger.Default.Register<OpenNewViewMessage>(this, (GenericConstants.MessengerToken_MainViewModelCommands), openNewView);
            GalaSoft.MvvmLight.Messaging.Messenger.Default.Register<FlowDocumentMsg>(this, (GenericConstants.MessengerToken_MainViewModelCommands), printList);

            // This handler listens on the MessengerToken_MainViewModel token, unlike the four
            // above. Only message-box requests sent with that token reach it.
            GalaSoft.MvvmLight.Messaging.Messenger.Default.Register<ShowMessageBoxMessage>(this, (GenericConstants.MessengerToken_MainViewModel), openMessageBox);
            this.m_fileName = "";
            this.m_filePath = "";
            this.m_retDialogValue = 0;


            // Any exception from building the XAML or translating labels is caught and dropped, so
            // the view-model setup after the block still runs. That setup needs DataContext to
            // hold a MainLoadSaveViewModel.
            try
            {
                InitializeComponent();

                // Example: with inFileExtension "fpp" the title is the translated STRUTTURA_BLOCCO
                // text, a space, then "fpp".
                this.Title = FppTranslatorMsg.GetValue("STRUTTURA_BLOCCO") + " " + inFileExtension;
                GRUPPO.Header = FppTranslatorMsg.GetValue("GRUPPO");
                STRUTTURA_BLOCCO.Text = FppTranslatorMsg.GetValue("STRUTTURA_BLOCCO");
                CARICA.Content = FppTranslatorMsg.GetValue("CARICA");
                SALVA.Content = FppTranslatorMsg.GetValue("SALVA");
                MODIFICA.Content = FppTranslatorMsg.GetValue("MODIFICA");
                ANNULLA.Content = FppTranslatorMsg.GetValue("ANNULLA");
                ELIMINA.Content = FppTranslatorMsg.GetValue("ELIMINA");
                RINOMINA.Content = FppTranslatorMsg.GetValue("RINOMINA");
                COPIA.Content = FppTranslatorMsg.GetValue("COPIA_2");
                SPOSTA.Content = FppTranslatorMsg.GetValue("SPOSTA_3");
                STAMPA_LISTA.Content = FppTranslatorMsg.GetValue("STAMPA_LISTA");
                // Translate Gui
                FILTRO_PARTE_DEL_CAMPO.Header = FppTranslatorMsg.GetValue("FILTRO_PARTE_DEL_CAMPO");
                NOME_FILE.Text = FppTranslatorMsg.GetValue("NOME_FILE");
                DESCRIZIONE.Text = FppTranslatorMsg.GetValue("DESCRIZIONE");
                APPLICA.Content = FppTranslatorMsg.GetValue("APPLICA_2");
                RESET.Content = FppTranslatorMsg.GetValue("RESET");
            }
            catch (Exception h_ex)
            {
                h_ex.ToString();
            }
            (this.DataContext as MainLoadSaveViewModel).InputFileNameWithPathForSave = fileNameIn;
            (this.DataContext as MainLoadSaveViewModel).LoadCancelOnlyForLoadSaveFunct = LoadCancelOnly_ForLoadSaveFunct;
            (this.DataContext as MainLoadSaveViewModel).SaveBehaviourNeeded = inSaveBehaviourNeeded;

            (this.DataContext as MainLoadSaveViewModel).ExtensionFilesToView = inFileExtension;
            (this.DataContext as MainLoadSaveViewModel).StrBlkPath = inStrBlkPath;

            // Puts keyboard focus on the path box as the window opens.
            StrBlkTextBox.Focus();
        }

        /// <summary>
        /// The view model's return code is read first. On COMMAND_SALVA the name is the typed
        /// filter text and the path is the selected folder. Otherwise both come from the selected
        /// file, and they stay "" if no file is selected. Unregister(this) then drops every
        /// registration of this window, including any reply handler whose dialog never answered.
        /// </summary>
        private void Window_Closed(object sender, EventArgs e)
        {

             this.m_retDialogValue = (this.DataContext as MainLoadSaveViewModel).DIALOG_RetValue;
            if (this.m_retDialogValue == MainLoadSaveViewModel.COMMAND_SALVA)
            {
                this.m_fileName = (this.DataContext as MainLoadSaveViewModel).StrutturaBloccoFilterString;
                this.m_filePath = (this.DataContext as MainLoadSaveViewModel).m_String_SelectedDir;
            }
            else
            {
                if ((this.DataContext as MainLoadSaveViewModel).SelectedStructureFileName != null)
                {
                    this.m_fileName = (this.DataContext as MainLoadSaveViewModel).SelectedStructureFileName.FH_FileName;
                    this.m_filePath = (this.DataContext as MainLoadSaveViewModel).SelectedStructureFileName.FH_CompletePath;
                }
            }
            GalaSoft.MvvmLight.Messaging.Messenger.Default.Unregister(this);
        }

        private void openMessageBox(ShowMessageBoxMessage msg)
        {
            MessageBox.Show(msg.Text);
        }

        /// <summary>
        /// Unknown view names are ignored. For each known name the child window is created, its
        /// setup message is sent with the MessengerToken_MainView token, the reply handler is
        /// registered, and only then is the window shown. This puts the handler in place before the
        /// child can answer.
        /// </summary>
        private void openNewView(OpenNewViewMessage msg)
        {
            string viewName = msg.ViewName;
            switch (viewName)
            {
                // The rename dialog starts with an empty string and this window as owner; its
                // StringIntMsg reply goes to Handle_returnRename.
                case "AskStringView":
                    AskStringView windowAskString = new AskStringView();
                    if (windowAskString != null)
                    {
                        GalaSoft.MvvmLight.Messaging.Messenger.Default.Send(
                            new StringIntMsg() { m_StringDefined = "", m_Owner = Window.GetWindow(this) }
                            , GenericConstants.MessengerToken_MainView);
                        GalaSoft.MvvmLight.Messaging.Messenger.Default.Register<StringIntMsg>(
                            this,
                            GenericConstants.MessengerToken_AskStringViewModel,
                            Handle_returnRename);
                        if (msg.Modal)
                            windowAskString.ShowDialog();
                        else
                            windowAskString.Show();
                    }
                    break;
                // Copy and move need a selected file. The path sent is its FH_CompletePath, a
                // backslash and FH_FileName; for example, "D:\\Blk" and "a.fpp" give
                // "D:\\Blk\\a.fpp". m_RetValue starts at 0.
                case "AskPositionAndNameView_Copy":
                    AskPositionAndNameView windowCopy = new AskPositionAndNameView();
                    if (windowCopy != null)
                    {
                        GalaSoft.MvvmLight.Messaging.Messenger.Default.Send(
                            new FileNameAndPathMsg() {
                                m_MainPath = (this.DataContext as MainLoadSaveViewModel).StrBlkPath,
                                m_FileNameAndPath = (this.DataContext as MainLoadSaveViewModel).SelectedStructureFileName.FH_CompletePath + "\\" + (this.DataContext as MainLoadSaveViewModel).SelectedStructureFileName.FH_FileName,
                                m_IsBlock = (this.DataContext as MainLoadSaveViewModel).IsBlock,
                                m_Owner = Window.GetWindow(this),
                                m_TitleString = FppTranslatorMsg.GetValue("COPIA"),
                                m_RetValue = 0
                            }
                            , GenericConstants.MessengerToken_MainView);
                        GalaSoft.MvvmLight.Messaging.Messenger.Default.Register<FileNameAndPathMsg>(
                            this,
                            GenericConstants.MessengerToken_AskPositionAndNameViewModel,
                            Handle_returnCopy);
                        if (msg.Modal)
                            windowCopy.ShowDialog();
                        else
                            windowCopy.Show();

                    }
                    break;
                // This matches the copy case except for the SPOSTA_3 title and the reply going to
                // Handle_returnMove.
                case "AskPositionAndNameView_Move":
                    AskPositionAndNameView windowMove = new AskPositionAndNameView();
                    if (windowMove != null)
                    {
                        GalaSoft.MvvmLight.Messaging.Messenger.Default.Send(
                            new FileNameAndPathMsg()
                            {
                                m_MainPath= (this.DataContext as MainLoadSaveViewModel).StrBlkPath,
                                m_FileNameAndPath = (this.DataContext as MainLoadSaveViewModel).SelectedStructureFileName.FH_CompletePath + "\\" + (this.DataContext as MainLoadSaveViewModel).SelectedStructureFileName.FH_FileName,
                                m_IsBlock = (this.DataContext as MainLoadSaveViewModel).IsBlock,
                                m_Owner = Window.GetWindow(this),
                                m_TitleString = FppTranslatorMsg.GetValue("SPOSTA_3"),
                                m_RetValue = 0
                            }
                            , 
                            GenericConstants.MessengerToken_MainView);
                        GalaSoft.MvvmLight.Messaging.Messenger.Default.Register<FileNameAndPathMsg>(
                            this, 
                            GenericConstants.MessengerToken_AskPositionAndNameViewModel, 
                            Handle_returnMove);
                        if (msg.Modal)
                            windowMove.ShowDialog();
                        else
                            windowMove.Show();

                    }
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Unregistering first makes the handler one-shot, so a later StringIntMsg on this token
        /// does not rename again. The entered string and number go to u_renameFile.
        /// </summary>
        private void Handle_returnRename(StringIntMsg msg)
        {
            GalaSoft.MvvmLight.Messaging.Messenger.Default.Unregister<StringIntMsg>(
                this, 
                GenericConstants.MessengerToken_AskStringViewModel, 
                Handle_returnRename);

            (this.DataContext as MainLoadSaveViewModel).u_renameFile(msg.m_StringDefined, msg.m_IntDefined);
        }
        /// <summary>
        /// This uses the same one-shot pattern; the returned path and m_RetValue go to u_copyFile
        /// with true as the third argument.
        /// </summary>
        private void Handle_returnCopy(FileNameAndPathMsg msg)
		{
			GalaSoft.MvvmLight.Messaging.Messenger.Default.Unregister<FileNameAndPathMsg>(
                this, 
                GenericConstants.MessengerToken_AskPositionAndNameViewModel, 
                Handle_returnCopy);

		    (this.DataContext as MainLoadSaveViewModel).u_copyFile(msg.m_FileNameAndPath, msg.m_RetValue, true);
		}
        /// <summary>
        /// This handler is also one-shot; the returned path and m_RetValue go to u_moveFile.
        /// </summary>
        private void Handle_returnMove(FileNameAndPathMsg msg)
        {
            GalaSoft.MvvmLight.Messaging.Messenger.Default.Unregister<FileNameAndPathMsg>(
                this, 
                GenericConstants.MessengerToken_AskPositionAndNameViewModel, 
                Handle_returnMove);

            (this.DataContext as MainLoadSaveViewModel).u_moveFile(msg.m_FileNameAndPath, msg.m_RetValue);
        }

        /// <summary>
        /// Yes runs the Yes callback with YesActionParameter, and No runs the No callback. A
        /// missing callback or any other result does nothing. The text is read from the message
        /// viewed as a ShowMessageBoxMessage.
        /// </summary>
        private void showQuestionWithParam(ConfirmMessageWithParam msg)
        {
            MessageBoxResult messageBoxResult = MessageBox.Show(((ShowMessageBoxMessage)msg).Text, msg.Title, MessageBoxButton.YesNo, MessageBoxImage.Question);

            switch (messageBoxResult)
            {
                case MessageBoxResult.Yes:
                    if (msg.Yes != null)
                    {
                        msg.Yes(msg.YesActionParameter);
                    }
                    break;
                case MessageBoxResult.No:
                    if (msg.No != null)
                    {
                        msg.No();
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// This works like showQuestionWithParam, but the Yes callback takes no argument.
        /// </summary>
        private void showQuestion(ConfirmMessage msg)
        {
            MessageBoxResult messageBoxResult = MessageBox.Show(((ShowMessageBoxMessage)msg).Text, msg.Title, MessageBoxButton.YesNo, MessageBoxImage.Question);

            switch (messageBoxResult)
            {
                case MessageBoxResult.Yes:
                    if (msg.Yes != null)
                    {
                        msg.Yes();
                    }
                    break;
                case MessageBoxResult.No:
                    if (msg.No != null)
                    {
                        msg.No();
                    }
                    break;
                default:
                    break;
            }
        }
        //Print a flowdocument
        public void printList(FlowDocumentMsg msg)
        {
            // new Application() makes itself Application.Current, so the lines below always have
            // an application.
            if (Application.Current == null)
            {
                // Create application if it does not exist
                new Application();
            }

            Application gApp = Application.Current;
            Window mainWindow = gApp.MainWindow;
            // MainWindow points at this window while the print dialog is open. It is put back
            // afterwards, whether or not the user confirmed printing.
            gApp.MainWindow = Window.GetWindow(this);

            System.Windows.Controls.PrintDialog pdlg = new System.Windows.Controls.PrintDialog();

            IDocumentPaginatorSource idpSource = msg.m_FlowDocument;

            //Show printer dialog box
            if (pdlg.ShowDialog().GetValueOrDefault())
            {
                // This is reached only when the dialog returned true; a cancel or a null result
                // skips printing.
                pdlg.PrintDocument(idpSource.DocumentPaginator, "FpPro List"); ;
            }
            gApp.MainWindow = mainWindow;
        }
        private void ListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }

        /// <summary>
        /// Re-raises the same wheel event on StrBlkListViewContainer, so that element handles the
        /// wheel even when it starts over an inner element.
        /// </summary>
        private void Redirect_MouseWheel(object sender, MouseWheelEventArgs e)
        {
            StrBlkListViewContainer.RaiseEvent(e);
           
        }
    }
}
