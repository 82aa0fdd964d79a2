/*
 * Loads an IFC or xBIM model on a background worker, lists its windows and doors with their sizes,
 * and builds an export job from the elements the user pairs with structure files. The constructor
 * fills translated grid headers, starts the load, creates the three commands and reads from the
 * database the jobs tied to the opened file. Picking an element sets ItemInfoData, which yields
 * CurrSelItemData. AddNewItem asks for a structure file and puts the item in ListNewItems,
 * replacing one with the same label. CreateNewJob turns ListNewItems, with sizes in millimetres,
 * into a job for ExportJif and raises IfcToJifEndEvent on success.
 */
using Xbim.Common;
using Xbim.Ifc;
using Xbim.IO;
using Xbim.ModelGeometry.Scene;
using System;
using System.ComponentModel;
using System.IO;
using GalaSoft.MvvmLight.CommandWpf;
using FpBIM.Model;
using System.Collections.ObjectModel;
using ResourceLibrary.Messages;
using GalaSoft.MvvmLight.Messaging;
using FppTranslator;
using System.Security.Principal;
using FppJifManager;
using System.Collections.Generic;
using DorraLor.FpPro.Dal_m;
using DorraLor.Core.FPPro;
using System.Windows;
using NorreRex.View.FppLoadSave;
using System.Linq;
using Xbim.Ifc2x3.SharedBldgElements;

namespace FpBIM.ViewModel
{
    /// <summary>
    /// Contains constants ued to communicate with messages and avoid incidental mismatches
    /// </summary>
    public class GenericConstants
    {
        public GenericConstants() { }

        /// <summary>
        /// Default token for MVVM ligth messaging between view and viewmodel
        /// </summary>
        public static string MessengerToken_MainView = "MessengerToken_MainView";

        /// <summary>
        /// Default token for MVVM ligth messaging between viewmodel and viewmodel commands
        /// </summary>
        public static string MessengerToken_MainViewModelCommands = "MessengerToken_MainViewModelCommands";
    }

    /// <summary>
    /// FpBIM View Model
    /// </summary>
    public class FpBIMVM : DependencyObject, INotifyPropertyChanged
    {

        #region Constants

        // File extension
        private const string STR_FILE_EXT = "STR";

        #endregion

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Property names are passed as string literals, so each must match its property's name
        /// exactly or bound controls won't refresh.
        /// </summary>
        public void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        // Background Loader
        public BackgroundWorker Worker;



        #region Event

        /// <summary>
        /// Raised only after ExportJif returns, when JifFileName already holds the exported name; a
        /// failed export raises nothing.
        /// </summary>
        public event EventHandler IfcToJifEndEvent;

        #endregion


        #region Properties

        private string _gridVoceIndex = string.Empty;
        /// <summary>
        /// Grid header text; the constructor fills this and the next four properties from the
        /// translator.
        /// </summary>
        public string GridVoceIndex
        {
            get
            {
                return _gridVoceIndex;
            }

            set
            {
                _gridVoceIndex = value;
                this.OnPropertyChanged("GridVoceIndex");
            }
        }


        private string _gridVoceLabel = string.Empty;
        public string GridVoceLabel
        {
            get
            {
                return _gridVoceLabel;
            }

            set
            {
                _gridVoceLabel = value;
                this.OnPropertyChanged("GridVoceLabel");
            }
        }

        private string _gridVoceWidth = string.Empty;
        public string GridVoceWidth
        {
            get
            {
                return _gridVoceWidth;
            }

            set
            {
                _gridVoceWidth = value;
                this.OnPropertyChanged("GridVoceWidth");
            }
        }

        private string _gridVoceHeight = string.Empty;
        public string GridVoceHeight
        {
            get
            {
                return _gridVoceHeight;
            }

            set
            {
                _gridVoceHeight = value;
                this.OnPropertyChanged("GridVoceHeight");
            }
        }

        private string _gridVoceStr = string.Empty;
        public string GridVoceStr
        {
            get
            {
                return _gridVoceStr;
            }

            set
            {
                _gridVoceStr = value;
                this.OnPropertyChanged("GridVoceStr");
            }
        }

        /// <summary>
        /// Holds the name ExportJif returned for the last job created.
        /// </summary>
        private string _jifFileName = string.Empty;
        public string JifFileName
        {
            get
            {
                return _jifFileName;
            }

            set
            {
                _jifFileName = value;
                this.OnPropertyChanged("JifFileName");
            }
        }

