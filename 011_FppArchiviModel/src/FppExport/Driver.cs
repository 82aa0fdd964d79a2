/*
 * Holds one driver name and whether it is selected, and raises PropertyChanged so a bound view
 * stays in step with either value.
 */
using System.ComponentModel;

namespace FppArchivi.Model.FppExport
{
    public class Driver : INotifyPropertyChanged
    {
        private string _name = string.Empty;
        private bool _isChecked;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The initial values are stored directly, so no PropertyChanged is raised during
        /// construction.
        /// </summary>
        public Driver(string name, bool bchecked)
        {
            _name = name;
            _isChecked = bchecked;
        }

        public string Name
        {
            get { return _name; }
            // Both setters raise PropertyChanged on every assignment, even when the new value
            // equals the old one.
            set
            {
                _name = value;
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("Name"));
            }
        }

        public bool IsChecked
        {
            get { return _isChecked; }
            set
            {
                _isChecked = value;
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("IsChecked"));
            }
        }
    }
}
