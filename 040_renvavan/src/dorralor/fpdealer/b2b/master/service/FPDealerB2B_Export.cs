/*
 * Contract for the master-side export service: start and stop control, manual and scheduled
 * export, SMTP, FTP and database configuration, log access, and accepting, rejecting and mailing
 * documents between master and client. Callers subscribe to Notify for timestamped log messages
 * and to NotifyProgress for upload progress text. Database configurations are kept by id;
 * getConnection returns a connection the caller must dispose, and refreshDBConfiguration changes
 * the configuration that later connections use. TypeOfEntity gives fixed numbers 0 to 18 to entity
 * kinds.
 */
using System;
using System.Collections.Generic;
using renvavan.dblayer;
using renvavan.dblayer.config;
using System.Data;
using renvavan.teltador.@global.log;
using FPDealer_NET.RemotePcInfo;

namespace dorralor.fpdealer.b2b.master.service
{
    /// <summary>
    /// Carries the moment of the event together with its text and Log.LogMsgType.
    /// </summary>
    public delegate void LogCallbackFromMaster(DateTime datetime, string message, Log.LogMsgType type);
    /// <summary>
    /// Progress arrives as a plain string, so its format is set by whoever raises the event.
    /// </summary>
    public delegate void ProgressUploadCallback(string val);
    /// <summary>
    /// Every member has an explicit value, so adding members elsewhere does not renumber the
    /// existing ones.
    /// </summary>
    public enum TypeOfEntity
    {
        PREVENTIVI = 0,
        SPESEPREVENTIVI = 1,
        VOCIPREVENTIVI = 2,
        VOCIPREVENTIVIJIF = 3,
        VARIANTIVOCIPREV = 4,        
        VARIANTIPREDCANC = 5,
        CONTATTI = 6,
        ORDINE_CLIENTE = 7,
        ORDINE_FORNITORE = 8,
        REGISTROEVENTIB2B = 9,
        EMAIL = 10,
        MESSAGGI_B2B = 11,
        MESSAGGI_B2B_ALLEGATI_FILE = 12,
        ACCETTATO = 13,
        RIFIUTATO = 14,
        ORDINIFORNVOCI = 15,
        ORDINIFORNVARIANTIVOCI = 16,
        ORDINIFORNVOCIJIF = 17,
        ORDINIFORNSPESE = 18
    }
    
    public interface IFPDealerB2B_Export
    {
        bool start();
        bool startRemoting();
        bool stop();
        bool isRunning();

        bool isActive();

        void exportManual();
        /// <summary>
        /// Schedules the activity idScheduler for dataProgrammata, against the database named by
        /// host, port, dbName, user and password.
        /// </summary>
        void schedulaAttivita(long idScheduler, DateTime dataProgrammata, string host, string port, string dbName, string user, string password);
        List<ISMTPConfig> getSMTPConfigs();
        ISMTPConfig genNewSMTPConfig();      
        void removeSmtpconfig(ISMTPConfig smtpToRem);
        void removeSmtpconfigById(string id);
        void modifySmtpConfig(ISMTPConfig smtpToMod);
        void addSMTPConfig(ISMTPConfig smtpToAdd);
        void saveFTPConfiguration(string server, int port, string userID, string passw, string destFolder);

        /// <summary>
        /// Takes the same arguments as saveFTPConfiguration, so a setting can be tested before it
        /// is saved.
        /// </summary>
        bool testFTPConnection(string server, int port, string userID, string passw, string destFolder);
        IDefaultValues getDefaultValues();
        void salvaDefaultValues(IDefaultValues value);
        void setTablesOfListino(List<string> tables);
        Dictionary<int, string[]> getEventi();
        ITabLog getDayLog(DateTime current);
        ITabLog getTabLog();
        void removeLogItems(DateTime dt);
        void removeAllLogItems();
        event LogCallbackFromMaster Notify;

        event ProgressUploadCallback NotifyProgress;      
        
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
        /// Takes and returns untyped object lists, so caller and implementation must agree on the
        /// element types.
        /// </summary>
        List<object> exportDocument(string dbNameFPD, List<object> documents);
        string sendEmailFromClient(string sender, string recipient, DataSet data);
        string sendEmailFromMaster(string sender, string recipient, DataSet data);
        /// <summary>
        /// Differs from rejectDoc only by the extra newCodDocMaster argument; both return a string.
        /// </summary>
        string acceptDoc(string idPrevOrig, string keyClient, string keyMaster, DateTime dataAccept, string oggetto, string body, string descKeyMaster, string descKeyClient, string tipoDoc, string newCodDocMaster);

        /// <summary>
        /// The date argument keeps the name dataAccept even though it is passed on rejection.
        /// </summary>
        string rejectDoc(string idPrevOrig, string keyClient, string keyMaster, DateTime dataAccept, string oggetto, string body, string descKeyMaster, string descKeyClient, string tipoDoc);

    }
    
   
}
