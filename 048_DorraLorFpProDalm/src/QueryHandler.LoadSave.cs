#region Using directives
using System;
using System.Collections.Generic;
using System.IO;
#endregion

namespace DorraLor.FpPro.Dal_m
{
    /// <summary>
    /// Names, descriptions, production flows, use counts and favourites of the structure (STR)
    /// and block (BLK) files (LOADSAVECS.XML). A file is known by its path relative to the STR or
    /// BLK folder, as the callers write it ("A\x.str", or "\x.str" for a file in the folder
    /// itself).
    /// </summary>
    public static partial class QueryHandler
    {
        #region Structure names

        /// <summary>
        /// Unique name and description of the structure file; false when it has no record.
        /// </summary>
        public static bool dalGetStrName(string fileName, ref string uniqueName, ref string description)
        {
            try
            {
                List<string[]> rows = ReadList(QueryNameConstants.GET_STR_NAME, r => new[] { Str(r, "UniqueName"), Str(r, "Descrizione") }, "@file", fileName);
                if (rows.Count == 0)
                    return false;
                uniqueName = rows[0][0];
                description = rows[0][1];
                return true;
            }
            catch (Exception ex) { throw new Exception("dalGetStrName - " + ex.Message); }
        }

        /// <summary>
        /// Production flow code of the structure file; false when it has no record.
        /// </summary>
        public static bool dalGetStrFlussoProduttivo(string fileName, ref string flussoProduttivo)
        {
            try
            {
                List<string> rows = ReadList(QueryNameConstants.GET_STR_NAME, r => Str(r, "FlussoProduttivo"), "@file", fileName);
                if (rows.Count == 0)
                    return false;
                flussoProduttivo = rows[0];
                return true;
            }
            catch (Exception ex) { throw new Exception("dalGetStrFlussoProduttivo - " + ex.Message); }
        }

        public static int dalInsStrNames(string fileName, string uniqueName, string description, string flussoProduttivo)
        {
            try
            {
                return ExecuteNonQuery(QueryNameConstants.INSERT_STR_NAMES, "@file", fileName, "@unique", uniqueName ?? string.Empty,
                                       "@descr", description ?? string.Empty, "@flow", flussoProduttivo ?? string.Empty);
            }
            catch (Exception ex) { throw new Exception("dalInsStrNames - " + ex.Message); }
        }

        /// <summary>
        /// Moves the record of sourceFile to destFile with the values given.
        /// </summary>
        public static int dalUpdStrNames(string sourceFile, string destFile, string uniqueName, string description, string flussoProduttivo)
        {
            try
            {
                return ExecuteNonQuery(QueryNameConstants.UPDATE_STR_NAMES, "@dest", destFile, "@unique", uniqueName ?? string.Empty,
                                       "@descr", description ?? string.Empty, "@flow", flussoProduttivo ?? string.Empty, "@file", sourceFile);
            }
            catch (Exception ex) { throw new Exception("dalUpdStrNames - " + ex.Message); }
        }

        public static int dalDelStrNames(string fileName)
        {
            try { return ExecuteNonQuery(QueryNameConstants.DEL_STR_NAMES, "@file", fileName); }
            catch (Exception ex) { throw new Exception("dalDelStrNames - " + ex.Message); }
        }

        #endregion

        #region Block names

        /// <summary>
        /// Group, level codes, block type and metadata of the block file; false when it has no
        /// record, and the ref values are then left as they were.
        /// </summary>
        public static bool dalGetBlkName(string fileName, ref string blkGroup, ref long codiceLiv1, ref int codiceLiv2,
                                         ref long codiceLiv3, ref int codiceBlockType, ref string metaData)
        {
            try
            {
                List<object[]> rows = ReadList(QueryNameConstants.GET_BLK_NAME, r => new object[]
                {
                    Str(r, "BlkGroup"), Long(r, "CodiceLiv1"), Int(r, "CodiceLiv2"), Long(r, "CodiceLiv3"), Int(r, "CodiceBlockType"), Str(r, "MetaData")
                }, "@file", fileName);
                if (rows.Count == 0)
                    return false;
                blkGroup = (string)rows[0][0];
                codiceLiv1 = (long)rows[0][1];
                codiceLiv2 = (int)rows[0][2];
                codiceLiv3 = (long)rows[0][3];
                codiceBlockType = (int)rows[0][4];
                metaData = (string)rows[0][5];
                return true;
            }
            catch (Exception ex) { throw new Exception("dalGetBlkName - " + ex.Message); }
        }

