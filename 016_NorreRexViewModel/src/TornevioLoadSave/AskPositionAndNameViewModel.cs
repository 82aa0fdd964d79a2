/*
 * Lets the user pick a target folder and file name, then reports the chosen path back through the
 * MVVM Light messenger. The caller sets m_InitialPath, m_SelectedFileNameAndPath and IsBlock, then
 * calls SetupWindow. SetupWindow builds the folder tree from StrBlkPath and subscribes to every
 * node. Selecting a node fills FileNames and records m_NewSelectedDir. NewFileName and
 * SelectedStructureFileName keep each other in step. OK and Cancel set RetValue and then assign
 * CloseSignal, whose setter sends a FileNameAndPathMsg with the full path, the root path, IsBlock
 * and RetValue.
 */
using System;
using System.Collections.Generic;
using NorreRex.Model.FppLoadSave;
using GalaSoft.MvvmLight.CommandWpf;
using GalaSoft.MvvmLight;
using System.Collections.ObjectModel;
using System.Linq;
using NorreRex.BO.FppLoadSave;
using GalaSoft.MvvmLight.Messaging;
using NorreRex.ViewModel.TornevioLoadSave.Messages;
using NorreRex.Model;
using System.IO;
using FppTranslator;
using ResourceLibrary.Messages;

namespace NorreRex.ViewModel.TornevioLoadSave
{
    public class AskPositionAndNameViewModel : ViewModelBase
    {
        #region viewModel Properties
        #region General
        /// <summary>
        /// Root of the folder tree. It is stripped from m_SelectedFileNameAndPath in SetupWindow
        /// and returned unchanged as m_MainPath in the close message.
        /// </summary>
        public string m_InitialPath;
        /// <summary>
        /// Full path of the file to preselect. It must be non-null before SetupWindow runs.
        /// </summary>
        public string m_SelectedFileNameAndPath;

        #endregion
        #region AskPositionAndNameView

        private string _newFileName;
        /// <summary>
        /// Passed to the lock check, the file listing and the close message.
        /// </summary>
        public bool IsBlock { get; set; }


        #region AskPositionAndNameView/Files

        /// <summary>
        /// Setting the name also selects the matching entry in FileNames, if there is one. That
        /// lookup writes the selection's backing field, so the SelectedStructureFileName setter is
        /// not re-entered.
        /// </summary>
        public string NewFileName
        {
            get { return _newFileName; }
            set { _newFileName = value;
            GetSelectedStructureFileNameFromFileName(_newFileName);
            RaisePropertyChanged("NewFileName"); }
        }

        FileHeaderClass _selectedStructureFileName;
        /// <summary>
        /// Choosing an entry copies its FH_FileName into NewFileName. A null selection leaves the
        /// typed name as it is.
        /// </summary>
        public FileHeaderClass SelectedStructureFileName
        {
            get { return _selectedStructureFileName; }
            set { _selectedStructureFileName = value;
            if (_selectedStructureFileName != null)
            {
                _newFileName = _selectedStructureFileName.FH_FileName;
                NewFileName = _selectedStructureFileName.FH_FileName;
            }
            RaisePropertyChanged("SelectedStructureFileName"); }
        }
        #endregion

        #region AskPositionAndNameView/Button
        private bool _closeSignal;
        /// <summary>
        /// The setter sends the message whatever value is assigned, so RetValue must already be set
        /// when CloseSignal is written.
        /// </summary>
        public bool CloseSignal
        {
            get { return _closeSignal; }
            set
            {
                // The path is rebuilt here from the same parts as in _OkCommand. For example,
                // folder "C:\Data" and name "beam" give "C:\Data\beam.STR".
                string newFileNameAndPath = m_NewSelectedDir + "\\" + this.NewFileName;
                // Path.GetExtension returns "" only when the name has no extension, so "beam.dat"
                // keeps its own extension.
                if (Path.GetExtension(newFileNameAndPath) == "") 
                {
                  newFileNameAndPath = newFileNameAndPath + "." + m_selectedExtension;
                }

                _closeSignal = value;
                RaisePropertyChanged("CloseSignal");
                Messenger.Default.Send<FileNameAndPathMsg>(new FileNameAndPathMsg() { m_FileNameAndPath = newFileNameAndPath, m_MainPath = m_InitialPath, m_IsBlock = IsBlock, m_RetValue = RetValue },
                  GenericConstants.MessengerToken_AskPositionAndNameViewModel);
            }
        }

