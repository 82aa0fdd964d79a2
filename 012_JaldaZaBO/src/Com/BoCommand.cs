using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;
using DorraLor.Core.FPPro;
using DorraLor.FpPro.Dal_m;
using DorraLor.FpReport.Utilities;
using FppLogManager;
using FppTranslator;
using JaldaZa.BO;
using JaldaZa.Model;

namespace JaldaZa.Com
{
    /// <summary>
    /// The commands of the CE documents window of one job: serial numbers, reset of the tests of
    /// an item, the dot-matrix label file, the ANFIT label request, and the CE documents, serial
    /// number labels and export to the management system printed through fpReport.
    /// </summary>
    public class BoCommand
    {
        private readonly string _nomeCommessa;

        /// <summary>
        /// Initialises QueryHandler with the connection string for the configured database type,
        /// MySQL when DbType is 1.
        /// </summary>
        public BoCommand(string NomeCommessa)
        {
            _nomeCommessa = NomeCommessa;
            var connectionstr = FPPDbConnIni.FPPro.ConnectionString;
            if (FPProIni.System.DbType == 1) connectionstr = FPPDbConnIni.FPProMySql.ConnectionString;
            QueryHandler.InitQueryHandler(connectionstr, FPProIni.System.MdbPath, FPProIni.System.DbType, FPProIni.System.SQLPath);
        }

        #region Serial numbers

        /// <summary>
        /// Id of the structure with this label in the job; "" when the lookup fails.
        /// </summary>
        public string GetIdStruct(string jobName, string label)
        {
            return SelListaMatricole.GetIdStruct(jobName, label);
        }

        public void InsertMatricola(string idStruct, string matricola)
        {
            SelListaMatricole.InsertMatricola(idStruct, matricola);
        }

        public void UpdateMatricola(string matricola, string idMatricola)
        {
            SelListaMatricole.UpdateMatricola(matricola, idMatricola);
        }

        public void DeleteMatricola(string idMatricola)
        {
            SelListaMatricole.DeleteMatricola(idMatricola);
        }

        /// <summary>
        /// Serial number of the index-th unit of the item: the job, the label and the index on
        /// three digits, without the dashes and underscores that serial numbers are stored
        /// without. Example: job "J-1", label "A", index 2 give "J1A002".
        /// </summary>
        public string CreateMatricola(string jobName, string label, int index)
        {
            return (jobName + label).Replace("-", "").Replace("_", "").Replace(" ", "") + index.ToString("D3");
        }

        #endregion

        /// <summary>
        /// Removes every test value of the structure; the next load of the items writes the
        /// declared tests again with their values from the job, the certificate or the defaults.
        /// </summary>
        public void ResetProveCE(string stato_comm_str_ID)
        {
            try
            {
                QueryHandler.DelAllIttValueJobCe(stato_comm_str_ID);
            }
            catch (Exception e)
            {
                LogManager.WriteLogException("(JaldaZa.Com) ResetProveCE - EXCEPTION: " + e.Message);
            }
        }

        /// <summary>
        /// Writes the data of the CE labels for the dot-matrix printer to
        /// ExportPath\&lt;job&gt;_CE.xml: the job with its delivery date, the firm, the client, the
        /// collaborator and the installer, and per item its certificate, tests and serial numbers.
        /// sConfirmCE receives the message shown to the user: the file written, or the error.
        /// </summary>
        public void WriteDotMatrixXml(ref string sConfirmCE, string jobName, string labels, ObservableCollection<VociModel> voci,
                                      WorkingPeople cliente, WorkingPeople collaboratore, WorkingPeople posatore, bool valIdentity)
        {
            try
            {
                var firm = QueryHandler.GetFirmInfo();
                var dataCons = QueryHandler.GetJobDataConsegna(jobName);

                var root = new XElement("CE_DOTMATRIX",
                    new XAttribute("Job", jobName),
                    new XAttribute("Labels", labels ?? string.Empty),
                    new XAttribute("DataConsegna", dataCons),
                    new XAttribute("Identificazione", valIdentity ? "1" : "0"),
                    new XElement("FIRM", new XAttribute("RagSoc", firm.RagioneSociale ?? string.Empty), new XAttribute("InfoEtichettaCE", firm.InfoEtichettaCE ?? string.Empty)),
                    Person("CLIENTE", cliente),
                    Person("COLLABORATORE", collaboratore),
                    Person("POSATORE", posatore));

                foreach (var voce in voci)
                {
                    var item = new XElement("ITEM",
                        new XAttribute("Label", voce.Label ?? string.Empty),
                        new XAttribute("Voce", voce.Voce ?? string.Empty),
                        new XAttribute("Descr", voce.Descr ?? string.Empty),
                        new XAttribute("Quantita", voce.Quantita ?? string.Empty),
                        new XAttribute("MisuraLxH", voce.MisuraLxH ?? string.Empty),
                        new XAttribute("TipoApertura", voce.Tipo_Apertura ?? string.Empty),
                        new XAttribute("NumCertificato", voce.Num_Certificato ?? string.Empty),
                        new XAttribute("Laboratorio", voce.Laboratorio ?? string.Empty),
                        new XAttribute("Fpc", voce.fpc ?? string.Empty));
                    foreach (var prova in voce.ListProve)
                    {
                        item.Add(new XElement("PROVA", new XAttribute("Codice", prova.Codice ?? string.Empty),
                            new XAttribute("Nome", prova.Nome ?? string.Empty), new XAttribute("Valore", prova.Valore ?? string.Empty)));
                    }
                    foreach (var matricola in voce.ListMatricole)
                    {
                        item.Add(new XElement("MATRICOLA", matricola.Valore ?? string.Empty));
                    }
                    root.Add(item);
                }

                Directory.CreateDirectory(FPProIni.System.ExportPath);
                var file = Path.Combine(FPProIni.System.ExportPath, jobName + "_CE.xml");
                new XDocument(new XDeclaration("1.0", "utf-8", null), root).Save(file);
                sConfirmCE = FppTranslatorMsg.GetValue("ID_DOTMATRIX", "") + ": " + file;
            }
            catch (Exception e)
            {
                LogManager.WriteLogException("(JaldaZa.Com) WriteDotMatrixXml - EXCEPTION: " + e.Message);
                sConfirmCE = FppTranslatorMsg.GetValue("ID_ERRORE", "") + " " + e.Message;
            }
        }

