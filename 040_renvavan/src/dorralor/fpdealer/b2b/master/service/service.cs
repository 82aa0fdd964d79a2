using System;
using renvavan.dblayer;
using renvavan.teltador.@global.log;
using System.Data;
using renvavan.dblayer.config;
using FPDealer_NET.RemotePcInfo;
using renvavan.dblayer.utility;



namespace dorralor.fpdealer.b2b.master.service
{
    /// <summary>
    /// Settings shared by the service and its management clients; serialize persists the current
    /// values.
    /// </summary>
    public interface IDefaultValues
    {
        string AttachmentType { get; set; }
        bool BuildReport { set; get; }
        string DbName { get; set; }
        string DbNameB2B { set; get; }
        string DbNameServizi { set; get; }
        bool EmailNotif { set; get; }
        string EXPFOLD { set; get; }
        string IMPFOLD { set; get; }
        string FolderFTP {set; get;}
        string AddressFTP { set; get; }
        string PassiveModeFTP {set; get;}
        /// <summary>
        /// The only port stored as an int; the other ports in this interface are strings.
        /// </summary>
        int PortFTP { set; get; }
        string UserFTP { set; get; }
        string PasswordFTP { set; get; }
        string Host { set; get; }
        string RemotePort { set; get; }
        string RemoteClientPort { set; get; }
        string RemotePortPcInfo { get; set; }
        /// <summary>
        /// LastCheck and B2BLastCheck are separate timestamps, and updating one does not update the
        /// other.
        /// </summary>
        DateTime LastCheck { set; get; }
        string PasswordBackup { set; get; }
        string PathFileBMP { set; get; }

        string PathFileDestBMP { set; get; }
        
        string PathFileBMPPROV { set; get; }
        string PATH_ROOT_CLIENT_SERVICE { set; get; }
        string PATH_ROOT_MAST_SERVICE { set; get; }
        string PATH_FILE_RELEASE_TO_SEND { set; get; }
        string PATH_UPDATE_RECEIVED { set; get; }
        string PATH_UPDATE_COMMON { set; get; }
        string PATH_UPDATE_HISTORY { set; get; }
        string BmpFolders { set; get; }
        string TypeExport{set; get;}
        string Language {get; set; }
        string TmpDir { set;  get; }
        bool UpdateAuto {get; set; }
        bool DownloadAuto {get; set; }        
        /// <summary>
        /// The unit is not fixed by this contract, so it must match whatever the implementation
        /// uses.
        /// </summary>
        long TimeCheck {get; set; }
        string EXP_TYPE { get; set; }

        void serialize();
        /// <summary>
        /// Stored passwords such as PasswordFTP and PasswordBackup go through this pair, so store
        /// values from cryptPassw and use decryptPassw to read them.
        /// </summary>
        string cryptPassw(string passw);
        string decryptPassw(string password_);
        bool Debug { set; get; }

        DateTime LastUpdate { set; get; }
        DateTime LastUpdateService { set; get; }
        DateTime B2BLastCheck { get; set; }
        DateTime BmpValidDate { set; get; }


        /// <summary>
        /// A number of days, going by the name; any bounds it must respect are set by the
        /// implementation.
        /// </summary>
        int IntervalDaysDeleteOldImage { set; get; }
       
    }

    /// <summary>
    /// A scheduled job row; IdScheduler refers to the client frontend database and
    /// IdSchedulerServizi to the service database, so the two ids must not be mixed.
    /// </summary>
    public interface ITabSchedulerAttivita
    {
        /// <summary>
        /// Aggiorna un record sul database TabBMPFileB2BExportInfo
        /// </summary>
        /// <param name="condition">condizione rispetto alla quale
        /// viene effettuata l'update</param>
        void aggiorna(string condition);

        /// <summary>
        /// Data ora di avvio programmata
        /// </summary>
        DateTime DataOraAvvioProgrammato { get; set; }


        /// <summary>
        /// Data ora di completamento effettiva
        /// </summary>
        DateTime DataOraFineEff { get; set; }

        /// <summary>
        /// Data ora di avvio effettiva
        /// </summary>
        DateTime DataOraInizioEff { get; set; }

        /// <summary>
        /// Host Db di origine
        /// </summary>
        string Host { get; set; }

        /// <summary>
        /// Post Host Db
        /// </summary>
        string Port { get; set; }

        /// <summary>
        /// User Host Db
        /// </summary>
        string User { get; set; }

        /// <summary>
        /// Password Host Db
        /// </summary>
        string Password { get; set; }

        /// <summary>
        /// Nome del database
        /// </summary>
        string DbName { get; set; }

        /// <summary>
        /// DataTable corrispondente all'ultima 
        /// query effettuata
        /// </summary>
        DataTable dt_SchedulerAttivita { get; }

