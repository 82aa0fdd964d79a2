using System.Collections.Generic;

namespace FppArchivi.Model.FppCorrection
{
    /// <summary>
    /// Mantiene le informazioni relative al nuovo profilo aggiunto, usato per la vista Aggiungi Profilo.
    /// </summary>
    public class AddProfiloVM
    {
        /// <summary>
        /// Identificativo del profilo appena inserito/aggiunto.
        /// </summary>
        private int _idProfilo;
        /// <summary>
        /// Plain data holder that raises no change notifications. The collection of aesthetic lines
        /// starts as null.
        /// </summary>
        public int IdProfilo
        {
            get { return _idProfilo; }
            set { _idProfilo = value; }
        }
        /// <summary>
        /// Codice del profilo appena inserito/aggiunto.
        /// </summary>
        private string _codice = string.Empty;
        public string Codice
        {
            get { return _codice; }
            set { _codice = value; }
        }
        /// <summary>
        /// Valore di correzione del profilo appena inserito/aggiunto.
        /// </summary>
        private double _correction;
        public double Correction
        {
            get { return _correction; }
            set { _correction = value; }
        }
        /// <summary>
        /// Lista delle linee estetiche che ha il profilo appena inserito/aggiunto.
        /// </summary>
        private ICollection<LineaEsteticaProfiloVM> _listLineeEsteticheProfilo;
        public ICollection<LineaEsteticaProfiloVM> LineeEsteticheProfilo
        {
            get { return _listLineeEsteticheProfilo; }
            set { _listLineeEsteticheProfilo = value; }
        }
    }

}