        /// <summary>
        /// Starts as an empty in-memory IFC4 store, so it is not null before a load finishes; the
        /// worker replaces it with the opened model, whose ModelFactors the export uses to convert
        /// sizes.
        /// </summary>
        private IfcStore _ifcData = IfcStore.Create(null, Xbim.Common.Step21.IfcSchemaVersion.Ifc4, Xbim.Ifc.XbimStoreType.InMemoryModel);
        public IfcStore IfcData
        {
            get
            {
                return _ifcData;
            }

            set
            {
                _ifcData = value;
                this.OnPropertyChanged("IfcData");
            }
        }

        private ItemInfo _itemInfoData = new ItemInfo();
        public ItemInfo ItemInfoData
        {
            get
            {
                return _itemInfoData;
            }

            set
            {
                _itemInfoData = value;
                this.OnPropertyChanged("ItemInfoData");
                // The element picked in the view becomes the item that AddNewItem takes.
                CurrSelItemData = ConvertItemInfoToItemData(value);
            }
        }

        /// <summary>
        /// _AddNewItem writes the chosen structure path onto this object; ConvertItemInfoToItemData
        /// replaces it on each pick.
        /// </summary>
        private NewItemSelected _currSelItemData = new NewItemSelected();
        public NewItemSelected CurrSelItemData
        {
            get
            {
                return _currSelItemData;
            }

            set
            {
                _currSelItemData = value;
                this.OnPropertyChanged("CurrSelItemData");
            }
        }

        /// <summary>
        /// The items to export; _AddNewItem keeps at most one per label, and
        /// ConvertJobItemToJifItem reads each one's StructPath, Width and Height.
        /// </summary>
        private ObservableCollection<NewItemSelected> _listNewItems = new ObservableCollection<NewItemSelected>();
        public ObservableCollection<NewItemSelected> ListNewItems
        {
            get
            {
                return _listNewItems;
            }

            set
            {
                _listNewItems = value;
                this.OnPropertyChanged("ListNewItems");
            }
        }

        /// <summary>
        /// The windows and doors of the loaded model, as the view offers them for picking.
        /// </summary>
        private ObservableCollection<ItemInfo> _listIfcItems = new ObservableCollection<ItemInfo>();
        public ObservableCollection<ItemInfo> ListIfcItems
        {
            get
            {
                return _listIfcItems;
            }

            set
            {
                _listIfcItems = value;
                this.OnPropertyChanged("ListIfcItems");
            }
        }

        /// <summary>
        /// The IFC ids of the structures of the related job chosen.
        /// </summary>
        private ObservableCollection<string> _listJobIfcIDs = new ObservableCollection<string>();
        public ObservableCollection<string> ListJobIfcIDs
        {
            get
            {
                return _listJobIfcIDs;
            }

            set
            {
                _listJobIfcIDs = value;
                this.OnPropertyChanged("ListJobIfcIDs");
            }
        }

        /// <summary>
        /// Job names found in the database for the opened file name; LoadRelatedJobs appends to
        /// this collection without clearing it.
        /// </summary>
        private ObservableCollection<string> _listReJobs = new ObservableCollection<string>();
        public ObservableCollection<string> ListReJobs
        {
            get
            {
                return _listReJobs;
            }

            set
            {
                _listReJobs = value;
                this.OnPropertyChanged("ListReJobs");
            }
        }

        /// <summary>
        /// JobName and JobDescr go into the exported job as its name and description.
        /// </summary>
        private string _jobName = string.Empty;
        public string JobName
        {
            get
            {
                return _jobName;
            }

            set
            {
                _jobName = value;
                this.OnPropertyChanged("JobName");
            }
        }

        private string _jobDescr = string.Empty;
        public string JobDescr
        {
            get
            {
                return _jobDescr;
            }

            set
            {
                _jobDescr = value;
                this.OnPropertyChanged("JobDescr");
            }
        }

        /// <summary>
        /// The job key that GetJobList queries when JobSelectionChange runs.
        /// </summary>
        private string _selectedJob = string.Empty;
        public string SelectedJob
        {
            get
            {
                return _selectedJob;
            }

            set
            {
                _selectedJob = value;
                this.OnPropertyChanged("SelectedJob");
            }
        }

        #endregion



