/*
 * Reads and writes job data through named queries: single job fields, the firm, customer, job-site
 * and people records, the structures of a job, and the IFC export. Each public method passes a
 * query name from QueryNameConstants and alternating parameter names and values to the shared
 * helpers ScalarString, ScalarInt, ReadFirst, ReadList or ExecuteNonQuery. Ids that arrive as text
 * are turned into numbers by ToId before they are bound. MapPerson and MapStruct are shared row
 * mappers, so single and list reads of people or structures fill the same fields. The file holds
 * no fields of its own, and each call stands alone, with no order needed between them.
 */
#region Using directives
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
#endregion

namespace DorraLor.FpPro.Dal_m
{
    /// <summary>
    /// Jobs, their structures, customers, maintainers, installers and the IFC export (JOBCS.XML).
    /// </summary>
    public static partial class QueryHandler
    {
        #region Job

        /// <summary>
        /// Every public method here has the same shape: one helper call inside a try, and a catch
        /// that throws a new Exception whose message is the method name, a dash and the caught
        /// message. Only that message text reaches the caller, not the caught exception's type or
        /// stack, so catch blocks higher up cannot filter on specific database exception types.
        /// </summary>
        public static string GetJobUser(string jobName)
        {
            try { return ScalarString(QueryNameConstants.GET_JOB_USER, "@job", jobName); }
            catch (Exception ex) { throw new Exception("GetJobUser - " + ex.Message); }
        }

        /// <summary>
        /// Archive year of the job; 0 when the job is not archived or not found.
        /// </summary>
        public static int GetJobYear(string jobName)
        {
            // The 0 given after the query name matches the 0 the summary promises for a job that
            // is missing or not archived.
            try { return ScalarInt(QueryNameConstants.GET_JOB_YEAR, 0, "@job", jobName); }
            catch (Exception ex) { throw new Exception("GetJobYear - " + ex.Message); }
        }

        public static int GetJobState(string jobName)
        {
            // Uses the same 0 fallback as GetJobYear.
            try { return ScalarInt(QueryNameConstants.GET_JOB_STATE, 0, "@job", jobName); }
            catch (Exception ex) { throw new Exception("GetJobState - " + ex.Message); }
        }

        public static string GetJobDescr(string jobName)
        {
            try { return ScalarString(QueryNameConstants.GET_JOB_DESCR, "@job", jobName); }
            catch (Exception ex) { throw new Exception("GetJobDescr - " + ex.Message); }
        }

        /// <summary>
        /// Unique id the job gets when it is ordered; "" while it is an estimate.
        /// </summary>
        public static string GetJobUniqueID(string jobName)
        {
            try { return ScalarString(QueryNameConstants.GET_JOB_UNIQUE_ID, "@job", jobName); }
            catch (Exception ex) { throw new Exception("GetJobUniqueID - " + ex.Message); }
        }

        public static string GetGuidJob(string jobName)
        {
            try { return ScalarString(QueryNameConstants.GET_GUIDJOB, "@job", jobName); }
            catch (Exception ex) { throw new Exception("GetGuidJob - " + ex.Message); }
        }

        /// <summary>
        /// guid is bound exactly as given, with no format check here; GetGuidJob reads it back by
        /// the same job name. The int from ExecuteNonQuery is returned unchanged.
        /// </summary>
        public static int UpdateJobGUID(string guid, string jobName)
        {
            try { return ExecuteNonQuery(QueryNameConstants.UPDATE_JOBGUID, "@guid", guid, "@job", jobName); }
            catch (Exception ex) { throw new Exception("UpdateJobGUID - " + ex.Message); }
        }

        public static string GetJobNumDop(string jobName)
        {
            try { return ScalarString(QueryNameConstants.GET_JOB_NUMDOP, "@job", jobName); }
            catch (Exception ex) { throw new Exception("GetJobNumDop - " + ex.Message); }
        }

        public static string GetEtichettaAnfit(string jobName)
        {
            try { return ScalarString(QueryNameConstants.GET_ETIC_ANFIT, "@job", jobName); }
            catch (Exception ex) { throw new Exception("GetEtichettaAnfit - " + ex.Message); }
        }