        public static int dalInsBlkNames(string fileName, string blkGroup, long codiceLiv1, int codiceLiv2, long codiceLiv3,
                                         int codiceBlockType, string metaData)
        {
            try
            {
                return ExecuteNonQuery(QueryNameConstants.INSERT_BLK_NAMES, "@file", fileName, "@group", blkGroup ?? string.Empty,
                                       "@liv1", codiceLiv1, "@liv2", codiceLiv2, "@liv3", codiceLiv3, "@type", codiceBlockType,
                                       "@meta", metaData ?? string.Empty);
            }
            catch (Exception ex) { throw new Exception("dalInsBlkNames - " + ex.Message); }
        }

        /// <summary>
        /// Moves the record of sourceFile to destFile with the values given.
        /// </summary>
        public static int dalUpdBlkNames(string sourceFile, string destFile, string blkGroup, long codiceLiv1, int codiceLiv2,
                                         long codiceLiv3, int codiceBlockType, string metaData)
        {
            try
            {
                return ExecuteNonQuery(QueryNameConstants.UPDATE_BLK_NAMES, "@dest", destFile, "@group", blkGroup ?? string.Empty,
                                       "@liv1", codiceLiv1, "@liv2", codiceLiv2, "@liv3", codiceLiv3, "@type", codiceBlockType,
                                       "@meta", metaData ?? string.Empty, "@file", sourceFile);
            }
            catch (Exception ex) { throw new Exception("dalUpdBlkNames - " + ex.Message); }
        }

        public static int dalDelBlkNames(string fileName)
        {
            try { return ExecuteNonQuery(QueryNameConstants.DEL_BLK_NAMES, "@file", fileName); }
            catch (Exception ex) { throw new Exception("dalDelBlkNames - " + ex.Message); }
        }

        /// <summary>
        /// Names and codes of the block types, in code order.
        /// </summary>
        public static void dalGetTipiBlocchiProfili(out string[] blocchi, out long[] codiciBlocchi)
        {
            try
            {
                List<object[]> rows = ReadList(QueryNameConstants.GET_TIPI_BLOCCHI_PROFILI, r => new object[] { Str(r, "Descrizione"), Long(r, "Codice") });
                blocchi = new string[rows.Count];
                codiciBlocchi = new long[rows.Count];
                for (int i = 0; i < rows.Count; i++)
                {
                    blocchi[i] = (string)rows[i][0];
                    codiciBlocchi[i] = (long)rows[i][1];
                }
            }
            catch (Exception ex) { throw new Exception("dalGetTipiBlocchiProfili - " + ex.Message); }
        }

        #endregion

        #region Production flows and locks

        /// <summary>
        /// Production flows as (code, description); a code or description that is not empty
        /// keeps only the flows that have it.
        /// </summary>
        public static List<Tuple<string, string>> dalGetFlussoProduttivo(string codice, string descrizione)
        {
            try
            {
                List<Tuple<string, string>> list = ReadList(QueryNameConstants.GET_FLUSSO_PRODUTTIVO, r => Tuple.Create(Str(r, "Codice"), Str(r, "Descrizione")));
                if (!string.IsNullOrEmpty(codice))
                    list = list.FindAll(x => x.Item1 == codice);
                if (!string.IsNullOrEmpty(descrizione))
                    list = list.FindAll(x => x.Item2 == descrizione);
                return list;
            }
            catch (Exception ex) { throw new Exception("dalGetFlussoProduttivo - " + ex.Message); }
        }

        /// <summary>
        /// True when the structure folder, or a folder above it, is a locked group.
        /// </summary>
        public static bool dalGetStrRootLK(string namePath)
        {
            try { return IsUnderLockedRoot(QueryNameConstants.GET_STR_ROOT_LK, namePath); }
            catch (Exception ex) { throw new Exception("dalGetStrRootLK - " + ex.Message); }
        }

        /// <summary>
        /// True when the block folder, or a folder above it, is a locked group.
        /// </summary>
        public static bool dalGetBlkRootLK(string namePath)
        {
            try { return IsUnderLockedRoot(QueryNameConstants.GET_BLK_ROOT_LK, namePath); }
            catch (Exception ex) { throw new Exception("dalGetBlkRootLK - " + ex.Message); }
        }

        private static bool IsUnderLockedRoot(string queryName, string namePath)
        {
            string path = (namePath ?? string.Empty).Trim('\\');
            foreach (string root in ReadList(queryName, r => Str(r, "Percorso").Trim('\\')))
            {
                if (root != "" && (string.Equals(path, root, StringComparison.OrdinalIgnoreCase) ||
                                   path.StartsWith(root + "\\", StringComparison.OrdinalIgnoreCase)))
                    return true;
            }
            return false;
        }

        #endregion

        #region Use counts and favourites

