/*
 * Backs an editing window for three categories of PelmeDexModel entries (FACILE, FACMNTTRV,
 * FACPRESS), each row identified by Serie, Dx and Dy. The constructor loads each category through
 * FppBOContactGP into a private master collection. Each grid-bound list is rebuilt lazily from its
 * master, filtered by SelectedSerie, whenever its backing collection is null or empty. Grid events
 * (selection changed, cell edit ending, delete) go through one shared helper per action, which
 * picks the category's collections by type id and updates the master. The helper then empties the
 * grid list and raises PropertyChanged, so the next read rebuilds it. SaveCommand writes all three
 * masters back and sets CloseSignal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using BrareRel;
using DorraLor.FpPro.Dal_m;
using FppArchivi.Model;
using ResourceLibrary.Messages;
using System.Windows;
using FppArchivi.Model.FppCorrection;
using FppLogManager;
using System.Linq.Expressions;
using FppArchivi.BO.FppCorrection;
using ResourceLibrary;
using System.Windows.Threading;
using System.Collections.ObjectModel;
using FppTranslator;
using System.Windows.Forms;
using FppArchivi.Model.PelmeDex;
using _BO = FppArchivi.BO.PelmeDex;

namespace FppArchivi.ViewModel.PelmeDex
{
    public class PelmeDexViewModel:ViewModelBase
    {
        #region members
        /// <summary>
        /// Log name passed to LogManager.InitLog in the constructor.
        /// </summary>
        private const string LOG_FILE = "PelmeDex";
        /// <summary>
        /// Backing field of CloseSignal, which is set only by _SaveCommand.
        /// </summary>
        private bool _closeSignal;
        #endregion
        #region serie profilo-> ComboProfilo
        /// <summary>
        /// Current series filter. The value "(tutti)" selects every entry, and the grid getters
        /// replace null or empty with it.
        /// </summary>
        private string _SelectedSerie;
        /// <summary>
        /// The getters reuse these instances, clearing and refilling them on every read rather than
        /// replacing them.
        /// </summary>
        private ObservableCollection<string> _listSerieProfVM;
        private ObservableCollection<string> _listSerieProfCB;
        #endregion
        #region gp
        /// <summary>
        /// Master collections, one per category. The constructor loads them and _SaveCommand writes
        /// them back; every add, delete and cell edit lands here, and the grid lists are rebuilt
        /// from them.
        /// </summary>
        private Collection<PelmeDexModel> ListContattiGPApribiliTot;
        private Collection<PelmeDexModel> ListContattiGPFacMntTrvTot;
        private Collection<PelmeDexModel> ListContattiGPFacPressTot;
        /// <summary>
        /// The selection commands cast their parameter to PelmeDexModel. The cell-edit commands
        /// ignore their parameter. The delete commands act on the matching SelectedContattoGP*
        /// property.
        /// </summary>
        public RelayCommand<object> SelectionChangedCommandApribili { get; set; }
        public RelayCommand<object> SelectionChangedCommandFacMntTrv { get; set; }
        public RelayCommand<object> SelectionChangedCommandFacPress { get; set; }
        public RelayCommand<object> CellEditEndingApribiliCommand { get; set; }
        public RelayCommand<object> CellEditEndingFacMntTrvCommand { get; set; }
        public RelayCommand<object> CellEditEndingFacPressCommand { get; set; }
        public RelayCommand DeleteContattoGPApribiliCommand { get; set; }
        public RelayCommand DeleteContattoGPFacMntTrvCommand { get; set; }
        public RelayCommand DeleteContattoGPFacPressCommand { get; set; }



        public RelayCommand SaveCommand { get; private set; }

        /// <summary>
        /// The PropertyChanged notification raised here after a save is the view's cue to close.
        /// </summary>
        public bool CloseSignal { get { return _closeSignal; } set { _closeSignal = value; RaisePropertyChanged("CloseSignal"); } }

        public string SelectedSerie
        {
            get
            {
                return _SelectedSerie;
            }
            set
            {

                // Only a real change does anything, so setting the same series again keeps the
                // current grid rows.
                if (_SelectedSerie != value)
                {
                    // Emptying the backing lists before storing the new value makes each grid
                    // getter rebuild from its master under the new filter on its next read.
                    if (_listContattiGPApribili != null)
                        _listContattiGPApribili.Clear();
                    if (_listContattiGPFacMntTrv != null)
                        _listContattiGPFacMntTrv.Clear();
                    if (_listContattiGPFacPress != null)
                        _listContattiGPFacPress.Clear();

                    _SelectedSerie = value;

                    //Force view to refresh  wth Contains manager
                    RaisePropertyChanged("SelectedSerie");

                    //Force view to refresh list of profile
                    RaisePropertyChanged("ListContattiGPApribili");
                    RaisePropertyChanged("ListContattiGPFacMntTrv");
                    RaisePropertyChanged("ListContattiGPFacPress");
                    // ListSerieProfCB also depends on SelectedSerie, so this notification makes
                    // the view read the combo entries again.
                    RaisePropertyChanged("ListSerieProfCB");
                }

            }
        }
        // lista serie corpo combo filtro box
        public ObservableCollection<string> ListSerieProfVM
        {
            // Every read creates a new FppBOSerieProf and reloads the series with
            // GetSerieProf(true), so the list reflects the store at the time of the read; a
            // collection passed to the setter is refilled here on its next read.
            get
            {

                _BO.FppBOSerieProf boSerieProf = new _BO.FppBOSerieProf();

                if (_listSerieProfVM == null)
                    _listSerieProfVM = new ObservableCollection<string>();

                _listSerieProfVM.Clear();

                List<SerieProfilo> listSerieProf = boSerieProf.GetSerieProf(true);

                for (int j = 0; j < listSerieProf.Count; j++)
                {
                    _listSerieProfVM.Add(listSerieProf[j].Serie);
                }

                return _listSerieProfVM;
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

        public ObservableCollection<string> ListSerieProfCB
        {
            // Rebuilt on every read from the current filter, in the same way as ListSerieProfVM.
            get
            {

                _BO.FppBOSerieProf boSerieProf = new _BO.FppBOSerieProf();

                if (_listSerieProfCB == null)
                    _listSerieProfCB = new ObservableCollection<string>();

                _listSerieProfCB.Clear();

                // Under "(tutti)" the combo lists every series from GetSerieProf(false). Otherwise
                // it holds the single selected series; for example, filter "A" gives exactly
                // ["A"].
                if (SelectedSerie == "(tutti)")
                {
                    List<SerieProfilo> listSerieProf = boSerieProf.GetSerieProf(false);

                    for (int j = 0; j < listSerieProf.Count; j++)
                    {
                        // Series with an empty name are skipped, so they never appear as combo
                        // entries.
                        if (listSerieProf[j].Serie != string.Empty)
                            _listSerieProfCB.Add(listSerieProf[j].Serie);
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

        // FACILE (APRIBILI)

        //Selected righe ContattoGP
        private PelmeDexModel _SelectedContattoGPApribili;
        /// <summary>
        /// Set by the selection handler to the matching row of the rebuilt grid list.
        /// GeneralDeleteContact uses it to find the master entry to remove.
        /// </summary>
        public PelmeDexModel SelectedContattoGPApribili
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

        private ObservableCollection<PelmeDexModel> _listContattiGPApribili;
        public ObservableCollection<PelmeDexModel> ListContattiGPApribili
        {
            get
            {
                // A null or empty filter is normalised to "(tutti)" through the setter. The setter
                // also clears all three grid lists and raises their notifications, so reading this
                // property can change other state.
                if (SelectedSerie == null)
                    SelectedSerie = "(tutti)";

                if (SelectedSerie == string.Empty)
                    SelectedSerie = "(tutti)";

                // An empty list counts as stale and is rebuilt, so a filter that matches nothing
                // causes a rebuild on every read. This is also why clearing the list is how the
                // other methods force a refresh.
                if (_listContattiGPApribili == null || _listContattiGPApribili.Count == 0)
                {
                    _listContattiGPApribili = new ObservableCollection<PelmeDexModel>();
                    if (SelectedSerie == "(tutti)")
                    {
                        // Rows are added as Clone() results in master order.
                        // GeneralSelectionChanged relies on that order when it applies a grid
                        // index to the master list.
                        for (int i = 0; i < ListContattiGPApribiliTot.Count; i++)
                        {
                            _listContattiGPApribili.Add((PelmeDexModel)ListContattiGPApribiliTot[i].Clone());
                        }
                    }
                    else
                    {
                        for (int i = 0; i < ListContattiGPApribiliTot.Count; i++)
                        {
                            // The loop stops at the first match, so a filtered grid holds at most
                            // one row: the first master entry whose Serie equals the filter.
                            if (ListContattiGPApribiliTot[i].Serie == SelectedSerie)
                            {
                                _listContattiGPApribili.Add((PelmeDexModel)ListContattiGPApribiliTot[i].Clone());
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
        /// The parameter is not used. GeneralCellEditing syncs Dx and Dy of every grid row into the
        /// master list, not only the edited row.
        /// </summary>
        private void CellEditingApribiliExecute(object sender)
        {
            GeneralCellEditing((int)PelmeDexModel.TYPE_OF_CONTACTGP.FACILE);
        }

        /// <summary>
        /// Deletes the master entry matching SelectedContattoGPApribili.
        /// </summary>
        private void DeleteContattoGPApribiliExecute()
        {
            GeneralDeleteContact((int)PelmeDexModel.TYPE_OF_CONTACTGP.FACILE);
        }

        /// <summary>
        /// GeneralSelectionChanged runs first and may clear the grid list. Reading
        /// ListContattiGPApribili in the loop rebuilds it, so the selection points at a row of the
        /// current list, matched on Serie, Dx and Dy.
        /// </summary>
        private void SelectionChangedCommandApribiliExecute(object sender)
        {
            GeneralSelectionChanged((PelmeDexModel)sender,(int)PelmeDexModel.TYPE_OF_CONTACTGP.FACILE);
            //SelectedContattoGPApribili prende l'ultimo elemento selezionato di _listContattiGPApribili
            if (sender == null)
                return;
            for (int i = 0; i < ListContattiGPApribili.Count; i++)
                if (ListContattiGPApribili[i].Serie == ((PelmeDexModel)sender).Serie && ListContattiGPApribili[i].Dx == ((PelmeDexModel)sender).Dx && ListContattiGPApribili[i].Dy == ((PelmeDexModel)sender).Dy)
                {
                    SelectedContattoGPApribili = ListContattiGPApribili[i];
                    break;
                }

        }

        // FACMNTTRV

        //Selected righe ContattoGP
        private PelmeDexModel _SelectedContattoGPFacMntTrv;
        /// <summary>
        /// Same role as SelectedContattoGPApribili, for the FACMNTTRV category.
        /// </summary>
        public PelmeDexModel SelectedContattoGPFacMntTrv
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

        private ObservableCollection<PelmeDexModel> _listContattiGPFacMntTrv;
        /// <summary>
        /// Same lazy, filter-driven rebuild as ListContattiGPApribili, from
        /// ListContattiGPFacMntTrvTot; a filtered view again holds at most the first matching
        /// entry.
        /// </summary>
        public ObservableCollection<PelmeDexModel> ListContattiGPFacMntTrv
        {
            get
            {
                if (SelectedSerie == null)
                    SelectedSerie = "(tutti)";

                if (SelectedSerie == string.Empty)
                    SelectedSerie = "(tutti)";

                if (_listContattiGPFacMntTrv == null || _listContattiGPFacMntTrv.Count == 0)
                {
                    _listContattiGPFacMntTrv = new ObservableCollection<PelmeDexModel>();
                    if (SelectedSerie == "(tutti)")
                    {
                        for (int i = 0; i < ListContattiGPFacMntTrvTot.Count; i++)
                        {
                           
                            _listContattiGPFacMntTrv.Add((PelmeDexModel)ListContattiGPFacMntTrvTot[i].Clone());
                        }
                    }
                    else
                    {
                        for (int i = 0; i < ListContattiGPFacMntTrvTot.Count; i++)
                        {
                            if (ListContattiGPFacMntTrvTot[i].Serie == SelectedSerie)
                            {
                                _listContattiGPFacMntTrv.Add((PelmeDexModel)ListContattiGPFacMntTrvTot[i].Clone());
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
        /// Same as the FACILE cell-edit handler: the parameter is ignored and the whole grid is
        /// synced into the master.
        /// </summary>
        private void CellEditingFacMntTrvExecute(object sender)
        {
            GeneralCellEditing((int)PelmeDexModel.TYPE_OF_CONTACTGP.FACMNTTRV);
        }

        private void DeleteContattoGPFacMntTrvExecute()
        {
            GeneralDeleteContact((int)PelmeDexModel.TYPE_OF_CONTACTGP.FACMNTTRV);
        }

        /// <summary>
        /// Same flow as the FACILE handler: the helper runs first, then the selection is matched on
        /// Serie, Dx and Dy in the possibly rebuilt list.
        /// </summary>
        private void SelectionChangedCommandFacMntTrvExecute(object sender)
        {
            GeneralSelectionChanged((PelmeDexModel)sender,(int)PelmeDexModel.TYPE_OF_CONTACTGP.FACMNTTRV);

            //SelectedContattoGPFacMntTrv prende l'ultimo elemento selezionato di _listContattiGPFacMntTrv
            if (sender == null)
                return;
            for (int i = 0; i < ListContattiGPFacMntTrv.Count; i++)
                if (ListContattiGPFacMntTrv[i].Serie == ((PelmeDexModel)sender).Serie && ListContattiGPFacMntTrv[i].Dx == ((PelmeDexModel)sender).Dx && ListContattiGPFacMntTrv[i].Dy == ((PelmeDexModel)sender).Dy)
                {
                    SelectedContattoGPFacMntTrv = ListContattiGPFacMntTrv[i];
                    break;
                }
        }
        // PRESS 
        //Selected righe ContattoGP
        private PelmeDexModel _SelectedContattoGPFacPress;
        /// <summary>
        /// Same role as SelectedContattoGPApribili, for the FACPRESS category.
        /// </summary>
        public PelmeDexModel SelectedContattoGPFacPress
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

        private ObservableCollection<PelmeDexModel> _listContattiGPFacPress;
        /// <summary>
        /// Same lazy, filter-driven rebuild as ListContattiGPApribili, from
        /// ListContattiGPFacPressTot.
        /// </summary>
        public ObservableCollection<PelmeDexModel> ListContattiGPFacPress
        {
            get
            {
                if (SelectedSerie == null)
                    SelectedSerie = "(tutti)";

                if (SelectedSerie == string.Empty)
                    SelectedSerie = "(tutti)";

                if (_listContattiGPFacPress == null || _listContattiGPFacPress.Count == 0)
                {
                    _listContattiGPFacPress = new ObservableCollection<PelmeDexModel>();
                    if (SelectedSerie == "(tutti)")
                    {
                        for (int i = 0; i < ListContattiGPFacPressTot.Count; i++)
                        {

                            _listContattiGPFacPress.Add((PelmeDexModel)ListContattiGPFacPressTot[i].Clone());
                        }
                    }
                    else
                    {
                        for (int i = 0; i < ListContattiGPFacPressTot.Count; i++)
                        {
                            if (ListContattiGPFacPressTot[i].Serie == SelectedSerie)
                            {
                                _listContattiGPFacPress.Add((PelmeDexModel)ListContattiGPFacPressTot[i].Clone());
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
        /// Same as the FACILE cell-edit handler, for FACPRESS.
        /// </summary>
        private void CellEditingFacPressExecute(object sender)
        {
            GeneralCellEditing((int)PelmeDexModel.TYPE_OF_CONTACTGP.FACPRESS);
        }

        private void DeleteContattoGPFacPressExecute()
        {
            GeneralDeleteContact((int)PelmeDexModel.TYPE_OF_CONTACTGP.FACPRESS);
        }

        /// <summary>
        /// Same flow as the FACILE selection handler, for FACPRESS.
        /// </summary>
        private void SelectionChangedCommandFacPressExecute(object sender)
        {
            GeneralSelectionChanged((PelmeDexModel)sender,(int)PelmeDexModel.TYPE_OF_CONTACTGP.FACPRESS);

            //SelectedContattoGPFacPress prende l'ultimo elemento selezionato di _listContattiGPFacPress
            if (sender == null)
                return;
            for (int i = 0; i < ListContattiGPFacPress.Count; i++)
                if (ListContattiGPFacPress[i].Serie == ((PelmeDexModel)sender).Serie && ListContattiGPFacPress[i].Dx == ((PelmeDexModel)sender).Dx && ListContattiGPFacPress[i].Dy == ((PelmeDexModel)sender).Dy)
                {
                    SelectedContattoGPFacPress = ListContattiGPFacPress[i];
                    break;
                }
        }

        

        /// <summary>
        /// Writes each master list back as clones through one FppBOContactGP instance, with one
        /// SetContattiGP call per category id. Grid edits are saved only if the helpers have
        /// already copied them into the masters.
        /// </summary>
        public void _SaveCommand()
        {
            _BO.FppBOContactGP boContactGP = new _BO.FppBOContactGP();
            List<PelmeDexModel> listNewContactGP = new List<PelmeDexModel>();

            //aggiorna la table PelmeDex con nuovi dati
            //APRIBILI
            for (int i = 0; i < ListContattiGPApribiliTot.Count; i++)
            {
                listNewContactGP.Add((PelmeDexModel)ListContattiGPApribiliTot[i].Clone());
            }
            // The shared list is cleared before each of the next two fills, so each SetContattiGP
            // call gets only its own category's entries.
            boContactGP.SetContattiGP(listNewContactGP, (int)PelmeDexModel.TYPE_OF_CONTACTGP.FACILE);

            //FACMNTTRV
            listNewContactGP.Clear();
            for (int i = 0; i < ListContattiGPFacMntTrvTot.Count; i++)
            {
                listNewContactGP.Add((PelmeDexModel)ListContattiGPFacMntTrvTot[i].Clone());
            }
            boContactGP.SetContattiGP(listNewContactGP,(int)PelmeDexModel.TYPE_OF_CONTACTGP.FACMNTTRV);

            //FACPRESS
            listNewContactGP.Clear();
            for (int i = 0; i < ListContattiGPFacPressTot.Count; i++)
            {
                listNewContactGP.Add((PelmeDexModel)ListContattiGPFacPressTot[i].Clone());
            }
            boContactGP.SetContattiGP(listNewContactGP, (int)PelmeDexModel.TYPE_OF_CONTACTGP.FACPRESS);


            // segnala alla UP di chiudere la form
            CloseSignal = true;
        }

        /// <summary>
        /// Always true, so the save command is never disabled.
        /// </summary>
        public bool _Can_SaveCommand()
        {
            return true;
        }

        /// <summary>
        /// Order matters here. The master collections are loaded before the grid list properties
        /// are assigned, because the grid getters iterate the masters and cannot run while they are
        /// null.
        /// </summary>
        public PelmeDexViewModel()
        {
            // Starts logging under the "PelmeDex" name before anything else runs.
            FppLogManager.LogManager.InitLog(LOG_FILE);

            //Command new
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
            
            
            
            List<PelmeDexModel> listContactGP;
            // One BO instance is reused for all three category loads.
            _BO.FppBOContactGP boContactGP = new _BO.FppBOContactGP();

            //APRIBILI
            ListContattiGPApribiliTot = new Collection<PelmeDexModel>();
            listContactGP = boContactGP.GetContattiGPAll((int)PelmeDexModel.TYPE_OF_CONTACTGP.FACILE);
            for (int i = 0; i < listContactGP.Count; i++)
            {
                ListContattiGPApribiliTot.Add((PelmeDexModel)listContactGP[i].Clone());
            }
            // Both the returned list and the BO's ListContattiGP are emptied after copying, before
            // the same instance loads the next category.
            listContactGP.Clear();
            boContactGP.ListContattiGP.Clear();

            //FACMNTTRV
            ListContattiGPFacMntTrvTot = new Collection<PelmeDexModel>();
            listContactGP = boContactGP.GetContattiGPAll((int)PelmeDexModel.TYPE_OF_CONTACTGP.FACMNTTRV);
            for (int i = 0; i < listContactGP.Count; i++)
            {
                ListContattiGPFacMntTrvTot.Add((PelmeDexModel)listContactGP[i].Clone());
            }
            listContactGP.Clear();
            // Same clearing step before the FACPRESS load.
            boContactGP.ListContattiGP.Clear();

            //FACPRESS
            ListContattiGPFacPressTot = new Collection<PelmeDexModel>();
            listContactGP = boContactGP.GetContattiGPAll((int)PelmeDexModel.TYPE_OF_CONTACTGP.FACPRESS);
            for (int i = 0; i < listContactGP.Count; i++)
            {
                ListContattiGPFacPressTot.Add((PelmeDexModel)listContactGP[i].Clone());
            }

            // These assignments go through the setters and raise PropertyChanged. The grid lists
            // start empty, which counts as stale, so their first read fills them from the masters.
            ListSerieProfVM = new ObservableCollection<string>();

            ListContattiGPApribili = new ObservableCollection<PelmeDexModel>();
            ListContattiGPFacMntTrv = new ObservableCollection<PelmeDexModel>();
            ListContattiGPFacPress = new ObservableCollection<PelmeDexModel>();

            ListSerieProfCB = new ObservableCollection<string>();
        }

        #endregion

        /// <summary>
        /// Handles a grid selection for the given category id. A row whose Serie is not yet in the
        /// master is taken as a new or renamed row and stored there. A Serie already present brings
        /// up a warning instead. In both cases the grid list is then emptied so it rebuilds from
        /// the master.
        /// </summary>
        private void GeneralSelectionChanged(PelmeDexModel Contact,int TypeSelection)
        {
            PelmeDexModel selectedContattoGP=Contact;
            Collection<PelmeDexModel> listContattiGPTotFromFinestra = null;
            Collection<PelmeDexModel> listContattiGPFromDataGrid = null;
            Collection<PelmeDexModel> listContattiGPFromGeneral = null;
            string propertyChanged=null;

            // Maps the category id to its master list, grid list, backing field and property name.
            // An unknown id leaves them null and the null check returns.
            switch (TypeSelection)
            {
                case ((int)PelmeDexModel.TYPE_OF_CONTACTGP.FACILE):
                    
                    listContattiGPTotFromFinestra = this.ListContattiGPApribiliTot;
                    // Reading the property first makes sure the backing field is non-null, so
                    // after these two lines both variables refer to the same collection.
                    listContattiGPFromDataGrid = this.ListContattiGPApribili;
                    listContattiGPFromGeneral = this._listContattiGPApribili;
                    propertyChanged = "ListContattiGPApribili";
                    break;
                case ((int)PelmeDexModel.TYPE_OF_CONTACTGP.FACMNTTRV):

                    listContattiGPTotFromFinestra = this.ListContattiGPFacMntTrvTot;
                    listContattiGPFromDataGrid = this.ListContattiGPFacMntTrv;
                    listContattiGPFromGeneral = this._listContattiGPFacMntTrv;
                    propertyChanged = "ListContattiGPFacMntTrv";
                    break;
                case ((int)PelmeDexModel.TYPE_OF_CONTACTGP.FACPRESS):

                    listContattiGPTotFromFinestra = this.ListContattiGPFacPressTot;
                    listContattiGPFromDataGrid = this.ListContattiGPFacPress;
                    listContattiGPFromGeneral = this._listContattiGPFacPress;
                    propertyChanged = "ListContattiGPFacPress";
                    break;
            }
                
            // Returns without change for a null row or an unknown category.
            if (selectedContattoGP == null || listContattiGPTotFromFinestra == null || listContattiGPFromDataGrid == null || listContattiGPFromGeneral==null)
                return;


            //Se la serie è già presente in un'altra riga della griglia
            //messaggio warning
            if (selectedContattoGP.Serie != null)
            {
                // Counts master entries with the same Serie. Any match shows a translated warning
                // and changes no data. A row with a null Serie is skipped entirely, with no
                // refresh.
                int count = 0;
                for (int i = 0; i < listContattiGPTotFromFinestra.Count; i++)
                {
                    if (listContattiGPTotFromFinestra[i].Serie == selectedContattoGP.Serie)
                    {
                        count++;
                    }
                }

                if (count > 0)
                {
                    string caption = FppTranslator.FppTranslatorMsg.GetValue("ATTENZIONE", "");
                    System.Windows.Forms.MessageBox.Show("[" + selectedContattoGP.Serie + "] " + FppTranslator.FppTranslatorMsg.GetValue("CONTACTGP_PRESENTE", ""), caption);
                }
                else
                {
                    // Under the "(tutti)" filter, when the grid shows as many rows as the master
                    // list, no row is new, so the change is treated as an edit rather than an
                    // addition; otherwise the grid has just added a row.
                    if (SelectedSerie == "(tutti)" && listContattiGPTotFromFinestra.Count == listContattiGPFromDataGrid.Count)
                    {
                        //Sto modificando una riga della griglia, cambio la serie di quella da modificare
                        int indexTemp = -1;
                        // The index found in the grid is applied to the master list, which lines
                        // up only because under "(tutti)" the grid was built from the master in
                        // the same order.
                        for (int i = 0; i < listContattiGPFromDataGrid.Count; i++)
                        {
                            if (listContattiGPFromDataGrid[i].Serie == selectedContattoGP.Serie &&
                                listContattiGPFromDataGrid[i].Dx == selectedContattoGP.Dx &&
                                listContattiGPFromDataGrid[i].Dy == selectedContattoGP.Dy)
                            {
                                indexTemp = i;
                                break;
                            }
                        }

                        // Example: master [A, B], user renames grid row 1 to C. C is not in the
                        // master, both counts are 2, the search finds index 1, and master[1]
                        // changes from B to C. If the grid holds 3 rows against a master of 2, the
                        // row is cloned into the master instead.
                        if (indexTemp >= 0)
                        {
                            listContattiGPTotFromFinestra[indexTemp].Serie = selectedContattoGP.Serie;
                        }
                    }
                    else
                    {
                        //aggiunge il contatto selezionato
                        listContattiGPTotFromFinestra.Add((PelmeDexModel)selectedContattoGP.Clone());
                    }
                }

                // Emptying the grid list and raising its name makes the getter rebuild it from the
                // updated master.
                if (listContattiGPFromGeneral != null)
                    listContattiGPFromGeneral.Clear();
                //Force view to refresh
                RaisePropertyChanged(propertyChanged);
                   
            }
             
        }


        /// <summary>
        /// Removes the selected row of the given category from its master list, then forces the
        /// grid to rebuild.
        /// </summary>
        private void GeneralDeleteContact(int TypeSelection)
        {
            Collection<PelmeDexModel> listContattiGPTotFromFinestra = null;

            string propertyChanged = null;
            PelmeDexModel contactGPSelected = null;
            Collection<PelmeDexModel> listContattiGPFromGeneral = null;
            // Same category mapping as in GeneralSelectionChanged, but it takes the category's
            // current selection instead of a passed row.
            switch (TypeSelection)
            {
                case ((int)PelmeDexModel.TYPE_OF_CONTACTGP.FACILE):

                    contactGPSelected = SelectedContattoGPApribili;
                    listContattiGPTotFromFinestra = this.ListContattiGPApribiliTot;
                    listContattiGPFromGeneral = this._listContattiGPApribili;
                    propertyChanged = "ListContattiGPApribili";
                    break;
                case ((int)PelmeDexModel.TYPE_OF_CONTACTGP.FACMNTTRV):

                    contactGPSelected = SelectedContattoGPFacMntTrv;
                    listContattiGPTotFromFinestra = this.ListContattiGPFacMntTrvTot;
                    listContattiGPFromGeneral = this._listContattiGPFacMntTrv;
                    propertyChanged = "ListContattiGPFacMntTrv";
                    break;
                case ((int)PelmeDexModel.TYPE_OF_CONTACTGP.FACPRESS):

                    contactGPSelected = SelectedContattoGPFacPress;
                    listContattiGPTotFromFinestra = this.ListContattiGPFacPressTot;
                    listContattiGPFromGeneral = this._listContattiGPFacPress;
                    propertyChanged = "ListContattiGPFacPress";
                    break;
            }

            // Nothing is deleted when no row is selected or the id is unknown.
            if (contactGPSelected == null || listContattiGPTotFromFinestra == null || listContattiGPFromGeneral==null)
                return;

                // Only the first master entry equal on Serie, Dx and Dy is removed. If nothing
                // matches, neither the list nor the view changes. The SelectedContattoGP* property
                // still refers to the removed row afterwards.
                int index = -1;
                // cancella i dati nella griglia nella finestra madre

                for (int i = 0; i < listContattiGPTotFromFinestra.Count; i++)
                {
                    if (listContattiGPTotFromFinestra[i].Serie == contactGPSelected.Serie &&
                        listContattiGPTotFromFinestra[i].Dx == contactGPSelected.Dx &&
                        listContattiGPTotFromFinestra[i].Dy == contactGPSelected.Dy)
                    {
                        index = i;
                        break;
                    }
                }

                if (index >= 0)
                {
                    listContattiGPTotFromFinestra.RemoveAt(index);
                    if(listContattiGPFromGeneral!=null)
                        listContattiGPFromGeneral.Clear();
                    //Force view to refresh
                    RaisePropertyChanged(propertyChanged);
                }
        }

        
        /// <summary>
        /// Copies Dx and Dy from the grid rows into the master entries, matched by Serie.
        /// </summary>
        private void GeneralCellEditing(int TypeSelection)
        {
            Collection<PelmeDexModel> listContattiGPTotFromFinestra = null;
            Collection<PelmeDexModel> listContattiGPDataGrid = null;

            switch (TypeSelection)
            {
               
                case ((int)PelmeDexModel.TYPE_OF_CONTACTGP.FACILE):
                    // Reading the grid property rebuilds it from the master if it is empty, so a
                    // grid cleared by another helper is refilled before syncing.
                    listContattiGPDataGrid = ListContattiGPApribili;
                    listContattiGPTotFromFinestra = ListContattiGPApribiliTot;
                    break;
                case ((int)PelmeDexModel.TYPE_OF_CONTACTGP.FACMNTTRV):
                    listContattiGPDataGrid = ListContattiGPFacMntTrv;
                    listContattiGPTotFromFinestra = ListContattiGPFacMntTrvTot;
                    break;
                case ((int)PelmeDexModel.TYPE_OF_CONTACTGP.FACPRESS):
                    listContattiGPDataGrid = ListContattiGPFacPress;
                    listContattiGPTotFromFinestra = ListContattiGPFacPressTot;
                    break;
            }

            // Returns for an unknown category id.
            if (listContattiGPDataGrid == null || listContattiGPTotFromFinestra == null)
                return;


            // modifica i dati nella griglia nella finestra madre
            for (int i = 0; i < listContattiGPDataGrid.Count; i++)
            {
                // Matching uses Serie only and stops at the first master entry. For example, grid
                // row {Serie "A", Dx 5} sets Dx to 5 on the first "A" in the master. Grid rows
                // whose Serie is absent from the master are left out until a selection change adds
                // them.
                for (int j = 0; j < listContattiGPTotFromFinestra.Count; j++)
                {
                    if (listContattiGPDataGrid[i].Serie == listContattiGPTotFromFinestra[j].Serie)
                    {
                        listContattiGPTotFromFinestra[j].Dx = listContattiGPDataGrid[i].Dx;
                        listContattiGPTotFromFinestra[j].Dy = listContattiGPDataGrid[i].Dy;
                        break;
                    }
                   
                }
            }
        
        }
           
    }

}
