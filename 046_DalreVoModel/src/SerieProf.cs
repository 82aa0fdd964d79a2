/*
 * Holds one bindable string that raises a change notification on every assignment and can be
 * shallow-copied.
 */
using System;
using GalaSoft.MvvmLight;

namespace DalreVo.Model
{
    public class SerieProf : ObservableObject, ICloneable
    {
        private string _NomeSerieProf = String.Empty;

        public string NomeSerieProf
        {
            get
            {
                return _NomeSerieProf;
            }
            set
            {
                _NomeSerieProf = value;
                // Raised even when the value is unchanged; the name must match the property for
                // bindings to refresh.
                RaisePropertyChanged("NomeSerieProf");
            }
        }

        public  object Clone()
        {
            // Shallow copy: the clone shares the same string instance.
            return this.MemberwiseClone();
        }
    }
}