        /// <summary>
        /// Turns a picked element into an item by splitting its "width x height" text on spaces:
        /// "1200 x 2100" gives ["1200", "x", "2100"], so Width is "1200" and Height is "2100".
        /// Index is one past the current list count, so with two items listed it is "3". If a step
        /// throws, the exception is logged and the item comes back with only the fields set before
        /// it.
        /// </summary>
        public NewItemSelected ConvertItemInfoToItemData(ItemInfo itemInfo)
        {
            NewItemSelected itemSel = new NewItemSelected();
            try
            {
                // An element without an overall width has the text " x 2100", which splits to ["",
                // "x", "2100"] and leaves Width empty.
                string[] arrM = itemInfo.ListItemsInfo[IdItemsTitle.MISURE].Split(' ');
                itemSel.Width = arrM[0];
                itemSel.Height = arrM[2];
                itemSel.Index = (ListNewItems.Count + 1).ToString();
                itemSel.Label = itemInfo.ListItemsInfo[IdItemsTitle.TIPO];
            }
            catch(Exception e)
            {
                FppLogManager.LogManager.WriteLogException($"(FpBIM.ViewModel) ConvertItemInfoToItemData - EXCEPTION: {e.Message}");
            }

            return itemSel;
        }

        /// <summary>
        /// If a step throws, the steps after it are skipped, including creating the commands, and
        /// the exception is only logged.
        /// </summary>
        public FpBIMVM(string ifcFilename)
        {
            try
            {
                this.GridVoceIndex = FppTranslatorMsg.GetValue("VOCE_LABEL", "");
                this.GridVoceLabel = FppTranslatorMsg.GetValue("TIPO_2", "");
                this.GridVoceWidth = FppTranslatorMsg.GetValue("LARGHEZZA", "");
                this.GridVoceHeight = FppTranslatorMsg.GetValue("ALTEZZA_3", "");
                this.GridVoceStr = FppTranslatorMsg.GetValue("STRUTTURA", "");

                // Must come before LoadRelatedJobs: it stores the lower-cased file name
                // synchronously, before the worker starts, and that name is the database lookup
                // key.
                LoadAnyModel(ifcFilename);

                CreateNewJob = new RelayCommand(() => _CreateNewJob(), () => _Can_CreateNewJob());
                AddNewItem = new RelayCommand<NewItemSelected>(_AddNewItem, _Can_AddNewItem);
                JobSelectionChange = new RelayCommand<object>(_JobSelectionChange, _Can_JobSelectionChange);

                LoadRelatedJobs();
            }
            catch (Exception e)
            {
                FppLogManager.LogManager.WriteLogException($"(FpBIM.ViewModel) FpBIMVM - EXCEPTION: {e.Message}");
            }
        }

        /// <summary>
        /// Gets or sets the file access mode.
        /// </summary>
        public XbimDBAccess FileAccessMode { get; set; }

        /// <summary>
        /// Set lower-cased by LoadAnyModel, set again as passed by the worker, and cleared on
        /// cancellation; it serves the reopen check, the job lookup and the exported
        /// IfcAbsolutePath.
        /// </summary>
        private string _openedModelFileName;

        public string GetOpenedModelFileName()
        {
            return _openedModelFileName;
        }

        /// <summary>
        /// A missing file, or the same full path as the model already open (compared lower-cased),
        /// returns without loading anything.
        /// </summary>
        public void LoadAnyModel(string modelFileName)
        {
            try
            {
                // A null or malformed path makes FileInfo throw, and the catch below logs it.
                var fInfo = new FileInfo(modelFileName);
                if (!fInfo.Exists)
                {
                    return;
                }

                if (fInfo.FullName.ToLower() == GetOpenedModelFileName())
                {
                    return;
                }

                SetOpenedModelFileName(modelFileName.ToLower());

                SetWorkerForFileLoad();

                var xext = fInfo.Extension.ToLower();
                // The name is already recorded and a worker already created, but the load starts
                // only for these extensions; any other extension loads nothing.
                if (xext == ".ifc" || xext == ".ifcxml" || xext == ".ifczip" || xext == ".zip" || xext == ".xbimf" || xext == ".xbim")
                {
                    Worker.RunWorkerAsync(modelFileName);
                }
            }
            catch (Exception e)
            {
                FppLogManager.LogManager.WriteLogException($"(FpBIM.ViewModel) LoadAnyModel - EXCEPTION: {e.Message}");
            }
        }

        #region Background Loader

