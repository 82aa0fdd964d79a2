/*
 * Models one numbered element that belongs to a Binario, holding its box and own dimensions, an
 * orientation value and flags for principal and selected state. It derives from MvvmLight's
 * ObservableObject, but only IsPrincipal and IsSelected raise PropertyChanged. The other setters
 * store their values without notifying, so bound views won't refresh when those values change.
 * Clone makes a shallow copy, and ToString reads through the Binario reference.
 */
using System;
using GalaSoft.MvvmLight;

namespace CysaRio.Model
{
    public class Anta : ObservableObject, ICloneable
    {

        bool _isPrincipal, _isSelected;
        int _numeroAnta;
        double _boxWidth, _boxHeight;
        double _antaWidth, _antaHeight;
        int _orientamento;
        /// <summary>
        /// Reference to the owning Binario. Nothing in this class sets it or adds this Anta to
        /// Binario.Ante, so callers must keep both sides consistent.
        /// </summary>
        Binario _Binario;
        public Binario Binario
        {
            get
            {
                return _Binario;
            }
            set
            {
                _Binario = value;
            }
        }
        public bool IsPrincipal
        {
            get
            {

                return _isPrincipal;

            }
            set
            {

                _isPrincipal = value;
                RaisePropertyChanged("IsPrincipal");

            }
        }
        public bool IsSelected
        {
            get
            {

                return _isSelected;

            }
            set
            {

                _isSelected = value;
                RaisePropertyChanged("IsSelected");

            }
        }
        public int NumeroAnta
        {
            get
            {
                return _numeroAnta;
            }
            set
            {
                _numeroAnta = value;
            }
        }
        public double BoxWidth
        {
            get
            {
                return _boxWidth;
            }
            set
            {
                _boxWidth = value;
            }
        }
        public double BoxHeight
        {
            get
            {
                return _boxHeight;
            }
            set
            {
                _boxHeight = value;
            }
        }
        public double AntaWidth
        {
            get
            {
                return _antaWidth;
            }
            set
            {
                _antaWidth = value;
            }
        }
        public double AntaHeight
        {
            get
            {
                return _antaHeight;
            }
            set
            {
                _antaHeight = value;
            }
        }
        public int Orientamento
        {
            get
            {
                return _orientamento;
            }
            set
            {
                _orientamento = value;
            }
        }
        /// <summary>
        /// Chains to the numbered constructor, so a default Anta has NumeroAnta 0 and a null
        /// Binario.
        /// </summary>
        public Anta()
            : this(0)
        { }
        public Anta(int numeroAnta)
        {
            _numeroAnta = numeroAnta;
        }
        /// <summary>
        /// MemberwiseClone copies the fields shallowly, so the clone shares the same Binario object
        /// as the original while its sizes and flags are independent copies.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }

        /// <summary>
        /// Binario must be set, or the dereference throws NullReferenceException. For Binario
        /// number 2 and NumeroAnta 3, it returns "B: 2" and "A: 3" on two lines.
        /// </summary>
        public override string ToString()
        {
            return "B: " + this.Binario.NumeroBinario + "\nA: " + NumeroAnta;
        }
    }
}
