using System;
using GalaSoft.MvvmLight;
using FppTranslator;

namespace FppArchivi.Model.PelmeDex
{
    /// <summary>
    /// Clone copies the single string field.
    /// </summary>
    public class SerieProfModel : ObservableObject, ICloneable
    {        
        #region Properties

        /// <summary>
        /// Ottiene o imposta la descrizione del profilo.
        /// </summary>
        public string NomeSerieProf
        {
            get { return this._NomeSerieProf; }
            set 
            { 
                this._NomeSerieProf = value;
                RaisePropertyChanged("NomeSerieProf");
            }
        }
        #endregion

        #region Methods

        public Object Clone()
        {
            return this.MemberwiseClone();
        }        

        #endregion

        private string _NomeSerieProf = string.Empty;        
    }
}
