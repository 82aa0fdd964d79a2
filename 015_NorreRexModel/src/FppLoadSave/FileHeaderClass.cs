/*
 * Describes one file in a file list: name, directory, favorite flag, image string and description.
 * FH_Favorite, FH_ImageString and FH_Description raise PropertyChanged on every set, while name
 * and path are stored silently. There are two constructors. One takes the name and directory
 * separately; the other splits a full path into those two parts.
 */
using GalaSoft.MvvmLight;
using System.IO;

namespace NorreRex.Model.FppLoadSave
{
    public class FileHeaderClass : ObservableObject 
    {
        private bool _favorite;

        public bool FH_Favorite
        {
            get
            {
                return _favorite;
            }
            set
            {
                _favorite = value;
                RaisePropertyChanged("FH_Favorite");
            }
        }

        private string _filename;

        public string FH_FileName
        {
            get
            {
                return _filename;
            }
            set
            {
                _filename = value;
            }
        }

        private string _completepath;
 
        public string FH_CompletePath
        {
            get
            {
                return _completepath;
            }
            set
            {
                _completepath = value;
            }
        }
          
        /// <summary>
        /// Image string and description start empty rather than null.
        /// </summary>
        private string _imageString = "";

        public string FH_ImageString
        {
            get
            {
                return _imageString;
            }
            set
            {
                _imageString = value;
                RaisePropertyChanged("FH_ImageString");
            }
        }

        private string _description = "";

        public string FH_Description
        {
            get
            {
                return _description;
            }
            set
            {
                _description = value;
                RaisePropertyChanged("FH_Description");
            }
        }

        /// <summary>
        /// Stores both strings as given, with no splitting or checks. The other constructor keeps
        /// only the folder part in FH_CompletePath.
        /// </summary>
        public FileHeaderClass( string name, string completePath, bool favorite)
        {
            FH_FileName = name;
            FH_CompletePath = completePath;
            FH_Favorite = favorite;
        }
        
        /// <summary>
        /// Example: "C:\data\part.xml" gives FH_FileName "part.xml" and FH_CompletePath "C:\data".
        /// A root such as "C:\" gives an empty file name and a null directory.
        /// </summary>
        public FileHeaderClass( string completePathAndName, bool favorite)
        {
            FH_FileName = Path.GetFileName( completePathAndName);
            FH_CompletePath = Path.GetDirectoryName(completePathAndName);
            FH_Favorite = favorite;
        }
    }
}
