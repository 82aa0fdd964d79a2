using BrareRel;

namespace FppArchivi.Model.FppCorrection
{
    /// <summary>
    /// Classe che rappresenta le informazoni che verranno visualizzate nella tabella relativa alla correzioni,
    /// identificata da una categoria e il suo valore relativo associato.
    /// </summary>
    public class DescrizioneValoreVM
    {
        private string _descrizione = string.Empty;
        /// <summary>
        /// Setting values through the constructor leaves IsChanged false, so only later changes to
        /// Valore count as edits.
        /// </summary>
        public DescrizioneValoreVM(string descrizione, double valore, ElementType elementType)
        {
            _descrizione = descrizione;
            _valore = valore;
            _elementType = elementType;
        }

        /// <summary>
        /// Descrizione della riga della tabella correzioni
        /// </summary>
        public string Descrizione
        {
            get
            {
                return _descrizione;
            }
            set
            {
                _descrizione = value;
            }
        }

        private double _valore;
        /// <summary>
        /// Valore di correzione relativo alla categoria nella colonna 'Correction'.
        /// </summary>
        public double Valore 
        {
            get
            {
                return _valore;
            }
            set
            {
                // Compares with exact double equality, so any different value, however small the
                // difference, sets IsChanged. Nothing clears the flag automatically.
                if (_valore != value)
                {
                    _valore = value;
                    _isChanged = true;
                }
            }
        }

        private ElementType _elementType;
        /// <summary>
        /// Tipo di categoria.
        /// </summary>
        public ElementType ElementType 
        {
            get
            {
                return _elementType;
            }
            set
            {
                _elementType = value;
            }
        }

        private bool _isChanged;
        /// <summary>
        /// Indica che il valore è stato modificato.
        /// </summary>
        public bool IsChanged
        {
            get
            {
                return _isChanged;
            }
            set
            {
                if (_isChanged != value)
                {
                    _isChanged = value;
                }
            }
        }
    }
}
