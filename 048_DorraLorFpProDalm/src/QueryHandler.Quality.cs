/*
 * Reads the quality checks planned on a job's production phases in two shapes: one row per phase
 * and check for the whole job, and one row per structure, label, phase and check. Both pass the
 * job id as @job to ReadList with a named query. Each row's columns are mapped to text through
 * Str, so a NULL column becomes an empty string.
 */
#region Using directives
using System;
using System.Collections.Generic;
#endregion

namespace DorraLor.FpPro.Dal_m
{
    /// <summary>
    /// Quality checks planned on the production phases of a job (QUALITYCS.XML).
    /// </summary>
    public static partial class QueryHandler
    {
        /// <summary>
        /// Checks planned for the whole job.
        /// </summary>
        public static List<FasiControlliCommessa> GetFasiControlliCommessa(string idCommessa)
        {
            // Any failure, such as a missing query key, a failed connection or a missing column,
            // is thrown again as a plain Exception whose message starts with the method name. The
            // inner exception and its type are not kept.
            try
            {
                return ReadList(QueryNameConstants.GET_FASI_CONTROLLI_COMMESSA, r => new FasiControlliCommessa
                {
                    PkId = Str(r, "pkId"),
                    IdCommessa = Str(r, "IdCommessa"),
                    Fase = Str(r, "Fase"),
                    Controllo = Str(r, "Controllo")
                }, "@job", idCommessa);
            }
            catch (Exception ex) { throw new Exception("GetFasiControlliCommessa - " + ex.Message); }
        }

        /// <summary>
        /// Checks planned for the single structures of the job.
        /// </summary>
        public static List<FasiControlliStruttura> GetFasiControlliStruttura(string idCommessa)
        {
            try
            {
                // Same pattern as the job-level read, with the Struttura and Etichetta columns
                // added. Every column named here must be in the query's result.
                return ReadList(QueryNameConstants.GET_FASI_CONTROLLI_STRUTTURA, r => new FasiControlliStruttura
                {
                    PkId = Str(r, "pkId"),
                    IdCommessa = Str(r, "IdCommessa"),
                    Struttura = Str(r, "Struttura"),
                    Etichetta = Str(r, "Etichetta"),
                    Fase = Str(r, "Fase"),
                    Controllo = Str(r, "Controllo")
                }, "@job", idCommessa);
            }
            catch (Exception ex) { throw new Exception("GetFasiControlliStruttura - " + ex.Message); }
        }
    }
}
