/*
 * A dialog for entering MySQL connection settings (host, user, password, database name, port),
 * testing them, and, on success, swapping them in for the current connection in the shared
 * ConnectionRepository list and saving that list. On load it sets Italian culture and
 * translations, shows the wait form, and pre-fills the fields from defaults or from the active
 * stored connection. When it pre-fills from the active connection, it presses Test itself and then
 * OK, so the dialog can finish without user input. The Test and OK buttons both go through
 * testConnection, whose flag decides between reporting success and saving with DialogResult.OK.
 * The static writeListaConnessioniMivemex runs the same test-and-save path from parameters,
 * without the form.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using FPOffer.ConnectionUtility;
using System.Threading;
using System.Globalization;
using FPOffer.Translator;
using FPOffer.Utility;

namespace FPOffer.Form
{
    public partial class ConfigDB : DevExpress.XtraEditors.XtraForm
    {
        public static string NAME = "ConfigDB";
        public ConfigDB()
        {
            InitializeComponent();

            // Makes the form paint everything itself inside WM_PAINT with double buffering, which
            // reduces flicker when redrawing.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            TopMost = false;
        }       
        /// <summary>
        /// Bound to the form's Load event in the designer file. The culture is set before
        /// InitMLanguage and the message lookups, so the wait-form texts come out in Italian.
        /// </summary>
        private void ConfigDB_Load(object sender, EventArgs e)
        {
            try
            {

                Thread.CurrentThread.CurrentUICulture = new CultureInfo("IT-IT");

                LanguageTranslate.InitMLanguage("IT-IT");

                //imposta l'attesa
                Utility.Utility.GetAttesaFRM().FormTitle = LanguageTranslate.LanguageMessage("ID_ATTENDERE_PREGO");
                Utility.Utility.GetAttesaFRM().MessageText = LanguageTranslate.LanguageMessage("ID_Elaborazione_cors");
                Utility.Utility.GetAttesaFRM().MostraAttesa();

                CaricaImpostazioniDB();

                // Runs after the settings are loaded, so the dialog opens with OK disabled and
                // only a passed Test enables it. This also undoes any enabling done by the
                // automatic test in CaricaImpostazioniDB.
                simpleButton_OK.Enabled = false;

            }
            catch (Exception exc)
            {
                FPDLogError.writeLogMessage(exc.Message, exc.StackTrace, Log.LogMsgType.ERROR);
            }

            // Placed after the try/catch, so the wait form is closed even when loading throws,
            // because the catch only logs the error.
            Utility.Utility.GetAttesaFRM().ChiudiAttesa();
        }

        /// <summary>
        /// Carica le impostazioni di configurazione del DB
        /// </summary>
        private void CaricaImpostazioniDB()
        {

            try
            {
               // Fields are pre-filled only when the active database type is MySQL; otherwise they
               // keep the text from the form resources.
               if (ConnectDB.DBAttivo == Connection.DBType.MySQL)
                {
                    // A current connection that exists but is not active leaves the fields as they
                    // are and skips the automatic test.
                    Connection connectionActive = ConnectionRepository.GetCurrentConnection();

                    if (connectionActive == null)
                    {
                        // No stored connection: fill in local defaults, with 3306 as the standard
                        // MySQL port.
                        textEdit_ServerHost.Text = "localhost";
                        textEdit_Password.Text = "root";
                        textEdit_UserName.Text = "root";
                        textEdit_DBName.Text = FPOffer.CREATEDB_MY_SQL.ClassInitDB_MySQL.MYSQL_DB_NAME;
                        textEdit_Port.Text = "3306";
                    }
                    else if (connectionActive.IsActive == true)
                    {
                        textEdit_ServerHost.Text = connectionActive.DBServer;
                        textEdit_Password.Text = connectionActive.DBPassword;
                        textEdit_UserName.Text = connectionActive.DBUserName;
                       
                        // The database name is left empty rather than copied from the stored
                        // connection, so the automatic test and save use an empty DBName.
                        textEdit_DBName.Text = "";

                        textEdit_Port.Text = connectionActive.DBPort.ToString();
                        // PerformClick runs simpleButton_TEST_Click synchronously, which calls
                        // testConnection(false). That enables OK on success and disables it on
                        // failure, and it shows a message box either way.
                        simpleButton_TEST.PerformClick(); //prova la connessione

                        //se la connessione è ok, si prova a salvare ed uscire
                        if (simpleButton_OK.Enabled == true)
                        {
                        // Calls testConnection(true), which tests again and then saves and sets
                        // DialogResult.OK.
                        simpleButton_OK.PerformClick();
                        }

                    }
                }
            }
            catch (Exception exc)
            {
                FPDLogError.writeLogMessage(exc.Message, exc.StackTrace, Log.LogMsgType.ERROR);
            }
        }


        /// <summary>
        /// pulsante ok ->esegue la connessione e se ok esce
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void simpleButton_OK_Click(object sender, EventArgs e)
        {
            testConnection(true);
        }

        /// <summary>
        /// pulsateCancel
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void simpleButton_CANCEL_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private void simpleButton_TEST_Click(object sender, EventArgs e)
        {
            testConnection(false);
        }

        /// <summary>
        /// Effettua il test della connessione con i valori correnti
        /// </summary>
        /// <param name="salva"></param>
        private void testConnection(bool salva)
        {
            // Any exception, such as int.Parse throwing FormatException on an empty or non-numeric
            // port or OverflowException on a value beyond int, is shown with its stack trace and
            // logged. The OK button keeps its previous state.
            try
            {
                // A throwaway list holding only this connection, so TestConnection checks just the
                // entered values without touching the repository list.
                ConnectionList lista = new ConnectionList();
                Connection connection = new Connection();
                connection.IsActive = true;
                connection.Type = Connection.DBType.MySQL;

                connection.ConnectionName = Properties.Resources.MYSQL_CONNECTION_NAME;
                connection.DBServer = textEdit_ServerHost.Text;
                connection.DBPassword = textEdit_Password.Text;
                connection.DBUserName = textEdit_UserName.Text;
                connection.DBName = textEdit_DBName.Text;
                connection.VersionKey = 0;
                // For example, "3306" parses to 3306; empty text throws and lands in the catch
                // below.
                connection.DBPort = int.Parse(textEdit_Port.Text);

                lista.AddConnection(connection);

                if (lista.TestConnection() == true)
                {
                        // Enabling OK after a passed test is what lets a later OK click, or the
                        // automatic click in CaricaImpostazioniDB, go ahead and save.
                        simpleButton_OK.Enabled = true;
                        if (salva == true)
                        {
                            //eliminoo tutte le connessioni mysql
                            Connection connectionCurrentJolly = null; //contiene la connesisone jolly per evitare di ricrearla ogni volta che cambio mdb
                            // The current connection is removed before the new one is added, so
                            // the shared list does not hold both. The list is then written out
                            // with serializeConnection(true).
                            connectionCurrentJolly = ConnectionRepository.GetCurrentConnection();
                            ConnectionRepository._connectionList.DelConnection(connectionCurrentJolly);

                            //imposta la connessione attuale con sql che è attiva
                            ConnectionRepository._connectionList.AddConnection(connection);
                            ConnectionRepository._connectionList.serializeConnection(true);

                            // Setting DialogResult on a modal form closes it and returns OK to the
                            // caller of ShowDialog.
                            DialogResult = DialogResult.OK;
                        }
                        else
                        {
                            Utility.Utility.msg(LanguageTranslate.LanguageMessage("IDMS_ConnOK"), Properties.Resources.NOME_APPLICAZIONE, MessageBoxButtons.OK, MessageBoxIcon.None);
                        }
                }
                else
                {
                    // Disabled on failure so that an earlier successful test does not leave OK
                    // usable.
                    simpleButton_OK.Enabled = false;

                    Utility.Utility.msg( LanguageTranslate.LanguageMessage("IDMS_ConnFallita"),
                                        Properties.Resources.NOME_APPLICAZIONE, MessageBoxButtons.OK, MessageBoxIcon.None);
                }
            }
            catch (Exception exc)
            {
                Utility.Utility.msg(exc.Message + "\r\n" + exc.StackTrace,
                        Properties.Resources.NOME_APPLICAZIONE, MessageBoxButtons.OK, MessageBoxIcon.None);
                FPDLogError.writeLogMessage(exc.Message, exc.StackTrace, Log.LogMsgType.ERROR);
            }
        }


        /// <summary>
        /// Sovrascrive la listacconnessioni con la mivemex poi si esce
        /// </summary>
        /// <param name="serverHost"></param>
        /// <param name="password"></param>
        /// <param name="userName"></param>
        /// <param name="dbName"></param>
        /// <param name="port"></param>
        /// <returns></returns>
        public static bool writeListaConnessioniMivemex(string  serverHost, string password, string  userName, string  dbName, string port,string keyMaster)
        {
            // Stays false if the test fails or anything throws; exceptions are logged, not
            // rethrown.
            bool returnValue = false;

            try
            {
                //test connection
                Utility.Utility.msg("START - WRITE LISTA CONNESSIONI MIVEMEX()","",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);

                ConnectionList lista = new ConnectionList();

                // The temporary list is marked with MSSQL as its last active type, matching the
                // type given to the connection below.
                lista.LastTypeDBActive = Connection.DBType.MSSQL;


                Connection connection = new Connection();

                connection.IsActive = true;
                connection.Type = Connection.DBType.MSSQL;
                connection.ConnectionName = Properties.Resources.MYSQL_CONNECTION_NAME;
                connection.DBServer = serverHost;
                connection.DBPassword = password;
                connection.DBUserName = userName;
                connection.DBName = "";
                connection.VersionKey = 0;
                // A port that does not parse throws, so the method logs the error and returns
                // false.
                connection.DBPort = int.Parse(port);
                lista.AddConnection(connection);

                if (lista.TestConnection() == true)
                {
                    //eliminoo tutte le connessioni mysql
                    Connection connectionCurrentJolly = null; //contiene la connesisone jolly per evitare di ricrearla ogni volta che cambio mdb
                    // Same replace-and-persist sequence as testConnection: remove the current
                    // connection, add the tested one, then serialize the shared list.
                    connectionCurrentJolly = ConnectionRepository.GetCurrentConnection();
                    ConnectionRepository._connectionList.DelConnection(connectionCurrentJolly);

                    //imposta la connessione attuale con sql che è attiva
                    ConnectionRepository._connectionList.AddConnection(connection);
                    ConnectionRepository._connectionList.serializeConnection(true);

                    returnValue = true;
                }
                else
                {
                    returnValue = false;
                }



            }
            catch (Exception exc)
            {

                FPDLogError.writeLogMessage(exc.Message, exc.StackTrace, Log.LogMsgType.ERROR);
            }
            return returnValue;



        }

    }
}
