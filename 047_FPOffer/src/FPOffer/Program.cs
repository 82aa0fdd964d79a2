using FPOffer.ConnectionUtility;
using FPOffer.CREATEDB_MY_SQL;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using FPOffer.INIUtility;
using FPOffer.Form;
using FPOffer.Utility;
using BRISATO;
using FPOffer.DATA_EXCHANGE;
using System.Data;

namespace FPOffer
{
    /// <summary>
    /// Holds only static members, so every flag, path and key set here is process-wide and stays
    /// visible to every later step of the same run, including a second call through
    /// callFromWebApplication.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Web mode starts from a resource flag ("1" means web) and is later overridden by the
        /// caller: FPPRO sets it false, MIVEMEX sets it true.
        /// </summary>
        public static bool _IS_WEB_APPLICATION = (FPOffer.Properties.Resources.IS_APPLICATION_WEB.Equals("1")) ? true : false;
        /// <summary>
        /// Holds the customer key received in args[10] on the MIVEMEX path.
        /// </summary>
        public static string _KEY_MASTER = "";
        /// <summary>
        /// Set from the first line of _SHOW_MSG_MAIN.txt by SET_SHOW_MSG_MAIN, or to false when
        /// that file is absent; a first line other than "0" or "1" leaves it at its previous value.
        /// </summary>
        public static bool _SHOW_MSG_MAIN = false;

        /// <summary>
        /// Shown by GET_FPPRO_DB_SETTING when CONN_STR_FP_PRO in the INI file is neither "0" nor
        /// "1"; the next text is shown when FP_PRO.ini exists in neither of the two searched
        /// folders.
        /// </summary>
        public static string _msgErrorTypeFP_PRO_DB = "Errore tipo di DataBase FP_PRO non riconosciuto!!!" ;
        public static string _msgErrorFP_PRO_INI_Not_found = "Errore file FP_PRO.ini not found!!!";
        /// <summary>
        /// Shown when a connection check returns false; the MySQL text is also reused by the
        /// MIVEMEX branch when its MSSQL connection cannot be written.
        /// </summary>
        public static string _msgErrorConnectionAccess = "Errore nella connessione al db Access!!!";
        public static string _msgErrorConnectionMySQL = "Errore nella connessione al db MySql!!!";

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // Visual styles and the text-rendering default are set first because
            // SetCompatibleTextRenderingDefault must run before the application creates its first
            // window, and every form and dialog of this program is opened later.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // With no arguments or only one, the arguments can only come from the file, and only
            // in web mode, from the executable's folder. Outside web mode, or when the file is
            // absent, RUN_FPOFFER receives the short array as it is: a null array does nothing
            // there, and a single argument is stopped by the argument-count checks or by the read
            // of args[4].
            if (args == null || args.Length <= 1) //se non sono passati, li prendo dal file argsCallFromMivemex.txt
            {
                if (_IS_WEB_APPLICATION)
                {
                    // Application.StartupPath is the folder of the running executable, so in this
                    // branch the arguments file must sit next to the program.
                    string pathFile = Application.StartupPath + "\\argsCallFromMivemex.txt";
                    if (File.Exists(pathFile))
                    {
                        // Each line of the file becomes one argument. The file needs at least
                        // eleven lines, because index 10 holds the customer key that names the
                        // database; a key K1 gives fpofferdb_K1. A shorter file throws
                        // IndexOutOfRangeException here, outside any try block.
                        args = File.ReadAllLines(pathFile);
                        ClassInitDB_MySQL.MYSQL_DB_NAME = "fpofferdb_" + args[10];
                    }
                    else
                    {
                        // Only a message is shown; args stays short and is still passed to
                        // RUN_FPOFFER below.
                        MessageBox.Show("FILE " + Application.StartupPath + "\\argsCallFromMivemex.txt NOT EXISTS");
                    }
                }
            }
            else //se sono passati e arrivo da MIVEMEX, li rileggo dal file argsCallFromMivemex.txt
            {
                // A "MIVEMEX" caller passes the folder of the arguments file as the second
                // argument; the full argument list is then reread from that file, replacing what
                // was on the command line.
                if (args[0].ToUpper().Equals("MIVEMEX"))
                {
                    // Set before the file is read, so the web flag is on even when the file turns
                    // out to be missing; RUN_FPOFFER's MIVEMEX case sets it again.
                    _IS_WEB_APPLICATION = true;
                    // Path.Combine adds the directory separator itself, so the folder in args[1]
                    // works with or without a trailing backslash.
                    string pathFile = Path.Combine(args[1].ToString(), "argsCallFromMivemex.txt");
                    if (File.Exists(pathFile))
                    {
                        // From here on, the arguments are the file's lines and the command line is
                        // discarded. Index 4 is the root path and index 10 the customer key, the
                        // same positions that RUN_FPOFFER and CHECK_CONNECTION_TO_DB_MSSQL_MIVEMEX
                        // read.
                        args = File.ReadAllLines(pathFile);
                        ClassInitDB_MySQL.MYSQL_DB_NAME = "fpofferdb_" + args[10];
                        // RootPath is set here, before RUN_FPOFFER, because SET_SHOW_MSG_MAIN
                        // reads _SHOW_MSG_MAIN.txt from RootPath before the MIVEMEX case sets the
                        // root path again from args[4].
                        BRISATO.Utility.RootPath = args[4];
                    }
                    else
                    {
                        //Non fare nulla...
                    }
                }
            }

