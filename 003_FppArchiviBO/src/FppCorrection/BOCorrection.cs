using System;
using System.Collections.Generic;
using BrareRel;
using FppLogManager;
using DorraLor.FpPro.Dal_m;
using DorraLor.Core.FPPro;
using System.Data.OleDb;

namespace FppArchivi.BO.FppCorrection
{
    /// <summary>
    /// Every method reads the database type and connection string from configuration on each call,
    /// so a configuration change takes effect on the next call without rebuilding this object.
    /// </summary>
    public class BOCorrection
    {
        /// <summary>
        /// Metodo che restituisce tutte le serie profilo
        /// </summary>
        /// <returns>Collezione di SerieProfilo</returns>
        public ICollection<SerieProfilo> GetAllSerieProfilo()
        {
            // Starts as an empty list so a caller gets an empty collection, never null, when the
            // query throws.
            ICollection<SerieProfilo> lista = new List<SerieProfilo>();
            try
            {
                string _connectionStringDb = FPPDbConnIni.FPPro.ConnectionString;
                // DbType 1 selects the MySQL connection string; any other value keeps the Access
                // one.
                if (FPProIni.System.DbType == (int)ConfigHelper.DBType.DB_MYSQL)
                    _connectionStringDb = FPPDbConnIni.FPProMySql.ConnectionString;
                // QueryHandler is static and holds shared state, so it is initialised again before
                // every query to make sure it points at the currently configured database.
                QueryHandler.InitQueryHandler(_connectionStringDb, FPProIni.System.MdbPath, FPProIni.System.DbType, FPProIni.System.SQLPath);

                lista = QueryHandler.GetAllSerieProfile();
            }
            catch (Exception ex)
            {
                // Errors are only logged; the caller cannot tell a failed read from an empty
                // archive.
                LogManager.WriteLogException("(FppCorrection.BO) GetAllSerieProfilo - " + ex.Message);
            }
            return lista;
        }

        /// <summary>
        /// Metodo che restituisce una serie profilo in base al parametro passato
        /// </summary>
        /// <param name="codSerie">Codice della serie da cercare</param>
        /// <returns>Serie profilo</returns>
        public SerieProfilo GetSerieProfiloById(string codSerie)
        {
            // Stays null when the code is null or empty, when nothing is found, or when the query
            // throws.
            SerieProfilo serieProfilo = null;
            // A null or empty code skips the database entirely, without logging anything.
            if(!string.IsNullOrEmpty(codSerie))
            {
                try
                {
                    string _connectionStringDb = FPPDbConnIni.FPPro.ConnectionString;
                    if (FPProIni.System.DbType == (int)ConfigHelper.DBType.DB_MYSQL)
                        _connectionStringDb = FPPDbConnIni.FPProMySql.ConnectionString;
                    QueryHandler.InitQueryHandler(_connectionStringDb, FPProIni.System.MdbPath, FPProIni.System.DbType, FPProIni.System.SQLPath);

                    serieProfilo = QueryHandler.GetSerieProfileById(codSerie);
                }
                catch (Exception ex)
                {
                    LogManager.WriteLogException("(FppCorrection.BO) GetSerieProfiloById - " + ex.Message);
                }
            }
            return serieProfilo;
        }

        /// <summary>
        /// Metodo che restituisce la lista dei profili assegnati a una serie
        /// </summary>
        /// <param name="idSerie">Id della serie da considerare per la ricerca dei profili</param>
        /// <param name="type">Tipo di profili da restituire</param>
        /// <returns>Collezione di profili</returns>
        public ICollection<Profilo> GetAssignedProfile(int idSerie, ElementType type)
        {
            // An empty list is returned both when the series has no profiles of this type and when
            // the query fails.
            ICollection<Profilo> listaProfili = new List<Profilo>();
            try
            {
                string _connectionStringDb = FPPDbConnIni.FPPro.ConnectionString;
                if (FPProIni.System.DbType == (int)ConfigHelper.DBType.DB_MYSQL)
                    _connectionStringDb = FPPDbConnIni.FPProMySql.ConnectionString;
                QueryHandler.InitQueryHandler(_connectionStringDb, FPProIni.System.MdbPath, FPProIni.System.DbType, FPProIni.System.SQLPath);

                listaProfili = QueryHandler.GetAssignedProfile(idSerie, type);
            }
            catch (Exception ex)
            {
                LogManager.WriteLogException("(FppCorrection.BO) GetAssignedProfile - " + ex.Message);
            }
            return listaProfili;
        }

