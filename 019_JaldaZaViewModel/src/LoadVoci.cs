/*
 * Backs a WPF screen for one commessa. It loads the voce list, its prove and matricole, the client
 * and collaborator lists, the delivery date and status flags through SelListaVoci and
 * SelWorkingPeople, and exposes them as bindable properties announced through PropertyChanged.
 * User actions arrive as MVVM Light RelayCommands and are carried out through a BoCommand built
 * for the same commessa. Two private flags, _isItemError and _isItemErrorDotMatrix, are set at
 * load and by reset, prova edits and date saves, and they gate the dot-matrix, print, export and
 * web-service commands. Matricola editing is a small state machine held in SelectedMatricola,
 * EnableMatricoleList, isAddMatricolaState and matricolaChangedValue. The commessa name and label
 * list given to the constructor are kept and passed to every later call.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using JaldaZa.Model;
using JaldaZa.ViewModel.Messages;
using GalaSoft.MvvmLight.Messaging;
using GalaSoft.MvvmLight.CommandWpf;
using System.Collections.ObjectModel;
using JaldaZa.BO;
using System.Windows.Input;
using JaldaZa.Com;
using System.Windows;
using ResourceLibrary.Messages;
using FppTranslator;
using FppLogManager;


namespace JaldaZa.ViewModel
{
    /// <summary>
    /// All bindable state here is plain CLR properties backed by fields and announced through
    /// OnPropertyChanged. No dependency properties are declared, even though the class derives from
    /// DependencyObject.
    /// </summary>
    public class LoadVoci : DependencyObject, INotifyPropertyChanged
    {
        /// <summary>
        /// Source of the voce list and of the status values the constructor reads once: DataConsOK,
        /// ValIdent, JobOrdered, CeEnabled and DataConsegna. It also holds the write calls used by
        /// the update commands.
        /// </summary>
        SelListaVoci dal_mDmObject;
        /// <summary>
        /// Recreated on every load and every reset. It supplies the client and collaborator lists
        /// and the people preselected for the commessa.
        /// </summary>
        SelWorkingPeople dal_WorkPObject;
        public VociModel Voce;

        /// <summary>
        /// True when at least one voce is in error, and it blocks DotCommand, WsAnfitCommand,
        /// PrintCommand and ExportGestCommand. Load and reset set it from the Err strings, and
        /// u_modifyProvaCE sets it from empty prova values.
        /// </summary>
        private bool _isItemError;
        /// <summary>
        /// True when DataConsOK from the data layer is null or empty. It blocks only DotCommand and
        /// is cleared when a delivery date is saved through UpdateDataConsCommand.
        /// </summary>
        private bool _isItemErrorDotMatrix;

        /// <summary>
        /// Load and reset replace this collection with a new instance rather than filling it.
        /// VociList has no setter, so the code must raise VociList by hand after every reassignment
        /// for bindings to pick up the new instance.
        /// </summary>
        private ObservableCollection<VociModel> _ListVoci = new ObservableCollection<VociModel>();
        public ObservableCollection<VociModel> VociList
        {
            get { return _ListVoci; }
        }

        private ObservableCollection<WorkingPeople> _ListCollaboratori = new ObservableCollection<WorkingPeople>();
        public ObservableCollection<WorkingPeople> ListCollaboratori
        {
            get { return _ListCollaboratori; }
            set { _ListCollaboratori = value; }
        }

        private ObservableCollection<WorkingPeople> _ListClienti = new ObservableCollection<WorkingPeople>();
        public ObservableCollection<WorkingPeople> ListClienti
        {
            get { return _ListClienti; }
            set { _ListClienti = value; }
        }

        private WorkingPeople _ClienteSel;
        public WorkingPeople ClienteSel
        {
            get { return _ClienteSel; }
            // Unlike CollaboratoreSel and PosatoreSel, this setter raises no notification. Load
            // and reset write the backing field directly and then announce ClienteSel themselves.
            set
            {
                _ClienteSel = value;
            }
        }


        private WorkingPeople _CollaboratoreSel;
        public WorkingPeople CollaboratoreSel
        {
            get { return _CollaboratoreSel; }
            set 
            { 
                _CollaboratoreSel = value;
                OnPropertyChanged("CollaboratoreSel");
            }
        }

        private WorkingPeople _PosatoreSel;
        public WorkingPeople PosatoreSel
        {
            get { return _PosatoreSel; }
            set 
            { 
                _PosatoreSel = value;
                OnPropertyChanged("PosatoreSel");
            }
        }
        /// <summary>
        /// Kept from the constructor, because every later command passes the commessa name, and
        /// some also the label list, back to the data and business layers.
        /// </summary>
        private string NomeCommessaG;

        private string labellistsG;


        /// <summary>
        /// Typed as object for binding. The commands cast it to VociModel, so anything else bound
        /// here makes those casts throw.
        /// </summary>
        private object _SelectedVoce;
        /// <summary>
        /// The commands cast this to ProveModel whenever it is not null.
        /// </summary>
        private object _SelectedProva;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// This and the seven properties after it hold the voce grid's column headers, taken from
        /// translated resources in the constructor.
        /// </summary>
        private string _gridVoceLabel = string.Empty;
        public string GridVoceLabel
        {
            get { return _gridVoceLabel; }
            set
            {
                _gridVoceLabel = value;
                OnPropertyChanged("GridVoceLabel");
            }
        }

        private string _gridVoceDescrizione = string.Empty;
        public string GridVoceDescrizione
        {
            get { return _gridVoceDescrizione; }
            set
            {
                _gridVoceDescrizione = value;
                OnPropertyChanged("GridVoceDescrizione");
            }
        }

        private string _gridVoceNumero = string.Empty;
        public string GridVoceNumero
        {
            get { return _gridVoceNumero; }
            set
            {
                _gridVoceNumero = value;
                OnPropertyChanged("GridVoceNumero");
            }
        }

        private string _gridVoceFpc = string.Empty;
        public string GridVoceFpc
        {
            get { return _gridVoceFpc; }
            set
            {
                _gridVoceFpc = value;
                OnPropertyChanged("GridVoceFpc");
            }
        }
        private string _gridVoceNumCertif = string.Empty;
        public string GridVoceNumCertif
        {
            get { return _gridVoceNumCertif; }
            set
            {
                _gridVoceNumCertif = value;
                OnPropertyChanged("GridVoceNumCertif");
            }
        }

        private string _gridVoceMisureLH = string.Empty;
        public string GridVoceMisureLH
        {
            get { return _gridVoceMisureLH; }
            set
            {
                _gridVoceMisureLH = value;
                OnPropertyChanged("GridVoceMisureLH");
            }
        }

        private string _gridVoceQta = string.Empty;
        public string GridVoceQta
        {
            get { return _gridVoceQta; }
            set
            {
                _gridVoceQta = value;
                OnPropertyChanged("GridVoceQta");
            }
        }

        private string _gridVoceDescrExt = string.Empty;
        public string GridVoceDescrExt
        {
            get { return _gridVoceDescrExt; }
            set
            {
                _gridVoceDescrExt = value;
                OnPropertyChanged("GridVoceDescrExt");
            }
        }

        /// <summary>
        /// Column headers for the prova grid, filled from translated resources in the constructor.
        /// </summary>
        private string _gridProvaNome = string.Empty;
        public string GridProvaNome
        {
            get { return _gridProvaNome; }
            set
            {
                _gridProvaNome = value;
                OnPropertyChanged("GridProvaNome");
            }
        }

        private string _gridProvaValore = string.Empty;
        public string GridProvaValore
        {
            get { return _gridProvaValore; }
            set
            {
                _gridProvaValore = value;
                OnPropertyChanged("GridProvaValore");
            }
        }

        /// <summary>
        /// Starts at the current time and is overwritten by the stored delivery date when one
        /// exists. UpdateDataConsCommand saves whatever value this holds.
        /// </summary>
        private DateTime _startDate = DateTime.Now;
        public DateTime StartDate
        {
            get { return _startDate; }
            set
            {
                _startDate = value;
                OnPropertyChanged("StartDate");
            }
        }

        private bool _ValIdentity;
        /// <summary>
        /// CloseCommand sets this to true through the property. Load and reset set it to false on
        /// the field, with no notification.
        /// </summary>
        private bool _CloseSignal;
        private object _SelectedMatricola;
        /// <summary>
        /// True while a new, not yet stored matricola is being edited. CancelMatrCommand then
        /// removes that entry, and OkMatrCommand inserts it instead of updating one.
        /// </summary>
        private bool isAddMatricolaState;
        /// <summary>
        /// False while a matricola is being edited, which disables PrintMatrCommand.
        /// </summary>
        private bool _EnableMatricoleList = true;
        /// <summary>
        /// The Valore a matricola had when editing began; CancelMatrCommand restores it.
        /// </summary>
        private string matricolaChangedValue = string.Empty;

        private string _wsAnfitLabel = string.Empty;

        private bool _JobOrdered;
        private bool _HasDataCons;
        private bool _CeEnabled;

        /// <summary>
        /// Leaves everything at its defaults: no commessa name, no _boCommand, and AddProveCommand
        /// and ModProveCommand both null.
        /// </summary>
        public LoadVoci() { }
        public LoadVoci(string NomeCommessa, string labellist)
        {
            // Any exception during the load is logged and swallowed, so the instance is still
            // created, and the fields after the failing step keep their defaults. If the failure
            // comes before the command assignments, AddProveCommand and ModProveCommand stay null.
            try
            {
                // These setters raise PropertyChanged, but nothing can subscribe while the
                // constructor is running, so those notifications reach no handler.
                GridVoceLabel = FppTranslatorMsg.GetValue("ETICHETTA", "");
                GridVoceDescrizione = FppTranslatorMsg.GetValue("DESCRIZIONE_6", "");
                GridVoceNumero = FppTranslatorMsg.GetValue("NUMERO_3", "");
                GridVoceFpc = FppTranslatorMsg.GetValue("IDL_FPC", "");
                GridVoceNumCertif = FppTranslatorMsg.GetValue("ID_NUMCERT", "");
                GridVoceMisureLH = FppTranslatorMsg.GetValue("MISURE_LXH", "");
                GridVoceQta = FppTranslatorMsg.GetValue("QUANTITA", "");
                GridVoceDescrExt = FppTranslatorMsg.GetValue("ID_DESCR_ALTERNATIVA", "");

                GridProvaNome = FppTranslatorMsg.GetValue("NOME_2", "");
                GridProvaValore = FppTranslatorMsg.GetValue("VALORE_4", "");

                _boCommand = new BoCommand(NomeCommessa);

                dal_mDmObject = new SelListaVoci(NomeCommessa);
                // The result goes straight into the backing field, so VociList is announced
                // separately below.
                _ListVoci = dal_mDmObject.ListaVoci(NomeCommessa, labellist);

                // A voce counts as in error when Err differs from the empty string, so a null Err
                // counts as an error too.
                List<VociModel> vociInErrore = (from c in _ListVoci where c.Err != "" select c).ToList<VociModel>();

                if (string.IsNullOrEmpty(dal_mDmObject.DataConsOK))
                {
                    _isItemErrorDotMatrix = true;
                }
                else
                {
                    _isItemErrorDotMatrix = false;
                }

                if (vociInErrore.Count > 0)
                {
                    _isItemError = true;
                }
                else
                {
                    _isItemError = false;
                }
                OnPropertyChanged("VociList");
                // First throws InvalidOperationException on an empty list. That lands in the
                // catch, leaving the people lists, the flags and the commands below unset.
                SelectedVoce = _ListVoci.First<VociModel>();

                dal_WorkPObject = new SelWorkingPeople();
                _ListClienti = dal_WorkPObject.ListaClientiCommessa(NomeCommessa);
                OnPropertyChanged("ListClienti");

                _ListCollaboratori = dal_WorkPObject.ListaCollaboratoriCommessa(NomeCommessa);
                OnPropertyChanged("ListCollaboratori");

                // These selections are written to the fields, not through the setters, so each
                // write is followed by an explicit notification.
                _ClienteSel = dal_WorkPObject.SelezionaCliente(NomeCommessa);
                OnPropertyChanged("ClienteSel");

                _CollaboratoreSel = dal_WorkPObject.SelezionaCollaboratore(NomeCommessa);
                OnPropertyChanged("CollaboratoreSel");

                _PosatoreSel = dal_WorkPObject.SelezionaPosatore(NomeCommessa);
                OnPropertyChanged("PosatoreSel");

                NomeCommessaG = NomeCommessa;
                labellistsG = labellist;

                // Written on the field without notification. It is later passed to
                // WriteDotMatrixXml.
                _ValIdentity = dal_mDmObject.ValIdent;

                // Set through its setter. JobOrdered gates every matricola command except
                // printing.
                JobOrdered = dal_mDmObject.JobOrdered;
                _CeEnabled = dal_mDmObject.CeEnabled;
                OnPropertyChanged("CeEnabled");
                // HasDataCons is true while no delivery date is stored and false once one exists.
                // For example, an empty DataConsegna leaves it true and leaves StartDate at the
                // current time.
                _HasDataCons = true;
                if(dal_mDmObject.DataConsegna != "")
                {
                    // Convert.ToDateTime parses with the current culture, so the stored string
                    // must be in a form that culture accepts.
                    _startDate = Convert.ToDateTime(dal_mDmObject.DataConsegna);
                    _HasDataCons = false;
                    OnPropertyChanged("StartDate");
                }
                OnPropertyChanged("HasDataCons");
                
                _CloseSignal = false;
                // The label text comes from the data layer for this commessa and is later replaced
                // by the reply from WsAnfitCommand.
                WsAnfitLabel = dal_mDmObject.GetEtichettaAnfit(NomeCommessa);

                

                #region COMMAND
                AddProveCommand = new RelayCommand(_AddProveCommand, _Can_AddProveCommand);
                ModProveCommand = new RelayCommand(_ModProveCommand, _Can_ModProveCommand);
                #endregion
            }
            catch (Exception ex)
            {
                LogManager.WriteLogException("(JaldaZa.ViewModel) LoadVoci - EXCEPTION: " + ex.Message);
            }
        }

        void AddUser(object parameter)
        { }

        #region COMMAND
        #region ADD PROVE COMMAND
        public RelayCommand AddProveCommand { get; private set; }
        public void _AddProveCommand()
        {
            // SelectedVoce must hold a VociModel. GetIdStruct maps the commessa name plus the voce
            // label to the id sent as itemId.
            VociModel _stateToAdd = (VociModel)SelectedVoce;
            string idCommessaToAdd = _boCommand.GetIdStruct(NomeCommessaG, _stateToAdd.Label);

            // SelProva set to null together with isAddingState set to true marks the request as a
            // new prova for that voce.
            OpenNewViewMessageProve _msg = new OpenNewViewMessageProve() 
                                                                        { 
                                                                            ViewName = "AskProvaView", Modal = true, SelProva = null, isAddingState = true,
                                                                            itemId = idCommessaToAdd
                                                                        };
            // Sent on the MainViewModelCommands token. Whichever receiver is registered for that
            // token and this message type opens the modal view.
            Messenger.Default.Send(_msg, GenericConstants.MessengerToken_MainViewModelCommands);
        }
        public bool _Can_AddProveCommand()
        { return true; }
        #endregion

        #region MOD PROVE COMMAND
        public RelayCommand ModProveCommand { get; private set; }
        public void _ModProveCommand()
        {
            VociModel _stateToAdd = (VociModel)SelectedVoce;
            string idCommessaToModify = _boCommand.GetIdStruct(NomeCommessaG, _stateToAdd.Label);

            // Unlike the add request, this one carries the currently selected prova, and
            // isAddingState is false.
            OpenNewViewMessageProve _msg = new OpenNewViewMessageProve()
            {
                ViewName = "AskProvaView",
                Modal = true,
                SelProva = (ProveModel)SelectedProva,
                isAddingState = false,
                itemId = idCommessaToModify
            };
            Messenger.Default.Send(_msg, GenericConstants.MessengerToken_MainViewModelCommands);
        }

        /// <summary>
        /// Editing needs a selected prova, and a mandatory prova (Obbligatorio 1) is locked unless
        /// its Codice is TT, RTA or TST. For example, Obbligatorio 1 with Codice TT is editable,
        /// Obbligatorio 1 with any other code is not, and Obbligatorio 0 is always editable.
        /// </summary>
        public bool _Can_ModProveCommand()
        {
            bool _canMod = true;
            if (SelectedProva == null)
            {
                _canMod = false;
            }
            if (SelectedProva != null)
            {
                ProveModel _canModProve = (ProveModel)SelectedProva;
                if ((_canModProve.Obbligatorio == 1) && (_canModProve.Codice != "TT") && (_canModProve.Codice != "RTA") && (_canModProve.Codice != "TST"))
                {
                    _canMod = false;
                }
            }

            return _canMod;
        }


        #endregion

        #endregion

        /// <summary>
        /// Applies a prova change to the selected voce, and does nothing when operationCanExecute
        /// is zero or negative. With isAdd, a new ProveModel built from prova is appended.
        /// Otherwise only the Valore of the currently selected prova is overwritten, and the prova
        /// parameter is read for nothing else.
        /// </summary>
        public void u_modifyProvaCE(string newVal, int operationCanExecute, ProveModel prova, bool isAdd)
        {
            if (operationCanExecute > 0)
            {
                VociModel _stateToAdd = (VociModel)SelectedVoce;
                if (isAdd)
                {
                    ProveModel _pToAdd = new ProveModel(prova);
                    _stateToAdd.ListProve.Add(_pToAdd);
                }
                else
                {
                    ProveModel selprv = (ProveModel)SelectedProva;
                    selprv.Valore = prova.Valore;

                    // Red marks a prova left without a value, black marks one that has a value.
                    if (string.IsNullOrEmpty(selprv.Valore))
                    {
                        selprv.ErrProvaColor = System.Windows.Media.Brushes.Red;
                    }
                    else
                    {
                        selprv.ErrProvaColor = System.Windows.Media.Brushes.Black;
                    }
                }

                // The selected voce turns green and loses its Err text only when every one of its
                // prove has a value. Otherwise it turns yellow and Err keeps whatever it held.
                bool _isErrorState = false;
                foreach (ProveModel _curProva in _stateToAdd.ListProve)
                {
                    if (string.IsNullOrEmpty(_curProva.Valore))
                    {
                        _isErrorState = true;
                        break;
                    }
                }

                if (!_isErrorState)
                {
                    _stateToAdd.ErrColor = System.Windows.Media.Brushes.Green;
                    _stateToAdd.Err = "";
                }
                else
                {
                    _stateToAdd.ErrColor = System.Windows.Media.Brushes.Yellow;
                }

                // The global flag is recomputed across every voce, using empty prova values rather
                // than the Err strings used at load. For example, two voci whose only empty prova
                // sits in the second give true, and the command gates read that value.
                _isErrorState = false;
                foreach (VociModel voc in _ListVoci)
                {
                    foreach (ProveModel prvCur in voc.ListProve)
                    {
                        if (string.IsNullOrEmpty(prvCur.Valore))
                        {
                            _isErrorState = true;
                            break;
                        }
                    }
                    if (_isErrorState)
                    {
                        break;
                    }
                }

                _isItemError = _isErrorState;
            }
        }

        public bool ValIdentity
        {
            get { return _ValIdentity; }
            set 
            { 
                _ValIdentity = value; 
                OnPropertyChanged("ValIdentity");
            }
        }

        public bool HasDataCons
        {
            get { return _HasDataCons; }
            set
            {
                _HasDataCons = value;
                OnPropertyChanged("HasDataCons");
            }
        }

        public object SelectedVoce
        {
            get { return _SelectedVoce; }
            // These setters compare by reference and notify only when a different object is
            // assigned.
            set { if (_SelectedVoce != value) { _SelectedVoce = value; OnPropertyChanged("SelectedVoce"); } }
        }

        public object SelectedProva
        {
            get { return _SelectedProva; }
            set { if (_SelectedProva != value) { _SelectedProva = value; OnPropertyChanged("SelectedProva"); } }
        }

        public bool JobOrdered    
        {
            get { return _JobOrdered; }
            // Notifies on every assignment, even when the value does not change.
            set { _JobOrdered = value; OnPropertyChanged("JobOrdered"); }
        }

        public bool CeEnabled
        {
            get { return _CeEnabled; }
            set { _CeEnabled = value; OnPropertyChanged("CeEnabled"); }
        }

        public object SelectedMatricola
        {
            get { return _SelectedMatricola; }
            set { if (_SelectedMatricola != value) { _SelectedMatricola = value; OnPropertyChanged("SelectedMatricola"); } }
        }

        public bool EnableMatricoleList
        {
            get { return _EnableMatricoleList; }
            set { if (_EnableMatricoleList != value) { _EnableMatricoleList = value; OnPropertyChanged("EnableMatricoleList"); } }
        }

        public bool CloseSignal
        {
            get { return _CloseSignal; }
            set { _CloseSignal = value; OnPropertyChanged("CloseSignal"); }
        }

        private bool _isWorking;
        public bool IsWorking
        {
            get { return _isWorking; }
            set { _isWorking = value; OnPropertyChanged("IsWorking"); }
        }

        /// <summary>
        /// Writes the dot-matrix XML for the whole list, using the selected client, collaborator
        /// and posatore and the identity flag. The business layer returns text through sConfirmCE,
        /// and any non-empty text is shown as a message-box message.
        /// </summary>
        private void DocCommandExecute()
        {
            string sConfirmCE = "";
            _boCommand.WriteDotMatrixXml(ref sConfirmCE, NomeCommessaG, labellistsG, _ListVoci, ClienteSel, CollaboratoreSel, PosatoreSel, ValIdentity);
            if(!string.IsNullOrEmpty(sConfirmCE))
            {
                ShowMessageBoxMessage _msg = new ShowMessageBoxMessage(sConfirmCE);
                Messenger.Default.Send(_msg, GenericConstants.MessengerToken_MainViewModelCommands);
            }
        }

        /// <summary>
        /// Requires both flags to be clear: no voce in error, and a non-empty DataConsOK or a
        /// delivery date saved in this session.
        /// </summary>
        private bool CanDocCommandExecute()
        {
            bool _canExecute = false;
            if (_isItemError || _isItemErrorDotMatrix)
                _canExecute = false;
            else
                _canExecute = true;

            return _canExecute;
        }


        /// <summary>
        /// Each read builds a new RelayCommand. The command holds no state of its own: its
        /// can-execute reads the view model's fields, and the CommandWpf RelayCommand re-evaluates
        /// it through WPF's CommandManager, so the plain flags take effect without notifications.
        /// </summary>
        public ICommand DotCommand 
        { 
            get 
            {
                return new RelayCommand(DocCommandExecute, CanDocCommandExecute); 
            } 
        }

        private void SaveCommandExecute()
        {
           
        }

        private bool CanSaveCommandExecute()
        {
            return true;
        }


        public ICommand SaveCommand
        {
            get
            {
                return new RelayCommand(SaveCommandExecute, CanSaveCommandExecute);
            }
        }
        

        public string WsAnfitLabel
        {
            get
            {
                return _wsAnfitLabel;
            }
            set
            {
                _wsAnfitLabel = value;
                OnPropertyChanged("WsAnfitLabel");
            }
        }

        /// <summary>
        /// Pushes each voce's quantity and dimensions to the data layer, then sends the request for
        /// the commessa and shows the reply in WsAnfitLabel. IsWorking is raised for the duration
        /// and cleared on both the normal path and the exception path.
        /// </summary>
        private void WsAnfitCommandExecute()
        {
            try
            {
                IsWorking = true;
                foreach (VociModel _voce in _ListVoci)
                {
                    // The dimensions stay zero when no job item carries the voce's label, and the
                    // first matching item wins.
                    double _length = 0;
                    double _height = 0;

                    // The job item list is fetched again through GetFFM for every voce, then
                    // searched by label.
                    foreach (DorraLor.Core.FPPro.JobItemData _jiCur in FppFileManagerObj.GetFFM(NomeCommessaG).JobItemsList)
                    {
                        if (_jiCur.label == _voce.Label)
                        {
                            _length = _jiCur.length;
                            _height = _jiCur.height;
                            break;
                        }
                    }

                    // length and height become text through double.ToString, which follows the
                    // current culture. For example, 1250.5 can become "1250,5" under a culture
                    // that uses a decimal comma.
                    dal_mDmObject.UpdateJobInfo(_voce.Voce, _voce.Quantita, _length.ToString(), _height.ToString(), _voce.stato_comm_str_ID);
                }
                WsAnfitLabel = _boCommand.SendRequestToAnfit(NomeCommessaG, labellistsG);

                // An empty reply is replaced with the translated error text, the same text shown
                // when an exception is caught.
                if (string.IsNullOrEmpty(_wsAnfitLabel))
                    WsAnfitLabel = FppTranslatorMsg.GetValue("ID_ERRORE", "");
                IsWorking = false;
            }
            catch (Exception ex)
            {
                LogManager.WriteLogException("(JaldaZa.ViewModel) WsAnfitCommandExecute - EXCEPTION: " + ex.Message);
                WsAnfitLabel = FppTranslatorMsg.GetValue("ID_ERRORE", "");
                IsWorking = false;
            }
        }

        private bool CanWsAnfitCommandExecute()
        {
            bool _canExecute = false;
            // Only voce errors block this command; a missing delivery date does not.
            if (_isItemError)
                _canExecute = false;
            else
                _canExecute = true;

            return _canExecute;
        }


        public ICommand WsAnfitCommand
        {
            get
            {
                return new RelayCommand(WsAnfitCommandExecute, CanWsAnfitCommandExecute);
            }
        }

        private BoCommand _boCommand;

        private void DelProveCommandExecute()
        { }

        /// <summary>
        /// Deletion needs a selected prova, and a prova with Viene_da_ce equal to 1 or Obbligatorio
        /// equal to 1 cannot be deleted.
        /// </summary>
        private bool CanDelProveCommandExecute()
        {
            bool _canDelete = false;

            if(SelectedProva != null)
            {
                ProveModel selProva = (ProveModel)SelectedProva;
                if (selProva.Viene_da_ce == 1 || selProva.Obbligatorio == 1)
                    _canDelete = false;
                else
                    _canDelete = true;
            }
            
            return _canDelete;
        }

        /// <summary>
        /// Removes the prova from the store by its stato_comm_str_ID and Codice, then from the
        /// selected voce's ListProve. Neither the voce's color nor _isItemError is recomputed here.
        /// </summary>
        private void DeleteCommandExecute()
        {
            ProveModel _proveState = (ProveModel)SelectedProva;
            SelListaVoci.SelListaProve.DeleteProva(_proveState.stato_comm_str_ID, _proveState.Codice);
            ((VociModel)SelectedVoce).ListProve.Remove(_proveState);
            OnPropertyChanged("VociList");
        }

        public ICommand DelProveCommand
        {
            get
            {
                return new RelayCommand(DeleteCommandExecute, CanDelProveCommandExecute);
            }
        }

        private bool CanResetProveCommandExecute()
        { return true; }

        /// <summary>
        /// Resets the selected voce's prove through the business layer, then reloads the voci, the
        /// people and both error flags the same way the constructor does. ValIdentity, JobOrdered,
        /// CeEnabled, the delivery date and WsAnfitLabel are not reloaded.
        /// </summary>
        private void ResetProveCommandExecute()
        {
            try
            {
                IsWorking = true;

                _boCommand.ResetProveCE(((VociModel)SelectedVoce).stato_comm_str_ID);
                

                // Clearing the old collections first empties whatever view is still bound to them
                // before the new instances are announced.
                _ListVoci.Clear();
                _ListClienti = new ObservableCollection<WorkingPeople>();
                _ListCollaboratori.Clear();
                _ListVoci = dal_mDmObject.ListaVoci(NomeCommessaG, labellistsG);

                OnPropertyChanged("VociList");
                List<VociModel> vociInErrore = (from c in _ListVoci where c.Err != "" select c).ToList<VociModel>();

                if (string.IsNullOrEmpty(dal_mDmObject.DataConsOK))
                {
                    _isItemErrorDotMatrix = true;
                }
                else
                {
                    _isItemErrorDotMatrix = false;
                }

                if (vociInErrore.Count > 0)
                {
                    _isItemError = true;
                }
                else
                {
                    _isItemError = false;
                }

                // As in the constructor, First throws on an empty reload. The catch logs it, and
                // IsWorking stays true.
                SelectedVoce = _ListVoci.First<VociModel>();

                dal_WorkPObject = new SelWorkingPeople();
                _ListClienti = dal_WorkPObject.ListaClientiCommessa(NomeCommessaG);
                OnPropertyChanged("ListClienti");

                _ListCollaboratori = dal_WorkPObject.ListaCollaboratoriCommessa(NomeCommessaG);
                OnPropertyChanged("ListCollaboratori");

                _ClienteSel = dal_WorkPObject.SelezionaCliente(NomeCommessaG);
                OnPropertyChanged("ClienteSel");

                _CollaboratoreSel = dal_WorkPObject.SelezionaCollaboratore(NomeCommessaG);
                OnPropertyChanged("CollaboratoreSel");

                _PosatoreSel = dal_WorkPObject.SelezionaPosatore(NomeCommessaG);
                OnPropertyChanged("PosatoreSel");

                _CloseSignal = false;

                IsWorking = false;
            }
            catch (Exception ex)
            {
                LogManager.WriteLogException("(JaldaZa.ViewModel) ResetProveCommandExecute - EXCEPTION: " + ex.Message);
            }
        }

        public ICommand ResetProveCommand
        {
            get
            {
                return new RelayCommand(ResetProveCommandExecute, CanResetProveCommandExecute);
            }
        }

        private bool CanAddProveCommandExecute()
        {
            return true;
        }

        private void AddCommandExecute()
        {
            ProveModel _pToAdd = new ProveModel();
            ((VociModel)SelectedVoce).ListProve.Add(_pToAdd);

            OnPropertyChanged("VociList");
        }

        /// <summary>
        /// Signals close through CloseSignal and drops the data layer's _fppFileManagerData
        /// reference.
        /// </summary>
        private void CloseCommandExecute()
        {
            CloseSignal = true;

            dal_mDmObject._fppFileManagerData = null;
        }

        private bool CanCloseCommandExecute()
        {
            return true;
        }


        public ICommand CloseCommand
        {
            get
            {
                return new RelayCommand(CloseCommandExecute, CanCloseCommandExecute);
            }
        }

        /// <summary>
        /// Builds a map from each voce's Label to its DescrExt and prints it with the selected
        /// client's RagSoc as recipient, so ClienteSel must be set.
        /// </summary>
        private void PrintCommandExecute()
        {
            Dictionary<string, string> _voci = new Dictionary<string, string>();
            foreach (VociModel _voce in _ListVoci)
            {
                // Dictionary.Add throws ArgumentException on a repeated Label, so every voce label
                // must be unique for the print to go ahead.
                _voci.Add(_voce.Label, _voce.DescrExt);
            }
            string _consegnatoA = ClienteSel.RagSoc;

            _boCommand.PrintDocumentCE(NomeCommessaG, _voci, _consegnatoA);
        }

        private bool CanPrintCommandExecute()
        {
            bool _canExecute = false;
            if (_isItemError)
                _canExecute = false;
            else
                _canExecute = true;

            return _canExecute;
        }


        public ICommand PrintCommand
        {
            get
            {
                return new RelayCommand(PrintCommandExecute, CanPrintCommandExecute);
            }
        }

        /// <summary>
        /// The null check skips raising the event when no handler is attached.
        /// </summary>
        public void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        //delete matricola
        private bool CanDelMatrCommandExecute()
        {
            // Requires JobOrdered. When a voce is selected, it also needs a non-empty matricola
            // list and a selected matricola.
            bool _canExecute = true;
            if (SelectedVoce != null)
            {
                if (((VociModel)SelectedVoce).ListMatricole.Count == 0 || SelectedMatricola == null)
                    _canExecute = false;
            }

            if (!JobOrdered)
            {
                _canExecute = false;
            }

            return _canExecute;
        }

        /// <summary>
        /// Deletes the matricola in the store by its Id, removes it locally, then selects the first
        /// one left, if any.
        /// </summary>
        private void DelMatrCommandExecute()
        {
            VociModel _vociSel = (VociModel)SelectedVoce;
            MatricoleModel _matricolaSel = (MatricoleModel)SelectedMatricola;

            _boCommand.DeleteMatricola(_matricolaSel.Id);
            _vociSel.ListMatricole.Remove(_matricolaSel);
            if (_vociSel.ListMatricole.Count > 0)
            {
                SelectedMatricola = _vociSel.ListMatricole[0];
            }
        }

        public ICommand DelMatrCommand
        {
            get
            {
                return new RelayCommand(DelMatrCommandExecute, CanDelMatrCommandExecute);
            }
        }

        //add matricola
        private bool CanAddMatrCommandExecute()
        {
            // A voce can hold at most Quantita matricole; for example, with Quantita "3" and three
            // entries, adding is blocked. Convert.ToInt32 throws on a non-numeric Quantita, and
            // JobOrdered must also be true.
            bool _canExecute = true;
            if (SelectedVoce != null)
            {
                VociModel _vociSel = (VociModel)SelectedVoce;
                if (_vociSel.ListMatricole.Count >= Convert.ToInt32(_vociSel.Quantita))
                    _canExecute = false;
            }
            if (!JobOrdered)
            {
                _canExecute = false;
            }

            return _canExecute;
        }

        /// <summary>
        /// Starts an add: a blank MatricoleModel is appended in edit mode and selected, the list is
        /// disabled, and add state is recorded. Nothing is stored until OkMatrCommand runs.
        /// </summary>
        private void AddMatrCommandExecute()
        {
            try 
	        {
                isAddMatricolaState = true;
                VociModel _vociSel = (VociModel)SelectedVoce;
                MatricoleModel _mat = new MatricoleModel();

                _vociSel.ListMatricole.Add(_mat);
                EnableMatricoleList = false;
                _mat.IsEditing = true;
                SelectedMatricola = _mat;
	        }
	        catch (Exception ex)
	        {
		         LogManager.WriteLogException("(JaldaZa.ViewModel) AddMatrCommandExecute - EXCEPTION: " + ex.Message);
	        }
        }

        public ICommand AddMatrCommand
        {
            get
            {
                return new RelayCommand(AddMatrCommandExecute, CanAddMatrCommandExecute);
            }
        }


        //edit matricola
        private bool CanEditMatrCommandExecute()
        {
            bool _canExecute = true;
            if (SelectedMatricola == null)
            {
                _canExecute = false;
            }
            if (!JobOrdered)
            {
                _canExecute = false;
            }
            return _canExecute;
        }

        /// <summary>
        /// Toggles edit mode on the selected matricola. Entering edit records the current Valore
        /// for CancelMatrCommand and clears add state. Leaving edit this way re-enables the list
        /// without saving anything.
        /// </summary>
        private void EditMatrCommandExecute()
        {
            if (((MatricoleModel)SelectedMatricola).IsEditing)
            {
                ((MatricoleModel)SelectedMatricola).IsEditing = false;
                EnableMatricoleList = true;
            }
            else
            {
                isAddMatricolaState = false;
                ((MatricoleModel)SelectedMatricola).IsEditing = true;
                EnableMatricoleList = false;
                matricolaChangedValue = ((MatricoleModel)SelectedMatricola).Valore;
            }
        }

        public ICommand EditMatrCommand
        {
            get
            {
                return new RelayCommand(EditMatrCommandExecute, CanEditMatrCommandExecute);
            }
        }

        //cancel matricola
        private bool CanCancelMatrCommandExecute()
        {
            bool _canExecute = true;
            if (!JobOrdered)
            {
                _canExecute = false;
            }
            return _canExecute;
        }

        /// <summary>
        /// Ends editing. An unsaved new entry is removed. An existing one gets back the value it
        /// had when editing began, and the first matricola is selected.
        /// </summary>
        private void CancelMatrCommandExecute()
        {
            ((MatricoleModel)SelectedMatricola).IsEditing = false;
            VociModel _vociSel = (VociModel)SelectedVoce;
            EnableMatricoleList = true;
            if (isAddMatricolaState)
            {
                _vociSel.ListMatricole.Remove((MatricoleModel)SelectedMatricola);
                isAddMatricolaState = false;
            }
            else
            {
                ((MatricoleModel)SelectedMatricola).Valore = matricolaChangedValue;
                SelectedMatricola = _vociSel.ListMatricole[0];
            }

        }

        public ICommand CancelMatrCommand
        {
            get
            {
                return new RelayCommand(CancelMatrCommandExecute, CanCancelMatrCommandExecute);
            }
        }

        //ok matricola
        private bool CanOkMatrCommandExecute()
        {
            bool _canExecute = true;
            if (!JobOrdered)
            {
                _canExecute = false;
            }
            return _canExecute;
        }

        /// <summary>
        /// Confirms the edited matricola. A null Valore shows a prompt and keeps edit mode active;
        /// an empty string passes this check and goes on.
        /// </summary>
        private void OkMatrCommandExecute()
        {
            MatricoleModel _m = (MatricoleModel)SelectedMatricola;

            if (_m.Valore == null)
            {
                ShowMessageBoxMessage _msg = new ShowMessageBoxMessage(FppTranslatorMsg.GetValue("INSERIRE_MATRICOLA",""));
                Messenger.Default.Send(_msg, GenericConstants.MessengerToken_MainViewModelCommands);
                return;

            }

            _m.IsEditing = false;
            EnableMatricoleList = true;

            List<string> listIdMatEffettuate = new List<string>();

            VociModel _vociSel = (VociModel)SelectedVoce;

            // Ids already recorded, fetched from the query layer and compared against the stripped
            // value below.
            listIdMatEffettuate = DorraLor.FpPro.Dal_m.QueryHandler.GetIdMatMobCeAll();
            // Dashes and underscores are stripped before the duplicate check and before storing,
            // so "AB-12_3" is checked and saved as "AB123".
            string _mat = _m.Valore.Replace("-", "").Replace("_", "");

            // A value not yet recorded is either inserted under the voce's structure id (add
            // state) or written over the existing Id. A value already recorded only produces a
            // warning message with the stripped text.
            if (!listIdMatEffettuate.Contains(_mat))
            {
                if (isAddMatricolaState)
                {
                    string _idCommessa = _boCommand.GetIdStruct(NomeCommessaG, _vociSel.Label);
                    _boCommand.InsertMatricola(_idCommessa, _mat);
                }
                else
                {
                    //modifica
                    _boCommand.UpdateMatricola(_mat, _m.Id);
                }
            }
            else
            {
                ConfirmMessageWithParam _msg = new ConfirmMessageWithParam(FppTranslatorMsg.GetValue("Attenzione", ""), FppTranslatorMsg.GetValue("MATRICOLA_GIA_PRESENTE", "") + "\t" + _mat);
                Messenger.Default.Send(_msg, GenericConstants.MessengerToken_MainViewModelCommands);
            }

            // The list is rebuilt from the store in either case, so a rejected new entry
            // disappears and the view shows only what was stored.
            _vociSel.ListMatricole.Clear();

            ObservableCollection<MatricoleModel> _matricole = SelListaMatricole.ListaMatricole(NomeCommessaG, _vociSel.Label);
            foreach (MatricoleModel _matVoce in _matricole)
            {
                _vociSel.ListMatricole.Add(_matVoce);
            }
        }

        public ICommand OkMatrCommand
        {
            get
            {
                return new RelayCommand(OkMatrCommandExecute, CanOkMatrCommandExecute);
            }
        }

        //custom matricola
        private bool CanCustomMatrCommandExecute()
        {
            // Generation is offered only for a selected voce that has no matricole yet, and only
            // when JobOrdered is true.
            bool _canExecute = false;
            if (SelectedVoce != null)
            {
                if (((VociModel)SelectedVoce).ListMatricole.Count == 0)
                    _canExecute = true;
            }
            if (!JobOrdered)
            {
                _canExecute = false;
            }
            return _canExecute;
        }

        /// <summary>
        /// Generates Quantita matricole numbered from 1 (for example 1 to 4 when Quantita is "4"),
        /// inserts each under the voce's structure id, then loads them back from the store and
        /// selects the first.
        /// </summary>
        private void CustomMatrCommandExecute()
        {
            VociModel _vociSel = (VociModel)SelectedVoce;
            string _idCommessa = _boCommand.GetIdStruct(NomeCommessaG, _vociSel.Label);

            for (int _iMat = 1; _iMat <= Convert.ToInt32(_vociSel.Quantita); _iMat++)
            {
                string _mat = _boCommand.CreateMatricola(NomeCommessaG, _vociSel.Label, _iMat);
                _boCommand.InsertMatricola(_idCommessa, _mat);
            }

            // The can-execute rule needs an empty local list, so appending the stored entries adds
            // each of them just once.
            ObservableCollection<MatricoleModel> _matricole = SelListaMatricole.ListaMatricole(NomeCommessaG, _vociSel.Label);
            foreach (MatricoleModel _matVoce in _matricole)
            {
                _vociSel.ListMatricole.Add(_matVoce);
            }
            if (_vociSel.ListMatricole.Count > 0)
            {
                SelectedMatricola = _vociSel.ListMatricole[0];
            }
        }

        public ICommand CustomMatrCommand
        {
            get
            {
                return new RelayCommand(CustomMatrCommandExecute, CanCustomMatrCommandExecute);
            }
        }

        //print matricola
        private bool CanPrintMatrCommandExecute()
        {
            // Printing needs matricole on the selected voce and no edit in progress. JobOrdered is
            // not checked.
            bool _canExecute = true;
            if (SelectedVoce != null)
            {
                if (((VociModel)SelectedVoce).ListMatricole.Count == 0)
                    _canExecute = false;
            }
            if (!EnableMatricoleList)
            {
                _canExecute = false;
            }
            return _canExecute;
        }

        /// <summary>
        /// Prints only the selected voce's matricole; the map holds just the first voce whose label
        /// matches.
        /// </summary>
        private void PrintMatrCommandExecute()
        {
            Dictionary<string, string> _voci = new Dictionary<string, string>();

            VociModel _vociSel = (VociModel)SelectedVoce;
            foreach (VociModel _voce in _ListVoci)
            {
                if (_voce.Label == _vociSel.Label)
                {
                    _voci.Add(_voce.Label, _voce.DescrExt);
                    break;
                }
            }

            _boCommand.PrintMatricoleCE(NomeCommessaG, _voci);
        }

        public ICommand PrintMatrCommand
        {
            get
            {
                return new RelayCommand(PrintMatrCommandExecute, CanPrintMatrCommandExecute);
            }
        }

        private bool CanUpdateCollCommandExecute(object sender)
        {
            return true;
        }

        /// <summary>
        /// Writes the selected collaborator's IdPers to the job, so CollaboratoreSel must be set.
        /// UpdatePos and UpdateCliente below follow the same pattern with their own selection.
        /// </summary>
        private void UpdateCollCommandExecute(object sender)
        {
            WorkingPeople _pers = CollaboratoreSel;
            dal_mDmObject.UpdateJobCollaboratore(_pers.IdPers, NomeCommessaG);
        }

        public ICommand UpdateCollCommand
        {
            get
            {
                return new RelayCommand<object>(UpdateCollCommandExecute, CanUpdateCollCommandExecute);
            }
        }

        private bool CanUpdatePosCommandExecute(object sender)
        {
            return true;
        }

        private void UpdatePosCommandExecute(object sender)
        {
            WorkingPeople _pers = PosatoreSel;
            dal_mDmObject.UpdateJobPosatore(_pers.IdPers, NomeCommessaG);
        }

        public ICommand UpdatePosCommand
        {
            get
            {
                return new RelayCommand<object>(UpdatePosCommandExecute, CanUpdatePosCommandExecute);
            }
        }

        private bool CanUpdateDataConsCommandExecute(object sender)
        {
            return true;
        }

        /// <summary>
        /// Saves StartDate as text in the current culture's format. It then clears the dot-matrix
        /// block and sets HasDataCons to false, matching the state of a job loaded with a stored
        /// date.
        /// </summary>
        private void UpdateDataConsCommandExecute(object sender)
        {
            dal_mDmObject.UpdateJobDataCons(_startDate.ToString(),NomeCommessaG);
            _isItemErrorDotMatrix = false;
            _HasDataCons = false;
            OnPropertyChanged("HasDataCons");
        }

        public ICommand UpdateDataConsCommand
        {
            get
            {
                return new RelayCommand<object>(UpdateDataConsCommandExecute, CanUpdateDataConsCommandExecute);
            }
        }

        private bool CanUpdateClienteCommandExecute(object sender)
        {
            return true;
        }

        private void UpdateClienteCommandExecute(object sender)
        {
            WorkingPeople _pers = ClienteSel;
            dal_mDmObject.UpdateJobCliente(_pers.IdPers, NomeCommessaG);
        }

        public ICommand UpdateClienteCommand
        {
            get
            {
                return new RelayCommand<object>(UpdateClienteCommandExecute, CanUpdateClienteCommandExecute);
            }
        }

        private bool CanExportGestCommandExecute(object sender)
        {
            bool _canExecute = false;
            // Only _isItemError gates this, as with PrintCommand and WsAnfitCommand.
            if (_isItemError)
                _canExecute = false;
            else
                _canExecute = true;

            return _canExecute;
        }

        /// <summary>
        /// Builds the same label-to-DescrExt map as PrintCommandExecute, so repeated labels throw
        /// here too. The recipient is the selected collaborator's RagSoc rather than the client's.
        /// </summary>
        private void ExportGestCommandExecute(object sender)
        {
            IsWorking = true;
            Dictionary<string, string> _voci = new Dictionary<string, string>();
            foreach (VociModel _voce in _ListVoci)
            {
                _voci.Add(_voce.Label, _voce.DescrExt);
            }
            string _consegnatoA = CollaboratoreSel.RagSoc;

            _boCommand.PrintExportToGest(NomeCommessaG, _voci, _consegnatoA);
            IsWorking = false;
        }

        public ICommand ExportGestCommand
        {
            get
            {
                return new RelayCommand<object>(ExportGestCommandExecute, CanExportGestCommandExecute);
            }
        }
    }
}
