/*
 * Keeps an editable, per-series table of contact values for three contact kinds, which the data
 * layer identifies by the type codes 1, 2 and 3. The constructor loads every kind from
 * BOContattiGP into a master collection of clones. The grid-bound lists are rebuilt lazily from
 * those masters: they show every entry when the series filter is "(tutti)" and only the first
 * matching entry otherwise. The grid commands for selection, cell-edit end and delete write back
 * into the masters, then empty the bound list and raise its change notice so the next read
 * rebuilds it. Save sends clones of all three masters back through BOContattiGP and then raises
 * CloseSignal.
 */
using TornevioContattiGP.BO;
using TornevioContattiGP.Model;
using DalreVo.BO;
using DalreVo.Model;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using System.Collections.ObjectModel;

namespace PelmeDex.ViewModel
{
    /// <summary>
    /// View model for the contact editor. Each of the three kinds has the same shape: a master
    /// collection, a bound list, a selected row and three commands, all routed by type code through
    /// the General helpers below.
    /// </summary>
    public class ContactGPViewModel : ViewModelBase
    {
        #region "Attributes"

        /// <summary>
        /// Passed to the log manager in the constructor as the log name.
        /// </summary>
        private const string LOG_FILE = "PelmeDex";

        /// <summary>
        /// Backing field for CloseSignal, which is set true only at the end of a save.
        /// </summary>
        private bool _closeSignal;

        /// <summary>
        /// "(tutti)" means no filter. The first read of any bound list replaces a null or empty
        /// value with it.
        /// </summary>
        private string _SelectedSerie;

        /// <summary>
        /// Backing field only; the getter refills the collection's contents on every read, so a
        /// value stored through the setter keeps only its object identity.
        /// </summary>
        private ObservableCollection<string> _listSerieProfVM;

        /// <summary>
        /// Same pattern as the field above: the getter clears and refills this collection on every
        /// read.
        /// </summary>
        private ObservableCollection<string> _listSerieProfCB;

        /// <summary>
        /// Master collection for type code 1. It always holds clones, so grid rows and master
        /// entries are distinct objects, and values move between them only through the General
        /// helpers.
        /// </summary>
        private Collection<ContattiGPModel> ListContattiGPApribiliTot;
        private ContattiGPModel _SelectedContattoGPApribili;
        /// <summary>
        /// Bound list for type code 1. An empty list is treated as stale and is rebuilt from the
        /// master on the next read.
        /// </summary>
        private ObservableCollection<ContattiGPModel> _listContattiGPApribili;

        /// <summary>
        /// Master, selection and bound list for type code 2, kept the same way as the type 1
        /// fields.
        /// </summary>
        private Collection<ContattiGPModel> ListContattiGPFacMntTrvTot;
        private ContattiGPModel _SelectedContattoGPFacMntTrv;
        private ObservableCollection<ContattiGPModel> _listContattiGPFacMntTrv;

        /// <summary>
        /// Master, selection and bound list for type code 3, kept the same way as the type 1
        /// fields.
        /// </summary>
        private Collection<ContattiGPModel> ListContattiGPFacPressTot;
        private ContattiGPModel _SelectedContattoGPFacPress;
        private ObservableCollection<ContattiGPModel> _listContattiGPFacPress;

        #endregion "Attributes"

        #region "Get/Set"

        /// <summary>
        /// Bound to grid selection changes. The parameter must be null or a ContattiGPModel,
        /// because the handler casts it.
        /// </summary>
        public RelayCommand<object> SelectionChangedCommandApribili
        {
            get;
            set;
        }

        public RelayCommand<object> SelectionChangedCommandFacMntTrv
        {
            get;
            set;
        }

        public RelayCommand<object> SelectionChangedCommandFacPress
        {
            get;
            set;
        }

        /// <summary>
        /// Fires when a cell edit ends. The parameter is ignored, and every row of the bound list
        /// is copied back into the master.
        /// </summary>
        public RelayCommand<object> CellEditEndingApribiliCommand
        {
            get;
            set;
        }

