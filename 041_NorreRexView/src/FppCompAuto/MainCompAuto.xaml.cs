/*
 * Hosts the automatic composed-element wizard window. The constructor subscribes to message-box
 * requests from the view model, builds the XAML, translates step headers and buttons, starts
 * logging and initialises the shared QueryHandler with the configured database. It then copies the
 * caller's drawing path and type strings into the MainCompAutoViewModel found in DataContext and
 * fills its four selectable lists (MntTrv, Dist, Press, Cart). Each list is built from "CODE,
 * (DESCRIPTION)" strings whose code is looked up again in the profile description table. The view
 * model is read through DataContext, so it must be a MainCompAutoViewModel once
 * InitializeComponent returns.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using NorreRex.ViewModel.FppCompAuto;
using NorreRex.ViewModel.TornevioCompAuto;
using ResourceLibrary.Messages;
using GalaSoft.MvvmLight.Messaging;
using DorraLor.FpPro.Dal_m;
using DorraLor.Core.FPPro;
using NorreRex.Model.FppCompAuto;
using System.Collections.ObjectModel;
using System.Windows.Threading;

namespace NorreRex.View.FppCompAuto
{
    public partial class MainCompAuto : Window 
    {
        /// <summary>
        /// The four lists supply the entries shown in the wizard steps; dxfPath, Serie, FacType and
        /// ElementType are only handed on to the view model.
        /// </summary>
        public MainCompAuto(string dxfPath, string Serie, string FacType, string ElementType,
            List<string> MntTrvList, List<string> DistList, List<string> PressList, List<string> CartList)
        {
            // Only messages sent with the MessengerToken_MainViewModelCompAuto token reach
            // openMessageBox; registration happens before InitializeComponent so requests are
            // heard from the start.
            Messenger.Default.Register<ShowMessageBoxMessage>(this, GenericConstants.MessengerToken_MainViewModelCompAuto, openMessageBox);
            // Unregistering on Closed releases the Messenger's reference to this window, so a
            // closed window no longer pops up message boxes.
            this.Closed += (s, e) => Messenger.Default.Unregister<ShowMessageBoxMessage>(this, GenericConstants.MessengerToken_MainViewModelCompAuto, openMessageBox);
            
            // DataContext is cast to MainCompAutoViewModel only after this call, so the view model
            // must be available once the XAML has been built.
            InitializeComponent();
            //Translate
            Title = FppTranslator.FppTranslatorMsg.GetValue("GENERAZIONE_COMPOSTI_AUTOMATICA", true);
            Step1.Header = FppTranslator.FppTranslatorMsg.GetValue("MONTANTE_TRAVERSO", true);
            Step2.Header = FppTranslator.FppTranslatorMsg.GetValue("DISTANZIALE", true);
            Step3.Header = FppTranslator.FppTranslatorMsg.GetValue("PRESSORE", true);
            Step4.Header = FppTranslator.FppTranslatorMsg.GetValue("CARTELLINA", true);
            Step5.Header = FppTranslator.FppTranslatorMsg.GetValue("RIEPILOGO_INFORMAZIONI", true);
            Step6.Header = FppTranslator.FppTranslatorMsg.GetValue("ID_RISULTATO", true);
            SELEZIONA_TUTTO_4.Content = FppTranslator.FppTranslatorMsg.GetValue("SELEZIONA_TUTTO", true);
            DESELEZIONA_TUTTO_4.Content = FppTranslator.FppTranslatorMsg.GetValue("DESELEZIONA_TUTTO", true);
            CANCELLA_2.Content = FppTranslator.FppTranslatorMsg.GetValue("CANCELLA_2", true);
            AVANTI.Content = FppTranslator.FppTranslatorMsg.GetValue("AVANTI", true);
            INDIETRO.Content = FppTranslator.FppTranslatorMsg.GetValue("INDIETRO", true);
            FINE.Content = FppTranslator.FppTranslatorMsg.GetValue("FINE", true);
            // Logging is set up before any database work so the QueryHandler calls below can be
            // logged under this name.
            FppLogManager.LogManager.InitLog("NorreRex-CompAuto");
            string connectionString = DorraLor.Core.FPPro.FPPDbConnIni.FPPro.ConnectionString;
            // A DbType of 1 picks the MySQL connection string; every other value keeps the default
            // FPPro connection string.
            if (DorraLor.Core.FPPro.FPProIni.System.DbType == 1)
                connectionString = DorraLor.Core.FPPro.FPPDbConnIni.FPProMySql.ConnectionString;

            // QueryHandler must be initialised before the four list builders below, since each of
            // them queries the profile description table through it.
            QueryHandler.InitQueryHandler(connectionString,
                                          DorraLor.Core.FPPro.FPProIni.System.MdbPath,
                                          DorraLor.Core.FPPro.FPProIni.System.DbType,
                                          DorraLor.Core.FPPro.FPProIni.System.SQLPath);

            (this.DataContext as MainCompAutoViewModel).dxfPath = dxfPath;
            (this.DataContext as MainCompAutoViewModel).Serie = Serie;
            (this.DataContext as MainCompAutoViewModel).FacType = FacType;
            (this.DataContext as MainCompAutoViewModel).ElementType = ElementType;


            // Each builder replaces its view model list with a new collection, so calling one
            // again discards earlier entries and their selection state.
            MntTrvData(MntTrvList);
            DistData(DistList);
            PressData(PressList);
            CartData(CartList);

        }

        /// <summary>
        /// Turns each incoming string into a display entry "CODE, (DESCRIPTION)" using the current
        /// description table and adds it, already selected, to the view model's MntTrvList.
        /// </summary>
        private void MntTrvData(List<string> MntTrvList)
        {
       
            // estraggo il codice descrizione

            // CODICE, (DESCRIZIONE)
            // estraggo la lista COD_DESCR codice descrizione

            Dictionary<string, string> COD_DESCR_Dict = QueryHandler.dalGetDescrCodeProfileList();

            (this.DataContext as MainCompAutoViewModel).MntTrvList = new ObservableCollection<SelectableItemClass>();

            // Input order is kept and duplicates are not removed, so a code passed twice appears
            // twice.
            foreach (string s in MntTrvList)
            {
                string codice = "";

                // a) Estrazione del codice
                //     Esempio stringa-1: L117B2, (DESCRIZIONE)  
                //     Soluzione-a:             L117B2 
                string substring = ", (";
                // IndexOf returns the position of the first ", ("; for "L117B2, (OLD)" that is 6,
                // giving the code "L117B2".
                int indexOfSubstring = s.IndexOf(substring);
                if (indexOfSubstring != -1)
                { codice = s.Substring(0, indexOfSubstring); }
                else
                { codice = s; } // no substring


                // b) Ricompongo la sringa aggiungendo DESCRIZIONE
                if (COD_DESCR_Dict.ContainsKey(codice))
                {
                    // Only codes found in the table get a description; an unknown code such as
                    // "L117B2" stays bare even if the input string had its own description, which
                    // is dropped.
                    codice = codice + ", (" + COD_DESCR_Dict[codice] + ")";
                }

                 //esempio: L117B2, (DESCRIZIONE)  
                (this.DataContext as MainCompAutoViewModel).MntTrvList.Add(new SelectableItemClass(true, codice)); //All' inizio tutti selezionati

            }
        }

        /// <summary>
        /// Same process as MntTrvData, filling the view model's DistList; the description table is
        /// queried again for this list.
        /// </summary>
        private void DistData(List<string> DistList)
        {
             
            // estraggo il codice descrizione

            // CODICE, (DESCRIZIONE)
            // estraggo la lista COD_DESCR codice descrizione

            Dictionary<string, string> COD_DESCR_Dict = QueryHandler.dalGetDescrCodeProfileList();

            (this.DataContext as MainCompAutoViewModel).DistList = new ObservableCollection<SelectableItemClass>();

            foreach (string s in DistList)
            {
                string codice = "";

                // a) Estrazione del codice
                //     Esempio stringa-1: L117B2, (DESCRIZIONE)  
                //     Soluzione-a:             L117B2 
                string substring = ", (";
                // A string without ", (" is taken whole as the code, so "L117B2" is looked up
                // unchanged.
                int indexOfSubstring = s.IndexOf(substring);
                if (indexOfSubstring != -1)
                { codice = s.Substring(0, indexOfSubstring); }
                else
                { codice = s; } // no substring


                // b) Ricompongo la sringa aggiungendo DESCRIZIONE
                if (COD_DESCR_Dict.ContainsKey(codice))
                {
                    // With a table entry "L117B2" mapped to "X", the entry becomes "L117B2, (X)";
                    // the lookup is case-sensitive, as the dictionary is used with its own
                    // comparer.
                    codice = codice + ", (" + COD_DESCR_Dict[codice] + ")";
                }

                //esempio: L117B2, (DESCRIZIONE)  
                (this.DataContext as MainCompAutoViewModel).DistList.Add(new SelectableItemClass(true, codice)); //All' inizio tutti selezionati

            }
        }
        /// <summary>
        /// Same process as MntTrvData, filling the view model's PressList with every entry
        /// initially selected.
        /// </summary>
        private void PressData(List<string> PressList)
        {

            // estraggo il codice descrizione

            // CODICE, (DESCRIZIONE)
            // estraggo la lista COD_DESCR codice descrizione

            Dictionary<string, string> COD_DESCR_Dict = QueryHandler.dalGetDescrCodeProfileList();

            (this.DataContext as MainCompAutoViewModel).PressList = new ObservableCollection<SelectableItemClass>();

            foreach (string s in PressList)
            {
                string codice = "";

                // a) Estrazione del codice
                //     Esempio stringa-1: L117B2, (DESCRIZIONE)  
                //     Soluzione-a:             L117B2 
                string substring = ", (";
                // Only the first ", (" counts, so a description that itself contains ", (" is cut
                // at the earliest occurrence.
                int indexOfSubstring = s.IndexOf(substring);
                if (indexOfSubstring != -1)
                { codice = s.Substring(0, indexOfSubstring); }
                else
                { codice = s; } // no substring


                // b) Ricompongo la sringa aggiungendo DESCRIZIONE
                if (COD_DESCR_Dict.ContainsKey(codice))
                {
                    // The rebuilt text replaces whatever description the caller supplied, keeping
                    // the displayed descriptions consistent with the database table.
                    codice = codice + ", (" + COD_DESCR_Dict[codice] + ")";
                }

                //esempio: L117B2, (DESCRIZIONE)  
                (this.DataContext as MainCompAutoViewModel).PressList.Add(new SelectableItemClass(true, codice)); //All' inizio tutti selezionati

            }
               
        }
        /// <summary>
        /// Same process as MntTrvData, filling the view model's CartList with every entry initially
        /// selected.
        /// </summary>
        private void CartData(List<string> CartList)
        {
            // estraggo il codice descrizione

            // CODICE, (DESCRIZIONE)
            // estraggo la lista COD_DESCR codice descrizione

            Dictionary<string, string> COD_DESCR_Dict = QueryHandler.dalGetDescrCodeProfileList();

            (this.DataContext as MainCompAutoViewModel).CartList = new ObservableCollection<SelectableItemClass>();

            foreach (string s in CartList)
            {
                string codice = "";

                // a) Estrazione del codice
                //     Esempio stringa-1: L117B2, (DESCRIZIONE)  
                //     Soluzione-a:             L117B2 
                string substring = ", (";
                // A leading ", (" gives index 0 and an empty code, which is then looked up like
                // any other key.
                int indexOfSubstring = s.IndexOf(substring);
                if (indexOfSubstring != -1)
                { codice = s.Substring(0, indexOfSubstring); }
                else
                { codice = s; } // no substring


                // b) Ricompongo la sringa aggiungendo DESCRIZIONE
                if (COD_DESCR_Dict.ContainsKey(codice))
                {
                    // An entry missing from the table keeps just the code without parentheses.
                    codice = codice + ", (" + COD_DESCR_Dict[codice] + ")";
                }

                //esempio: L117B2, (DESCRIZIONE)  
                (this.DataContext as MainCompAutoViewModel).CartList.Add(new SelectableItemClass(true, codice)); //All' inizio tutti selezionati

            }
        }
   
        /// <summary>
        /// Handler for ShowMessageBoxMessage sent by the view model with this window's token; it
        /// shows only the message text, with no caption or buttons beyond the default.
        /// </summary>
        private void openMessageBox(ShowMessageBoxMessage msg)
        {
            MessageBox.Show(msg.Text);
        }
    }
}
