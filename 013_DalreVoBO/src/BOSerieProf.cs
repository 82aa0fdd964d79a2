/*
 * Builds a list of series profiles from the database, choosing the connection string by the
 * configured database type and initializing the query handler before reading profile names; the
 * first entry is always an extra leading item.
 */
using System.Collections.Generic;
using DalreVo.Model;
using DorraLor.FpPro.BO_m;
using System.Data;
using System.Windows.Forms;
using DorraLor.Core.FPPro;
using DorraLor.FpPro.Dal_m;

namespace DalreVo.BO
{
    public class BOSerieProf
    {
        private List<SerieProf> _listSerieProf;
        public List<SerieProf> ListSerieProf { get { return _listSerieProf; } }

        public List<SerieProf> GetSerieProf(bool WithAll)
        {

            // Each call replaces the previous list, so ListSerieProf holds only the latest result.
            _listSerieProf = new List<SerieProf>();
            string connStringFPPro = FPPDbConnIni.FPPro.ConnectionString;
            if (FPProIni.System.DbType == (int)ConfigHelper.DBType.DB_MYSQL)
                connStringFPPro = FPPDbConnIni.FPProMySql.ConnectionString;

            DorraLor.FpPro.Dal_m.QueryHandler.InitQueryHandler(connStringFPPro, FPProIni.System.MdbPath, FPProIni.System.DbType, FPProIni.System.SQLPath);
            List<string> TabList = QueryHandler.GetSerieProfile();
            SerieProf Item = new SerieProf();
            // When WithAll is false, the leading entry is still added, with NomeSerieProf left
            // unset.
            if (WithAll)
                Item.NomeSerieProf = "(tutti)";
            _listSerieProf.Add(Item);

            // Names keep the query's order after the leading entry, so two names give three
            // entries.
            for (int i = 0; i < TabList.Count; i++)
            {
                Item = new SerieProf();
                Item.NomeSerieProf = TabList[i];
                _listSerieProf.Add(Item);
            }
            return _listSerieProf;
        }

    }
}
