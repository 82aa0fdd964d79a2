#region Using directives
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.Common;
using System.Text.RegularExpressions;
#endregion

namespace DorraLor.FpPro.Dal_m
{
    /// <summary>
    /// CE marking: certificates, tests and their values per structure, declarations of
    /// performance and serial numbers (DOCCECS.XML).
    /// </summary>
    public static partial class QueryHandler
    {
        #region Certificates

        /// <summary>
        /// Certificate and laboratory of the structure.
        /// </summary>
        public static GetJobCeObj GetJobCe(string idStruct)
        {
            try
            {
                return ReadFirst(QueryNameConstants.GET_JOB_CE, r => new GetJobCeObj
                {
                    NumCertificato = Str(r, "NumCertificato"),
                    Laboratorio = Str(r, "Laboratorio")
                }, "@id", ToId(idStruct));
            }
            catch (Exception ex) { throw new Exception("GetJobCe - " + ex.Message); }
        }

        /// <summary>
        /// Certificate with this number; an empty object when there is none.
        /// </summary>
        public static CertificatiCeObj GetCertifValueCe(string numCertificato)
        {
            try
            {
                return ReadFirst(QueryNameConstants.GET_CERTIF_VALUE_CE, r => new CertificatiCeObj
                {
                    PkId = Str(r, "pkId"),
                    TipoApertura = Str(r, "TipoApertura"),
                    Marca = Str(r, "Marca"),
                    Serie = Str(r, "Serie"),
                    DescrUso = Str(r, "DescrUso"),
                    DirettivaRiferimento = Str(r, "DirettivaRiferimento"),
                    ModelloEtichetta = Str(r, "ModelloEtichetta"),
                    ModelloEtichettaMini = Str(r, "ModelloEtichettaMini"),
                    Prm = Str(r, "Prm"),
                    NumeroAnte = Str(r, "NumeroAnte"),
                    Pdf = Str(r, "Pdf"),
                    Notes = Str(r, "Notes"),
                    Laboratorio = Str(r, "Laboratorio"),
                    NumCertificato = Str(r, "NumCertificato"),
                    DimL = Str(r, "DimL"),
                    DimH = Str(r, "DimH"),
                    CertifPdf = Str(r, "CertifPdf"),
                    NumIdentif = Str(r, "NumIdentif"),
                    AoC1 = Str(r, "AoC1"),
                    AnnoNorma = Str(r, "AnnoNorma"),
                    DoorWin = Str(r, "DoorWin"),
                    Materiale = Str(r, "Materiale"),
                    Obsoleto = Str(r, "Obsoleto"),
                    NomeCertificatore = Str(r, "NomeCertificatore"),
                    NumeroCertificatoCe = Str(r, "NumeroCertificatoCe")
                }, "@num", numCertificato ?? string.Empty);
            }
            catch (Exception ex) { throw new Exception("GetCertifValueCe - " + ex.Message); }
        }

        /// <summary>
        /// Performances declared by the certificate with id certId.
        /// </summary>
        public static List<CertificatiCePrestazioniObj> GetCertifIttValueCe(string certId)
        {
            try
            {
                return ReadList(QueryNameConstants.GET_CERTIF_ITTVALUE_CE, r => new CertificatiCePrestazioniObj
                {
                    PkId = Str(r, "pkId"),
                    CertificatiCeId = Str(r, "CertificatiCeId"),
                    Descrizione = Str(r, "Descrizione"),
                    Valore = Str(r, "Valore"),
                    TipoEstend = Str(r, "TipoEstend"),
                    ValoreEstend = Str(r, "ValoreEstend"),
                    GuidCode = Str(r, "GuidCode"),
                    UwCalcolato = Str(r, "UwCalcolato")
                }, "@id", ToId(certId));
            }
            catch (Exception ex) { throw new Exception("GetCertifIttValueCe - " + ex.Message); }
        }

