/*
 * Views and edits the records of NOD index files. BONodFiles does the file reading and writing.
 * NodDataList is the master record list. NodProvider wraps it in a VirtualizingCollection bound as
 * CompleteListData. Display elements point back to their record through gDocumentOriginalIndex, so
 * selection and removal flags are written onto the master records, and records are never taken out
 * of the list. Loads, selections and deletions rebuild the collection on a background task, with
 * IsBusy set around the work. Other actions filter by up to three DXF name substrings, export to
 * CSV, rewrite the NOD file after keeping a .BAK copy, or restore from that copy. RootNodDirectory
 * and DXFPath must be set before a file is selected.
 */
using System;
using System.Collections.Generic;
using System.Text;
using GalaSoft.MvvmLight;
using System.Collections.ObjectModel;
using NorreRex.BO.FppNodViewer;
using System.IO;
using ResourceLibrary.Messages;
using GalaSoft.MvvmLight.Messaging;
using NorreRex.Model.FppNodViewer;
using GalaSoft.MvvmLight.CommandWpf;
using System.Linq;
using BrareRel;
using System.Threading.Tasks;
using DataVirtualization;
using NorreRex.ViewModel.FppNodViewer;
using FppTranslator;

namespace NorreRex.ViewModel.TornevioNodViewer
{
    public class MainNodViewerViewModel : ViewModelBase
    {

        #region viewModel properties

        /// <summary>
        /// Does all NOD file input and output: listing, loading, entity lists and writing.
        /// </summary>
        public BONodFiles tmpBONodFiles;

        bool filterApplied = false;
        public bool FilterApplied
        {
          get { return filterApplied; }
          set { filterApplied = value; RaisePropertyChanged("FilterApplied"); }
        }

        bool modifiedButNotSaved = false;
        public bool ModifiedButNotSaved
        {
          get { return modifiedButNotSaved; }
          set { modifiedButNotSaved = value; RaisePropertyChanged("ModifiedButNotSaved"); }
        }

        bool isBusy = false;
        public bool IsBusy
        {
          get { return isBusy; }
          set { isBusy = value; RaisePropertyChanged("IsBusy"); }
        }

        /// <summary>
        /// Raises no change notification. It is set when a deletion marks records and cleared after
        /// a NOD export or a backup restore.
        /// </summary>
        bool isModifiedFlag = false;
        public bool IsModifiedFlag
        {
          get { return isModifiedFlag; }
          set { isModifiedFlag = value; }
        }

        /// <summary>
        /// Replaced by a new collection after each load, selection, deletion or filter, never
        /// edited in place.
        /// </summary>
        private VirtualizingCollection<DataElementToView> _completeListData;
        public VirtualizingCollection<DataElementToView> CompleteListData
        {
          get { return _completeListData; }
          set { _completeListData = value; RaisePropertyChanged("CompleteListData"); }
        }
        /// <summary>
        /// Folder handed to NodProvider and the entity loader, which use it for the DXF files of
        /// each record.
        /// </summary>
        public string DXFPath;

        string _nodFileSelected;
        public string NodFileSelected
        {
            get { return _nodFileSelected; }
            // Assigning the property, even the same value, reloads the file and starts the
            // background rebuild of the list. The restore command relies on this.
            set { 
                _nodFileSelected = value;
                LoadNodFileData(RootNodDirectory, _nodFileSelected);
                _LoadNodsEntitiesListCommand();
                RaisePropertyChanged("NodFileSelected"); 
            }
        }

        /// <summary>
        /// Joined to file names by plain concatenation, so it needs a trailing separator. "C:\Nod\"
        /// + "A.NOD" gives "C:\Nod\A.NOD", while "C:\Nod" would give "C:\NodA.NOD".
        /// </summary>
        string  _rootNodDirectory;
        public string RootNodDirectory
        {
            get { return _rootNodDirectory; }
            set { _rootNodDirectory = value; RaisePropertyChanged("RootNodDirectory"); }
        }
        ObservableCollection<string> _nodFiles { get; set; }
        public ObservableCollection<string> NodFiles
        {
            get { return _nodFiles; }
            set { _nodFiles = value; RaisePropertyChanged("NodFiles"); }
        }

