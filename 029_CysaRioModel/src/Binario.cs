/*
 * Groups a list of Anta under a numbered, named element with an X, Y position, a size and an
 * orientation value. It derives from ObservableObject, but none of its properties raises change
 * notifications.
 */
using System.Collections.Generic;
using GalaSoft.MvvmLight;

namespace CysaRio.Model
{
    public class Binario : ObservableObject
    {

        int _orientamento;
        public double Width { get; set; }
        public double Height { get; set; }
        public double X { get; set; }
        public double Y { get; set; }
        public string NomeBinario { get; set; }
        public int NumeroBinario { get; set; }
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
        public Binario()
            : this(0)
        { }
        /// <summary>
        /// Each instance starts with its own empty list. The Ante setter replaces the whole list
        /// and can store null.
        /// </summary>
        List<Anta> _ante = new List<Anta>();
        public Binario(int numeroBinario)
        {
            NumeroBinario = numeroBinario;
        }
        public List<Anta> Ante
        {
            get
            {
                return _ante;
            }
            set
            {
                _ante = value;
            }
        }


    }
}
