/*
 * Builds a new list of numeroBinari Binario objects, numbered from zero and named with a one-based
 * label, so index 0 is named "Binario 1".
 */
using System.Collections.Generic;
using CysaRio.Model;

namespace CysaRio.BO
{
    public class BOBinario
    {
        private List<Binario> _listBinari;
        public List<Binario> ListBinari
        {
            get { return this._listBinari; }
        }

        public List<Binario> CreaBinari(int numeroBinari, int numeroAnte)
        {
            // Each call replaces the previous list rather than adding to it.
            this._listBinari = new List<Binario>();

            Binario b;
            for (int i = 0; i < numeroBinari; i++)
            {
                b = new Binario(i);
                b.NumeroBinario = i;
                b.NomeBinario = "Binario " + (i + 1);
                this._listBinari.Add(b);
            }

            return this._listBinari;
        }
    }
}