        /// <summary>
        /// Master list that every display element indexes into. Its order must stay fixed while a
        /// view built from it is shown.
        /// </summary>
        List<NODES_index_record_extended> _nodDataList;
        public List<NODES_index_record_extended> NodDataList
        {
            get { return _nodDataList; }
            set { _nodDataList = value; }
        }

        int _nodDataListElementNum;
        public int NodDataListElementNum
        {
            get { return _nodDataListElementNum; }
            set { _nodDataListElementNum = value; RaisePropertyChanged("NodDataListElementNum"); }
        }

        /// <summary>
        /// Number of records the loader reported as skipped while reading the file.
        /// </summary>
        int _skippedElements;
        public int SkippedElements
        {
            get { return _skippedElements; }
            set { _skippedElements = value; RaisePropertyChanged("SkippedElements"); }
        }

        ObservableCollection<TentitiesList> _nodEntitiesList;
        public ObservableCollection<TentitiesList> NodEntitiesList
        {
            get { return _nodEntitiesList; }
            set { _nodEntitiesList = value; RaisePropertyChanged("NodEntitiesList"); }
        }

        ObservableCollection<string> availableDxfList;
        public ObservableCollection<string> AvailableDxfList
        {
            get { return availableDxfList; }
            set { availableDxfList = value; RaisePropertyChanged("AvailableDxfList"); }
        }

        /// <summary>
        /// Substring that one DXF name of a record must contain. Null or "" means no constraint.
        /// </summary>
        string dxf1Selected;
        public string Dxf1Selected
        {
            get { return dxf1Selected; }
            set { dxf1Selected = value; RaisePropertyChanged("Dxf1Selected"); }
        }

        string dxf2Selected;
        public string Dxf2Selected
        {
            get { return dxf2Selected; }
            set { dxf2Selected = value; RaisePropertyChanged("Dxf2Selected"); }
        }

        string dxf3Selected;
        public string Dxf3Selected
        {
            get { return dxf3Selected; }
            set { dxf3Selected = value; RaisePropertyChanged("Dxf3Selected"); }
        }

        #endregion
        #region viewModel constructor
        public MainNodViewerViewModel()
        {
            ExportTXTFileCommand  = new RelayCommand(_ExportTXTFileCommand, _Can_ExportTXTFileCommand);
            ExportNODFileCommand = new RelayCommand(_ExportNODFileCommand, _Can_ExportNODFileCommand);
            LoadNodsEntitiesListCommand = new RelayCommand(_LoadNodsEntitiesListCommand, _Can_LoadNodsEntitiesListCommand);
            DeleteSelectedNodsCommand = new RelayCommand(_DeleteSelectedNodsCommand, _Can_DeleteSelectedNodsCommand);
            SelectAllDxfMissingNodsCommand = new RelayCommand(_SelectAllDxfMissingNodsCommand, _Can_SelectAllDxfMissingNodsCommand);
            SelectAllDxfNodsCommand = new RelayCommand(_SelectAllDxfNodsCommand, _Can_SelectAllDxfNodsCommand);
            ApplyFilterNodsCommand = new RelayCommand(_ApplyFilterNodsCommand, _Can_ApplyFilterNodsCommand);
            ClearFilterNodsCommand = new RelayCommand(_ClearFilterNodsCommand, _Can_ClearFilterNodsCommand);
            RecoverBAKNODFileCommand = new RelayCommand(_RecoverBAKNODFileCommand, _Can_RecoverBAKNODFileCommand);

            NodSelectionCommand = new RelayCommand<object>(_NodSelectionCommand);

            tmpBONodFiles = new BONodFiles();

            IsBusy = false;
            IsModifiedFlag = false;
        }
        #endregion
        #region viewModel methods
        /// <summary>
        /// Fills the file chooser with the NOD files that BONodFiles finds in the folder.
        /// </summary>
        public void LoadNodFilesFromDir(String dir)
        {
            NodFiles = tmpBONodFiles.LoadNodFiles(dir);
        }

