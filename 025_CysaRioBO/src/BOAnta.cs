/*
 * Builds and resizes a list of Anta objects kept in a private field. CreaAnte replaces the list
 * with numeroAnte new items and stores the orientation. ModificaNumeroAnte later grows or trims
 * that same list, so it does something only after CreaAnte has run. Every new item comes from one
 * helper that picks box width and height from the stored orientation.
 */
using System.Collections.Generic;
using CysaRio.Model;
using ResourceLibrary.Constants;

namespace CysaRio.BO
{
    public class BOAnta
    {

        private List<Anta> _listAnte;
        private int _orientamento;
        public List<Anta> ListAnte
        {
            get { return this._listAnte; }
        }
        /// <summary>
        /// Metodo per la creazione delle ante partendo dal numero di ante passato come parametro
        /// </summary>
        public List<Anta> CreaAnte(int numeroAnte, int orientamento = 0)
        {
            this._orientamento = orientamento;
            this._listAnte = new List<Anta>();

            Anta a;
            for (int i = 0; i < numeroAnte; i++)
            {
                a = creaSingleAnta(i);
                this._listAnte.Add(a);
            }
            return this._listAnte;
        }

        public List<Anta> ModificaNumeroAnte(int _NumAnte)
        {
            // Returns the list unchanged when there is nothing to resize or fewer than one item is
            // requested; before any CreaAnte call that list is null.
            if (this._listAnte == null || _NumAnte < 1)
            {
                return this._listAnte;
            }

            // diff is the signed change. Going from 3 to 5 gives 2, so items 3 and 4 are appended.
            // Going from 5 to 2 gives -3, so the last three are removed. A diff of 0 falls into
            // the else branch and removes nothing.
            int diff = _NumAnte - this._listAnte.Count;
            int precValue = this._listAnte.Count;

            if (diff > 0)
            {
                for (int i = this._listAnte.Count; i < precValue + diff; i++)
                {
                    this._listAnte.Add(creaSingleAnta(i));
                }
            }
            else
            {
                diff = diff * (-1);
                this._listAnte.RemoveRange(precValue - diff, diff);
            }
            return this._listAnte;
        }

        //creo una anta singola, con il riquadro della matrice binari/ante (0 orizzontale, 1 verticale)
        private Anta creaSingleAnta(int i)
        {
            // Orientation 0 picks the horizontal sizes; any other value picks the vertical ones.
            bool oriz = this._orientamento == 0;
            return new Anta(i) { IsPrincipal = false, IsSelected = false, Orientamento = this._orientamento,
                                 BoxWidth = oriz ? CysaRio_Constants.ANTA_W_ORIZ : CysaRio_Constants.ANTA_W_VERT,
                                 BoxHeight = oriz ? CysaRio_Constants.ANTA_H_ORIZ : CysaRio_Constants.ANTA_H_VERT };
        }        
    }
}