        /// <summary>
        /// 1 when the bars of profiles to be separated are printed apart for this job.
        /// </summary>
        public static int GetSeparaProfili(string jobName)
        {
            // Uses the same 0 fallback as GetJobYear, so a job that is not found reads the same as
            // one whose bars are not printed apart.
            try { return ScalarInt(QueryNameConstants.GET_SEPARA_PROFILI_COMMESSA, 0, "@job", jobName); }
            catch (Exception ex) { throw new Exception("GetSeparaProfili - " + ex.Message); }
        }

        /// <summary>
        /// Delivery date of the ordered job, "yyyy-MM-dd"; "" when it has none.
        /// </summary>
        public static string GetJobDataConsegna(string jobName)
        {
            try { return ScalarString(QueryNameConstants.GET_JOB_DATACONSEGNA, "@job", jobName); }
            catch (Exception ex) { throw new Exception("GetJobDataConsegna - " + ex.Message); }
        }

        /// <summary>
        /// Delivery date planned in the estimate, "yyyy-MM-dd"; "" when it has none.
        /// </summary>
        public static string GetJobDataConsegnaPrev(string jobName)
        {
            try { return ScalarString(QueryNameConstants.GET_JOB_DATACONSEGNA_PREV, "@job", jobName); }
            catch (Exception ex) { throw new Exception("GetJobDataConsegnaPrev - " + ex.Message); }
        }

        /// <summary>
        /// value is a date as the current culture writes it; it is stored as the delivery date
        /// of the ordered job.
        /// </summary>
        public static int UpdateJobDataCons(string value, string jobName)
        {
            // The getters return the delivery date as "yyyy-MM-dd" text, but this setter parses
            // its input with the current culture and binds a DateTime. A caller that passes the
            // getter's text back therefore depends on the current culture accepting that layout.
            try
            {
                // The same digits can give different days under different cultures, so value must
                // be written with the culture that is current when this runs. A null value gives
                // DateTime.MinValue. Text that does not parse, including "", throws a
                // FormatException, which the catch rewraps as "UpdateJobDataCons - ...".
                DateTime date = Convert.ToDateTime(value, CultureInfo.CurrentCulture);
                return ExecuteNonQuery(QueryNameConstants.UPDATE_JOB_DATACONSEGNA, "@date", date, "@job", jobName);
            }
            catch (Exception ex) { throw new Exception("UpdateJobDataCons - " + ex.Message); }
        }

        #endregion

        #region Firm, customers and people

        /// <summary>
        /// Takes no parameters and builds a single FirmInfoObj from the row it gets. Several column
        /// names differ from the property names: RagSoc fills RagioneSociale and CodFiscale fills
        /// CodiceFiscale. A renamed column must be changed in these strings, since the names are
        /// only checked when the query runs.
        /// </summary>
        public static FirmInfoObj GetFirmInfo()
        {
            try
            {
                return ReadFirst(QueryNameConstants.GET_FIRMINFO, r => new FirmInfoObj
                {
                    PkId = Str(r, "pkId"),
                    RagioneSociale = Str(r, "RagSoc"),
                    Utilizzatore = Str(r, "Utilizzatore"),
                    Indirizzo = Str(r, "Indirizzo"),
                    CAP = Str(r, "CAP"),
                    Citta = Str(r, "Citta"),
                    Prov = Str(r, "Prov"),
                    Stato = Str(r, "Stato"),
                    Tel = Str(r, "Tel"),
                    Fax = Str(r, "Fax"),
                    Email = Str(r, "Email"),
                    PartIva = Str(r, "PartIva"),
                    PicDx = Str(r, "PicDx"),
                    PicSx = Str(r, "PicSx"),
                    Descr1 = Str(r, "Descr1"),
                    Descr2 = Str(r, "Descr2"),
                    AltreInfo = Str(r, "AltreInfo"),
                    Cc = Str(r, "Cc"),
                    Iban = Str(r, "Iban"),
                    Swift = Str(r, "Swift"),
                    CodiceFiscale = Str(r, "CodFiscale"),
                    InfoEtichettaCE = Str(r, "InfoEtichettaCE"),
                    CodiceAssistenza = Str(r, "CodiceAssistenza"),
                    AltreInfo2 = Str(r, "AltreInfo2")
                });
            }
            catch (Exception ex) { throw new Exception("GetFirmInfo - " + ex.Message); }
        }

