/*
 * Contract to list reports as a DataTable and to show the configurator or one report.
 */
using System;
using System.Data;

namespace FPOffer
{
    public interface IFPReports
    {
        DataTable GET_LIST_REPORTS_FPPRO(String PrezziLordi);

        void SHOW_FPREPORTS_CONFIGURATOR(String idLanguage);

        void SHOW_REPORT_FPPRO(String idReportType, String idLanguage);
    }
}
