namespace FppArchivi.Model.FppCorrection
{
    /// <summary>
    /// Clone makes a shallow copy. All fields are value types or strings, so the copy does not
    /// share any mutable state with the original.
    /// </summary>
    public class LineaEsteticaProfiloVM : System.ICloneable
    {
        #region Private Fields
        private int _id;
        private string _lineaEsteticaProfilo = string.Empty;
        private string _guid = string.Empty;
        private bool _isPrincipal;
        #endregion

        #region Properties
        /// <summary>
        /// Ottiene o imposta l'identificativo della correzione della Linea Estetica.
        /// </summary>
        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// Ottiene o imposta la Linea Estetica.
        /// </summary>
        public string LineaEsteticaProfilo
        {
            get { return _lineaEsteticaProfilo; }
            set { _lineaEsteticaProfilo = value; }
        }
        /// <summary>
        /// Ottiene o imposta il GUID della Linea Estetica.
        /// </summary>
        public string GUID
        {
            get { return _guid; }
            set { _guid = value; }
        }
        /// <summary>
        /// Ottiene se la Linea Estetica è quella principale.
        /// </summary>
        public bool IsPrincipal
        {
            get { return _isPrincipal; }
            set { _isPrincipal = value; }
        }
        #endregion

        #region Methods

        public object Clone()
        {
            return this.MemberwiseClone();
        }
        #endregion
    }
}
