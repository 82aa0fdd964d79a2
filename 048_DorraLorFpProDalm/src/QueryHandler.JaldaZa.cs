#region Using directives
using System;
#endregion

namespace DorraLor.FpPro.Dal_m
{
    /// <summary>
    /// Queries of the CE documents window of a job (JaldaZa) that the other files lack: the reset
    /// of a structure's test values, the stored size of a structure and the ANFIT label of the job.
    /// </summary>
    public static partial class QueryHandler
    {
        /// <summary>
        /// DOCCECS.XML: removes every test value of the structure idStruct.
        /// </summary>
        private const string DEL_ALL_IIT_VALUE_JOB_CE = "DEL_ALL_IIT_VALUE_JOB_CE";

        /// <summary>
        /// JOBCS.XML: item number, quantity and size of the structure idStruct.
        /// </summary>
        private const string GET_VOCE_INFO_STRUTTURA = "GET_VOCE_INFO_STRUTTURA";

        /// <summary>
        /// Removes every test value of the structure, so that the next load writes them again.
        /// </summary>
        public static int DelAllIttValueJobCe(string idStruct)
        {
            try { return ExecuteNonQuery(DEL_ALL_IIT_VALUE_JOB_CE, "@id", ToId(idStruct)); }
            catch (Exception ex) { throw new Exception("DelAllIttValueJobCe - " + ex.Message); }
        }

        /// <summary>
        /// Item number, quantity and size of the structure with id itemId, as stored by
        /// UpdateVoceInfoStruttura; an empty object when there is none.
        /// </summary>
        public static StatoCommesseStruttureObj GetVoceInfoStruttura(string itemId)
        {
            try
            {
                return ReadFirst(GET_VOCE_INFO_STRUTTURA, r => new StatoCommesseStruttureObj
                {
                    PkId = Str(r, "pkId"),
                    Label = Str(r, "label"),
                    Voce = Str(r, "Voce"),
                    Quantita = Str(r, "Quantita"),
                    Larghezza = Str(r, "Larghezza"),
                    Altezza = Str(r, "Altezza")
                }, "@id", ToId(itemId));
            }
            catch (Exception ex) { throw new Exception("GetVoceInfoStruttura - " + ex.Message); }
        }

        /// <summary>
        /// Stores the label the ANFIT service gave the job.
        /// </summary>
        public static int UpdateEtichettaAnfit(string value, string jobName)
        {
            try { return ExecuteNonQuery(QueryNameConstants.UPDATE_ETIC_ANFIT, "@value", value, "@job", jobName); }
            catch (Exception ex) { throw new Exception("UpdateEtichettaAnfit - " + ex.Message); }
        }
    }
}
