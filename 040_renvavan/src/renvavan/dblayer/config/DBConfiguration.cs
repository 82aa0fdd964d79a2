using System;

namespace renvavan.dblayer.config
{
	/// <summary>
	/// Connection settings of a database: id, type, name, server, port, credentials, namespace and activity.
	/// </summary>
    [Serializable]
    public class DBConfiguration
    {
        /// <summary>
        /// This id is the key every lookup in the collection matches on, and the comparison is
        /// case-sensitive.
        /// </summary>
        private string _idConfig = "";

		/// <summary>
		/// Return the idConfig attribute
		/// </summary>
		/// <returns></returns>
		public string IdConfig
        {
            get { return _idConfig; }
            set { _idConfig = value; }
        }

        private TypeOfDB _DBType = TypeOfDB.Unassigned;
		/// <summary>
		/// Return the dBType attribute
		/// </summary>
		/// <returns></returns>
		public TypeOfDB DBType
        {
            get { return _DBType; }
            set { _DBType = value; }
        }
        private string _DBName = "";
		/// <summary>
		/// Return the dBName attribute
		/// </summary>
		/// <returns></returns>
		public string DBName
        {
            get { return _DBName; }
            set { _DBName = value; }
        }
        /// <summary>
        /// For Access and FoxPro this field holds the OLE DB provider name, not a host.
        /// </summary>
        private string _DBServer = "";
		/// <summary>
		/// Return the dBServer attribute
		/// </summary>
		/// <returns></returns>
		public string DBServer
        {
            get { return _DBServer; }
            set { _DBServer = value; }
        }
		/// <summary>
		/// The default is the MySQL port, and it is also used for SQL Server when not set. It is a
		/// string because it is placed into connection strings as text.
		/// </summary>
		private string _Port = "3306";
		/// <summary>
		/// Return the port attribute
		/// </summary>
		/// <returns></returns>
		public string Port
		{
			get { return _Port; }
			set { _Port = value; }
		}
		private string _DBUser = "";
		/// <summary>
		/// Return the dBUser attribute
		/// </summary>
		/// <returns></returns>
		public string DBUser
        {
            get { return _DBUser; }
            set { _DBUser = value; }
        }
        private string _DBPassword = "";
		/// <summary>
		/// Return the dBPassword attribute
		/// </summary>
		/// <returns></returns>
		public string DBPassword
        {
            get { return _DBPassword; }
            set { _DBPassword = value; }
        }
		/// <summary>
		/// Returned by the collection's namespace lookup for this id.
		/// </summary>
		private string dbNameSpace = "";
		/// <summary>
		/// Return the dbNameSpace attribute
		/// </summary>
		/// <returns></returns>
        public string DbNameSpace
        {
            get { return dbNameSpace; }
            set { dbNameSpace = value; }
        }

        /// <summary>
        /// Inactive entries produce empty connection strings, so a new entry stays unusable until
        /// this is set.
        /// </summary>
        private bool active = false;
		/// <summary>
		/// Return the activity attribute
		/// </summary>
		/// <returns></returns>
		public bool Active
        {
            get { return active; }
            set { active = value; }
        }

    }
}
