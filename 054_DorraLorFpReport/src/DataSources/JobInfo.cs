/*
 * Collects a job's header data for a report. The constructor fills the fields from CurrentJob,
 * QueryHandler and FPProDBReader, and the properties expose them. Dates are kept as calendar days,
 * with DateTime.MinValue.Date meaning a date that was never read or set. GetJobItems turns a list
 * of JobItemData into JobItemInfo objects.
 */
using DorraLor.Core.FPPro;
using DorraLor.FpPro.Dal_m;
using System;
using System.Collections.Generic;

namespace DorraLor.FpReport.DataSources
{
    /// <summary>
    /// Classe che contiene info lavoro
    /// </summary>
    public class JobInfo
    {
        #region Variabili

        /// <summary>
        /// Every string field starts as "" in the constructor; Code, FullCode and Site are not read
        /// here, so they stay "" unless an internal setter fills them.
        /// </summary>
        private string _code;
        private string _user;
        private string _name;
        private string _fullCode;
        private string _description;
        private string _firm;
        private string _customer;
        private string _site;
        /// <summary>
        /// Only _deliveryDate is loaded by the constructor; the start and end production dates keep
        /// MinValue.Date until set through their properties.
        /// </summary>
        private DateTime _startProductionDate;
        private DateTime _endProductionDate;
        private DateTime _deliveryDate;

        #endregion

        #region Costruttori

        /// <summary>
        /// Costruttore
        /// </summary>
        public JobInfo(String jobName)
        {
            _code = "";
            _user = "";
            _name = "";
            _fullCode = "";
            _description = "";
            _firm = "";
            _customer = "";
            _site = "";
            _startProductionDate = DateTime.MinValue.Date;
            _endProductionDate = DateTime.MinValue.Date;
            _deliveryDate = DateTime.MinValue.Date;

            try {
                _name = jobName;
                // The description is taken from CurrentJob rather than looked up by jobName.
                _description = CurrentJob.Description;
                
                string fppConnectStr = FPPDbConnIni.FPPro.ConnectionString;
                // The FPPro connection string is the default and is replaced by the MySQL one only
                // when the configured DbType is DB_MYSQL; QueryHandler is initialised with it
                // before GetJobUser is called.
                if (FPProIni.System.DbType == (int)ConfigHelper.DBType.DB_MYSQL) fppConnectStr = FPPDbConnIni.FPProMySql.ConnectionString;
                QueryHandler.InitQueryHandler(fppConnectStr, FPProIni.System.MdbPath, FPProIni.System.DbType, FPProIni.System.SQLPath);
                _user = QueryHandler.GetJobUser(jobName);
                
                // The reader connection is opened before the three selects and closed after them;
                // the delivery date is written straight into _deliveryDate through ref.
                FPProDBReader.OpenConnection();
                // reperimento del nome del cliente
                _customer = FPProDBReader.SelectJobCustomer(jobName);
                
                FPProDBReader.SelectJobDeliveryDate(jobName, ref _deliveryDate);
                // reperimento delle info aziendali
                _firm = FPProDBReader.SelectFirmInfo();

                FPProDBReader.CloseConnection();
            }
            catch (Exception excp)
            {
                // Logs the inner exception's message when there is one, else the outer message,
                // then rethrows, so the caller never receives a half-filled JobInfo.
                FpReport.Utilities.LogUtils.WriteLogException("JobInfo - " + (excp.InnerException != null ? excp.InnerException.Message : excp.Message));
                throw excp;
            }
        }

        #endregion

        #region Proprieta

        public string Code
        {
            get { return _code; }
            internal set { _code = value; }
        }

        public string User
        {
            get { return _user; }
            internal set { _user = value; }
        }

        public string FullCode
        {
            get { return _fullCode; }
            internal set { _fullCode = value; }
        }

        public string Name
        {
            get { return _name; }
            internal set { _name = value; }
        }

        public string Description
        {
            get { return _description; }
            internal set { _description = value; }
        }

        public string FullDescription
        {
            // Joins name and description, so "J01" and "Frame" give "J01 - Frame"; an empty
            // description still leaves the trailing " - ".
            get { return this._name + " - " + this._description; }
        }

        public string Customer
        {
            get { return _customer; }
            internal set { _customer = value; }
        }

        public string Firm
        {
            get { return _firm; }
            internal set { _firm = value; }
        }

        public string Site
        {
            get { return _site; }
            internal set { _site = value; }
        }

        public DateTime StartProductionDate
        {
            get { return _startProductionDate.Date; }
            // Keeps only the date part, so a value at 14:30 is stored as midnight of the same day.
            set { _startProductionDate = value.Date; }
        }

        public DateTime DeliveryDate
        {
            get { return _deliveryDate.Date; }
            set { _deliveryDate = value.Date; }
        }

        public DateTime EndProductionDate
        {
            get { return _endProductionDate.Date; }
            set { _endProductionDate = value.Date; }
        }

        #endregion

        #region Altri metodi

        /// <summary>
        /// Metodo che estrae una lista di oggetti JobItemInfo da una lista di oggetti JobItemData
        /// </summary>
        public List<JobItemInfo> GetJobItems(List<JobItemData> jobItemList)
        {
            // A conversion error is logged and not rethrown: the items converted before it are
            // returned, and a null list makes the foreach throw, giving an empty list.
            List<JobItemInfo> jobItemInfoList = new List<JobItemInfo>();

            try
            {
                foreach (JobItemData jobItemData in jobItemList)
                {
                    JobItemInfo jobItemInfo = new JobItemInfo(jobItemData);
                    jobItemInfoList.Add(jobItemInfo);
                }
            }
            catch (Exception excp)
            {
                FpReport.Utilities.LogUtils.WriteLogException("GetJobItems - " + excp.Message);
            }

            return jobItemInfoList;
        }

        #endregion
       
  
    }
}
