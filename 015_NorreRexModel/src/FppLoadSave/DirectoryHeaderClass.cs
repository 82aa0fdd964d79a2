/*
 * A node of a folder tree. Each instance holds a name, a full path, child nodes in Folders, and a
 * file count taken once when it is built. IsSelected and IsExpanded notify only when they turn
 * true. OnPropertyChanged raises both the class's own PropertyChanged event and the inherited
 * ObservableObject notification. SelectedItem is only ever set to the node itself, never to a
 * child.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using GalaSoft.MvvmLight;

namespace NorreRex.Model.FppLoadSave
{
    public class DirectoryHeaderClass : ObservableObject 
    {
        private string _name;
        public string Name {
            get
            {
                return _name;
            }
            set
            {
                // Name changes raise no notification.
                if (_name != value)
                {
                    _name = value;
                }
            }
        }

        public ObservableCollection<DirectoryHeaderClass> Folders { get; set; }
        public string CompletePath { get; private set; }
        /// <summary>
        /// Counts files directly inside CompletePath (Directory.GetFiles, not subfolders, not
        /// Folders entries). It stays 0 when the path is null or does not exist.
        /// </summary>
        public int FoldersElementNum { get; private set; }

        private DirectoryHeaderClass _selectedItem;
        public DirectoryHeaderClass SelectedItem
        {
            get
            {
                return _selectedItem;
            }
            // The private setter is reached only from IsSelected, which always passes this.
            private set
            {
                if (_selectedItem != value)
                {
                    _selectedItem = value;
                }
            }
        }


        private bool _isSelected;
        public bool IsSelected
        {
            get
            {
                return _isSelected;
            }
            set
            {
                if (_isSelected != value)
                {
                    _isSelected = value;
                    // Setting false clears _isSelected but raises nothing and leaves SelectedItem
                    // pointing at this node.
                    if (_isSelected)
                    {
                        SelectedItem = this;
                        OnPropertyChanged("SelectedItem");
                    }
                }
            }

        }

        private bool _isExpanded;
        public bool IsExpanded
        {
            get
            {
                return _isExpanded;
            }
            set
            {
                if (_isExpanded != value)
                {
                    _isExpanded = value;
                    // Collapsing stores false silently, so only expansions reach listeners.
                    if (_isExpanded)
                    {
                        OnPropertyChanged("IsExpanded");
                    }
                }
            }
        }

        /// <summary>
        /// This event is separate from the PropertyChanged inherited from ObservableObject;
        /// OnPropertyChanged below raises both, so listeners on either event see SelectedItem
        /// and IsExpanded changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
            // The class's own event fires first, then ObservableObject's, with the same property
            // name.
            RaisePropertyChanged(propertyName);
        }

        public DirectoryHeaderClass( string name, string completePath)
        {
            Name = name;
            Folders = new ObservableCollection<DirectoryHeaderClass>();
            CompletePath = completePath;
            // The count is read only here, so files added later do not change it.
            // Directory.GetFiles can throw, for example on a folder without read access, and that
            // exception leaves the constructor.
            if (completePath != null)
                if (Directory.Exists(completePath))
                    FoldersElementNum = Directory.GetFiles(completePath).Length;
        }
    }

}