        private static XElement Person(string name, WorkingPeople person)
        {
            return new XElement(name,
                new XAttribute("IdPers", person == null ? string.Empty : person.IdPers ?? string.Empty),
                new XAttribute("RagSoc", person == null ? string.Empty : person.RagSoc ?? string.Empty));
        }

        /// <summary>
        /// Sends the job's items (labels joined with a vertical tab; empty sends all) with their stored
        /// quantity and size, certificate and tests to the ANFIT label service at
        /// FppDb.Ini GENERAL/ANFIT_URL, stores the label it answers as the job's ANFIT label and
        /// returns it. The reply is XML with the label in its ETICHETTA element. Returns "" when no
        /// address is set or the request fails.
        /// </summary>
        public string SendRequestToAnfit(string jobName, string labels)
        {
            var etichetta = string.Empty;
            try
            {
                var url = FPDbIni.General.AnfitUrl;
                if (string.IsNullOrEmpty(url))
                {
                    LogManager.WriteLogWarning("(JaldaZa.Com) SendRequestToAnfit - no ANFIT_URL set");
                    return etichetta;
                }

                var request = new XElement("ANFIT_REQUEST",
                    new XAttribute("Job", jobName),
                    new XAttribute("Guid", QueryHandler.GetGuidJob(jobName)));
                foreach (var voce in QueryHandler.GetJobCeInfo(jobName, labels))
                {
                    var size = QueryHandler.GetVoceInfoStruttura(voce.StatoCommStrId);
                    var item = new XElement("ITEM",
                        new XAttribute("Label", voce.Label),
                        new XAttribute("Voce", size.Voce),
                        new XAttribute("Quantita", size.Quantita),
                        new XAttribute("Larghezza", size.Larghezza),
                        new XAttribute("Altezza", size.Altezza),
                        new XAttribute("TipoApertura", voce.TipoApertura),
                        new XAttribute("NumCertificato", voce.NumCertificato),
                        new XAttribute("Laboratorio", voce.Laboratorio));
                    foreach (var prova in QueryHandler.GetStructTests(voce.StatoCommStrId))
                    {
                        item.Add(new XElement("PROVA", new XAttribute("Codice", prova.IdProvaItt), new XAttribute("Valore", prova.Valore)));
                    }
                    request.Add(item);
                }

                string reply;
                using (var client = new WebClient())
                {
                    client.Encoding = Encoding.UTF8;
                    client.Headers[HttpRequestHeader.ContentType] = "text/xml; charset=utf-8";
                    reply = client.UploadString(url, "POST", request.ToString());
                }

                var element = XDocument.Parse(reply).Descendants("ETICHETTA").FirstOrDefault();
                if (element != null)
                {
                    etichetta = element.Value;
                    QueryHandler.UpdateEtichettaAnfit(etichetta, jobName);
                }
            }
            catch (Exception e)
            {
                LogManager.WriteLogException("(JaldaZa.Com) SendRequestToAnfit - EXCEPTION: " + e.Message);
            }
            return etichetta;
        }

        #region Printing through fpReport

        /// <summary>
        /// CE documents of the items (label to alternative description), delivered to consegnatoA.
        /// </summary>
        public void PrintDocumentCE(string jobName, Dictionary<string, string> voci, string consegnatoA)
        {
            ShowReport(jobName, voci, consegnatoA, FpReportParamObject.FpReportMode.DOC_CE);
        }

        /// <summary>
        /// Export of the CE documents to the management system; fpReport writes it without
        /// showing its window.
        /// </summary>
        public void PrintExportToGest(string jobName, Dictionary<string, string> voci, string consegnatoA)
        {
            ShowReport(jobName, voci, consegnatoA, FpReportParamObject.FpReportMode.EXPORT_GEST);
        }

        /// <summary>
        /// Serial number labels of the items.
        /// </summary>
        public void PrintMatricoleCE(string jobName, Dictionary<string, string> voci)
        {
            ShowReport(jobName, voci, string.Empty, FpReportParamObject.FpReportMode.MATRICOLA_CE);
        }

        /// <summary>
        /// Opens fpReport for the job in the given mode, for the items whose labels are the keys
        /// of voci (fpReport separates labels with a vertical tab).
        /// </summary>
        private static void ShowReport(string jobName, Dictionary<string, string> voci, string consegnatoA, FpReportParamObject.FpReportMode mode)
        {
            try
            {
                var fpo = new FpReportParamObject();
                fpo.fpReportMode = mode;
                fpo.DocCEAgent = consegnatoA ?? string.Empty;
                foreach (var voce in voci)
                {
                    fpo.DictJobItemsLabelAltDescr.Add(voce.Key, voce.Value);
                }
                DorraLor.FpReport.CurrentJob.JobName = jobName;
                new DorraLor.FpReport.Excute().ShowFpReport(jobName, fpo, string.Join("\v", voci.Keys));
            }
            catch (Exception e)
            {
                LogManager.WriteLogException("(JaldaZa.Com) ShowReport " + mode + " - EXCEPTION: " + e.Message);
            }
        }

        #endregion
    }
}