        public RelayCommand<object> CellEditEndingFacMntTrvCommand
        {
            get;
            set;
        }

        public RelayCommand<object> CellEditEndingFacPressCommand
        {
            get;
            set;
        }

        /// <summary>
        /// The delete commands take no parameter; each acts on its matching Selected property.
        /// </summary>
        public RelayCommand DeleteContattoGPApribiliCommand
        {
            get;
            set;
        }

        public RelayCommand DeleteContattoGPFacMntTrvCommand
        {
            get;
            set;
        }

        public RelayCommand DeleteContattoGPFacPressCommand
        {
            get;
            set;
        }

        /// <summary>
        /// Always enabled, because _Can_SaveCommand returns true.
        /// </summary>
        public RelayCommand SaveCommand
        {
            get;
            private set;
        }

        /// <summary>
        /// Raises its notice on every assignment, even when the value is unchanged.
        /// </summary>
        public bool CloseSignal
        {
            get
            {
                return _closeSignal;
            }
            set
            {
                _closeSignal = value;
                RaisePropertyChanged("CloseSignal");
            }
        }

        public string SelectedSerie
        {
            get
            {
                return _SelectedSerie;
            }
            set
            {
                // Only a real change invalidates the lists; assigning the same series again leaves
                // them intact.
                if (_SelectedSerie != value)
                {
                    // Clearing the bound lists is what makes their getters rebuild under the new
                    // filter. The null checks let this run even before the lists exist.
                    if (_listContattiGPApribili != null) _listContattiGPApribili.Clear();
                    if (_listContattiGPFacMntTrv != null) _listContattiGPFacMntTrv.Clear();
                    if (_listContattiGPFacPress != null) _listContattiGPFacPress.Clear();
                    _SelectedSerie = value;
                    RaisePropertyChanged("SelectedSerie");
                    RaisePropertyChanged("ListContattiGPApribili");
                    RaisePropertyChanged("ListContattiGPFacMntTrv");
                    RaisePropertyChanged("ListContattiGPFacPress");
                    // The series choice list also depends on the filter, so its notice is raised
                    // too.
                    RaisePropertyChanged("ListSerieProfCB");
                }
            }
        }
        #endregion "Get/Set"

        #region List Command

        /// <summary>
        /// Each read creates a BOSerieProf and reloads the names from GetSerieProf(true) into the
        /// same collection object.
        /// </summary>
        public ObservableCollection<string> ListSerieProfVM
        {
            get
            {
                {
                    BOSerieProf boSerieProf = new BOSerieProf();

                    if (_listSerieProfVM == null)
                    {
                        _listSerieProfVM = new ObservableCollection<string>();
                    }

                    _listSerieProfVM.Clear();

                    // carica la lista della serie di profili
                    System.Collections.Generic.List<SerieProf> LocalListSerieProf = boSerieProf.GetSerieProf(true);
                    // Names are copied in the order returned, and empty names are kept, unlike in
                    // ListSerieProfCB.
                    for (int i = 0; i < LocalListSerieProf.Count; i++) _listSerieProfVM.Add(LocalListSerieProf[i].NomeSerieProf);
                    return _listSerieProfVM;
                }
            }
            set
            {
                if (_listSerieProfVM != value)
                {
                    _listSerieProfVM = value;
                    RaisePropertyChanged("ListSerieProfVM");
                }
            }
        }

