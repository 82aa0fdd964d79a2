/*
 * Reads the people linked to a job, namely client, collaborator and installer, and the full client
 * and collaborator lists, copying only RagSoc and IdPers from each row into a new WorkingPeople.
 * Every method first sets up the static QueryHandler, taking the MySQL connection string when
 * DbType is 1 and the FPPro one otherwise. Only ListaClientiCommessa catches exceptions; the
 * others let a failing query reach the caller.
 */
using System;
using System.Collections.ObjectModel;
using JaldaZa.Model;
using DorraLor.Core.FPPro;
using DorraLor.FpPro.Dal_m;
using System.Data;
using FppLogManager;


namespace JaldaZa.BO
{
	public class SelWorkingPeople
	{
        /// <summary>
        /// Metodo per estrazione dati commessa su Cliente
        /// </summary>
        /// <param name="NomeComm"></param>
        /// <returns></returns>
        public WorkingPeople SelezionaCliente(string NomeComm = "")
        {
            // No try here, so a failing query propagates; the result is a fresh object holding the
            // query result's RagSoc and IdPers.
            var connectionstr = FPPDbConnIni.FPPro.ConnectionString;
            if (FPProIni.System.DbType == 1) connectionstr = FPPDbConnIni.FPProMySql.ConnectionString; 
            QueryHandler.InitQueryHandler(connectionstr, FPProIni.System.MdbPath, FPProIni.System.DbType, FPProIni.System.SQLPath);

            var x = new WorkingPeople();

            var clienti = QueryHandler.GetClientiJob(NomeComm);

                x.RagSoc = clienti.RagSoc;
                x.IdPers = clienti.IdPers;
            
            return x;
        }

        /// <summary>
        /// Metodo per estrazione dati info su Cliente
        /// </summary>
        /// <param name="NomeComm"></param>
        /// <returns></returns>
        public ObservableCollection<WorkingPeople> ListaClientiCommessa(string NomeComm = "")
        {
            // On an exception the entries added so far stay in the list, which is returned without
            // clearing; the error is only logged.
            var list = new ObservableCollection<WorkingPeople>();
            try
            {
                var connectionstr = FPPDbConnIni.FPPro.ConnectionString;
                if (FPProIni.System.DbType == 1) connectionstr = FPPDbConnIni.FPProMySql.ConnectionString;
                QueryHandler.InitQueryHandler(connectionstr, FPProIni.System.MdbPath, FPProIni.System.DbType, FPProIni.System.SQLPath);

                // Every client is listed, not only those of the job.
                var clienti = QueryHandler.GetClienti();

                foreach (var cli in clienti)
                {
                    var x = new WorkingPeople();
                    x.RagSoc = cli.RagSoc;
                    x.IdPers = cli.IdPers;
                    list.Add(x);
                }
            }
            catch (Exception e)
            {
                LogManager.WriteLogException("(JaldaZa.BO) ListaClientiCommessa - EXCEPTION: " + e.Message);
            }

            return list;
        }

        /// <summary>
        /// Metodo per estrazione dati info su Cliente
        /// </summary>
        /// <param name="NomeComm"></param>
        /// <returns></returns>
        public WorkingPeople SelezionaCollaboratore(string NomeComm = "")
        {
            var connectionstr = FPPDbConnIni.FPPro.ConnectionString;
            if (FPProIni.System.DbType == 1) connectionstr = FPPDbConnIni.FPProMySql.ConnectionString;
            QueryHandler.InitQueryHandler(connectionstr, FPProIni.System.MdbPath, FPProIni.System.DbType, FPProIni.System.SQLPath);

            var x = new WorkingPeople();

            // Same shape as SelezionaCliente but reading the job's collaborator; no default from
            // settings is applied here, unlike in InitializeComponentCE.
            var cli = QueryHandler.GetCollabJob(NomeComm);

                x.RagSoc = cli.RagSoc;
                x.IdPers = cli.IdPers;
            
            return x;
        }

        public ObservableCollection<WorkingPeople> ListaCollaboratoriCommessa(string NomeComm = "")
        {
            var connectionstr = FPPDbConnIni.FPPro.ConnectionString;
            if (FPProIni.System.DbType == 1) connectionstr = FPPDbConnIni.FPProMySql.ConnectionString;
            QueryHandler.InitQueryHandler(connectionstr, FPProIni.System.MdbPath, FPProIni.System.DbType, FPProIni.System.SQLPath);

            var list = new ObservableCollection<WorkingPeople>();
            // All collaborators are listed; with no catch, a failure reaches the caller instead of
            // giving an empty list.
            var clienti = QueryHandler.GetCollaboratori();

            foreach (var cli in clienti)
            {
                var x = new WorkingPeople();
                x.RagSoc = cli.RagSoc;
                x.IdPers = cli.IdPers;
                list.Add(x);
            }

            return list;
        }

        /// <summary>
        /// Metodo per estrazione dati commessa su Posatore
        /// </summary>
        /// <param name="NomeComm"></param>
        /// <returns></returns>
        public WorkingPeople SelezionaPosatore(string NomeComm = "")
        {
            var connectionstr = FPPDbConnIni.FPPro.ConnectionString;
            if (FPProIni.System.DbType == 1) connectionstr = FPPDbConnIni.FPProMySql.ConnectionString;
            QueryHandler.InitQueryHandler(connectionstr, FPProIni.System.MdbPath, FPProIni.System.DbType, FPProIni.System.SQLPath);

            var x = new WorkingPeople();

            // The job's installer is copied as read, so an empty name stays empty; the
            // Default_installer fallback is applied only in InitializeComponentCE.
            var posatori = QueryHandler.GetPosatJob(NomeComm);

                x.RagSoc = posatori.RagSoc;
                x.IdPers = posatori.IdPers;

            return x;
        }
	}
}