        public RelayCommand OkCommand
        {
            get;
            private set;
        }

        public void _OkCommand()
        {
          String newFileNameAndPath = m_NewSelectedDir + "\\" + this.NewFileName ;
          if (Path.GetExtension(newFileNameAndPath) == "")
          {
            newFileNameAndPath = newFileNameAndPath + "." + m_selectedExtension;
          }

          // For an existing file, only the Yes action of the confirmation is wired. Choosing it
          // closes with RetValue 1 through forceOKCommand.
          if (tmpBOUtility.ExistsFile(newFileNameAndPath))
          {
            String msg = String.Format(FppTranslatorMsg.GetValue("SOVRASCRIVERE", true, true), NewFileName);
            var confirmMessage = new ConfirmMessage(FppTranslatorMsg.GetValue("ATTENZIONE", ""), msg);
            confirmMessage.Yes = new Action(forceOKCommand);
            Messenger.Default.Send<ConfirmMessage>(confirmMessage, GenericConstants.MessengerToken_AskPositionAndNameViewModel);
          }
          else
          {
            RetValue = 1;
            CloseSignal = true;
          }
        }

        /// <summary>
        /// Cancel still sends the message with the built path, but with RetValue 0 so the receiver
        /// can tell the two outcomes apart.
        /// </summary>
        public void _CancelCommand()
        {
            RetValue = 0;
            CloseSignal = true;
        }

        private void forceOKCommand()
        {
          RetValue = 1;
          CloseSignal = true;
        }

        /// <summary>
        /// OK needs a non-empty name and a target group that tmpBOUtility does not report as
        /// locked. The constructor sets NewFileName to "", so Length can be read before any input.
        /// </summary>
        public bool _Can_OkCommand()
        {
            return ((NewFileName.Length > 0) && (!tmpBOUtility.IsGroupLocked(m_NewSelectedDir, StrBlkPath, IsBlock)));
        }

        public bool _Can_CancelCommand()
        {
            return true;
        }
        public RelayCommand CancelCommand
        {
            get;
            private set;
        }
        #endregion
        #endregion
        #region AskPositionAndNameView/Path
        string _selectedNewFilePath;
        public string SelectedNewFilePath
        {
            get { return _selectedNewFilePath; }
            set { _selectedNewFilePath = value; RaisePropertyChanged("SelectedNewFilePath"); }
        }

        string _strblkPath;
        /// <summary>
        /// Assigning the root rebuilds the whole Folders tree and hooks its nodes. Any earlier
        /// selection and FileNames are not cleared here.
        /// </summary>
        public string StrBlkPath
        {
            get { return _strblkPath; }
            set { _strblkPath = value;
            Folders = tmpBODirectoryHeader.CreatePathTree(StrBlkPath, false);
            AddFolderPropertyChanged(Folders);
            RaisePropertyChanged("Folders"); }
        }

        ObservableCollection<DirectoryHeaderClass> _folders { get; set; }
        public ObservableCollection<DirectoryHeaderClass> Folders
        {
            get { return _folders; }
            set { _folders = value; RaisePropertyChanged("Folders"); }
        }
        #endregion
        #region AskPositionAndNameView/File

        ObservableCollection<FileHeaderClass> _fileNames { get; set; }
        public ObservableCollection<FileHeaderClass> FileNames
        {
            get { return _fileNames; }
            set { _fileNames = value; RaisePropertyChanged("FileNames"); }
        }
    #endregion
    #endregion


