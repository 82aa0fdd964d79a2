using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Text;
using DorraLor.FpPro.Dal_m;
using FppTranslator;
using GalaSoft.MvvmLight;

namespace FppArchivi.Model.FppCorrection
{
    /// <summary>
    /// Classe che estende la ViewModelBase di Mvvm light che rappresenta la View per la correzione di un profilo, con 
    /// le informazioni che vengono visualizzate inizialmente le stesse delle correzioni generali, se non viene aggiunta
    /// una correzione speciale.
    /// </summary>
    public class ProfiloVM : ViewModelBase
    {
        #region Private Fields                
        /// <summary>
        /// Identificativo del profilo.
        /// </summary>
        private int _id;
        /// <summary>
        /// Lista di correzioni che sono state eliminate nella tabella.
        /// </summary>
        private IList<CorrezioneProfiloVM> _listDeletedCorrection = new List<CorrezioneProfiloVM>();
        /// <summary>
        /// Codice del profilo
        /// </summary>
        private string _codice = string.Empty;
        /// <summary>
        /// Descrizione del profilo : "Codice profilo + 'codice del profilo'
        /// </summary>
        private string _descrizione = string.Empty;
        /// <summary>
        /// Lista di correzioni del profilo di tipo CorrezioneProfiloVM.
        /// </summary>
        private ObservableCollection<CorrezioneProfiloVM> _listCorrezioneProfiloVM = new ObservableCollection<CorrezioneProfiloVM>();
        /// <summary>
        /// Flag che permette di visualizzare il profilo nella vista. Se non aggiunta correzioni speciali verranno visualizzate 
        /// le correzioni generali.
        /// </summary>
        private bool _isVisible = false;

        /// <summary>
        /// Tipo di operazioni eseguite nel DB.
        /// </summary>
        private OperationType _operationType;
        #endregion

        #region Application Properties
        #region Data Model
        /// <summary>
        /// Proprietà che rappresenta l'identificativo del profilo.
        /// </summary>
        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }        
        /// <summary>
        /// Proprietà che mantiene le correzioni che sono state eliminate dalla lista di correzioni relative al profilo 
        /// selezionato.
        /// </summary>
        public IList<CorrezioneProfiloVM> ListDeletedCorrection 
        {
            get { return _listDeletedCorrection; }
            set { _listDeletedCorrection = value; }
        }
        /// <summary>
        /// Proprietà che rappresenta il codice del profilo.
        /// </summary>
        public string Codice
        {
            get { return _codice; }
            set { _codice = value; }
        }
        /// <summary>
        /// Proprietà che rappresenta la descrizione del profilo.
        /// </summary>
        public string Descrizione
        {
            get 
            {
                // Built fresh on every read from the translated label and Codice. The private
                // setter stores a value that the getter never returns.
                StringBuilder desc = new StringBuilder(FppTranslatorMsg.GetValue("CODICE_PROFILO", "")).Append(" ").Append(_codice);
                return desc.ToString(); 
            }
            private set { _descrizione = value; }
        }
        /// <summary>
        /// Proprietà che permette di rendere visibile la View CorrezioneVM se il profilo ha delle correzioni particolari
        /// o utilizza le correzioni generali.
        /// </summary>
        public bool IsVisible
        {
            get
            {
                // Recomputed from the number of corrections on every read, so a value set through
                // the setter only lasts until the next read.
                if (_listCorrezioneProfiloVM.Count > 0)
                {
                    _isVisible = true;
                }
                else
                {
                    _isVisible = false;
                }
                
                return _isVisible;
            }
            set
            {
                if (_isVisible != value)
                {
                    _isVisible = value;
                    RaisePropertyChanged("IsVisible");
                }
            }
        }
        /// <summary>
        /// Proprietà che rappresenta il tipo di operazione da effettuare nel DB.
        /// </summary>
        public OperationType OperationType
        {
            get { return _operationType; }
            set
            {
                if (_operationType != value)
                {
                    _operationType = value;
                    RaisePropertyChanged("OperationType");
                }
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Metodo che verifica se sono presenti modifiche all'interno del profilo.
        /// </summary>
        /// <returns></returns>
        public bool IsChanged()
        {
            // Only looks at corrections still in the list. Deleted corrections in
            // ListDeletedCorrection are not counted here.
            bool isChanged = false;

            foreach (CorrezioneProfiloVM corrPr in _listCorrezioneProfiloVM)
            {
                if (corrPr.IsChanged)
                {
                    isChanged = true;
                    break;
                }
            }

            return isChanged;
        }
        
        /// <summary>
        /// Proprietà che sovrascrive la lista delle correzioni relative ad un profilo.
        /// </summary>
        public ObservableCollection<CorrezioneProfiloVM> CorrezioneProfiliVM
        {
            get 
            {
                return _listCorrezioneProfiloVM;
            }
            set 
            { 
                // Replacing the collection raises the change event. Adding to or removing from the
                // existing collection is reported only by the collection itself.
                _listCorrezioneProfiloVM = value;
                RaisePropertyChanged("CorrezioneProfiliVM");
            }
        }
        #endregion
        #endregion
    }
}
