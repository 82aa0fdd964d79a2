/*
 * Replaces and reads the stored contact rows of one contact type, converting between
 * QueryHandler.ContattiGP rows and ContattiGPModel. The two readers use the MySQL connection
 * string when DbType is DB_MYSQL and the FPPro one otherwise, initialise QueryHandler, then map
 * SerieProf, Dx and Dy. Each reader also keeps its latest result in a field that a property
 * exposes. All three methods log exceptions instead of passing them on.
 */
using System;
using FppContattiGP.Model;
using System.Collections.Generic;
using FppLogManager;
using DorraLor.Core.FPPro;
using DorraLor.FpPro.Dal_m;

namespace FppContattiGP.BO
{
    public class BOContattiGP
    {
        /// <summary>
        /// Null until GetContattiGPAll first runs, then a new list on each call, so ListContattiGP
        /// shows only the latest read.
        /// </summary>
        private List<ContattiGPModel> _listContattiGP;

        private ContattiGPModel _ContattoGP;

        public List<ContattiGPModel> ListContattiGP
        {
            get { return _listContattiGP; }
        }
        /// <summary>
        /// Never calls InitQueryHandler, unlike the readers, so QueryHandler must already be set up
        /// before this runs.
        /// </summary>
        public int SetContattiGP(List<ContattiGPModel> ListContactGP, int TipoContatto)
        {
            // Stays -1 when the list is empty or the delete or any insert throws; otherwise holds
            // the result of the last insert only, not a count.
            int intReturn = -1;
            List<QueryHandler.ContattiGP> lstPrevious = null;

            try
            {
               // Deletes every stored contact of this type before inserting, so the list replaces
               // the stored set; an empty list leaves none of this type, and after a failure
               // partway the contacts stored before the call are written back.
               lstPrevious = QueryHandler.GetContactGPAll(TipoContatto);
               QueryHandler.DelContactGPForType(TipoContatto);

                // A null ListContactGP throws here, after the delete, and so takes the restore
                // path.
                for (int i = 0; i < ListContactGP.Count; i++)
                {
                    // SpessoreVetro is written as 0.0 whatever the model holds.
                    intReturn = QueryHandler.InsContactGP(new QueryHandler.ContattiGP
                    {
                        Dx = ListContactGP[i].Dx,
                        Dy = ListContactGP[i].Dy,
                        SpessoreVetro = 0.0,
                        SerieProf=ListContactGP[i].Serie,
                        TipoContatto=TipoContatto
                    });
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteLogException("(PelmeDex.BO) SetContattiGP - " + ex.Message);
                intReturn = -1;
                // Null when reading the previous set threw; the delete then never ran and the
                // stored rows are untouched.
                if (lstPrevious != null)
                {
                    try
                    {
                        // Clears rows the failed loop already inserted so they don't mix with the
                        // saved ones, which go back as read, keeping their own SpessoreVetro.
                        QueryHandler.DelContactGPForType(TipoContatto);
                        foreach (QueryHandler.ContattiGP item in lstPrevious)
                            QueryHandler.InsContactGP(item);
                    }
                    catch (Exception exRestore)
                    {
                        // A failed restore is only logged, which may leave the type empty or
                        // partly filled while the method still returns -1.
                        LogManager.WriteLogException("(PelmeDex.BO) SetContattiGP restore - " + exRestore.Message);
                    }
                }
            }
            return intReturn;
        }    
        public List<ContattiGPModel> GetContattiGPAll(int TipoContatto)
        {
             _listContattiGP = new List<ContattiGPModel>();
            try
            {
                string strConnection = FPPDbConnIni.FPPro.ConnectionString;
                if (FPProIni.System.DbType == (int)ConfigHelper.DBType.DB_MYSQL)
                {
                    strConnection = FPPDbConnIni.FPProMySql.ConnectionString;
                }

                QueryHandler.InitQueryHandler(
                    strConnection,
                    FPProIni.System.MdbPath,
                    FPProIni.System.DbType,
                    FPProIni.System.SQLPath);

                List<QueryHandler.ContattiGP> lstContactGp = QueryHandler.GetContactGPAll(TipoContatto);
                for (int i = 0; i < lstContactGp.Count; i++)
                {
                    var objContactGp = new ContattiGPModel();
                    objContactGp.Serie = lstContactGp[i].SerieProf;
                    objContactGp.Dx = lstContactGp[i].Dx;
                    objContactGp.Dy = lstContactGp[i].Dy;
                    _listContattiGP.Add(objContactGp);
                }
            }
            catch (Exception ex)
            {
                // The list is returned even after a failure, holding the rows mapped so far, so
                // callers get an empty or partial list, never null.
                LogManager.WriteLogException("(PelmeDex.BO) GetContattiGPAll - " + ex.Message);
            }
            return _listContattiGP;
        }

        public ContattiGPModel ContattoGP
        {
            get { return _ContattoGP; }
        }
        public ContattiGPModel GetContattoGP(string SerieProf, int TipoContatto)
        {
            _ContattoGP = new ContattiGPModel();
            try
            {
                string strConnection = FPPDbConnIni.FPPro.ConnectionString;
                if (FPProIni.System.DbType == (int)ConfigHelper.DBType.DB_MYSQL)
                {
                    strConnection = FPPDbConnIni.FPProMySql.ConnectionString;
                }
                 QueryHandler.InitQueryHandler(
                        strConnection,
                        FPProIni.System.MdbPath,
                        FPProIni.System.DbType,
                        FPProIni.System.SQLPath);
                QueryHandler.ContattiGP objContactGp = QueryHandler.GetContactGP(SerieProf, TipoContatto);
                // A null result from GetContactGP throws here, and the caller gets the fresh model
                // with default values.
                _ContattoGP.Serie = objContactGp.SerieProf;
                _ContattoGP.Dx = objContactGp.Dx;
                _ContattoGP.Dy = objContactGp.Dy;
            }
            catch (Exception ex)
            {
                LogManager.WriteLogException("(PelmeDex.BO) GetContattoGP - " + ex.Message);
            }
            return _ContattoGP;
        }
    }
}