        /// <summary>
        /// Under "(tutti)" this holds every non-empty series name from GetSerieProf(false);
        /// otherwise it holds only the selected series.
        /// </summary>
        public ObservableCollection<string> ListSerieProfCB
        {
            get
            {
                BOSerieProf boSerieProf = new BOSerieProf();

                if (_listSerieProfCB == null)
                {
                    _listSerieProfCB = new ObservableCollection<string>();
                }

                _listSerieProfCB.Clear();
                if (SelectedSerie == "(tutti)")
                {
                    System.Collections.Generic.List<SerieProf> LocalListSerieProf = boSerieProf.GetSerieProf(false);
                    for (int i = 0; i < LocalListSerieProf.Count; i++)
                    {
                        if (LocalListSerieProf[i].NomeSerieProf != string.Empty)
                            _listSerieProfCB.Add(LocalListSerieProf[i].NomeSerieProf);
                    }
                }
                else
                {
                    _listSerieProfCB.Add(SelectedSerie);
                }
                return _listSerieProfCB;
            }
            set
            {
                if (_listSerieProfCB != value)
                {
                    _listSerieProfCB = value;
                    RaisePropertyChanged("ListSerieProfCB");
                }
            }
        }
        #region Apribili

        public ContattiGPModel SelectedContattoGPApribili
        {
            get
            {
                return _SelectedContattoGPApribili;
            }
            set
            {
                _SelectedContattoGPApribili = value;
                RaisePropertyChanged("SelectedContattoGPApribili");
            }
        }

        /// <summary>
        /// This getter has side effects. A null or empty filter is set to "(tutti)" through the
        /// setter, which clears all three bound lists and raises their notices before this list is
        /// rebuilt.
        /// </summary>
        public ObservableCollection<ContattiGPModel> ListContattiGPApribili
        {
            get
            {
                if (SelectedSerie == null) SelectedSerie = "(tutti)";
                if (SelectedSerie == string.Empty) SelectedSerie = "(tutti)";

                // The list is rebuilt when it is null or has zero rows. A filtered series with no
                // entry in the master therefore gives an empty list that is rebuilt again on every
                // read.
                if (_listContattiGPApribili == null || _listContattiGPApribili.Count == 0)
                {
                    _listContattiGPApribili = new ObservableCollection<ContattiGPModel>();
                    if (SelectedSerie == "(tutti)")
                    {
                        // Entries are cloned in master order, so under "(tutti)" index i of the
                        // bound list matches index i of the master; GeneralSelectionChanged relies
                        // on this.
                        for (int i = 0; i < ListContattiGPApribiliTot.Count; i++) _listContattiGPApribili.Add((ContattiGPModel)ListContattiGPApribiliTot[i].Clone());
                    }
                    else
                    {
                        for (int i = 0; i < ListContattiGPApribiliTot.Count; i++)
                        {
                            if (ListContattiGPApribiliTot[i].Serie == SelectedSerie)
                            {
                                _listContattiGPApribili.Add((ContattiGPModel)ListContattiGPApribiliTot[i].Clone());
                                // The loop stops at the first match. If two master entries have
                                // series "A", only the first one is shown.
                                break;
                            }
                        }
                    }
                }
                return _listContattiGPApribili;
            }
            set
            {
                if (_listContattiGPApribili != value)
                {
                    _listContattiGPApribili = value;
                    RaisePropertyChanged("ListContattiGPApribili");
                }
            }
        }

        /// <summary>
        /// Cell-edit handler for type code 1; the sender is ignored.
        /// </summary>
        private void CellEditingApribiliExecute(object sender)
        {
            GeneralCellEditing(1);
        }

        /// <summary>
        /// Deletes the master entry that matches SelectedContattoGPApribili.
        /// </summary>
        private void DeleteContattoGPApribiliExecute()
        {
            GeneralDeleteContact(1);
        }

        /// <summary>
        /// Passes the row to the shared logic first, which may flush the bound list; the row is
        /// then selected again by value.
        /// </summary>
        private void SelectionChangedCommandApribiliExecute(object sender)
        {
            // The cast throws InvalidCastException when the parameter is neither null nor a
            // ContattiGPModel.
            GeneralSelectionChanged((ContattiGPModel)(sender), 1);
            if (sender == null) return;
            // Rows are compared by Serie, Dx and Dy rather than by reference, because a flushed
            // list is rebuilt with new clones. Reading the property here triggers that rebuild,
            // and the first match becomes selected.
            for (int i = 0; i < ListContattiGPApribili.Count; i++)
                if (
                    (ListContattiGPApribili[i].Serie == ((ContattiGPModel)(sender)).Serie) &&
                    (ListContattiGPApribili[i].Dx == ((ContattiGPModel)(sender)).Dx) &&
                    (ListContattiGPApribili[i].Dy == ((ContattiGPModel)(sender)).Dy)
                    )
                {
                    SelectedContattoGPApribili = ListContattiGPApribili[i];
                    return;
                }
        }