        /// <summary>
        /// For "A.NOD" the backup is "A.BAK" in the same folder. The old backup is deleted first
        /// because File.Move throws when the target exists. After the move the original name is
        /// free, and the whole NodDataList is written there.
        /// </summary>
        public void ExportNodDataFile(String nodDir, string nodFileName)
        {
            string outFileName = nodDir + Path.GetFileName(nodFileName);
            string backupFileName = nodDir + Path.GetFileNameWithoutExtension(nodFileName) + ".BAK";
  
   

            if (File.Exists(backupFileName))
            {
                File.Delete(backupFileName);
            }

            // File.Move throws if the NOD file is missing, and then no new file is written.
            File.Move(outFileName, backupFileName);

            if (File.Exists(outFileName))
            {
                File.Delete(outFileName);
            }

            tmpBONodFiles.ExportNODFile(this.NodDataList, outFileName);
        }

        public void RecoverBakNodDataFile(String nodDir, string nodFileName)
        {
            string outFileName = nodDir + Path.GetFileName(nodFileName);
            string backupFileName = nodDir + Path.GetFileNameWithoutExtension(nodFileName) + ".BAK";
            // Overwrites the NOD file with the backup. The .BAK file itself is kept.
            File.Copy(backupFileName, outFileName, true);
        }


        /// <summary>
        /// For "A.NOD" this writes "A.CSV". It has one header and one line per record not marked
        /// m_toRemove, with ten ";"-separated fields and "\n" line ends.
        /// </summary>
        public void ExportNodDataList(String nodDir, string nodFileName)
        {
            string outFileName = nodDir + Path.GetFileNameWithoutExtension(nodFileName) + ".CSV";

            if (File.Exists(outFileName))
            {
                File.Delete(outFileName);
            }

            using (FileStream fs = File.Create(outFileName))
            {
                string delimiter = ";";
                int numelem = NodDataList.Count();
                // GetBytes does not emit a byte order mark, so the file has none even though the
                // encoding is built with one enabled.
                Byte[] title = (new UTF8Encoding(true)).GetBytes("Section1FileName" + delimiter + "ElementType1" + delimiter + "Section1View" + delimiter +
                                                                 "Section2FileName" + delimiter + "ElementType2" + delimiter + "Section2View" + delimiter +
                                                                 "Section3FileName" + delimiter + "Section3View" + delimiter +
                                                                 "Gap" + delimiter + "NumBinary" + "\n");
                fs.Write(title, 0, title.Length);

                for (int i = 0; i < numelem; i++)
                {
                    // Removed records stay in NodDataList but are left out of the CSV.
                    if (NodDataList[i].m_toRemove == false)
                    {
                        Byte[] dataline = (new UTF8Encoding(true)).GetBytes(NodDataList[i].m_NODES_index_record.Section1FileName + delimiter + NodDataList[i].m_NODES_index_record.ElementType1.ToString() + delimiter + NodDataList[i].m_NODES_index_record.Section1View + delimiter +
                                                                            NodDataList[i].m_NODES_index_record.Section2FileName + delimiter + NodDataList[i].m_NODES_index_record.ElementType2.ToString() + delimiter + NodDataList[i].m_NODES_index_record.Section2View + delimiter +
                                                                            NodDataList[i].m_NODES_index_record.Section3FileName + delimiter + NodDataList[i].m_NODES_index_record.Section3View + delimiter +
                                                                            NodDataList[i].m_NODES_index_record.Gap + delimiter + NodDataList[i].m_NODES_index_record.NumBinary + "\n");
                        fs.Write(dataline, 0, dataline.Length);
                    }
                }
                fs.Close();
            }
        }

        /// <summary>
        /// The counts are set at once. The DXF choice list is built on a background task, so
        /// AvailableDxfList is filled after this method returns.
        /// </summary>
        public void LoadNodFileData(String nodDir, string nodFileName)
        {
            List<string> dxfFiles = null;
            int skippedElem = 0;
            // skippedElem and dxfFiles are filled by the loader; dxfFiles is assumed non-null
            // afterwards.
            NodDataList = tmpBONodFiles.LoadNodData(nodDir, nodFileName, out skippedElem, out dxfFiles);
            NodDataListElementNum = NodDataList.Count;
            SkippedElements = skippedElem;
            Task.Factory.StartNew(() => CreateObservableDxfList(dxfFiles));
        }

        private void CreateObservableDxfList(List<string> dxfFiles)
        {
            // The added "" sorts first and gives the user a no-filter choice in each DXF selector.
            dxfFiles.Add("");
            dxfFiles.Sort();
            AvailableDxfList = new ObservableCollection<string>(dxfFiles);
        }

