/*
 * Contract for the import-side service, parallel to the export one: start and stop control, SMTP,
 * FTP and database configuration, and log access, plus manual import from a file name or from file
 * bytes, importListino, registration of a newly connected client, and download and update checks.
 * Notify reports timestamped log messages and NotifyProgress reports download progress as text.
 * getConnection returns a connection the caller must dispose, and after refreshDBConfiguration
 * later connections use the changed configuration.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using renvavan.dblayer;
using renvavan.dblayer.config;
using System.Data;
using renvavan.teltador.@global.log;
using FPDealer_NET.RemotePcInfo;

namespace dorralor.fpdealer.b2b.master.service
{
    /// <summary>
    /// Same signature as LogCallbackFromMaster but a separate delegate type, so an instance of one
    /// cannot be assigned to the other; a method group binds to either.
    /// </summary>
    public delegate void LogCallback(DateTime datetime, string message, Log.LogMsgType type);
    public delegate void ProgressDownloadCallback(string val);

    public interface IFPDealerB2B_Import
    {

        bool start();
        bool startRemoting();
        bool stop();
        bool isRunning();
        bool isActive();

        /// <summary>
        /// Three overloads: a file name only, file bytes with a name, and file bytes with a name
        /// and listDest.
        /// </summary>
        void importManual(String fileName);
        void importManual(Byte[] file, String fileName);
        void importManual(Byte[] file, String fileName, string listDest);

        List<ISMTPConfig> getSMTPConfigs();
        ISMTPConfig genNewSMTPConfig();        
        void removeSmtpconfig(ISMTPConfig smtpToRem);
        void removeSmtpconfigById(string id);
        void modifySmtpConfig(ISMTPConfig smtpToMod);
        void addSMTPConfig(ISMTPConfig smtpToAdd);
        void saveFTPConfiguration(string server, int port, string userID, string passw, string destFolder);
        bool testFTPConnection(string server, int port, string userID, string passw, string destFolder);
        IDefaultValues getDefaultValues();
        void salvaDefaultValues(IDefaultValues value);
        void setTablesOfListino(List<string> tables);
        ITabLog getDayLog(DateTime current);
        ITabLog getTabLog();
        void removeLogItems(DateTime dt);
        void removeAllLogItems();
        void addDBConfiguration(DBConfiguration conf);

        void delDBConfiguration(DBConfiguration conf);

        void modifyDBConfiguration(DBConfiguration conf);

        void refreshDBConfiguration();
        DBConfiguration getDBConfiguration(string id);
        /// <summary>
        /// Get an IDbConnection that needs to be disposed with Dispose 
        /// method
        /// </summary>
        /// <param name="id">of the configuration</param>
        /// <returns>
        /// IDbConnection that needs to be disposed with Dispose 
        /// method.
        /// If the method "refreshDBConfiguration" is called the 
        /// configuration changes so use it
        /// </returns>
        IDbConnection getConnection(string id);

        /// <summary>
        /// Takes two full connection sets, B2B then FPD, each as host, port, database name, user
        /// and password, between keyMaster and keyClient.
        /// </summary>
        void newClientConnected(string keyMaster,
                                       String hostB2B,
                                       String portB2B,
                                       String dbNameB2B,
                                       String userB2B,
                                       String passwordB2B,
                                       String hostFPD,
                                       String portFPD,
                                       String dbNameFPD,
                                       String userFPD,
                                       String passwordFPD,
                                       string keyClient);

        void importListino
           (String hostFPD,
           String portFPD,
           String dbNameFPD,
           String userFPD,
           String passwordFPD,
           String hostUpdating,
           String fileListino,
           string codListinoMaster);

        /// <summary>
        /// Same as the previous overload except that listDest sits between hostUpdating and
        /// fileListino.
        /// </summary>
        void importListino
           (String hostFPD,
           String portFPD,
           String dbNameFPD,
           String userFPD,
           String passwordFPD,
           String hostUpdating,
           string listDest,
           String fileListino,
           string codListinoMaster);

        event LogCallback Notify;

        event ProgressDownloadCallback NotifyProgress;

        void download(string id);
        void checkUpdateOnB2B();
        void importManualDocuments(List<string> msg_indexes);
    }

   
}