        /// <summary>
        /// Setting up background worker thread
        /// </summary>
        private void SetWorkerForFileLoad()
        {
            // A fresh worker is created on every load. No progress handler is attached here, so
            // ReportProgress calls reach no listener.
            Worker = new BackgroundWorker
            {
                WorkerReportsProgress = true,
                WorkerSupportsCancellation = true
            };
            // DoWork runs OpenBIMFile on a pool thread, while RunWorkerCompleted is raised on the
            // starting thread's synchronization context, such as the UI thread, which is why the
            // item list is built there.
            Worker.DoWork += OpenBIMFile;
            Worker.RunWorkerCompleted += FireLoadingComplete;
        }

        private void SetOpenedModelFileName(string ifcFilename)
        {
            _openedModelFileName = ifcFilename;
        }

        /// <summary>
        /// Receives a new temp file name on each load; the cancellation path deletes that file.
        /// </summary>
        private string _temporaryXbimFileName;

        /// <summary>
        /// Call when loading complete
        /// </summary>
        public void FireLoadingComplete(object s, RunWorkerCompletedEventArgs args)
        {
            // A cancelled or failed load has no result.
            if (args.Result == null)
                return;

            // Each window and door as the view offers it: its "#" step label, the id the IFC
            // export matches, and its size "width x height" in model units.
            ObservableCollection<ItemInfo> items = new ObservableCollection<ItemInfo>();
            // Walks every instance of the model. The type tests use the IFC2x3 window and door
            // classes imported above, and all other entities are skipped.
            foreach (var item in IfcData.Instances)
            {
                double? width, height;
                if (item is IfcWindow window)
                {
                    width = window.OverallWidth;
                    height = window.OverallHeight;
                }
                else if (item is IfcDoor door)
                {
                    width = door.OverallWidth;
                    height = door.OverallHeight;
                }
                else
                    continue;

                ItemInfo info = new ItemInfo();
                // The label is "#" plus the entity label, for example "#345"; the export also uses
                // it as the item's IfcID.
                info.ListItemsInfo[IdItemsTitle.TIPO] = "#" + item.EntityLabel;
                // A null size prints as empty text, so a window with only a height of 2100 gives "
                // x 2100".
                info.ListItemsInfo[IdItemsTitle.MISURE] = width + " x " + height;
                items.Add(info);
            }
            // The whole collection is replaced, so the property change makes the view rebind.
            ListIfcItems = items;
        }


        /// <summary>
        /// Load the BIM file, should be done on background thread
        /// </summary>
        /// <param name="s"></param>
        /// <param name="args"></param>
        private void OpenBIMFile(object s, DoWorkEventArgs args)
        {
            // Both casts fall back to null; a missing worker is turned into an exception so it is
            // logged and no result is set.
            BackgroundWorker worker = s as BackgroundWorker;
            string ifcFilename = args.Argument as string;

            try
            {
                if (worker == null)
                {
                    throw new Exception("Background thread could not be accessed");
                }


                // GetTempFileName also creates an empty file with that name on disk.
                _temporaryXbimFileName = Path.GetTempFileName();
                SetOpenedModelFileName(ifcFilename);

                // The two null arguments are the editor credentials and the size threshold for
                // choosing the storage type. The IfcData setter raises PropertyChanged on the
                // worker thread.
                IfcData = IfcStore.Open(ifcFilename, null, null, worker.ReportProgress, FileAccessMode);


                // Files without stored geometry have it tessellated here so the view can draw
                // them; the same is done for each referenced model that is loaded but has no
                // geometry.
                if (_ifcData.GeometryStore.IsEmpty)
                {
                    var context = new Xbim3DModelContext(_ifcData);
                    context.CreateContext(worker.ReportProgress);
                }
                foreach (var refmodel in _ifcData.ReferencedModels)
                {
                    if (refmodel.Model != null && refmodel.Model.GeometryStore.IsEmpty)
                    {
                        var context = new Xbim3DModelContext(refmodel.Model);
                        context.CreateContext(worker.ReportProgress);
                    }
                }

                // Cancellation is checked only once, after all geometry is built, so a cancel
                // request does not shorten the work before this point.
                if (worker.CancellationPending)
                {
                    try //Close file and delete if possible
                    {

                        _ifcData.Close();
                        if (File.Exists(_temporaryXbimFileName))
                        {
                            File.Delete(_temporaryXbimFileName);
                        }
                        _temporaryXbimFileName = null;
                        SetOpenedModelFileName(null);
                    }
                    catch (Exception e)
                    {
                        FppLogManager.LogManager.WriteLogException($"(FpBIM.ViewModel) OpenBIMFile 1 - EXCEPTION: {e.Message}");
                    }
                    return;
                }
                else
                {
                    // A non-null Result is the success signal that FireLoadingComplete checks.
                    args.Result = this;
                }
            }
            catch (Exception e)
            {
                // Errors are logged and Result stays null, so FireLoadingComplete lists nothing
                // and the previous item list stays.
                FppLogManager.LogManager.WriteLogException($"(FpBIM.ViewModel) OpenBIMFile 2 - EXCEPTION: {e.Message}");
            }
        }