        /// <summary>
        /// Builds the entity list from the given collection and DXFPath and replaces
        /// NodEntitiesList.
        /// </summary>
        public void LoadNodsEntitiesList(ObservableCollection<NODES_index_record_extended> NodDataList)
        {
          NodEntitiesList = tmpBONodFiles.LoadNodsEntitiesList(NodDataList,DXFPath);
        }

        /// <summary>
        /// A record passes when each non-empty filter matches a DXF name of that record. Names
        /// already taken by filter 1, then filter 2, are removed, so two filters cannot match the
        /// same name. With names "A1.DXF" and "B2.DXF" and filters "A", "A", "", filter 2 finds
        /// nothing and the record is dropped. Matching is a case-sensitive Contains. All-empty
        /// filters keep every record.
        /// </summary>
        public List<NODES_index_record_extended> ApplyFitlerToNodList(List<NODES_index_record_extended> _nodDataList,
                                                                      string _dxf1Filter,
                                                                      string _dxf2Filter,
                                                                      string _dxf3Filter)
        {
          List<NODES_index_record_extended> filteredList = new List<NODES_index_record_extended>();

          foreach (NODES_index_record_extended datanodrecord in _nodDataList)
          {
            // Works on a copy so that removing matched names leaves the record's own list intact.
            List<string> temporaryDXFList = new List<string>(datanodrecord.m_dxfList);
            // With an empty filter the predicate is always true and picks the first name, but that
            // result is never checked because the flag below stays true.
            string dxf1 = temporaryDXFList.FirstOrDefault(stringToCheck => ((_dxf1Filter != "") && (_dxf1Filter != null))?stringToCheck.Contains(_dxf1Filter):true);
            
            if ((_dxf1Filter != "") && (_dxf1Filter != null) && (dxf1 != null))
            {
              temporaryDXFList.Remove(dxf1);
            }

            string dxf2 = temporaryDXFList.FirstOrDefault(stringToCheck => ((_dxf2Filter != "") && (_dxf2Filter != null)) ? stringToCheck.Contains(_dxf2Filter) : true);

            if ((_dxf2Filter != "") && (_dxf2Filter != null) && (dxf2 != null))
            {
                temporaryDXFList.Remove(dxf2);
            }

            string dxf3 = temporaryDXFList.FirstOrDefault(stringToCheck => ((_dxf3Filter != "") && (_dxf3Filter != null)) ? stringToCheck.Contains(_dxf3Filter) : true);

            bool equalsConditionFound1 = true;
            bool equalsConditionFound2 = true;
            bool equalsConditionFound3 = true;

            if ((_dxf1Filter != "") && (_dxf1Filter != null))
            {
                if (dxf1 != null)
                {
                    equalsConditionFound1 = true;
                }
                else
                {
                    equalsConditionFound1 = false;
                }
            }

            if ((_dxf2Filter != "") && (_dxf2Filter != null))
            {
                if (dxf2 != null)
                {
                    equalsConditionFound2 = true;
                }
                else
                {
                    equalsConditionFound2 = false;
                }
            }

            if ((_dxf3Filter != "") && (_dxf3Filter != null))
            {
                if (dxf3 != null)
                {
                    equalsConditionFound3 = true;
                }
                else
                {
                    equalsConditionFound3 = false;
                }
            }

            if (equalsConditionFound1 && equalsConditionFound2 && equalsConditionFound3)
            {
                filteredList.Add(datanodrecord);
            }
        }
 
          return filteredList;
        }

        #endregion

