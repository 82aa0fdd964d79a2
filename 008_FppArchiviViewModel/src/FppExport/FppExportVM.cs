/*
 * Holds the state of an export dialog: the drivers picked for the current export, the full driver
 * list with checked flags, the machine list and the lock-mode flags. LoadData must run first,
 * because it creates the FppExportM model and the FppMachineCfg configurator that the commands
 * use. It copies the model's driver lists into observable collections and keeps a backup of the
 * full list. The edit commands change the check flags, SaveAllDrv saves the checked names and
 * reloads, and OkCommand passes the current selection to the model before calling CloseAction.
 * String and bool values live in dependency properties whose wrappers also raise PropertyChanged.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using FppArchivi.Model.FppExport;
using FppMachineConfiguration;
using GalaSoft.MvvmLight.Command;
using FppLogManager;

namespace FppArchivi.ViewModel.FppExport
{
    /// <summary>
    /// Summary description for FppExportVM.
    /// </summary>
    public class FppExportVM : DependencyObject, INotifyPropertyChanged
    {
        /// <summary>
        /// Log name that the constructor passes to LogManager.InitLog.
        /// </summary>
        private const string LOG_FILE = "FppExportCtrlLib";

        #region Private Variable

        /// <summary>
        /// Drivers for the current export, filled from FppExportM.UpdateDriversList.
        /// </summary>
        private ObservableCollection<Driver> _driversList = new ObservableCollection<Driver>();
        /// <summary>
        /// Every driver from FppExportM.GetAllDrivers; its check flags are what SaveAllDrv stores.
        /// </summary>
        private ObservableCollection<Driver> _driversListAll = new ObservableCollection<Driver>();
        private ObservableCollection<string> _machinesList = new ObservableCollection<string>();
        private FppMachineCfg configurator;
        /// <summary>
        /// Separate Driver copies of the full list as last loaded, used by CancelAllDrv to undo
        /// unsaved check changes.
        /// </summary>
        private System.Collections.Generic.List<Driver> _driversListAllbackup = new System.Collections.Generic.List<Driver>();

        #endregion

        #region Model

        private FppExportM _expModel;

        #endregion

        #region Event Handler
        
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region Command

        #region SelectAllSelDrv

        /// <summary>
        /// Get - Set property for the command to execute
        /// </summary>
        public GalaSoft.MvvmLight.Command.RelayCommand SelectAllSelDrvCommand { get; set; }

        private bool SelectAllSelDrvCommandCanExecute()
        {
            return true;
        }

        private void SelectAllSelDrvCommandExecute()
        {
            // Works only on the current export's drivers; the full list is handled by the *AllDrv
            // commands.
            foreach (Driver d in _driversList)
                d.IsChecked = true;
        }

        #endregion

        #region CancelAllSelDrv

        /// <summary>
        /// Get - Set property for the command to execute
        /// </summary>
        public GalaSoft.MvvmLight.Command.RelayCommand DeselectAllSelDrvCommand { get; set; }

        private bool DeselectAllSelDrvCommandCanExecute()
        {
            return true;
        }

        private void DeselectAllSelDrvCommandExecute()
        {
            foreach (Driver d in _driversList)
                d.IsChecked = false;
        }

        #endregion

        #region SaveAllDrv

        /// <summary>
        /// Get - Set property for the command to execute
        /// </summary>
        public GalaSoft.MvvmLight.Command.RelayCommand SaveAllDrvCommand { get; set; }

        private bool SaveAllDrvCommandCanExecute()
        {
            return true;
        }

        private void SaveAllDrvCommandExecute()
        {
            System.Collections.Generic.List<string> driversNameList = new System.Collections.Generic.List<string>();
            // The unchecked drivers are left out, so the saved names are exactly the checked ones.
            foreach (Driver d in _driversListAll)
            {
                if (d.IsChecked == true)
                {
                    driversNameList.Add(d.Name);
                }
            }
            _expModel.SaveDriversList(driversNameList);
            // Reloads both lists and the backup, so the saved state becomes the new state that
            // Cancel returns to.
            LoadModelData();
        }

        #endregion

        #region CancelAllDrv

        /// <summary>
        /// Get - Set property for the command to execute
        /// </summary>
        public GalaSoft.MvvmLight.Command.RelayCommand CancelAllDrvCommand { get; set; }

        private bool CancelAllDrvCommandCanExecute()
        {
            return true;
        }

        private void CancelAllDrvCommandExecute()
        {
            // The list is cleared and refilled rather than replaced, so bindings keep the same
            // collection instance.
            _driversListAll.Clear();
            foreach (Driver d in _driversListAllbackup)
                _driversListAll.Add(new Driver(d.Name, d.IsChecked));
        }

        #endregion

        #region DeselectAllDrv

        /// <summary>
        /// Get - Set property for the command to execute
        /// </summary>
        public GalaSoft.MvvmLight.Command.RelayCommand DeselectAllDrvCommand { get; set; }

        private bool DeselectAllDrvCommandCanExecute()
        {
            return true;
        }

        private void DeselectAllDrvCommandExecute()
        {
            foreach (Driver d in _driversListAll)
                d.IsChecked = false;
        }

        #endregion

        #region OpenConfigurator

        /// <summary>
        /// Get - Set property for the command to execute
        /// </summary>
        public GalaSoft.MvvmLight.Command.RelayCommand OpenConfiguratorCommand { get; set; }

        private bool OpenConfiguratorCommandCanExecute()
        {
            return true;
        }

        private void OpenConfiguratorCommandExecute()
        {
            // Requires LoadData to have created the configurator.
            configurator.InitConfiguratore();
        }

        #endregion

        #region Ok

        /// <summary>
        /// Get - Set property for the command to execute
        /// </summary>
        public GalaSoft.MvvmLight.Command.RelayCommand OkCommand { get; set; }

        /// <summary>
        /// Get - Set the Close Action
        /// </summary>
        public Action CloseAction { get; set; }

        private bool OkCommandCanExecute()
        {
            return true;
        }

        private void OkCommandExecute()
        {
            System.Collections.Generic.List<Driver> pDriverListSel = new System.Collections.Generic.List<Driver>();
            foreach (Driver d in _driversList)
            {
                // Every driver in the list is passed, checked or not; GenerateDriversList receives
                // the check flags with each driver.
                pDriverListSel.Add(d);
            }
            _expModel.GenerateDriversList(pDriverListSel);
            // CloseAction must be set by the view before OK runs; a null value throws here, after
            // the list has already been generated.
            CloseAction();
        }

        #endregion

        #endregion

        #region Binding Property

        public ObservableCollection<Driver> DriversList
        {
            get { return _driversList; }
            set
            {
                _driversList = value;
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("DriversList"));
            }
        }

        public ObservableCollection<Driver> DriversListAll
        {
            get { return _driversListAll; }
            set
            {
                _driversListAll = value;
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("DriversListAll"));
            }
        }

        public ObservableCollection<string> MachinesList
        {
            get { return _machinesList; }
            set
            {
                _machinesList = value;
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("MachinesList"));
            }
        }

        /// <summary>
        /// Puts the model's description for the named driver into DriverDescription, which raises
        /// its change notification.
        /// </summary>
        public void LoadDriverDescription(string drivername)
        {
            DriverDescription = _expModel.GetDriverInfo(drivername);
        }

        /// <summary>
        /// Default is the empty string until a driver description is loaded.
        /// </summary>
        public static readonly DependencyProperty DriverDescriptionProperty =
            DependencyProperty.Register(
            "DriverDescription",
            typeof(string),
            typeof(FppExportVM),
            new PropertyMetadata(string.Empty)
            );

        public string DriverDescription
        {
            get
            {
                return (string)GetValue(DriverDescriptionProperty);
            }
            set
            {
                // Goes through SetDriverDescr so PropertyChanged is raised as well as the
                // dependency property change.
                SetDriverDescr(DriverDescriptionProperty, value);
            }
        }

        void SetDriverDescr(DependencyProperty driverDescriptionProperty, string value)
        {
            // SetValue notifies WPF bindings on the dependency property, and PropertyChanged tells
            // INotifyPropertyChanged listeners.
            SetValue(driverDescriptionProperty, value);
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs("DriverDescription"));
        }

        public static readonly DependencyProperty IsLockModEnableProperty =
            DependencyProperty.Register(
            "IsLockModEnable",
            typeof(bool),
            typeof(FppExportVM),
            new PropertyMetadata(false)
            );

        /// <summary>
        /// Enables the lock-mode control; LoadCheckLockMod turns it on only for unique-id jobs that
        /// still have drivers not open.
        /// </summary>
        public bool IsLockModEnable
        {
            get
            {
                return (bool)GetValue(IsLockModEnableProperty);
            }
            set
            {
                SetIsLockModEnable(IsLockModEnableProperty, value);
            }
        }

        void SetIsLockModEnable(DependencyProperty isLockModEnableProperty, bool value)
        {
            SetValue(isLockModEnableProperty, value);
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs("IsLockModEnable"));
        }

        public static readonly DependencyProperty IsLockModSelectedProperty =
            DependencyProperty.Register(
            "IsLockModSelected",
            typeof(bool),
            typeof(FppExportVM),
            new PropertyMetadata(false)
            );

        /// <summary>
        /// Lock-mode checkbox state; LoadCheckLockMod sets it only in the case where
        /// IsLockModEnable stays true.
        /// </summary>
        public bool IsLockModSelected
        {
            get
            {
                return (bool)GetValue(IsLockModSelectedProperty);
            }
            set
            {
                SetIsLockModSelected(IsLockModSelectedProperty, value);
            }
        }

        void SetIsLockModSelected(DependencyProperty isLockModSelectedProperty, bool value)
        {
            SetValue(isLockModSelectedProperty, value);
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs("IsLockModSelected"));
        }

        public static readonly DependencyProperty SelectedMachineProperty =
            DependencyProperty.Register(
            "SelectedMachine",
            typeof(string),
            typeof(FppExportVM),
            new PropertyMetadata(string.Empty)
            );

        public string SelectedMachine
        {
            get
            {
                return (string)GetValue(SelectedMachineProperty);
            }
            set
            {
                // Set by LoadData from FppExportM.GetPresentMachine after MachinesList is filled.
                SetSelectedMachine(SelectedMachineProperty, value);
            }
        }

        void SetSelectedMachine(DependencyProperty selectedMachineProperty, string value)
        {
            SetValue(selectedMachineProperty, value);
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs("SelectedMachine"));
        }

        #endregion

        #region Constructor

        public FppExportVM()
        {
            // The log is set up before anything else, so the LoadData error handlers can write to
            // it.
            LogManager.InitLog(LOG_FILE);

            // register the command type for button commands
            this.SelectAllSelDrvCommand = new RelayCommand(SelectAllSelDrvCommandExecute, SelectAllSelDrvCommandCanExecute);
            this.DeselectAllSelDrvCommand = new RelayCommand(DeselectAllSelDrvCommandExecute, DeselectAllSelDrvCommandCanExecute);
            this.SaveAllDrvCommand = new RelayCommand(SaveAllDrvCommandExecute, SaveAllDrvCommandCanExecute);
            this.CancelAllDrvCommand = new RelayCommand(CancelAllDrvCommandExecute, CancelAllDrvCommandCanExecute);
            this.DeselectAllDrvCommand = new RelayCommand(DeselectAllDrvCommandExecute, DeselectAllDrvCommandCanExecute);
            this.OpenConfiguratorCommand = new RelayCommand(OpenConfiguratorCommandExecute, OpenConfiguratorCommandCanExecute);
            this.OkCommand = new RelayCommand(OkCommandExecute, OkCommandCanExecute);
        }
        #endregion

        #region Destructor

        /// <summary>
        /// Frees the configurator's library when the object is finalized, if LoadData created a
        /// configurator.
        /// </summary>
        ~FppExportVM()
        {
            if (configurator != null)
                configurator.FreeLibrary();
        }
        #endregion

        #region Public Method
        /// <summary>
        /// Loading data from localdatabase
        /// </summary>
        public void LoadData(FppExportMCommonData exportData)
        {
            // Any exception is logged and not rethrown, so a failing step leaves the steps before
            // it done and the steps after it skipped.
            try 
            {
                // The model and configurator are replaced on each call.
                _expModel = new FppExportM(exportData);
                configurator = new FppMachineCfg();
                LoadModelData();
                LoadCheckLockMod(exportData);
                // Machines are appended without clearing, so each call to LoadData adds the
                // buffer's machines to the list again.
                foreach (string machine in configurator.GetMachinesBuffer())
                {
                    _machinesList.Add(machine);
                }
                SelectedMachine = _expModel.GetPresentMachine();
            }
            catch (Exception exc)
            {
                LogManager.WriteLogException("(FppExportVM) LoadData - " + exc.Message);
            }
        }
        #endregion

        #region Private Method
        private void LoadModelData()
        {
            try 
            {
                // UpdateDriversList gives the drivers for this export; GetAllDrivers gives every
                // driver with its saved check flag.
                System.Collections.Generic.List<Driver> allDrv = _expModel.UpdateDriversList();
                System.Collections.Generic.List<Driver> allDrvAll = _expModel.GetAllDrivers();
                // All three lists are cleared first, so a reload replaces their contents.
                _driversList.Clear();
                _driversListAll.Clear();
                _driversListAllbackup.Clear();
                foreach (Driver d in allDrv)
                {
                    // New Driver copies keep checkbox edits in the UI from changing the lists
                    // returned by the model.
                    _driversList.Add(new Driver(d.Name, d.IsChecked));
                }
                foreach (Driver d in allDrvAll)
                {
                    _driversListAll.Add(new Driver(d.Name, d.IsChecked));
                    _driversListAllbackup.Add(new Driver(d.Name, d.IsChecked));
                }
            }
            catch (Exception exc)
            {
                LogManager.WriteLogException("(FppExportVM) LoadModelData - " + exc.Message);
            }
        }

        private void LoadCheckLockMod(FppExportMCommonData exportData)
        {
            try 
            {
                // Starts enabled; each branch below either turns it off or leaves it on, and the
                // first matching condition decides.
                IsLockModEnable = true;
                if (exportData.IsExported == true)
                {
                    IsLockModEnable = false;
                }
                else if (exportData.IsInLot == true)
                {
                    IsLockModEnable = false;
                }
                else if (exportData.JobWithUniqueId == true)
                {
                    // For a unique-id job, lock mode can be edited only if not all drivers are
                    // open. For example, IsExported false, IsInLot false, JobWithUniqueId true,
                    // AllOpenDrivers false and LockedStateMod true leave the control enabled and
                    // checked.
                    if (_expModel.AllOpenDrivers())
                    {
                        IsLockModEnable = false;
                    }
                    else
                    {
                        // The checkbox follows the job's saved lock state only in this branch; in
                        // the other branches IsLockModSelected keeps its value.
                        if (exportData.LockedStateMod == true)
                            IsLockModSelected = true;
                        else
                            IsLockModSelected = false;
                    }
                }
                else
                {
                    // Jobs without a unique id never allow lock mode.
                    IsLockModEnable = false;
                }
            }
            catch (Exception exc)
            {
                LogManager.WriteLogException("(FppExportVM) LoadCheckLockMod - " + exc.Message);
            }
        }

        #endregion
    }
}