        #endregion



        #region Create new

        /// <summary>
        /// Always enabled; the work is done in _CreateNewJob.
        /// </summary>
        public RelayCommand CreateNewJob { get; private set; }

        public void _CreateNewJob()
        {
            try
            {
                // When the user create a job, update IFC references
                var message = new ShowMessageBoxMessage(FppTranslatorMsg.GetValue("CHECK_RIFERIMENTI", ""));
                // Sent with the commands token, so only recipients registered under that token
                // show the message; it goes out before the export runs.
                Messenger.Default.Send(message, GenericConstants.MessengerToken_MainViewModelCommands);

                // The job is exported from whatever ConvertJobItemToJifItem returns. If an item
                // fails inside it, the exception reaches the catch below and nothing is exported.
                string exportedFilename = FppJifManagerObj.ExportJif(ConvertJobItemToJifItem());
                this.JifFileName = exportedFilename;

                // Send here the event
                IfcToJifEndEvent?.Invoke(this, new EventArgs());
            }
            catch (Exception e)
            {
                FppLogManager.LogManager.WriteLogException($"(FpBIM.ViewModel) CreateNewJob - EXCEPTION: {e.Message}");
            }
        }

        /// <summary>
        /// Check if can execute command to create the Jif file.
        /// </summary>
        /// <returns>True</returns>
        public bool _Can_CreateNewJob()
        {
            return true;
        }

        public RelayCommand<NewItemSelected> AddNewItem { get; private set; }
        public void _AddNewItem(NewItemSelected newItem)
        {
            try
            {
                // Opens the structure load dialog with the structure folder and the STR extension;
                // ShowDialog blocks until the dialog closes.
                MainLoadSave ls = new MainLoadSave(FPProIni.System.StrPath, STR_FILE_EXT, false, true, "");
                ls.ShowDialog();

                // Nothing changes unless the dialog returns OK.
                if (ls.m_retDialogValue == (int)MainDialogResult.MDR_OK)
                {
                    string structPathName = Path.Combine(ls.m_filePath, ls.m_fileName);

                    // The path goes onto CurrSelItemData while the list receives the command
                    // parameter. The export reads StructPath from the list's items, so the path
                    // reaches it only when the parameter is the CurrSelItemData instance.
                    CurrSelItemData.StructPath = structPathName;
                    OnPropertyChanged("CurrSelItemData");

                    // Remove the item already added with the same label
                    var queryResult = from x in _listNewItems where x.Label == newItem.Label select x;

                    // Because every add first removes a match, the list holds at most one item per
                    // label: adding "#12" again drops the old "#12" and appends the new one at the
                    // end.
                    if(queryResult.Count() > 0)
                    {
                        _listNewItems.Remove(queryResult.ElementAt(0));
                    }

                    _listNewItems.Add(newItem);
                    OnPropertyChanged("ListNewItems");
                }
            }
            catch(Exception e)
            {
                FppLogManager.LogManager.WriteLogException($"(FpBIM.ViewModel) AddNewItem - EXCEPTION: {e.Message}");
            }
        }

        /// <summary>
        /// Check if can execute command to add a an item to finalize its creation.
        /// </summary>
        /// <returns>True when the item has a label</returns>
        public bool _Can_AddNewItem(NewItemSelected newItem)
        {
            bool canCheck = false;
            if ((newItem != null) && (!string.IsNullOrEmpty(newItem.Label)))
            {
                canCheck = true;
            }

            return canCheck;
        }

        public RelayCommand<object> JobSelectionChange { get; private set; }

        /// <summary>
        /// The related job chosen: the IFC ids of its structures.
        /// </summary>
        public void _JobSelectionChange(object sender)
        {
            // The sender is unused and the query key is SelectedJob; a new collection replaces the
            // old one, so the view rebinds.
            ListJobIfcIDs = new ObservableCollection<string>(GetJobList());
        }