        #endregion Apribili

        #region FacMntTrv

        /// <summary>
        /// Selected row for type code 2; it feeds GeneralDeleteContact(2).
        /// </summary>
        public ContattiGPModel SelectedContattoGPFacMntTrv
        {
            get
            {
                return _SelectedContattoGPFacMntTrv;
            }
            set
            {
                _SelectedContattoGPFacMntTrv = value;
                RaisePropertyChanged("SelectedContattoGPFacMntTrv");
            }
        }

        /// <summary>
        /// Same lazy rebuild as ListContattiGPApribili, drawn from the type 2 master.
        /// </summary>
        public ObservableCollection<ContattiGPModel> ListContattiGPFacMntTrv
        {
            get
            {
                if (SelectedSerie == null) SelectedSerie = "(tutti)";
                if (SelectedSerie == string.Empty) SelectedSerie = "(tutti)";

                if (_listContattiGPFacMntTrv == null || _listContattiGPFacMntTrv.Count == 0)
                {
                    _listContattiGPFacMntTrv = new ObservableCollection<ContattiGPModel>();
                    if (SelectedSerie == "(tutti)")
                    {
                        for (int i = 0; i < ListContattiGPFacMntTrvTot.Count; i++) _listContattiGPFacMntTrv.Add((ContattiGPModel)ListContattiGPFacMntTrvTot[i].Clone());
                    }
                    else
                    {
                        for (int i = 0; i < ListContattiGPFacMntTrvTot.Count; i++)
                        {
                            if (ListContattiGPFacMntTrvTot[i].Serie == SelectedSerie)
                            {
                                _listContattiGPFacMntTrv.Add((ContattiGPModel)ListContattiGPFacMntTrvTot[i].Clone());
                                break;
                            }
                        }
                    }
                }
                return _listContattiGPFacMntTrv;
            }
            set
            {
                if (_listContattiGPFacMntTrv != value)
                {
                    _listContattiGPFacMntTrv = value;
                    RaisePropertyChanged("ListContattiGPFacMntTrv");
                }
            }
        }

        /// <summary>
        /// Cell-edit handler for type code 2; the sender is ignored.
        /// </summary>
        private void CellEditingFacMntTrvExecute(object sender)
        {
            GeneralCellEditing(2);
        }

        private void DeleteContattoGPFacMntTrvExecute()
        {
            GeneralDeleteContact(2);
        }

        /// <summary>
        /// Same flow as the type 1 handler: shared logic first, then selection again by Serie, Dx
        /// and Dy.
        /// </summary>
        private void SelectionChangedCommandFacMntTrvExecute(object sender)
        {
            GeneralSelectionChanged((ContattiGPModel)(sender), 2);
            if (sender == null) return;
            for (int i = 0; i < ListContattiGPFacMntTrv.Count; i++)
                if (
                    (ListContattiGPFacMntTrv[i].Serie == ((ContattiGPModel)(sender)).Serie) &&
                    (ListContattiGPFacMntTrv[i].Dx == ((ContattiGPModel)(sender)).Dx) &&
                    (ListContattiGPFacMntTrv[i].Dy == ((ContattiGPModel)(sender)).Dy)
                    )
                {
                    SelectedContattoGPFacMntTrv = ListContattiGPFacMntTrv[i];
                    return;
                }
        }

        #endregion FacMntTrv

        #region FacPress

