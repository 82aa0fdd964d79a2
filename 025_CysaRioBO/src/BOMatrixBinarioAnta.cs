/*
 * Models a grid of tracks (Binario rows) by sashes (Anta columns), where each track holds its own
 * clone of every sash. The instance methods build or resize that grid, keep it in
 * _matrixBinarioAnta, and reuse the Binario objects from BOBinario rather than copies.
 * ModificaMatrice relies on one of the two creation methods having run first. The static methods
 * read and edit the IsSelected and IsPrincipal flags on an ObservableCollection of the same shape.
 * They also encode the grid into two short arrays, and CreaMatrixAntaBinarioInModifica reads those
 * arrays back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CysaRio.Model;
using System.Collections.ObjectModel;

namespace CysaRio.BO
{
    public class BOMatrixBinarioAnta
    {
        private List<Binario> _matrixBinarioAnta;
        /// <summary>
        /// Metodo per la creazione della matrice binari/anta.
        /// </summary>
        public List<Binario> CreaMatrixAntaBinario(BOAnta boAnta, BOBinario boBinario)
        {
            this._matrixBinarioAnta = new List<Binario>();
            // If any input or list is null, the result is an empty matrix.
            if (boAnta != null && boAnta.ListAnte != null && boBinario != null && boBinario.ListBinari != null)
            {
                List<Binario> tempBin = boBinario.ListBinari;
                List<Anta> tempAnte = boAnta.ListAnte;

                Anta anta = null;
                foreach (Binario b in tempBin)
                {
                    // Clearing first stops repeated calls from piling extra clones onto the same
                    // track.
                    b.Ante.Clear();
                    foreach (Anta a in tempAnte)
                    {
                        // Cloning gives every track its own flags for the same sash, so selecting
                        // it on one track leaves the others unchanged.
                        anta = (Anta)a.Clone();

                        // By default every sash starts out selected on track 0.
                        if (b.NumeroBinario == 0)
                        {
                            anta.IsSelected = true;
                        }
                        anta.Binario = b;
                        b.Ante.Add(anta);
                    }
                    this._matrixBinarioAnta.Add(b);
                }
            }
            return _matrixBinarioAnta;
        }
        //In fase di modifica/Carica il numero Ante sono stati settati secondo il vecchio del prm
        //Setto i valori delle ante creando la matrice e modificando in base alla posizione delle ante
        public List<Binario> CreaMatrixAntaBinarioInModifica(BOAnta boAnta, BOBinario boBinario,short[] SashPosition, short[] MainSashIndexComp)
        {
            this._matrixBinarioAnta = new List<Binario>();
            if (boAnta != null && boAnta.ListAnte != null && boBinario != null && boBinario.ListBinari != null)
            {
                List<Binario> tempBin = boBinario.ListBinari;
                List<Anta> tempAnte = boAnta.ListAnte;

                Anta anta = null;
                foreach (Binario b in tempBin)
                {
                    b.Ante.Clear();
                    foreach (Anta a in tempAnte)
                    {
                        anta = (Anta)a.Clone();
                        anta.Binario = b;
                        b.Ante.Add(anta);
                    }
                    this._matrixBinarioAnta.Add(b);
                }
                // SashPosition[i] is the track of sash i, and a MainSashIndexComp value of 1 marks
                // it principal; 0 and -1 both mean not principal. For example, {0,1} with {1,-1}
                // selects sash 0 on track 0 as principal and sash 1 on track 1. Unlike
                // CreaMatrixAntaBinario, this path does not preselect track 0.
                for (int i = 0; i < SashPosition.Length; i++)
                {
                    _matrixBinarioAnta[SashPosition[i]].Ante[i].IsSelected = true;
                    if (MainSashIndexComp[i] != 1)
                    {
                        _matrixBinarioAnta[SashPosition[i]].Ante[i].IsPrincipal = false;
                    }
                    else
                    {
                        _matrixBinarioAnta[SashPosition[i]].Ante[i].IsPrincipal = true;
                    }
                }
            }
            return _matrixBinarioAnta;
        }

        public List<Binario> ModificaMatrice(BOAnta boAnta)
        {
            // When there are no sashes to match, the current matrix is returned as it is.
            if (boAnta == null || boAnta.ListAnte == null || boAnta.ListAnte.Count < 1)
            {
                return _matrixBinarioAnta;
            }
            List<Anta> tempAnte = boAnta.ListAnte;

            if (_matrixBinarioAnta.Count > 0)
            {
                int a = _matrixBinarioAnta[0].Ante.Count;
                // The width of track 0 stands for every track, since the creation methods give all
                // tracks the same number of clones.
                int diff = tempAnte.Count - _matrixBinarioAnta[0].Ante.Count;

                if (diff > 0)
                {
                    // Growing from 3 to 5 appends clones of items 3 and 4 to each track. They
                    // carry whatever flags the BOAnta items have, and unlike creation they are not
                    // marked selected on track 0.
                    foreach (Binario b in _matrixBinarioAnta)
                    {
                        for (int i = a; i < tempAnte.Count; i++)
                        {
                            // As in creation, each track gets its own clone of each new sash.
                            Anta anta = (Anta)tempAnte[i].Clone();
                            anta.Binario = b;
                            b.Ante.Add(anta);
                        }
                    }
                }
                else
                {
                    foreach (Binario b in _matrixBinarioAnta)
                    {
                        // Shrinking from 5 to 2 removes the trailing three clones on every track;
                        // a diff of 0 removes nothing.
                        b.Ante.RemoveRange(tempAnte.Count, -diff);
                    }
                }
            }

            return _matrixBinarioAnta;
        }

        public override string ToString()
        {
            return base.ToString();
        }

        /// <summary>
        /// True only when the sash directly to the left on the same track is selected; at column 0
        /// it is false.
        /// </summary>
        public static bool HasAdjacentLeft(ObservableCollection<Binario> matrix, int binario, int anta)
        {
            if ((anta - 1 >= 0) && (matrix[binario].Ante[anta - 1].IsSelected))
            {
                return true;
            }
            return false;
        }
        public static bool HasAdjacentRight(ObservableCollection<Binario> matrix, int binario, int anta)
        {
            // The right edge is taken from the width of track 0.
            if ((anta + 1 < matrix[0].Ante.Count) && (matrix[binario].Ante[anta + 1].IsSelected))
            {
                return true;
            }
            return false;
        }
        public static bool LineHasPrincipal(ObservableCollection<Binario> matrix, int binario) 
        {
            for (int c = 0; c < matrix[0].Ante.Count; c++)
            {
                if (matrix[binario].Ante[c].IsPrincipal)
                {
                    return true;
                }
            }
            return false;
        }
        public static bool LineIsEmpy(ObservableCollection<Binario> matrix, int binario)
        {
            for (int c = 0; c < matrix[0].Ante.Count; c++)
            {
                if (matrix[binario].Ante[c].IsSelected)
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Collects, in ascending order, the tracks that have at least one selected sash. A gap
        /// between consecutive entries means an empty track sits between occupied ones. For
        /// example, occupied tracks {0,2} return true, while empty tracks at either end do not
        /// count. With fewer than three tracks, no track can lie between two others.
        /// </summary>
        public static bool MatrixHasEmptyLine(ObservableCollection<Binario> matrix)
        {
            int M = matrix.Count;
            int N = matrix[0].Ante.Count;
            if (M < 3)
                return false;
            List<int> temp = new List<int>();
            for (int i = 0; i < M; i++)
            {
                for (int j = 0; j < N; j++)
                {
                    if (matrix[i].Ante[j].IsSelected)
                    {
                        temp.Add(i);
                        break;
                    }
                }
            }
            for (int i = 0; i < temp.Count - 1; i++)
            {
                if (temp[i] != temp[i + 1] - 1)
                {
                    return true;
                }
            }
            return false;
        }
        //il metodo setta il Principale ADJACENT ad ogni lati dello sash principale
        public static ObservableCollection<Binario> SelectedPrincipal(ObservableCollection<Binario> matrix, int binario ,int anta)
        {
            int numAnta = anta;
            int numBinario = binario;
            if (ConditionComplanare(matrix, numBinario, numAnta))
            {
                matrix[numBinario].Ante[numAnta].IsPrincipal = true;
                for (int i = 0; i < matrix[0].Ante.Count; i++)
                {
                    // Checking numAnta - i looks at column numAnta - i - 1, which is the one
                    // cleared below; the walk stops at the first unselected sash or at the edge.
                    if (!HasAdjacentLeft(matrix, numBinario, numAnta - i))
                    {
                        break;
                    }
                    else
                    {
                        matrix[numBinario].Ante[numAnta - i - 1].IsPrincipal = false;
                    }
                }
                for (int i = 0; i < matrix[0].Ante.Count; i++)
                {
                    if (!HasAdjacentRight(matrix, numBinario, numAnta + i))
                    {
                        break;
                    }
                    else
                    {
                        matrix[numBinario].Ante[numAnta + i + 1].IsPrincipal = false;
                    }
                }
            }
            return matrix;
        }

        /// <summary>
        /// For each sash column, returns the lowest track where that sash is selected or principal.
        /// A column with neither flag set stays at 0.
        /// </summary>
        public static short[] GetPositionSashOnLines(ObservableCollection<Binario> MatrixBinariAnte)
        {
            int N = MatrixBinariAnte[0].Ante.Count;
            short[] positions = new short[N];
            for (int j = 0; j < N; j++)
            {
                for (short i = 0; i < MatrixBinariAnte.Count; i++)
                {
                    if (MatrixBinariAnte[i].Ante[j].IsPrincipal || MatrixBinariAnte[i].Ante[j].IsSelected)
                    {
                        positions[j] = i;
                        break;
                    }
                }
            }
            return positions;
        }

        /// <summary>
        /// Gives each sash a code: 1 if it is principal, 0 if not, and -1 if its track differs from
        /// its neighbours. The first and last sashes have only one neighbour to compare; a middle
        /// sash gets -1 only when both neighbours differ. posAnte is expected to come from
        /// GetPositionSashOnLines. For example, positions {0,0,1} give sash 2 the code -1, while
        /// sash 1 keeps its flag-based value because it shares track 0 with sash 0.
        /// </summary>
        public static short[] GetMainSashIndexComp(ObservableCollection<Binario> MatrixBinariAnte, short[] posAnte)
        {
            int numAnte = MatrixBinariAnte[0].Ante.Count;
            short[] mainSash = new short[numAnte];

            // se sto prendendo l'indice dello sash in caso di SCORREVOLE va sempre a 0
            // se ho un fisso e uno sbattente il mainSashIndexComp sarà ugule -1
            if (numAnte == 1)
            {
                // A single sash always gets -1.
                mainSash[0] = -1;
            }
            else
            {
                for (int j = 0; j < numAnte; j++)    //j = "BINARIO"
                {
                    if (MatrixBinariAnte[posAnte[j]].Ante[j].IsPrincipal)
                    {
                        mainSash[j] = 1;
                    }
                    else
                    {
                        mainSash[j] = 0;
                    }

                    if (j == 0)
                    {
                        // Each clone's Binario was set to its row during building, so this
                        // compares the tracks the two neighbouring sashes sit on.
                        if (MatrixBinariAnte[posAnte[j]].Ante[j].Binario != MatrixBinariAnte[posAnte[j + 1]].Ante[j + 1].Binario)
                        {
                            mainSash[j] = -1;
                        }
                    }
                    else if (j == (numAnte - 1))
                    {
                        if (MatrixBinariAnte[posAnte[j]].Ante[j].Binario != MatrixBinariAnte[posAnte[j - 1]].Ante[j - 1].Binario)
                        {
                            mainSash[j] = -1;
                        }
                    }
                    else
                    {
                        if (MatrixBinariAnte[posAnte[j]].Ante[j].Binario != MatrixBinariAnte[posAnte[j + 1]].Ante[j + 1].Binario)
                        {
                            if (MatrixBinariAnte[posAnte[j]].Ante[j].Binario != MatrixBinariAnte[posAnte[j - 1]].Ante[j - 1].Binario)
                            {
                                mainSash[j] = -1;
                            }
                        }
                    }
                }//fine ciclo for
            }
            return mainSash;
        }
        //ritorna faclse se le ante non sono adiacenti
        public static bool IsContinuousChain(ObservableCollection<Binario> matrix)
        {
            // The chain breaks when neighbouring sashes sit on tracks more than one apart, so
            // positions {0,2} return false and {0,1,0} return true.
            short[] pos = GetPositionSashOnLines(matrix);

            for (int i = 0; i < pos.Length - 1; i++)
            {
                if (Math.Abs(pos[i] - pos[i + 1]) > 1)
                {
                    return false;
                }
            }
            return true;
        }

        public static bool IsSashFirst(int numAntaSel)
        {
            if (numAntaSel == 0)
            {
                return true;
            }
            return false;
        }

        public static bool IsSashLast(int numAntaSel, int numAnte)
        {
            // The last sash index is numAnte - 1, so with 4 sashes only index 3 matches.
            if (numAntaSel == (numAnte - 1))      //prendo l'arraySashSelected e verifico che l'anta selezionata che si trova sula riga SCORREVOLE non sia alla sxtreme!
            {
                return true;
            }
            return false;
        }    

        public static bool ConditionComplanare(ObservableCollection<Binario> matrix, int binario, int anta)
        {
            int numAnta = anta;
            int numBinario = binario;
            // True when the sash has at least one selected neighbour on its track; the sash's own
            // selection is not checked.
            if (HasAdjacentRight(matrix, numBinario, numAnta) || HasAdjacentLeft(matrix, numBinario, numAnta))
            {
                //se l'anta cliccata è quella dello sash principale(in questo caso la rendo migliore facendo in modo che dalla riga cliccata non viene tolto il flag principale)  E    ha almeno un adiacente
                return true;
            }
            return false;
        }

        /// <summary>
        /// After a change at (binario, anta), checks the left and right neighbours on the same
        /// track. A neighbour that is principal keeps the flag only if it still has a selected
        /// neighbour of its own; a neighbour that is not principal is left alone.
        /// </summary>
        public static ObservableCollection<Binario> CheckConditionMainSash(ObservableCollection<Binario> matrix, int binario, int anta)
        {
            int numAnte = matrix[0].Ante.Count;
            int numBinario = binario;
            int numAnta = anta;
            if (numAnta > 0)
            {
                if (((numAnta - 1) >= 0))
                {
                    if (matrix[numBinario].Ante[numAnta - 1].IsPrincipal)
                    {
                        matrix[numBinario].Ante[numAnta - 1].IsPrincipal = ConditionComplanare( matrix ,numBinario, numAnta - 1);
                    }
                }
                else
                {
                    matrix[numBinario].Ante[numAnta - 1].IsPrincipal = false;
                }
            }
            if (numAnta < (numAnte - 1))
            {
                if (((numAnta + 1) < numAnte))
                {
                    if (matrix[numBinario].Ante[numAnta + 1].IsPrincipal)
                    {
                        matrix[numBinario].Ante[numAnta + 1].IsPrincipal = ConditionComplanare(matrix, numBinario, numAnta + 1);
                    }
                }
                else
                {
                    matrix[numBinario].Ante[numAnta + 1].IsPrincipal = false;
                }
            }

            return matrix;
        }

    }
}
