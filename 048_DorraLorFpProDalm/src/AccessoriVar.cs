/*
 * Plain field holder with no constructor and no behavior: the string fields start null, while
 * nozero, noedit and predefinito start at 0.
 */
#region Using directives

using DorraLor.FpPro.Dal_m;

#endregion


namespace DorraLor.FpPro.Dal_m
{
    public class AccessoriVar
    {


        #region Public Attributes

        public string nome;

        public string descrizione;

        public int nozero = 0;

        public int noedit = 0;

        public string valore;

        public int predefinito = 0;

        public string variabile_standard_eq;

        #endregion
    }
}
