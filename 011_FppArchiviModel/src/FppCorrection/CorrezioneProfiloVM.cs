using BrareRel;
using DorraLor.FpPro.Dal_m;
using GalaSoft.MvvmLight;

namespace FppArchivi.Model.FppCorrection
{
    /// <summary>
    /// Classe che estende la ViewModelBase di Mvvm light mantenendo le informazioni relative alle correzioni personalizzate
    /// che vengono effettuate sui profili tramite la vista CorrezioneProfili.
    /// </summary>
    public class CorrezioneProfiloVM : ViewModelBase
    {
        #region Private Fields
        /// <summary>
        /// Stays false until SetEnableChange(true) is called, so loading values from the database
        /// does not mark the correction as changed.
        /// </summary>
        private bool _enableChange;
        /// <summary>
        /// Identificativo della correzione.
        /// </summary>
        private int _id;
        /// <summary>
        /// Tipo di correzione, usato per recuperare la descrizione dell'azione.
        /// </summary>
        private ElementType _tipo;
        /// <summary>
        /// Valore della correzione, utilizzato per la correzione del profilo selezionato.
        /// </summary>
        private double _correzione;
        /// <summary>
        /// LineaEsteticaProfiloVM
        /// </summary>
        private LineaEsteticaProfiloVM _lineaEsteticaProfiloVM;
        /// <summary>
        /// Flag di modifica che permette di salvare il valore utilizzato per la correzione nel Db.
        /// </summary>
        private bool _isChanged;
        /// <summary>
        /// Tipo di operazioni eseguite nella tabella relativa alle correzioni.
        /// </summary>
        private OperationType _operationType;
        /// <summary>
        /// ProfiloVM al quale la correzione fa riferimento.
        /// </summary>
        private ProfiloVM _profiloParent;
        #endregion

        #region Application Properties

        #region Data Model
        /// <summary>
        /// Proprietà che rappresenta l'identificativo della correzione.
        /// </summary>
        public int Id
        {
            get { return _id; }
            set 
            { 
                _id = value;                
            }
        }
        /// <summary>
        /// Proprietà che rappresenta la tipologia della correzione(April, Bridge, Radiali).
        /// </summary>
        public ElementType Tipo
        {
            get { return _tipo; }
            set 
            { 
                _tipo = value;                
            }
        }
        /// <summary>
        /// Proprietà che rappresenta il valore utilizzato per la correzione
        /// </summary>
        public double Correzione
        {
            get { return _correzione; }
            set 
            {
                // Setting the same value does nothing. A different value raises Correzione, and
                // also raises IsChanged when change tracking is enabled.
                if (_correzione != value)
                {
                    _correzione = value;
                    RaisePropertyChanged("Correzione");

                    if (_enableChange)
                    {
                        IsChanged = true;
                        RaisePropertyChanged("IsChanged");
                    }
                }
            }
        }

        /// <summary>
        /// Proprietà che imposta la LineaEsteticaProfRDTO.
        /// </summary>
        public LineaEsteticaProfiloVM LineaEsteticaProfiloVM
        {
            get
            {
                return _lineaEsteticaProfiloVM;
            }
            set
            {
                // A null value is ignored and keeps the previous line. Otherwise a memberwise copy
                // is stored, so later edits to the caller's object do not reach this correction.
                if (value != null)
                {
                    _lineaEsteticaProfiloVM = value.Clone() as LineaEsteticaProfiloVM;
                    
                    RaisePropertyChanged("LineaEsteticaProfiloVM");

                    if (_enableChange)
                    {
                        IsChanged = true;
                        RaisePropertyChanged("IsChanged");
                    }
                }
            }
        }

        /// <summary>
        /// Proprietà che abilita la memorizzazione del valore utilizzato per la correzione.
        /// </summary>
        public bool IsChanged
        {
            get { return _isChanged; }
            set
            {
                if (_isChanged != value)
                {
                    _isChanged = value;
                    RaisePropertyChanged("IsChanged");
                    // Any real change of IsChanged, including back to false, turns every operation
                    // except Insert into Update.
                    if (_operationType != OperationType.INSERT)
                    {                        
                        _operationType = OperationType.UPDATE;
                        RaisePropertyChanged("OperationType");
                    }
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
                    // Changing the operation type marks the correction as changed without raising
                    // IsChanged.
                    _isChanged = true;
                    RaisePropertyChanged("OperationType");
                }
            }
        }

        /// <summary>
        /// Proprietà che rappresenta il profilo a cui appartiene la correzione.
        /// </summary>
        public ProfiloVM ProfiloParent
        {
            get { return _profiloParent; }
            set { _profiloParent = value; }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Enable after the initial load so that only user edits set IsChanged.
        /// </summary>
        public void SetEnableChange(bool enableChange)
        {
            _enableChange = enableChange;
        }
        #endregion
        #endregion
    }
}