        /// <summary>
        /// Data of the certificate the structure refers to.
        /// </summary>
        public static CertifInfoObj GetCertifInfo(string idStruct)
        {
            try
            {
                return ReadFirst(QueryNameConstants.GET_CERTIF_INFO, r => new CertifInfoObj
                {
                    TipoApertura = Str(r, "TipoApertura"),
                    Marca = Str(r, "Marca"),
                    Serie = Str(r, "Serie"),
                    DescrUso = Str(r, "DescrUso"),
                    DirettivaRiferimento = Str(r, "DirettivaRiferimento"),
                    StatoCommesseStruttureId = Str(r, "StrId")
                }, "@id", ToId(idStruct));
            }
            catch (Exception ex) { throw new Exception("GetCertifInfo - " + ex.Message); }
        }

        /// <summary>
        /// Certificate data printed on the declaration of performance of the structure.
        /// </summary>
        public static GetCertifCeDataPerfAttObj GetCertifCeDataPerfAtt(string idStruct)
        {
            try
            {
                return ReadFirst(QueryNameConstants.GET_CERTIFCE_DATA_PERFATT, r => new GetCertifCeDataPerfAttObj
                {
                    DescrUso = Str(r, "DescrUso"),
                    AOC1 = Str(r, "AoC1"),
                    Laboratorio = Str(r, "Laboratorio"),
                    NumCertificato = Str(r, "NumCertificato"),
                    NumIdentif = Str(r, "NumIdentif"),
                    NumeroCertificatoCe = Str(r, "NumeroCertificatoCe"),
                    NomeCertificatore = Str(r, "NomeCertificatore"),
                    TipoApertura = Str(r, "TipoApertura"),
                    Marca = Str(r, "Marca"),
                    Serie = Str(r, "Serie"),
                    DirettivaRiferimento = Str(r, "DirettivaRiferimento"),
                    StatoCommesseStruttureId = Str(r, "StrId")
                }, "@id", ToId(idStruct));
            }
            catch (Exception ex) { throw new Exception("GetCertifCeDataPerfAtt - " + ex.Message); }
        }

        /// <summary>
        /// Declaration model of the standard and system of attestation given.
        /// </summary>
        public static NormeMarcaturaCeObj GetNormeMarcaturaCeObj(string norma, string aoc)
        {
            try
            {
                return ReadFirst(QueryNameConstants.GET_NORME_MARCATURA_CE, r => new NormeMarcaturaCeObj
                {
                    PkId = Str(r, "pkId"),
                    ModelloDichiarazione = Str(r, "ModelloDichiarazione"),
                    Aoc = Str(r, "Aoc"),
                    ModelloDichiarazioneDop = Str(r, "ModelloDichiarazioneDop"),
                    Norma = Str(r, "Norma")
                }, "@norma", norma ?? string.Empty, "@aoc", aoc ?? string.Empty);
            }
            catch (Exception ex) { throw new Exception("GetNormeMarcaturaCeObj - " + ex.Message); }
        }

        /// <summary>
        /// Text of a CE option (for example the description of a standard); "" when absent.
        /// </summary>
        public static string GetFpOptionItem(string item)
        {
            try { return ScalarString(QueryNameConstants.GET_OPTION_ITEM, "@item", item); }
            catch (Exception ex) { throw new Exception("GetFpOptionItem - " + ex.Message); }
        }

        /// <summary>
        /// File name of the use and maintenance manual, relative to the CE documents folder.
        /// </summary>
        public static string GetFileManualCe()
        {
            try { return ScalarString(QueryNameConstants.GET_FILE_MANUAL_CE); }
            catch (Exception ex) { throw new Exception("GetFileManualCe - " + ex.Message); }
        }

        /// <summary>
        /// File name of the damage notice, relative to the CE documents folder.
        /// </summary>
        public static string GetFileDamageCe()
        {
            try { return ScalarString(QueryNameConstants.GET_FILE_DAMAGE_CE); }
            catch (Exception ex) { throw new Exception("GetFileDamageCe - " + ex.Message); }
        }

        #endregion

        #region Tests

        private static ProvaIttObj MapProva(DbDataReader r)
        {
            return new ProvaIttObj
            {
                PkId = Str(r, "pkId"),
                IdDescr = Str(r, "IdDescr"),
                Descr = Str(r, "Descr"),
                Immagine = Str(r, "Immagine"),
                TipoEstend = Str(r, "TipoEstend"),
                ValEstend = Str(r, "ValEstend"),
                UwCalcolato = Str(r, "UwCalcolato"),
                Codice = Str(r, "Codice"),
                Obbligatorio = Str(r, "Obbligatorio"),
                DichiaraCe = Str(r, "DichiaraCe"),
                NPD = Str(r, "NPD"),
                Porta = Str(r, "Porta"),
                Finestra = Str(r, "Finestra")
            };
        }

