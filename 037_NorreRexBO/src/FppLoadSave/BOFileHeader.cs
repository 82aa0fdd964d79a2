/*
 * Produces the list of structure or block files to show for one branch of the directory tree,
 * choosing .blk or .str by isBlock. The three virtual tags are handled from stored lists rather
 * than folders. Recent entries come from numbered SYSTEM keys in the INI file, and most-used and
 * favorite entries come from BOUtility. Any other path is treated as a real folder whose matching
 * files are listed. Each entry gets a favorite flag by comparing its root-relative name
 * ("folder\file") against the favorites list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using NorreRex.Model.FppLoadSave;
using DorraLor.Core.FPPro;

namespace NorreRex.BO.FppLoadSave
{
    public class BOFileHeader
    {
        /// <summary>
        /// Supplies file-existence checks and the favorite and most-used lists used below.
        /// </summary>
        BOUtility _boUtility;

        public BOFileHeader()
        {
            _boUtility = new BOUtility();
        }
        public AsyncObservableCollection<FileHeaderClass> GetAllStructure(string RootPath, string structurePath, bool isBlock)
        {
            // A null path gives null, not an empty collection, so callers must check for it.
            if (structurePath == null)
            {
                return null;
            }
            return GetAllStructureFromPath(RootPath, structurePath, isBlock);
        }

        /// <summary>
        /// grab all str/blk from path
        /// </summary>
        /// <param name="RootPath">root path</param>
        /// <param name="structurePath">full path (like structures directory)</param>
        /// <param name="isBlock">is in blocks path</param>
        /// <returns>collection of fileheader</returns>
        private AsyncObservableCollection<FileHeaderClass> GetAllStructureFromPath(string RootPath, string structurePath, bool isBlock)
        {
            string _fileExtension = isBlock ? GenericConstants.BLK : GenericConstants.STR;
            AsyncObservableCollection<FileHeaderClass> _root = new AsyncObservableCollection<FileHeaderClass>();

            if (structurePath == GenericConstants.ROOT_RECENT_DIRECTORYTAG)
            {
                // A setting of zero or less falls back to 10 recent entries.
                int maxVal = FPProIni.System.Recent_MaxNumElements;
                if (maxVal <= 0)
                {
                    maxVal = 10;
                }

                List<string> _strBLKFavoritesList = _boUtility.getStrBlkFavoritesList(isBlock, RootPath, false);
                if (isBlock)
                {
                    string _RecentBLKKeyName = "RECENT_BLK_PATHANDFILE";
                    for (int i = 1; i <= maxVal; i++)
                    {
                        // Reads keys RECENT_BLK_PATHANDFILE1 to RECENT_BLK_PATHANDFILEn and adds
                        // each value to RootPath with no separator inserted. Entries whose file no
                        // longer exists are skipped silently.
                        string _strXMLPathFile = RootPath + FPProIni.Instance.GetString("SYSTEM", _RecentBLKKeyName + i);
                        if (_boUtility.ExistsFile(_strXMLPathFile))
                        {
                            string dirStr = Path.GetDirectoryName(_strXMLPathFile);
                            string fileName = Path.GetFileName(_strXMLPathFile);
                            int posFound = dirStr.IndexOf(RootPath);
                            // Builds the root-relative name used by the favorites list. With
                            // RootPath "C:\R" and file "C:\R\Sub\a.blk", the folder "C:\R\Sub"
                            // becomes "\Sub", then "Sub", then "Sub\a.blk". If RootPath is not
                            // found, the full folder is kept.
                            string strBLKName = (posFound < 0 ? dirStr : dirStr.Remove(posFound, RootPath.Length)).Trim('\\') + "\\" + fileName;
                            bool favorite = _strBLKFavoritesList.Contains(strBLKName);
                            FileHeaderClass _file = new FileHeaderClass(_strXMLPathFile, favorite);
                            _root.Add(_file);
                        }
                    }
                }
                else
                {
                    // Same as the block branch, but reads the RECENT_STR_PATHANDFILE keys.
                    string _RecentSTRKeyName = "RECENT_STR_PATHANDFILE";
                    for (int i = 1; i <= maxVal; i++)
                    {
                        string _strXMLPathFile = RootPath + FPProIni.Instance.GetString("SYSTEM", _RecentSTRKeyName + i);
                        if (_boUtility.ExistsFile(_strXMLPathFile))
                        {
                            string dirStr = Path.GetDirectoryName(_strXMLPathFile);
                            string fileName = Path.GetFileName(_strXMLPathFile);
                            int posFound = dirStr.IndexOf(RootPath);
                            string strBLKName = (posFound < 0 ? dirStr : dirStr.Remove(posFound, RootPath.Length)).Trim('\\') + "\\" + fileName;
                            bool favorite = _strBLKFavoritesList.Contains(strBLKName);
                            FileHeaderClass _file = new FileHeaderClass(_strXMLPathFile, favorite);
                            _root.Add(_file);
                        }
                    }
                }
            }
            else if (structurePath == GenericConstants.ROOT_MOSTUSED_DIRECTORYTAG)
            {
                // A setting of zero or less falls back to 20 entries.
                int maxVal = FPProIni.System.MostUsed_MaxNumElements;
                if (maxVal <= 0)
                {
                    maxVal = 20;
                }

                List<string> _strBLKFavoritesList = _boUtility.getStrBlkFavoritesList(isBlock, RootPath, false);
                List<string> _strBLKMostCommonList = _boUtility.getStrBlkMostCommon(isBlock, maxVal, RootPath, true);
                for (int i = 0; i < _strBLKMostCommonList.Count; i++)
                {
                    // Most-used entries are root-relative, so they are joined to RootPath with a
                    // backslash. Missing files are dropped.
                    string _strXMLPathFile = RootPath + "\\" + _strBLKMostCommonList[i];
                    if (_boUtility.ExistsFile(_strXMLPathFile))
                    {
                        bool favorite = _strBLKFavoritesList.Contains(_strBLKMostCommonList[i]);
                        FileHeaderClass _file = new FileHeaderClass(_strXMLPathFile, favorite);
                        _root.Add(_file);
                    }
                }
            }
            else if (structurePath == GenericConstants.ROOT_FAVORITE_DIRECTORYTAG)
            {
                List<string> _strBLKFavoritesList = _boUtility.getStrBlkFavoritesList(isBlock, RootPath, true);
                for (int i = 0; i < _strBLKFavoritesList.Count; i++)
                {
                    string _strXMLPathFile = RootPath + "\\" + _strBLKFavoritesList[i];
                    if (_boUtility.ExistsFile(_strXMLPathFile))
                    {
                        // Every entry in this branch is a favorite by definition, so the flag is
                        // passed as true.
                        FileHeaderClass _file = new FileHeaderClass(_strXMLPathFile, true);
                        _root.Add(_file);
                    }
                }
            }
            else
            {
                int posFound = structurePath.IndexOf(RootPath);
                // Gives the folder relative to RootPath with a trailing backslash: "C:\R\Sub"
                // becomes "Sub\", and RootPath itself becomes "\". This prefix plus the file name
                // must match the favorites list entries.
                string strPath = (posFound < 0 ? structurePath : structurePath.Remove(posFound, RootPath.Length)).Trim('\\') + "\\";

                List<string> _strBLKFavoritesList = _boUtility.getStrBlkFavoritesList(strPath, isBlock, RootPath, true);
                foreach (string file in System.IO.Directory.GetFiles(structurePath, "*." + _fileExtension))
                {
                    string strBLKName = strPath + Path.GetFileName(file);
                    bool favorite = _strBLKFavoritesList.Contains(strBLKName);
                    // Unlike the virtual branches, which pass the full path, this passes the file
                    // name and its folder separately.
                    FileHeaderClass _file = new FileHeaderClass(Path.GetFileName(file), structurePath, favorite);
                    _root.Add(_file);
                }
            }
            return _root;
        }
    }
}
