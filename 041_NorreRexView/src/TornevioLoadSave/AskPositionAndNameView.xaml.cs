/*
 * Sets up a dialog that is configured by message rather than by constructor arguments. The
 * constructor sets translated captions on the controls and subscribes to two messenger channels.
 * The first FileNameAndPathMsg on the main-view token fills the view model and the window title,
 * then runs the view model's SetupWindow. ConfirmMessage requests on the view model's token are
 * answered with a Yes/No message box whose answer calls back into the sender.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using GalaSoft.MvvmLight.Messaging;
using FppLogManager;
using ResourceLibrary.Messages;
using NorreRex.ViewModel.TornevioLoadSave;
using NorreRex.ViewModel.TornevioLoadSave.Messages;
using NorreRex.Model.FppLoadSave;

namespace NorreRex.View.TornevioLoadSave
{
    /// <summary>
    /// Interaction logic for AskPositionAndNameView.xaml
    /// </summary>
    public partial class AskPositionAndNameView : Window
    {
        public AskPositionAndNameView()
        {
            InitializeComponent();
            LogManager.InitLog("NorreRex");

            GRUPPO.Header = FppTranslator.FppTranslatorMsg.GetValue("GRUPPO", true, false); ;
            STRUTTURA_BLOCCO.Text = FppTranslator.FppTranslatorMsg.GetValue("STRUTTURA_BLOCCO", true, false); ;
            OKBtn.Content = FppTranslator.FppTranslatorMsg.GetValue("IDL_OK", true, false);
            CancelBtn.Content = FppTranslator.FppTranslatorMsg.GetValue("ANNULLA", true, false);

            // The subscription is dropped inside IncomingParameters, so only the first
            // FileNameAndPathMsg after construction is handled.
            Messenger.Default.Register<FileNameAndPathMsg>(this, GenericConstants.MessengerToken_MainView, IncomingParameters);
            Messenger.Default.Register<ResourceLibrary.Messages.ConfirmMessage>(this, GenericConstants.MessengerToken_AskPositionAndNameViewModel, showQuestion);
            // The ConfirmMessage subscription is removed on Closed, so a closed dialog no longer
            // shows questions. It uses the same token and handler that were used to register.
            this.Closed += (s, e) => Messenger.Default.Unregister<ResourceLibrary.Messages.ConfirmMessage>(this, GenericConstants.MessengerToken_AskPositionAndNameViewModel, showQuestion);

        }

        /// <summary>
        /// Shows the question as a Yes/No box and runs the matching callback. A null callback means
        /// the answer needs no action.
        /// </summary>
        private void showQuestion(ResourceLibrary.Messages.ConfirmMessage questionParameters)
        {
            MessageBoxResult r;
            r = MessageBox.Show(questionParameters.Text, questionParameters.Title, System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Question);
            if (r == System.Windows.MessageBoxResult.Yes)
            {
                if (questionParameters.Yes != null)
                    questionParameters.Yes();
            }
            else
                if (r == System.Windows.MessageBoxResult.No)
                {
                    if (questionParameters.No != null)
                       questionParameters.No();
                }

        }

        /// <summary>
        /// Takes the caller's owner, paths, block flag and return value and hands them to the view
        /// model. SetupWindow runs only after they are all assigned.
        /// </summary>
        private void IncomingParameters(FileNameAndPathMsg msg)
        {
            // Unsubscribes first, so later messages on the main-view token do not reconfigure an
            // open dialog.
            Messenger.Default.Unregister<FileNameAndPathMsg>(this, GenericConstants.MessengerToken_MainView, IncomingParameters);

            try
            {
                // A failed cast or owner assignment is logged and skipped, so the dialog still
                // opens without an owner.
                Owner = (Window)msg.m_Owner;
            }
            catch (System.Exception exc)
            {
                LogManager.WriteLogException("NorreRex - TornevioLoadSave AskPositionAndNameView - IncomingParameters EXCEPTION - " + exc.Message);
            }

            (this.DataContext as AskPositionAndNameViewModel).m_InitialPath = msg.m_MainPath;
            (this.DataContext as AskPositionAndNameViewModel).m_SelectedFileNameAndPath = msg.m_FileNameAndPath;
            (this.DataContext as AskPositionAndNameViewModel).IsBlock = msg.m_IsBlock;
            (this.DataContext as AskPositionAndNameViewModel).RetValue = msg.m_RetValue;

            // For example, a path of "D:\data\part.xml" gives "part.xml", and a title string
            // "Save" gives the window title "Save - part.xml".
            string titleFileName = System.IO.Path.GetFileName(msg.m_FileNameAndPath);

            this.Title = msg.m_TitleString + " - " + titleFileName;
            (this.DataContext as AskPositionAndNameViewModel).SetupWindow();


        }


    }
}