    /// <summary>
    /// Extension appended to names typed without one.
    /// </summary>
    public String m_selectedExtension = "STR";
    #region AskPositionAndNameView comands

    #region CommandOk
    public BODirectoryHeader tmpBODirectoryHeader;
    public BOFileHeader tmpBOFileHeader;
    public BOUtility tmpBOUtility;
    
    /// <summary>
    /// Set only when a tree node raises SelectedItem. It stays null until the user or SetupWindow
    /// selects a folder.
    /// </summary>
    string m_NewSelectedDir;

    /// <summary>
    /// 1 means OK (also after an overwrite confirmation), 0 means Cancel.
    /// </summary>
    public int RetValue;
  #endregion
  #endregion
  #region viewModel constructor
  public AskPositionAndNameViewModel()
        {
            OkCommand = new RelayCommand(_OkCommand, _Can_OkCommand);
            CancelCommand = new RelayCommand(_CancelCommand, _Can_CancelCommand);
            // At this point FileNames is still null, so the name lookup returns before it would
            // need tmpBOUtility, which is created below.
            NewFileName = "";
            
            tmpBODirectoryHeader = new BODirectoryHeader();
            tmpBOFileHeader = new BOFileHeader();
            tmpBOUtility = new BOUtility();
        }
        #endregion
        #region Viewmodel Methods
        /// <summary>
        /// Walks the tree depth-first so that nodes at every depth report selection changes to the
        /// same handler.
        /// </summary>
        private void AddFolderPropertyChanged(ObservableCollection<DirectoryHeaderClass> mainFolder)
        {
            for (int i = 0; i < mainFolder.Count(); i++)
            {
                mainFolder[i].PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnConnectionHelperPropertyChanged);
                AddFolderPropertyChanged(mainFolder[i].Folders);
            }
        }

        /// <summary>
        /// Only the SelectedItem change matters. It reloads the file list for that folder and makes
        /// it the save target.
        /// </summary>
        private void OnConnectionHelperPropertyChanged(Object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "SelectedItem")
            {
                FileNames = new ObservableCollection<FileHeaderClass>();
                FileNames = tmpBOFileHeader.GetAllStructure(StrBlkPath, (sender as DirectoryHeaderClass).CompletePath, IsBlock);
                m_NewSelectedDir = (sender as DirectoryHeaderClass).CompletePath;
            }
        }



        /// <summary>
        /// Returns early when no folder has been loaded yet. If no entry matches, the current
        /// selection stays.
        /// </summary>
        private void GetSelectedStructureFileNameFromFileName(String fileName)
        {
            if (FileNames == null)
            {
                return;
            }

            FileHeaderClass fhc = tmpBOUtility.GetSelectedStructureFileNameFromFileName(FileNames, fileName);

            if (fhc != null)
            {

                _selectedStructureFileName = fhc;
                RaisePropertyChanged("SelectedStructureFileName");
            }

        }


        /// <summary>
        /// Example: root "C:\Root" and file "C:\Root\Sub\beam.STR" give "\Sub\beam.STR". That
        /// splits to "", "Sub", "beam.STR" for the tree selection, and sets the name to "beam.STR".
        /// If the root is not found, the whole path is used.
        /// </summary>
        public void SetupWindow()
        {
            StrBlkPath = m_InitialPath;
            int index = m_SelectedFileNameAndPath.IndexOf(m_InitialPath);
            string temp = (index < 0) ? m_SelectedFileNameAndPath : m_SelectedFileNameAndPath.Remove(index, m_InitialPath.Length);
            string[] nameArray = temp.Split('\\');
            tmpBODirectoryHeader.SetSelectedCurrentFromPath(nameArray, this.Folders);
            NewFileName = Path.GetFileName(temp);
        }

        #endregion
    }
}
