/*
 * Reads and replaces the stored graphic contacts of one contact type, converting between the data
 * layer's ContattiGP records and PelmeDexModel items that carry only Serie, Dx and Dy. The read
 * methods pick the connection and initialise QueryHandler before querying, and keep their last
 * result in a field exposed by a property. SetContattiGP swaps the whole set for a type and writes
 * the earlier rows back when an insert fails.
 */
using System;
using System.Collections.Generic;

using DorraLor.FpPro.Dal_m;
using DorraLor.Core.FPPro;

using FppArchivi.Model.PelmeDex;
using FppLogManager;


namespace FppArchivi.BO.PelmeDex
{
    /// <summary>
    /// Classe per la memorizzazione dei contatti grafici nel database
    /// </summary>
    /// 
    public class FppBOContactGP
    {
        /// <summary>
        /// Replaced by a new list on each GetContattiGPAll call, so ListContattiGP shows that
        /// call's result and is null before the first one.
        /// </summary>
        List<PelmeDexModel> _listContattiGP;
    
        public List<PelmeDexModel> ListContattiGP { get { return _listContattiGP; } }

        /// <summary>
        /// Elimina i contatti grafici del tipo passato come parametro e inserisce quelli della lista
        /// </summary>
        /// <returns>Ritorna l'esito dell'ultimo inserimento oppure -1 in caso di errore</returns>
        /// 
        public int SetContattiGP(List<PelmeDexModel> ListContactGP, int TipoContatto)
        {
            // Stays -1 for an empty list: every contact of the type is still deleted but no insert
            // runs. Otherwise it ends as the value of the last insert.
            int _result = -1;
            List<QueryHandler.ContattiGP> _previousContacts = null;
            bool _deleted = false;

            try
            {
                // Every contact of this type is deleted before the inserts. If an insert then
                // fails, the contacts stored before the call are written back.
                _previousContacts = QueryHandler.GetContactGPAll(TipoContatto);
                QueryHandler.DelContactGPForType(TipoContatto);
                // Set only after the delete returns, so a failure while reading or deleting skips
                // the restore.
                _deleted = true;
                // A null list throws here after the delete; the catch below then restores the
                // earlier contacts.
                for (int i = 0; i < ListContactGP.Count; i++)
                {
                    // Glass thickness is written as 0 for every contact; only series, Dx and Dy
                    // come from the model.
                    _result = QueryHandler.InsContactGP(new QueryHandler.ContattiGP() { Dx = ListContactGP[i].Dx, Dy = ListContactGP[i].Dy, SpessoreVetro = 0, SerieProf = ListContactGP[i].Serie, TipoContatto = TipoContatto });
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteLogException("(PelmeDex.BO) SetContattiGP - " + ex.Message);
                _result = -1;
                if (_deleted)
                    RestoreContattiGP(TipoContatto, _previousContacts);
            }
            return _result;
        }

        /// <summary>
        /// Deletes the type again first so rows inserted before the failure are not kept beside the
        /// restored ones; a failure here is only logged, and the caller still gets -1.
        /// </summary>
        private static void RestoreContattiGP(int TipoContatto, List<QueryHandler.ContattiGP> previousContacts)
        {
            try
            {
                QueryHandler.DelContactGPForType(TipoContatto);
                foreach (QueryHandler.ContattiGP item in previousContacts)
                    QueryHandler.InsContactGP(item);
            }
            catch (Exception ex)
            {
                LogManager.WriteLogException("(PelmeDex.BO) SetContattiGP restore - " + ex.Message);
            }
        }

        /// <summary>
        /// Restituisce tutti i contatti grafici del tipo passato come parametro
        /// </summary>
        /// <returns>Lista dei contatti grafici</returns>
        /// 
        public List<PelmeDexModel> GetContattiGPAll(int TipoContatto)
        {
            _listContattiGP = new List<PelmeDexModel>();
            try
            {
                // Chooses the MySQL connection string when the configured database type is MySQL,
                // otherwise the default one, and initialises QueryHandler with it before querying.
                string _connectionStringDb = FPPDbConnIni.FPPro.ConnectionString;
                if (FPProIni.System.DbType == (int)ConfigHelper.DBType.DB_MYSQL)
                    _connectionStringDb = FPPDbConnIni.FPProMySql.ConnectionString;
                QueryHandler.InitQueryHandler(_connectionStringDb, FPProIni.System.MdbPath, FPProIni.System.DbType, FPProIni.System.SQLPath);
                List<QueryHandler.ContattiGP> queryContattiGP = QueryHandler.GetContactGPAll(TipoContatto);
                for (int i = 0; i < queryContattiGP.Count; i++)
                {
                    // Only series and offsets are copied; the record's thickness and type are
                    // dropped.
                    PelmeDexModel item = new PelmeDexModel();
                    item.Serie = queryContattiGP[i].SerieProf;
                    item.Dx = queryContattiGP[i].Dx;
                    item.Dy = queryContattiGP[i].Dy;
                    _listContattiGP.Add(item);
                }
            }
            catch (Exception ex)
            {
                // The list built so far is returned, empty if the query itself failed.
                LogManager.WriteLogException("(PelmeDex.BO) GetContattiGPAll - " + ex.Message);
            }
            return _listContattiGP;
        }

        PelmeDexModel _ContattoGP;
        public PelmeDexModel ContattoGP { get { return _ContattoGP; } }

        /// <summary>
        /// Restituisce il contatto grafico della serie profilo e del tipo passati come parametri
        /// </summary>
        /// <returns>Contatto grafico</returns>
        /// 
        public PelmeDexModel GetContattoGP(string SerieProf, int TipoContatto)
        {
            // Created before the query so a failure still returns a non-null, unfilled model,
            // which ContattoGP then exposes.
            _ContattoGP = new PelmeDexModel();
            try
            {
                string _connectionStringDb = FPPDbConnIni.FPPro.ConnectionString;
                if (FPProIni.System.DbType == (int)ConfigHelper.DBType.DB_MYSQL)
                    _connectionStringDb = FPPDbConnIni.FPProMySql.ConnectionString;
                QueryHandler.InitQueryHandler(_connectionStringDb, FPProIni.System.MdbPath, FPProIni.System.DbType, FPProIni.System.SQLPath);

                QueryHandler.ContattiGP queryContattoGP = QueryHandler.GetContactGP(SerieProf, TipoContatto);

                _ContattoGP.Serie = queryContattoGP.SerieProf;
                _ContattoGP.Dx = queryContattoGP.Dx;
                _ContattoGP.Dy = queryContattoGP.Dy;
            }
            catch (Exception ex)
            {
                LogManager.WriteLogException("(PelmeDex.BO) GetContattoGP - " + ex.Message);
            }
            return _ContattoGP;
        }

    }
}
