/*
 * Builds and stores the performance values a job structure must declare, from test records read
 * through QueryHandler. ListaProveEscluse turns the records GetIttCertJobCe returns for a
 * structure into a quoted string, which a caller can pass to ListaProveDichiaraCe.
 * ListaProveDichiaraCe picks the candidate tests and hands them to ListaProve, or to
 * ListaProvePersiane when the opening type is PW01. Both writers look up any row already stored
 * for each test, then write a value or a placeholder text, and ListaProve also adds translated
 * messages to the caller's err string. ComputeWs derives the RTA value that ListaProvePersiane
 * stores.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DorraLor.FpPro.Dal_m;
using FppLogManager;
using DorraLor.Core.FPPro;
using FppTranslator;

namespace JaldaZa.BO
{
    public class ListaProveBo
    {
        /// <summary>
        /// Returns each IdDescr wrapped in single quotes and appended with no separator, so items A
        /// and B give 'A''B'. An empty result gives an empty string, which ListaProveDichiaraCe
        /// treats as having no exclusion list.
        /// </summary>
        public string ListaProveEscluse(string stato_comm_str_ID)
        {
            string connString = FPPDbConnIni.FPPro.ConnectionString;
            // DbType 1 selects the MySQL connection string and any other value keeps the default
            // one. QueryHandler is initialised again on every call before it is queried.
            if (FPProIni.System.DbType == 1)
            {
                connString = FPPDbConnIni.FPProMySql.ConnectionString;
            }
            QueryHandler.InitQueryHandler(connString, FPProIni.System.MdbPath, FPProIni.System.DbType, FPProIni.System.SQLPath);
            List<IttCertJobCeObj> listDataVal = new List<IttCertJobCeObj>();
            listDataVal = QueryHandler.GetIttCertJobCe(stato_comm_str_ID);

            string ProveIttEscluse = string.Empty;
            foreach (IttCertJobCeObj item in listDataVal)
            {
                ProveIttEscluse = ProveIttEscluse + "'" + item.IdDescr + "'";
            }

            return ProveIttEscluse;
        }

        /// <summary>
        /// Selects the candidate tests and dispatches them. err is passed by reference so the
        /// chosen writer appends to the caller's message text. Neither writer initialises
        /// QueryHandler itself, so this method does that before calling them.
        /// </summary>
        public void ListaProveDichiaraCe(string ProveIttEscluse, string stato_comm_str_ID, string label, string nomecommessa, string TipoApertura, ref string err, string NumCertif)
        {
            string connString = FPPDbConnIni.FPPro.ConnectionString;
            if (FPProIni.System.DbType == 1)
            {
                connString = FPPDbConnIni.FPProMySql.ConnectionString;
            }

            QueryHandler.InitQueryHandler(connString, FPProIni.System.MdbPath, FPProIni.System.DbType, FPProIni.System.SQLPath);


            // Passed as the window/door filter to both queries and is the same value on every
            // call.
            string Finestra_Porta = "1";
            List<ProvaIttObj> ListProvedichiaraCE = new List<ProvaIttObj>();
            // A non-empty exclusion string is passed to GetIttIncludeCe, and only an exactly empty
            // string uses GetIttCeByDichiaraCe; null also takes the first branch.
            if (ProveIttEscluse != "")
            {
                ListProvedichiaraCE = QueryHandler.GetIttIncludeCe(ProveIttEscluse, Finestra_Porta);
            }
            else
            {
                ListProvedichiaraCE = QueryHandler.GetIttCeByDichiaraCe(Finestra_Porta);
            }

            // Only the exact opening type PW01 uses the shutter path, which handles just RTA and
            // TST. Null or any other code goes to ListaProve, which skips those two.
            if (TipoApertura != "PW01")
            {
                ListaProve(ListProvedichiaraCE, stato_comm_str_ID, label, nomecommessa, TipoApertura, ref err, NumCertif);
            }
            else
            {
                ListaProvePersiane(ListProvedichiaraCE, stato_comm_str_ID, label, nomecommessa, TipoApertura, ref err);
            }
        }

        /// <summary>
        /// Writes one value per test into the structure's job records. Apart from TT, a test that
        /// already has a stored row is not overwritten, while TT is deleted and rewritten on every
        /// call. Each message appended to err is preceded by a space. Any exception is logged and
        /// ends the loop, and rows already written stay in place.
        /// </summary>
        public void ListaProve(List<ProvaIttObj> ListProvedichiaraCE, string stato_comm_str_ID, string label, string nomecommessa, string TipoApertura, ref string err, string NumCertif)
        {
            try
            {
                foreach (ProvaIttObj proviDaDichiarare in ListProvedichiaraCE)
                {
                    // controllo che non esiste ancora la proprietà , altrimenti non sovrascrivo
                    StatoCommesseStruttureValCeObj valImported = new StatoCommesseStruttureValCeObj();
                    // Fetched for every test, including TT, RTA and TST, though only the non-TT
                    // branch reads it. An empty PkId means nothing is stored yet for this code.
                    valImported = QueryHandler.GetValCeByJob(stato_comm_str_ID, proviDaDichiarare.Codice);


                    // RTA and TST are left to ListaProvePersiane and are skipped here.
                    if (proviDaDichiarare.Codice != "RTA" && proviDaDichiarare.Codice != "TST")
                    {
                        // TT non trova campo in tabella certificati prestazioni, lo invento!!!
                        if (proviDaDichiarare.Codice == "TT")
                        {
                            string TT = String.Empty;
                            // devo leggere il valore da commarch tt
                            TT = QueryHandler.GetUWValue(nomecommessa, label);

                            // se  Uw allora lo metto ed esco
                            if (TT != "")
                            {
                                QueryHandler.DelIttValueJobCe(stato_comm_str_ID, proviDaDichiarare.Codice);
                                // The translated U value is stored with flag 1, while the
                                // certificate-derived and placeholder writes in this method use
                                // flag 0.
                                QueryHandler.InsertIttValueJobCe(stato_comm_str_ID, "TT", FppTranslatorMsg.GetValue(TT, ""), "1");
                            }
                            else
                            {
                                // NumCertif is a comma-separated list of certificate numbers.
                                // Entries are not trimmed, so "1, 2" queries "1" and " 2". The
                                // performance values of all listed certificates are gathered
                                // before filtering.
                                string[] ListaNumero = NumCertif.Split(',');
                                List<CertificatiCePrestazioniObj> ListCeTT = new List<CertificatiCePrestazioniObj>();
                                foreach (string num in ListaNumero)
                                {
                                    CertificatiCeObj CeTT = QueryHandler.GetCertifValueCe(num);
                                    ListCeTT.AddRange(QueryHandler.GetCertifIttValueCe(CeTT.PkId));
                                }

                                // Only the thermal transmittance entries are kept. When several
                                // certificates provide one, the first in NumCertif order wins.
                                ListCeTT = ListCeTT.Where(x => x.Descrizione == "ID_TRASM_TERMICA").ToList();
                                string valoreTT = "";
                                if (ListCeTT.Count > 0)
                                {
                                    valoreTT = ListCeTT[0].Valore;
                                }
                                // The TT row is replaced even when no value was found, so an empty
                                // value is stored and the missing-data message is added.
                                QueryHandler.DelIttValueJobCe(stato_comm_str_ID, proviDaDichiarare.Codice);
                                QueryHandler.InsertIttValueJobCe(stato_comm_str_ID, proviDaDichiarare.Codice, valoreTT, "0");
                                if (valoreTT == "" )
                                {
                                    err = err + " " + FppTranslatorMsg.GetValue("ID_dati_prova", "");
                                }
                            }
                        }
                        else
                        {
                            // Only tests without a stored row are written here, and Porta_Finestra
                            // decides whether the test applies to this opening type.
                            if (String.IsNullOrEmpty(valImported.PkId))
                            {
                                int Porta_Finestra = 0;
                                // A test flagged for both windows and doors always applies, and so
                                // does any test when TipoApertura is null or empty.
                                if (proviDaDichiarare.Finestra == "1" && proviDaDichiarare.Porta == "1")
                                {
                                    Porta_Finestra = 1;
                                }
                                else
                                {
                                    if (String.IsNullOrEmpty(TipoApertura))
                                    {
                                        Porta_Finestra = 1;
                                    }
                                    else
                                    {
                                        // Prefix checks: W, S, FW or FI mark a window and need
                                        // Finestra 1, while B or D mark a door and need Porta 1.
                                        // For example, FI01 with Finestra 1 applies, but D02 with
                                        // only Finestra 1 does not, and then nothing is written
                                        // for that test.
                                        if ((TipoApertura.Substring(0, 1) == "W" || TipoApertura.Substring(0, 1) == "S" || TipoApertura.Substring(0, 2) == "FW" || TipoApertura.Substring(0, 2) == "FI") && proviDaDichiarare.Finestra == "1")
                                        {
                                            Porta_Finestra = 1;
                                        }
                                        else if ((TipoApertura.Substring(0, 1) == "B" || TipoApertura.Substring(0, 1) == "D") && proviDaDichiarare.Porta == "1")
                                        {
                                            Porta_Finestra = 1;
                                        }
                                    }
                                }

                                if (Porta_Finestra == 1)
                                {
                                    String NPD = "";


                                    // NPD code 1 stores an empty value and 2 stores the
                                    // id_superato text. 0 or any other code stores the id_npd
                                    // text.
                                    switch (proviDaDichiarare.NPD)
                                    {
                                        case "0":
                                            NPD = FppTranslatorMsg.GetValue("id_npd","");
                                            break;
                                        case "1":
                                            NPD = "";
                                            break;
                                        case "2":
                                            NPD = FppTranslatorMsg.GetValue("id_superato", "");
                                            break;
                                        default:
                                            NPD = FppTranslatorMsg.GetValue("id_npd","");
                                            break;
                                    }

                                    // No delete is needed because this branch runs only when no
                                    // row exists for the code.
                                    QueryHandler.InsertIttValueJobCe(stato_comm_str_ID, proviDaDichiarare.Codice, NPD, "0");
                                    // A mandatory test written from a placeholder adds the
                                    // missing-certificate message.
                                    if (proviDaDichiarare.Obbligatorio == "1")
                                    {
                                        err = err + " " + FppTranslatorMsg.GetValue("ID_manca_certificato_per_voce", "");
                                    }

                                    // Checks the accumulated err, not only this test's messages.
                                    // ID_dati_prova is therefore added only if nothing has been
                                    // appended so far, either earlier in this call or by the
                                    // caller.
                                    if (NPD == "" && err == "")
                                    {
                                        err = err + " " + FppTranslatorMsg.GetValue("ID_dati_prova", "");
                                    }
                                }
                            }
                            else
                            {
                                // An existing row is kept as it is, and an empty stored value only
                                // adds the missing-data message.
                                if (valImported.Valore == "")
                                {
                                    err = err + " " + FppTranslatorMsg.GetValue("ID_dati_prova", "");
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteLogException("(JaldaZa.BO) ListaProve - EXCEPTION: " + ex.Message);
            }
        }

        /// <summary>
        /// Shutter variant that handles only RTA and TST and ignores every other code. A found or
        /// computed value replaces the stored row. Otherwise a placeholder is written only when no
        /// row exists yet. Unlike ListaProve, it adds nothing to err, and every write uses flag 1.
        /// </summary>
        public void ListaProvePersiane(List<ProvaIttObj> ListProvedichiaraCE, string stato_comm_str_ID, string label, string nomecommessa, string TipoApertura, ref string err)
        {
            try
            {
                foreach (ProvaIttObj proviDaDichiarare in ListProvedichiaraCE)
                {
                    StatoCommesseStruttureValCeObj valImported = new StatoCommesseStruttureValCeObj();
                    valImported = QueryHandler.GetValCeByJob(stato_comm_str_ID, proviDaDichiarare.Codice);

                    if (proviDaDichiarare.Codice == "RTA" || proviDaDichiarare.Codice == "TST")
                    {
                        if (proviDaDichiarare.Codice == "TST")
                        {
                            String FS = String.Empty;
                            // A non-empty FS value is passed to the translator as a message key
                            // and stored, replacing any existing TST row.
                            FS = QueryHandler.GetFSValue(nomecommessa, label);
                            if (FS != "")
                            {
                                QueryHandler.DelIttValueJobCe(stato_comm_str_ID, proviDaDichiarare.Codice);
                                QueryHandler.InsertIttValueJobCe(stato_comm_str_ID, "TST", FppTranslatorMsg.GetValue(FS, ""), "1");
                            }
                            else
                            {
                                // Without an FS value and without a stored row, the placeholder
                                // chosen from the NPD code is stored.
                                if (String.IsNullOrEmpty(valImported.PkId))
                                {
                                    String NPD = "";
                                    switch (proviDaDichiarare.NPD)
                                    {
                                        case "0":
                                            NPD = FppTranslatorMsg.GetValue("id_npd","");
                                            break;
                                        case "1":
                                            NPD = "";
                                            break;
                                        case "2":
                                            NPD = FppTranslatorMsg.GetValue("id_superato", "");
                                            break;
                                        default:
                                            NPD = FppTranslatorMsg.GetValue("id_npd","");
                                            break;
                                    }
                                    QueryHandler.DelIttValueJobCe(stato_comm_str_ID, proviDaDichiarare.Codice);
                                    QueryHandler.InsertIttValueJobCe(stato_comm_str_ID, "TST", NPD, "1");
                                }
                            }
                        }
                        else if (proviDaDichiarare.Codice == "RTA")
                        {
                            double RW = 0;
                            // ComputeWs returns 0 when there is no usable RS value, so RW > 0
                            // means a computed value exists.
                            RW = ComputeWs(nomecommessa, label);
                            if (RW > 0)
                            {
                                QueryHandler.DelIttValueJobCe(stato_comm_str_ID, proviDaDichiarare.Codice);
                                // RW.ToString() follows the current culture, so 1.21 may be
                                // written with a comma as the decimal separator. The string then
                                // passes through the translator like a message key.
                                QueryHandler.InsertIttValueJobCe(stato_comm_str_ID, "RTA", FppTranslatorMsg.GetValue(RW.ToString(), ""), "1");
                            }
                            else
                            {
                                // Same placeholder fallback as for TST.
                                if (String.IsNullOrEmpty(valImported.PkId))
                                {
                                    String NPD = "";
                                    switch (proviDaDichiarare.NPD)
                                    {
                                        case "0":
                                            NPD = FppTranslatorMsg.GetValue("id_npd","");
                                            break;
                                        case "1":
                                            NPD = "";
                                            break;
                                        case "2":
                                            NPD = FppTranslatorMsg.GetValue("id_superato", "");
                                            break;
                                        default:
                                            NPD = FppTranslatorMsg.GetValue("id_npd","");
                                            break;
                                    }
                                    QueryHandler.DelIttValueJobCe(stato_comm_str_ID, proviDaDichiarare.Codice);
                                    QueryHandler.InsertIttValueJobCe(stato_comm_str_ID, "RTA", NPD, "1");
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteLogException("(JaldaZa.BO) ListaProvePersiane - EXCEPTION: " + ex.Message);
            }
        }

        public double ComputeWs(string commessa, string Label)
        {
            double RW = 0;
            try
            {
                string RSvalue = string.Empty;
                RSvalue = QueryHandler.GetRSValue(commessa, Label);
                if (!string.IsNullOrEmpty(RSvalue) && Convert.ToDouble(RSvalue) > 0)
                {
                    RW = 0.55 * Convert.ToDouble(RSvalue) + 0.11;
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteLogException("(JaldaZa.BO) ComputeWs - EXCEPTION: " + ex.Message);
            }
            return RW;
        }
    }
}
