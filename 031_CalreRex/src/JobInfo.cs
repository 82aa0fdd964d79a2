/*
 * Holds the descriptive data of one job: name, description, operator code, customer, firm, site
 * and three production dates. The constructor sets just three fields. The name comes from its
 * argument and the description from CurrentJob.Description. The user is read through QueryHandler
 * after it is initialised with a connection string chosen by database type. Code, firm, customer,
 * site and the dates keep their defaults until an internal setter or a date setter changes them.
 * GetJobItems converts a list of JobItemData into JobItemInfo objects.
 */
using System;
using System.Collections.Generic;
using System.Data;

using DorraLor.Core.FPPro.Network;
using DorraLor.Core.FPPro;
using FppLogManager;
using DorraLor.FpPro.Dal_m;



namespace CalreRex
{
    /// <summary>
    /// Dati injob
    /// </summary>
    public class JobInfo
    {
        // il codice ed il nome del JOB
        private string _code;
        private string _user;
        private string _name;
        private string _fullCode;

        private string _description;
        private string _firm;
        private string _customer;
        private string _site;

        /// <summary>
        /// All three dates start at DateTime.MinValue and keep that value until their setter is
        /// called.
        /// </summary>
        private DateTime _startProductionDate;
        private DateTime _endProductionDate;
        private DateTime _deliveryDate;

        /// <summary>
        /// Carica nome e utente del job
        /// </summary>
        /// <param name="jobName">Nome del job</param>
        public JobInfo(string jobName)
        {
            this._code = "";
            this._user = "";
            this._name = "";
            this._fullCode = "";
            this._description = "";
            this._firm = "";
            this._customer = "";
            this._site = "";
            this._startProductionDate = DateTime.MinValue.Date;
            this._endProductionDate = DateTime.MinValue.Date;
            this._deliveryDate = DateTime.MinValue.Date;

            try
            {
                this._name = jobName;
                // Read from the static CurrentJob at construction time, so a later change to
                // CurrentJob.Description does not alter this instance.
                this._description = CurrentJob.Description;
                string connString = FPPDbConnIni.FPPro.ConnectionString;
                // The default connection string is kept unless DbType equals the MySql value of
                // FPProDbType, in which case the MySql entry replaces it.
                if (FPProIni.System.DbType == (int)FPProDbType.MySql)
                {
                    connString = FPPDbConnIni.FPProMySql.ConnectionString;
                }
                // The query handler is initialised again on every construction, ahead of the
                // GetJobUser call, so the lookup runs with the connection chosen just above.
                QueryHandler.InitQueryHandler(connString, FPProIni.System.MdbPath, FPProIni.System.DbType,FPProIni.System.SQLPath);

                this._user = QueryHandler.GetJobUser(jobName);

                
            }
            catch (Exception ex)
            {
                // Logs the inner exception's message when there is one and the outer message
                // otherwise, then rethrows, so callers such as CurrentJob.Details see the failure.
                LogManager.WriteLogException("JobInfo - " + (ex.InnerException != null ? ex.InnerException.Message : ex.Message));
                throw ex;

            }

        }

        /// <summary>
        /// Codice del job (7 cifre)
        /// </summary>
        public string Code
        {
            get { return _code; }
            internal set { this._code = value; }
        }
        /// <summary>
        /// Codice del Operatore
        /// </summary>
        public string User
        {
            get { return _user; }
            internal set { this._user = value; }
        }

        /// <summary>
        /// FullCode formato da/Code/_/sequenza/descrizione
        /// </summary>
        public string FullCode
        {
            get { return this._fullCode; }
            internal set { this._fullCode = value; }
        }

        public string Name
        {
            get { return _name; }
            internal set { this._name = value; }
        }

        public string Description
        {
            get
            {
                return this._description;
            }
            internal set { this._description = value; }
        }

        /// <summary>
        /// With name J1 and an empty description this returns "J1 - "; the separator is always
        /// present.
        /// </summary>
        public string FullDescription
        {
            // FullDescription combines the job name and its description.
            get { return this._name + " - " + this._description; }
        }

        public string Customer
        {
            get { return _customer; }
            internal set { this._customer = value; }
        }

        public string Firm
        {
            get { return _firm; }
            internal set { this._firm = value; }
        }

        public string Site
        {
            get { return _site; }
            internal set { this._site = value; }
        }

        /// <summary>
        /// Inizio produzione
        /// </summary>
        public DateTime StartProductionDate
        {
            // The setter keeps only the date part, so a value at 14:30 is stored as midnight of
            // that day. DeliveryDate and EndProductionDate behave the same way.
            get { return this._startProductionDate.Date; }
            set { this._startProductionDate = value.Date; }
        }

        /// <summary>
        /// Data di consegna
        /// </summary>
        public DateTime DeliveryDate
        {
            get { return this._deliveryDate.Date; }
            set { this._deliveryDate = value.Date; }
        }

        /// <summary>
        /// Termine produzione
        /// </summary>
        public DateTime EndProductionDate
        {
            get { return this._endProductionDate.Date; }
            set { this._endProductionDate = value.Date; }
        }

        /// <summary>
        /// Get List of items in wich this job is included
        /// </summary>
        public List<JobItemInfo> GetJobItems(List<JobItemData> jobItemList)
        {
            // Builds a new list on each call and uses no field of this instance. If the input list
            // is null or a JobItemInfo constructor fails, the error is logged and the items
            // converted up to that point are returned.
            List<JobItemInfo> jobItemInfoList = new List<JobItemInfo>();
            try
            {
                foreach (JobItemData item in jobItemList)
                {
                    JobItemInfo jobItem = new JobItemInfo(item);
                    jobItemInfoList.Add(jobItem);
                }
                
            }
            catch (Exception ex)
            {
                LogManager.WriteLogException("GetJobItems - " + ex.Message);
            }

            return jobItemInfoList;
        }

    }
}