        /// <summary>
        /// Customer whose company name is the one given; an empty object when none matches.
        /// </summary>
        public static ClientiObj GetClientiInfo(string ragSoc)
        {
            try
            {
                // The match is on the company name @ragSoc, not on an id. The method returns a
                // single ClientiObj even when several customers share that name.
                return ReadFirst(QueryNameConstants.GET_CLIENTI_INFO, r => new ClientiObj
                {
                    PkId = Str(r, "pkId"),
                    ConfigPrevId = Str(r, "ConfigPrevId"),
                    RagSoc = Str(r, "RagSoc"),
                    Riferimento = Str(r, "Riferimento"),
                    Indirizzo = Str(r, "Indirizzo"),
                    CAP = Str(r, "CAP"),
                    Citta = Str(r, "Citta"),
                    Prov = Str(r, "Prov"),
                    Stato = Str(r, "Stato"),
                    Tel = Str(r, "Tel"),
                    Fax = Str(r, "Fax"),
                    PartIva = Str(r, "PartIva"),
                    Pagamento = Str(r, "Pagamento"),
                    BancaAppoggio = Str(r, "BancaAppoggio"),
                    CodFiscale = Str(r, "CodFiscale"),
                    CodPagamento = Str(r, "CodPagamento"),
                    Sconto = Str(r, "Sconto"),
                    CodBanca = Str(r, "CodBanca"),
                    Note = Str(r, "Note"),
                    ConfigPrev = Str(r, "ConfigPrev"),
                    Codice = Str(r, "Codice"),
                    Cell = Str(r, "Cell"),
                    Titolo = Str(r, "Titolo"),
                    E_Mail = Str(r, "E_Mail"),
                    Abi = Str(r, "Abi"),
                    Cab = Str(r, "Cab")
                }, "@ragSoc", ragSoc);
            }
            catch (Exception ex) { throw new Exception("GetClientiInfo - " + ex.Message); }
        }

        /// <summary>
        /// Customer and building site of the ordered job.
        /// </summary>
        public static CommessaCustomerSite GetJobInfoCustomerSite(string jobName)
        {
            try
            {
                // The customer fields and the building-site fields (the ones ending in Cantiere)
                // come from one row. The E_Mail column fills Email and RagSoc fills
                // RagioneSociale.
                return ReadFirst(QueryNameConstants.GET_JOB_INFO_CUSTOMERSITE_CIO, r => new CommessaCustomerSite
                {
                    Codice = Str(r, "Codice"),
                    RagioneSociale = Str(r, "RagSoc"),
                    Indirizzo = Str(r, "Indirizzo"),
                    CAP = Str(r, "CAP"),
                    Citta = Str(r, "Citta"),
                    Prov = Str(r, "Prov"),
                    Stato = Str(r, "Stato"),
                    Tel = Str(r, "Tel"),
                    Fax = Str(r, "Fax"),
                    Cell = Str(r, "Cell"),
                    Email = Str(r, "E_Mail"),
                    PartIva = Str(r, "PartIva"),
                    CodFiscale = Str(r, "CodFiscale"),
                    RagioneSocialeCantiere = Str(r, "RagSocCantiere"),
                    IndirizzoCantiere = Str(r, "IndirizzoCantiere"),
                    CAPCantiere = Str(r, "CAPCantiere"),
                    CittaCantiere = Str(r, "CittaCantiere"),
                    ProvCantiere = Str(r, "ProvCantiere"),
                    StatoCantiere = Str(r, "StatoCantiere"),
                    ZonaClima = Str(r, "ZonaClima"),
                    GradiGiorno = Str(r, "GradiGiorno")
                }, "@job", jobName);
            }
            catch (Exception ex) { throw new Exception("GetJobInfoCustomerSite - " + ex.Message); }
        }

        /// <summary>
        /// Shared by the customer, maintainer and installer reads, single and list. It fills only
        /// the id and the company name. IdPers is the text that UpdateJobCliente,
        /// UpdateJobCollaboratore and UpdateJobPosatore expect back as value.
        /// </summary>
        private static GetPersonJobObj MapPerson(DbDataReader r)
        {
            return new GetPersonJobObj { IdPers = Str(r, "pkId"), RagSoc = Str(r, "RagSoc") };
        }

        /// <summary>
        /// Reads the whole customer list with no parameters, so every entry has only IdPers and
        /// RagSoc filled by MapPerson.
        /// </summary>
        public static List<GetPersonJobObj> GetClienti()
        {
            try { return ReadList(QueryNameConstants.GET_CLIENTI, MapPerson); }
            catch (Exception ex) { throw new Exception("GetClienti - " + ex.Message); }
        }

