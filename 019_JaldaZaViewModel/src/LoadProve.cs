/*
 * Holds one selected object on a DependencyObject, raising PropertyChanged for SelectedProva when
 * it is replaced.
 */
using System;
using System.Windows;
using System.ComponentModel;

namespace JaldaZa.ViewModel
{
    public class LoadProve : DependencyObject, INotifyPropertyChanged
    {
        private Object _SelectedProva;
        public event PropertyChangedEventHandler PropertyChanged;


        public Object SelectedProva
        {
            get { return _SelectedProva; }
            set
            {
                // The != on Object compares references, so assigning the same instance raises no
                // event.
                if (_SelectedProva != value)
                {
                    _SelectedProva = value;
                    OnPropertyChanged("SelectedProva");
                }
            }
        }

        public void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
