/*
 * Creates the MySQL database and its tables when the database is missing, then loads default rows
 * into it. CreateDB tries to select the database named by MYSQL_DB_NAME. Only if that fails does
 * it create the database and then each table, one statement at a time, in an order where every
 * referenced table exists before the table that points at it. Each step runs only when the one
 * before it succeeded; a failure shows the failing SQL and makes the method return false. After
 * the last table, CreateDB calls WriteDefaultDataToDB, which restores a resource folder and runs a
 * text script from it line by line while a progress form is shown. The two methods share only the
 * static database name and report each stage through message boxes.
 */
using System;
using System.Text;
using System.Data.Odbc;
using System.Windows.Forms;

namespace FPOffer.CREATEDB_MY_SQL
{
    /// <summary>
    /// Holds no instance state. The one shared value is the static database name, which every SQL
    /// string in CreateDB reads and which CreateDB passes on to WriteDefaultDataToDB, so changing
    /// it redirects the whole procedure.
    /// </summary>
    public static class ClassInitDB_MySQL
    {

        /// <summary>
        /// Defaults to fpofferdb. With that value, the first command CreateDB sends is use
        /// `fpofferdb`. The name is concatenated straight into the SQL text of every statement.
        /// </summary>
        private static string _MYSQL_DB_NAME = "fpofferdb";

        /// <summary>
        /// Must be set before CreateDB runs to take effect, because each statement reads it at the
        /// moment that statement's string is built. The setter stores the value exactly as given.
        /// </summary>
        public static string MYSQL_DB_NAME
        {
            get { return ClassInitDB_MySQL._MYSQL_DB_NAME; }
            set { ClassInitDB_MySQL._MYSQL_DB_NAME = value; }
        }