        /// <summary>
        /// Customer of the job; an empty object when it has none.
        /// </summary>
        public static GetPersonJobObj GetClientiJob(string jobName)
        {
            try { return ReadFirst(QueryNameConstants.GET_JOB_INFO_CLIENTE, MapPerson, "@job", jobName); }
            catch (Exception ex) { throw new Exception("GetClientiJob - " + ex.Message); }
        }

        public static List<GetPersonJobObj> GetCollaboratori()
        {
            try { return ReadList(QueryNameConstants.GET_COLLABORATORI, MapPerson); }
            catch (Exception ex) { throw new Exception("GetCollaboratori - " + ex.Message); }
        }

        /// <summary>
        /// Maintainer of the job; an empty object when it has none.
        /// </summary>
        public static GetPersonJobObj GetCollabJob(string jobName)
        {
            try { return ReadFirst(QueryNameConstants.GET_COLLAB_JOB, MapPerson, "@job", jobName); }
            catch (Exception ex) { throw new Exception("GetCollabJob - " + ex.Message); }
        }

        /// <summary>
        /// Installer of the job; an empty object when it has none.
        /// </summary>
        public static GetPersonJobObj GetPosatJob(string jobName)
        {
            try { return ReadFirst(QueryNameConstants.GET_POSAT_JOB, MapPerson, "@job", jobName); }
            catch (Exception ex) { throw new Exception("GetPosatJob - " + ex.Message); }
        }

        /// <summary>
        /// value is the id of the maintainer (GetPersonJobObj.IdPers).
        /// </summary>
        public static int UpdateJobCollaboratore(string value, string jobName)
        {
            // value goes through ToId, so "" or a non-numeric selection binds id 0 instead of
            // throwing. The same holds for UpdateJobPosatore and UpdateJobCliente.
            try { return ExecuteNonQuery(QueryNameConstants.UPDATE_JOB_COLLABORATORE, "@id", ToId(value), "@job", jobName); }
            catch (Exception ex) { throw new Exception("UpdateJobCollaboratore - " + ex.Message); }
        }

        /// <summary>
        /// value is the id of the installer (GetPersonJobObj.IdPers).
        /// </summary>
        public static int UpdateJobPosatore(string value, string jobName)
        {
            try { return ExecuteNonQuery(QueryNameConstants.UPDATE_JOB_POSATORE, "@id", ToId(value), "@job", jobName); }
            catch (Exception ex) { throw new Exception("UpdateJobPosatore - " + ex.Message); }
        }

        /// <summary>
        /// value is the id of the customer (GetPersonJobObj.IdPers).
        /// </summary>
        public static int UpdateJobCliente(string value, string jobName)
        {
            try { return ExecuteNonQuery(QueryNameConstants.UPDATE_JOB_CLIENTE, "@id", ToId(value), "@job", jobName); }
            catch (Exception ex) { throw new Exception("UpdateJobCliente - " + ex.Message); }
        }

        /// <summary>
        /// Row id given as text; "" or a text that is not a number is 0.
        /// </summary>
        private static int ToId(string value)
        {
            // int.TryParse sets id to 0 whenever parsing fails, and its bool result is not needed.
            // For example, "12" gives 12, " 12 " gives 12 (surrounding spaces are allowed), "-5"
            // gives -5, and "12a", null and "99999999999" (too large for int) all give 0.
            int id;
            int.TryParse(value, out id);
            return id;
        }

        #endregion

        #region Structures