        /// <summary>
        /// Selected row for type code 3; it feeds GeneralDeleteContact(3).
        /// </summary>
        public ContattiGPModel SelectedContattoGPFacPress
        {
            get
            {
                return _SelectedContattoGPFacPress;
            }
            set
            {
                _SelectedContattoGPFacPress = value;
                RaisePropertyChanged("SelectedContattoGPFacPress");
            }
        }

        /// <summary>
        /// Same lazy rebuild as ListContattiGPApribili, drawn from the type 3 master.
        /// </summary>
        public ObservableCollection<ContattiGPModel> ListContattiGPFacPress
        {
            get
            {
                if (SelectedSerie == null) SelectedSerie = "(tutti)";
                if (SelectedSerie == string.Empty) SelectedSerie = "(tutti)";

                if (_listContattiGPFacPress == null || _listContattiGPFacPress.Count == 0)
                {
                    _listContattiGPFacPress = new ObservableCollection<ContattiGPModel>();
                    if (SelectedSerie == "(tutti)")
                    {
                        for (int i = 0; i < ListContattiGPFacPressTot.Count; i++) _listContattiGPFacPress.Add((ContattiGPModel)ListContattiGPFacPressTot[i].Clone());
                    }
                    else
                    {
                        for (int i = 0; i < ListContattiGPFacPressTot.Count; i++)
                        {
                            if (ListContattiGPFacPressTot[i].Serie == SelectedSerie)
                            {
                                _listContattiGPFacPress.Add((ContattiGPModel)ListContattiGPFacPressTot[i].Clone());
                                break;
                            }
                        }
                    }
                }
                return _listContattiGPFacPress;
            }
            set
            {
                if (_listContattiGPFacPress != value)
                {
                    _listContattiGPFacPress = value;
                    RaisePropertyChanged("ListContattiGPFacPress");
                }
            }
        }

        /// <summary>
        /// Cell-edit handler for type code 3; the sender is ignored.
        /// </summary>
        private void CellEditingFacPressExecute(object sender)
        {
            GeneralCellEditing(3);
        }

        private void DeleteContattoGPFacPressExecute()
        {
            GeneralDeleteContact(3);
        }

        /// <summary>
        /// Same flow as the type 1 handler: shared logic first, then selection again by Serie, Dx
        /// and Dy.
        /// </summary>
        private void SelectionChangedCommandFacPressExecute(object sender)
        {
            GeneralSelectionChanged((ContattiGPModel)(sender), 3);
            if (sender == null) return;
            for (int i = 0; i < ListContattiGPFacPress.Count; i++)
                if (
                    (ListContattiGPFacPress[i].Serie == ((ContattiGPModel)(sender)).Serie) &&
                    (ListContattiGPFacPress[i].Dx == ((ContattiGPModel)(sender)).Dx) &&
                    (ListContattiGPFacPress[i].Dy == ((ContattiGPModel)(sender)).Dy)
                    )
                {
                    SelectedContattoGPFacPress = ListContattiGPFacPress[i];
                    return;
                }
        }

        #endregion FacPress
        #endregion List Command

        #region Save Commands
        /// <summary>
        /// Writes each master in turn under type codes 1, 2 and 3. Only the masters are read, so a
        /// value that exists only in a grid row and has not reached a master through the commands
        /// is not written.
        /// </summary>
        public void _SaveCommand()
        {
            BOContattiGP boContactGP = new BOContattiGP();
            System.Collections.Generic.List<ContattiGPModel> Local = new System.Collections.Generic.List<ContattiGPModel>();

            // The data layer receives clones, separate from the master objects.
            for (int i = 0; i < ListContattiGPApribiliTot.Count; i++) Local.Add((ContattiGPModel)ListContattiGPApribiliTot[i].Clone());
            boContactGP.SetContattiGP(Local, 1);

            // The same list object is cleared and refilled for each type code.
            Local.Clear();
            for (int i = 0; i < ListContattiGPFacMntTrvTot.Count; i++) Local.Add((ContattiGPModel)ListContattiGPFacMntTrvTot[i].Clone());
            boContactGP.SetContattiGP(Local, 2);

            Local.Clear();
            for (int i = 0; i < ListContattiGPFacPressTot.Count; i++) Local.Add((ContattiGPModel)ListContattiGPFacPressTot[i].Clone());
            boContactGP.SetContattiGP(Local, 3);

            // Set only after all three writes return, so an exception from SetContattiGP leaves it
            // false.
            CloseSignal = true;
        }

