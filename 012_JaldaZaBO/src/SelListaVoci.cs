/*
 * Loads the list of certified items of a job for display and writes single job fields back to the
 * database. ListaVoci is the main path. It sets up the static QueryHandler and reads one row per
 * item. Each row is checked with MsgErrLabel and ListaProveBo to pick a green, yellow or red
 * status. Quantity, size and preview bitmap come from the file manager built in the constructor,
 * and the item's tests are attached with their selectable values. MsgErrLabel and
 * InitializeComponentCE fill the instance fields DataConsegna, DataConsOK, CeEnabled, ValIdent and
 * JobOrdered as side effects, and the update methods forward single values to QueryHandler and log
 * failures instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using JaldaZa.Model;
using FppLogManager;
using BrareRel;
using DorraLor.Core.FPPro;
using DorraLor.FpPro.Dal_m;
using System.Windows.Media.Imaging;
using FppTranslator;
using System.Collections.ObjectModel;
using System.Drawing.Imaging;
using System.Drawing;
using FppFileManager;

namespace JaldaZa.BO
{
    public class SelListaVoci
    {
        /// <summary>
        /// Delivery date in the default DateTime string form; set by MsgErrLabel and left unchanged
        /// when the job has neither a delivery date nor a GetJobDataConsegnaPrev value.
        /// </summary>
        public string DataConsegna = "";
        /// <summary>
        /// The same delivery date as yyyy-MM-dd; MsgErrLabel resets it to empty on every call
        /// before looking the date up.
        /// </summary>
        public string DataConsOK;
        /// <summary>
        /// Starts true and is set to false by MsgErrLabel whenever an item lacks laboratory or
        /// certificate number; nothing in this class sets it back, so one such item keeps it false
        /// for the life of the instance.
        /// </summary>
        public bool CeEnabled = true;
        /// <summary>
        /// Filled by InitializeComponentCE from the Default_Iden setting on each call.
        /// </summary>
        public bool ValIdent;
        /// <summary>
        /// Set to true by InitializeComponentCE when the job has a unique ID; nothing here sets it
        /// back to false.
        /// </summary>
        public bool JobOrdered;
        /// <summary>
        /// Holds the object GetFFM has just created for this job, which is also what
        /// FppFileManagerObj keeps statically until the next construction; ListaVoci reads its
        /// JobItemsList.
        /// </summary>
        public FppFileManager.FppFileManagerClass _fppFileManagerData;

        /// <summary>
        /// Costruttore
        /// </summary>
        /// <param name="NomeCommessa">Nome Job</param>
        public SelListaVoci(string NomeCommessa)
		{
            // ListaVoci matches its database rows against this object's items by label, so the job
            // given here and the one passed to ListaVoci must agree for the labels to be found.
            _fppFileManagerData = FppFileManagerObj.GetFFM(NomeCommessa);
		}

        /// <summary>
        /// Folder for item preview bitmaps under the configured temporary path, created on access;
        /// CreateDirectory does nothing when the folder already exists.
        /// </summary>
        public static string FullTempPathBitmap
        {
            get
            {
                string result = "";
                try
                {
                    result = Path.Combine(FPProIni.System.TmpPath, "bmp");
                    Directory.CreateDirectory(result);
                }
                catch (IOException)
                {
                    // Only an IOException leads here, falling back to temp\bmp under the start
                    // path, which is not created; other exception types reach the caller.
                    result = Path.Combine(FPProIni.System.StartPath, "temp\\bmp");
                }
                return result;
            }
        }

        /// <summary>
        /// Metodo per estrazione dati commessa
        /// </summary>
        /// <param name="NomeCommessa"></param>
        /// <returns></returns>
        public ObservableCollection<VociModel> ListaVoci(string NomeCommessa = "", string labellist = "")
        {
            // Filled item by item and returned; any exception anywhere in the method, including in
            // InitializeComponentCE at the end, empties it, so the caller gets every item or none.
            var lista = new ObservableCollection<VociModel>();
            try
            {
                var connectionstr = FPPDbConnIni.FPPro.ConnectionString;
                // A DbType of 1 selects the MySQL connection string and any other value the FPPro
                // one; this same three-line setup of the static QueryHandler opens most reading
                // methods here.
                if (FPProIni.System.DbType == 1) connectionstr = FPPDbConnIni.FPProMySql.ConnectionString;
                QueryHandler.InitQueryHandler(connectionstr, FPProIni.System.MdbPath, FPProIni.System.DbType, FPProIni.System.SQLPath);

                //************************************************************
                if (string.IsNullOrEmpty(QueryHandler.GetGuidJob(NomeCommessa)))
                {
                    // A job that has no GUID gets a fresh one written before any item is read.
                    Guid guid = Guid.NewGuid();
                    if (!string.IsNullOrEmpty(guid.ToString()))
                    {
                        QueryHandler.UpdateJobGUID(guid.ToString(), NomeCommessa);
                    }
                }

                QueryHandler.GetEtichettaAnfit(NomeCommessa);

                // Once today reaches the parsed date, the two test updates run and the marker is
                // stored in EticCE, so while that marker stays set later calls skip the block.
                if (FPDbIni.CertificatiCE.EticCE != "7/2013")
                {
                    var thisDay = DateTime.Today;
                    var dtFine = Convert.ToDateTime("01/07/2013");
                    // TotalDays is zero or more when today is on or after the parsed date.
                    if (thisDay.Subtract(dtFine).TotalDays >= 0)
                    {
                        QueryHandler.UpdateProvaItt_Finestra();
                        QueryHandler.UpdateProvaItt_Porta();
                        FPDbIni.CertificatiCE.EticCE = "7/2013";
                    }
                }


                var listaInfoCommessaVoce = new List<GetJobCeInfoObj>();
                // One row per item of the job, restricted by labellist.
                listaInfoCommessaVoce = QueryHandler.GetJobCeInfo(NomeCommessa,labellist);

                var pr = new ListaProveBo();
                // The excluded tests come from the first row only and are reused for every item;
                // with no rows First throws and the catch returns an empty list.
                var provedaEscludere = pr.ListaProveEscluse(listaInfoCommessaVoce.First().StatoCommStrId);
                foreach (GetJobCeInfoObj vocetemp in listaInfoCommessaVoce)
                {
                    var labelErr = string.Empty;

                    var Voci = new JaldaZa.Model.VociModel();

                    //Controllo Dati nella lista Certificati
                    labelErr = MsgErrLabel(vocetemp, NomeCommessa);
                    // Green by default, red when MsgErrLabel reports a missing field, and yellow
                    // when only ListaProveDichiaraCe produced text. Example: MsgErrLabel returns
                    // empty and the test check then sets a message, giving yellow; when
                    // MsgErrLabel already returned text the item stays red whatever the test check
                    // adds.
                    Voci.ErrColor = System.Windows.Media.Brushes.Green;
                    if (!string.IsNullOrEmpty(labelErr))
                    {
                        Voci.ErrColor = System.Windows.Media.Brushes.Red;
                    }

                    // labelErr is passed by ref, so the test check can change the message built so
                    // far; its final text becomes Voci.Err.
                    pr.ListaProveDichiaraCe(provedaEscludere, vocetemp.StatoCommStrId, vocetemp.Label, NomeCommessa, vocetemp.TipoApertura, ref labelErr, vocetemp.NumCertificato);

                    if (!string.IsNullOrEmpty(labelErr) && Voci.ErrColor == System.Windows.Media.Brushes.Green)
                    {
                        Voci.ErrColor = System.Windows.Media.Brushes.Yellow;
                    }

                    Voci.DataCreazione = vocetemp.DataCreazione;
                    Voci.Label = vocetemp.Label;
                    Voci.Voce = vocetemp.Voce;
                    Voci.Laboratorio = vocetemp.Laboratorio;
                    Voci.Num_Certificato = vocetemp.NumCertificato;
                    Voci.Tipo_Apertura = vocetemp.TipoApertura;
                    Voci.stato_comm_str_ID = vocetemp.StatoCommStrId;
                    // The translator key is "ID" joined directly to the Fpc value, with no
                    // underscore.
                    Voci.fpc = FppTranslatorMsg.GetValue("ID" + vocetemp.Fpc);
                    Voci.Descr = vocetemp.Descrizione;
                    Voci.DescrExt = string.Empty;
                    Voci.Err = labelErr;
                    // Serial numbers are loaded per label through SelListaMatricole.
                    Voci.ListMatricole = SelListaMatricole.ListaMatricole(NomeCommessa, vocetemp.Label);

                    var idstruct = QueryHandler.GetIdStruct(NomeCommessa, vocetemp.Label);
                    // Throws if no job item carries this label, which the outer catch turns into an
                    // empty list being returned.
                    Voci.Quantita = _fppFileManagerData.JobItemsList.Where(x => x.label == vocetemp.Label).ToList()[0].quantity.ToString();
                    var lung = 0.0;
                    var alt = 0.0;
                    // Length, height and item number come from the first file-manager item with
                    // the same label, replacing the Voce read from the database; the quantity
                    // above came from that same first match.
                    foreach (var itemStruct in _fppFileManagerData.JobItemsList)
                    {
                        if (itemStruct.label != vocetemp.Label) continue;
                        lung = itemStruct.length;
                        alt = itemStruct.height;
                        Voci.Voce = itemStruct.item.ToString();
                        break;
                    }

                    // Both sizes go through MeasurementUnits.FormatDistance and are joined as
                    // "length x height".
                    Voci.MisuraLxH = MeasurementUnits.FormatDistance(lung) + " x " + MeasurementUnits.FormatDistance(alt);
                    // Voce is parsed as an integer and zero-padded to eight digits, so item 12
                    // looks for 00000012.bmp in the bitmap folder; a non-numeric Voce throws and
                    // empties the whole list.
                    var tmpFullPath = Path.Combine(FullTempPathBitmap, String.Format("{0:D8}{1}", Convert.ToInt32(Voci.Voce), ".bmp"));
                    // Items without a preview file keep ItemBitmap unset.
                    if (File.Exists(tmpFullPath))
                    {
                        var btmpItem = new Bitmap(Image.FromFile(tmpFullPath));
                        var stream = new MemoryStream();

                        // The bitmap is re-encoded as PNG into memory so the WPF BitmapImage is
                        // fed from a stream rather than from the file.
                        btmpItem.Save(stream, ImageFormat.Png);
                        stream.Position = 0;

                        // create your BitmapImage.
                        var bi = new BitmapImage();
                        bi.BeginInit();
                        // The stream is left open and rewound to the start after Save;
                        // BitmapImage reads whatever the stream yields from that position.
                        bi.StreamSource = stream;
                        bi.EndInit();
                        Voci.ItemBitmap = bi;
                        btmpItem.Dispose();
                    }


                    //Costruzione Singola Voce

                    var strcomm = QueryHandler.GetStructTests(Voci.stato_comm_str_ID);
                    // One ProveModel per test stored for this item structure; Obbligatorio is
                    // looked up in the test catalogue by the test code.
                    foreach (var prove in strcomm)
                    {
                        var P = new ProveModel();
                        P.ID = prove.PkId;
                        P.Codice = prove.IdProvaItt;
                        P.stato_comm_str_ID = prove.StatoCommesseStrutture;
                        P.Viene_da_ce = Convert.ToInt32(prove.VieneDaCe);
                        P.Obbligatorio = Convert.ToInt32(QueryHandler.GetTestsFromCode(prove.IdProvaItt).Obbligatorio);
                        // Seven codes map to fixed translator keys; any other code uses "ID_" plus
                        // the code, so code "XY" becomes key "ID_XY".
                        switch (prove.IdProvaItt)
                        {
                            case "RWL":
                                P.Nome = FppTranslatorMsg.GetValue("ID_RESIST_CARICO_VENTO");
                                break;
                            case "APE":
                                P.Nome = FppTranslatorMsg.GetValue("ID_PERM_ARIA");
                                break;
                            case "WT":
                                P.Nome = FppTranslatorMsg.GetValue("ID_TENUTA_ACQUA");
                                break;
                            case "OF":
                                P.Nome = FppTranslatorMsg.GetValue("ID_FORZE_AZIONAMENTO");
                                break;
                            case "APR":
                                P.Nome = FppTranslatorMsg.GetValue("ID_ISOLAMENTO_SUONI");
                                break;
                            case "TT":
                                P.Nome = FppTranslatorMsg.GetValue("ID_TRASM_TERMICA");
                                break;
                            case "H":
                                P.Nome = FppTranslatorMsg.GetValue("ID_H1");
                                break;
                            default:
                                P.Nome = FppTranslatorMsg.GetValue("ID_" + prove.IdProvaItt);
                                break;
                        }
                        //Formattazione TT secondo impostazione
                        if (prove.IdProvaItt == "TT")
                        {
                            // Only the TT value is rounded, to TTNumCifre decimals, and only when
                            // it parses as a number; with TTNumCifre 2 a value of 1.4567 becomes
                            // "1.46", while empty or non-numeric text is kept as it is.
                            var varTT = prove.Valore;
                            var valTT = 0.0;
                            if (double.TryParse(varTT, out valTT) && !string.IsNullOrEmpty(prove.Valore))
                            {
                                var _val = Convert.ToDouble(prove.Valore);
                                var _ttNumCifre = FPProIni.General.TTNumCifre;
                                _val = Math.Round(_val, _ttNumCifre);
                                P.Valore = _val.ToString();
                            }
                            else
                            {
                                P.Valore = prove.Valore;
                            }
                        }
                        else
                        {
                            P.Valore = prove.Valore;
                        }

                        // The allowed values for this test code, each copied into a
                        // ProveValoreModel with code, description and value.
                        var Listprovavalore = QueryHandler.GetTestValue(prove.IdProvaItt);
                        var listavalori = new ObservableCollection<ProveValoreModel>();
                        {

                            foreach (var provavalore in Listprovavalore)
                            {
                                var P1 = new ProveValoreModel();
                                P1.ID = provavalore.IdProvaItt;
                                P1.ProvaITT = provavalore.IdDescr;
                                P1.Valore = provavalore.Valore;
                                listavalori.Add(P1);
                            }

                            // An empty test value is shown in red, any other value in black.
                            if (string.IsNullOrEmpty(P.Valore))
                            {
                                P.ErrProvaColor = System.Windows.Media.Brushes.Red;
                            }
                            else
                            {
                                P.ErrProvaColor = System.Windows.Media.Brushes.Black;
                            }
                           
                            P.ListProvaValore = listavalori;
                        }

                        Voci.ListProve.Add(P);
                    }
                    lista.Add(Voci);
                }
                // Runs after every item is built; because it sits inside the try, a failure here
                // also discards the list.
                InitializeComponentCE(NomeCommessa);
            }
            catch (Exception e)
            {
                LogManager.WriteLogException("(JaldaZa.BO) ListaVoci - EXCEPTION: " + e.Message); 
                lista.Clear();
            }
            return lista;
        }

        /// <summary>
        /// Reads the job's installer and maintainer and fills an empty name from the
        /// Default_installer or Default_manteiner setting when that setting is not empty, then
        /// refreshes ValIdent and JobOrdered.
        /// </summary>
        public void InitializeComponentCE(string NomeComm)
        {

            var connectionstr = FPPDbConnIni.FPPro.ConnectionString;
            if (FPProIni.System.DbType == 1) connectionstr = FPPDbConnIni.FPProMySql.ConnectionString;
            QueryHandler.InitQueryHandler(connectionstr, FPProIni.System.MdbPath, FPProIni.System.DbType, FPProIni.System.SQLPath);

            var Posatore = QueryHandler.GetPosatJob(NomeComm);
            var Collab = QueryHandler.GetCollabJob(NomeComm);

            if (string.IsNullOrEmpty(Collab.RagSoc))
            {
                var _defManteiner = FPProIni.General.Default_manteiner;
                if (_defManteiner != "") Collab.RagSoc = _defManteiner;
            }

            if (string.IsNullOrEmpty(Posatore.RagSoc))
            {
                var _defInstaller = FPProIni.General.Default_installer;
                if (_defInstaller != "") Posatore.RagSoc = _defInstaller;
            }

            ValIdent = Convert.ToBoolean(FPProIni.General.Default_Iden);

            if (!string.IsNullOrEmpty(QueryHandler.GetJobUniqueID(NomeComm)))
            {
                JobOrdered = true;
            }

        }

        #region [  CE  ]
        

        

        /// <summary>
        /// Returns a comma-separated list of translated names of the missing fields, or empty when
        /// the item is complete; as side effects it sets the job's delivery dates and clears
        /// CeEnabled when laboratory or certificate number is missing.
        /// </summary>
        public string MsgErrLabel(GetJobCeInfoObj voce, string NomeJob)
        {
            var result = "";
            var NumCert = "";
            var Lab = "";

            // Delivery dates are parsed as Italian text, with the day before the month.
            var culture = new CultureInfo("it-IT");

            var connectionstr = FPPDbConnIni.FPPro.ConnectionString;
            if (FPProIni.System.DbType == 1) connectionstr = FPPDbConnIni.FPProMySql.ConnectionString;
            QueryHandler.InitQueryHandler(connectionstr, FPProIni.System.MdbPath, FPProIni.System.DbType, FPProIni.System.SQLPath);

            var _ceInfo = QueryHandler.GetJobCe(voce.StatoCommStrId);

            // Only the first certificate row is checked; with none, both fields count as missing.
            if (!string.IsNullOrEmpty(_ceInfo.NumCertificato))
            {
                NumCert = _ceInfo.NumCertificato;
            }

            if (!string.IsNullOrEmpty(_ceInfo.Laboratorio))
            {
                Lab = _ceInfo.Laboratorio;
            }


            var dataCons = "";
            DataConsOK = "";
            // The delivery date is tried first and GetJobDataConsegnaPrev only when that is empty;
            // with both empty DataConsOK stays empty and DataConsegna keeps its previous value.
            dataCons = QueryHandler.GetJobDataConsegna(NomeJob);
            if (!string.IsNullOrEmpty(dataCons))
            {
                var _dcon = Convert.ToDateTime(dataCons, culture);
                DataConsegna = _dcon.ToString();
                DataConsOK = _dcon.ToString(@"yyyy-MM-dd");
            }
            else
            {
                dataCons = QueryHandler.GetJobDataConsegnaPrev(NomeJob);
                if (!string.IsNullOrEmpty(dataCons))
                {
                    var _dcon = Convert.ToDateTime(dataCons, culture);
                    DataConsegna = _dcon.ToString();
                    DataConsOK = _dcon.ToString(@"yyyy-MM-dd");
                }

            }

            // The creation date is parsed with the current culture; text it cannot parse throws
            // out of this method.
            var dtCreazione = Convert.ToDateTime(voce.DataCreazione);
            var dataCreazione = dtCreazione.ToString(@"yyyy-MM-dd");

            // Commas are stripped before the emptiness test, so a laboratory or certificate value
            // made only of commas counts as missing. Example: Lab "," with a certificate number
            // present yields just the ID_LABORATORIO text, with no leading comma because result
            // was still empty.
            if (dataCreazione == "" || Lab.Replace(",", "") == "" || NumCert.Replace(",", "") == "")
            {
                if (dataCreazione == "")
                {
                    result += FppTranslatorMsg.GetValue("ID_DATA");
                }
                if (Lab.Replace(",", "") == "")
                {
                    // A comma is added only between names, never before the first one.
                    if (result != "") result += ",";
                    result += FppTranslatorMsg.GetValue("ID_LABORATORIO");
                    CeEnabled = false;
                }
                if (NumCert.Replace(",", "") == "")
                {
                    if (result != "") result += ",";
                    result += FppTranslatorMsg.GetValue("ID_NUMCERT");
                    CeEnabled = false;
                }
            }
            return result;
        }
        #endregion

        /// <summary>
        /// Metodo per aggiornamento stato modifica
        /// </summary>
        /// <param name="voce">Numero Voce</param>
        /// <param name="qty"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        public void UpdateJobInfo(string voce, string qty, string width, string height, string itemId)
        {
            // Unlike the reading methods, this does not set up QueryHandler first; a failure is
            // logged and swallowed, so the caller gets no sign the update did not happen.
            try
            {
                QueryHandler.UpdateVoceInfoStruttura(voce, qty, width, height, itemId);
            }
            catch (Exception e)
            {
                LogManager.WriteLogException("(JaldaZa.BO) UpdateMatricola - EXCEPTION: " + e.Message);
            }

        }

        /// <summary>
        /// Recupero FAF
        /// </summary>
        /// <param name="jobname"></param>
        /// <returns></returns>
        public string GetEtichettaAnfit(string jobname)
        {
            var val = string.Empty;
            // Stays empty when the lookup throws, so callers cannot tell a failure from a job
            // without a value.
            try
            {
                val = QueryHandler.GetEtichettaAnfit(jobname);
            }
            catch (Exception e)
            {
                LogManager.WriteLogException("(JaldaZa.BO) GetEtichettaAnfit - EXCEPTION: " + e.Message);
            }
            return val;
        }

        /// <summary>
        /// Metodo per aggiornamento campo Collaboratore
        /// </summary>
        /// <param name="jobname"></param>
        public void UpdateJobCollaboratore(string Value, string jobname)
        {
            // Value is passed unchanged to the query; errors are logged, not rethrown, and
            // QueryHandler is not set up here.
            try
            {
                QueryHandler.UpdateJobCollaboratore(Value, jobname);
            }
            catch (Exception e)
            {
                LogManager.WriteLogException("(JaldaZa.BO) UpdateJobCollaboratore - EXCEPTION: " + e.Message);
            }
        }

        /// <summary>
        /// Metodo per aggiornamento campo Posatore
        /// </summary>
        /// <param name="jobname"></param>
        public void UpdateJobPosatore(string Value, string jobname)
        {
            // Same forwarding pattern as the collaborator update, writing the installer field of
            // the job.
            try
            {
                QueryHandler.UpdateJobPosatore(Value, jobname);
            }
            catch (Exception e)
            {
                LogManager.WriteLogException("(JaldaZa.BO) UpdateJobPosatore - EXCEPTION: " + e.Message);
            }
        }

        /// <summary>
        /// Metodo per aggiornamento campo DataConsegna
        /// </summary>
        /// <param name="jobname"></param>
        public void UpdateJobDataCons(string Value, string jobname)
        {
            // Value reaches the query as a string with no date parsing here; a failure is only
            // logged.
            try
            {
                QueryHandler.UpdateJobDataCons(Value, jobname);
            }
            catch (Exception e)
            {
                LogManager.WriteLogException("(JaldaZa.BO) UpdateJobDataCons - EXCEPTION: " + e.Message);
            }
        }

        /// <summary>
        /// Metodo per aggiornamento campo Cliente
        /// </summary>
        /// <param name="jobname"></param>
        public void UpdateJobCliente(string Value, string jobname)
        {
            // Forwards the client value for the job; like the other updates it swallows and logs
            // exceptions.
            try
            {
                QueryHandler.UpdateJobCliente(Value, jobname);
            }
            catch (Exception e)
            {
                LogManager.WriteLogException("(JaldaZa.BO) UpdateJobCliente - EXCEPTION: " + e.Message);
            }
        }

        /// <summary>
        /// Static helpers for the tests of job items; of its methods only ListaProve sets up
        /// QueryHandler itself.
        /// </summary>
        public static class SelListaProve
        {
            /// <summary>
            /// Metodo per estrazione dati commessa
            /// </summary>
            /// <param name="NomeCommessa"></param>
            /// <returns></returns>
            public static ObservableCollection<ProveModel> ListaProve(string NomeCommessa, string ListLabel)
            {
                var connectionstr = FPPDbConnIni.FPPro.ConnectionString;
                if (FPProIni.System.DbType == 1) connectionstr = FPPDbConnIni.FPProMySql.ConnectionString;
                QueryHandler.InitQueryHandler(connectionstr, FPProIni.System.MdbPath, FPProIni.System.DbType, FPProIni.System.SQLPath);


                var listaInfoCommessaVoce = QueryHandler.GetJobCeInfo(NomeCommessa, ListLabel);

                // Receives one blank ProveModel per item row, with no field filled, so only the
                // count reflects the query; there is no catch, so a query failure reaches the
                // caller.
                var list = new ObservableCollection<ProveModel>();

                foreach (GetJobCeInfoObj vocetemp in listaInfoCommessaVoce)
                {
                    var Prove = new ProveModel();

                    list.Add(Prove);
                }

                return list;
            }
            /// <summary>
            /// Metodo per aggiornamento stato modifica
            /// </summary>
            /// <param name="value"></param>
            /// <param name="provaid"></param>
            public static void UpdateProva(string value, string provaid)
            {
                try
                {
                    // Writes the value of one existing test row identified by provaid; errors are
                    // logged and swallowed.
                    QueryHandler.UpdateIttValueJobCE(value, provaid);
                }
                catch (Exception e)
                {
                    LogManager.WriteLogException("(JaldaZa.BO) UpdateProva - EXCEPTION: " + e.Message);
                }

            }
            /// <summary>
            /// Metodo per aggiornamento stato modifica
            /// </summary>
            /// <param name="idStruct"></param>
            /// <param name="code"></param>
            /// <param name="value"></param>
            /// <param name="vieneCe"></param>
            public static void InsertProva(string idStruct, string code, string value, string vieneCe)
            {
                try
                {
                    // Adds a test row for the given structure and code; vieneCe is passed on as
                    // text, not converted here.
                    QueryHandler.InsertIttValueJobCe(idStruct, code, value, vieneCe);
                }
                catch (Exception e)
                {
                    LogManager.WriteLogException("(JaldaZa.BO) InsertProva - EXCEPTION: " + e.Message);
                }

            }
            /// <summary>
            /// Metodo per aggiornamento stato modifica
            /// </summary>
            /// <param name="idStruct"></param>
            /// <param name="code"></param>
            public static void DeleteProva(string idStruct, string code)
            {
                try
                {
                    // Removes the test with this code from the structure; a failure is only
                    // logged.
                    QueryHandler.DelIttValueJobCe(idStruct, code);
                }
                catch (Exception e)
                {
                    LogManager.WriteLogException("(JaldaZa.BO) DeleteProva - EXCEPTION: " + e.Message);
                }

            }
        }
    }
}