            // If the MIVEMEX branch found no file, the original two command-line arguments go on
            // unchanged. RUN_FPOFFER's MIVEMEX case then fails reading args[4], and its catch logs
            // the exception.
            RUN_FPOFFER(args);
        }

        /// <summary>
        /// Returns the text between "name=" and the next semicolon in a connection string. For
        /// "SERVER=h1;PORT=3306;" and valore PORT, "PORT=" starts at index 10, so start is 15, the
        /// next ";" is at 19, and Substring(15, 4) gives 3306. The search is case-sensitive and
        /// uses the first match. The value must be followed by a semicolon: without one, end is -1
        /// and Substring throws.
        /// </summary>
        private static string GET_MY_SQL_VALUE(string strIni, string valore)
        {
            valore = valore + "=";
            int start = 0;
            int end = 0;
            start = strIni.IndexOf(valore) + valore.Length;
            end = strIni.IndexOf(";", start);
            return strIni.Substring(start, end - start);
        }

        /// <summary>
        /// Points the repository's current connection at ClassInitDB_MySQL.MYSQL_DB_NAME and saves
        /// the change. The connection is wrapped in a new one-item ConnectionList and its DBName is
        /// replaced. On success the list is serialized and the repository reinitialised, so later
        /// GetCurrentConnection calls return the renamed connection. Callers set MYSQL_DB_NAME
        /// first: the MIVEMEX check from the customer key, the MySQL check after CreateDB.
        /// </summary>
        private static void RENAME_CONNECTION()
        {
            try
            {
                ConnectionList list = new ConnectionList();
                Connection mySQL_con = ConnectionRepository.GetCurrentConnection();
                list.AddConnection(mySQL_con);
                // DBName is changed on the same object that was added to the list, so
                // ModConnection receives the edited connection.
                mySQL_con.DBName = ClassInitDB_MySQL.MYSQL_DB_NAME;
                if (list.ModConnection(mySQL_con))
                {
                    list.serializeConnection();
                    ConnectionRepository.InizializeConnection();
                }
                else
                {
                    // When ModConnection returns false, the method's own signature is shown as
                    // error text, and nothing is serialized or reloaded.
                    Utility.Utility.msg("private static void renameConnection()", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception e)
            {
                // An exception, for example from setting DBName when no current connection exists,
                // is logged, and the saved connection list is left as it was.
                FPDLogError.writeLogMessage(e.Message, e.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Writes every table of a fixed exchange XML file to the console: the table name, then
        /// each column's name and type, then a separator line. The file lies under
        /// RootPath\DATA_EXCHANGE; if it does not exist, nothing is printed.
        /// </summary>
        private static void readXMLSchema()
        {
            try
            {
                string xmlDataFilePath = BRISATO.Utility.RootPath + "\\DATA_EXCHANGE\\FPReports_Offerta_testuser.xml";
                if (File.Exists(xmlDataFilePath))
                {
                    DataSet dataSet = new DataSet();
                    // ReadXml without a schema infers tables and columns from the document, so the
                    // printed column types are String unless the file carries an inline schema.
                    dataSet.ReadXml(xmlDataFilePath);
                    if (dataSet != null)
                    {
                        if (dataSet.Tables != null)
                        {
                            foreach (DataTable dt in dataSet.Tables)
                            {
                                Console.WriteLine("TABELLA: [" + dt.TableName + "]");
                                if (dt.Columns != null)
                                {
                                    foreach (DataColumn dc in dt.Columns)
                                    {
                                        Console.WriteLine("     COLONNA: [" + dc.ColumnName + "]   [" + dc.DataType.ToString() + "]");
                                    }
                                }
                                Console.WriteLine("****************************************");
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                FPDLogError.writeLogMessage(e.Message, e.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Loads the report DataSet through XML_TO_DATASET and decodes the Base64 text in the
        /// Figura column of the first VociPreventivi row into bytes. An empty VociPreventivi table
        /// throws on Rows[0], and text that is not valid Base64 throws FormatException; both are
        /// caught and logged.
        /// </summary>
        private static void testFillDataSet()
        {
            try
            {
                // readXmlAndFillDataSet fills the static XML_TO_DATASET._DataSet_Report checked on
                // the next line; this method keeps no DataSet of its own.
                XML_TO_DATASET.readXmlAndFillDataSet();
                if (XML_TO_DATASET._DataSet_Report != null)
                {
                    string strJpg = XML_TO_DATASET._DataSet_Report.VociPreventivi.Rows[0]["Figura"].ToString();

                    byte[] myByteArrray;
                    myByteArrray = System.Convert.FromBase64String(strJpg);
                }
            }
            catch (Exception e)
            {
                FPDLogError.writeLogMessage(e.Message, e.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Replaces the whole anagraficaserie table with the rows of the XML exchange file. Every
        /// row is deleted first, then each XML row is inserted with CodTip, ID_Parent, DescrizTip
        /// and Stato. Each switch has cases for Access and MySQL only, so any other DBAttivo value
        /// runs neither the delete nor the inserts. Unlike UpDateAnagraficaSerie, this method keeps
        /// no existing description and does not replace an empty description with the code.
        /// </summary>
        public static void UpDateAnagraficaSerie_OLD()
        {
            try
            {
                //Prima cancello la tabella...
                string strSql = "";
                // Both engines run the same DELETE text; only the command and connection classes
                // differ.
                switch (ConnectDB.DBAttivo)
                {
                    case Connection.DBType.Access:
                        {
                            strSql = "DELETE FROM anagraficaserie";
                            System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand();
                            cmd.Connection = Connection_ACCESS.ConnectDB_ACCESS._OleDbConnection_ACCESS;
                            cmd.CommandType = System.Data.CommandType.Text;
                            cmd.CommandTimeout = 2147483;
                            cmd.CommandText = strSql;
                            cmd.ExecuteNonQuery();

                            break;
                        }
                    case Connection.DBType.MySQL:
                        {
                            strSql = "DELETE FROM anagraficaserie";
                            // The repository's MySQL connection is opened only if it is closed,
                            // and it is not closed afterwards, so it stays open for the insert
                            // commands below.
                            MySql.Data.MySqlClient.MySqlConnection conn = ConnectionRepository.mySqlConnection;
                            if (conn != null)
                                if (conn.State == System.Data.ConnectionState.Closed)
                                    conn.Open();

                            MySql.Data.MySqlClient.MySqlCommand cmd = new MySql.Data.MySqlClient.MySqlCommand();
                            cmd.Connection = conn;
                            cmd.CommandType = System.Data.CommandType.Text;
                            cmd.CommandTimeout = 2147483;
                            cmd.CommandText = strSql;
                            cmd.ExecuteNonQuery();

                            break;
                        }
                }

                //E poi la ribaltero dal file xml di scambio...
                DataTable tabOfXML = XML_TO_DATASET.getTabAnagraficaSerieFromXML();
                // The delete above has already run at this point, so a null table or an XML file
                // without rows leaves anagraficaserie empty.
                if (tabOfXML != null)
                {
                    if (tabOfXML.Rows.Count > 0)
                    {
                        foreach (DataRow dr in tabOfXML.Rows)
                        {
                            switch (ConnectDB.DBAttivo)
                            {
                                case Connection.DBType.Access:
                                    {
                                        System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand();
                                        cmd.Connection = Connection_ACCESS.ConnectDB_ACCESS._OleDbConnection_ACCESS;
                                        cmd.CommandType = System.Data.CommandType.Text;
                                        cmd.CommandTimeout = 2147483;
                                        // OLE DB binds parameters by position, not by name, so the
                                        // four Parameters.Add calls must stay in the same order as
                                        // the question marks and the column list.
                                        cmd.CommandText = "INSERT INTO `anagraficaserie` (`CodTip`, `ID_Parent`, `DescrizTip`, `Stato`) " +
                                                          "VALUES (?,?,?,?);";
                                        // Each cell is turned into text with ToString before
                                        // ConnectDB.NZ is applied with an empty-string fallback; a
                                        // DBNull cell already becomes an empty string through
                                        // ToString.
                                        cmd.Parameters.Add("@CodTip", System.Data.OleDb.OleDbType.VarChar).Value = ConnectDB.NZ(dr["CodTip"].ToString(), "");
                                        cmd.Parameters.Add("@ID_Parent", System.Data.OleDb.OleDbType.VarChar).Value = ConnectDB.NZ(dr["ID_Parent"].ToString(), "");
                                        cmd.Parameters.Add("@DescrizTip", System.Data.OleDb.OleDbType.VarChar).Value = ConnectDB.NZ(dr["DescrizTip"].ToString(), "");
                                        cmd.Parameters.Add("@Stato", System.Data.OleDb.OleDbType.VarChar).Value = ConnectDB.NZ(dr["Stato"].ToString(), "");
                                        cmd.ExecuteNonQuery();
                                        break;
                                    }
                                case Connection.DBType.MySQL:
                                    {
                                        MySql.Data.MySqlClient.MySqlConnection conn = ConnectionRepository.mySqlConnection;
                                        if (conn != null)
                                            if (conn.State == System.Data.ConnectionState.Closed)
                                                conn.Open();

                                        MySql.Data.MySqlClient.MySqlCommand cmd = new MySql.Data.MySqlClient.MySqlCommand();
                                        cmd.Connection = conn;
                                        cmd.CommandType = System.Data.CommandType.Text;
                                        cmd.CommandTimeout = 2147483;
                                        // The MySQL provider binds the ?Name placeholders by name,
                                        // so in this branch the order of the Add calls does not
                                        // have to match the statement, unlike the Access branch.
                                        cmd.CommandText = "INSERT INTO `anagraficaserie` (`CodTip`, `ID_Parent`, `DescrizTip`, `Stato`) VALUES (?CodTip,?ID_Parent,?DescrizTip,?Stato);";
                                        cmd.Parameters.Add("?CodTip", MySql.Data.MySqlClient.MySqlDbType.VarChar).Value = ConnectDB.NZ(dr["CodTip"].ToString(), "");
                                        cmd.Parameters.Add("?ID_Parent", MySql.Data.MySqlClient.MySqlDbType.VarChar).Value = ConnectDB.NZ(dr["ID_Parent"].ToString(), "");
                                        cmd.Parameters.Add("?DescrizTip", MySql.Data.MySqlClient.MySqlDbType.VarChar).Value = ConnectDB.NZ(dr["DescrizTip"].ToString(), "");
                                        cmd.Parameters.Add("?Stato", MySql.Data.MySqlClient.MySqlDbType.VarChar).Value = ConnectDB.NZ(dr["Stato"].ToString(), "");
                                        cmd.ExecuteNonQuery();
                                        break;
                                    }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                FPDLogError.writeLogMessage(e.Message, e.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Merges the series list from the XML exchange file into anagraficaserie in two phases.
        /// First, if any CodTip appears twice with exactly the same text, the table is emptied and
        /// rewritten with the first row of each code. Then it is read again, and each XML row
        /// either updates the database row found under the same upper-cased code or is inserted; a
        /// description already customised in the database is kept. For Access, null ShowSerie
        /// values are then set to 1. Exceptions are logged, so statements that ran before a failure
        /// stay applied.
        /// </summary>
        public static void UpDateAnagraficaSerie()
        {
            try
            {
                //Prima leggo i dati...
                string strSql = "";
                // For Access the table is filled through the OLE DB helper; MySQL and MSSQL share
                // RiempiTabella_MSQL. The helper's return value replaces tabOfDB.
                DataTable tabOfDB = new DataTable();
                switch (ConnectDB.DBAttivo)
                {
                    case Connection.DBType.Access:
                        {
                            strSql = "SELECT * FROM anagraficaserie";
                            tabOfDB = Connection_ACCESS.ConnectDB_ACCESS.RiempiTabella_ACCESS(tabOfDB, strSql, true);
                            break;
                        }
                    case Connection.DBType.MySQL:
                    case Connection.DBType.MSSQL:
                        {
                            strSql = "SELECT * FROM anagraficaserie";
                            tabOfDB = ConnectDB.RiempiTabella_MSQL(tabOfDB, strSql, true);
                            break;
                        }
                }

                if (tabOfDB != null)
                {
                    if (tabOfDB.Rows.Count > 0)
                    {
                        // Row counts taken before and after RemoveDuplicateRows show whether a
                        // repeated CodTip was dropped: codes A, B, A give 3 and then 2, so the
                        // table is rewritten. RemoveDuplicateRows compares values exactly, so
                        // codes a and A both survive this step.
                        int rowCountBefore = tabOfDB.Rows.Count;
                        tabOfDB = RemoveDuplicateRows(tabOfDB, "CodTip");
                        int rowCountAfter = tabOfDB.Rows.Count;
                        if (rowCountBefore != rowCountAfter)
                        {
                            //RICREARE
                            strSql = "";
                            // The rewrite deletes every row and then inserts the deduplicated rows
                            // held in memory. tabOfDB was read before the delete, so its rows are
                            // still available for the inserts.
                            switch (ConnectDB.DBAttivo)
                            {
                                case Connection.DBType.Access:
                                    {
                                        strSql = "DELETE FROM anagraficaserie";
                                        System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand();
                                        cmd.Connection = Connection_ACCESS.ConnectDB_ACCESS._OleDbConnection_ACCESS;
                                        cmd.CommandType = System.Data.CommandType.Text;
                                        cmd.CommandTimeout = 2147483;
                                        cmd.CommandText = strSql;
                                        cmd.ExecuteNonQuery();
                                        break;
                                    }
                                case Connection.DBType.MySQL:
                                    {
                                        strSql = "DELETE FROM anagraficaserie";
                                        MySql.Data.MySqlClient.MySqlConnection conn = ConnectionRepository.mySqlConnection;
                                        if (conn != null)
                                            if (conn.State == System.Data.ConnectionState.Closed)
                                                conn.Open();

                                        MySql.Data.MySqlClient.MySqlCommand cmd = new MySql.Data.MySqlClient.MySqlCommand();
                                        cmd.Connection = conn;
                                        cmd.CommandType = System.Data.CommandType.Text;
                                        cmd.CommandTimeout = 2147483;
                                        cmd.CommandText = strSql;
                                        cmd.ExecuteNonQuery();
                                        break;
                                    }
                            }

                            // Rows are reinserted in the order they were read, one INSERT per row,
                            // each on a fresh command.
                            foreach (DataRow dr in tabOfDB.Rows)
                            {
                                switch (ConnectDB.DBAttivo)
                                {
                                    case Connection.DBType.Access:
                                        {
                                            System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand();
                                            cmd.Connection = Connection_ACCESS.ConnectDB_ACCESS._OleDbConnection_ACCESS;
                                            cmd.CommandType = System.Data.CommandType.Text;
                                            cmd.CommandTimeout = 2147483;
                                            // ShowSerie is written only when the table read back
                                            // has that column, so the same insert code works
                                            // whether or not the database has it.
                                            if (!tabOfDB.Columns.Contains("ShowSerie"))
                                            {
                                                cmd.CommandText = "INSERT INTO `anagraficaserie` (`CodTip`, `ID_Parent`, `DescrizTip`, `Stato`) " +
                                                                   "VALUES (?,?,?,?);";
                                                cmd.Parameters.Add("?CodTip", System.Data.OleDb.OleDbType.VarChar).Value = ConnectDB.NZ(dr["CodTip"].ToString(), "");
                                                cmd.Parameters.Add("?ID_Parent", System.Data.OleDb.OleDbType.VarChar).Value = ConnectDB.NZ(dr["ID_Parent"].ToString(), "");
                                                // An empty description is replaced by the code
                                                // itself: CodTip X7 with an empty DescrizTip is
                                                // stored with DescrizTip X7. The second phase relies
                                                // on this, because it treats a description equal to
                                                // the code as not customised.
                                                cmd.Parameters.Add("?DescrizTip", System.Data.OleDb.OleDbType.VarChar).Value = (ConnectDB.NZ(dr["DescrizTip"].ToString(), "").Equals("")) ? ConnectDB.NZ(dr["CodTip"].ToString(), "") : ConnectDB.NZ(dr["DescrizTip"].ToString(), "");
                                                cmd.Parameters.Add("?Stato", System.Data.OleDb.OleDbType.VarChar).Value = ConnectDB.NZ(dr["Stato"].ToString(), "");
                                            }
                                            else
                                            {
                                                cmd.CommandText = "INSERT INTO `anagraficaserie` (`CodTip`, `ID_Parent`, `DescrizTip`, `Stato`, `ShowSerie`) " +
                                                                   "VALUES (?,?,?,?,?);";
                                                cmd.Parameters.Add("?CodTip", System.Data.OleDb.OleDbType.VarChar).Value = ConnectDB.NZ(dr["CodTip"].ToString(), "");
                                                cmd.Parameters.Add("?ID_Parent", System.Data.OleDb.OleDbType.VarChar).Value = ConnectDB.NZ(dr["ID_Parent"].ToString(), "");
                                                cmd.Parameters.Add("?DescrizTip", System.Data.OleDb.OleDbType.VarChar).Value = (ConnectDB.NZ(dr["DescrizTip"].ToString(), "").Equals("")) ? ConnectDB.NZ(dr["CodTip"].ToString(), "") : ConnectDB.NZ(dr["DescrizTip"].ToString(), "");
                                                cmd.Parameters.Add("?Stato", System.Data.OleDb.OleDbType.VarChar).Value = ConnectDB.NZ(dr["Stato"].ToString(), "");
                                                cmd.Parameters.Add("?ShowSerie", System.Data.OleDb.OleDbType.VarChar).Value = ConnectDB.NZ(dr["ShowSerie"].ToString(), "");
                                            }
                                            cmd.ExecuteNonQuery();
                                            break;
                                        }
                                    case Connection.DBType.MySQL:
                                        {
                                            MySql.Data.MySqlClient.MySqlConnection conn = ConnectionRepository.mySqlConnection;
                                            if (conn != null)
                                                if (conn.State == System.Data.ConnectionState.Closed)
                                                    conn.Open();

                                            MySql.Data.MySqlClient.MySqlCommand cmd = new MySql.Data.MySqlClient.MySqlCommand();
                                            cmd.Connection = conn;
                                            cmd.CommandType = System.Data.CommandType.Text;
                                            cmd.CommandTimeout = 2147483;
                                            if (!tabOfDB.Columns.Contains("ShowSerie"))
                                            {
                                                cmd.CommandText = "INSERT INTO `anagraficaserie` (`CodTip`, `ID_Parent`, `DescrizTip`, `Stato`) VALUES (?CodTip,?ID_Parent,?DescrizTip,?Stato);";
                                                cmd.Parameters.Add("?CodTip", MySql.Data.MySqlClient.MySqlDbType.VarChar).Value = ConnectDB.NZ(dr["CodTip"].ToString(), "");
                                                cmd.Parameters.Add("?ID_Parent", MySql.Data.MySqlClient.MySqlDbType.VarChar).Value = ConnectDB.NZ(dr["ID_Parent"].ToString(), "");
                                                cmd.Parameters.Add("?DescrizTip", MySql.Data.MySqlClient.MySqlDbType.VarChar).Value = (ConnectDB.NZ(dr["DescrizTip"].ToString(), "").Equals("")) ? ConnectDB.NZ(dr["CodTip"].ToString(), "") : ConnectDB.NZ(dr["DescrizTip"].ToString(), "");
                                                cmd.Parameters.Add("?Stato", MySql.Data.MySqlClient.MySqlDbType.VarChar).Value = ConnectDB.NZ(dr["Stato"].ToString(), "");
                                            }
                                            else
                                            {
                                                cmd.CommandText = "INSERT INTO `anagraficaserie` (`CodTip`, `ID_Parent`, `DescrizTip`, `Stato`, `ShowSerie`) VALUES (?CodTip,?ID_Parent,?DescrizTip,?Stato,?ShowSerie);";
                                                cmd.Parameters.Add("?CodTip", MySql.Data.MySqlClient.MySqlDbType.VarChar).Value = ConnectDB.NZ(dr["CodTip"].ToString(), "");
                                                cmd.Parameters.Add("?ID_Parent", MySql.Data.MySqlClient.MySqlDbType.VarChar).Value = ConnectDB.NZ(dr["ID_Parent"].ToString(), "");
                                                cmd.Parameters.Add("?DescrizTip", MySql.Data.MySqlClient.MySqlDbType.VarChar).Value = (ConnectDB.NZ(dr["DescrizTip"].ToString(), "").Equals("")) ? ConnectDB.NZ(dr["CodTip"].ToString(), "") : ConnectDB.NZ(dr["DescrizTip"].ToString(), "");
                                                cmd.Parameters.Add("?Stato", MySql.Data.MySqlClient.MySqlDbType.VarChar).Value = ConnectDB.NZ(dr["Stato"].ToString(), "");
                                                cmd.Parameters.Add("?ShowSerie", MySql.Data.MySqlClient.MySqlDbType.VarChar).Value = ConnectDB.NZ(dr["ShowSerie"].ToString(), "");
                                            }
                                            cmd.ExecuteNonQuery();
                                            break;
                                        }
                                }
                            }
                        }
                    }
                }

                //a seconda se il codice c'è gia faccio update altrimenti insert into
                tabOfDB = new DataTable();
                // The table is read again after the possible rewrite and indexed by CodTip in
                // upper case, so XML codes match database codes whatever their case.
                Dictionary<string, DataRow> dictTabOfDB = new Dictionary<string, DataRow>();
                switch (ConnectDB.DBAttivo)
                {
                    case Connection.DBType.Access:
                        {
                            strSql = "SELECT * FROM anagraficaserie";
                            tabOfDB = Connection_ACCESS.ConnectDB_ACCESS.RiempiTabella_ACCESS(tabOfDB, strSql, true);
                            break;
                        }
                    case Connection.DBType.MySQL:
                    case Connection.DBType.MSSQL:
                        {
                            strSql = "SELECT * FROM anagraficaserie";
                            tabOfDB = ConnectDB.RiempiTabella_MSQL(tabOfDB, strSql, true);
                            break;
                        }
                }

                if (tabOfDB != null)
                {
                    if (tabOfDB.Rows.Count > 0)
                    {
                        foreach (DataRow dr in tabOfDB.Rows)
                        {
                            // When several database rows share a code that differs only in case,
                            // the first row read is kept and later ones are skipped, which also
                            // avoids the ArgumentException that Add throws on a duplicate key.
                            string key = dr["CodTip"].ToString().ToUpper();
                            if (!dictTabOfDB.ContainsKey(key))
                            {
                                dictTabOfDB.Add(key, dr);
                            }
                        }
                    }
                }

                // The XML rows drive the merge: a database code absent from the XML is neither
                // updated nor deleted.
                DataTable tabOfXML = XML_TO_DATASET.getTabAnagraficaSerieFromXML();
                if (tabOfXML != null)
                {
                    if (tabOfXML.Rows.Count > 0)
                    {
                        foreach (DataRow dr in tabOfXML.Rows)
                        {
                            string key = dr["CodTip"].ToString().ToUpper();
                            if (dictTabOfDB != null && dictTabOfDB.ContainsKey(key))
                            {
                                // The stored description decides what the update may overwrite. It
                                // is compared in upper case with the upper-cased code: if it is
                                // non-empty and differs, it counts as customised and only
                                // ID_Parent and Stato are updated; if it is empty or equals the
                                // code, the description is replaced too. Code AB1 with description
                                // ab1 counts as not customised, while description Frame counts as
                                // customised.
                                string descrizione = dictTabOfDB[key]["DescrizTip"].ToString().ToUpper();
                                if (!descrizione.Equals("") && descrizione != key)
                                {
                                    switch (ConnectDB.DBAttivo)
                                    {
                                        case Connection.DBType.Access:
                                            {
                                                System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand();
                                                cmd.Connection = Connection_ACCESS.ConnectDB_ACCESS._OleDbConnection_ACCESS;
                                                cmd.CommandType = System.Data.CommandType.Text;
                                                cmd.CommandTimeout = 2147483;
                                                // DescrizTip is left untouched here. The OLE DB
                                                // values must follow the question-mark order
                                                // ID_Parent, Stato, CodTip, which is why CodTip is
                                                // added last.
                                                cmd.CommandText = "UPDATE `Anagraficaserie` SET `ID_Parent` = ?, `Stato` = ? WHERE `CodTip` = ?";
                                                cmd.Parameters.Add("@ID_Parent", System.Data.OleDb.OleDbType.VarChar).Value = ConnectDB.NZ(dr["ID_Parent"].ToString(), "");
                                                cmd.Parameters.Add("@Stato", System.Data.OleDb.OleDbType.VarChar).Value = ConnectDB.NZ(dr["Stato"].ToString(), "");
                                                cmd.Parameters.Add("@CodTip", System.Data.OleDb.OleDbType.VarChar).Value = ConnectDB.NZ(dr["CodTip"].ToString(), "");
                                                cmd.ExecuteNonQuery();
                                                break;
                                            }
                                        case Connection.DBType.MySQL:
                                            {
                                                MySql.Data.MySqlClient.MySqlConnection conn = ConnectionRepository.mySqlConnection;
                                                if (conn != null)
                                                    if (conn.State == System.Data.ConnectionState.Closed)
                                                        conn.Open();

                                                MySql.Data.MySqlClient.MySqlCommand cmd = new MySql.Data.MySqlClient.MySqlCommand();
                                                cmd.Connection = conn;
                                                cmd.CommandType = System.Data.CommandType.Text;
                                                cmd.CommandTimeout = 2147483;
                                                cmd.CommandText = "UPDATE `Anagraficaserie` SET `ID_Parent` = ?ID_Parent, `Stato` = ?Stato WHERE `CodTip` = ?CodTip";
                                                cmd.Parameters.Add("?ID_Parent", MySql.Data.MySqlClient.MySqlDbType.VarChar).Value = ConnectDB.NZ(dr["ID_Parent"].ToString(), "");
                                                cmd.Parameters.Add("?Stato", MySql.Data.MySqlClient.MySqlDbType.VarChar).Value = ConnectDB.NZ(dr["Stato"].ToString(), "");
                                                cmd.Parameters.Add("?CodTip", MySql.Data.MySqlClient.MySqlDbType.VarChar).Value = ConnectDB.NZ(dr["CodTip"].ToString(), "");
                                                cmd.ExecuteNonQuery();
                                                break;
                                            }
                                    }
                                }
                                else
                                {
                                    switch (ConnectDB.DBAttivo)
                                    {
                                        case Connection.DBType.Access:
                                            {
                                                System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand();
                                                cmd.Connection = Connection_ACCESS.ConnectDB_ACCESS._OleDbConnection_ACCESS;
                                                cmd.CommandType = System.Data.CommandType.Text;
                                                cmd.CommandTimeout = 2147483;
                                                // Here DescrizTip is overwritten with the XML
                                                // description, or with the code when the XML
                                                // description is empty, by the same rule the inserts
                                                // use.
                                                cmd.CommandText = "UPDATE `Anagraficaserie` SET `DescrizTip` = ?, `ID_Parent` = ?, `Stato` = ? WHERE `CodTip` = ?";
                                                cmd.Parameters.Add("?DescrizTip", System.Data.OleDb.OleDbType.VarChar).Value = (ConnectDB.NZ(dr["DescrizTip"].ToString(), "").Equals("")) ? ConnectDB.NZ(dr["CodTip"].ToString(), "") : ConnectDB.NZ(dr["DescrizTip"].ToString(), "");
                                                cmd.Parameters.Add("?ID_Parent", System.Data.OleDb.OleDbType.VarChar).Value = ConnectDB.NZ(dr["ID_Parent"].ToString(), "");
                                                cmd.Parameters.Add("?Stato", System.Data.OleDb.OleDbType.VarChar).Value = ConnectDB.NZ(dr["Stato"].ToString(), "");
                                                cmd.Parameters.Add("?CodTip", System.Data.OleDb.OleDbType.VarChar).Value = ConnectDB.NZ(dr["CodTip"].ToString(), "");
                                                cmd.ExecuteNonQuery();
                                                break;
                                            }
                                        case Connection.DBType.MySQL:
                                            {
                                                MySql.Data.MySqlClient.MySqlConnection conn = ConnectionRepository.mySqlConnection;
                                                if (conn != null)
                                                    if (conn.State == System.Data.ConnectionState.Closed)
                                                        conn.Open();

                                                MySql.Data.MySqlClient.MySqlCommand cmd = new MySql.Data.MySqlClient.MySqlCommand();
                                                cmd.Connection = conn;
                                                cmd.CommandType = System.Data.CommandType.Text;
                                                cmd.CommandTimeout = 2147483;
                                                cmd.CommandText = "UPDATE `Anagraficaserie` SET `DescrizTip` = ?DescrizTip, `ID_Parent` = ?ID_Parent, `Stato` = ?Stato WHERE `CodTip` = ?CodTip";
                                                cmd.Parameters.Add("?DescrizTip", MySql.Data.MySqlClient.MySqlDbType.VarChar).Value = (ConnectDB.NZ(dr["DescrizTip"].ToString(), "").Equals("")) ? ConnectDB.NZ(dr["CodTip"].ToString(), "") : ConnectDB.NZ(dr["DescrizTip"].ToString(), "");
                                                cmd.Parameters.Add("?ID_Parent", MySql.Data.MySqlClient.MySqlDbType.VarChar).Value = ConnectDB.NZ(dr["ID_Parent"].ToString(), "");
                                                cmd.Parameters.Add("?Stato", MySql.Data.MySqlClient.MySqlDbType.VarChar).Value = ConnectDB.NZ(dr["Stato"].ToString(), "");
                                                cmd.Parameters.Add("?CodTip", MySql.Data.MySqlClient.MySqlDbType.VarChar).Value = ConnectDB.NZ(dr["CodTip"].ToString(), "");
                                                cmd.ExecuteNonQuery();
                                                break;
                                            }
                                    }
                                }
                            }
                            else
                            {
                                // Codes not yet in the database are inserted without ShowSerie;
                                // for Access, the step after this loop fills that column.
                                switch (ConnectDB.DBAttivo)
                                {
                                    case Connection.DBType.Access:
                                        {
                                            System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand();
                                            cmd.Connection = Connection_ACCESS.ConnectDB_ACCESS._OleDbConnection_ACCESS;
                                            cmd.CommandType = System.Data.CommandType.Text;
                                            cmd.CommandTimeout = 2147483;
                                            cmd.CommandText = "INSERT INTO `anagraficaserie` (`CodTip`, `ID_Parent`, `DescrizTip`, `Stato`) " +
                                                              "VALUES (?,?,?,?);";
                                            cmd.Parameters.Add("?CodTip", System.Data.OleDb.OleDbType.VarChar).Value = ConnectDB.NZ(dr["CodTip"].ToString(), "");
                                            cmd.Parameters.Add("?ID_Parent", System.Data.OleDb.OleDbType.VarChar).Value = ConnectDB.NZ(dr["ID_Parent"].ToString(), "");
                                            cmd.Parameters.Add("?DescrizTip", System.Data.OleDb.OleDbType.VarChar).Value = (ConnectDB.NZ(dr["DescrizTip"].ToString(), "").Equals("")) ? ConnectDB.NZ(dr["CodTip"].ToString(), "") : ConnectDB.NZ(dr["DescrizTip"].ToString(), "");
                                            cmd.Parameters.Add("?Stato", System.Data.OleDb.OleDbType.VarChar).Value = ConnectDB.NZ(dr["Stato"].ToString(), "");
                                            cmd.ExecuteNonQuery();
                                            break;
                                        }
                                    case Connection.DBType.MySQL:
                                        {
                                            MySql.Data.MySqlClient.MySqlConnection conn = ConnectionRepository.mySqlConnection;
                                            if (conn != null)
                                                if (conn.State == System.Data.ConnectionState.Closed)
                                                    conn.Open();

                                            MySql.Data.MySqlClient.MySqlCommand cmd = new MySql.Data.MySqlClient.MySqlCommand();
                                            cmd.Connection = conn;
                                            cmd.CommandType = System.Data.CommandType.Text;
                                            cmd.CommandTimeout = 2147483;
                                            cmd.CommandText = "INSERT INTO `anagraficaserie` (`CodTip`, `ID_Parent`, `DescrizTip`, `Stato`) VALUES (?CodTip,?ID_Parent,?DescrizTip,?Stato);";
                                            cmd.Parameters.Add("?CodTip", MySql.Data.MySqlClient.MySqlDbType.VarChar).Value = ConnectDB.NZ(dr["CodTip"].ToString(), "");
                                            cmd.Parameters.Add("?ID_Parent", MySql.Data.MySqlClient.MySqlDbType.VarChar).Value = ConnectDB.NZ(dr["ID_Parent"].ToString(), "");
                                            cmd.Parameters.Add("?DescrizTip", MySql.Data.MySqlClient.MySqlDbType.VarChar).Value = (ConnectDB.NZ(dr["DescrizTip"].ToString(), "").Equals("")) ? ConnectDB.NZ(dr["CodTip"].ToString(), "") : ConnectDB.NZ(dr["DescrizTip"].ToString(), "");
                                            cmd.Parameters.Add("?Stato", MySql.Data.MySqlClient.MySqlDbType.VarChar).Value = ConnectDB.NZ(dr["Stato"].ToString(), "");
                                            cmd.ExecuteNonQuery();
                                            break;
                                        }
                                }
                            }
                        }

                        // Runs once after all XML rows, and only when the XML had at least one
                        // row. For Access it sets ShowSerie to 1 on every row where it is null,
                        // including the rows just inserted; the MySQL and MSSQL cases issue
                        // nothing.
                        switch (ConnectDB.DBAttivo)
                        {
                            case Connection.DBType.Access:
                                {
                                    System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand();
                                    cmd.Connection = Connection_ACCESS.ConnectDB_ACCESS._OleDbConnection_ACCESS;
                                    cmd.CommandType = System.Data.CommandType.Text;
                                    cmd.CommandTimeout = 2147483;
                                    cmd.CommandText = "UPDATE anagraficaserie SET ShowSerie = 1 WHERE ShowSerie IS NULL";
                                    cmd.ExecuteNonQuery();
                                    break;
                                }
                            case Connection.DBType.MySQL:
                                {
                                    break;
                                }
                            case Connection.DBType.MSSQL:
                                {
                                    break;
                                }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure in either phase ends the method here, after it is logged; nothing is
                // rolled back.
                FPDLogError.writeLogMessage(e.Message, e.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Removes, in place, every row whose colName value has already been seen, keeping the
        /// first row for each value, and returns the same DataTable. The Hashtable compares values
        /// with Equals, so strings match exactly and case-sensitively, and all DBNull cells count
        /// as one value: only the first row with an empty cell remains.
        /// </summary>
        public static System.Data.DataTable RemoveDuplicateRows(System.Data.DataTable dTable, string colName)
        {
            System.Collections.Hashtable hTable = new System.Collections.Hashtable();
            System.Collections.ArrayList duplicateList = new System.Collections.ArrayList();

            // Rows are visited in table order, which is why the first occurrence of each value is
            // the one kept.
            foreach (System.Data.DataRow drow in dTable.Rows)
            {
                // Duplicates are collected first and removed only after the loop, because removing
                // rows from dTable.Rows while enumerating it makes the foreach throw.
                if (hTable.Contains(drow[colName]))
                    duplicateList.Add(drow);
                else
                    hTable.Add(drow[colName], string.Empty);
            }
            // Rows.Remove takes the row out of the collection rather than only marking it deleted,
            // so Rows.Count falls by one per duplicate; the caller compares counts on that basis.
            foreach (System.Data.DataRow dRow in duplicateList)
                dTable.Rows.Remove(dRow);

            //Datatable which contains unique records will be return as output.
            return dTable;
        }

        /// <summary>
        /// Dispatches on args[0]: "FPPRO" uses the database chosen in the FP_PRO.ini file (Access
        /// or MySQL), "MIVEMEX" uses MSSQL with connection data passed in the arguments. Any other
        /// first argument does nothing. All exceptions are logged and not rethrown.
        /// </summary>
        public static void RUN_FPOFFER(string[] args)
        {
            try
            {
                // A null or empty array skips everything, including the message flag, the legend
                // and the argument dump.
                if (args != null)
                {
                    if (args.Length > 0)
                    {
                        // SET_SHOW_MSG_MAIN reads its file from whatever RootPath holds at this
                        // point, before the first Utility.msg call, so its flags apply to every
                        // message of the run.
                        SET_SHOW_MSG_MAIN();
                        PRINT_LEGENDA_ON_CONSOLE();

                        // Shows the full argument list, one index per line, before any dispatch.
                        Utility.Utility.msg(READ_ARGUMENTS_FROM_COMMAND_LINE(args), "", MessageBoxButtons.OK, MessageBoxIcon.Information);

                        if (args != null)
                        {
                            if (args.Length == 0)
                            {
                                return; //ho finito
                            }
                            else //PASSO ARGOMENTI DA VALUTARE ... args.Length > 0
                            {
                                // The dispatch uses the upper-cased first argument, so fppro or
                                // Mivemex are accepted too; any other value reaches the empty
                                // default case.
                                switch (args[0].ToUpper())
                                {
                                    case "FPPRO":
                                        {
                                            //NOT WEB APPLICATION
                                            _IS_WEB_APPLICATION = false;

                                            // GET_FPPRO_DB_SETTING also sets ConnectDB.DBAttivo
                                            // and, for Access, the database file path. It returns
                                            // an empty string when the INI file is missing, the
                                            // engine code is unknown or the Access setup throws,
                                            // which leads to the default case below.
                                            switch (GET_FPPRO_DB_SETTING().ToUpper())
                                            {
                                                case "ACCESS":
                                                    {
                                                        // The connection is checked before the test form and
                                                        // the upgrade, so a failed open only shows
                                                        // _msgErrorConnectionAccess and ends this case.
                                                        if (CHECK_CONNECTION_TO_DB_ACCESS())
                                                        {
                                                            #region FPPRO
                                                            // The test form appears only when the machine name
                                                            // starts with the development prefix and the
                                                            // SHOW_FORM_TEST resource is "1". It may replace the
                                                            // arguments, and cancelling it ends the run before
                                                            // the database upgrade.
                                                            if (Environment.MachineName.StartsWith("DEVHOST.example") && FPOffer.Properties.Resources.SHOW_FORM_TEST.Equals("1"))
                                                            {
                                                                #region TEST
                                                                //***************************************************************************************
                                                                //SOLO e solo se su pc di sviluppo....
                                                                //FOrm di test per testare al volo
                                                                //***************************************************************************************
                                                                FPOffer.Form.XtraForm_Test objFormTest = new XtraForm_Test();
                                                                if (objFormTest.ShowDialog() == DialogResult.OK)
                                                                {
                                                                    args = objFormTest._arg;
                                                                }
                                                                else
                                                                {
                                                                    return;
                                                                }
                                                                #endregion
                                                            }

                                                            Utility.Utility.msg("CHECK_CONNECTION_TO_DB_ACCESS() = OK", "", MessageBoxButtons.OK, MessageBoxIcon.Information);

                                                            UPGRADE_DB.UpgradeDataBase.executeUpgradeDataBase();
                                                            // The first argument is checked again because the
                                                            // test form may have replaced args; without that
                                                            // form, it is still FPPRO here.
                                                            switch (args[0].ToUpper())
                                                            {
                                                                case "FPPRO":
                                                                    {
                                                                        // Three arguments choose GET_DATA or SHOW_CONF
                                                                        // through args[1], four choose SHOW_REP, and any
                                                                        // other count gets the invalid-count message. FPPRO
                                                                        // SHOW_REP 12 ITA, for example, passes report type
                                                                        // 12 and country ITA.
                                                                        if (args.Length == 3)
                                                                        {
                                                                            if (args[1].ToUpper().Equals("GET_DATA"))
                                                                            {
                                                                                //Da FP PRO
                                                                                try
                                                                                {
                                                                                    // For GET_DATA, the third argument is passed to
                                                                                    // GET_LIST_REPORTS_FPPRO as a connection string.
                                                                                    string strConnSQL = args[2];
                                                                                    FPReportsMain fpreports = new FPReportsMain();
                                                                                    fpreports.GET_LIST_REPORTS_FPPRO(strConnSQL); //DA LANCIARE DIRETTAMENTE SOTTO FPPRO. ARGOMENTI NON RICONOSCIUTI
                                                                                }
                                                                                catch (Exception e)
                                                                                {
                                                                                    Utility.Utility.msg("ERRORE NEL TENTATIVO DI CHIAMATA GET_DATA() SOTTO FPPRO. ARGOMENTI NON RICONOSCIUTUI", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                                                                    Console.WriteLine("ERRORE NEL TENTATIVO DI CHIAMATA GET_DATA() SOTTO FPPRO. ARGOMENTI NON RICONOSCIUTUI");
                                                                                }
                                                                            }
                                                                            else
                                                                            {
                                                                                if (args[1].ToUpper().Equals("SHOW_CONF"))
                                                                                {
                                                                                    try
                                                                                    {
                                                                                        // A language code that is not exactly three
                                                                                        // characters long is replaced by ITA: ENGL becomes
                                                                                        // ITA, while ENG is kept even though it is not
                                                                                        // checked against any list.
                                                                                        if (args[2].Length != 3)
                                                                                            args[2] = "ITA";

                                                                                        string strLingua = args[2];
                                                                                        FPReportsMain fpreports = new FPReportsMain();
                                                                                        fpreports.SHOW_FPREPORTS_CONFIGURATOR(strLingua); //DA LANCIARE DIRETTAMENTE SOTTO FPPRO. ARGOMENTI NON RICONOSCIUTI
                                                                                    }
                                                                                    catch (Exception e)
                                                                                    {
                                                                                        Utility.Utility.msg("ERRORE NEL TENTATIVO DI CHIAMATA SHOW_CONF() SOTTO FPPRO. ARGOMENTI NON RICONOSCIUTUI", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                                                                        Console.WriteLine("ERRORE NEL TENTATIVO DI CHIAMATA SHOW_CONF() SOTTO FPPRO. ARGOMENTI NON RICONOSCIUTUI");
                                                                                    }
                                                                                }
                                                                                else
                                                                                {
                                                                                    Utility.Utility.msg("ERRORE NEL TENTATIVO DI CHIAMATA GET_DAT() OPPURE SHOW_CONF() SOTTO FPPRO. ARGOMENTI NON RICONOSCIUTUI", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                                                                    Console.WriteLine("ERRORE NEL TENTATIVO DI CHIAMATA GET_DAT() OPPURE SHOW_CONF() SOTTO FPPRO. ARGOMENTI NON RICONOSCIUTUI");
                                                                                }
                                                                            }
                                                                        }
                                                                        else if (args.Length == 4)
                                                                        {
                                                                            if (args[1].ToUpper().Equals("SHOW_REP"))
                                                                            {
                                                                                //Da FP PRO
                                                                                string strIdReportType = args[2];
                                                                                string strNazione = args[3];

                                                                                FPReportsMain fpreports = new FPReportsMain();
                                                                                fpreports.SHOW_REPORT_FPPRO(strIdReportType, strNazione); //DA LANCIARE DIRETTAMENTE SOTTO FPPRO. ARGOMENTI NON RICONOSCIUTI
                                                                            }
                                                                            else
                                                                            {
                                                                                Utility.Utility.msg("ERRORE [SHOW_REPORT_FPPRO] ARGOMENTI NON RICONOSCIUTUI", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                                                                Console.WriteLine("ERRORE [SHOW_REPORT_FPPRO] ARGOMENTI NON RICONOSCIUTUI");
                                                                            }
                                                                        }
                                                                        else
                                                                        {
                                                                            Utility.Utility.msg("ERRORE - NUMERO ARGOMENTI NON VALIDO", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                                                            Console.WriteLine("ERRORE - CASE DEFAULT - ARGOMENTI NON RICONOSCIUTUI");
                                                                        }
                                                                        break;
                                                                    }
                                                                default:
                                                                    {
                                                                        Utility.Utility.msg("ERRORE - CASE DEFAULT - ARGOMENTI NON RICONOSCIUTUI", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                                                        Console.WriteLine("ERRORE - CASE DEFAULT - ARGOMENTI NON RICONOSCIUTUI");
                                                                        break;
                                                                    }
                                                            }
                                                            #endregion
                                                        }
                                                        else Utility.Utility.msg(_msgErrorConnectionAccess, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                                        break;
                                                    }
                                                case "MYSQL":
                                                    {

                                                        // The MySQL check may open the ConfigDB dialog and
                                                        // create the database when the stored connection
                                                        // fails, so the upgrade below runs only after a
                                                        // connection has been confirmed or newly set up.
                                                        if (CHECK_CONNECTION_TO_DB_MYSQL())
                                                        {
                                                            #region FPPRO
                                                            // This is the same test form as in the Access
                                                            // branch, but here its arguments may also start with
                                                            // MIVEMEX, which the inner switch handles.
                                                            if (Environment.MachineName.StartsWith("DEVHOST.example") && FPOffer.Properties.Resources.SHOW_FORM_TEST.Equals("1"))
                                                            {
                                                                #region TEST
                                                                //***************************************************************************************
                                                                //SOLO e solo se su pc di sviluppo....
                                                                //FOrm di test per testare al volo
                                                                //***************************************************************************************
                                                                FPOffer.Form.XtraForm_Test objFormTest = new XtraForm_Test();
                                                                if (objFormTest.ShowDialog() == DialogResult.OK)
                                                                {
                                                                    args = objFormTest._arg;
                                                                }
                                                                else
                                                                {
                                                                    return;
                                                                }
                                                                #endregion
                                                            }


                                                            Utility.Utility.msg("CHECK_CONNECTION_TO_DB_MYSQL() = OK", "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                                                            // The upgrade runs after the connection check,
                                                            // against the engine ConnectDB.DBAttivo now names.
                                                            UPGRADE_DB.UpgradeDataBase.executeUpgradeDataBase();
                                                            switch (args[0].ToUpper())
                                                            {
                                                                case "FPPRO":
                                                                    {
                                                                        if (args.Length == 3)
                                                                        {
                                                                            if (args[1].ToUpper().Equals("GET_DATA"))
                                                                            {
                                                                                //Da FP PRO
                                                                                try
                                                                                {
                                                                                    string strConnSQL = args[2];
                                                                                    FPReportsMain fpreports = new FPReportsMain();
                                                                                    fpreports.GET_LIST_REPORTS_FPPRO(strConnSQL); //DA LANCIARE DIRETTAMENTE SOTTO FPPRO. ARGOMENTI NON RICONOSCIUTI
                                                                                }
                                                                                catch (Exception e)
                                                                                {
                                                                                    Utility.Utility.msg("ERRORE NEL TENTATIVO DI CHIAMATA GET_DATA() SOTTO FPPRO. ARGOMENTI NON RICONOSCIUTUI", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                                                                    Console.WriteLine("ERRORE NEL TENTATIVO DI CHIAMATA GET_DATA() SOTTO FPPRO. ARGOMENTI NON RICONOSCIUTUI");
                                                                                }
                                                                            }
                                                                            else
                                                                            {
                                                                                if (args[1].ToUpper().Equals("SHOW_CONF"))
                                                                                {
                                                                                    try
                                                                                    {
                                                                                        // Unlike the Access branch, the language code is
                                                                                        // passed as given, without the three-character
                                                                                        // fallback to ITA.
                                                                                        string strLingua = args[2];
                                                                                        FPReportsMain fpreports = new FPReportsMain();
                                                                                        fpreports.SHOW_FPREPORTS_CONFIGURATOR(strLingua); //DA LANCIARE DIRETTAMENTE SOTTO FPPRO. ARGOMENTI NON RICONOSCIUTI
                                                                                    }
                                                                                    catch (Exception e)
                                                                                    {
                                                                                        Utility.Utility.msg("ERRORE NEL TENTATIVO DI CHIAMATA SHOW_CONF() SOTTO FPPRO. ARGOMENTI NON RICONOSCIUTUI", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                                                                        Console.WriteLine("ERRORE NEL TENTATIVO DI CHIAMATA SHOW_CONF() SOTTO FPPRO. ARGOMENTI NON RICONOSCIUTUI");
                                                                                    }
                                                                                }
                                                                                else
                                                                                {
                                                                                    Utility.Utility.msg("ERRORE NEL TENTATIVO DI CHIAMATA GET_DAT() OPPURE SHOW_CONF() SOTTO FPPRO. ARGOMENTI NON RICONOSCIUTUI", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                                                                    Console.WriteLine("ERRORE NEL TENTATIVO DI CHIAMATA GET_DAT() OPPURE SHOW_CONF() SOTTO FPPRO. ARGOMENTI NON RICONOSCIUTUI");
                                                                                }
                                                                            }
                                                                        }
                                                                        else if (args.Length == 4)
                                                                        {
                                                                            if (args[1].ToUpper().Equals("SHOW_REP"))
                                                                            {
                                                                                //Da FP PRO
                                                                                string strIdReportType = args[2];
                                                                                string strNazione = args[3];

                                                                                FPReportsMain fpreports = new FPReportsMain();
                                                                                fpreports.SHOW_REPORT_FPPRO(strIdReportType, strNazione); //DA LANCIARE DIRETTAMENTE SOTTO FPPRO. ARGOMENTI NON RICONOSCIUTI
                                                                            }
                                                                            else
                                                                            {
                                                                                Utility.Utility.msg("ERRORE [SHOW_REPORT_FPPRO] ARGOMENTI NON RICONOSCIUTUI", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                                                                Console.WriteLine("ERRORE [SHOW_REPORT_FPPRO] ARGOMENTI NON RICONOSCIUTUI");
                                                                            }
                                                                        }
                                                                        else
                                                                        {
                                                                            Utility.Utility.msg("ERRORE - NUMERO ARGOMENTI NON VALIDO", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                                                            Console.WriteLine("ERRORE - CASE DEFAULT - ARGOMENTI NON RICONOSCIUTUI");
                                                                        }

                                                                        break;
                                                                    }
                                                                #endregion
                                                                #region MIVEMEX
                                                                // This inner MIVEMEX case is reachable only if the
                                                                // test form returned arguments starting with
                                                                // MIVEMEX, since the outer switch took the FPPRO
                                                                // branch.
                                                                case "MIVEMEX":
                                                                    {
                                                                        // Argument counts and actions follow the FPPRO case,
                                                                        // but the calls go to the MIVEMEX variants of the
                                                                        // report methods.
                                                                        if (args.Length == 3)
                                                                        {
                                                                            if (args[1].ToUpper().Equals("GET_DATA"))
                                                                            {
                                                                                try
                                                                                {
                                                                                    string strConnSQL = args[2];
                                                                                    FPReportsMain fpreports = new FPReportsMain();
                                                                                    fpreports.GET_LIST_REPORTS_MIVEMEX(); //DA LANCIARE DIRETTAMENTE SOTTO MIVEMEX. ARGOMENTI NON RICONOSCIUTI
                                                                                }
                                                                                catch (Exception e)
                                                                                {
                                                                                    Utility.Utility.msg("ERRORE NEL TENTATIVO DI CHIAMATA GET_DATA() SOTTO MIVEMEX. ARGOMENTI NON RICONOSCIUTUI", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                                                                    Console.WriteLine("ERRORE NEL TENTATIVO DI CHIAMATA GET_DATA() SOTTO MIVEMEX. ARGOMENTI NON RICONOSCIUTUI");
                                                                                }
                                                                            }
                                                                            else
                                                                            {
                                                                                if (args[1].ToUpper().Equals("SHOW_CONF"))
                                                                                {
                                                                                    try
                                                                                    {
                                                                                        string strLingua = args[2];
                                                                                        FPReportsMain fpreports = new FPReportsMain();
                                                                                        fpreports.SHOW_FPREPORTS_CONFIGURATOR_MIVEMEX(strLingua);
                                                                                    }
                                                                                    catch (Exception e)
                                                                                    {
                                                                                        Utility.Utility.msg("ERRORE NEL TENTATIVO DI CHIAMATA SHOW_CONF() SOTTO MIVEMEX. ARGOMENTI NON RICONOSCIUTUI", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                                                                        Console.WriteLine("ERRORE NEL TENTATIVO DI CHIAMATA SHOW_CONF() SOTTO MIVEMEX. ARGOMENTI NON RICONOSCIUTUI");
                                                                                    }
                                                                                }
                                                                                else
                                                                                {
                                                                                    Utility.Utility.msg("ERRORE NEL TENTATIVO DI CHIAMATA GET_DAT() OPPURE SHOW_CONF() SOTTO MIVEMEX. ARGOMENTI NON RICONOSCIUTUI", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                                                                    Console.WriteLine("ERRORE NEL TENTATIVO DI CHIAMATA GET_DAT() OPPURE SHOW_CONF() SOTTO MIVEMEX. ARGOMENTI NON RICONOSCIUTUI");
                                                                                }
                                                                            }
                                                                        }
                                                                        else if (args.Length == 4)
                                                                        {
                                                                            if (args[1].ToUpper().Equals("SHOW_REP"))
                                                                            {
                                                                                string strIdReportType = args[2];
                                                                                string strNazione = args[3];

                                                                                FPReportsMain fpreports = new FPReportsMain();
                                                                                fpreports.SHOW_REPORT_MIVEMEX(strIdReportType, strNazione);
                                                                            }
                                                                            else
                                                                            {
                                                                                Utility.Utility.msg("ERRORE [SHOW_REPORT_MIVEMEX] ARGOMENTI NON RICONOSCIUTUI", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                                                                Console.WriteLine("ERRORE [SHOW_REPORT_MIVEMEX] ARGOMENTI NON RICONOSCIUTUI");
                                                                            }
                                                                        }
                                                                        else
                                                                        {
                                                                            Utility.Utility.msg("ERRORE - NUMERO ARGOMENTI NON VALIDO", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                                                            Console.WriteLine("ERRORE - CASE DEFAULT - ARGOMENTI NON RICONOSCIUTUI");
                                                                        }

                                                                        break;
                                                                    }
                                                                #endregion
                                                                default:
                                                                    {
                                                                        Utility.Utility.msg("ERRORE - CASE DEFAULT - ARGOMENTI NON RICONOSCIUTUI", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                                                        Console.WriteLine("ERRORE - CASE DEFAULT - ARGOMENTI NON RICONOSCIUTUI");
                                                                        break;
                                                                    }
                                                            }
                                                        }
                                                        else Utility.Utility.msg(_msgErrorConnectionMySQL, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                                        break;
                                                    }
                                                // An empty or unknown database setting shows this
                                                // error, and no connection is attempted.
                                                default:
                                                    {
                                                        Utility.Utility.msg("GET_FPPRO_DB_SETTING() = ERROR", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                                        break;
                                                    }
                                            }

                                            break;
                                        }
                                    #region MIVEMEX
                                    case "MIVEMEX":
                                        {
                                            // On the MIVEMEX path args[4] is the root path; it
                                            // must be set before the arguments are written,
                                            // because the arguments file goes under the root path.
                                            _IS_WEB_APPLICATION = true;
                                            SET_ROOT_PATH_FOR_WEB_APPLICATION(args[4]);
                                            WRITE_ARGS_FROM_CMD_LINE(args);

                                            // args[12] carries extra closing text for the report.
                                            // The three optional values at indexes 12 to 14 are
                                            // copied into XML_TO_DATASET only when the array is
                                            // long enough, so a caller may leave them off the end.
                                            if (args.Length > 12)
                                            {
                                                XML_TO_DATASET._testoFinaleAggiuntivoForMivemex = args[12];
                                            }

                                            //Indica se nel caso di stampe multiple devo stampare o meno la prima pagina della cover
                                            if (args != null)
                                                if (args.Length > 13)
                                                    XML_TO_DATASET._showCover = args[13];

                                            //Indica se nel caso di stampe multiple devo stampare o meno le condizioni generali in formato Long (Html)
                                            if (args != null)
                                                if (args.Length > 14)
                                                    XML_TO_DATASET._stHtmlLong = args[14];

                                            // GET_MIVEMEX_DB_SETTING returns MSSQL unless setting
                                            // DBAttivo throws, so this default case is reached
                                            // only after such a failure.
                                            switch (GET_MIVEMEX_DB_SETTING().ToUpper())
                                            {
                                                case "MSSQL":
                                                    {
                                                        // The connection data come from args[5] to args[10].
                                                        // A false result shows the shared connection error
                                                        // text, and no action runs.
                                                        if (CHECK_CONNECTION_TO_DB_MSSQL_MIVEMEX(args))
                                                        {
                                                            Utility.Utility.msg("CHECK_CONNECTION_TO_DB_MYSQL() = OK", "", MessageBoxButtons.OK, MessageBoxIcon.Information);

                                                            UPGRADE_DB.UpgradeDataBase.executeUpgradeDataBase();

                                                            // args[2] and args[3] are read before the action
                                                            // switch, so every MIVEMEX action needs at least
                                                            // four arguments.
                                                            string strIdReportType = args[2];
                                                            string strNazione = args[3];

                                                            // args[1] selects the action. GET_DATA|OFFERTA and
                                                            // GET_DATA|ORDINE pass args[2] as a report
                                                            // identifier together with the offer or order report
                                                            // type, while plain GET_DATA calls the overload
                                                            // without either.
                                                            switch (args[1].ToUpper())
                                                            {
                                                                case "GET_DATA":
                                                                    {
                                                                        FPReportsMain fpreports = new FPReportsMain();
                                                                        fpreports.GET_LIST_REPORTS_MIVEMEX();
                                                                        break;
                                                                    }
                                                                case "GET_DATA|OFFERTA":
                                                                    {
                                                                        FPReportsMain fpreports = new FPReportsMain();
                                                                        fpreports.GET_LIST_REPORTS_MIVEMEX(FPReportsMain.ReportTypeMivemex.OFFERTA_PER_IL_CLIENTE, strIdReportType);
                                                                        break;
                                                                    }
                                                                case "GET_DATA|ORDINE":
                                                                    {
                                                                        FPReportsMain fpreports = new FPReportsMain();
                                                                        fpreports.GET_LIST_REPORTS_MIVEMEX(FPReportsMain.ReportTypeMivemex.ORDINE_PER_IL_CLIENTE, strIdReportType);
                                                                        break;
                                                                    }
                                                                // SHOW_CONF hands args[2] to the MIVEMEX
                                                                // configurator.
                                                                case "SHOW_CONF":
                                                                    {
                                                                        FPReportsMain fpreports = new FPReportsMain();
                                                                        fpreports.SHOW_FPREPORTS_CONFIGURATOR_MIVEMEX(strIdReportType);
                                                                        break;
                                                                    }
                                                                case "SHOW_REP":
                                                                    {
                                                                        FPReportsMain fpreports = new FPReportsMain();
                                                                        fpreports.SHOW_REPORT_MIVEMEX(strNazione, strIdReportType);
                                                                        break;
                                                                    }
                                                                // SHOW_STYLE and CONF_DBMSSQL_FPOFFERDB open their
                                                                // forms modally, so the run waits until they close;
                                                                // the second form also receives the whole argument
                                                                // array.
                                                                case "SHOW_STYLE":
                                                                    {
                                                                        FPOffer.Form.XtraForm_Test objFormTest = new XtraForm_Test();
                                                                        objFormTest.ShowDialog();
                                                                        break;
                                                                    }
                                                                case "CONF_DBMSSQL_FPOFFERDB":
                                                                    {
                                                                        ConfStyle objForm = new ConfStyle(true, args);
                                                                        objForm.ShowDialog();

                                                                        break;
                                                                    }
                                                                // Unknown MIVEMEX actions are ignored without a
                                                                // message.
                                                                default:
                                                                    {
                                                                        break;
                                                                    }
                                                            }
                                                        }
                                                        else
                                                        {
                                                            Utility.Utility.msg(_msgErrorConnectionMySQL, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                                        }

                                                        break;
                                                    }
                                                default:
                                                    {
                                                        Utility.Utility.msg("GET_FPPRO_DB_SETTING() = ERROR", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                                        break;
                                                    }
                                            }
                                            break;
                                        }
                                    #endregion
                                    // Any first argument other than FPPRO or MIVEMEX ends here
                                    // without a message, after the legend and argument list have
                                    // already been shown.
                                    default:
                                        {
                                            break;
                                        }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Exceptions from any branch, including index errors on short argument arrays, are
                // logged here and not rethrown to the caller.
                FPDLogError.writeLogMessage(e.Message, e.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Reads only the first line of _SHOW_MSG_MAIN.txt under RootPath, ignoring surrounding
        /// spaces. "0" turns both _SHOW_MSG_MAIN and ConnectDB.ShowErrorMessage off, and "1" turns
        /// both on. Any other first line, or an empty file, leaves both flags unchanged. Without
        /// the file, only _SHOW_MSG_MAIN is set to false and ConnectDB.ShowErrorMessage keeps its
        /// value.
        /// </summary>
        public static void SET_SHOW_MSG_MAIN()
        {
            try
            {
                string pathFile = BRISATO.Utility.RootPath + "\\_SHOW_MSG_MAIN.txt";
                if (File.Exists(pathFile))
                {
                    // The using block closes the reader even when ReadLine throws, so the file is
                    // not left open for the caller that writes it.
                    using (System.IO.StreamReader objReader = new System.IO.StreamReader(pathFile))
                    {
                        string sLine = "";

                        sLine = objReader.ReadLine();
                        if (sLine != null)
                        {
                            if (sLine.Trim().Equals("0"))
                            {
                                _SHOW_MSG_MAIN = false;
                                ConnectDB.ShowErrorMessage = false;
                            }
                            else if (sLine.Trim().Equals("1"))
                            {
                                _SHOW_MSG_MAIN = true;
                                ConnectDB.ShowErrorMessage = true;
                            }
                        }
                    }
                }
                else
                {
                    _SHOW_MSG_MAIN = false; //Metto false di default
                }
            }
            catch (Exception e)
            {
                FPDLogError.writeLogMessage(e.Message, e.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Writes a fixed usage legend to standard output; nothing here reads arguments or changes
        /// state.
        /// </summary>
        public static void PRINT_LEGENDA_ON_CONSOLE()
        {
            try
            {
                Console.WriteLine("LEGENDA:");
                Console.WriteLine(" -> per aprire il configuratore dei report sotto FPPRO tradotto secondo IdLanguage passato");
                Console.WriteLine("     DB:                  args[0] = ACCESS, MYSQL");
                Console.WriteLine("     SOFTWARE CALLER:     args[1] = FPPRO");
                Console.WriteLine("     AZIONE:              args[2] = SHOW_CONF");
                Console.WriteLine("     IDLANGUAGE:          args[3] = ITA, ENG, BRA, DEU, FRA, ESP, GRE, POR, RUS, POL, CRO, SLO, BUL, TUR, CTN, CZK, CHI");
                Console.WriteLine("");
                Console.WriteLine("-> per scrivere la lista dei report da stampare sotto FPPRO a PREZZI NETTI");
                Console.WriteLine("     DB:                  args[0] = ACCESS, MYSQL");
                Console.WriteLine("     SOFTWARE CALLER:     args[1] = FPPRO");
                Console.WriteLine("     AZIONE:              args[2] = GET_DATA");
                Console.WriteLine("     PREZZO NETTO:        args[3] = 0");
                Console.WriteLine("");
                Console.WriteLine("-> per scrivere la lista dei report da stampare sotto FPPRO a PREZZI LORDI");
                Console.WriteLine("     DB:                  args[0] = ACCESS, MYSQL");
                Console.WriteLine("     SOFTWARE CALLER:     args[1] = FPPRO");
                Console.WriteLine("     AZIONE:              args[2] = GET_DATA");
                Console.WriteLine("     PREZZO LORDO:        args[3] = 1");
                Console.WriteLine("");
                Console.WriteLine("-> per lanciare l'anteprima si stampa del IdReportType passato sotto FPPRO tradotto secondo IdLanguage passato");
                Console.WriteLine("     DB:                  args[0] = ACCESS, MYSQL");
                Console.WriteLine("     SOFTWARE CALLER:     args[1] = FPPRO");
                Console.WriteLine("     AZIONE:              args[2] = SHOW_REP");
                Console.WriteLine("     IDREPORTTYPE:        args[3] = IdReportType");
                Console.WriteLine("     IDLANGUAGE:          args[4] = ITA, ENG, BRA, DEU, FRA, ESP, GRE, POR, RUS, POL, CRO, SLO, BUL, TUR, CTN, CZK, CHI");
            }
            catch (Exception e)    
            {
                FPDLogError.writeLogMessage(e.Message, e.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Builds a text with a fixed header followed by one "args[i] = value" line per argument.
        /// The arguments FPPRO, SHOW_CONF and ITA give the header, then args[0] = FPPRO, args[1] =
        /// SHOW_CONF and args[2] = ITA, separated by CRLF. A null or empty array returns the header
        /// alone.
        /// </summary>
        public static string READ_ARGUMENTS_FROM_COMMAND_LINE(string[] args)
        {
            string msg = "READ_ARGUMENTS_FROM_COMMAND_LINE(string[] args):";
            try
            {
                if (args != null)
                {
                    if (args.Length > 0) //PASSO ARGOMENTI DA VALUTARE ... args.Length > 0
                    {
                        int i = 0;
                        // The counter i follows the foreach, so each printed index matches the
                        // argument's position in the array.
                        foreach (string s in args)
                        {
                            if (msg.Equals(""))
                                msg = "args[" + i.ToString() + "] = " + s;
                            else
                                msg = msg + "\r\nargs[" + i.ToString() + "] = " + s;

                            i++;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                FPDLogError.writeLogMessage(e.Message, e.StackTrace, Log.LogMsgType.ERROR);
            }
            return msg;
        }

        /// <summary>
        /// Finds FP_PRO.ini, reads which database it names and prepares that database, returning
        /// ACCESS, MYSQL or an empty string. For Access it makes sure FP_OFFER\FpOfferDb.accdb
        /// exists under the configured folder, restoring the bundled copy if needed, and stores its
        /// path. For MySQL it sets DBAttivo and, when the repository holds no current connection,
        /// builds one from the INI data and saves it. Exceptions are logged and the result stays as
        /// far as it was set.
        /// </summary>
        public static string GET_FPPRO_DB_SETTING()
        {
            string DB = "";
            try
            {
                //VOLONTARIAMENTE LEGGO SEMPRE IL FILE FP_PRO.ini da C:\Users\<NomeUtenteSistemaOperativo>\AppData\Roaming\Dorralor\FP_PRO

                string pathFilesINI = "";
                // The roaming application-data folder is searched first; the copy in the folder
                // named by the windir environment variable is used only when the first one is
                // absent.
                string pathFilesINI_1 = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                if (File.Exists(pathFilesINI_1 + "\\Dorralor\\FP_PRO\\FP_PRO.ini"))
                {
                    pathFilesINI = (pathFilesINI_1 + "\\Dorralor\\FP_PRO\\FP_PRO.ini");
                    Utility.Utility.msg("GET_FPPRO_DB_SETTING()\r\n" + pathFilesINI, "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    string pathFilesINI_2 = System.Environment.GetEnvironmentVariable("windir");
                    if (File.Exists(pathFilesINI_2 + "\\FP_PRO.ini"))
                    {
                        pathFilesINI = (pathFilesINI_2 + "\\FP_PRO.ini");
                        Utility.Utility.msg("GET_FPPRO_DB_SETTING()\r\n" + pathFilesINI, "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }

                // With neither file present, the error is shown and the empty result sends
                // RUN_FPOFFER to its setting-error message.
                if (pathFilesINI.Equals(""))
                {
                    Utility.Utility.msg(_msgErrorFP_PRO_INI_Not_found, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return DB;
                }

                INIFileUtility INI_FPPRO = new INIFileUtility(pathFilesINI);
                if (INI_FPPRO != null)
                {
                    // CONN_STR_FP_PRO in section System picks the engine: "0", which is also the
                    // fallback passed for a missing key, means Access, and "1" means MySQL. Any
                    // other value shows _msgErrorTypeFP_PRO_DB and returns an empty string.
                    string strTipodB = INI_FPPRO.ReadValue("System", "CONN_STR_FP_PRO", "0");

                    switch (strTipodB.Trim().ToUpper())
                    {
                        case "0":
                            {
                                #region ACCESS
                                try
                                {
                                    Utility.Utility.msg("GET_FPPRO_DB_SETTING() = ACCESS", "", MessageBoxButtons.OK, MessageBoxIcon.Information);

                                    // MDB_PATH is joined to FP_OFFER without a separator, so it
                                    // must end with a backslash: C:\FP_PRO\MDB\ gives
                                    // C:\FP_PRO\MDB\FP_OFFER\FpOfferDb.accdb.
                                    string pathFPPRO_MDB = INI_FPPRO.ReadValue("SYSTEM", "MDB_PATH", "").Trim();
                                    if (Directory.Exists(pathFPPRO_MDB + "FP_OFFER"))
                                    {
                                        if (File.Exists(pathFPPRO_MDB + "FP_OFFER\\FpOfferDb.accdb"))
                                        {
                                            Utility.Utility.msg("GET_FPPRO_DB_SETTING()\r\n" + pathFPPRO_MDB + "FP_OFFER\\FpOfferDb.accdb esiste -> tutto pronto e non debbo fare nulla."
                                                              , "", MessageBoxButtons.OK, MessageBoxIcon.Information);

                                            Connection_ACCESS.ConnectDB_ACCESS._PATH_DB_ACCESS = pathFPPRO_MDB + "FP_OFFER\\FpOfferDb.accdb";
                                        }
                                        else
                                        {
                                            string pathFpOfferDb = pathFPPRO_MDB + "FP_OFFER\\FpOfferDb.accdb";
                                            Utility.Utility.msg("GET_FPPRO_DB_SETTING()\r\n" + pathFpOfferDb + " non esiste -> provvedo a ripristinare il db access di default che abbiamo a corredo."
                                                              , "", MessageBoxButtons.OK, MessageBoxIcon.Information);

                                            Utility.Utility.msg(">>> START PROCEDURE RESTORE FOLDER ACCESS_DB <<<", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                            // The restore first recreates the bundled default
                                            // folder, and the database file is then copied from it
                                            // to the expected place. If the restored file is
                                            // missing, _PATH_DB_ACCESS is not set, but ACCESS is
                                            // still returned below.
                                            RestoreRisorseEsterne.RestoreDefaultForlder(RestoreRisorseEsterne.ForlderName.DbMdbFp_Offer);
                                            Utility.Utility.msg(">>> END PROCEDURE RESTORE FOLDER ACCESS_DB <<<", "", MessageBoxButtons.OK, MessageBoxIcon.Information);

                                            string localFileName = RestoreRisorseEsterne._FILE_NAME_FP_OFFER_DB_ACCDB;
                                            string path_to_restore_file = Path.Combine(RestoreRisorseEsterne._PATH_FOLDER_ACCESS_DB, localFileName);
                                            if (File.Exists(path_to_restore_file))
                                            {
                                                // File.Copy is called without overwrite; the target
                                                // file was found to be missing just above.
                                                File.Copy(path_to_restore_file, pathFpOfferDb);
                                                Utility.Utility.msg("COPIA FILE \r\n" + pathFPPRO_MDB + "FP_OFFER\\FpOfferDb.accdb ripristinato -> tutto pronto e non debbo fare nulla.", "", MessageBoxButtons.OK, MessageBoxIcon.Information);

                                                Connection_ACCESS.ConnectDB_ACCESS._PATH_DB_ACCESS = pathFPPRO_MDB + "FP_OFFER\\FpOfferDb.accdb";
                                            }
                                            else
                                            {
                                                Utility.Utility.msg("COPIA FILE  ACCESS_DB FALIED!", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                            }

                                            // Application.DoEvents processes pending window
                                            // messages before the method continues.
                                            Application.DoEvents();
                                        }
                                    }
                                    else
                                    {
                                        // CreateDirectory creates FP_OFFER and any missing parent
                                        // folders before the restore copies the database file into
                                        // it.
                                        Directory.CreateDirectory(pathFPPRO_MDB + "FP_OFFER");
                                        Application.DoEvents();

                                        string pathFpOfferDb = pathFPPRO_MDB + "FP_OFFER\\FpOfferDb.accdb";
                                        Utility.Utility.msg("GET_FPPRO_DB_SETTING()\r\nNon esiste la sotto directory C:\\FP_PRO\\MDB\\FP_OFFER -> quindi la creo e " +
                                            "dopo di che provvedo a ripristinare il db access di default che abbiamo a corredo.", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                        
                                        Utility.Utility.msg(">>> START PROCEDURE RESTORE FOLDER ACCESS_DB <<<", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                        RestoreRisorseEsterne.RestoreDefaultForlder(RestoreRisorseEsterne.ForlderName.DbMdbFp_Offer);
                                        Utility.Utility.msg(">>> END PROCEDURE RESTORE FOLDER ACCESS_DB <<<", "", MessageBoxButtons.OK, MessageBoxIcon.Information);

                                        string localFileName = RestoreRisorseEsterne._FILE_NAME_FP_OFFER_DB_ACCDB;
                                        string path_to_restore_file = Path.Combine(RestoreRisorseEsterne._PATH_FOLDER_ACCESS_DB, localFileName);
                                        if (File.Exists(path_to_restore_file))
                                        {
                                            File.Copy(path_to_restore_file, pathFpOfferDb);
                                            Utility.Utility.msg("GET_FPPRO_DB_SETTING()\r\n" + pathFPPRO_MDB + "FP_OFFER\\FpOfferDb.accdb ripristinato -> " +
                                                                "tutto pronto e non debbo fare nulla.", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                            Connection_ACCESS.ConnectDB_ACCESS._PATH_DB_ACCESS = pathFPPRO_MDB + "FP_OFFER\\FpOfferDb.accdb";
                                        }
                                        else
                                        {
                                            Utility.Utility.msg("RESTORE FOLDER ACCESS_DB FALIED!", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        }

                                        Application.DoEvents();
                                    }

                                    // DBAttivo and the ACCESS result are set whether or not a file
                                    // was restored; they are skipped only if an exception was
                                    // thrown above.
                                    ConnectDB.DBAttivo = Connection.DBType.Access;
                                    DB = "ACCESS";
                                }
                                catch (Exception e)
                                {
                                    FPDLogError.writeLogMessage(e.Message, e.StackTrace, Log.LogMsgType.ERROR);
                                }
                                #endregion
                                break;
                            }
                        case "1":
                            {
                                #region MYSQL
                                try
                                {
                                    #region COPIATO DA ETL

                                    string strOldExist = "";
                                    // A non-empty DB_SERVER_NAME in a [MYSQL] section marks the
                                    // INI layout with separate keys. Without it, the connection
                                    // string is looked up in FppDbConn.Ini in the START_PATH
                                    // folder.
                                    strOldExist = INI_FPPRO.ReadValue("MYSQL", "DB_SERVER_NAME", "").Trim();
                                    if (!strOldExist.Equals(""))
                                    {
                                        Utility.Utility.msg("FP_PRO.ini contiene la sezione [MYSQL]. NEW VERSION", "", MessageBoxButtons.OK, MessageBoxIcon.Information);

                                        // DBAttivo and the MYSQL result are set before the
                                        // connection is built. A failure while reading the keys,
                                        // such as int.Parse on an empty or non-numeric DB_PORT, is
                                        // therefore logged, but MYSQL is still returned.
                                        FPOffer.ConnectionUtility.ConnectDB.DBAttivo = Connection.DBType.MySQL;
                                        DB = "MYSQL";
                                        Connection mySQL_con = ConnectionRepository.GetCurrentConnection();
                                        // A connection already stored in the repository takes
                                        // precedence: the INI values are read and saved only when
                                        // GetCurrentConnection returns null. The database name
                                        // comes from ClassInitDB_MySQL.MYSQL_DB_NAME, not from the
                                        // INI file.
                                        if (mySQL_con == null)
                                        {
                                            mySQL_con = new Connection();
                                            mySQL_con.IsActive = true;
                                            mySQL_con.Type = Connection.DBType.MySQL;
                                            mySQL_con.ConnectionName = FPOffer.Properties.Resources.MYSQL_CONNECTION_NAME;
                                            mySQL_con.DBServer = INI_FPPRO.ReadValue("MYSQL", "DB_SERVER_NAME", "").Trim();
                                            Utility.Utility.msg("FP_PROMYSQL DB_SERVER_NAME: \r\n" + mySQL_con.DBServer, "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                            mySQL_con.DBPassword = INI_FPPRO.ReadValue("MYSQL", "DB_PASSWORD", "").Trim();
                                            Utility.Utility.msg("FP_PROMYSQL DB_PASSWORD: \r\n" + mySQL_con.DBPassword, "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                            mySQL_con.DBUserName = INI_FPPRO.ReadValue("MYSQL", "DB_USER", "").Trim();
                                            Utility.Utility.msg("FP_PROMYSQL DB_USER: \r\n" + mySQL_con.DBUserName, "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                            mySQL_con.DBName = FPOffer.CREATEDB_MY_SQL.ClassInitDB_MySQL.MYSQL_DB_NAME;
                                            Utility.Utility.msg("FP_PROMYSQL DB_NAME: \r\n" + mySQL_con.DBName, "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                            mySQL_con.VersionKey = 0;
                                            mySQL_con.DBPort = int.Parse(INI_FPPRO.ReadValue("MYSQL", "DB_PORT", "").Trim());
                                            Utility.Utility.msg("FP_PROMYSQLDB_PORT: \r\n" + mySQL_con.DBPort, "", MessageBoxButtons.OK, MessageBoxIcon.Information);

                                            // The new connection is added to the repository's list
                                            // and serialized, so the stored list contains it when
                                            // CHECK_CONNECTION_TO_DB_MYSQL reinitialises the
                                            // repository.
                                            ConnectionRepository._connectionList.AddConnection(mySQL_con);
                                            ConnectionRepository._connectionList.serializeConnection(true);
                                        }
                                    }
                                    else //OLD VERSION
                                    {
                                        Utility.Utility.msg("FP_PRO.ini contiene la sezione [MYSQL]. OLD VERSION", "", MessageBoxButtons.OK, MessageBoxIcon.Information);

                                        try
                                        {
                                            Utility.Utility.msg("GET_FPPRO_DB_SETTING() = MYSQL", "", MessageBoxButtons.OK, MessageBoxIcon.Information);

                                            // START_PATH names the folder that holds
                                            // FppDbConn.Ini. If that file does not exist, DB stays
                                            // empty and RUN_FPOFFER shows its setting error.
                                            string pathFPPRO = INI_FPPRO.ReadValue("SYSTEM", "START_PATH", "").Trim();
                                            if (File.Exists(pathFPPRO + "\\FppDbConn.Ini"))
                                            {
                                                INI_FPPRO = new INIFileUtility(pathFPPRO + "\\FppDbConn.Ini");
                                                if (INI_FPPRO != null)
                                                {
                                                    FPOffer.ConnectionUtility.ConnectDB.DBAttivo = Connection.DBType.MySQL;
                                                    DB = "MYSQL";
                                                    string strDBConString = "";
                                                    // An empty CONN_STRING still returns MYSQL, because
                                                    // DB was set above, but it creates no connection.
                                                    strDBConString = INI_FPPRO.ReadValue("FP_PROMYSQL", "CONN_STRING", "").Trim();
                                                    if (strDBConString != null && strDBConString != "")
                                                    {
                                                        #region CONNECTION STRING SETTING
                                                        Utility.Utility.msg("FP_PROMYSQL CONN_STRING(): \r\n" + strDBConString, "", MessageBoxButtons.OK, MessageBoxIcon.Information);

                                                        Connection mySQL_con = ConnectionRepository.GetCurrentConnection();
                                                        if (mySQL_con == null)
                                                        {
                                                            mySQL_con = new Connection();
                                                            mySQL_con.IsActive = true;
                                                            mySQL_con.Type = Connection.DBType.MySQL;
                                                            mySQL_con.ConnectionName = FPOffer.Properties.Resources.MYSQL_CONNECTION_NAME;
                                                            // Server, password, user and port are cut out of the
                                                            // string by GET_MY_SQL_VALUE, so each must appear as
                                                            // KEY=value followed by a semicolon, with the key in
                                                            // upper case as written here.
                                                            mySQL_con.DBServer = GET_MY_SQL_VALUE(strDBConString, "SERVER");
                                                            mySQL_con.DBPassword = GET_MY_SQL_VALUE(strDBConString, "PASSWORD");
                                                            mySQL_con.DBUserName = GET_MY_SQL_VALUE(strDBConString, "USER");
                                                            mySQL_con.DBName = FPOffer.CREATEDB_MY_SQL.ClassInitDB_MySQL.MYSQL_DB_NAME;
                                                            mySQL_con.VersionKey = 0;
                                                            mySQL_con.DBPort = int.Parse(GET_MY_SQL_VALUE(strDBConString, "PORT"));

                                                            ConnectionRepository._connectionList.AddConnection(mySQL_con);
                                                            ConnectionRepository._connectionList.serializeConnection(true);
                                                        }
                                                        #endregion
                                                    }
                                                }
                                            }
                                        }
                                        catch (Exception e)
                                        {
                                            FPDLogError.writeLogMessage(e.Message, e.StackTrace, Log.LogMsgType.ERROR);
                                        }
                                    }
                                    #endregion
                                }
                                catch (Exception e)
                                {
                                    FPDLogError.writeLogMessage(e.Message, e.StackTrace, Log.LogMsgType.ERROR);
                                }
                                #endregion
                            }
                            break;
                        // Any engine code other than "0" or "1" ends here with DB still empty.
                        default:
                            {
                                Utility.Utility.msg(_msgErrorTypeFP_PRO_DB, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                break;
                            }
                    }
                }
            }
            catch (Exception e)
            {
                FPDLogError.writeLogMessage(e.Message, e.StackTrace, Log.LogMsgType.ERROR);
            }
            // The result is empty when the file is missing, the engine code is unknown, or the
            // Access branch threw before setting it.
            return DB;
        }

        /// <summary>
        /// Reads no configuration: it sets DBAttivo to MSSQL and returns MSSQL, or an empty string
        /// if that assignment throws.
        /// </summary>
        public static string GET_MIVEMEX_DB_SETTING()
        {
            string DB = "";
            try
            {
                ConnectDB.DBAttivo = Connection.DBType.MSSQL;
                DB = "MSSQL";
            }
            catch (Exception e)
            {
                FPDLogError.writeLogMessage(e.Message, e.StackTrace, Log.LogMsgType.ERROR);
            }
            return DB;
        }

        /// <summary>
        /// Writes the byte-array resource named ResourceName to pathFile, replacing any existing
        /// file, and reports success. An unknown name makes GetObject return null, so WriteAllBytes
        /// throws, and a resource that is not a byte array fails the cast; both cases are logged
        /// and return false.
        /// </summary>
        public static bool EXTRACT_EMBEDDED_RESOURCE(string ResourceName, string pathFile)
        {
            bool result = true;
            try
            {
                byte[] fileBytes = (byte[])FPOffer.Properties.Resources.ResourceManager.GetObject(ResourceName);
                File.WriteAllBytes(pathFile, fileBytes);
                result = true;
            }
            catch (Exception e)
            {
                FPDLogError.writeLogMessage(e.Message, e.StackTrace, Log.LogMsgType.ERROR);
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Takes the MSSQL connection data from args[5] to args[10] (server, user, password,
        /// catalog, port and customer key), stores the key in _KEY_MASTER and writes the data
        /// through ConfigDB.writeListaConnessioniMivemex. On success the database name becomes
        /// fpofferdb_ plus the key, so key K1 gives fpofferdb_K1; RENAME_CONNECTION saves that name
        /// into the current connection, and true is returned. An array shorter than eleven items
        /// throws on these reads, which is logged and returns false.
        /// </summary>
        public static bool CHECK_CONNECTION_TO_DB_MSSQL_MIVEMEX(string[] args)
        {
            bool result = false;
            try
            {
                Utility.Utility.msg("CHECK_CONNECTION_TO_DB_MYSQL_MIVEMEX()", "", MessageBoxButtons.OK, MessageBoxIcon.Information);

                string strSERVER = args[5];
                string strUSER = args[6];
                string strPASSWORD = args[7];
                string strCATALOG = args[8];
                string strPORT = args[9];
                string strKEY = args[10];
                // _KEY_MASTER is set before the connection is written, so it holds the key even
                // when writing fails.
                _KEY_MASTER = strKEY;

                ConnectDB.DBAttivo = Connection.DBType.MSSQL;

                result = Form.ConfigDB.writeListaConnessioniMivemex(strUSER, strPORT, strCATALOG, strSERVER, strPASSWORD, strKEY);

                Utility.Utility.msg("WRITE LISTA CONNESSIONI MIVEMEX() = " + result.ToString(), "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                
                //Da mivemex arriva il token del cliente come args[10]
                if (result)
                {
                    // The name is set before RENAME_CONNECTION, which copies
                    // ClassInitDB_MySQL.MYSQL_DB_NAME into the saved connection.
                    CREATEDB_MY_SQL.ClassInitDB_MySQL.MYSQL_DB_NAME = "fpofferdb_" + strKEY;
                    RENAME_CONNECTION();

                    // DBAttivo is set to MSSQL again after RENAME_CONNECTION, which reinitialises
                    // the connection repository.
                    ConnectDB.DBAttivo = Connection.DBType.MSSQL;
                    result = true;
                }
            }
            catch (Exception e)
            {
                FPDLogError.writeLogMessage(e.Message, e.StackTrace, Log.LogMsgType.ERROR);
            }
            return result;
        }

        /// <summary>
        /// Makes the stored MySQL connection usable. The repository is reinitialised and its
        /// current connection tested. If the test passes, a USE statement switches to
        /// ClassInitDB_MySQL.MYSQL_DB_NAME and true is returned. If it fails, the ConfigDB dialog
        /// asks for new settings; after OK the repository is reloaded, ClassInitDB_MySQL.CreateDB
        /// runs and, if it succeeds, RENAME_CONNECTION stores the database name. Cancel, a failed
        /// CreateDB or an exception returns false.
        /// </summary>
        public static bool CHECK_CONNECTION_TO_DB_MYSQL()
        {
            bool result = false;
            try
            {
                Utility.Utility.msg("CHECK_CONNECTION_TO_DB_MYSQL()", "", MessageBoxButtons.OK, MessageBoxIcon.Information);

                ConnectDB.DBAttivo = Connection.DBType.MySQL;
                
                // DBAttivo is set before the repository is reinitialised, and the test uses a
                // fresh one-item list, so TestConnection checks only the current connection.
                ConnectionRepository.InizializeConnection();
                ConnectionList mySQLlist = new ConnectionList();
                Connection con = ConnectionRepository.GetCurrentConnection();
                mySQLlist.AddConnection(con);


                if (!mySQLlist.TestConnection())
                {
                    ConfigDB objFormConf = new ConfigDB();
                    if (objFormConf.ShowDialog() == DialogResult.OK)
                    {
                        #region MYSQL CONNECTION
                        con = ConnectionRepository.GetCurrentConnection();
                        ConnectionRepository.InizializeConnection();

                        // The dialog is closed and disposed once its settings have been taken back
                        // into the repository, before the database is created.
                        objFormConf.Close();
                        objFormConf.Dispose();
                        objFormConf = null;

                        if (ClassInitDB_MySQL.CreateDB())
                        {
                            RENAME_CONNECTION();
                            ConnectDB.DBAttivo = Connection.DBType.MySQL;
                            result = true; //andiamo di corsa...
                        }
                        #endregion
                    }

                }
                else
                {                    
                    // Backticks in the database name are doubled and the name is wrapped in
                    // backticks, so fpofferdb_a`b is sent as `fpofferdb_a``b`.
                    ConnectDB.runSQLCommand("Use `" + (ClassInitDB_MySQL.MYSQL_DB_NAME ?? "").Replace("`", "``") + "`", true);
                    result = true;
                }
            }
            catch (Exception e)
            {
                FPDLogError.writeLogMessage(e.Message, e.StackTrace, Log.LogMsgType.ERROR);
            }
            return result;
        }

        /// <summary>
        /// Sets DBAttivo to Access and returns the result of Open_OleDbConnection_ACCESS; an
        /// exception is logged and returns false.
        /// </summary>
        public static bool CHECK_CONNECTION_TO_DB_ACCESS()
        {
            bool result = false;
            try
            {
                Utility.Utility.msg("CHECK_CONNECTION_TO_DB_ACCESS()", "", MessageBoxButtons.OK, MessageBoxIcon.Information);

                ConnectDB.DBAttivo = Connection.DBType.Access;
                result = Connection_ACCESS.ConnectDB_ACCESS.Open_OleDbConnection_ACCESS();
            }
            catch (Exception e)
            {
                FPDLogError.writeLogMessage(e.Message, e.StackTrace, Log.LogMsgType.ERROR);
            }
            return result;
        }

        public static void SET_ROOT_PATH_FOR_WEB_APPLICATION(string path)
        {
            try
            {
                if (Directory.Exists(path))
                {
                    BRISATO.Utility.RootPath = path;
                    // The web flag is copied here, so the value in BRISATO.Utility is whatever
                    // _IS_WEB_APPLICATION holds at this call, which RUN_FPOFFER sets to true just
                    // before.
                    BRISATO.Utility.IsWebApplication = _IS_WEB_APPLICATION;
                    XML_TO_DATASET._fNameSerie_XML = BRISATO.Utility.RootPath + "\\DATA_EXCHANGE\\" + Environment.UserName + "_SERIE.xml";
                    XML_TO_DATASET._fNameDoc_XML = BRISATO.Utility.RootPath + "\\DATA_EXCHANGE\\" + Environment.UserName + ".xml";
                    XML_TO_DATASET._fNameListReports_MIVEMEX_XML = BRISATO.Utility.RootPath + "\\DATA_EXCHANGE\\ListReports_MIVEMEX.xml";
                }
            }
            catch (Exception e)
            {
                FPDLogError.writeLogMessage(e.Message, e.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Saves the arguments, one per line, to ARGS_FROM_CMD_LINE\ArgsReadBy plus the
        /// NOME_APPLICAZIONE resource plus .txt under RootPath, creating the folder if needed and
        /// overwriting any earlier file. RUN_FPOFFER calls it after
        /// SET_ROOT_PATH_FOR_WEB_APPLICATION, so the file is written under the caller's root.
        /// </summary>
        public static void WRITE_ARGS_FROM_CMD_LINE(string[] args)
        {
            try
            {
                if (args != null)
                {
                    if (args.Length > 0)
                    {
                        string pathLogs = BRISATO.Utility.RootPath + "\\ARGS_FROM_CMD_LINE";
                        if (!Directory.Exists(pathLogs))
                            Directory.CreateDirectory(pathLogs); //Se non c'è nessuna cartella, la creo

                        File.WriteAllLines(pathLogs + "\\ArgsReadBy" + FPOffer.Properties.Resources.NOME_APPLICAZIONE + ".txt", args);
                    }
                }
            }
            catch (Exception e)
            {
                FPDLogError.writeLogMessage(e.Message, e.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Marks the run as web before calling RUN_FPOFFER, so the flag is already true while the
        /// flags file and arguments are processed; RUN_FPOFFER's FPPRO case still sets it back to
        /// false.
        /// </summary>
        public static void callFromWebApplication(string[] args)
        {
            try
            {
                _IS_WEB_APPLICATION = true;
                RUN_FPOFFER(args);
            }
            catch (Exception e)
            {
                FPDLogError.writeLogMessage(e.Message, e.StackTrace, Log.LogMsgType.ERROR);
            }
        }
    }
}