        /// <summary>
        /// Always returns true, so Save is never disabled.
        /// </summary>
        public bool _Can_SaveCommand()
        {
            return true;
        }
        #endregion "Save Commands

        #region "Initializer"

        /// <summary>
        /// The masters are filled before the bound lists are assigned, because every later rebuild
        /// of a bound list reads its master.
        /// </summary>
        public ContactGPViewModel()
        {
            // Log Manager
            TornevioLogManager.LogManager.InitLog(LOG_FILE);

            // Abilitazione Bottoni
            SaveCommand = new RelayCommand(_SaveCommand, _Can_SaveCommand);
            SelectionChangedCommandApribili = new RelayCommand<object>(SelectionChangedCommandApribiliExecute);
            SelectionChangedCommandFacMntTrv = new RelayCommand<object>(SelectionChangedCommandFacMntTrvExecute);
            SelectionChangedCommandFacPress = new RelayCommand<object>(SelectionChangedCommandFacPressExecute);
            CellEditEndingApribiliCommand = new RelayCommand<object>(CellEditingApribiliExecute);
            CellEditEndingFacMntTrvCommand = new RelayCommand<object>(CellEditingFacMntTrvExecute);
            CellEditEndingFacPressCommand = new RelayCommand<object>(CellEditingFacPressExecute);
            DeleteContattoGPApribiliCommand = new RelayCommand(DeleteContattoGPApribiliExecute);
            DeleteContattoGPFacMntTrvCommand = new RelayCommand(DeleteContattoGPFacMntTrvExecute);
            DeleteContattoGPFacPressCommand = new RelayCommand(DeleteContattoGPFacPressExecute);

            // carica i riferimenti di contatto di tutte le serie
            // copiati per evitare il problema dei puntatori....
            System.Collections.Generic.List<ContattiGPModel> local;
            // One BOContattiGP instance serves all three loads.
            BOContattiGP boContactGP = new BOContattiGP();

            ListContattiGPApribiliTot = new Collection<ContattiGPModel>();

            local = boContactGP.GetContattiGPAll(1);
            for (int i = 0; i < local.Count; i++) ListContattiGPApribiliTot.Add((ContattiGPModel)local[i].Clone());
            // Both the returned list and the business object's ListContattiGP are emptied before
            // the next type code is loaded.
            local.Clear();
            boContactGP.ListContattiGP.Clear();
            ListContattiGPFacMntTrvTot = new Collection<ContattiGPModel>();
            local = boContactGP.GetContattiGPAll(2);
            for (int i = 0; i < local.Count; i++) ListContattiGPFacMntTrvTot.Add((ContattiGPModel)local[i].Clone());
            local.Clear();
            boContactGP.ListContattiGP.Clear();
            ListContattiGPFacPressTot = new Collection<ContattiGPModel>();
            local = boContactGP.GetContattiGPAll(3);
            for (int i = 0; i < local.Count; i++) ListContattiGPFacPressTot.Add((ContattiGPModel)local[i].Clone());

            // carica le liste vuote (variano a secondo della serie selezionata)
            ListSerieProfVM = new ObservableCollection<string>();
            // These empty lists go through the setters. Because they are empty, each is rebuilt
            // from its master on its first read.
            ListContattiGPApribili = new ObservableCollection<ContattiGPModel>();
            ListContattiGPFacMntTrv = new ObservableCollection<ContattiGPModel>();
            ListContattiGPFacPress = new ObservableCollection<ContattiGPModel>();
            ListSerieProfCB = new ObservableCollection<string>();
        }
        #endregion "Initializer"

