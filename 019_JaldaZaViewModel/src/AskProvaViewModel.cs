/*
 * Backs a dialog for choosing a test (prova) and entering its value, either adding it to an item
 * or updating an existing record. LoadProve reads test definitions from the data layer, labels
 * each with a translated name, attaches its allowed values, and fills ListProve sorted by name.
 * Each row takes its ID, item link and value from IsAddingState, ItemID and SelecteProva, so these
 * should be set before LoadProve runs. The Ok and Cancel commands set RetValue and then
 * CloseSignal, whose setter broadcasts the result through the MvvmLight Messenger under the
 * AskProvaViewModel token.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using JaldaZa.Model;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;

namespace JaldaZa.ViewModel
{
    public class AskProvaViewModel : ViewModelBase
    {
        private Boolean _closeSignal;
        private String _stringDefined;
        private ProveModel _selecteProva;
        private String _selectedProvaValue;
        /// <summary>
        /// 1 after Ok, 0 after Cancel or at construction; it reaches listeners as m_IntDefined in
        /// the close message.
        /// </summary>
        public int RetValue;

        private ObservableCollection<ProveModel> _ListProve;
      


        /// <summary>
        /// Key of the item being edited: it filters the tests when adding, is stored on each row as
        /// stato_comm_str_ID, and is the insert target in Ok.
        /// </summary>
        public String ItemID = String.Empty;
        private Boolean _isAddingState = false;

        public RelayCommand OkCommand { get; private set; }
        public RelayCommand CancelCommand { get; private set; }

        public AskProvaViewModel()
        {
            OkCommand = new RelayCommand(_OkCommand, _Can_OkCommand);
            CancelCommand = new RelayCommand(_CancelCommand, _Can_CancelCommand);
            _ListProve = new ObservableCollection<ProveModel>();
            // An empty model gives LoadProve and the commands a selection to read until the view
            // binds one.
            _selecteProva  = new ProveModel();
            _stringDefined = "";
            RetValue = 0;
        }

        public void LoadProve()
        {
            var LstProve = new List<DorraLor.FpPro.Dal_m.ProvaIttObj>();

            // Adding shows only the tests returned for ItemID; editing lists every test.
            if (!this.IsAddingState)
            {
                LstProve =DorraLor.FpPro.Dal_m.QueryHandler.GetAllProvaItt();
            }
            else
            {
                LstProve = DorraLor.FpPro.Dal_m.QueryHandler.GetFilteredProvaItt(this.ItemID);
            }

            var _ret = new List<ProveModel>();

            foreach (DorraLor.FpPro.Dal_m.ProvaIttObj Prova in LstProve)
            {
                ProveModel row = new ProveModel();
                
                // When adding, each row keeps its own key; when editing, every row carries the ID
                // of the record being edited, which UpdateProva later uses.
                if(this.IsAddingState)
                    row.ID = Prova.PkId;
                else
                    row.ID = this.SelecteProva.ID;

                row.Codice = Prova.Codice;
                row.stato_comm_str_ID = ItemID;

                // Known codes map to fixed translation keys; any other code uses "ID_" plus the
                // code, so code "XY" looks up "ID_XY".
                switch (Prova.Codice)
                {
                    case "RWL":
                        row.Nome = FppTranslator.FppTranslatorMsg.GetValue("ID_RESIST_CARICO_VENTO","");
                        break;
                    case "APE":
                        row.Nome = FppTranslator.FppTranslatorMsg.GetValue("ID_PERM_ARIA", "");
                        break;
                    case "WT":
                        row.Nome = FppTranslator.FppTranslatorMsg.GetValue("ID_TENUTA_ACQUA", "");
                        break;
                    case "OF":
                        row.Nome = FppTranslator.FppTranslatorMsg.GetValue("ID_FORZE_AZIONAMENTO", "");
                        break;
                    case "APR":
                        row.Nome = FppTranslator.FppTranslatorMsg.GetValue("ID_ISOLAMENTO_SUONI", "");
                        break;

                    case "TT":
                        row.Nome = FppTranslator.FppTranslatorMsg.GetValue("ID_TRASM_TERMICA", "");
                        break;

                    case "H":
                        row.Nome = FppTranslator.FppTranslatorMsg.GetValue("ID_H1", "");
                        break;

                    default:
                        row.Nome = FppTranslator.FppTranslatorMsg.GetValue("ID_" + Prova.Codice,"");
                        break;

                }

                if (SelecteProva != null)
                {
                    // Only a TT row with a TT selection has its value rounded to TTNumCifre
                    // decimals, e.g. with 2 digits a value parsing to 1.2345 becomes 1.23; a value
                    // that does not parse is copied unchanged.
                    if (Prova.Codice == "TT" && SelecteProva.Codice == "TT")
                    {
                        String innerValue = SelecteProva.Valore;
                        double ddbl;
                        bool conv_retVal = double.TryParse(innerValue, out ddbl);

                        if (!String.IsNullOrEmpty(SelecteProva.Valore) & conv_retVal)
                        {
                            double RowValue = Convert.ToDouble(SelecteProva.Valore);
                            int cifre = DorraLor.Core.FPPro.FPProIni.General.TTNumCifre;
                            RowValue = Math.Round(RowValue, cifre);
                            row.Valore = RowValue.ToString();
                        }
                        else
                            row.Valore = SelecteProva.Valore;
                    }
                    else
                        row.Valore = SelecteProva.Valore;
                }

               
                ObservableCollection<DorraLor.FpPro.Dal_m.TestsInfoObj> Prove =
                    new ObservableCollection<DorraLor.FpPro.Dal_m.TestsInfoObj>();

                // The allowed values are fetched separately for each row by its test code and
                // converted into ProveValoreModel entries.
                Prove = DorraLor.FpPro.Dal_m.QueryHandler.GetTestValue(Prova.Codice);

                var listprovavalori = new ObservableCollection<ProveValoreModel>();
                foreach (DorraLor.FpPro.Dal_m.TestsInfoObj PrValore in Prove)
                {
                    ProveValoreModel Pr_v = new ProveValoreModel();
                    Pr_v.ID = PrValore.IdProvaItt;
                    Pr_v.ProvaITT = PrValore.IdDescr;
                    Pr_v.Valore = PrValore.Valore;
                    listprovavalori.Add(Pr_v);
                }

                row.ListProvaValore = listprovavalori;

                _ret.Add(row);
            }

            // Sorting uses the translated Nome, so the display order depends on the active
            // language.
            _ret = _ret.OrderBy(i => i.Nome).ToList();

            //cosi' ordinate alfabeticamente vengono prelevate
            foreach (ProveModel _row in _ret)
            {
                
                // Each sorted row is copied into a new model carrying ID, values, Nome, Valore and
                // Codice, and appended to the current contents of ListProve.
                var pvm = new ProveModel();
                pvm.ID = _row.ID;
                pvm.ListProvaValore = _row.ListProvaValore;
                pvm.Nome = _row.Nome;
                pvm.Valore = _row.Valore;
                
                pvm.Codice = _row.Codice;

                _ListProve.Add(pvm);
            }

            
        }


        #region Commands

        public void _OkCommand()
        {
            // A TT value is rounded the same way as in LoadProve before it is saved.
            if (SelecteProva.Codice == "TT")
            {
                String innerValue = SelecteProva.Valore;
                double ddbl;
                bool conv_retVal = double.TryParse(innerValue, out ddbl);

                if (!String.IsNullOrEmpty(SelecteProva.Valore) & conv_retVal)
                {
                    double RowValue = Convert.ToDouble(SelecteProva.Valore);
                    int cifre = DorraLor.Core.FPPro.FPProIni.General.TTNumCifre;
                    RowValue = Math.Round(RowValue, cifre);
                    SelecteProva.Valore = RowValue.ToString();
                }
            }


            // Adding inserts a record for ItemID with the selected code and value, passing "0" as
            // the last argument; editing updates only the value of the record with the selection's
            // ID.
            if (this.IsAddingState)
            {
                JaldaZa.BO.SelListaVoci.SelListaProve.InsertProva(this.ItemID, this.SelecteProva.Codice,
                    this.SelecteProva.Valore, "0");
            }
            else
            {
                JaldaZa.BO.SelListaVoci.SelListaProve.UpdateProva(this.SelecteProva.Valore, this.SelecteProva.ID);
            }

            // RetValue must be set before CloseSignal, because the CloseSignal setter copies it
            // into the message.
            RetValue = 1;
            this.CloseSignal = true;
        }

        public void _CancelCommand()
        {
                RetValue = 0;
                this.CloseSignal = true;
        }

        public Boolean _Can_OkCommand()
        {
            // Ok is enabled whenever a selection exists; when adding, the selection must also have
            // a test code, so the empty one set by the constructor keeps it disabled.
            if (SelecteProva != null && (!this.IsAddingState || !String.IsNullOrEmpty(SelecteProva.Codice)))
                return true;

            return false;
        }

        public Boolean _Can_CancelCommand()
        {
            return true;
        }


        public Boolean CloseSignal
        {
            get { return _closeSignal; }
            // Every assignment, true or false, raises PropertyChanged and sends a ValueProvaMsg
            // with the current StringDefined, RetValue, selection and mode; a receiver must
            // register for ValueProvaMsg with the same token.
            set
            {
                _closeSignal = value;
                RaisePropertyChanged("CloseSignal");

                GalaSoft.MvvmLight.Messaging.Messenger.Default.Send(
               new Messages.ValueProvaMsg
               {
                   m_StringDefined = StringDefined,
                   m_IntDefined = RetValue,
                   SelProva = this.SelecteProva,
                   isAddingState = this.IsAddingState
               },GenericConstants.MessengerToken_AskProvaViewModel);

            }
        }


        
        public String StringDefined
        {
            get { return _stringDefined; }
            set
            {
                _stringDefined = value;
                RaisePropertyChanged("StringDefined");
            }
        }

        public ProveModel SelecteProva
        {
            get { return _selecteProva; }
            set
            {
                _selecteProva = value;
                RaisePropertyChanged("SelecteProva");
            }
        }

        public String SelectedProvaValue
        {
            get { return _selectedProvaValue; }
            set
            {
                _selectedProvaValue = value;
                RaisePropertyChanged("SelectedProvaValue");
            }
        }

        public ObservableCollection<ProveModel> ListProve
        {
            get { return _ListProve; }
            set
            {
                _ListProve = value;

            }
        }

        /// <summary>
        /// Selects the LoadProve source, how row IDs are chosen, insert or update in Ok, and Ok's
        /// enablement.
        /// </summary>
        public Boolean IsAddingState
        {
            get { return _isAddingState; }
            set
            {
                _isAddingState = value;
                RaisePropertyChanged("IsAddingState");
            }
        }

       
        #endregion
    }

    /// <summary>
    /// Token strings shared by senders and receivers of the messenger; a message reaches only
    /// recipients registered with an equal token.
    /// </summary>
    public class GenericConstants
    {
        public GenericConstants()
        {
            
        }

        public static string MessengerToken_MainView = "MessengerToken_MainView";
        public static string MessengerToken_MainViewModelCommands = "MessengerToken_MainViewModelCommands";
        public static string MessengerToken_AskProvaViewModel = "MessengerToken_AskProvaViewModel";
    }
  
}