        /// <summary>
        ///Create the database if necessary
        /// </summary>
        /// <returns>True if it is created or already existing, False otherwise</returns>
        public static bool CreateDB()
        {
            // Starts true so the already-installed path, which never assigns it, reports success.
            // Every failure branch below sets it to false, and the catch does the same.
            bool returnValue = true;

            try
            {
                Connection cn = ConnectionRepository.GetCurrentConnection();
                // Each stage is announced through Utility.msg with an OK button and the Asterisk
                // icon. Failures below use the same call with the ERROR caption and the Error
                // icon, and put the failing SQL text in the message body.
                Utility.Utility.msg(">>> CHECK EXIST DATA BASE <<<", "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                // Selecting the database serves as the existence test. If the select succeeds, the
                // database counts as installed and nothing else is created or checked, so a
                // database that exists but lacks some tables is left as it is.
                string sqlCheckUse = "use `" + ClassInitDB_MySQL.MYSQL_DB_NAME + "`";
                bool reDB = true;
                // This is the only call in the method that passes false as the second argument to
                // runSQLCommand; every later command passes true.
                reDB = ConnectionUtility.ConnectDB.runSQLCommand(sqlCheckUse, false);
                // Any failure of the select leads down the creation path, whatever its cause.
                // CREATE DATABASE then decides whether creation can go on.
                if (!reDB)
                {
                    Utility.Utility.msg(">>> DATA BASE [" + ClassInitDB_MySQL.MYSQL_DB_NAME + "] IS NOT INSTALLED <<<", "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    Utility.Utility.msg(">>> START INITIALIZATION PROCEDURE RESTORE <<<", "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                    string dbUserName = cn.DBUserName;
                    string dbPassword = cn.DBPassword;

                    // Put in front of every CREATE TABLE below so each command first selects the
                    // new database. With the default name, a sent command begins: USE fpofferdb;
                    // CREATE TABLE  `fpofferdb`.`reporttype` (. The REFERENCES clauses name their
                    // target tables without a database, so they resolve against the database this
                    // prefix selects.
                    string sqlFPOfferUse = "USE " + ClassInitDB_MySQL.MYSQL_DB_NAME + ";";
                    //CREATE DATABASE
                    string sqlFPOfferCreate = "CREATE DATABASE `" + ClassInitDB_MySQL.MYSQL_DB_NAME + "`";
                    bool reCDB = true;
                    // If this fails, no table is attempted and the else branch at the end of this
                    // block shows the CREATE DATABASE text.
                    reCDB = ConnectionUtility.ConnectDB.runSQLCommand(sqlFPOfferCreate, true);

                    if (reCDB)
                    {
						Utility.Utility.msg(">>> CREATE DATABASE OK <<<", "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                        bool re = true;
                        if (re)
                        {
                            #region CREATE TABLES
                            /////////////////////////REPORT TYPE/////////////////////////////////////
                            string sqlCREATE_REPORTTYPE = "CREATE TABLE  `" + ClassInitDB_MySQL.MYSQL_DB_NAME + "`.`reporttype` (" +
                                "  `IdReportType` int(10) unsigned NOT NULL," +
                                "  `DescReportType` varchar(255) NOT NULL," +
                                "  `PrezzoLordo` tinyint(1) unsigned NOT NULL default '1'," +
                                "  `IdSwCaller` int(10) unsigned NOT NULL default '0'," +
                                "  PRIMARY KEY  (`IdReportType`)" +
                                ") ENGINE=InnoDB DEFAULT CHARSET=latin1";

                            // reporttype has no foreign keys and reportstyle references its
                            // IdReportType, so it must exist before reportstyle is created. That
                            // is why it goes first.
                            reCDB = true;
                            reCDB = ConnectionUtility.ConnectDB.runSQLCommand(sqlFPOfferUse + " " + sqlCREATE_REPORTTYPE, true);
                            if (reCDB)
                            {
                                /////////////////////////REPORT STYLE/////////////////////////////////////
                                string sqlCREATE_REPORTSTYLE = "CREATE TABLE  `" + ClassInitDB_MySQL.MYSQL_DB_NAME + "`.`reportstyle` (" +
                                    "  `IdReportStyle` int(10) unsigned NOT NULL ," +
                                    "  `DescReportStyle` varchar(255) NOT NULL," +
                                    "  `FKIdReportType` int(10) unsigned NOT NULL," +
                                    "  PRIMARY KEY  (`IdReportStyle`)," +
                                    "  KEY `ReportType_TO_ReportStyle` (`FKIdReportType`)," +
                                    "  CONSTRAINT `ReportType_TO_ReportStyle` FOREIGN KEY (`FKIdReportType`) REFERENCES `reporttype` (`IdReportType`) ON DELETE CASCADE ON UPDATE CASCADE" +
                                    ") ENGINE=InnoDB DEFAULT CHARSET=latin1";

                                reCDB = true;
                                reCDB = ConnectionUtility.ConnectDB.runSQLCommand(sqlFPOfferUse + " " + sqlCREATE_REPORTSTYLE, true);
                                if (reCDB)
                                {
                                    /////////////////////////STYLE COVER FRONT/////////////////////////////////////
                                    string sqlCREATE_STYLECOVERFRONT = "CREATE TABLE  `" + ClassInitDB_MySQL.MYSQL_DB_NAME + "`.`stylecoverfront` (" +
                                        "   `IdSCF` int(10) unsigned NOT NULL  COMMENT 'SCF = stylecoverfront'," +
                                        "   `FKIdReportStyleSCF` int(10) unsigned NOT NULL," +
                                        "   `BackgroundImageSCF` longblob," +
                                        "   `TitleFontSCF` varchar(255) default NULL," +
                                        "   `TitleFontSizeSCF` int(10) unsigned NOT NULL default '8'," +
                                        "   `TitleForeColorSCF` varchar(255) default NULL," +
                                        "   `TitleLocationXSCF` double(15,5) default '0.00000'," +
                                        "   `TitleLocationYSCF` double(15,5) default '0.00000'," +
                                        "   PRIMARY KEY  USING BTREE (`IdSCF`)," +
                                        "   KEY `ReportStyle_TO_StyleCoverFront` USING BTREE (`FKIdReportStyleSCF`)," +
                                        "   CONSTRAINT `ReportStyle_TO_StyleCoverFront` FOREIGN KEY (`FKIdReportStyleSCF`) REFERENCES `reportstyle` (`IdReportStyle`) ON DELETE CASCADE ON UPDATE CASCADE " +
                                        ") ENGINE=InnoDB DEFAULT CHARSET=latin1";

                                    /////////////////////////STYLE COVER BACK/////////////////////////////////////
                                    string sqlCREATE_STYLECOVERBACK = "CREATE TABLE  `" + ClassInitDB_MySQL.MYSQL_DB_NAME + "`.`stylecoverback` (" +
                                        "   `IdSCB` int(10) unsigned NOT NULL  COMMENT 'SCB = stylecoverback'," +
                                        "   `FKIdReportStyleSCB` int(10) unsigned NOT NULL," +
                                        "   `BackgroundImageSCB` longblob," +
                                        "   `TitleFontSCB` varchar(255) default NULL," +
                                        "   `TitleFontSizeSCB` int(10) unsigned NOT NULL default '8'," +
                                        "   `TitleForeColorSCB` varchar(255) default NULL," +
                                        "   `TitleLocationXSCB` double(15,5) default '0.00000'," +
                                        "   `TitleLocationYSCB` double(15,5) default '0.00000'," +
                                        "   PRIMARY KEY  USING BTREE (`IdSCB`)," +
                                        "   KEY `ReportStyle_TO_StyleCoverBack` USING BTREE (`FKIdReportStyleSCB`)," +
                                        "   CONSTRAINT `ReportStyle_TO_StyleCoverBack` FOREIGN KEY (`FKIdReportStyleSCB`) REFERENCES `reportstyle` (`IdReportStyle`) ON DELETE CASCADE ON UPDATE CASCADE " +
                                        ") ENGINE=InnoDB DEFAULT CHARSET=latin1";

                                    /////////////////////////STYLE PAGE/////////////////////////////////////
                                    string sqlCREATE_STYLEPAGE = "CREATE TABLE  `" + ClassInitDB_MySQL.MYSQL_DB_NAME + "`.`stylepage` (" +
                                        "   `IdSP` int(10) unsigned NOT NULL  COMMENT 'SP = stylepage'," +
                                        "   `FKIdReportStyleSP` int(10) unsigned NOT NULL," +
                                        "   `BackgroundImageSP` longblob," +
                                        "   `HeaderPageLabelFontSP` varchar(255) default NULL," +
                                        "   `HeaderPageLabelFontSizeSP` int(10) unsigned NOT NULL default '8'," +
                                        "   `HeaderPageLabelForeColorSP` varchar(255) default NULL," +
                                        "   `HeaderPageLabelLocationXSP` double(15,5) default '0.00000'," +
                                        "   `HeaderPageLabelLocationYSP` double(15,5) default '0.00000'," +
                                        "   `HeaderPageLabelMultilineSP` tinyint(1) unsigned NOT NULL default '0'," +
                                        "   `FooterPageNumberFontSP` varchar(255) default NULL," +
                                        "   `FooterPageNumberFontSizeSP` int(10) unsigned NOT NULL default '8'," +
                                        "   `FooterPageNumberForeColorSP` varchar(255) default NULL," +
                                        "   `FooterPageCompanyFontSP` varchar(255) default NULL," +
                                        "   `FooterPageCompanyFontSizeSP` int(10) unsigned NOT NULL default '8'," +
                                        "   `FooterPageCompanyForeColorSP` varchar(255) default NULL," +
                                        "   `ColorIconSP` varchar(255) NOT NULL," +
                                        "   PRIMARY KEY  USING BTREE (`IdSP`)," +
                                        "   KEY `ReportStyle_TO_StylePage` USING BTREE (`FKIdReportStyleSP`)," +
                                        "   CONSTRAINT `ReportStyle_TO_StylePage` FOREIGN KEY (`FKIdReportStyleSP`) REFERENCES `reportstyle` (`IdReportStyle`) ON DELETE CASCADE ON UPDATE CASCADE " +
                                        ") ENGINE=InnoDB DEFAULT CHARSET=latin1";

                                    // These three tables depend only on reportstyle, not on each
                                    // other, so they are sent as one group. The && chain stops at
                                    // the first failure: if stylecoverback fails, stylepage is
                                    // never sent and reCDB stays false.
                                    reCDB = true;
                                    reCDB = ConnectionUtility.ConnectDB.runSQLCommand(sqlFPOfferUse + " " + sqlCREATE_STYLECOVERFRONT, true);
                                    reCDB = reCDB && ConnectionUtility.ConnectDB.runSQLCommand(sqlFPOfferUse + " " + sqlCREATE_STYLECOVERBACK, true);
                                    reCDB = reCDB && ConnectionUtility.ConnectDB.runSQLCommand(sqlFPOfferUse + " " + sqlCREATE_STYLEPAGE, true);

                                    if (reCDB)
                                    {
                                        /////////////////////////REPORT MODEL/////////////////////////////////////
                                        bool returnValue1 = true;
                                        // reportmodel declares no foreign keys, so the database
                                        // does not enforce that its FKId columns match existing
                                        // rows. Its unique key allows at most one model for each
                                        // combination of language, report type and report style.
                                        // For example, a second row with IdLanguageModel 1,
                                        // FKIdReportTypeModel 2 and FKIdReportStyleModel 3 is
                                        // rejected even if its IdReportModel is new.
                                        string sqlCREATE_REPORTMODEL = "CREATE TABLE `" + ClassInitDB_MySQL.MYSQL_DB_NAME + "`.`reportmodel` (" +
                                            "   `IdReportModel` int(10) unsigned NOT NULL," +
                                            "  `FKIdReportTypeModel` int(10) unsigned NOT NULL," +
                                            "  `FKIdReportStyleModel` int(10) unsigned NOT NULL," +
                                            "  `FKIdStyleCoverFront` int(10) unsigned NOT NULL," +
                                            "  `FKIdStyleCoverBack` int(10) unsigned NOT NULL," +
                                            "  `FKIdStylePage` int(10) unsigned NOT NULL," +
                                            "  `IdLanguageModel` int(10) unsigned NOT NULL," +
                                            "  `LogoSCF` longblob," +
                                            "  `LogoWidthSCF` double(15,5) default '0.00000'," +
                                            "  `LogoHeightSCF` double(15,5) default '0.00000'," +
                                            "  `LogoLocationXSCF` double(15,5) default '0.00000'," +
                                            "  `LogoLocationYSCF` double(15,5) default '0.00000'," +
                                            "  `LogoSCB` longblob," +
                                            "  `LogoWidthSCB` double(15,5) default '0.00000'," +
                                            "  `LogoHeightSCB` double(15,5) default '0.00000'," +
                                            "  `LogoLocationXSCB` double(15,5) default '0.00000'," +
                                            "  `LogoLocationYSCB` double(15,5) default '0.00000'," +
                                            "  `LogoSP` longblob," +
                                            "  `LogoWidthSP` double(15,5) default '0.00000'," +
                                            "  `LogoHeightSP` double(15,5) default '0.00000'," +
                                            "  `LogoLocationXSP` double(15,5) default '0.00000'," +
                                            "  `LogoLocationYSP` double(15,5) default '0.00000'," +
                                            "  `TitleSCF` varchar(255) default NULL," +
                                            "  `TitleSCB` varchar(255) default NULL," +
                                            "  `CompanyImage` longblob," +
                                            "  `CompanyRTF` longtext," +
                                            "  `DatiDittaRTF` longtext," +
                                            "  `TestoInRTF` longtext," +
                                            "  `TestoFiRTF` longtext," +
                                            "  `CondzioniGeneraliDiVenditaRTF` longtext," +
                                            "  `StampaTestoIn` tinyint(1) unsigned NOT NULL default '1'," +
                                            "  `StampaTestoFi` tinyint(1) unsigned NOT NULL default '1'," +
                                            "  `StampaCompany` tinyint(1) unsigned NOT NULL default '0'," +
                                            "  `StampaCondizioniGeneraliDiVendita` tinyint(1) unsigned NOT NULL default '0'," +
                                            "  `FontModel` varchar(255) default 'Arial Narrow'," +
                                            "  `CompanyLayoutPage` varchar(255) NOT NULL default 'RTF_IMG'," +
                                            "  PRIMARY KEY  USING BTREE (`IdReportModel`)," +
                                            "  UNIQUE KEY `LanguageModel` USING BTREE (`IdLanguageModel`,`FKIdReportTypeModel`,`FKIdReportStyleModel`)" +
                                            " ) ENGINE=InnoDB DEFAULT CHARSET=latin1 COMMENT='InnoDB free: 1995776 kB'";


                                        // From here on, each table's result goes into
                                        // returnValue1. A false stops the nested chain, and the
                                        // matching else shows that table's statement and sets
                                        // returnValue to false.
                                        returnValue1 = ConnectionUtility.ConnectDB.runSQLCommand(sqlFPOfferUse + " " + sqlCREATE_REPORTMODEL, true);
                                        if (returnValue1)
                                        {

                                            /////////////////////////SERIE/////////////////////////////////////
                                            returnValue1 = true;
                                            // A series is keyed by its code, report type and
                                            // language together, so the same CodSerie may appear
                                            // once per type and language pair. MySQL sets
                                            // DataUltMod on insert and again on every update of
                                            // the row. DataUltImp stays NULL until something
                                            // writes it.
                                            string sqlCREATE_SERIE = "CREATE TABLE `" + ClassInitDB_MySQL.MYSQL_DB_NAME + "`.`serie` (" +
                                                "  `CodSerie` varchar(255) NOT NULL," +
                                                "  `FKIdReportType` int(10) unsigned NOT NULL," +
                                                "  `FKIdReportStyle` int(10) unsigned NOT NULL," +
                                                "  `IdLanguageModel` int(10) unsigned NOT NULL," +
                                                "  `StampaRC` tinyint(1) unsigned NOT NULL default '1'," +
                                                "  `ImmagineSupRC` longblob," +
                                                "  `ImmagineInfRC` longblob," +
                                                "  `StampaST` tinyint(1) unsigned NOT NULL default '1'," +
                                                "  `TestRtfST` longtext," +
                                                "  `ImmagineST` longblob," +
                                                "  `StampaCT` tinyint(1) unsigned NOT NULL default '1'," +
                                                "  `STLayoutPage` varchar(255) NOT NULL default 'RTF_IMG'," +
                                                "  `DataUltMod` timestamp NOT NULL default CURRENT_TIMESTAMP on update CURRENT_TIMESTAMP," +
                                                "  `DataUltImp` datetime default NULL," +
                                                "  PRIMARY KEY  USING BTREE (`CodSerie`,`FKIdReportType`,`IdLanguageModel`)  " +
                                                ") ENGINE=InnoDB DEFAULT CHARSET=latin1;";

                                            // serie must exist before serie_ct, whose composite
                                            // foreign key points at this table's primary key.
                                            returnValue1 = ConnectionUtility.ConnectDB.runSQLCommand(sqlFPOfferUse + " " + sqlCREATE_SERIE, true);
                                            if (returnValue1)
                                            {

                                                /////////////////////////SERIE CLAUSOLE TEMPLATE/////////////////////////////////////
                                                returnValue1 = true;
                                                // The foreign key lists CodSerie, FKIdReportType and
                                                // IdLanguageModel in the same order as serie's
                                                // primary key. This table's own primary key starts
                                                // with CodSerie and then IdLanguageModel, so the
                                                // separate index FK_serie_ct_1 covers the foreign
                                                // key columns in the referenced order. Deleting a
                                                // series, or changing its key, cascades to its rows
                                                // here.
                                                string sqlCREATE_SERIE_CT = "CREATE TABLE `" + ClassInitDB_MySQL.MYSQL_DB_NAME + "`.`serie_ct` (" +
                                                    "   `CodSerie` varchar(255) NOT NULL," +
                                                    "   `Codice_CT` varchar(255) NOT NULL," +
                                                    "   `IdLanguageModel` int(10) unsigned NOT NULL," +
                                                    "   `Descrizione` longtext," +
                                                    "   `FKIdReportType` int(10) unsigned NOT NULL," +
                                                    "   PRIMARY KEY  USING BTREE (`CodSerie`,`IdLanguageModel`,`Codice_CT`,`FKIdReportType`)," +
                                                    "   KEY `FK_serie_ct_1` (`CodSerie`,`FKIdReportType`,`IdLanguageModel`)," +
                                                    "   CONSTRAINT `FK_serie_ct_1` FOREIGN KEY (`CodSerie`, `FKIdReportType`, `IdLanguageModel`) REFERENCES `serie` (`CodSerie`, `FKIdReportType`, `IdLanguageModel`) ON DELETE CASCADE ON UPDATE CASCADE " +
                                                    ") ENGINE=InnoDB DEFAULT CHARSET=latin1";

                                                returnValue1 = ConnectionUtility.ConnectDB.runSQLCommand(sqlFPOfferUse + " " + sqlCREATE_SERIE_CT, true);
                                                if (returnValue1)
                                                {

                                                    /////////////////////////DOCUMENT ITEMS TERMS/////////////////////////////////////
                                                    returnValue1 = true;
                                                    // documentitestirtf holds one pair of RTF texts for
                                                    // each IdPrev and language pair. It has no foreign
                                                    // key to the other tables, so its place in the order
                                                    // is not forced by a constraint.
                                                    string sqlCREATE_DOCUMENT_ITEMS_TERMS_RTF = "CREATE TABLE `" + ClassInitDB_MySQL.MYSQL_DB_NAME + "`.`documentitestirtf` (" +
                                                        "   `IdPrev` varchar(255) NOT NULL," +
                                                        "   `IdLanguageModel` int(10) NOT NULL,"+
                                                        "   `TestoInRtf` longtext," +
                                                        "   `TestoFiRtf` longtext," +
                                                        "   PRIMARY KEY  (`IdPrev`,`IdLanguageModel`) " +
                                                        ") ENGINE=InnoDB DEFAULT CHARSET=latin1";

                                                    returnValue1 = ConnectionUtility.ConnectDB.runSQLCommand(sqlFPOfferUse + " " + sqlCREATE_DOCUMENT_ITEMS_TERMS_RTF, true);
                                                    if (returnValue1)
                                                    {
                                                        /////////////////////////ANAGRAFICA SERIE/////////////////////////////////////
                                                        returnValue1 = true;
                                                        // anagraficaserie is keyed on CodTip alone and links
                                                        // to no other table. Stato holds at most five
                                                        // characters.
                                                        string sqlCREATE_ANAGRAFICASERIE = "CREATE TABLE `" + ClassInitDB_MySQL.MYSQL_DB_NAME + "`.`anagraficaserie` (" +
                                                            "  `CodTip` varchar(255) NOT NULL," +
                                                            "  `ID_Parent` varchar(255) NOT NULL," +
                                                            "  `DescrizTip` varchar(255) NOT NULL," +
                                                            "  `Stato` varchar(5) NOT NULL," +
                                                            "  PRIMARY KEY  (`CodTip`)  " +
                                                            ") ENGINE=InnoDB DEFAULT CHARSET=latin1;";

                                                        returnValue1 = ConnectionUtility.ConnectDB.runSQLCommand(sqlFPOfferUse + " " + sqlCREATE_ANAGRAFICASERIE, true);
                                                        if (returnValue1) 
                                                        {
                                                            /////////////////////////ICONE CLAUSOLE TEMPLATE/////////////////////////////////////
                                                            returnValue1 = true;
                                                            // IdIcone is auto_increment, but the primary key is
                                                            // the pair IdIcone and Colore. So an insert that
                                                            // supplies an existing IdIcone with a different
                                                            // Colore is accepted as a new row. Icona is
                                                            // required.
                                                            string sqlCREATE_ICONE_CT = "CREATE TABLE `" + ClassInitDB_MySQL.MYSQL_DB_NAME + "`.`icone_ct` (" +
                                                                "  `IdIcone` int(10) unsigned NOT NULL auto_increment," +
                                                                "  `Colore` varchar(255) NOT NULL," +
                                                                "  `Codice_CT` varchar(255) NOT NULL," +
                                                                "  `Icona` longblob NOT NULL," +
                                                                "  PRIMARY KEY  USING BTREE (`IdIcone`,`Colore`)  " +
                                                                ") ENGINE=InnoDB DEFAULT CHARSET=latin1;";

                                                            returnValue1 = ConnectionUtility.ConnectDB.runSQLCommand(sqlFPOfferUse + " " + sqlCREATE_ICONE_CT, true);
                                                            if (returnValue1) 
                                                            {
                                                                /////////////////////////TESTIPREDEFINITI/////////////////////////////////////
                                                                returnValue1 = true;
                                                                // testipredefiniti is the last table. Only after it
                                                                // is created does the default-data step run. Its
                                                                // primary key pairs the auto_increment
                                                                // IdPresentazione with Tipo.
                                                                string sqlCREATE_TESTIPREDEFINITI = "CREATE TABLE `" + ClassInitDB_MySQL.MYSQL_DB_NAME + "`.`testipredefiniti` (" +
                                                                    "   `IdPresentazione` int(10) unsigned NOT NULL auto_increment," +
                                                                    "   `Tipo` varchar(255) NOT NULL," +
                                                                    "   `IdLanguage` int(10) unsigned NOT NULL," +
                                                                    "   `Descrizione` varchar(255) NOT NULL," +
                                                                    "   `TestoRTF` longtext NOT NULL," +
                                                                    "   PRIMARY KEY  (`IdPresentazione`,`Tipo`) " +
                                                                    ") ENGINE=InnoDB DEFAULT CHARSET=latin1;";

                                                                returnValue1 = ConnectionUtility.ConnectDB.runSQLCommand(sqlFPOfferUse + " " + sqlCREATE_TESTIPREDEFINITI, true);
                                                                if (returnValue1) 
                                                                {
                                                                    Utility.Utility.msg(">>> END INITIALIZATION PROCEDURE DATA BASE <<<", "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                                                    // The bool this returns isn't read, so returnValue
                                                                    // is set to true once all tables exist, even if some
                                                                    // default rows fail to insert. Those failures show
                                                                    // their own messages inside WriteDefaultDataToDB.
                                                                    WriteDefaultDataToDB(ClassInitDB_MySQL.MYSQL_DB_NAME);
                                                                    returnValue = true;
                                                                }

                                                                else
                                                                {
                                                                    // Tables created before a failure stay in place.
                                                                    // Because the database now exists, a later CreateDB
                                                                    // call takes the already-installed branch and does
                                                                    // not attempt the tables still missing.
                                                                    returnValue = false;
                                                                    Utility.Utility.msg("" + sqlCREATE_TESTIPREDEFINITI + "",
                                                                        "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                                                }

                                                            }

                                                            else
                                                            {
                                                                // Same handling as the other failure branches: the
                                                                // ICONE statement text is shown and the tables
                                                                // created before it are kept.
                                                                returnValue = false;
                                                                Utility.Utility.msg("" + sqlCREATE_ICONE_CT + "",
                                                                    "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                                            }

                                                        }

                                                        else
                                                        {
                                                            returnValue = false;
                                                            Utility.Utility.msg("" + sqlCREATE_ANAGRAFICASERIE + "",
                                                                "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                                        }

                                                    }

                                                    else
                                                    {
                                                        returnValue = false;
                                                        Utility.Utility.msg("" + sqlCREATE_DOCUMENT_ITEMS_TERMS_RTF + "",
                                                            "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                                    }

                                                }

                                                else
                                                {
                                                    returnValue = false;
                                                    Utility.Utility.msg("" + sqlCREATE_SERIE_CT + "",
                                                        "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                                }

                                            }

                                            else
                                            {
                                                returnValue = false;
                                                Utility.Utility.msg("" + sqlCREATE_SERIE + "",
                                                    "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                            }

                                        }

                                        else
                                        {
                                            returnValue = false;
                                            Utility.Utility.msg("" + sqlCREATE_REPORTMODEL + "",
                                                "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        }
                                    }

                                    else
                                    {
                                        returnValue = false;
                                        // The && chain doesn't record which of the three
                                        // statements failed, so all three are shown, separated by
                                        // line breaks.
                                        Utility.Utility.msg("" + sqlCREATE_STYLECOVERFRONT + "\r\n" + sqlCREATE_STYLECOVERBACK + "\r\n" + sqlCREATE_STYLEPAGE + "",
                                            "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    }
                                }

                                else
                                {
                                    returnValue = false;
                                    Utility.Utility.msg("" + sqlCREATE_REPORTSTYLE + "",
                                        "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                            }

                            else
                            {
                                returnValue = false;
                                Utility.Utility.msg("" + sqlCREATE_REPORTTYPE + "",
                                    "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            #endregion
                        }

                        else
                        {
                            // Sets the result to false on this branch, with no message shown.
                            returnValue = false;
                        }
                    }

                    else
                    {
                        returnValue = false;
                        // Reached when the database itself could not be created; only its CREATE
                        // statement is shown because no table was attempted.
                        Utility.Utility.msg("" + sqlFPOfferCreate + "",
                            "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }

                }

                else
                {
                    // Reached when the first select succeeded; returnValue stays true and no table
                    // or data step runs.
                    Utility.Utility.msg(">>> DATA BASE ALREADY INSTALLED <<<", "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }

            catch (Exception err)
            {
                // Any exception thrown inside the try ends the procedure here. It is logged with
                // its stack trace instead of being shown, and the method returns false. Messages
                // already displayed and tables already created stay as they are.
                FPDLogError.writeLogMessage(err.Message, err.StackTrace, Log.LogMsgType.ERROR);
                returnValue = false;
            }

            return returnValue;

        }

        #region WRITE RECORD DEFAULT TO DB
        /// <summary>
        /// Can be called on its own as well as from CreateDB. It creates no tables, so the
        /// statements in the script must fit the schema already present in dbName. It returns false
        /// when any script line fails or an exception is caught.
        /// </summary>
        public static bool WriteDefaultDataToDB(string dbName)
        {
            // Stays true when the script file is missing, since that case runs nothing and shows
            // no error.
            bool returnValue = true;

            try
            {

                //###############################____RESTORE FOLDER MYSQL_DB____######################	
                Utility.Utility.msg(">>> START PROCEDURE RESTORE FOLDER MYSQL_DB <<<", "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                // The folder is restored before the script path below is checked, and the script
                // is then looked up inside that folder.
                BRISATO.RestoreRisorseEsterne.RestoreDefaultForlder(BRISATO.RestoreRisorseEsterne.ForlderName.MYSQL_DB);
                Utility.Utility.msg(">>> END PROCEDURE RESTORE FOLDER MYSQL_DB <<<", "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                //###############################____RESTORE FOLDER MYSQL_DB____######################

                Utility.Utility.msg(">>> START PROCEDURE WRITE RECORDS DEFAULT TO DATA BASE <<<", "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                string fileTXT = BRISATO.RestoreRisorseEsterne._FILE_NAME_INIT_DB_INSERT_TXT ;
                // Builds the full script path from the folder and file name that
                // RestoreRisorseEsterne exposes as static fields.
                string fileTXTWh = System.IO.Path.Combine(BRISATO.RestoreRisorseEsterne._PATH_FOLDER_MYSQL_DB, fileTXT);

                // When the file is absent, no statement runs and no error is shown. The method
                // still shows the end message and returns true.
                if (System.IO.File.Exists(fileTXTWh))
                {
                    // Read as UTF-8 text, one SQL statement per line. A statement split across
                    // several lines is sent in pieces, each piece as its own command.
                    System.IO.StreamReader sReader = new System.IO.StreamReader(fileTXTWh, Encoding.UTF8);
                    string queryLine = "";

                    // Selects dbName once, before the file's statements run, so table names in
                    // them that carry no database prefix refer to this database. The result of
                    // this select is not checked.
                    ConnectionUtility.ConnectDB.runSQLCommand("Use `" + dbName + "`", true);

                    // The waiting form and its progress display are opened before the loop and
                    // closed after the try/catch, so they get closed on success, after failed
                    // lines, and after an exception.
                    FPOffer.Utility.Utility.GetAttesaFRM().MostraAttesa();
                    FPOffer.Utility.Utility.GetAttesaFRM().MostraProgress();

                    while ((queryLine = sReader.ReadLine()) != null)
                    {
                        // Only lines longer than 30 characters update the shown text, and they
                        // show their first 30 characters. A 45-character INSERT, for example,
                        // shows its first 30, while a 20-character line leaves the previous text
                        // on screen. The check also keeps Substring from throwing on lines shorter
                        // than 30.
                        if (queryLine.Length > 30)
                        {
                            FPOffer.Utility.Utility.GetAttesaFRM().MessageText = queryLine.Substring(0, 30);
                        }

                        // Processes pending window messages so the form can repaint with the new
                        // text between statements; without it, the loop would hold the thread
                        // until the whole file is done.
                        System.Windows.Forms.Application.DoEvents();

                        // Every line is sent as read, blank lines included. A failed line doesn't
                        // stop the loop: later statements still run, and each failure gets its own
                        // error message holding that line's text.
                        bool ret = ConnectionUtility.ConnectDB.runSQLCommand(queryLine, true);

                        if (!ret)
                        {
                            returnValue = false;
                            Utility.Utility.msg("private static bool WriteDefaultDataToDB(string dbName)" + "\r\n" + queryLine, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }

                // Shown whether or not the file existed and whether or not any line failed, but
                // skipped when an exception jumps to the catch.
                Utility.Utility.msg(">>> END PROCEDURE WRITE RECORDS DEFAULT TO DATA BASE <<<", "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

            }

            catch (Exception err)
            {
                // An exception, for example from reading the file or from a call inside the loop,
                // stops processing of the remaining lines. It is logged rather than shown.
                returnValue = false;
                FPDLogError.writeLogMessage(err.Message, err.StackTrace, Log.LogMsgType.ERROR);
            }

            // Runs after both the normal path and the exception path. When the file was missing,
            // these calls are made without this method having shown the form.
            FPOffer.Utility.Utility.GetAttesaFRM().NascondiProgress();
            FPOffer.Utility.Utility.GetAttesaFRM().ChiudiAttesa();

            // False if any line failed or an exception was caught; true otherwise, including when
            // no script file was found.
            return returnValue;
        }     
        #endregion

    }
}