        /// <summary>
        /// Use count of the file; -1 when it has no record.
        /// </summary>
        public static long dalGetStrBlkUsesNumber(string fileName, bool isBlock)
        {
            try
            {
                List<long> rows = ReadList(isBlock ? QueryNameConstants.GET_BLK_USES_NUMBER : QueryNameConstants.GET_STR_USES_NUMBER,
                                           r => Long(r, "UsesNumber"), "@file", fileName);
                return rows.Count > 0 ? rows[0] : -1;
            }
            catch (Exception ex) { throw new Exception("dalGetStrBlkUsesNumber - " + ex.Message); }
        }

        public static bool dalUpdStrBlkUsesNumber(string fileName, bool isBlock, long usesNumber)
        {
            try
            {
                return ExecuteNonQuery(isBlock ? QueryNameConstants.UPDATE_BLK_USES_NUMBER : QueryNameConstants.UPDATE_STR_USES_NUMBER,
                                       "@uses", usesNumber, "@file", fileName) > 0;
            }
            catch (Exception ex) { throw new Exception("dalUpdStrBlkUsesNumber - " + ex.Message); }
        }

        /// <summary>
        /// The maxNumElements files used most, most used first; files never used are left out,
        /// and with checkExistence so are those no longer under rootPath.
        /// </summary>
        public static List<string> dalGetStrBlkMostCommon(bool isBlock, int maxNumElements, string rootPath, bool checkExistence)
        {
            try
            {
                List<string> list = new List<string>();
                foreach (string fileName in ReadList(isBlock ? QueryNameConstants.GET_BLK_MOST_COMMON : QueryNameConstants.GET_STR_MOST_COMMON,
                                                     r => Str(r, "NomeFile")))
                {
                    if (list.Count >= maxNumElements)
                        break;
                    if (checkExistence && !FileExists(rootPath, fileName))
                        continue;
                    list.Add(fileName);
                }
                return list;
            }
            catch (Exception ex) { throw new Exception("dalGetStrBlkMostCommon - " + ex.Message); }
        }

        /// <summary>
        /// Favourite files directly inside the folder relativePath (written with a trailing
        /// backslash, "A\" or "\" for the root).
        /// </summary>
        public static List<string> dalGetStrBlkFavoriteList(string relativePath, bool isBlock, string rootPath, bool checkExistence)
        {
            try
            {
                return dalGetStrBlkFavoriteList(isBlock, checkExistence, rootPath).FindAll(x =>
                    x.StartsWith(relativePath, StringComparison.OrdinalIgnoreCase) && x.IndexOf('\\', relativePath.Length) < 0);
            }
            catch (Exception ex) { throw new Exception("dalGetStrBlkFavoriteList - " + ex.Message); }
        }

        /// <summary>
        /// Every favourite file; with checkExistence only those still under rootPath.
        /// </summary>
        public static List<string> dalGetStrBlkFavoriteList(bool isBlock, bool checkExistence, string rootPath)
        {
            try
            {
                List<string> list = ReadList(isBlock ? QueryNameConstants.GET_BLK_FAVORITES : QueryNameConstants.GET_STR_FAVORITES,
                                             r => Str(r, "NomeFile"));
                if (checkExistence)
                    list = list.FindAll(x => FileExists(rootPath, x));
                return list;
            }
            catch (Exception ex) { throw new Exception("dalGetStrBlkFavoriteList - " + ex.Message); }
        }

        /// <summary>
        /// Favourite flag of the file (1 favourite, 0 not); -1 when it has no record or, with
        /// checkExistence, when the file is no longer under rootPath.
        /// </summary>
        public static int dalGetStrBlkFavoriteFromFilename(string fileName, string rootPath, bool isBlock, bool checkExistence)
        {
            try
            {
                if (checkExistence && !FileExists(rootPath, fileName))
                    return -1;
                List<int> rows = ReadList(isBlock ? QueryNameConstants.GET_BLK_FAVORITE : QueryNameConstants.GET_STR_FAVORITE,
                                          r => Int(r, "Favorite"), "@file", fileName);
                return rows.Count > 0 ? rows[0] : -1;
            }
            catch (Exception ex) { throw new Exception("dalGetStrBlkFavoriteFromFilename - " + ex.Message); }
        }

        public static bool dalUpdFavoriteStrBlk(string fileName, bool isBlock, int favorite)
        {
            try
            {
                return ExecuteNonQuery(isBlock ? QueryNameConstants.UPDATE_BLK_FAVORITE : QueryNameConstants.UPDATE_STR_FAVORITE,
                                       "@favorite", favorite, "@file", fileName) > 0;
            }
            catch (Exception ex) { throw new Exception("dalUpdFavoriteStrBlk - " + ex.Message); }
        }

        private static bool FileExists(string rootPath, string fileName)
        {
            string path = (rootPath ?? string.Empty).TrimEnd('\\') + "\\" + fileName.TrimStart('\\');
            return File.Exists(path.Replace('\\', Path.DirectorySeparatorChar));
        }

        #endregion
    }
}