        private static StatoCommesseStruttureValCeObj MapValCe(DbDataReader r)
        {
            return new StatoCommesseStruttureValCeObj
            {
                PkId = Str(r, "pkId"),
                StatoCommesseStrutture = Str(r, "stato_commesse_strutture_id"),
                IdProvaItt = Str(r, "id_prova_itt"),
                Valore = Str(r, "valore"),
                VieneDaCe = Str(r, "viene_da_ce")
            };
        }

        public static List<ProvaIttObj> GetAllProvaItt()
        {
            try { return ReadList(QueryNameConstants.GET_ALL_PROVAITT, MapProva); }
            catch (Exception ex) { throw new Exception("GetAllProvaItt - " + ex.Message); }
        }

        /// <summary>
        /// Tests that the structure with id idStruct holds no value for yet.
        /// </summary>
        public static List<ProvaIttObj> GetFilteredProvaItt(string idStruct)
        {
            try { return ReadList(QueryNameConstants.GET_FILTERED_PROVAITT, MapProva, "@id", ToId(idStruct)); }
            catch (Exception ex) { throw new Exception("GetFilteredProvaItt - " + ex.Message); }
        }

        /// <summary>
        /// Test with this code; an empty object when there is none.
        /// </summary>
        public static ProvaIttObj GetTestsFromCode(string code)
        {
            try { return ReadFirst(QueryNameConstants.GET_TESTS_FROM_CODE, MapProva, "@code", code); }
            catch (Exception ex) { throw new Exception("GetTestsFromCode - " + ex.Message); }
        }

        /// <summary>
        /// Tests declared in CE marking for windows or doors (finestraPorta "1").
        /// </summary>
        public static List<ProvaIttObj> GetIttCeByDichiaraCe(string finestraPorta)
        {
            try { return ReadList(QueryNameConstants.GET_IIT_CE_BYDICHIARACE, MapProva, "@fp", ToId(finestraPorta)); }
            catch (Exception ex) { throw new Exception("GetIttCeByDichiaraCe - " + ex.Message); }
        }

        /// <summary>
        /// As GetIttCeByDichiaraCe, leaving out the tests named in proveEscluse, written as quoted
        /// names one after the other ('APE''WT').
        /// </summary>
        public static List<ProvaIttObj> GetIttIncludeCe(string proveEscluse, string finestraPorta)
        {
            try
            {
                List<string> escluse = new List<string>();
                foreach (Match m in Regex.Matches(proveEscluse ?? string.Empty, "'([^']*)'"))
                    escluse.Add(m.Groups[1].Value);
                List<ProvaIttObj> list = ReadList(QueryNameConstants.GET_IIT_INCLUDE_CE, MapProva, "@fp", ToId(finestraPorta));
                return list.FindAll(x => !escluse.Contains(x.IdDescr));
            }
            catch (Exception ex) { throw new Exception("GetIttIncludeCe - " + ex.Message); }
        }

        /// <summary>
        /// Tests of the structure whose value came from its certificate.
        /// </summary>
        public static List<IttCertJobCeObj> GetIttCertJobCe(string idStruct)
        {
            try
            {
                return ReadList(QueryNameConstants.GET_ITT_CERT_JOB_CE, r => new IttCertJobCeObj
                {
                    IdDescr = Str(r, "IdDescr"),
                    Porta = Str(r, "Porta"),
                    Finestra = Str(r, "Finestra"),
                    Codice = Str(r, "Codice")
                }, "@id", ToId(idStruct));
            }
            catch (Exception ex) { throw new Exception("GetIttCertJobCe - " + ex.Message); }
        }