        #region "Utilies"

        /// <summary>
        /// Runs on every grid selection change with the newly selected row. A row with a series the
        /// master lacks is added to it, and a row with a series already present produces a warning.
        /// In either case the bound list is then flushed so it shows the master again.
        /// </summary>
        private void GeneralSelectionChanged(ContattiGPModel Contact, int TypeSelection)
        {
            ContattiGPModel local = Contact;
            Collection<ContattiGPModel> ListToCheck = null;
            Collection<ContattiGPModel> SendList = null;
            Collection<ContattiGPModel> ListToFlush = null;
            string StringChanged = null;
            switch (TypeSelection)
            {
                case 1:
                    ListToCheck = ListContattiGPApribiliTot;
                    // Read through the property, so an empty bound list is rebuilt here;
                    // ListToFlush then refers to that same object.
                    SendList = ListContattiGPApribili;
                    ListToFlush = _listContattiGPApribili;
                    StringChanged = "ListContattiGPApribili";
                    break;

                case 2:
                    ListToCheck = ListContattiGPFacMntTrvTot;
                    SendList = ListContattiGPFacMntTrv;
                    ListToFlush = _listContattiGPFacMntTrv;
                    StringChanged = "ListContattiGPFacMntTrv";
                    break;

                case 3:
                    ListToCheck = ListContattiGPFacPressTot;
                    SendList = ListContattiGPFacPress;
                    ListToFlush = _listContattiGPFacPress;
                    StringChanged = "ListContattiGPFacPress";
                    break;
            }
            // A null row, such as a cleared selection, or an unknown type code ends here with no
            // change.
            if (local == null || ListToCheck == null || SendList == null || ListToFlush == null) return;
            // Rows with no series are ignored, so a newly added row has no effect until its series
            // is set.
            if (local.Serie != null)
            {
                int Occ = 0;
                // Counts master entries that already carry the row's series; any count above zero
                // counts as a duplicate.
                for (int i = 0; i < ListToCheck.Count; i++)
                {
                    if (ListToCheck[i].Serie == local.Serie) Occ++;
                }
                if (Occ > 0)
                {
                    // The warning text comes from translator keys. The master is left unchanged,
                    // but the list is still flushed below, which drops the grid row.
                    string AttentionWord = TornevioTranslator.TornevioTranslatorMsg.GetValue("ATTENZIONE", "");
                    System.Windows.MessageBox.Show("[" + local.Serie + "] " + TornevioTranslator.TornevioTranslatorMsg.GetValue("CONTACTGP_PRESENTE", ""), AttentionWord);
                }
                else
                {
                    // Under the "(tutti)" filter, equal counts mean no new row is pending in the
                    // view, so the edit targets an existing entry; otherwise the grid has just
                    // added a row, which is then copied in.
                    if (SelectedSerie == "(tutti)" && ListToCheck.Count == SendList.Count)
                    {
                        // Finds the row's index by all three values, then writes its series into
                        // the master at that same index, relying on the order kept by the
                        // "(tutti)" rebuild. For example, a match at view index 2 updates master
                        // entry 2.
                        int ser = -1;
                        for (int i = 0; i < SendList.Count; i++)
                        {
                            if ((SendList[i].Serie == local.Serie) && (SendList[i].Dx == local.Dx) && (SendList[i].Dy == local.Dy))
                            {
                                ser = i;
                                break;
                            }
                        }
                        if (ser >= 0) ListToCheck[ser].Serie = local.Serie;
                    }
                    else
                    {
                        // For example, with 3 master entries and 4 bound rows, the counts differ,
                        // so a clone of the new row is added and the master then has 4 entries.
                        ListToCheck.Add((ContattiGPModel)local.Clone());
                    }
                }
                // Emptying the bound list makes the next read rebuild it from the master,
                // discarding any values that exist only in the grid.
                if (ListToFlush != null) ListToFlush.Clear();
                this.RaisePropertyChanged(StringChanged);
            }
        }