        /// <summary>
        /// Relies on the query handler set up in LoadRelatedJobs; on any exception it logs and
        /// returns an empty list.
        /// </summary>
        public List<string> GetJobList()
        {
            List<string> jobList = new List<string>();

            try
            {
                jobList = QueryHandler.GetJobStructIfcIDs(SelectedJob);
            }
            catch(Exception e)
            {
                FppLogManager.LogManager.WriteLogException($"(FpBIM.ViewModel) JobSelectionChange - EXCEPTION: {e.Message}");
            }

            return jobList;
        }

        /// <summary>
        /// Check if can execute command to select a Job from combobox.
        /// </summary>
        /// <returns>True</returns>
        public bool _Can_JobSelectionChange(object sender)
        {
            return true;
        }

        /// <summary>
        /// Builds the job from JobName, JobDescr, the opened file name and one item for each entry
        /// of ListNewItems, each with a quantity of one.
        /// </summary>
        public JifJobObject ConvertJobItemToJifItem()
        {
            JifJobObject jifJobObject = new JifJobObject();
            try
            {
                jifJobObject.Description = JobDescr;
                jifJobObject.Name = JobName;
                jifJobObject.IfcAbsolutePath = _openedModelFileName;

                foreach (NewItemSelected itemSel in ListNewItems)
                {
                    JifItemObject jifItem = new JifItemObject();

                    // StructPath must start with FPProIni.System.StrPath, because that prefix is
                    // cut off by length alone. A path that is null or shorter than the prefix
                    // throws, and the exception is logged and passed on to the caller, so no
                    // partial job is returned.
                    string[] tokens = itemSel.StructPath.Substring(FPProIni.System.StrPath.Length).Split(Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar);

                    // With StrPath "C:\Str\" and StructPath "C:\Str\Doors\Single\D01.str", the
                    // remainder splits into ["Doors", "Single", "D01.str"]. Every token but the
                    // last is appended with a leading backslash, giving "\Doors\Single" if Serie
                    // starts empty.
                    for (int i = 0; i < tokens.Count() - 1; i++)
                    {
                        jifItem.Serie = jifItem.Serie + @"\" + tokens[i];
                    }

                    // The name is the file name up to its first dot: "D01.str" gives "D01", and
                    // "A.B.str" gives "A".
                    jifItem.Name = tokens[tokens.Count() - 1].Split('.')[0];

                    // OneMeter is the number of model units in a metre, so the result is in
                    // millimetres: 2100 in a millimetre model gives 2100 / 1000 * 1000 = 2100, and
                    // 2.1 in a metre model gives 2.1 / 1 * 1000 = 2100. An empty or non-numeric
                    // size text throws here.
                    jifItem.Height = Convert.ToDouble(itemSel.Height) / IfcData.ModelFactors.OneMeter * 1000;
                    jifItem.Width = Convert.ToDouble(itemSel.Width) / IfcData.ModelFactors.OneMeter * 1000;
                    jifItem.Quantity = 1;
                    jifItem.Label = itemSel.Label;
                    // The "#" step label serves both as the item's label and as its IFC id.
                    jifItem.IfcID = itemSel.Label;

                    jifJobObject.ItemsList.Add(jifItem);
                }
            }
            catch(Exception e)
            {
                FppLogManager.LogManager.WriteLogException($"(FpBIM.ViewModel) ConvertJobItemToJifItem - EXCEPTION: {e.Message}");
                throw;
            }

            return jifJobObject;
        }

        /// <summary>
        /// Uses the MySQL connection string when the configured database type is MySQL and the
        /// default one otherwise. It then sets up the query handler, which GetJobList also relies
        /// on, and adds the job names stored for the opened file name.
        /// </summary>
        private void LoadRelatedJobs()
        {
            try
            {
                string s = FPPDbConnIni.FPPro.ConnectionString;

                if (FPProIni.System.DbType == (int)EnumDbType.EDT_MySql)
                    s = FPPDbConnIni.FPProMySql.ConnectionString;

                QueryHandler.InitQueryHandler(s, FPProIni.System.MdbPath, FPProIni.System.DbType, FPProIni.System.SQLPath);

                // At construction this is the lower-cased name LoadAnyModel stored, or null when
                // the file was missing.
                List<string> listJobs = QueryHandler.GetJobFromIFCName(this._openedModelFileName);

                foreach(string jobName in listJobs)
                {
                    this._listReJobs.Add(jobName);
                }

                OnPropertyChanged("ListReJobs");
            }
            catch(Exception e)
            {
                FppLogManager.LogManager.WriteLogException($"FpBIM.ViewModel: LoadRelatedJobs EXCEPTION - {e.Message}");
            }
        }

        #endregion
    }
}
