/*
 * Backs a window for editing correction values: a left grid of profile series, each with five
 * correction rows (riporto, sotto zoccolo, distanziale, pressore, cartellina), and a right-hand
 * list of the profiles, with their own corrections, for the selected series and correction type.
 * The series and profile lists are loaded lazily by their property getters through one
 * BOCorrection instance and turned into view-model objects by the map methods. Selecting another
 * series or correction row, pressing OK or Applica, and closing the window all pass through
 * TestAndSave, which counts pending edits and, when there are any, sends a ConfirmMessage. The Yes
 * action of that message writes the edits back through UpdateSerieProfilo and UpdateProfilo before
 * Reload runs. The _currentSelectedSerie and _currentSelectedType fields record which series and
 * type the profile list was fetched for, and resetting the type to NONE forces the next read to
 * fetch again.
 */
using DorraLor.FpPro.Dal_m;
using FppArchivi.BO.FppCorrection;
using FppArchivi.Model.FppCorrection;
using FppArchivi.ViewModel.FppCorrection.Message;
using FppTranslator;
using BrareRel;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using ResourceLibrary.Messages;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace FppArchivi.ViewModel.FppCorrection
{
    public class CorrectionViewModel : ViewModelBase
    {
        #region Private member

        /// <summary>
        /// Each command field is created on the first read of its matching public property, and
        /// Cleanup sets it back to null.
        /// </summary>
        private ICommand _cmdOk;

        private ICommand _cmdAnnulla;

        private ICommand _cmdApplica;

        private ICommand _cmdAddProfile;

        private ICommand _cmdDeleteAllCorrection;

        private ICommand _cmdCombobox;

        private ICommand _cmdAddItemDatagrid;

        private ICommand _cmdRowEditEndingDatagrid;

        private ICommand _cmdWindowClosing;

        /// <summary>
        /// The element type that _listProfiliVM was last fetched for. ElementType.NONE means no
        /// fetch is cached, so ListProfiliVM goes back to the BO on its next read.
        /// </summary>
        private ElementType _currentSelectedType;

        private bool _reload;

        /// <summary>
        /// Single business object used for every load and save in this view model. Cleanup sets it
        /// to null, so no list getter or save may run after Cleanup.
        /// </summary>
        private BOCorrection _bo;

        /// <summary>
        /// Backing field for IsSelectedType. The getter overwrites it on every read, so it only
        /// holds the last computed value.
        /// </summary>
        private bool _isSelectedType;

        //Tutte le linee estetiche profilo
        private ICollection<LineaEsteticaProfiloVM> _listAvailableLineaEsteticaProfilo;

        //Riga dataGrid sinistra selezionata
        private SerieProfiloVM _selectedSerieProfilo;

        //Riga dataGrid destra selezionata
        private DescrizioneValoreVM _selectedDescrizioneValore;

        //Linee estetiche associate al profilo
        private ICollection<LineaEsteticaProfiloVM> _listLineaEsteticaProfilo;

        private ObservableCollection<SerieProfiloVM> _listSerieProfiloVM;

        private ObservableCollection<ProfiloVM> _listProfiliVM;

        /// <summary>
        /// Serie string of the series whose profiles are in _listProfiliVM. It starts empty, so the
        /// first read with a valid selection always fetches.
        /// </summary>
        private string _currentSelectedSerie = string.Empty;

        /// <summary>
        /// Cleared by CmdOkExecute after it has already run TestAndSave, so OnWindowClosing does
        /// not ask a second time. Closing in any other way leaves it true.
        /// </summary>
        private bool _testSaveOnExit = true;

        #endregion Private member

        #region Constructor

        public CorrectionViewModel()
        {
            // The BO is created once here and shared by all getters and save methods. Nothing is
            // loaded until a bound list property is first read.
            _bo = new BOCorrection();
        }

        #endregion Constructor

        #region Override methods

        public override void Cleanup()
        {
            // Collections are cleared in place rather than set to null, because the view may still
            // hold references to the same instances through its bindings.
            base.Cleanup();
            _cmdOk = null;
            _cmdAnnulla = null;
            _cmdApplica = null;
            _cmdAddProfile = null;
            _cmdDeleteAllCorrection = null;
            _cmdCombobox = null;
            _cmdAddItemDatagrid = null;
            _cmdRowEditEndingDatagrid = null;
            _currentSelectedSerie = string.Empty;
            _currentSelectedType = ElementType.NONE;
            _reload = false;
            _bo = null;
            _isSelectedType = false;
            _listAvailableLineaEsteticaProfilo = null;
            _selectedSerieProfilo = null;
            _selectedDescrizioneValore = null;

            if (_listLineaEsteticaProfilo != null)
            {
                _listLineaEsteticaProfilo.Clear();
            }

            if (_listSerieProfiloVM != null)
            {
                _listSerieProfiloVM.Clear();
            }
            if (_listProfiliVM != null)
            {
                _listProfiliVM.Clear();
            }
        }

        #endregion Override methods

        #region Public properties

        /// <summary>
        /// Indica se è selezionato un tipo di correzione (riporto, distanziale, sotto zoccolo, pressore, cartellina)
        /// </summary>
        public bool IsSelectedType
        {
            // The result is recomputed from _selectedDescrizioneValore on each read: true exactly
            // when a right-hand correction row is selected, whatever was last assigned through the
            // setter.
            get
            {
                if (_selectedDescrizioneValore == null)
                {
                    _isSelectedType = false;
                }
                else
                {
                    _isSelectedType = true;
                }

                return _isSelectedType;
            }
            set
            {
                if (_isSelectedType != value)
                {
                    _isSelectedType = value;
                    RaisePropertyChanged("IsSelectedType");
                }
            }
        }

        public ICollection<LineaEsteticaProfiloVM> ListAvailableLineaEsteticaProfilo
        {
            get { return _listAvailableLineaEsteticaProfilo; }
            set
            {
                if (_listAvailableLineaEsteticaProfilo != value)
                {
                    _listAvailableLineaEsteticaProfilo = value;
                    RaisePropertyChanged("ListAvailableLineaEsteticaProfilo");
                }
            }
        }

        public SerieProfiloVM SelectedSerieProfilo
        {
            get { return _selectedSerieProfilo; }
            set
            {
                // TestAndSave runs before the field changes, so the pending-edit counts and any
                // RELOAD_DESCRIPTION reload refer to the series being left, not the new one.
                if (_selectedSerieProfilo != value)
                {
                    TestAndSave(TYPE_OF_TEST_AND_SAVE.RELOAD_DESCRIPTION);
                    _selectedSerieProfilo = value;
                    // Resetting the cached type makes the next ListProfiliVM read fetch profiles
                    // for the new series, even when the same correction type stays selected.
                    _currentSelectedType = ElementType.NONE;

                    RaisePropertyChanged("SelectedSerieProfilo");
                    // IsSelectedType is raised as well because its getter depends on the selection
                    // state, which bindings would not otherwise see change.
                    RaisePropertyChanged("IsSelectedType");
                }
            }
        }

        public DescrizioneValoreVM SelectedDescrizioneValore
        {
            get
            {
                return _selectedDescrizioneValore;
            }
            set
            {
                if (_selectedDescrizioneValore != value)
                {
                    // A test happens only when a new row is selected, so clearing the selection to
                    // null never prompts and never reloads.
                    if (value != null)
                    {
                        TestAndSave(TYPE_OF_TEST_AND_SAVE.RELOAD_PROFILE);
                    }

                    _selectedDescrizioneValore = value;

                    RaisePropertyChanged("SelectedDescrizioneValore");
                    // Raising ListProfiliVM makes the binding read the getter again, and the
                    // getter fetches profiles for the new series and type pair when that pair
                    // differs from the cached one.
                    RaisePropertyChanged("ListProfiliVM");
                    RaisePropertyChanged("IsSelectedType");
                }
            }
        }

        public ICollection<LineaEsteticaProfiloVM> ListLineaEsteticaProfilo
        {
            get
            {
                // Loaded lazily on the first read. If the BO returns null the field stays null,
                // and the load is attempted again on the next read.
                if (_listLineaEsteticaProfilo == null)
                {
                    var lineaEsteticaProfili = _bo.GetAllLineaEsteticaProfilo();
                    if (lineaEsteticaProfili != null)
                    {
                        mapListLineaEsteticaToLineaEsteticaProfiloVM(lineaEsteticaProfili, ref _listLineaEsteticaProfilo);
                    }
                }
                return _listLineaEsteticaProfilo;
            }
            set
            {
                _listLineaEsteticaProfilo = value;
            }
        }

        public ObservableCollection<SerieProfiloVM> ListSerieProfiloVM
        {
            get
            {
                // The series list is fetched from the BO only once. Later reads return the same
                // ObservableCollection, which Reload updates in place.
                if (_listSerieProfiloVM == null)
                {
                    _listSerieProfiloVM = new ObservableCollection<SerieProfiloVM>();
                    mapListSerieProfiloToListSerieProfiloVM(_bo.GetAllSerieProfilo(), _listSerieProfiloVM);
                }

                // Picks the first series as the default selection by writing the field directly.
                // This bypasses the SelectedSerieProfilo setter, so it does not call TestAndSave
                // or raise PropertyChanged.
                if (_listSerieProfiloVM != null &&
                    _listSerieProfiloVM.Count > 0 &&
                    _selectedSerieProfilo == null)
                {
                    _selectedSerieProfilo = _listSerieProfiloVM[0];
                }

                return _listSerieProfiloVM;
            }
            set
            {
                _listSerieProfiloVM = value;
            }
        }

        public ObservableCollection<ProfiloVM> ListProfiliVM
        {
            get
            {
                if (_listProfiliVM == null)
                {
                    _listProfiliVM = new ObservableCollection<ProfiloVM>();
                }

                // A fetch needs a selected series with a positive Id and a selected correction row
                // whose type is not NONE. Otherwise the getter falls through to the code below.
                if (_selectedSerieProfilo != null &&
                    _selectedDescrizioneValore != null &&
                    _selectedSerieProfilo.Id > 0 &&
                    _selectedDescrizioneValore.ElementType != ElementType.NONE)
                {
                    // The cache key is the series string plus the element type. For example, with
                    // series "A"/RIPORTO cached, selecting DISTANZIALE changes the type, so the
                    // list is cleared, refilled for "A"/DISTANZIALE, and the key is updated.
                    if (_currentSelectedSerie.Equals(_selectedSerieProfilo.Serie) == false ||
                        _selectedDescrizioneValore == null ||
                        _currentSelectedType != _selectedDescrizioneValore.ElementType)
                    {
                        // The mapper only appends, so the list must be cleared first or the
                        // profiles of the previous selection would stay in it.
                        _listProfiliVM.Clear();
                        mapCorrectionByCodeToCorrectionByCodeVM(_bo.GetAssignedProfile(_selectedSerieProfilo.Id, _selectedDescrizioneValore.ElementType), _listProfiliVM);
                        _currentSelectedSerie = _selectedSerieProfilo.Serie;
                        _currentSelectedType = _selectedDescrizioneValore.ElementType;
                        return _listProfiliVM;
                    }
                }

                if (_reload)
                {
                    _reload = false;
                    _listProfiliVM.Clear();
                    mapCorrectionByCodeToCorrectionByCodeVM(_bo.GetAssignedProfile(_selectedSerieProfilo.Id, _selectedDescrizioneValore.ElementType), _listProfiliVM);
                }
                else if (_selectedDescrizioneValore == null)
                {
                    // With no correction row selected, the right-hand list is shown empty.
                    _listProfiliVM.Clear();
                }


                return _listProfiliVM;
            }
            set
            {
                if (_listProfiliVM != value)
                {
                    _listProfiliVM = value;
                    RaisePropertyChanged("ListProfiliVM");
                }
            }
        }
        #endregion Public properties

        #region Commands

        public ICommand CmdOk
        {
            get
            {
                if (_cmdOk == null)
                {
                    _cmdOk = new RelayCommand<Window>(CmdOkExecute, CanCmdOkExecute);
                }
                return _cmdOk;
            }
        }
        private bool CanCmdOkExecute(Window arg)
        {
            return true;
        }
        private void CmdOkExecute(Window obj)
        {
            // Uses the default NOTHING type, so any save happens without reloading the grids
            // before the window closes.
            TestAndSave();
            // Set after TestAndSave so that the Closing event raised by obj.Close does not send a
            // second save prompt.
            _testSaveOnExit = false;

            if (obj != null)
            {
                obj.Close();
            }
        }

        public ICommand CmdAnnulla
        {
            get
            {
                if (_cmdAnnulla == null)
                {
                    _cmdAnnulla = new RelayCommand<Window>(CmdAnnullaExecute, CanCmdAnnullaExecute);
                }
                return _cmdAnnulla;
            }
        }
        private bool CanCmdAnnullaExecute(Window arg)
        {
            return true;
        }
        private void CmdAnnullaExecute(Window obj)
        {
            // Closing here leaves _testSaveOnExit true, so OnWindowClosing still runs TestAndSave
            // and pending edits are offered for saving.
            if (obj != null)
            {
                obj.Close();
            }
        }

        public ICommand CmdApplica
        {
            get
            {
                if (_cmdApplica == null)
                {
                    _cmdApplica = new RelayCommand<CorrectionViewModel>(CmdApplicaExecute, CanCmdApplicaExecute);
                }
                return _cmdApplica;
            }
        }
        private bool CanCmdApplicaExecute(CorrectionViewModel arg)
        {
            return true;
        }
        private void CmdApplicaExecute(CorrectionViewModel obj)
        {
            // Saves pending edits with the default NOTHING type, so the window stays open and no
            // reload happens. The cached profile list is still refetched if UpdateProfilo runs.
            TestAndSave();
        }

        public ICommand CmdAddProfile
        {
            get
            {
                if (_cmdAddProfile == null)
                {
                    _cmdAddProfile = new RelayCommand<CorrectionViewModel>(CmdAddProfileExecute, CanCmdAddProfileExecute);
                }
                return _cmdAddProfile;
            }
        }
        private bool CanCmdAddProfileExecute(CorrectionViewModel arg)
        {
            return true;
        }
        private void CmdAddProfileExecute(CorrectionViewModel obj)
        {
            // The message carries this instance as ParentViewModel, so whichever receiver handles
            // AddNewProfileMessage can work on this view model.
            AddNewProfileMessage msg = new AddNewProfileMessage();
            msg.ParentViewModel = this;
            Messenger.Default.Send<AddNewProfileMessage>(msg);
        }

        public ICommand CmdDeleteAllCorrection
        {
            get
            {
                if (_cmdDeleteAllCorrection == null)
                {
                    _cmdDeleteAllCorrection = new RelayCommand<ProfiloVM>(CmdDeleteAllCorrectionExecute, CanCmdDeleteAllCorrectionExecute);
                }
                return _cmdDeleteAllCorrection;
            }
        }
        private bool CanCmdDeleteAllCorrectionExecute(ProfiloVM arg)
        {
            return true;
        }
        private void CmdDeleteAllCorrectionExecute(ProfiloVM obj)
        {
            // Without a target profile no confirmation is sent. With one, nothing is removed until
            // the Yes action of the confirmation runs.
            if (obj != null)
            {
                ConfirmMessage confirmMsg = new ConfirmMessage("", FppTranslatorMsg.GetValue("CONFERMA_CANCELLAZIONE", ""));
                confirmMsg.Yes = new Action(delegate
                {
                    if (obj.CorrezioneProfiliVM != null)
                    {
                        // The loop walks backwards so that each removal shifts only entries
                        // already visited. For example, with 3 corrections it handles indexes 2, 1
                        // and 0 and removes all three.
                        for (int i = obj.CorrezioneProfiliVM.Count - 1; i >= 0; i--)
                        {
                            // Each correction is marked DELETE and kept in ListDeletedCorrection,
                            // so TestAndSave counts the profile as changed and UpdateProfilo later
                            // deletes the stored records by Id.
                            obj.CorrezioneProfiliVM[i].OperationType = OperationType.DELETE;
                            obj.ListDeletedCorrection.Add(obj.CorrezioneProfiliVM[i]);
                            obj.CorrezioneProfiliVM.Remove(obj.CorrezioneProfiliVM[i]);
                        }

                        // Notifies the view that IsVisible on this profile may have changed now
                        // that its corrections are gone.
                        obj.RaisePropertyChanged("IsVisible");
                    }

                    return;
                });
                confirmMsg.No = new Action(delegate
                {
                    return;
                });


                Messenger.Default.Send(confirmMsg);
            }
        }

        public ICommand CmdCombobox
        {
            get
            {
                if (_cmdCombobox == null)
                {
                    _cmdCombobox = new RelayCommand<object>(CmdComboboxExecute, CanCmdComboboxExecute);
                }
                return _cmdCombobox;
            }
        }
        private bool CanCmdComboboxExecute(object arg)
        {
            return true;
        }
        private void CmdComboboxExecute(object obj)
        {
            GroupBox groupBox = obj as GroupBox;
            var dc = groupBox.DataContext;
        }

        public ICommand CmdAddItemDatagrid
        {
            get
            {
                if (_cmdAddItemDatagrid == null)
                {
                    _cmdAddItemDatagrid = new RelayCommand<object>(CmdAddItemDatagridExecute, CanCmdAddItemDatagridExecute);
                }
                return _cmdAddItemDatagrid;
            }
        }
        private bool CanCmdAddItemDatagridExecute(object arg)
        {
            GroupBox groupBox = arg as GroupBox;
            var dc = groupBox.DataContext;
            return false;
        }
        private void CmdAddItemDatagridExecute(object obj)
        {
            GroupBox groupBox = obj as GroupBox;
            var dc = groupBox.DataContext;
        }

        public ICommand CmdRowEditEndingDatagrid
        {
            get
            {
                if (_cmdRowEditEndingDatagrid == null)
                {
                    _cmdRowEditEndingDatagrid = new RelayCommand<object>(CmdRowEditEndingDatagridExecute, CanCmdRowEditEndingDatagridExecute);
                }
                return _cmdRowEditEndingDatagrid;
            }
        }
        private bool CanCmdRowEditEndingDatagridExecute(object arg)
        {
            GroupBox groupBox = arg as GroupBox;
            var dc = groupBox.DataContext;
            return false;
        }
        private void CmdRowEditEndingDatagridExecute(object obj)
        {
            GroupBox groupBox = obj as GroupBox;
            var dc = groupBox.DataContext;
        }
        #endregion Commands

        #region Map methods

        /// <summary>
        /// Mappa la lista di entrai SerieProfilo in SerieProfiloVM
        /// </summary>
        /// <param name="serieProfilo"></param>
        /// <param name="serieProfiloVM"></param>
        private void mapListSerieProfiloToListSerieProfiloVM(ICollection<SerieProfilo> serieProfilo, ICollection<SerieProfiloVM> serieProfiloVM)
        {
            // A null source leaves the target collection unchanged. Each entity gets a fresh
            // view-model instance from mapSerieProfiloToSerieProfiloVM, so the shared vm variable
            // does not alias the items already added.
            if (serieProfilo != null)
            {
                SerieProfiloVM vm = null;
                foreach (SerieProfilo profiloItem in serieProfilo)
                {
                    mapSerieProfiloToSerieProfiloVM(profiloItem, ref vm);
                    serieProfiloVM.Add(vm);
                }
            }
        }

        /// <summary>
        /// Mappa SerieProfiloVM in SerieProfilo
        /// </summary>
        /// <param name="serieProfiloVM"></param>
        /// <param name="serieProfilo"></param>
        private void mapSerieProfiloVMToSerieProfilo(SerieProfiloVM serieProfiloVM, ref SerieProfilo serieProfilo)
        {
            if (serieProfiloVM != null)
            {
                // A new entity is always built, and only Id, Serie and the five correction columns
                // are copied from the view model.
                serieProfilo = new SerieProfilo();
                serieProfilo.Id = serieProfiloVM.Id;
                serieProfilo.Serie = serieProfiloVM.Serie;
                foreach (var item in serieProfiloVM.ListDescrizioneValore)
                {
                    // Each description row writes its Valore into the column for its ElementType.
                    // A row of any other type, such as NONE, leaves every column unchanged.
                    switch (item.ElementType)
                    {
                        case ElementType.RIPORTO:
                            serieProfilo.CorrezioneRiporto = item.Valore;
                            break;
                        case ElementType.SOTTO_ZOCCOLO:
                            serieProfilo.CorrezioneSottozoccolo = item.Valore;
                            break;
                        case ElementType.DISTANZIALE:
                            serieProfilo.CorrezioneDistanziale = item.Valore;
                            break;
                        case ElementType.PRESSORE:
                            serieProfilo.CorrezionePressore = item.Valore;
                            break;
                        case ElementType.CARTELLINA:
                            serieProfilo.CorrezioneCartellina = item.Valore;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Mappa SerieProfilo in SerieProfiloVM.
        /// Indicando quali sono le descrizioni
        /// </summary>
        /// <param name="serieProfilo"></param>
        /// <param name="serieProfiloVM"></param>
        private void mapSerieProfiloToSerieProfiloVM(SerieProfilo serieProfilo, ref SerieProfiloVM serieProfiloVM)
        {
            if (serieProfilo != null)
            {
                // A new view model replaces the ref target, so callers holding the old instance
                // are not updated. Reload depends on this and copies the rows across itself.
                serieProfiloVM = new SerieProfiloVM();
                serieProfiloVM.Id = serieProfilo.Id;
                serieProfiloVM.Serie = serieProfilo.Serie;

                // Descrizioni + valori
                serieProfiloVM.ListDescrizioneValore = new ObservableCollection<DescrizioneValoreVM>();
                // Always exactly five rows in a fixed order, each holding a translated label, the
                // stored value and the ElementType that later picks the entity column to write
                // back and the profiles to fetch.
                serieProfiloVM.ListDescrizioneValore.Add(new DescrizioneValoreVM(FppTranslatorMsg.GetValue("RIPORTO_2", ""), serieProfilo.CorrezioneRiporto, ElementType.RIPORTO));
                serieProfiloVM.ListDescrizioneValore.Add(new DescrizioneValoreVM(FppTranslatorMsg.GetValue("SOTTO_ZOCCOLO_3", ""), serieProfilo.CorrezioneSottozoccolo, ElementType.SOTTO_ZOCCOLO));
                serieProfiloVM.ListDescrizioneValore.Add(new DescrizioneValoreVM(FppTranslatorMsg.GetValue("DISTANZIALE", ""), serieProfilo.CorrezioneDistanziale, ElementType.DISTANZIALE));
                serieProfiloVM.ListDescrizioneValore.Add(new DescrizioneValoreVM(FppTranslatorMsg.GetValue("PRESSORE", ""), serieProfilo.CorrezionePressore, ElementType.PRESSORE));
                serieProfiloVM.ListDescrizioneValore.Add(new DescrizioneValoreVM(FppTranslatorMsg.GetValue("CARTELLINA", ""), serieProfilo.CorrezioneCartellina, ElementType.CARTELLINA));
            }
        }

        /// <summary>
        /// Mappa Correction in CorrectionVM
        /// </summary>
        /// <param name="profili"></param>
        /// <param name="profiliVM"></param>
        private void mapCorrectionByCodeToCorrectionByCodeVM(ICollection<Profilo> profili, ObservableCollection<ProfiloVM> profiliVM)
        {
            // Appends to profiliVM without clearing it, so callers clear the list first. A null
            // collection adds nothing.
            if (profili != null)
            {
                ProfiloVM profiloVM;
                foreach (Profilo profiloItem in profili)
                {
                    profiloVM = new ProfiloVM();
                    profiloVM.Id = profiloItem.Id;
                    profiloVM.Codice = profiloItem.Codice;
                    CorrezioneProfiloVM correctionProfiloVM;

                    foreach (CorrezioneProfilo correzioneProfilo in profiloItem.CorrezioneProfili)
                    {
                        correctionProfiloVM = new CorrezioneProfiloVM();
                        correctionProfiloVM.Id = correzioneProfilo.Id;
                        correctionProfiloVM.Correzione = correzioneProfilo.Correzione;
                        correctionProfiloVM.Tipo = correzioneProfilo.Tipo;
                        // The back link to the owning ProfiloVM is set on every correction as it
                        // is created.
                        correctionProfiloVM.ProfiloParent = profiloVM;
                        if (correzioneProfilo.LineaEsteticaProfilo != null)
                        {
                            LineaEsteticaProfiloVM lineaEsteticaProfiloVM = new LineaEsteticaProfiloVM();
                            lineaEsteticaProfiloVM.Id = correzioneProfilo.LineaEsteticaProfilo.Id;
                            lineaEsteticaProfiloVM.LineaEsteticaProfilo = correzioneProfilo.LineaEsteticaProfilo.LineaEstetica;
                            lineaEsteticaProfiloVM.GUID = correzioneProfilo.LineaEsteticaProfilo.GUID;
                            correctionProfiloVM.LineaEsteticaProfiloVM = lineaEsteticaProfiloVM;
                        }

                        // SetEnableChange(true) is called on each correction before it is added to
                        // profiloVM.CorrezioneProfiliVM.
                        correctionProfiloVM.SetEnableChange(true);
                        profiloVM.CorrezioneProfiliVM.Add(correctionProfiloVM);
                    }

                    // IsVisible is set to true only for profiles that have at least one
                    // correction. Otherwise it keeps the value given by the ProfiloVM constructor.
                    if (profiloVM.CorrezioneProfiliVM != null && profiloVM.CorrezioneProfiliVM.Count > 0)
                    {
                        profiloVM.IsVisible = true;
                    }

                    profiliVM.Add(profiloVM);
                }
            }
        }

        /// <summary>
        /// Mappa CorrectionVM in Correction
        /// </summary>
        /// <param name="correzioneVM"></param>
        /// <param name="correzione"></param>
        public void mapCorrectionVMToCorrection(CorrezioneProfiloVM correzioneVM, ref CorrezioneProfilo correzione)
        {
            // With a null view model the ref target keeps whatever the caller passed in.
            // UpdateProfilo passes null, so it would then hand null to the BO.
            if (correzioneVM != null)
            {
                correzione = new CorrezioneProfilo();
                correzione.Id = correzioneVM.Id;
                correzione.Correzione = correzioneVM.Correzione;
                correzione.Tipo = correzioneVM.Tipo;
                if (correzioneVM.LineaEsteticaProfiloVM != null)
                {
                    // A new LineaEsteticaProfilo entity is built from the Id, description and GUID
                    // of the view model, and is not linked to any instance loaded earlier.
                    LineaEsteticaProfilo lineaEstProfilo = new LineaEsteticaProfilo();
                    lineaEstProfilo.Id = correzioneVM.LineaEsteticaProfiloVM.Id;
                    lineaEstProfilo.LineaEstetica = correzioneVM.LineaEsteticaProfiloVM.LineaEsteticaProfilo;
                    lineaEstProfilo.GUID = correzioneVM.LineaEsteticaProfiloVM.GUID;
                    correzione.LineaEsteticaProfilo = lineaEstProfilo;
                }
            }
        }

        /// <summary>
        /// Mappa linea estetica profilo in linea estetica profilo vm
        /// </summary>
        /// <param name="lLineaEsteticaProfilo"></param>
        /// <param name="lLineaEsteticaProfiloVM"></param>
        private void mapListLineaEsteticaToLineaEsteticaProfiloVM(ICollection<LineaEsteticaProfilo> lLineaEsteticaProfilo, ref ICollection<LineaEsteticaProfiloVM> lLineaEsteticaProfiloVM)
        {
            if (lLineaEsteticaProfilo != null)
            {
                // A new List replaces the ref target only when a source exists, so a null source
                // keeps the previous collection, including null.
                lLineaEsteticaProfiloVM = new List<LineaEsteticaProfiloVM>();
                LineaEsteticaProfiloVM vm = null;
                foreach (LineaEsteticaProfilo item in lLineaEsteticaProfilo)
                {
                    mapLineaEsteticaToLineaEsteticaVM(item, ref vm);
                    lLineaEsteticaProfiloVM.Add(vm);
                }
            }
        }

        /// <summary>
        /// Mappa linea estetica profilo in linea estetica profilo vm
        /// </summary>
        /// <param name="lineaEsteticaProfilo"></param>
        /// <param name="lineaEsteticaProfiloVM"></param>
        private void mapLineaEsteticaToLineaEsteticaVM(LineaEsteticaProfilo lineaEsteticaProfilo, ref LineaEsteticaProfiloVM lineaEsteticaProfiloVM)
        {
            if (lineaEsteticaProfilo != null)
            {
                // Copies Id, the description text and GUID into a new view model. A null entity
                // leaves the ref target unchanged.
                lineaEsteticaProfiloVM = new LineaEsteticaProfiloVM();
                lineaEsteticaProfiloVM.Id = lineaEsteticaProfilo.Id;
                lineaEsteticaProfiloVM.LineaEsteticaProfilo = lineaEsteticaProfilo.LineaEstetica;
                lineaEsteticaProfiloVM.GUID = lineaEsteticaProfilo.GUID;
            }
        }
        #endregion Map methods

        #region Update

        /// <summary>
        /// Controlla se ci sono state modifiche, se si l'utente deve confermare il salvataggio
        /// </summary>
        private bool TestAndSave(TYPE_OF_TEST_AND_SAVE type = TYPE_OF_TEST_AND_SAVE.NOTHING)
        {
            bool result = false;
            // A value of -1 means nothing was selected or loaded, and 0 means loaded with no
            // edits. Only a count above zero starts a prompt and a save.
            int valueSelectedSerieProfilo = -1;
            int valueProfiloChanged = -1;

            if (_selectedSerieProfilo != null)
            {
                // Counts how many of the five correction rows of the selected series have
                // IsChanged set. For example, editing riporto and pressore gives 2.
                valueSelectedSerieProfilo = _selectedSerieProfilo.ListDescrizioneValore.Count(x => x.IsChanged == true);
            }

            if (_listProfiliVM != null)
            {
                // Counts profiles reporting IsChanged(). When none do, it falls back to counting
                // profiles with pending deletions, so deleting alone still leads to UpdateProfilo.
                valueProfiloChanged = _listProfiliVM.Count(x => x.IsChanged() == true);

                if (valueProfiloChanged < 1)
                {
                    // cancellazioni effettuate?
                    valueProfiloChanged = _listProfiliVM.Count(x => x.ListDeletedCorrection.Count > 0);
                }
            }

            ConfirmMessage confirmMsg = new ConfirmMessage("Title", FppTranslatorMsg.GetValue("SALVARE_LE_MODIFICHE", ""));
            // The Yes action saves only the parts whose counts, fixed when the message was built,
            // are positive, and then reloads according to type.
            confirmMsg.Yes = new Action(delegate
            {
                if (valueSelectedSerieProfilo > 0)
                {
                    UpdateSerieProfilo();
                }

                if (valueProfiloChanged > 0)
                {
                    UpdateProfilo();
                }

                Reload(type);

                return;
            });
            // The No action skips saving but still reloads, so with a RELOAD type the edits are
            // dropped or no longer flagged as changed.
            confirmMsg.No = new Action(delegate
            {
                Reload(type);
                return;
            });

            // With no pending edits no message is sent at all, and in that case Reload is not
            // called either, for any type.
            if (valueSelectedSerieProfilo > 0 || valueProfiloChanged > 0)
            {
                Messenger.Default.Send(confirmMsg);
            }


            return result;
        }

        private void Reload(TYPE_OF_TEST_AND_SAVE type)
        {
            //Non ricaricare
            if (type == TYPE_OF_TEST_AND_SAVE.NOTHING)
            {
                return;
            }

            // The series is read again from storage by its Serie string, so the values shown
            // afterwards are the stored ones, whether or not the Yes action saved first.
            var entity = _bo.GetSerieProfiloById(_selectedSerieProfilo.Serie);
            if (entity != null)
            {
                SerieProfiloVM serieProfiloVM = _listSerieProfiloVM.Where(x => x.Serie == entity.Serie).FirstOrDefault();
                if (serieProfiloVM != null)
                {
                    var index = _listSerieProfiloVM.IndexOf(serieProfiloVM);
                    // This call makes serieProfiloVM point to a fresh instance built from storage.
                    // The item in the list is left as it was, and index still refers to its
                    // position.
                    mapSerieProfiloToSerieProfiloVM(entity, ref serieProfiloVM);

                    if (index > -1 && _listSerieProfiloVM[index] != null)
                    {
                        switch (type)
                        {
                            // Riaggiorna la serie e fa in modo che sia necessario selezionare di nuovo la serie a sinistra e la correzione a destra
                            case TYPE_OF_TEST_AND_SAVE.RELOAD_DESCRIPTION:

                                // Writing the field directly clears the selection without raising
                                // PropertyChanged or calling TestAndSave again.
                                _selectedSerieProfilo = null;

                                // Riaggiorna la serie
                                _listSerieProfiloVM[index].ListDescrizioneValore.Clear();
                                // The fresh rows are copied into the collection the list item
                                // already owns, so bindings to that collection see the stored
                                // values without the item being replaced.
                                foreach (var item in serieProfiloVM.ListDescrizioneValore)
                                {
                                    _listSerieProfiloVM[index].ListDescrizioneValore.Add(item);
                                }

                                // non selezionare più la colonna Destra
                                _listProfiliVM.Clear();

                                break;

                            // Svuota le correzioni e fa in modo che sia necessario selezionare di nuovo la correzione a destra
                            case TYPE_OF_TEST_AND_SAVE.RELOAD_PROFILE:

                                // Resetta la ischanged per far capire che non hanno effetto!
                                foreach (var item in _listSerieProfiloVM[index].ListDescrizioneValore)
                                {
                                    // Only the flags are reset; the values shown stay as edited
                                    // but are no longer counted as pending by TestAndSave.
                                    item.IsChanged = false;
                                }

                                // Svuota le correzioni
                                _listProfiliVM.Clear();

                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Aggiorna la serie profilo scelta
        /// </summary>
        /// <returns></returns>
        private bool UpdateSerieProfilo()
        {
            bool result = false;
            SerieProfilo serieProfilo = null;
            // Maps the current selection into a new entity holding all five correction values, so
            // every column is written, not just the edited ones.
            mapSerieProfiloVMToSerieProfilo(_selectedSerieProfilo, ref serieProfilo);
            // The save counts as successful when the BO reports more than zero affected rows.
            if (_bo.UpdateCorrezioneSerie(serieProfilo) > 0)
            {
                result = true;
            }

            serieProfilo = null;
            return result;
        }

        /// <summary>
        /// Aggiorna tutti i profili associati alla serie profilo scelto
        /// </summary>
        /// <returns></returns>
        private bool UpdateProfilo()
        {
            foreach (ProfiloVM item in _listProfiliVM)
            {
                // LINQ queries run lazily, so each filter below is evaluated only when enumerated,
                // and the corrections reset to unchanged while inserting drop out of later
                // evaluations.
                var res = item.CorrezioneProfiliVM.Where(x => x.IsChanged == true);
                if (res != null)
                {
                    var corrAdded = res.Where(x => x.OperationType == OperationType.INSERT);
                    if (corrAdded != null)
                    {
                        foreach (var corrAddedItem in corrAdded)
                        {
                            CorrezioneProfilo cor = null;
                            mapCorrectionVMToCorrection(corrAddedItem, ref cor);
                            // New corrections are saved together with the Id of their parent
                            // profile, then marked as unchanged.
                            _bo.SaveAddedCorrection(cor, item.Id);
                            corrAddedItem.IsChanged = false;
                        }
                    }

                    var corrUpdated = res.Where(x => x.OperationType == OperationType.UPDATE);
                    if (corrUpdated != null)
                    {
                        foreach (var corrUpdatedItem in corrUpdated)
                        {
                            CorrezioneProfilo cor = null;
                            mapCorrectionVMToCorrection(corrUpdatedItem, ref cor);
                            _bo.SaveUpdatedCorrection(cor, item.Id);
                            corrUpdatedItem.IsChanged = false;
                        }
                    }

                    // Correzioni cancellate
                    if (item.ListDeletedCorrection != null)
                    {
                        foreach (var corrDeleteItem in item.ListDeletedCorrection)
                        {
                            // Only corrections with a positive Id, meaning already stored, are
                            // deleted. Corrections added and removed before any save are discarded
                            // here.
                            if (corrDeleteItem.Id > 0)
                            {
                                _bo.SaveDeletedCorrection(corrDeleteItem.Id);
                            }
                        }
                        // Clearing the list stops the same records from being deleted again and
                        // makes the deletion fallback count in TestAndSave zero.
                        item.ListDeletedCorrection.Clear();
                    }
                }
            }

            // Clearing the cached type makes the next ListProfiliVM read fetch the saved
            // corrections again from storage.
            _currentSelectedType = ElementType.NONE;
            // This notification makes the binding read ListProfiliVM again, and because the cached
            // type is NONE the getter fetches the saved corrections.
            RaisePropertyChanged("ListProfiliVM");

            return true;
        }
        #endregion Update

        #region Event Command
        public ICommand CmdWindowClosing
        {
            get
            {
                if (_cmdWindowClosing == null)
                {
                    // Created without a can-execute function, so the command is always executable
                    // for the window's Closing event.
                    _cmdWindowClosing = new RelayCommand<CancelEventArgs>(OnWindowClosing);
                }
                return _cmdWindowClosing;
            }
        }

        private void OnWindowClosing(CancelEventArgs obj)
        {
            // Only asks when OK has not already saved. CancelEventArgs.Cancel is never set here,
            // so the window closes regardless of the answer.
            if (_testSaveOnExit == true)
            {
                TestAndSave();
            }
        }
        #endregion Event Command
    }
}