        /// <summary>
        /// Metodo che chiama lo strores per la modifica della correzione della serie passata nel parametro
        /// </summary>
        /// <param name="updSerieProfilo">Serie profilo da modificare</param>
        /// <returns>Numero di record aggiornati (se -1 si è verificato un errore)</returns>
        public int UpdateCorrezioneSerie(SerieProfilo updSerieProfilo)
        {
            // -1 marks both a null argument and a failed update; any other value is the count
            // returned by the update.
            int result = -1;

            if (updSerieProfilo != null)
            {
                string _connectionStringDb = FPPDbConnIni.FPPro.ConnectionString;
                if (FPProIni.System.DbType == (int)ConfigHelper.DBType.DB_MYSQL)
                    _connectionStringDb = FPPDbConnIni.FPProMySql.ConnectionString;

                // Initialisation sits outside the try, so an exception here reaches the caller
                // instead of being logged and turned into -1.
                QueryHandler.InitQueryHandler(_connectionStringDb, FPProIni.System.MdbPath, FPProIni.System.DbType, FPProIni.System.SQLPath);
                try
                {
                    // Although the method name refers to a series, this call updates the profile
                    // correction of the object that is passed in.
                    result = QueryHandler.UpdateCorrezioneProfilo(updSerieProfilo);
                }
                catch (Exception ex)
                {
                    LogManager.WriteLogException("(FppCorrection.BO) UpdateCorrezioneSerie - " + ex.Message);
                }
            }

            return result;
        }

        /// <summary>
        /// Metodo che restituisce tutte le correzioni associate al profilo passato nel parametro
        /// </summary>
        /// <param name="idProfilo">Id del profilo di cui si vogliono recuperare tutte le correzioni</param>
        /// <returns>Collezione di LineaEsteticaProfilo_Profilo</returns>
        public ICollection<LineaEsteticaProfilo_Profilo> GetAllLineaEsteticaProfiloById(int idProfilo)
        {
            // Returns an empty collection for a profile with no corrections and also when the
            // query fails.
            ICollection<LineaEsteticaProfilo_Profilo> listaCorrezioni = new List<LineaEsteticaProfilo_Profilo>();
            try
            {
                string _connectionStringDb = FPPDbConnIni.FPPro.ConnectionString;
                if (FPProIni.System.DbType == (int)ConfigHelper.DBType.DB_MYSQL)
                    _connectionStringDb = FPPDbConnIni.FPProMySql.ConnectionString;
                QueryHandler.InitQueryHandler(_connectionStringDb, FPProIni.System.MdbPath, FPProIni.System.DbType, FPProIni.System.SQLPath);

                listaCorrezioni = QueryHandler.GetAllLineaEsteticaByIdProfilo(idProfilo);

            }
            catch (Exception ex)
            {
                // The log text uses the name of the method below, so the message alone does not
                // tell the two lookups apart.
                LogManager.WriteLogException("(FppCorrection.BO) GetAllLineaEsteticaProfilo - " + ex.Message);
            }
            return listaCorrezioni;
        }

        /// <summary>
        /// Metodo che restituisce tutte le correzioni disponibili
        /// </summary>
        /// <returns>Collezione di LineaEsteticaProfilo</returns>
        public ICollection<LineaEsteticaProfilo> GetAllLineaEsteticaProfilo()
        {
            // Lists every available correction, not only those assigned to a profile.
            ICollection<LineaEsteticaProfilo> listaCorrezioni = new List<LineaEsteticaProfilo>();
            try
            {
                string _connectionStringDb = FPPDbConnIni.FPPro.ConnectionString;
                if (FPProIni.System.DbType == (int)ConfigHelper.DBType.DB_MYSQL)
                    _connectionStringDb = FPPDbConnIni.FPProMySql.ConnectionString;
                QueryHandler.InitQueryHandler(_connectionStringDb, FPProIni.System.MdbPath, FPProIni.System.DbType, FPProIni.System.SQLPath);

                listaCorrezioni = QueryHandler.GetAllLineaEsteticaProfilo();

            }
            catch (Exception ex)
            {
                LogManager.WriteLogException("(FppCorrection.BO) GetAllLineaEsteticaProfilo - " + ex.Message);
            }
            return listaCorrezioni;
        }

