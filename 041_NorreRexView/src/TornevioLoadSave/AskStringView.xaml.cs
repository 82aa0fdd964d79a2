/*
 * Sets up a rename dialog with translated captions and title. Its starting text comes from the
 * first StringIntMsg sent on the main-view token, not from the constructor. When that message
 * arrives, the window takes the sender's owner and puts the text into the view model's
 * StringDefined, where the bound controls can show it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using GalaSoft.MvvmLight.Messaging;
using FppLogManager;
using NorreRex.ViewModel.TornevioLoadSave; 
using NorreRex.ViewModel.TornevioLoadSave.Messages;
using NorreRex.Model.FppLoadSave;

namespace NorreRex.View.TornevioLoadSave
{
    /// <summary>
    /// Interaction logic for AskStringView.xaml
    /// </summary>
    public partial class AskStringView : Window
    {
        public AskStringView()
        {
            LogManager.InitLog("NorreRex");
            InitializeComponent();

            // Registered before the captions are set, so a message sent right after construction
            // is already received.
            Messenger.Default.Register<StringIntMsg>(this,GenericConstants.MessengerToken_MainView,openNewView);

            OKBtn.Content = FppTranslator.FppTranslatorMsg.GetValue("IDL_OK", true, false); ;
            CancelBtn.Content = FppTranslator.FppTranslatorMsg.GetValue("ANNULLA", true, false); ;
            NuovoNomeLabel.Text = FppTranslator.FppTranslatorMsg.GetValue("NUOVO_NOME", true, false); ;
            this.Title = FppTranslator.FppTranslatorMsg.GetValue("RINOMINA", true, false); ;

         }

        /// <summary>
        /// Handles one message only. It unsubscribes, sets the owner and passes the text to the
        /// view model.
        /// </summary>
        void openNewView(StringIntMsg msg)
        {
            Messenger.Default.Unregister<StringIntMsg>(this, GenericConstants.MessengerToken_MainView,openNewView);
            try
            {
                // If the owner cannot be cast or assigned, the exception is logged and the dialog
                // continues without an owner.
                Owner = (Window)msg.m_Owner;
            }
            catch (System.Exception exc)
            {
                LogManager.WriteLogException("NorreRex - TornevioLoadSave AskStringView - openNewView EXCEPTION - " + exc.Message);
            }

            (this.DataContext as AskStringViewModel).StringDefined = msg.m_StringDefined;




        }
    }
}
