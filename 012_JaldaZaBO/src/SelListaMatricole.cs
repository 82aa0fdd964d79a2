/*
 * Reads and edits the serial numbers stored for a job's structures and exposes them as
 * MatricoleModel items for a list. ListaMatricole initialises QueryHandler before it queries. The
 * update, delete, insert and GetIdStruct wrappers do not, so they depend on an earlier
 * initialisation. Every method logs and swallows exceptions, so callers get no error signal.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using DorraLor.FpPro.Dal_m;
using DorraLor.Core.FPPro;
using JaldaZa.Model;
using FppLogManager;

namespace JaldaZa.BO
{
    public static class SelListaMatricole
    {
        /// <summary>
        /// Each dictionary key becomes Valore and its value becomes Id, so the list holds one item
        /// per distinct value, and each item starts with IsEditing false. On an exception the
        /// collection is returned with whatever was added before the failure, possibly nothing.
        /// </summary>
        public static ObservableCollection<MatricoleModel> ListaMatricole(string NomeCommessa, string ListLabel)
        {
            ObservableCollection<MatricoleModel> ListaMatricole = new ObservableCollection<MatricoleModel>();
            try
            {
                string connString = FPPDbConnIni.FPPro.ConnectionString;
                if (FPProIni.System.DbType == 1)
                {
                    connString = FPPDbConnIni.FPProMySql.ConnectionString;
                }
                QueryHandler.InitQueryHandler(connString, FPProIni.System.MdbPath, FPProIni.System.DbType, FPProIni.System.SQLPath);
                
                List<GetJobCeInfoObj> MatricoleObj = new List<GetJobCeInfoObj>();
                Dictionary<string, string> dic = QueryHandler.GetIdMatMobCe(NomeCommessa, ListLabel);
                foreach (string val in dic.Keys)
                {
                    MatricoleModel matricola = new MatricoleModel();
                    matricola.Valore = val;
                    matricola.Id = dic[val];
                    matricola.IsEditing = false;
                    ListaMatricole.Add(matricola);
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteLogException("(JaldaZa.BO) ListaMatricole - EXCEPTION: " + ex.Message);
            }
            return ListaMatricole;
        }

        /// <summary>
        /// Failures are only logged, so the caller cannot tell whether the row changed.
        /// </summary>
        public static void UpdateMatricola(string value, string idMatricola)
        {
            try
            {
                QueryHandler.UpdateMatrMobCE(value, idMatricola);
            }
            catch (Exception ex)
            {
                LogManager.WriteLogException("(JaldaZa.BO) UpdateMatricola - EXCEPTION: " + ex.Message);
            }
        }

        /// <summary>
        /// As with the update, a failed delete is only logged and the caller is not told.
        /// </summary>
        public static void DeleteMatricola(string idMatricola)
        {
            try
            {
                QueryHandler.DelMatrMobCE(idMatricola);
            }
            catch (Exception ex)
            {
                LogManager.WriteLogException("(JaldaZa.BO) DeleteMatricola - EXCEPTION: " + ex.Message);
            }
        }

        public static void InsertMatricola(string idStruct, string matricola)
        {
            try
            {
                QueryHandler.InsertMatrMobCE(idStruct, matricola);
            }
            catch (Exception ex)
            {
                LogManager.WriteLogException("(JaldaZa.BO) InsertMatricola - EXCEPTION: " + ex.Message);
            }
        }

        /// <summary>
        /// Returns an empty string when the lookup throws, which cannot be told apart from an empty
        /// result.
        /// </summary>
        public static string GetIdStruct(string jobName, string label)
        {
            string idstruct = string.Empty;
            try
            {
                idstruct = QueryHandler.GetIdStruct(jobName, label);
            }
            catch (Exception ex)
            {
                LogManager.WriteLogException("(JaldaZa.BO) GetIdStruct - EXCEPTION: " + ex.Message);
            }
            return idstruct;
        }
    }
}