        /// <summary>
        /// Values the test with this code may take.
        /// </summary>
        public static ObservableCollection<TestsInfoObj> GetTestValue(string code)
        {
            try
            {
                return new ObservableCollection<TestsInfoObj>(ReadList(QueryNameConstants.GET_TEST_VALUE, r => new TestsInfoObj
                {
                    IdProvaItt = Str(r, "IdProvaItt"),
                    IdDescr = Str(r, "IdDescr"),
                    Valore = Str(r, "Valore")
                }, "@code", code));
            }
            catch (Exception ex) { throw new Exception("GetTestValue - " + ex.Message); }
        }

        /// <summary>
        /// Tests of the structure with their values and descriptions.
        /// </summary>
        public static List<TestsInfoObj> GetTestsInfo(string idStruct)
        {
            try
            {
                return ReadList(QueryNameConstants.GET_TESTS_INFO, r => new TestsInfoObj
                {
                    IdDescr = Str(r, "IdDescr"),
                    Valore = Str(r, "valore"),
                    IdProvaItt = Str(r, "id_prova_itt"),
                    VieneDaCe = Int(r, "viene_da_ce")
                }, "@id", ToId(idStruct));
            }
            catch (Exception ex) { throw new Exception("GetTestsInfo - " + ex.Message); }
        }

        /// <summary>
        /// Test values stored for the structure with id idStruct.
        /// </summary>
        public static List<StatoCommesseStruttureValCeObj> GetStructTests(string idStruct)
        {
            try { return ReadList(QueryNameConstants.GET_STRUCT_TESTS, MapValCe, "@id", ToId(idStruct)); }
            catch (Exception ex) { throw new Exception("GetStructTests - " + ex.Message); }
        }

        /// <summary>
        /// Test values stored for the structure with this label in the job.
        /// </summary>
        public static List<StatoCommesseStruttureValCeObj> GetStructValCe(string jobName, string label)
        {
            try { return ReadList(QueryNameConstants.GET_STRUCT_VALCE, MapValCe, "@job", jobName, "@label", label); }
            catch (Exception ex) { throw new Exception("GetStructValCe - " + ex.Message); }
        }

        /// <summary>
        /// Value of one test of the structure; an empty object (PkId "") when none is stored.
        /// </summary>
        public static StatoCommesseStruttureValCeObj GetValCeByJob(string idStruct, string code)
        {
            try { return ReadFirst(QueryNameConstants.GET_VAL_CE_BYJOB, MapValCe, "@id", ToId(idStruct), "@code", code); }
            catch (Exception ex) { throw new Exception("GetValCeByJob - " + ex.Message); }
        }

        public static int DelIttValueJobCe(string idStruct, string code)
        {
            try { return ExecuteNonQuery(QueryNameConstants.DEL_IIT_VALUE_JOB_CE, "@id", ToId(idStruct), "@code", code); }
            catch (Exception ex) { throw new Exception("DelIttValueJobCe - " + ex.Message); }
        }

        /// <summary>
        /// vieneDaCe is "1" when the value comes from the job data, "0" otherwise.
        /// </summary>
        public static int InsertIttValueJobCe(string idStruct, string code, string value, string vieneDaCe)
        {
            try
            {
                return ExecuteNonQuery(QueryNameConstants.INSERT_IIT_VALUE_JOB_CE, "@id", ToId(idStruct), "@code", code,
                                       "@value", value, "@fromCe", ToId(vieneDaCe));
            }
            catch (Exception ex) { throw new Exception("InsertIttValueJobCe - " + ex.Message); }
        }

        /// <summary>
        /// Sets the value of the test row with id provaId.
        /// </summary>
        public static int UpdateIttValueJobCE(string value, string provaId)
        {
            try { return ExecuteNonQuery(QueryNameConstants.UPDATE_IIT_VALUE_JOB_CE, "@value", value, "@id", ToId(provaId)); }
            catch (Exception ex) { throw new Exception("UpdateIttValueJobCE - " + ex.Message); }
        }

        /// <summary>
        /// The test rules of CE marking in force from July 2013 for windows.
        /// </summary>
        public static int UpdateProvaItt_Finestra()
        {
            try { return ExecuteNonQuery(QueryNameConstants.UPDATE_PROVAITT_FINESTRA_CE); }
            catch (Exception ex) { throw new Exception("UpdateProvaItt_Finestra - " + ex.Message); }
        }

