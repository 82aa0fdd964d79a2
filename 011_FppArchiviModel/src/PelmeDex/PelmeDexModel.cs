using System;
using GalaSoft.MvvmLight;

namespace FppArchivi.Model.PelmeDex
{
    /// <summary>
    /// The setters raise no notifications even though the class derives from ObservableObject.
    /// Clone makes a shallow copy, which here copies every value because the fields are a string
    /// and doubles.
    /// </summary>
    public class PelmeDexModel : ObservableObject, ICloneable
    {
        /// <summary>
        /// Tipo di contatto grafico: 1 apribili, 2 facciate montanti/traversi, 3 facciate pressori.
        /// </summary>
        public enum TYPE_OF_CONTACTGP
        {
            FACILE = 1,
            FACMNTTRV = 2,
            FACPRESS = 3
        }


        #region Properties

        /// <summary>
        /// Ottiene o imposta la Serie del profilo.
        /// </summary>
        public string Serie
        {
            get { return this._Serie; }
            set { this._Serie = value; }
        }

        /// <summary>
        /// Ottiene o imposta il valore Dx.
        /// </summary>
        public double Dx
        {
            get { return this._Dx; }
            set { this._Dx = value; }
        }

        /// <summary>
        /// Ottiene o imposta il valore Dy.
        /// </summary>
        public double Dy
        {
            get { return this._Dy; }
            set { this._Dy = value; }
        }

        #endregion

        #region Methods
        
        public Object Clone()
        {
            return this.MemberwiseClone();
        }
        #endregion

        #region Private Fields

        private string _Serie = string.Empty;
        private double _Dx;
        private double _Dy;

        #endregion

    }
}