        /// <summary>
        /// Metodo che salva sul DB la correzione passata nel parametro
        /// </summary>
        /// <param name="correzioneProfilo">Correzione di un profilo</param>
        /// <param name="profiloId">Id del profilo cui assegnare la correzione</param>
        /// <returns>Booleano di esito positivo/negativo</returns>
        public bool SaveAddedCorrection(CorrezioneProfilo correzioneProfilo, int profiloId)
        {
            bool esito = false;

            if (correzioneProfilo != null)
            {
                string _connectionStringDb = FPPDbConnIni.FPPro.ConnectionString;
                if (FPProIni.System.DbType == (int)ConfigHelper.DBType.DB_MYSQL)
                    _connectionStringDb = FPPDbConnIni.FPProMySql.ConnectionString;

                // As in the update method, a failure during initialisation is not caught here and
                // propagates to the caller.
                QueryHandler.InitQueryHandler(_connectionStringDb, FPProIni.System.MdbPath, FPProIni.System.DbType, FPProIni.System.SQLPath);
                try
                {
                    // Success means only that no exception was thrown; the number of inserted rows
                    // is not checked.
                    QueryHandler.InsertCorrezione(correzioneProfilo, profiloId);
                    // Set only after the insert returns, so an exception leaves the result false.
                    esito = true;
                }
                catch (Exception ex)
                {
                    LogManager.WriteLogException("(FppCorrection.BO) SaveAddedCorrection - " + ex.Message);
                    esito = false;
                }
            }

            return esito;
        }

        /// <summary>
        /// Metodo che modifica sul DB la correzione passata nel parametro
        /// </summary>
        /// <param name="correzioneProfilo">Correzione di un profilo</param>
        /// <param name="profiloId">Id del profilo associato alla correzione</param>
        /// <returns>Booleano di esito positivo/negativo</returns>
        public bool SaveUpdatedCorrection(CorrezioneProfilo correzioneProfilo, int profiloId)
        {
            bool esito = false;

            if (correzioneProfilo != null)
            {
                string _connectionStringDb = FPPDbConnIni.FPPro.ConnectionString;
                if (FPProIni.System.DbType == (int)ConfigHelper.DBType.DB_MYSQL)
                    _connectionStringDb = FPPDbConnIni.FPProMySql.ConnectionString;

                // A failure during initialisation is not caught and reaches the caller.
                QueryHandler.InitQueryHandler(_connectionStringDb, FPProIni.System.MdbPath, FPProIni.System.DbType, FPProIni.System.SQLPath);
                try
                {
                    // true only means no exception was thrown; an update that matches no row still
                    // counts as success.
                    QueryHandler.ModifyCorrection(correzioneProfilo, profiloId);
                    esito = true;
                }
                catch (Exception ex)
                {
                    LogManager.WriteLogException("(FppCorrection.BO) SaveUpdatedCorrection - " + ex.Message);
                    esito = false;
                }
            }

            return esito;
        }

        /// <summary>
        /// Metodo che elimina sul DB la correzione passata nel parametro
        /// </summary>
        /// <param name="correzioneId">Id della correzione da eliminare</param>
        /// <returns>Booleano di esito positivo/negativo</returns>
        public bool SaveDeletedCorrection(int correzioneId)
        {
            bool esito = false;

            // Ids of zero or below are rejected without touching the database and return false.
            if (correzioneId > 0)
            {
                string _connectionStringDb = FPPDbConnIni.FPPro.ConnectionString;
                if (FPProIni.System.DbType == (int)ConfigHelper.DBType.DB_MYSQL)
                    _connectionStringDb = FPPDbConnIni.FPProMySql.ConnectionString;

                // Initialisation sits outside the try, so a configuration or connection error here
                // is thrown to the caller.
                QueryHandler.InitQueryHandler(_connectionStringDb, FPProIni.System.MdbPath, FPProIni.System.DbType, FPProIni.System.SQLPath);
                try
                {
                    QueryHandler.DeleteCorrection(correzioneId);
                    esito = true;
                }
                catch (Exception ex)
                {
                    LogManager.WriteLogException("(FppCorrection.BO) SaveDeletedCorrection - " + ex.Message);
                    esito = false;
                }
            }

            return esito;
        }
    }
}