        /// <summary>
        /// Removes the first master entry equal to the selected row in Serie, Dx and Dy. Because
        /// the selected row is a clone, a match by value is needed.
        /// </summary>
        private void GeneralDeleteContact(int TypeSelection)
        {
            Collection<ContattiGPModel> GeneralList = null;
            ContattiGPModel LocalSelect = null;
            Collection<ContattiGPModel> ListToFlush = null;
            string ViewStringChanged = null;
            switch (TypeSelection)
            {
                case 1:
                    LocalSelect = SelectedContattoGPApribili;
                    GeneralList = ListContattiGPApribiliTot;
                    ListToFlush = _listContattiGPApribili;
                    ViewStringChanged = "ListContattiGPApribili";
                    break;

                case 2:
                    LocalSelect = SelectedContattoGPFacMntTrv;
                    GeneralList = ListContattiGPFacMntTrvTot;
                    ListToFlush = _listContattiGPFacMntTrv;
                    ViewStringChanged = "ListContattiGPFacMntTrv";
                    break;

                case 3:
                    LocalSelect = SelectedContattoGPFacPress;
                    GeneralList = ListContattiGPFacPressTot;
                    ListToFlush = _listContattiGPFacPress;
                    ViewStringChanged = "ListContattiGPFacPress";
                    break;
            }
            // No selection, an unknown type code or an unassigned bound list ends here with no
            // change.
            if (LocalSelect == null || GeneralList == null || ListToFlush == null) return;
            int del = -1;
            for (int i = 0; i < GeneralList.Count; i++)
            {
                if ((GeneralList[i].Serie == LocalSelect.Serie) &&
                    (GeneralList[i].Dx == LocalSelect.Dx) &&
                    (GeneralList[i].Dy == LocalSelect.Dy)
                    )
                {
                    del = i; break;
                }
            }
            // If nothing matches, nothing is removed and the list is not flushed.
            if (del >= 0)
            {
                GeneralList.RemoveAt(del);
                // Flushing after the removal makes the grid rebuild without the deleted entry.
                if (ListToFlush != null) ListToFlush.Clear();
                this.RaisePropertyChanged(ViewStringChanged);
            }
        }

        /// <summary>
        /// Copies Dx and Dy from each bound row into the first master entry with the same series.
        /// For example, a bound row with Serie "A" and Dx 5 sets Dx to 5 on master entry "A". No
        /// notice is raised and the bound list is left as it is.
        /// </summary>
        private void GeneralCellEditing(int TypeSelection)
        {
            Collection<ContattiGPModel> GeneralList = null;
            Collection<ContattiGPModel> ViewList = null;
            switch (TypeSelection)
            {
                case 1:
                    ViewList = ListContattiGPApribili;
                    GeneralList = ListContattiGPApribiliTot;
                    break;

                case 2:
                    ViewList = ListContattiGPFacMntTrv;
                    GeneralList = ListContattiGPFacMntTrvTot;
                    break;

                case 3:
                    ViewList = ListContattiGPFacPress;
                    GeneralList = ListContattiGPFacPressTot;
                    break;
            }

            // An unknown type code leaves both lists null and ends here.
            if (ViewList == null || GeneralList == null) return;

            for (int i = 0; i < ViewList.Count; i++)
            {
                for (int j = 0; j < GeneralList.Count; j++)
                {
                    // Series is the only key. A bound row whose series has no master entry is
                    // skipped; such rows reach the master only through GeneralSelectionChanged.
                    if (ViewList[i].Serie == GeneralList[j].Serie)
                    {
                        GeneralList[j].Dx = ViewList[i].Dx;
                        GeneralList[j].Dy = ViewList[i].Dy;
                        break;
                    }
                }
            }
        }
        #endregion "Utilies"
    }
}