        /// <summary>
        /// Used by GetStructInfo and GetJobAllStructInfo, so one structure and a whole job's list
        /// carry the same fields. Every value is read as text through Str, including Prezzo and the
        /// door, window and joint counts, so callers must parse them. Quantity and size are not
        /// mapped here; GetVoceInfoStruttura reads those with its own mapping.
        /// </summary>
        private static StatoCommesseStruttureObj MapStruct(DbDataReader r)
        {
            return new StatoCommesseStruttureObj
            {
                PkId = Str(r, "pkId"),
                StatoCommesseId = Str(r, "stato_commesse_id"),
                Label = Str(r, "label"),
                Prezzo = Str(r, "Prezzo"),
                NumeroPorte = Str(r, "NumeroPorte"),
                NumeroFinestre = Str(r, "NumeroFinestre"),
                NumeroJoint = Str(r, "NumeroJoint"),
                SerieProfili = Str(r, "SerieProfili"),
                SeriePannelli = Str(r, "SeriePannelli"),
                SerieVetri = Str(r, "SerieVetri"),
                TipoStruttura = Str(r, "TipoStruttura"),
                StrOrigine = Str(r, "StrOrigine"),
                NumCertificato = Str(r, "NumCertificato"),
                Laboratorio = Str(r, "Laboratorio"),
                TipoApertura = Str(r, "TipoApertura"),
                Voce = Str(r, "Voce"),
                TipoAperturaCertificato = Str(r, "TipoAperturaCertificato"),
                Descrizione = Str(r, "Descrizione"),
                Fpc = Str(r, "Fpc"),
                FlussoProduttivo = Str(r, "FlussoProduttivo"),
                Ubicazione = Str(r, "Ubicazione"),
                IfcID = Str(r, "IfcID")
            };
        }

        /// <summary>
        /// Id of the structure with this label in the job; "" when there is none.
        /// </summary>
        public static string GetIdStruct(string jobName, string label)
        {
            // The id comes back as text. GetSerieProfiliItem, UpdateVoceInfoStruttura and
            // DelAllIttValueJobCe take it as a string and pass it through ToId, so a "" from here
            // becomes 0 there.
            try { return ScalarString(QueryNameConstants.GET_ID_STRUCT, "@job", jobName, "@label", label); }
            catch (Exception ex) { throw new Exception("GetIdStruct - " + ex.Message); }
        }

        public static StatoCommesseStruttureObj GetStructInfo(string jobName, string label)
        {
            try { return ReadFirst(QueryNameConstants.GET_STRUCT_INFO, MapStruct, "@job", jobName, "@label", label); }
            catch (Exception ex) { throw new Exception("GetStructInfo - " + ex.Message); }
        }

        public static List<StatoCommesseStruttureObj> GetJobAllStructInfo(string jobName)
        {
            try { return ReadList(QueryNameConstants.GET_JOB_ALL_STRUCT_INFO, MapStruct, "@job", jobName); }
            catch (Exception ex) { throw new Exception("GetJobAllStructInfo - " + ex.Message); }
        }

        /// <summary>
        /// Profile series of the structure.
        /// </summary>
        public static string GetSerieProfiliItem(string idStruct)
        {
            // idStruct goes through ToId, so a non-numeric id binds 0.
            try { return ScalarString(QueryNameConstants.GET_SERIEPROFILI_ITEM, "@id", ToId(idStruct)); }
            catch (Exception ex) { throw new Exception("GetSerieProfiliItem - " + ex.Message); }
        }

        /// <summary>
        /// Certificate data of the structures of the job, in item order. labelList holds one
        /// label or several joined with a vertical tab; empty gives every structure.
        /// </summary>
        public static List<GetJobCeInfoObj> GetJobCeInfo(string jobName, string labelList)
        {
            try
            {
                List<string> labels = SplitLabels(labelList);
                // The query always returns every structure of the job. The label filter below runs
                // in memory on that full list.
                List<GetJobCeInfoObj> list = ReadList(QueryNameConstants.GET_JOB_CE_INFO, r => new GetJobCeInfoObj
                {
                    DataCreazione = Str(r, "DataCreazione"),
                    NumCertificato = Str(r, "NumCertificato"),
                    Laboratorio = Str(r, "Laboratorio"),
                    TipoApertura = Str(r, "TipoApertura"),
                    Voce = Str(r, "Voce"),
                    Label = Str(r, "label"),
                    StatoCommStrId = Str(r, "pkId"),
                    Fpc = Str(r, "Fpc"),
                    Descrizione = Str(r, "Descrizione")
                }, "@job", jobName);
                // FindAll keeps the query's order, and List.Contains compares labels exactly and
                // with case. For example, with labels {"P1", "P2"} and rows P1, P2, P3, the result
                // is P1, P2. A label "p1" matches nothing, and labels with no row are simply
                // absent, without an error.
                if (labels.Count > 0)
                    list = list.FindAll(x => labels.Contains(x.Label));
                return list;
            }
            catch (Exception ex) { throw new Exception("GetJobCeInfo - " + ex.Message); }
        }