        #region commands
        #region ExportTXTFileCommand
        public RelayCommand ExportTXTFileCommand
        {
          get;
          private set;
        }
        /// <summary>
        /// Writes the CSV beside the NOD file, then asks for the modal confirmation view.
        /// </summary>
        public void _ExportTXTFileCommand()
        {
          ExportNodDataList(RootNodDirectory, NodFileSelected);
          Messenger.Default.Send<OpenNewViewMessage>(new OpenNewViewMessage() { ViewName = "ExportNodTxtOK", Modal = true }, GenericConstants.MessengerToken_MainViewModelCommands);
        }
        public bool _Can_ExportTXTFileCommand()
        {
          return ((NodDataList != null) && (NodDataList.Count > 0));
        }
        #endregion
        #region ExportNODFileCommand
        public RelayCommand ExportNODFileCommand
        {
            get;
            private set;
        }
        public void _ExportNODFileCommand()
        {
            // Rewrites the NOD file, with a backup, from the current list, and clears the modified
            // flag.
            ExportNodDataFile(RootNodDirectory, NodFileSelected);
            IsModifiedFlag = false;
            Messenger.Default.Send<OpenNewViewMessage>(new OpenNewViewMessage() { ViewName = "ExportNodTxtOK", Modal = true }, GenericConstants.MessengerToken_MainViewModelCommands);
        }
        public bool _Can_ExportNODFileCommand()
        {
            return ((NodDataList != null) && (NodDataList.Count > 0));
        }
        #endregion
        #region RecoverBAKNODFileCommand
        public RelayCommand RecoverBAKNODFileCommand
        {
            get;
            private set;
        }
        public void _RecoverBAKNODFileCommand()
        {
            RecoverBakNodDataFile(RootNodDirectory, NodFileSelected);
            IsModifiedFlag = false;
            Messenger.Default.Send<OpenNewViewMessage>(new OpenNewViewMessage() { ViewName = "OperazioneOK" , Modal = true }, GenericConstants.MessengerToken_MainViewModelCommands);
            // Reassigning the same name reruns the setter, so the restored file is reloaded and
            // the view is rebuilt.
            NodFileSelected = NodFileSelected;
        }
        public bool _Can_RecoverBAKNODFileCommand()
        {
            // Checks the disk for the .BAK file each time the command state is queried.
            return (!string.IsNullOrEmpty(NodFileSelected) && File.Exists(RootNodDirectory + Path.GetFileNameWithoutExtension(NodFileSelected) + ".BAK"));
        }
        #endregion
        #region LoadNodsEntitiesListCommand
        public RelayCommand LoadNodsEntitiesListCommand
        {
          get;
          private set;
        }
        public void _LoadNodsEntitiesListCommand()
        {
          // IsBusy is set on the calling thread and cleared by the background task when the new
          // collection is in place.
          IsBusy = true;
          Task.Factory.StartNew(() => AsyncLoadNodsEntitiesListCommand());
        }
        public bool _Can_LoadNodsEntitiesListCommand()
        {
          return ((NodDataList != null) && (NodDataList.Count > 0));
        }

        private void AsyncLoadNodsEntitiesListCommand()
        {
          // The provider covers the whole NodDataList, so any filter shown before is dropped.
          NodProvider provider = new NodProvider(NodDataList, DXFPath);
          this.CompleteListData = new VirtualizingCollection<DataElementToView>(provider, 12, 1000);

          IsBusy = false;
        }
        #endregion
        #region DeleteSelectedNodsCommand
        public RelayCommand DeleteSelectedNodsCommand
        {
          get;
          private set;
        }
        public void _DeleteSelectedNodsCommand()
        {
          IsBusy = true;
          Task.Factory.StartNew(() => AsyncDeleteSelectedNodsCommand());
        }
        public bool _Can_DeleteSelectedNodsCommand()
        {
          return ((CompleteListData != null) && (CompleteListData.Count > 0));
        }
        /// <summary>
        /// Marks each selected element and its master record as removed, without deleting anything,
        /// so original indexes stay valid. The modified flag is set only if at least one element
        /// was marked.
        /// </summary>
        private void AsyncDeleteSelectedNodsCommand()
        {
          int counter = 0;

          foreach (DataElementToView element in this.CompleteListData)
          {
            if (element.gDocumentSelected == true)
            {
              element.gDocumentToRemove = true;
              NodDataList[element.gDocumentOriginalIndex].m_toRemove = true;
              ++counter;
            }
          }

          if (counter > 0)
          {
            IsModifiedFlag = true;
          }

          // A new provider over the marked list replaces the view so the changed flags are shown.
          NodProvider provider = new NodProvider(NodDataList, DXFPath);
          this.CompleteListData = new VirtualizingCollection<DataElementToView>(provider, 12, 1000);

          IsBusy = false;
        }

