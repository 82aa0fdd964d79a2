/*
 * Builds the profile series list for a selector: one leading entry followed by a SerieProfilo for
 * each series name from QueryHandler. No exception is caught, so a failing query reaches the
 * caller.
 */
using System.Collections.Generic;
using DorraLor.FpPro.Dal_m;
using DorraLor.Core.FPPro;


namespace FppArchivi.BO.PelmeDex
{
    public class FppBOSerieProf
    {
        List<SerieProfilo> _listSerieProf;
        public List<SerieProfilo> ListSerieProf { get { return _listSerieProf; } }

        public List<SerieProfilo> GetSerieProf(bool WithAll)
        {
            _listSerieProf = new List<SerieProfilo>();

            string _connectionStringDb = FPPDbConnIni.FPPro.ConnectionString;
            if (FPProIni.System.DbType == (int)ConfigHelper.DBType.DB_MYSQL)
                _connectionStringDb = FPPDbConnIni.FPProMySql.ConnectionString;
            QueryHandler.InitQueryHandler(_connectionStringDb, FPProIni.System.MdbPath, FPProIni.System.DbType, FPProIni.System.SQLPath);
            List<string> listSerie = QueryHandler.GetSerieProfile();

            // The leading entry is added in both cases: with WithAll its Serie is "(tutti)",
            // otherwise it is left unset; names {"A","B"} give ["(tutti)","A","B"] or
            // [unset,"A","B"].
            SerieProfilo sp = new SerieProfilo();
            if (WithAll)
                sp.Serie = "(tutti)";
            _listSerieProf.Add(sp);
            for (int i = 0; i < listSerie.Count; i++)
            {
                SerieProfilo sp1 = new SerieProfilo();
                sp1.Serie = listSerie[i];
                _listSerieProf.Add(sp1);
            }

            return _listSerieProf;
        }
    }
}