        /// <summary>
        /// Stores the item number, quantity and size of the structure with id itemId.
        /// </summary>
        public static int UpdateVoceInfoStruttura(string voce, string qty, string width, string height, string itemId)
        {
            try
            {
                // voce, qty, width and height are bound as the text given, with no parsing here.
                // Only itemId is converted, through ToId. GetVoceInfoStruttura reads these values
                // back by the same id.
                return ExecuteNonQuery(QueryNameConstants.UPDATE_VOCE_INFO_STRUTTURA, "@voce", voce, "@qty", qty,
                                       "@width", width, "@height", height, "@id", ToId(itemId));
            }
            catch (Exception ex) { throw new Exception("UpdateVoceInfoStruttura - " + ex.Message); }
        }

        /// <summary>
        /// Thermal transmittance (Uw) computed for the structure; "" when none is stored.
        /// </summary>
        public static string GetUWValue(string jobName, string label)
        {
            // Uses the GET_TT_VALUE query and binds only the job and label.
            try { return ScalarString(QueryNameConstants.GET_TT_VALUE, "@job", jobName, "@label", label); }
            catch (Exception ex) { throw new Exception("GetUWValue - " + ex.Message); }
        }

        /// <summary>
        /// Value stored for the structure under the code TabValCEValues.FS; "" when none.
        /// </summary>
        public static string GetFSValue(string jobName, string label)
        {
            // Unlike GetUWValue and GetRSValue, this adds a third parameter, @code, set to
            // TabValCEValues.FS, to pick which stored value the query returns.
            try { return ScalarString(QueryNameConstants.GET_FS_VALUE, "@job", jobName, "@label", label, "@code", TabValCEValues.FS); }
            catch (Exception ex) { throw new Exception("GetFSValue - " + ex.Message); }
        }

        /// <summary>
        /// RS value of the structure; "" when none is stored.
        /// </summary>
        public static string GetRSValue(string jobName, string label)
        {
            try { return ScalarString(QueryNameConstants.GET_RS_VALUE, "@job", jobName, "@label", label); }
            catch (Exception ex) { throw new Exception("GetRSValue - " + ex.Message); }
        }

        #endregion

        #region IFC

        /// <summary>
        /// Names of the jobs that have an IFC model.
        /// </summary>
        public static List<string> GetJobNameExpIFC()
        {
            // Maps only the NomeCommessa column. GetJobFromIFCName runs the same query and also
            // reads IfcFile.
            try { return ReadList(QueryNameConstants.GET_JOB_NAME_EXP_IFC, r => Str(r, "NomeCommessa")); }
            catch (Exception ex) { throw new Exception("GetJobNameExpIFC - " + ex.Message); }
        }

        public static string GetJobIfcFile(string jobName)
        {
            try { return ScalarString(QueryNameConstants.GET_JOB_IFC_FILE, "@job", jobName); }
            catch (Exception ex) { throw new Exception("GetJobIfcFile - " + ex.Message); }
        }

        /// <summary>
        /// IFC ids of the structures of the job.
        /// </summary>
        public static List<string> GetJobStructIfcIDs(string jobName)
        {
            // Returns one string per row, in the query's order.
            try { return ReadList(QueryNameConstants.GET_JOB_STRUCT_IFC_IDS, r => Str(r, "IfcID"), "@job", jobName); }
            catch (Exception ex) { throw new Exception("GetJobStructIfcIDs - " + ex.Message); }
        }

        /// <summary>
        /// Jobs whose IFC model is the file given; the comparison ignores case.
        /// </summary>
        public static List<string> GetJobFromIFCName(string ifcFileName)
        {
            try
            {
                List<string> jobs = new List<string>();
                // A null name returns the empty list before any query runs.
                if (ifcFileName == null)
                    return jobs;
                // Reads every job with an IFC model (the same query as GetJobNameExpIFC) and
                // matches in memory. The whole stored IfcFile text must equal the name given apart
                // from case, so a full path and a bare file name do not match.
                foreach (string[] row in ReadList(QueryNameConstants.GET_JOB_NAME_EXP_IFC, r => new[] { Str(r, "NomeCommessa"), Str(r, "IfcFile") }))
                {
                    // Several jobs that share one IFC file are all added, in the order the query
                    // returns them.
                    if (string.Equals(row[1], ifcFileName, StringComparison.OrdinalIgnoreCase))
                        jobs.Add(row[0]);
                }
                return jobs;
            }
            catch (Exception ex) { throw new Exception("GetJobFromIFCName - " + ex.Message); }
        }

        #endregion
    }
}