        /// <summary>
        /// The test rules of CE marking in force from July 2013 for doors.
        /// </summary>
        public static int UpdateProvaItt_Porta()
        {
            try { return ExecuteNonQuery(QueryNameConstants.UPDATE_PROVAITT_PORTA_CE); }
            catch (Exception ex) { throw new Exception("UpdateProvaItt_Porta - " + ex.Message); }
        }

        #endregion

        #region Declarations of performance

        /// <summary>
        /// Progressive of the declarations of the year; an empty object when the year has none.
        /// </summary>
        public static DopCeObj GetDopCe(string anno)
        {
            try
            {
                return ReadFirst(QueryNameConstants.GET_DOP_CE, r => new DopCeObj
                {
                    Anno = Str(r, "Anno"),
                    ProgressivoCertPrest = Str(r, "ProgressivoCertPrest")
                }, "@anno", anno);
            }
            catch (Exception ex) { throw new Exception("GetDopCe - " + ex.Message); }
        }

        public static int InsertValueDopCe(string anno, string progressivo)
        {
            try { return ExecuteNonQuery(QueryNameConstants.INSERT_VALUE_DOP_CE, "@anno", anno, "@prog", progressivo); }
            catch (Exception ex) { throw new Exception("InsertValueDopCe - " + ex.Message); }
        }

        #endregion

        #region Serial numbers

        /// <summary>
        /// Serial numbers given to the structure with this label in the job.
        /// </summary>
        public static List<string> GetMatMobCe(string jobName, string label)
        {
            try { return ReadList(QueryNameConstants.GET_MAT_MOB_CE, r => Str(r, "Matricola"), "@job", jobName, "@label", label); }
            catch (Exception ex) { throw new Exception("GetMatMobCe - " + ex.Message); }
        }

        /// <summary>
        /// Serial number to row id, for the structures of the job with the labels given (one
        /// label or several joined with a vertical tab; empty gives all).
        /// </summary>
        public static Dictionary<string, string> GetIdMatMobCe(string jobName, string labelList)
        {
            try
            {
                List<string> labels = SplitLabels(labelList);
                Dictionary<string, string> dic = new Dictionary<string, string>();
                foreach (string[] row in ReadList(QueryNameConstants.GET_ID_MAT_MOB_CE, r => new[] { Str(r, "Matricola"), Str(r, "pkId"), Str(r, "label") }, "@job", jobName))
                {
                    if (labels.Count == 0 || labels.Contains(row[2]))
                        dic[row[0]] = row[1];
                }
                return dic;
            }
            catch (Exception ex) { throw new Exception("GetIdMatMobCe - " + ex.Message); }
        }

        /// <summary>
        /// Every serial number given so far, of any job.
        /// </summary>
        public static List<string> GetIdMatMobCeAll()
        {
            try { return ReadList(QueryNameConstants.GET_ID_MAT_MOB_CE_ALL, r => Str(r, "Matricola")); }
            catch (Exception ex) { throw new Exception("GetIdMatMobCeAll - " + ex.Message); }
        }

        /// <summary>
        /// Adds the serial number matricola to the structure with id idStruct.
        /// </summary>
        public static int InsertMatrMobCE(string idStruct, string matricola)
        {
            try { return ExecuteNonQuery(QueryNameConstants.INSERT_MATR_MOB_CE, "@id", ToId(idStruct), "@matr", matricola); }
            catch (Exception ex) { throw new Exception("InsertMatrMobCE - " + ex.Message); }
        }

        public static int UpdateMatrMobCE(string matricola, string idMatricola)
        {
            try { return ExecuteNonQuery(QueryNameConstants.UPDATE_MATR_MOB_CE, "@matr", matricola, "@id", ToId(idMatricola)); }
            catch (Exception ex) { throw new Exception("UpdateMatrMobCE - " + ex.Message); }
        }

        public static int DelMatrMobCE(string idMatricola)
        {
            try { return ExecuteNonQuery(QueryNameConstants.DEL_MATR_MOB_CE, "@id", ToId(idMatricola)); }
            catch (Exception ex) { throw new Exception("DelMatrMobCE - " + ex.Message); }
        }

        #endregion
    }
}
