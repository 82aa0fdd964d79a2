#region Using directives
using System;
using System.Collections.Generic;
using DorraLor.FpPro.Dal_m.BL;
#endregion

namespace DorraLor.FpPro.Dal_m
{
    /// <summary>
    /// Accessory variables, profiles, compounds and their components, stock codes
    /// (ACCESSORICS.XML) and the print classes (PRINTERCS.XML).
    /// </summary>
    public static partial class QueryHandler
    {
        #region Variables and accessories

        /// <summary>
        /// Values of the accessory variable nome of the given type (0 the standard ones).
        /// </summary>
        public static List<AccessoriVar> dalGetVar(string nome, int tipo)
        {
            try
            {
                return ReadList(QueryNameConstants.GET_VAR, r => new AccessoriVar
                {
                    nome = Str(r, "Nome"),
                    descrizione = Str(r, "Descrizione"),
                    nozero = Int(r, "NoZero"),
                    noedit = Int(r, "NoEdit"),
                    valore = Str(r, "Valore"),
                    predefinito = Int(r, "Predefinito"),
                    variabile_standard_eq = Str(r, "VariabileStandardEq")
                }, "@nome", nome, "@tipo", tipo);
            }
            catch (Exception ex) { throw new Exception("dalGetVar - " + ex.Message); }
        }

        /// <summary>
        /// Accessories that are silicones, with their rounding.
        /// </summary>
        public static List<GruppiStampa.ACCDATA> GetAllAccSilicon()
        {
            try
            {
                return ReadList(QueryNameConstants.GET_ACC_SILICONE, r => new GruppiStampa.ACCDATA
                {
                    marca = Str(r, "Marca"),
                    serie = Str(r, "Serie"),
                    codice = Str(r, "Codice"),
                    arrotonda = Int(r, "Arrotonda")
                });
            }
            catch (Exception ex) { throw new Exception("GetAllAccSilicon - " + ex.Message); }
        }

        #endregion

        #region Profiles

        /// <summary>
        /// Names of the profile series.
        /// </summary>
        public static List<string> GetSerieProfile()
        {
            try { return ReadList(QueryNameConstants.GET_SERIE_TYPE_PROF, r => Str(r, "Serie")); }
            catch (Exception ex) { throw new Exception("GetSerieProfile - " + ex.Message); }
        }

        public static string GetProfileDescr(string serie, string code)
        {
            try { return ScalarString(QueryNameConstants.GET_PROFILE_DESCR, "@serie", serie, "@code", code); }
            catch (Exception ex) { throw new Exception("GetProfileDescr - " + ex.Message); }
        }

        /// <summary>
        /// Profile code to description, for every profile; a code in several series keeps the
        /// first description read.
        /// </summary>
        public static Dictionary<string, string> dalGetDescrCodeProfileList()
        {
            try
            {
                Dictionary<string, string> dict = new Dictionary<string, string>();
                foreach (string[] row in ReadList(QueryNameConstants.GET_DESCR_CODE_PROFILE_LIST, r => new[] { Str(r, "Codice"), Str(r, "Descr") }))
                {
                    if (!dict.ContainsKey(row[0]))
                        dict.Add(row[0], row[1]);
                }
                return dict;
            }
            catch (Exception ex) { throw new Exception("dalGetDescrCodeProfileList - " + ex.Message); }
        }

        /// <summary>
        /// Stock code of the bar: first the one of the colours by name and the bar length, then
        /// the one of the colours by colour code, then the one of the profile alone; "" when
        /// none is stored.
        /// </summary>
        public static string GetStockCodeProf(string serie, string code, string extName, string intName, string extColor, string intColor, double barLength)
        {
            try
            {
                string stockCode = ScalarString(QueryNameConstants.GET_STOCK_CODE_PROF0, "@serie", serie, "@code", code,
                                                "@ext", extName ?? string.Empty, "@int", intName ?? string.Empty, "@length", barLength);
                if (stockCode == "")
                    stockCode = ScalarString(QueryNameConstants.GET_STOCK_CODE_PROF1, "@serie", serie, "@code", code,
                                             "@ext", extColor ?? string.Empty, "@int", intColor ?? string.Empty);
                if (stockCode == "")
                    stockCode = ScalarString(QueryNameConstants.GET_STOCK_CODE_PROF2, "@serie", serie, "@code", code);
                return stockCode;
            }
            catch (Exception ex) { throw new Exception("GetStockCodeProf - " + ex.Message); }
        }

        #endregion

        #region Compounds

        /// <summary>
        /// Ids of the components of the profile (a compound); empty for a simple profile.
        /// </summary>
        public static List<string> GetAllComponents(string serie, string code)
        {
            try { return ReadList(QueryNameConstants.GET_ALL_COMPONENTS, r => Str(r, "ComponenteId"), "@serie", serie, "@code", code); }
            catch (Exception ex) { throw new Exception("GetAllComponents - " + ex.Message); }
        }