        #endregion
        #region SelectAllDxfMissingNodsCommand
        public RelayCommand  SelectAllDxfMissingNodsCommand
        {
          get;
          private set;
        }
        public void _SelectAllDxfMissingNodsCommand()
        {
          IsBusy = true;
          Task.Factory.StartNew(() => AsyncSelectAllDxfMissingNodsCommand());
        }
        public bool _Can_SelectAllDxfMissingNodsCommand()
        {
          // Enabled only when the view has exactly as many elements as NodDataList, so the index
          // mapping covers every record.
          return ((CompleteListData != null) && (CompleteListData.Count > 0) && (NodDataList.Count == CompleteListData.Count));
        }
        private void AsyncSelectAllDxfMissingNodsCommand()
        {
          // Only elements flagged missingDxf get selected. Selections already made are kept.
          foreach (DataElementToView element in CompleteListData)
          {
            if (element.missingDxf)
            {
              NodDataList[element.gDocumentOriginalIndex].m_selected = true;
            }
          }

          // ToList gives the provider a new list holding the same record objects.
          NodProvider provider = new NodProvider(NodDataList.ToList(), DXFPath);
          this.CompleteListData = new VirtualizingCollection<DataElementToView>(provider, 12, 1000);

          IsBusy = false;
        }
        #endregion
        #region SelectAllDxfNodsCommand
        public RelayCommand SelectAllDxfNodsCommand
        {
          get;
          private set;
        }
        public void _SelectAllDxfNodsCommand()
        {
          IsBusy = true;
          Task.Factory.StartNew(() => AsyncSelectAllDxfNodsCommand());
        }
        public bool _Can_SelectAllDxfNodsCommand()
        {
          return ((CompleteListData != null) && (CompleteListData.Count > 0) && (NodDataList.Count == CompleteListData.Count));
        }
        private void AsyncSelectAllDxfNodsCommand()
        {
          foreach (DataElementToView element in CompleteListData)
          {
            // Selects every record reached through the current view.
            NodDataList[element.gDocumentOriginalIndex].m_selected = true;
          }

          NodProvider provider = new NodProvider(NodDataList.ToList(), DXFPath);
          this.CompleteListData = new VirtualizingCollection<DataElementToView>(provider, 12, 1000);

          IsBusy = false;
        }
        #endregion
        #region NodSelectionCommand
        public RelayCommand<object> NodSelectionCommand
        {
          get;
          private set;
        }

        public void _NodSelectionCommand(object elementSelected)
        {
          // Copies the check state of one display element onto its master record. The argument is
          // expected to be a DataElementToView.
          NodDataList[(elementSelected as DataElementToView).gDocumentOriginalIndex].m_selected = (elementSelected as DataElementToView).gDocumentSelected;
        }

        #endregion
        #region ApplyFilterNodsCommand
        public RelayCommand ApplyFilterNodsCommand
        {
          get;
          private set;
        }
        /// <summary>
        /// Runs on the calling thread without IsBusy. The filtered list shares its record objects
        /// with NodDataList.
        /// </summary>
        public void _ApplyFilterNodsCommand()
        {
          List<NODES_index_record_extended> filteredNodList = ApplyFitlerToNodList(NodDataList, Dxf1Selected, Dxf2Selected, Dxf3Selected);

          NodProvider provider = new NodProvider(filteredNodList, DXFPath);
          this.CompleteListData = new VirtualizingCollection<DataElementToView>(provider, 12, 1000);
        }
        public bool _Can_ApplyFilterNodsCommand()
        {
          return ((NodDataList != null) && (NodDataList.Count > 0));
        }
        #endregion
        #region ClearFilterNodsCommand
        public RelayCommand ClearFilterNodsCommand
        {
          get;
          private set;
        }
        /// <summary>
        /// Clearing all three filters and applying them keeps every record, so the full list is
        /// shown again.
        /// </summary>
        public void _ClearFilterNodsCommand()
        {
          Dxf1Selected = "";
          Dxf2Selected = "";
          Dxf3Selected = "";

          _ApplyFilterNodsCommand();

        }
        public bool _Can_ClearFilterNodsCommand()
        {
          return ((NodDataList != null) && (NodDataList.Count > 0));
        }
        #endregion

        #endregion
    }
}
