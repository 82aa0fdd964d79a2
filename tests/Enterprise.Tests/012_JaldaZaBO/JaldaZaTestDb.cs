using System;
using System.IO;
using DorraLor.Core.FPPro;
using Enterprise.Tests.FppArchivi;
using FppLogManager;

namespace Enterprise.Tests.JaldaZa
{
    /// <summary>
    /// The CE documents data of job J1 in a database of its own (fp_test_jaldaza): structures A
    /// (certificate C-77 of laboratory LAB) and B (no certificate), a client, two collaborators
    /// and a delivery date; the job files of J1 (items 1 and 2, labels A and B, quantities 3 and
    /// 1) in the job folder; and an FppDb.Ini whose one-time CE update is already done.
    /// </summary>
    public sealed class JaldaZaTestDb : IDisposable
    {
        public readonly ArchiviTestDb Db;
        private readonly string _dbIni;
        private readonly string _dbIniSaved;
        private readonly string _dbIniDirMade;

        public JaldaZaTestDb(string fppDbIniGeneral = "")
        {
            Db = new ArchiviTestDb("fp_test_jaldaza", "JOB_PATH={DIR}/jobs\r\nTMP_PATH={DIR}/tmp/\r\nEXPORT_PATH={DIR}/export\r\n");
            Db.Insert("INSERT INTO StatoCommesse (pkId, NomeCommessa, IDCliente, IDCollaboratore, IDPosatore, UniqueID) VALUES (1, 'J1', 7, 0, 0, 'U1')");
            Db.Insert("INSERT INTO CommesseInOrdine (IDStatoCommesse, DataConsegna) VALUES (1, '2026-05-20')");
            Db.Insert("INSERT INTO Clienti (pkId, RagSoc) VALUES (7, 'Rossi'), (8, 'Bianchi')");
            Db.Insert("INSERT INTO Collaboratori (pkId, RagSoc) VALUES (3, 'Verdi'), (4, 'Neri')");
            Db.Insert("INSERT INTO stato_commesse_strutture (pkId, stato_commesse_id, label, NumCertificato, Laboratorio, TipoApertura, Voce, DataCreazione) VALUES " +
                      "(10, 1, 'A', 'C-77', 'LAB', 'FW01', '1', '2026-03-04'), (11, 1, 'B', '', ',', 'FW02', '2', '2026-03-04')");

            string jobDir = Path.Combine(Db.Dir, "jobs", "J1");
            Directory.CreateDirectory(jobDir);
            Directory.CreateDirectory(Path.Combine(Db.Dir, "tmp"));
            File.WriteAllText(Path.Combine(jobDir, "J1_header.XML"), "<FP_JOB><FP_JOBHEADER Description=\"Job one\" /></FP_JOB>");
            foreach (int item in new[] { 1, 2 })
                File.WriteAllText(Path.Combine(jobDir, "J1_jobrecord_" + item + ".XML"),
                    "<FP_JOB><FP_JOBRECORD Label=\"LABEL" + (item == 1 ? "A" : "B") + "\" Multiply=\"" + (item == 1 ? 3 : 1) + "\">" +
                    "<FP_PATH_VERTEX x=\"0\" y=\"0\" /><FP_PATH_VERTEX x=\"1200\" y=\"1400\" /></FP_JOBRECORD></FP_JOB>");

            // FppDb.Ini is looked up once, in the folder FP_PRO.INI named then.
            _dbIni = FPDbIni.Instance.Name;
            if (!Path.IsPathRooted(_dbIni))
                _dbIni = Path.Combine(Db.Dir, _dbIni);
            else
            {
                _dbIniSaved = File.Exists(_dbIni) ? File.ReadAllText(_dbIni) : null;
                if (!Directory.Exists(Path.GetDirectoryName(_dbIni)))
                    _dbIniDirMade = Directory.CreateDirectory(Path.GetDirectoryName(_dbIni)).FullName;
            }
            File.WriteAllText(_dbIni, "[CERTIFICATI_CE]\r\nETIC_CE=7/2013\r\n[GENERAL]\r\n" + fppDbIniGeneral);

            Db.UseMessageFiles();
            // As the window does when it opens.
            LogManager.InitLog("JaldaZa");
        }

        public void Dispose()
        {
            if (_dbIniSaved != null)
                File.WriteAllText(_dbIni, _dbIniSaved);
            if (_dbIniDirMade != null)
                Directory.Delete(_dbIniDirMade, true);
            Db.Dispose();
        }
    }
}
