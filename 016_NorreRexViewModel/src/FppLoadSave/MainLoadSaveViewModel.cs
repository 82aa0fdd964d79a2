/*
 * Backs a WPF load/save dialog for structure and block files. A folder tree built from StrBlkPath
 * drives a file list, a name box, filters and file operations, and the dialog ends by setting
 * DIALOG_RetValue and then CloseSignal. Callers must set SaveBehaviourNeeded,
 * InputFileNameWithPathForSave and ExtensionFilesToView before StrBlkPath, because its setter
 * reads them to build the tree and pick the first folder. Selecting a folder reloads FileNames at
 * once, then fills descriptions and preview images on a background task, with
 * IsNotBusy_recoveringDescrAndImage false meanwhile. Confirmations, messages and secondary views
 * are requested through the MVVM Light messenger, and disk work is delegated to BOUtility, after
 * which the list is reloaded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Collections.ObjectModel;

using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Messaging;
using GalaSoft.MvvmLight.CommandWpf;

using NorreRex.BO.FppLoadSave;
using NorreRex.Model.FppLoadSave;
using ResourceLibrary;
using System.IO;


using System.Threading.Tasks;
using System.Windows.Documents;
using System.Windows.Media;
using System.Xml.Linq;
using FppTranslator;
using System.Windows;
using NorreRex.ViewModel.TornevioLoadSave.Messages;

namespace NorreRex.ViewModel.FppLoadSave
{
    public class MainLoadSaveViewModel : ViewModelBase
    {
        /// <summary>
        /// Result codes stored in DIALOG_RetValue: COMMAND_CARICA for load, COMMAND_MODIFICA for
        /// edit, COMMAND_SALVA for save, and COMMAND_ANNULLA for cancel, which is also the starting
        /// value set in the constructor.
        /// </summary>
        public static int COMMAND_CARICA = 1;
        public static int COMMAND_MODIFICA = 2;
        public static int COMMAND_SALVA = 3;
        public static int COMMAND_ANNULLA = 0;
        /// <summary>
        /// Holds the code of the command that closed the dialog. Each closing command assigns it
        /// before setting CloseSignal, so it is already final when the CloseSignal notification is
        /// raised.
        /// </summary>
        public int DIALOG_RetValue;

        /// <summary>
        /// Helpers for tree building, file listing, lock checks and file operations, all created in
        /// the constructor; disk work in this class is delegated to them.
        /// </summary>
        public BODirectoryHeader tmpBODirectoryHeader;
        public BOFileHeader tmpBOFileHeader;
        public BOUtility tmpBOUtility;

        /// <summary>
        /// True once a filter has been applied to the current folder's list. While true,
        /// unfilteret_fileNames holds the list as it was before the first filter, and a new filter
        /// starts from that snapshot rather than from the already narrowed list.
        /// </summary>
        private bool isFilterApplied = false;

        public string debugstr = "";
        /// <summary>
        /// Full path of the folder last selected in the tree, taken from the node's CompletePath.
        /// It is the target directory for save, the source for reloads and the branch persisted
        /// when CloseSignal is set.
        /// </summary>
        public string m_String_SelectedDir = null;
        /// <summary>
        /// Folder name without its path; it is used only as the title of the printed list.
        /// </summary>
        private string m_String_SelectedDirNameWithoutPath = null;

        /// <summary>
        /// Goes false when a folder's file list is reloaded and returns to true only after the
        /// background pass in UpdateFileNamesWithInfo has processed every entry.
        /// </summary>
        public bool _isNotBusy_recoveringDescrAndImage = false;
        public bool IsNotBusy_recoveringDescrAndImage
        {
            get
            {
                return _isNotBusy_recoveringDescrAndImage;
            }
            set
            {
                _isNotBusy_recoveringDescrAndImage = value;
                RaisePropertyChanged("IsNotBusy_recoveringDescrAndImage");
            }
        }

        private bool _areFavoritesUsable = false;
        public bool AreFavoritesUsable
        {
            get
            {
                return _areFavoritesUsable;
            }
            set
            {
                _areFavoritesUsable = value;
                RaisePropertyChanged("AreFavoritesUsable");
            }
        }

        private bool _isBlock = false;
        public bool IsBlock
        {
            get
            {
                return _isBlock;
            }
            set
            {
                _isBlock = value;
                RaisePropertyChanged("IsBlock");
            }
        }

        private bool _isLocked = false;
        public bool IsLocked
        {
            get
            {
                return _isLocked;
            }
            set
            {
                _isLocked = value;
                // IsNotLocked is kept as the negation of IsLocked only by this setter. The
                // can-execute checks for save, delete, rename and move test IsNotLocked, so the
                // two must stay paired.
                IsNotLocked = !_isLocked;
                RaisePropertyChanged("IsLocked");
            }
        }

        public bool _isNotLocked = false;
        public bool IsNotLocked
        {
            get
            {
                return _isNotLocked;
            }
            set
            {
                _isNotLocked = value;
                RaisePropertyChanged("IsNotLocked");
            }
        }

        private string _jobDescription = null;
        public string JobDescription
        {
            get
            {
                return _jobDescription;
            }
            set
            {
                _jobDescription = value;
                this.RaisePropertyChanged("JobDescription");
            }
        }

        private string _jobUniqueName = null;
        public string JobUniqueName
        {
            get
            {
                return _jobUniqueName;
            }
            set
            {
                _jobUniqueName = value;
                this.RaisePropertyChanged("JobUniqueName");
            }
        }

        private bool _closeSignal = false;
        public bool CloseSignal
        {
            get
            {
                return _closeSignal;
            }
            set
            {
                _closeSignal = value;
                // The selected branch is persisted on every assignment, before the notification is
                // raised. StrBlkPath's setter reads it back through GetLastSelectedBranch when no
                // save file path is given.
                tmpBOUtility.SaveLastSelectedBranch(m_String_SelectedDir, IsBlock);
                RaisePropertyChanged("CloseSignal");
            }
        }

        private int _errorValue;
        public int ErrorValue
        {
            get
            {
                return _errorValue;
            }
            set
            {
                _errorValue = value;
                RaisePropertyChanged("ErrorValue");
            }
        }

        private string _filterDescription = null;
        public string FilterDescription
        {
            get
            {
                return _filterDescription;
            }
            set
            {
                _filterDescription = value;
                RaisePropertyChanged("FilterDescription");
            }
        }

        private string _filterName = null;
        public string FilterName
        {
            get
            {
                return _filterName;
            }
            set
            {
                _filterName = value;
                RaisePropertyChanged("FilterName");
            }
        }

        private string _strutturaBloccoFilterString = null;
        public string StrutturaBloccoFilterString
        {
            get
            {
                return _strutturaBloccoFilterString;
            }
            set
            {
                _strutturaBloccoFilterString = value;
                // The lookup writes _selectedStructureFileName and raises its notification without
                // going through the SelectedStructureFileName setter. Typing a name that matches a
                // listed file therefore selects it without re-entering that setter.
                GetSelectedStructureFileNameFromFileName(value);
                RaisePropertyChanged("StrutturaBloccoFilterString");
            }
        }

        private string _inputFileNameForSave = "";
        private string _inputFileNameWithPathForSave = "";

        private bool _saveFunctionality = false;
        public bool SaveFunctionality
        {
            get
            {
                return _saveFunctionality;
            }
            set
            {
                _saveFunctionality = value;
                RaisePropertyChanged("SaveFunctionality");
            }
        }

        private FileHeaderClass _selectedStructureFileName;
        public FileHeaderClass SelectedStructureFileName
        {
            get
            {
                return _selectedStructureFileName;
            }
            set
            {
                _selectedStructureFileName = value;
                // The lock flag is cleared first, so a null selection leaves the dialog unlocked.
                // For a non-null file it is recomputed from the current folder,
                // m_String_SelectedDir.
                IsLocked = false;

                if (value != null)
                {
                    _strutturaBloccoFilterString = _selectedStructureFileName.FH_FileName;

                    IsLocked = tmpBOUtility.IsGroupLocked(m_String_SelectedDir, StrBlkPath, IsBlock);
                        
                    // Assigning through the property, after the field was already set, runs the
                    // name lookup and raises the name notification. The lookup finds the same
                    // entry and writes only the backing field, so this does not recurse.
                    StrutturaBloccoFilterString = _selectedStructureFileName.FH_FileName;
                }
                else
                {
                    // Clearing only the backing field raises no StrutturaBloccoFilterString
                    // notification, so a bound name box keeps whatever text it last received.
                    _strutturaBloccoFilterString = null;
                }
                RaisePropertyChanged("SelectedStructureFileName");   
            }
        }

        /// <summary>
        /// The list bound to the view. Reloads and filters replace it with a new collection rather
        /// than editing its membership, apart from the Clear done just before a reload.
        /// </summary>
        private AsyncObservableCollection<FileHeaderClass> _fileNames { get; set; }
        public AsyncObservableCollection<FileHeaderClass> FileNames
        {
            get
            {
                return _fileNames;
            }
            set
            {
                _fileNames = value;
                RaisePropertyChanged("FileNames");
            }
        }
        /// <summary>
        /// Snapshot of the folder's list taken on the first filter application. Later filters reuse
        /// it until a folder change or reset clears isFilterApplied, after which the next filter
        /// overwrites it.
        /// </summary>
        private AsyncObservableCollection<FileHeaderClass> unfilteret_fileNames { get; set; }
        private ObservableCollection<Model.FppLoadSave.DirectoryHeaderClass> _folders { get; set; }
        public ObservableCollection<Model.FppLoadSave.DirectoryHeaderClass> Folders
        {
            get
            {
                return _folders;
            }
            set
            {
                _folders = value;
                RaisePropertyChanged("Folders");
            }
        }
        /// <summary>
        /// True puts the dialog in save mode. StrBlkPath's setter then takes the first folder from
        /// InputFileNameWithPathForSave and passes false to CreatePathTree, and the quick command
        /// and its can-execute check use save instead of load. Set it before StrBlkPath.
        /// </summary>
        public bool SaveBehaviourNeeded
        {
            get
            {
                return _saveBehaviourNeeded;
            }
            set
            {
                _saveBehaviourNeeded = value;
                RaisePropertyChanged("SaveBehaviourNeeded");
            }
        }
        /// <summary>
        /// When true, the dialog only loads or cancels: edit, delete, rename, copy, move and list
        /// printing all return early, and their can-execute checks report false.
        /// </summary>
        public bool LoadCancelOnlyForLoadSaveFunct
        {
            get
            {
                return _loadCancelOnlyForLoadSaveFunct;
            }
            set
            {
                _loadCancelOnlyForLoadSaveFunct = value;
                RaisePropertyChanged("LoadCancelOnlyForLoadSaveFunct");
            }
        }

        /// <summary>
        /// The setter only stores the path and raises no notification. The path takes effect the
        /// next time StrBlkPath is assigned, so it has to be set before that.
        /// </summary>
        public string InputFileNameWithPathForSave
        {
            get
            {
                return _inputFileNameWithPathForSave;
            }
            set
            {
                _inputFileNameWithPathForSave = value;
            }
        }

        private string _strblkPath = null;
        public string StrBlkPath
        {
            get
            {
                return _strblkPath;
            }
            set
            {
                // Picks the folder to preselect. In save mode with a non-empty input path, it is
                // that path's directory, and the bare file name is kept for the name box;
                // otherwise it is the branch saved at the last close. Example:
                // C:\Root\Grp\PART.BLK gives folder C:\Root\Grp and name PART.
                String inputFilePath = "";
                if (SaveBehaviourNeeded && _inputFileNameWithPathForSave != null && _inputFileNameWithPathForSave != "")
                {
                    inputFilePath = Path.GetDirectoryName(_inputFileNameWithPathForSave);
                    _inputFileNameForSave = Path.GetFileNameWithoutExtension(_inputFileNameWithPathForSave);
                }
                else
                {
                    inputFilePath = tmpBOUtility.GetLastSelectedBranch(IsBlock);
                }

                _strblkPath = value;
                // The whole tree is rebuilt for the new root, and every node at any depth gets the
                // selection handler. Subscribing before the selection below means a SelectedItem
                // notification raised by that selection already reaches
                // OnConnectionHelperPropertyChanged.
                Folders = this.tmpBODirectoryHeader.CreatePathTree(StrBlkPath, !SaveBehaviourNeeded);
                AddFolderPropertyChanged(Folders);

                // SetSelectedElement reports whether the wanted folder exists in the new tree; if
                // it does, the lock state is read for that folder.
                bool isLastSelectedItemFound = this.tmpBODirectoryHeader.SetSelectedElement(Folders, inputFilePath);

                if (isLastSelectedItemFound)
                {
                    IsLocked = tmpBOUtility.IsGroupLocked(inputFilePath, StrBlkPath, IsBlock);
                }
                else if (Folders.Count() > 0)
                {
                    // When the remembered folder is missing, the first root node is selected
                    // instead and the lock state is read from it. An empty tree selects nothing
                    // and leaves IsLocked unchanged.
                    Folders[0].IsSelected = true;
                    IsLocked = tmpBOUtility.IsGroupLocked(Folders[0].CompletePath, StrBlkPath, IsBlock);
                }

                RaisePropertyChanged("Folders");
            }
        }

        private bool _saveBehaviourNeeded = false;
        private bool _loadCancelOnlyForLoadSaveFunct = false;
        private string _extensionFilesToView;
        public string ExtensionFilesToView
        {
            get
            {
                return _extensionFilesToView;
            }
            set
            {
                _extensionFilesToView = value;
                // The comparison is exact and case-sensitive: "BLK" sets IsBlock, while "blk", any
                // other extension or null clears it. IsBlock is passed to the listing, lock and
                // file-operation calls, so set this before StrBlkPath.
                if (_extensionFilesToView == "BLK")
                    IsBlock = true;
                else
                    IsBlock = false;
            }
        }

        public MainLoadSaveViewModel()
        {
            _inputFileNameWithPathForSave = "";
            _inputFileNameForSave = "";

            // Until a command assigns another code, the return code reads as cancel.
            DIALOG_RetValue = MainLoadSaveViewModel.COMMAND_ANNULLA;
            // The field is written directly because the CloseSignal setter calls tmpBOUtility,
            // which is only created further down.
            _closeSignal = false;

            ApplicaFiltroCommand = new RelayCommand(_ApplicaFiltroCommand, _Can_ApplicaFiltroCommand);
            ResetFiltroCommand = new RelayCommand(_ResetFiltroCommand, _Can_ResetFiltroCommand);
            CaricaCommand = new RelayCommand(_CaricaCommand, _Can_CaricaCommand);
            SalvaCommand = new RelayCommand(_SalvaCommand, _Can_SalvaCommand);
            ModificaCommand = new RelayCommand(_ModificaCommand, _Can_ModificaCommand);
            AnnullaCommand = new RelayCommand(_AnnullaCommand, _Can_AnnullaCommand);
            EliminaCommand = new RelayCommand<Object>(_EliminaCommand, _Can_EliminaCommand);
            RinominaCommand = new RelayCommand(_RinominaCommand, _Can_RinominaCommand);
            CopiaCommand = new RelayCommand(_CopiaCommand, _Can_CopiaCommand);
            SpostaCommand = new RelayCommand(_SpostaCommand, _Can_SpostaCommand);
            StampaListaCaricaCommand = new RelayCommand(_StampaListaCommand, _Can_StampaListaCommand);
            QuickBehaviourCommand = new RelayCommand(_QuickBehaviourCommand, _Can_QuickBehaviourCommand);
            // FavoriteCommand is built without a can-execute delegate, so it is always enabled.
            FavoriteCommand = new RelayCommand<Object>(_FavoriteCommand);
            
            tmpBODirectoryHeader = new BODirectoryHeader();
            tmpBOFileHeader = new BOFileHeader();
            tmpBOUtility = new BOUtility();

            // An empty list is created up front so that the first folder selection has a
            // collection to Clear.
            FileNames = new AsyncObservableCollection<FileHeaderClass>();

            IsNotBusy_recoveringDescrAndImage = true;
        }

        /// <summary>
        /// Walks the folder tree depth-first. It attaches the selection handler to each node, then
        /// recurses into that node's children; an empty collection ends the recursion.
        /// </summary>
        private void AddFolderPropertyChanged(ObservableCollection<Model.FppLoadSave.DirectoryHeaderClass> mainFolder)
        {
            for (int i = 0; i < mainFolder.Count(); i++)
            {
                mainFolder[i].PropertyChanged += new PropertyChangedEventHandler(OnConnectionHelperPropertyChanged);
                AddFolderPropertyChanged(mainFolder[i].Folders);
            }
        }
        private void OnConnectionHelperPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a node's SelectedItem notification triggers a reload; other property changes on
            // folder nodes are ignored.
            if (e.PropertyName == "SelectedItem")
            {
                // The filter flag, the name box and the description filter are cleared because the
                // list is about to be replaced; FilterName is left as it was.
                isFilterApplied = false;
                StrutturaBloccoFilterString = "";
                FilterDescription = "";

                m_String_SelectedDirNameWithoutPath = (sender as DirectoryHeaderClass).Name;
                m_String_SelectedDir = (sender as DirectoryHeaderClass).CompletePath;

                // The busy flag goes false before the list is loaded and is set back to true only
                // by the background task started below.
                IsNotBusy_recoveringDescrAndImage = false;
                // Clear empties the collection that is still bound before the reference is
                // replaced with the freshly loaded one.
                FileNames.Clear();
                FileNames = tmpBOFileHeader.GetAllStructure(StrBlkPath, (sender as DirectoryHeaderClass).CompletePath, IsBlock);
                AsyncObservableCollection<FileHeaderClass> asyncFileNames = new AsyncObservableCollection<FileHeaderClass>(FileNames);
                // The task is not awaited, so this handler returns while descriptions and preview
                // images are still being filled on a pool thread.
                Task tsk = Task.Factory.StartNew(() => { UpdateFileNamesWithInfo(asyncFileNames); });
                // This runs after FileNames holds the new folder's list, so a save name taken from
                // the input path selects the matching file there. When no such name was taken, the
                // value is the empty string and the lookup is skipped.
                StrutturaBloccoFilterString = _inputFileNameForSave;
            }
        }

        private void UpdateFileNamesWithInfo(AsyncObservableCollection<FileHeaderClass> inFileNames)
        {
            // Entries are handled one after another. Each gets its preview image string and its
            // description from BOUtility, written onto the same objects that were handed in.
            for (int i = 0; i < inFileNames.Count; i++)
            {
                inFileNames[i].FH_ImageString = tmpBOUtility.getPreviewImageStringFromFileHeader(StrBlkPath, inFileNames[i].FH_CompletePath, inFileNames[i].FH_FileName, ExtensionFilesToView == "BLK");
                inFileNames[i].FH_Description = tmpBOUtility.getDescriptionFromFileHeader(StrBlkPath, inFileNames[i].FH_CompletePath, inFileNames[i].FH_FileName, ExtensionFilesToView == "BLK");
            }

            // Signals completion from the worker thread once the loop has covered every entry.
            IsNotBusy_recoveringDescrAndImage = true;
        }

        private void GetSelectedStructureFileNameFromFileName(string fileName)
        {
            // An empty name never changes the selection, and a name with no match in the list
            // leaves the current selection as it was.
            if (fileName == "")
                return;
            if (FileNames == null)
                return;

            FileHeaderClass fileh = tmpBOUtility.GetSelectedStructureFileNameFromFileName(FileNames, fileName);

            if (fileh != null)
            {
                _selectedStructureFileName = fileh;
                RaisePropertyChanged("SelectedStructureFileName");
            }
        }

        private FlowDocument CreateListFlowDocument()
        {
            // Produces a printable page: a bold, centred title with the folder name, then one
            // paragraph with each file name on its own line. The names come from FileNames as
            // currently shown, so an applied filter also limits the printout.
            FlowDocument myFlowDoc = new FlowDocument();
            Paragraph SubTitleParagraph = new Paragraph();
            SubTitleParagraph.FontSize = 28;
            SubTitleParagraph.TextAlignment = TextAlignment.Center;
            SubTitleParagraph.FontWeight = FontWeights.Bold;
            SubTitleParagraph.Inlines.Add(m_String_SelectedDirNameWithoutPath);
            myFlowDoc.Blocks.Add(SubTitleParagraph);
            Paragraph myParagraph = new Paragraph();
            foreach (FileHeaderClass fileh in FileNames)
            {
                myParagraph.Inlines.Add(fileh.FH_FileName);
                myParagraph.Inlines.Add("\n");
            }
            myFlowDoc.Blocks.Add(myParagraph);
            myFlowDoc.Name = "FlowDoc";
            return myFlowDoc;
        }

        private void resetFileNames()
        {
            // Reloads the current folder from disk and restarts the background description and
            // image pass. Filter flags are left for the caller to reset.
            FileNames.Clear();
            FileNames = tmpBOFileHeader.GetAllStructure(StrBlkPath, m_String_SelectedDir, IsBlock);
            AsyncObservableCollection<FileHeaderClass> asyncFileNames = new AsyncObservableCollection<FileHeaderClass>(FileNames);
            Task tsk = Task.Factory.StartNew(() => { UpdateFileNamesWithInfo(asyncFileNames); });
        }
        public void u_deleteFile(object SelectedItems)
        {
            // The selected items are copied to a list before the loop, so the loop does not
            // enumerate the view's selection while files are deleted. Each item is cast to
            // FileHeaderClass.
            foreach (FileHeaderClass fh in (SelectedItems as System.Collections.IList).Cast<FileHeaderClass>().ToList<FileHeaderClass>())
            {
                string completeFilePath = fh.FH_CompletePath + "\\" + fh.FH_FileName;
                // The root is cut where it first appears, giving a path relative to StrBlkPath.
                // Example: root C:\Root, folder C:\Root\Grp and file A.BLK give C:\Root\Grp\A.BLK
                // and \Grp\A.BLK. If the root is not found, the full path is passed for both.
                int strBlkPathIdx = completeFilePath.IndexOf(StrBlkPath);
                string completeFilePathRelative = strBlkPathIdx < 0 ? completeFilePath : completeFilePath.Remove(strBlkPathIdx, StrBlkPath.Length);

                tmpBOUtility.DeleteFile(completeFilePath, completeFilePathRelative, IsBlock);
            }

            // A single reload follows all the deletions.
            resetFileNames();
        }

        public void u_renameFile(string newFileName, int operationCanExecute)
        {
            // A value of zero or below cancels the operation, and no reload happens.
            if (operationCanExecute <= 0)
                return;

            FileHeaderClass selectedStructureFileName = _selectedStructureFileName;

            string oldFileNameAndPath = selectedStructureFileName.FH_CompletePath + "\\" + selectedStructureFileName.FH_FileName;
            // The new name is upper-cased and given the dialog's extension, and the file stays in
            // the same folder: "panel" with BLK becomes PANEL.BLK next to the old file.
            string newFileNameAndPath = selectedStructureFileName.FH_CompletePath + "\\" + newFileName.ToUpper() + "." + ExtensionFilesToView;
            // A result of -1 sends the name-already-exists message through the messenger; the list
            // is reloaded in every case.
            if (tmpBOUtility.RenameFile(oldFileNameAndPath, newFileNameAndPath, IsBlock, StrBlkPath) == -1)
            {
                ResourceLibrary.Messages.ShowMessageBoxMessage DialogOpen = new ResourceLibrary.Messages.ShowMessageBoxMessage(FppTranslatorMsg.GetValue("ESISTE_GIA_UNA_STRUTTURA_CON_QUESTO_NOME", ""));
                GalaSoft.MvvmLight.Messaging.Messenger.Default.Send<ResourceLibrary.Messages.ShowMessageBoxMessage>(DialogOpen, GenericConstants.MessengerToken_MainViewModel);
            }

            resetFileNames();
        }

        public void u_moveFile(string newFileNameAndPath, int operationCanExecute)
        {
            if (operationCanExecute <= 0)
                return;

            // The move acts on the single file held by SelectedStructureFileName, not on a
            // multi-selection.
            string selectedFilePath = this.SelectedStructureFileName.FH_CompletePath + "\\" + this.SelectedStructureFileName.FH_FileName;
            tmpBOUtility.MoveFile(selectedFilePath, newFileNameAndPath, IsBlock, StrBlkPath);

            resetFileNames();
        }

        public void u_copyFile(string newFileNameAndPath, int operationCanExecute, bool OverWriteFileIfExist)
        {
            if (operationCanExecute <= 0)
                return;

            // The copy also acts on the single selected file, and OverWriteFileIfExist is passed
            // through unchanged to BOUtility.
            string selectedFilePath = this.SelectedStructureFileName.FH_CompletePath + "\\" + this.SelectedStructureFileName.FH_FileName;
            tmpBOUtility.CopyFile(selectedFilePath, newFileNameAndPath, OverWriteFileIfExist, IsBlock, StrBlkPath);

            resetFileNames();
        }

        public void u_fileExistence(string newFileNameAndPath)
        {
            // After the existence query, the listing for the current folder is reloaded.
            tmpBOUtility.ExistsFile(newFileNameAndPath);

            resetFileNames();
        }

        /// <summary>
        /// True for the three virtual branches (favourites, recent and most used), whose tags come
        /// from GenericConstants. Save, delete, rename, copy and move are disabled while one of
        /// them is the selected folder.
        /// </summary>
        bool isConfortableBranch(string branchName)
        {
            return branchName == GenericConstants.ROOT_FAVORITE_DIRECTORYTAG ||
                   branchName == GenericConstants.ROOT_RECENT_DIRECTORYTAG ||
                   branchName == GenericConstants.ROOT_MOSTUSED_DIRECTORYTAG;
        }

        // ############################################### COMMANDS ###############################################

        public RelayCommand ApplicaFiltroCommand { get; private set; }
        public RelayCommand ResetFiltroCommand { get; private set; }
        public RelayCommand DescrENomeUnivocoApplicaCommand { get; private set; }
        public RelayCommand TimesAndDimApplicaCommand { get; private set; }

        public RelayCommand CaricaCommand { get; private set; }
        public RelayCommand ModificaCommand { get; private set; }
        public RelayCommand AnnullaCommand { get; private set; }
        public RelayCommand<Object> EliminaCommand { get; private set; }
        public RelayCommand RinominaCommand { get; private set; }
        public RelayCommand CopiaCommand { get; private set; }
        public RelayCommand SpostaCommand { get; private set; }
        public RelayCommand StampaListaCaricaCommand { get; private set; }
        public RelayCommand SalvaCommand { get; private set; }
        public RelayCommand<Object> FavoriteCommand { get; private set; }
        public RelayCommand QuickBehaviourCommand { get; private set; }

        public void _ApplicaFiltroCommand()
        {
            // Makes a working copy of the visible list. The name box is cleared so that no file
            // stays matched by name while the list changes.
            AsyncObservableCollection<FileHeaderClass> tmpList = new AsyncObservableCollection<FileHeaderClass>(FileNames);

            StrutturaBloccoFilterString = "";

            if (tmpList == null)
                return;

            // The first application snapshots the list; later ones restart from that snapshot, so
            // each new filter replaces the previous one instead of narrowing further.
            if (isFilterApplied)
                tmpList = new AsyncObservableCollection<FileHeaderClass>(unfilteret_fileNames);
            else
                unfilteret_fileNames = new AsyncObservableCollection<FileHeaderClass>(tmpList);
            isFilterApplied = true;

            int i = 0;
            // The index advances only when an entry is kept, because Remove shifts the following
            // entries down into position i.
            while(tmpList.Count() > 0 && i < tmpList.Count())
            {
                string fName = Path.GetFileNameWithoutExtension(tmpList[i].FH_FileName);
                string fDescription = "";
                string filterDescription = "";
                string fNameFilter = "";

                if (FilterDescription != null)
                    filterDescription = FilterDescription;
                if (FilterName != null)
                    fNameFilter = FilterName;

                // Both tests are case-sensitive substring checks, and an entry must pass both; an
                // empty or null filter matches everything. Example: FilterName "AB" keeps ABC.BLK
                // and drops XYZ.BLK, with the name tested without its extension.
                if (fName.IndexOf(fNameFilter) < 0 || tmpList[i].FH_Description.IndexOf(filterDescription) < 0)
                    tmpList.Remove(tmpList[i]);
                else
                    i++;
            }

            // Replaces the bound list with the filtered copy, which raises the FileNames
            // notification.
            FileNames = tmpList;
        }
        public void _ResetFiltroCommand()
        {
            // Reloads first, then clears the filter state. The old snapshot stays, but it is
            // overwritten on the next filter because the flag is false.
            resetFileNames();

            isFilterApplied = false;
            StrutturaBloccoFilterString = "";
            FilterName = "";
            FilterDescription = "";
        }
        public void _CaricaCommand()
        {
            if (_selectedStructureFileName == null)
                return;

            // Recent and usage counters are updated for the file being loaded before the dialog
            // closes.
            tmpBOUtility.UpdateRecentAndUsesNumber(StrBlkPath, SelectedStructureFileName.FH_CompletePath, SelectedStructureFileName.FH_FileName, IsBlock);

            // The return code must be set before CloseSignal, since the close notification is
            // raised from that setter.
            DIALOG_RetValue = MainLoadSaveViewModel.COMMAND_CARICA;
            CloseSignal = true;
        }
        public void _QuickBehaviourCommand()
        {
            if (SaveBehaviourNeeded)
                _SalvaCommand();
            else
                _CaricaCommand();
        }
        public void _SalvaCommand()
        {
            string StructureFileName = StrutturaBloccoFilterString;
            string selectedDir = m_String_SelectedDir;
            string selectedDirNameWithoutPath = m_String_SelectedDirNameWithoutPath;

            // The target path is the folder plus the name box. An extension is added only when
            // none was typed: PART becomes PART.BLK, and PART.BLK is kept.
            string selectedDirAndFileName = m_String_SelectedDir + "\\" + StrutturaBloccoFilterString;
            if (Path.GetExtension(selectedDirAndFileName) == "")
                selectedDirAndFileName = selectedDirAndFileName + "." + ExtensionFilesToView;

            bool lockedDir = IsLocked;
            // A locked group stops the save without any message.
            if (lockedDir == true)
                return;

            // For an existing file, a confirmation is sent whose Yes action performs the save; a
            // new file is saved directly.
            bool fileExistence = tmpBOUtility.ExistsFile(selectedDirAndFileName);
            if (fileExistence == true)
            {
                string confirmMessageText = String.Format(FppTranslatorMsg.GetValue("SOVRASCRIVERE", true, true), selectedDirAndFileName);
                
                ResourceLibrary.Messages.ConfirmMessage msg = new ResourceLibrary.Messages.ConfirmMessage(FppTranslatorMsg.GetValue("ATTENZIONE", ""), confirmMessageText);
                msg.Yes = OverWriteFileCommand;
                GalaSoft.MvvmLight.Messaging.Messenger.Default.Send<ResourceLibrary.Messages.ConfirmMessage>(msg, GenericConstants.MessengerToken_MainViewModelCommands);
            }
            else
                OverWriteFileCommand();

            // This runs after either branch, whatever the confirmation's outcome. The extension is
            // always appended to the name box text here.
            string fileName = StrutturaBloccoFilterString + "." + ExtensionFilesToView;
            tmpBOUtility.UpdateRecentAndUsesNumber(StrBlkPath, m_String_SelectedDir, fileName, IsBlock);
        }
        private void OverWriteFileCommand()
        {
            // Stores the entry with empty description and unique-name fields, then sets the save
            // code before signalling close.
            tmpBOUtility.DB_SaveDescrAndUniqueName(StrBlkPath, m_String_SelectedDir, StrutturaBloccoFilterString, "", "", "", ExtensionFilesToView);

            DIALOG_RetValue = MainLoadSaveViewModel.COMMAND_SALVA;
            CloseSignal = true;
        }
        public void _ModificaCommand()
        {
            // Edit only sets its return code and closes. It is blocked without a selection or in
            // load/cancel-only mode.
            if (_selectedStructureFileName == null || _loadCancelOnlyForLoadSaveFunct)
                return;

            DIALOG_RetValue = MainLoadSaveViewModel.COMMAND_MODIFICA;
            CloseSignal = true;
        }
        public void _AnnullaCommand()
        {
            // Cancel always closes, and its can-execute check is unconditionally true.
            DIALOG_RetValue = MainLoadSaveViewModel.COMMAND_ANNULLA;
            CloseSignal = true;
        }
        public void _EliminaCommand(Object SelectedItems)
        {
            if (_selectedStructureFileName == null || _loadCancelOnlyForLoadSaveFunct)
                return;

            // Nothing is deleted here. The confirmation carries u_deleteFile as its Yes action and
            // the view's selected items as that action's argument, so every selected file is
            // deleted only on confirmation.
            string confirmMessage = FppTranslatorMsg.GetValue("ATTENZIONE", "");
            string confirmMessageText = FppTranslatorMsg.GetValue("IL_FILE_SELEZION_VERRA_CANCELLA_CONFERMA", "");
            ResourceLibrary.Messages.ConfirmMessageWithParam msg = new ResourceLibrary.Messages.ConfirmMessageWithParam(confirmMessage, confirmMessageText);
            msg.Yes = u_deleteFile;
            msg.YesActionParameter = SelectedItems;
            GalaSoft.MvvmLight.Messaging.Messenger.Default.Send<ResourceLibrary.Messages.ConfirmMessageWithParam>(msg, GenericConstants.MessengerToken_MainViewModelCommands);
        }
        public void _RinominaCommand()
        {
            if (_selectedStructureFileName == null || _loadCancelOnlyForLoadSaveFunct)
                return;

            // Only asks, through the messenger, for the modal AskStringView to open; no file is
            // changed here.
            GalaSoft.MvvmLight.Messaging.Messenger.Default.Send<ResourceLibrary.Messages.OpenNewViewMessage>(new ResourceLibrary.Messages.OpenNewViewMessage() { ViewName = "AskStringView", Modal = true },
                                                    GenericConstants.MessengerToken_MainViewModelCommands);   
            
        }
        public void _CopiaCommand()
        {
            if (_selectedStructureFileName == null || _loadCancelOnlyForLoadSaveFunct)
                return;

            // Copy and move follow the same pattern, each requesting its own modal view by name.
            GalaSoft.MvvmLight.Messaging.Messenger.Default.Send<ResourceLibrary.Messages.OpenNewViewMessage>(new ResourceLibrary.Messages.OpenNewViewMessage() { ViewName = "AskPositionAndNameView_Copy", Modal = true },
                                                    GenericConstants.MessengerToken_MainViewModelCommands);
        }
        public void _SpostaCommand()
        {
            if (_selectedStructureFileName == null || _loadCancelOnlyForLoadSaveFunct)
                return;
            GalaSoft.MvvmLight.Messaging.Messenger.Default.Send<ResourceLibrary.Messages.OpenNewViewMessage>(new ResourceLibrary.Messages.OpenNewViewMessage() { ViewName = "AskPositionAndNameView_Move", Modal = true },
                                                    GenericConstants.MessengerToken_MainViewModelCommands);
        }
        public void _StampaListaCommand()
        {
            if (LoadCancelOnlyForLoadSaveFunct)
                return;

            // The document is built from the current list and sent on the commands token; no
            // printing happens in this class.
            FlowDocument myFlowDoc = CreateListFlowDocument();
            FlowDocumentMsg msg = new FlowDocumentMsg();
            msg.m_FlowDocument = myFlowDoc;

            Messenger.Default.Send<FlowDocumentMsg>(msg, GenericConstants.MessengerToken_MainViewModelCommands);
        }
        private void _FavoriteCommand(object _fileName)
        {
            // The parameter is turned into a string and matched exactly against file names in the
            // visible list. The first match is used, and no match does nothing.
            string FileName = _fileName.ToString();
            FileHeaderClass tmpSelectedFile = FileNames.FirstOrDefault(x => x.FH_FileName == FileName);

            if (tmpSelectedFile != null)
            {
                int returnValue = -1;
                tmpBOUtility.setStrBlkFavorite(StrBlkPath, tmpSelectedFile.FH_CompletePath, tmpSelectedFile.FH_FileName, IsBlock, out returnValue);
                // A negative result leaves the favourite flag as it was; 0 clears it, and any
                // positive value sets it.
                if(returnValue >= 0)
                    tmpSelectedFile.FH_Favorite = returnValue == 0 ? false : true;
            }
        }

        public bool _Can_ResetFiltroCommand()
        {
            // Reset is offered only while a filter is active.
            return isFilterApplied;
        }
        public bool _Can_CaricaCommand()
        {
            if (_selectedStructureFileName == null)
                return false;
            return true;
        }
        public bool _Can_SalvaCommand()
        {
            // Save needs a selected folder, a non-empty name, an unlocked group and a real folder
            // rather than one of the virtual branches.
            if (m_String_SelectedDir == null || m_String_SelectedDir == "" || StrutturaBloccoFilterString == null || StrutturaBloccoFilterString == "" || IsNotLocked == false || isConfortableBranch(m_String_SelectedDir))
                return false;
            return true;
        }
        public bool _Can_ModificaCommand()
        {
            if (_selectedStructureFileName == null || _loadCancelOnlyForLoadSaveFunct)
                return false;
            return true;
        }
        public bool _Can_AnnullaCommand()
        {
            return true;
        }
        public bool _Can_EliminaCommand(Object SelectedItems)
        {
            if (_selectedStructureFileName == null || IsNotLocked == false || isConfortableBranch(m_String_SelectedDir) || _loadCancelOnlyForLoadSaveFunct)
                return false;

            return true;
        }

        public bool _Can_RinominaCommand()
        {
            if (_selectedStructureFileName == null || IsNotLocked == false || isConfortableBranch(m_String_SelectedDir) || _loadCancelOnlyForLoadSaveFunct)
                return false;

            return true;
        }

        public bool _Can_CopiaCommand()
        {
            // Unlike delete, rename and move, copy does not check the lock, so it stays available
            // for files in a locked group.
            if (_selectedStructureFileName == null || isConfortableBranch(m_String_SelectedDir) || _loadCancelOnlyForLoadSaveFunct)
                return false;
            return true;
        }
        public bool _Can_SpostaCommand()
        {
            if (_selectedStructureFileName == null || IsNotLocked == false || isConfortableBranch(m_String_SelectedDir) || _loadCancelOnlyForLoadSaveFunct)
                return false;
            return true;
        }
        public bool _Can_ApplicaFiltroCommand()
        {
            // The filter can be applied when at least one of the two filter fields has text.
            if (FilterDescription == null || FilterDescription == "")
                if (FilterName == null || FilterName == "")
                    return false;
            return true;
        }
        public bool _Can_StampaListaCommand()
        {
            if (LoadCancelOnlyForLoadSaveFunct)
                return false;
            return true;
        }
        public bool _Can_QuickBehaviourCommand()
        {
            // The quick command repeats the save or load check, depending on the mode.
            if (SaveBehaviourNeeded)
                return _Can_SalvaCommand();

            return _Can_CaricaCommand();
        }
        private bool _Can_FavoriteCommand(Object FileName)
        {
            return true;
        }
    }
}