        /// <summary>
        /// Elimina i record sul database rispetto 
        /// alla condizione condition
        /// </summary>
        /// <param name="condition">
        /// Condizione da rispettare per la selezione 
        /// dei record da cancellare
        /// ES.
        /// Tablog.load();
        /// </param>
        void elimina(string condition);

        /// <summary>
        /// Id numerico dello scheduler presente sul database del client frontend
        /// </summary>
        int IdScheduler { get; set; }

        /// <summary>
        /// Id numerico dello scheduler presente sul database del service tabilitato
        /// a gestire tutte le operazioni di export/import tra master e client tramite FTP
        /// </summary>
        int IdSchedulerServizi { get; set; }

        /// <summary>
        /// Inserisce all'interno del database un nuovo 
        /// record di tipo TabBMPFileB2BExportInfo
        /// </summary>
        void inserisci();
    }
    /// <summary>
    /// FTP settings; decryptPassw takes no argument here, unlike IDefaultValues.decryptPassw.
    /// </summary>
    public interface IFTPConfig
    {
        string Address
        {
            set;
            get;
        }

        string cryptPassw(string passw);
        string decryptPassw();
        string Folder
        {
            set;
            get;
        }
        
        string Password
        {
            set;
            get;
        }
        
        string Username
        {
            set;
            get;
        }
    }
    /// <summary>
    /// Inherits insert/update/delete from IEntity and adds the inserisci/aggiorna/elimina methods;
    /// both sets are on the same object.
    /// </summary>
    public interface ISMTPConfig:IEntity
    {
        string EmailCc{get; set; }
        string EmailDest{get; set; }
        string EmailSource{get; set; }
        string Id{get; set; }
        /// <summary>
        /// The port is a string here, while the FTP ports are ints.
        /// </summary>
        string Port{get; set; }
        string SmtpPassword{get; set; }
        string SmtpServer{get; set; }
        string SmtpUser{get; set; }
        bool UseSSL{get; set; }
        void inserisci();
        void aggiorna(String condition);

        void elimina(string condition);

    }

    /// <summary>
    /// One row per master connection, holding the same B2B and FPD credential pairs that
    /// newClientConnected receives.
    /// </summary>
    public interface ITabConnessioniB2BMaster:IEntity
    {
        
        string dbNameB2B { get; set; }
        string dbNameFPD { get; set; }
        DataTable dt_ConnessioniB2BMaster { get; }

        string hostB2B { get; set; }
        string hostFPD { get; set; }
        string KeyMaster { get; set; }
        string passwordB2B { get; set; }
        string passwordFPD { get; set; }
        string portB2B { get; set; }
        string portFPD { get; set; }
        string userB2B { get; set; }
        string userFPD { get; set; }

    }



   /// <summary>
   /// Log table entity; getTabLogFiltered takes a day, matching getDayLog on the services.
   /// </summary>
   public interface ITabLog : IEntity
    {
       void aggiorna(String condition);

       DateTime DataOra { get; set;}
       void elimina(string condition);

       int ID { get; set; }
       
       void inserisci();
       bool IsError { get; set; }
       string msgerr { get; set; }
       string msginfo { get; set; }
       string type { get; set; }
       string guid { get; set; }
       DataTable getTabLogFiltered(DateTime current);
       DataTable dt_TabLog { get; }
       /// <summary>
       /// The count methods return ints, while importToday and importTotal return the matching rows
       /// as DataTables.
       /// </summary>
       int totalImportToday();

       int totalImport();

       DataTable importToday();

       DataTable importTotal();

   }

   /// <summary>
   /// Tracks per file when it was last modified and last exported, so the two timestamps can be
   /// compared to decide what to send again.
   /// </summary>
   public interface ITabBMPFileB2BExportInfo: IEntity
    {

       void aggiorna(string condition);

       DateTime DataOraUltimaModifica { get; set; }

       DateTime DataOraUltimoExport { get; set; }

       DataTable dt_BMPExportInfo { get; }

       void elimina(string condition);

       string FileName { get; set; }

       string GruppoFile { get; set; }

       int ID { get; set; }

       void inserisci();


    }

   /// <summary>
   /// Scheduled listino job; the Completato and Errore flags are independent, so both need checking
   /// to know the outcome.
   /// </summary>
   public interface ITabDateProgrammate:IEntity
    {

        bool AbilitaNotificaEmail { get; set; }

        void aggiorna(string condition);

        string CodiceListino { get; set; }

        bool Completato { get; set; }

        DateTime DataOraAvvioProgrammato { get; set; }

        DateTime DataOraFineEff { get; set; }

        DateTime DataOraInizioEff { get; set; }

        DataTable dt_DateProgrammate { get; }
        void elimina(string condition);
        string EmailAdmin { get; set; }
        bool Errore { get; set; }
        int IdSchedulerServizi { get; set; }
        void inserisci();

        string Keymaster { get; set; }

        string Note { get; set; }

        string Utente { get; set; }

    }
}