        /// <summary>
        /// Separa flag of the profile when it is a compound (0 or more); -1 when it has no
        /// components or is not in the archive.
        /// </summary>
        public static int GetAllComponentsFlag(string serie, string code)
        {
            try { return ScalarInt(QueryNameConstants.GET_ALL_COMPONENTS_FLAG, -1, "@serie", serie, "@code", code); }
            catch (Exception ex) { throw new Exception("GetAllComponentsFlag - " + ex.Message); }
        }

        /// <summary>
        /// Series, code and description ({serie, code, descr}) of the element with this id in
        /// the archive of the type given; three empty strings when there is none.
        /// </summary>
        public static string[] GetSerieCodeDescrFromIdAndType(string id, DalSerieType type)
        {
            try
            {
                string queryName;
                switch (type)
                {
                    case DalSerieType.FPPDAL_PANEL:
                        queryName = QueryNameConstants.GET_SERIE_CODE_DESCR_FROM_PANEL;
                        break;
                    case DalSerieType.FPPDAL_GLASS:
                        queryName = QueryNameConstants.GET_SERIE_CODE_DESCR_FROM_GLASS;
                        break;
                    default:
                        queryName = QueryNameConstants.GET_SERIE_CODE_DESCR_FROM_PROFILI;
                        break;
                }
                List<string[]> rows = ReadList(queryName, r => new[] { Str(r, "Serie"), Str(r, "Codice"), Str(r, "Descr") }, "@id", ToId(id));
                return rows.Count > 0 ? rows[0] : new[] { string.Empty, string.Empty, string.Empty };
            }
            catch (Exception ex) { throw new Exception("GetSerieCodeDescrFromIdAndType - " + ex.Message); }
        }

        /// <summary>
        /// Components of the compound profile, with the compound as father.
        /// </summary>
        public static List<Componenti> FindComponents(string serie, string code)
        {
            try
            {
                return ReadList(QueryNameConstants.GET_PROFILE_COMPONENTS, r => new Componenti
                {
                    profSerie = Str(r, "Serie"),
                    profCode = Str(r, "Codice"),
                    profFatherSerie = serie,
                    profFatherCode = code,
                    profType = (DalSerieType)Int(r, "Tipo")
                }, "@serie", serie, "@code", code);
            }
            catch (Exception ex) { throw new Exception("FindComponents - " + ex.Message); }
        }

        /// <summary>
        /// Before the records of a profile are read: each component of the profile is listed in
        /// Composti.listCompound as "componentSerie|componentCode|serie|code", and a compound
        /// that is not separated into its components (Separa 0) goes to
        /// Composti.listFakeCompound as "serie|code".
        /// </summary>
        public static void CheckComponents(string serie, string code)
        {
            try
            {
                foreach (Componenti comp in FindComponents(serie, code))
                {
                    string entry = comp.profSerie + "|" + comp.profCode + "|" + serie + "|" + code;
                    if (!Composti.listCompound.Contains(entry))
                        Composti.listCompound.Add(entry);
                }
                if (GetAllComponentsFlag(serie, code) == 0 && !Composti.listFakeCompound.Contains(serie + "|" + code))
                    Composti.listFakeCompound.Add(serie + "|" + code);
            }
            catch (Exception ex) { throw new Exception("CheckComponents - " + ex.Message); }
        }

        /// <summary>
        /// A compound is written as its component profile serie/code: returns the id of that
        /// profile, and lists it in Composti.listJumpCompound so that its own record is not
        /// expanded again; -1 when the profile is not in the archive.
        /// </summary>
        public static int ReplaceProfile(string serie, string code)
        {
            try
            {
                int id = ScalarInt(QueryNameConstants.GET_REPLACE_PROFILE, -1, "@serie", serie, "@code", code);
                if (id >= 0)
                    Composti.listJumpCompound.Add(serie + "|" + code);
                return id;
            }
            catch (Exception ex) { throw new Exception("ReplaceProfile - " + ex.Message); }
        }

        #endregion

        #region Print classes

        /// <summary>
        /// Every print class, with the number of elements assigned to it and whether it is
        /// printed.
        /// </summary>
        public static List<GruppiStampaInfo> GetAllPrintableClass()
        {
            try
            {
                return ReadList(QueryNameConstants.GET_ALL_PRINTABLE_CLASSES, r => new GruppiStampaInfo(
                    Int(r, "pkId"), Str(r, "Nome"), Int(r, "Conta"), Str(r, "GuidCode"), Bool(r, "Stampabile")));
            }
            catch (Exception ex) { throw new Exception("GetAllPrintableClass - " + ex.Message); }
        }

        /// <summary>
        /// Stores the printable flag of each class given; returns the rows changed.
        /// </summary>
        public static int UpdateClasses(List<GruppiStampaInfo> lstGruppiStampaInfo)
        {
            try
            {
                int rows = 0;
                foreach (GruppiStampaInfo info in lstGruppiStampaInfo)
                    rows += ExecuteNonQuery(QueryNameConstants.UPDATE_ALL_PRINTABLE_CLASSES, "@printable", info.IsPrintable ? 1 : 0, "@id", info.PkId);
                return rows;
            }
            catch (Exception ex) { throw new Exception("UpdateClasses - " + ex.Message); }
        }

        #endregion
    }
}
